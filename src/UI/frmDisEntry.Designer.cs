namespace DIS_SCAN.UI
{
    partial class frmDisEntry
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDelete = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.txtfilePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtdisno = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label5 = new System.Windows.Forms.Label();
            this.textprefix = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtpageno = new System.Windows.Forms.TextBox();
            this.txtEntrydate = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.DisNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.arflag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FILESIZE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pageno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImageData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clientid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Batchnobo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EntryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BatchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Maker_Userid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Checker_userid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nsdl_refno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SEQNO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filename = new System.Windows.Forms.DataGridViewButtonColumn();
            this.UploadImage = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Scan = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ViewDIS = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Verifydis = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(227)))), ((int)(((byte)(246)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DisNo,
            this.Prefix,
            this.arflag,
            this.FILESIZE,
            this.Pageno,
            this.ImageData,
            this.clientid,
            this.cl_name,
            this.Distype,
            this.Batchnobo,
            this.EntryDate,
            this.BatchNo,
            this.Maker_Userid,
            this.Checker_userid,
            this.Nsdl_refno,
            this.SEQNO,
            this.filename,
            this.UploadImage,
            this.Scan,
            this.ViewDIS,
            this.Verifydis,
            this.Status});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1262, 415);
            this.dataGridView1.TabIndex = 11;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_RowHeaderMouseDoubleClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(771, 38);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(852, 38);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Entry Date";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "01: Wrong mapping of DIS image",
            "02: Change in DIS based on the audit observation",
            "03: Change in DIS based on the inspection observation",
            "04: For FAX instruction original DIS is received",
            "05: Scanned image not legible",
            "99: Others"});
            this.comboBox1.Location = new System.Drawing.Point(124, 43);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(333, 21);
            this.comboBox1.TabIndex = 15;
            // 
            // txtfilePath
            // 
            this.txtfilePath.Location = new System.Drawing.Point(462, 6);
            this.txtfilePath.Name = "txtfilePath";
            this.txtfilePath.Size = new System.Drawing.Size(475, 20);
            this.txtfilePath.TabIndex = 3;
            this.txtfilePath.TextChanged += new System.EventHandler(this.txtfilePath_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(376, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Image File Path";
            // 
            // txtdisno
            // 
            this.txtdisno.Location = new System.Drawing.Point(124, 9);
            this.txtdisno.MaxLength = 8;
            this.txtdisno.Name = "txtdisno";
            this.txtdisno.Size = new System.Drawing.Size(74, 20);
            this.txtdisno.TabIndex = 0;
            this.txtdisno.Validated += new System.EventHandler(this.txtdisno_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(64, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "DIS No";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.textprefix);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.txtpageno);
            this.splitContainer1.Panel1.Controls.Add(this.txtEntrydate);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.txtfilePath);
            this.splitContainer1.Panel1.Controls.Add(this.txtdisno);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.btnSave);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(1262, 494);
            this.splitContainer1.SplitterDistance = 75;
            this.splitContainer1.TabIndex = 16;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(622, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(33, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "Prefix";
            // 
            // textprefix
            // 
            this.textprefix.Location = new System.Drawing.Point(678, 38);
            this.textprefix.Name = "textprefix";
            this.textprefix.Size = new System.Drawing.Size(70, 20);
            this.textprefix.TabIndex = 23;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(1077, 6);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(78, 25);
            this.button2.TabIndex = 22;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(476, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Page No";
            this.label2.Visible = false;
            // 
            // txtpageno
            // 
            this.txtpageno.Location = new System.Drawing.Point(536, 38);
            this.txtpageno.MaxLength = 8;
            this.txtpageno.Name = "txtpageno";
            this.txtpageno.Size = new System.Drawing.Size(74, 20);
            this.txtpageno.TabIndex = 20;
            // 
            // txtEntrydate
            // 
            this.txtEntrydate.CustomFormat = "dd-MMM-yyyy";
            this.txtEntrydate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtEntrydate.Location = new System.Drawing.Point(267, 9);
            this.txtEntrydate.Name = "txtEntrydate";
            this.txtEntrydate.Size = new System.Drawing.Size(89, 20);
            this.txtEntrydate.TabIndex = 19;
            this.txtEntrydate.ValueChanged += new System.EventHandler(this.txtEntrydate_TextChanged);
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = Resource1.EXPLORER;
            this.button1.Location = new System.Drawing.Point(943, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(26, 23);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DisNo
            // 
            this.DisNo.DataPropertyName = "DisNo";
            this.DisNo.FillWeight = 70F;
            this.DisNo.HeaderText = "DIS  No.";
            this.DisNo.Name = "DisNo";
            this.DisNo.ReadOnly = true;
            this.DisNo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DisNo.ToolTipText = "DIS  No.";
            this.DisNo.Width = 70;
            // 
            // Prefix
            // 
            this.Prefix.DataPropertyName = "prefix";
            this.Prefix.HeaderText = "PreFix";
            this.Prefix.Name = "Prefix";
            // 
            // arflag
            // 
            this.arflag.DataPropertyName = "arflag";
            this.arflag.HeaderText = "arflag";
            this.arflag.Name = "arflag";
            this.arflag.Visible = false;
            // 
            // FILESIZE
            // 
            this.FILESIZE.DataPropertyName = "FILESIZE";
            this.FILESIZE.HeaderText = "FILESIZE";
            this.FILESIZE.Name = "FILESIZE";
            this.FILESIZE.ReadOnly = true;
            this.FILESIZE.Visible = false;
            // 
            // Pageno
            // 
            this.Pageno.DataPropertyName = "Pageno";
            this.Pageno.FillWeight = 40F;
            this.Pageno.HeaderText = "Page No";
            this.Pageno.Name = "Pageno";
            this.Pageno.ReadOnly = true;
            this.Pageno.Width = 40;
            // 
            // ImageData
            // 
            this.ImageData.DataPropertyName = "ImageData";
            this.ImageData.HeaderText = "ImageData";
            this.ImageData.Name = "ImageData";
            this.ImageData.Visible = false;
            // 
            // clientid
            // 
            this.clientid.DataPropertyName = "clientid";
            this.clientid.FillWeight = 60F;
            this.clientid.HeaderText = "Clientid";
            this.clientid.Name = "clientid";
            this.clientid.ReadOnly = true;
            this.clientid.Width = 60;
            // 
            // cl_name
            // 
            this.cl_name.DataPropertyName = "cl_name";
            this.cl_name.FillWeight = 200F;
            this.cl_name.HeaderText = "Name";
            this.cl_name.Name = "cl_name";
            this.cl_name.ReadOnly = true;
            this.cl_name.Width = 200;
            // 
            // Distype
            // 
            this.Distype.DataPropertyName = "distype";
            this.Distype.FillWeight = 50F;
            this.Distype.HeaderText = "DIS Type";
            this.Distype.Name = "Distype";
            this.Distype.Width = 50;
            // 
            // Batchnobo
            // 
            this.Batchnobo.FillWeight = 50F;
            this.Batchnobo.HeaderText = "Batch No.(BO)";
            this.Batchnobo.Name = "Batchnobo";
            this.Batchnobo.Width = 50;
            // 
            // EntryDate
            // 
            this.EntryDate.DataPropertyName = "EntryDate";
            this.EntryDate.FillWeight = 80F;
            this.EntryDate.HeaderText = "Entry Date";
            this.EntryDate.Name = "EntryDate";
            this.EntryDate.ReadOnly = true;
            this.EntryDate.ToolTipText = "Entry Date";
            this.EntryDate.Width = 80;
            // 
            // BatchNo
            // 
            this.BatchNo.DataPropertyName = "BatchNo";
            this.BatchNo.FillWeight = 50F;
            this.BatchNo.HeaderText = "BatchNo";
            this.BatchNo.Name = "BatchNo";
            this.BatchNo.ReadOnly = true;
            this.BatchNo.ToolTipText = "Batch No";
            this.BatchNo.Width = 50;
            // 
            // Maker_Userid
            // 
            this.Maker_Userid.DataPropertyName = "Maker_Userid";
            this.Maker_Userid.FillWeight = 60F;
            this.Maker_Userid.HeaderText = "Maker";
            this.Maker_Userid.Name = "Maker_Userid";
            this.Maker_Userid.ReadOnly = true;
            this.Maker_Userid.ToolTipText = "Maker";
            this.Maker_Userid.Width = 60;
            // 
            // Checker_userid
            // 
            this.Checker_userid.DataPropertyName = "Checker_Userid";
            this.Checker_userid.FillWeight = 60F;
            this.Checker_userid.HeaderText = "Checker";
            this.Checker_userid.Name = "Checker_userid";
            this.Checker_userid.ReadOnly = true;
            this.Checker_userid.ToolTipText = "Cheker";
            this.Checker_userid.Width = 60;
            // 
            // Nsdl_refno
            // 
            this.Nsdl_refno.DataPropertyName = "Nsdl_refno";
            this.Nsdl_refno.FillWeight = 50F;
            this.Nsdl_refno.HeaderText = "Nsdl Refno";
            this.Nsdl_refno.Name = "Nsdl_refno";
            this.Nsdl_refno.ReadOnly = true;
            this.Nsdl_refno.ToolTipText = "Nsdl Refno";
            this.Nsdl_refno.Width = 50;
            // 
            // SEQNO
            // 
            this.SEQNO.DataPropertyName = "SEQNO";
            this.SEQNO.HeaderText = "SEQNO";
            this.SEQNO.Name = "SEQNO";
            this.SEQNO.Visible = false;
            // 
            // filename
            // 
            this.filename.DataPropertyName = "imagefilename";
            this.filename.FillWeight = 200F;
            this.filename.HeaderText = "Image File Name";
            this.filename.Name = "filename";
            this.filename.ReadOnly = true;
            this.filename.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.filename.Width = 200;
            // 
            // UploadImage
            // 
            this.UploadImage.FillWeight = 50F;
            this.UploadImage.HeaderText = "Upload Image";
            this.UploadImage.Name = "UploadImage";
            this.UploadImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UploadImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.UploadImage.Width = 50;
            // 
            // Scan
            // 
            this.Scan.FillWeight = 50F;
            this.Scan.HeaderText = "Scan";
            this.Scan.Name = "Scan";
            this.Scan.Visible = false;
            this.Scan.Width = 50;
            // 
            // ViewDIS
            // 
            this.ViewDIS.FillWeight = 50F;
            this.ViewDIS.HeaderText = "View DIS";
            this.ViewDIS.Name = "ViewDIS";
            this.ViewDIS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ViewDIS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ViewDIS.Text = "View";
            this.ViewDIS.ToolTipText = "View DIS";
            this.ViewDIS.Visible = false;
            this.ViewDIS.Width = 50;
            // 
            // Verifydis
            // 
            this.Verifydis.FillWeight = 60F;
            this.Verifydis.HeaderText = "Verify DIS";
            this.Verifydis.Name = "Verifydis";
            this.Verifydis.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Verifydis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Verifydis.Width = 60;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.FillWeight = 200F;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            this.Status.Width = 200;
            // 
            // frmDisEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1262, 494);
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmDisEntry";
            this.Text = "Dis Entry/Update";
            this.Load += new System.EventHandler(this.frmDisEntry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.DataGridViewButtonColumn ImageName;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox txtfilePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtdisno;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DateTimePicker txtEntrydate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtpageno;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textprefix;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn arflag;
        private System.Windows.Forms.DataGridViewTextBoxColumn FILESIZE;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pageno;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImageData;
        private System.Windows.Forms.DataGridViewTextBoxColumn clientid;
        private System.Windows.Forms.DataGridViewTextBoxColumn cl_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Distype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Batchnobo;
        private System.Windows.Forms.DataGridViewTextBoxColumn EntryDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn BatchNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Maker_Userid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Checker_userid;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nsdl_refno;
        private System.Windows.Forms.DataGridViewTextBoxColumn SEQNO;
        private System.Windows.Forms.DataGridViewButtonColumn filename;
        private System.Windows.Forms.DataGridViewButtonColumn UploadImage;
        private System.Windows.Forms.DataGridViewButtonColumn Scan;
        private System.Windows.Forms.DataGridViewButtonColumn ViewDIS;
        private System.Windows.Forms.DataGridViewButtonColumn Verifydis;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
    }
}
