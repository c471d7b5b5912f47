namespace DIS_SCAN.UI
{
    partial class AuditDis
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.txtdate = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DisNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Prefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pageno = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.DisStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ViewDIS = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Audit = new System.Windows.Forms.DataGridViewButtonColumn();
            this.auditImage = new System.Windows.Forms.DataGridViewButtonColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.button3);
            this.splitContainer1.Panel1.Controls.Add(this.button2);
            this.splitContainer1.Panel1.Controls.Add(this.txtdate);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.textBox1);
            this.splitContainer1.Panel1.Controls.Add(this.comboBox1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(1188, 382);
            this.splitContainer1.SplitterDistance = 39;
            this.splitContainer1.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(891, 9);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(63, 23);
            this.button3.TabIndex = 27;
            this.button3.Text = "Report";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(822, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(63, 23);
            this.button2.TabIndex = 26;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtdate
            // 
            this.txtdate.CustomFormat = "dd-MMM-yyyy";
            this.txtdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtdate.Location = new System.Drawing.Point(499, 10);
            this.txtdate.Name = "txtdate";
            this.txtdate.Size = new System.Drawing.Size(89, 20);
            this.txtdate.TabIndex = 25;
            this.txtdate.ValueChanged += new System.EventHandler(this.txtdate_ValueChanged);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(754, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(63, 23);
            this.button1.TabIndex = 24;
            this.button1.Text = "Search";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(218, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Filter On";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(467, 10);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(281, 20);
            this.textBox1.TabIndex = 22;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "DIS NO.",
            "CLIENT ID.",
            "ENTRY DATE",
            "ClIENT NAME",
            "BATCH NO",
            ""});
            this.comboBox1.Location = new System.Drawing.Point(294, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(156, 21);
            this.comboBox1.TabIndex = 21;
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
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
            this.pageno,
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
            this.DisStatus,
            this.ViewDIS,
            this.Audit,
            this.auditImage});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(1188, 339);
            this.dataGridView1.TabIndex = 13;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // DisNo
            // 
            this.DisNo.DataPropertyName = "DisNo";
            this.DisNo.FillWeight = 70F;
            this.DisNo.HeaderText = "DIS  No.";
            this.DisNo.Name = "DisNo";
            this.DisNo.ReadOnly = true;
            this.DisNo.ToolTipText = "DIS  No.";
            this.DisNo.Width = 70;
            // 
            // Prefix
            // 
            this.Prefix.DataPropertyName = "Prefix";
            this.Prefix.FillWeight = 70F;
            this.Prefix.HeaderText = "Prefix";
            this.Prefix.Name = "Prefix";
            this.Prefix.ReadOnly = true;
            this.Prefix.ToolTipText = "Prefix";
            this.Prefix.Width = 60;
            // 
            // pageno
            // 
            this.pageno.DataPropertyName = "PAGENO";
            this.pageno.FillWeight = 50F;
            this.pageno.HeaderText = "Page No";
            this.pageno.Name = "pageno";
            this.pageno.ReadOnly = true;
            this.pageno.Width = 50;
            // 
            // clientid
            // 
            this.clientid.DataPropertyName = "clientid";
            this.clientid.FillWeight = 70F;
            this.clientid.HeaderText = "Clientid";
            this.clientid.Name = "clientid";
            this.clientid.ReadOnly = true;
            this.clientid.Width = 70;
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
            this.BatchNo.FillWeight = 70F;
            this.BatchNo.HeaderText = "BatchNo";
            this.BatchNo.Name = "BatchNo";
            this.BatchNo.ReadOnly = true;
            this.BatchNo.ToolTipText = "Batch No";
            this.BatchNo.Width = 70;
            // 
            // Maker_Userid
            // 
            this.Maker_Userid.DataPropertyName = "Maker_Userid";
            this.Maker_Userid.FillWeight = 50F;
            this.Maker_Userid.HeaderText = "Maker";
            this.Maker_Userid.Name = "Maker_Userid";
            this.Maker_Userid.ReadOnly = true;
            this.Maker_Userid.ToolTipText = "Maker";
            this.Maker_Userid.Visible = false;
            // 
            // Checker_userid
            // 
            this.Checker_userid.DataPropertyName = "Checker_Userid";
            this.Checker_userid.HeaderText = "Checker";
            this.Checker_userid.Name = "Checker_userid";
            this.Checker_userid.ReadOnly = true;
            this.Checker_userid.ToolTipText = "Cheker";
            this.Checker_userid.Visible = false;
            // 
            // Nsdl_refno
            // 
            this.Nsdl_refno.DataPropertyName = "Nsdl_refno";
            this.Nsdl_refno.HeaderText = "Nsdl Refno";
            this.Nsdl_refno.Name = "Nsdl_refno";
            this.Nsdl_refno.ReadOnly = true;
            this.Nsdl_refno.ToolTipText = "Nsdl Refno";
            // 
            // SEQNO
            // 
            this.SEQNO.DataPropertyName = "SEQNO";
            this.SEQNO.HeaderText = "SEQNO";
            this.SEQNO.Name = "SEQNO";
            this.SEQNO.Visible = false;
            // 
            // DisStatus
            // 
            this.DisStatus.HeaderText = "Status";
            this.DisStatus.Name = "DisStatus";
            this.DisStatus.ReadOnly = true;
            // 
            // ViewDIS
            // 
            this.ViewDIS.FillWeight = 200F;
            this.ViewDIS.HeaderText = "View DIS";
            this.ViewDIS.Name = "ViewDIS";
            this.ViewDIS.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ViewDIS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ViewDIS.Text = "View";
            this.ViewDIS.ToolTipText = "View DIS";
            this.ViewDIS.Width = 60;
            // 
            // Audit
            // 
            this.Audit.HeaderText = "Audit DIS";
            this.Audit.Name = "Audit";
            this.Audit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Audit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Audit.Visible = false;
            // 
            // auditImage
            // 
            this.auditImage.HeaderText = "Audit Image";
            this.auditImage.Name = "auditImage";
            this.auditImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.auditImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AuditDis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1188, 382);
            this.Controls.Add(this.splitContainer1);
            this.Name = "AuditDis";
            this.Text = "Audit DIS";
            this.Load += new System.EventHandler(this.AuditDis_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.DateTimePicker txtdate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Prefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn pageno;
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
        private System.Windows.Forms.DataGridViewTextBoxColumn DisStatus;
        private System.Windows.Forms.DataGridViewButtonColumn ViewDIS;
        private System.Windows.Forms.DataGridViewButtonColumn Audit;
        private System.Windows.Forms.DataGridViewButtonColumn auditImage;
    }
}
