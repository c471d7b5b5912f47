namespace DIS_SCAN.UI
{
    partial class frmDisMaster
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.DpType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Entrydate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoofDISEntered = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Pendingforscan = new System.Windows.Forms.DataGridViewButtonColumn();
            this.scanned = new System.Windows.Forms.DataGridViewButtonColumn();
            this.verified = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Pendingforverification = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Uploaded = new System.Windows.Forms.DataGridViewButtonColumn();
            this.AcceptedByNsdl = new System.Windows.Forms.DataGridViewButtonColumn();
            this.RejectedByNsdl = new System.Windows.Forms.DataGridViewButtonColumn();
            this.EditDIS = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnFechDataFromBo = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.txtdateto = new System.Windows.Forms.DateTimePicker();
            this.txtdatefrom = new System.Windows.Forms.DateTimePicker();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.arflag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cprefix = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DisNo1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pageno1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FILESIZE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImageData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clientid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cl_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Distype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Batchnobo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.RepImage = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(227)))), ((int)(((byte)(246)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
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
            this.DpType,
            this.Entrydate,
            this.NoofDISEntered,
            this.Pendingforscan,
            this.scanned,
            this.verified,
            this.Pendingforverification,
            this.Uploaded,
            this.AcceptedByNsdl,
            this.RejectedByNsdl,
            this.EditDIS});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(1208, 261);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // DpType
            // 
            this.DpType.DataPropertyName = "DpType";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.DpType.DefaultCellStyle = dataGridViewCellStyle3;
            this.DpType.FillWeight = 99.42262F;
            this.DpType.HeaderText = "DP Type";
            this.DpType.Name = "DpType";
            this.DpType.ReadOnly = true;
            // 
            // Entrydate
            // 
            this.Entrydate.DataPropertyName = "entrydate";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Entrydate.DefaultCellStyle = dataGridViewCellStyle4;
            this.Entrydate.FillWeight = 101.8499F;
            this.Entrydate.HeaderText = "Entry Date";
            this.Entrydate.Name = "Entrydate";
            this.Entrydate.ReadOnly = true;
            // 
            // NoofDISEntered
            // 
            this.NoofDISEntered.DataPropertyName = "NoofDISEntered";
            this.NoofDISEntered.FillWeight = 100.4675F;
            this.NoofDISEntered.HeaderText = "No of DIS Entered";
            this.NoofDISEntered.Name = "NoofDISEntered";
            this.NoofDISEntered.ReadOnly = true;
            this.NoofDISEntered.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NoofDISEntered.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Pendingforscan
            // 
            this.Pendingforscan.DataPropertyName = "Pendingforscan";
            this.Pendingforscan.FillWeight = 101.5088F;
            this.Pendingforscan.HeaderText = "Pending for Upload";
            this.Pendingforscan.Name = "Pendingforscan";
            this.Pendingforscan.ReadOnly = true;
            this.Pendingforscan.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Pendingforscan.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // scanned
            // 
            this.scanned.DataPropertyName = "scanned";
            this.scanned.FillWeight = 102.9794F;
            this.scanned.HeaderText = "Scanned";
            this.scanned.Name = "scanned";
            this.scanned.ReadOnly = true;
            this.scanned.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.scanned.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // verified
            // 
            this.verified.DataPropertyName = "verified";
            this.verified.FillWeight = 104.0187F;
            this.verified.HeaderText = "Verified";
            this.verified.Name = "verified";
            this.verified.ReadOnly = true;
            this.verified.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.verified.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Pendingforverification
            // 
            this.Pendingforverification.DataPropertyName = "Pendingforverification";
            this.Pendingforverification.FillWeight = 98.91621F;
            this.Pendingforverification.HeaderText = "Pending for Verification";
            this.Pendingforverification.Name = "Pendingforverification";
            this.Pendingforverification.ReadOnly = true;
            this.Pendingforverification.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Pendingforverification.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Uploaded
            // 
            this.Uploaded.DataPropertyName = "Uploaded";
            this.Uploaded.FillWeight = 98.82342F;
            this.Uploaded.HeaderText = "Uploaded";
            this.Uploaded.Name = "Uploaded";
            this.Uploaded.ReadOnly = true;
            this.Uploaded.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Uploaded.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // AcceptedByNsdl
            // 
            this.AcceptedByNsdl.DataPropertyName = "AcceptedByNsdl";
            this.AcceptedByNsdl.FillWeight = 96.99255F;
            this.AcceptedByNsdl.HeaderText = "Accepted By Nsdl";
            this.AcceptedByNsdl.Name = "AcceptedByNsdl";
            this.AcceptedByNsdl.ReadOnly = true;
            this.AcceptedByNsdl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AcceptedByNsdl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // RejectedByNsdl
            // 
            this.RejectedByNsdl.DataPropertyName = "RejectedByNsdl";
            this.RejectedByNsdl.FillWeight = 94.93507F;
            this.RejectedByNsdl.HeaderText = "Rejected By Nsdl";
            this.RejectedByNsdl.Name = "RejectedByNsdl";
            this.RejectedByNsdl.ReadOnly = true;
            this.RejectedByNsdl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RejectedByNsdl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // EditDIS
            // 
            this.EditDIS.DataPropertyName = "NoofDISEntered";
            this.EditDIS.FillWeight = 100.0858F;
            this.EditDIS.HeaderText = "Edit DIS";
            this.EditDIS.Name = "EditDIS";
            this.EditDIS.ReadOnly = true;
            // 
            // btnFechDataFromBo
            // 
            this.btnFechDataFromBo.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnFechDataFromBo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFechDataFromBo.Location = new System.Drawing.Point(395, 11);
            this.btnFechDataFromBo.Name = "btnFechDataFromBo";
            this.btnFechDataFromBo.Size = new System.Drawing.Size(153, 23);
            this.btnFechDataFromBo.TabIndex = 3;
            this.btnFechDataFromBo.Text = "Get DIS Data From BO";
            this.btnFechDataFromBo.UseVisualStyleBackColor = false;
            this.btnFechDataFromBo.Click += new System.EventHandler(this.btnFechDataFromBo_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(49, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Entry Date From ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(238, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "To";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.Desktop;
            this.button1.Location = new System.Drawing.Point(660, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(49, 23);
            this.button1.TabIndex = 19;
            this.button1.Text = "Close";
            this.toolTip2.SetToolTip(this.button1, "Close Window");
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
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
            this.splitContainer1.Panel1.Controls.Add(this.btnRefresh);
            this.splitContainer1.Panel1.Controls.Add(this.button1);
            this.splitContainer1.Panel1.Controls.Add(this.txtdateto);
            this.splitContainer1.Panel1.Controls.Add(this.txtdatefrom);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.btnFechDataFromBo);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1208, 573);
            this.splitContainer1.SplitterDistance = 44;
            this.splitContainer1.TabIndex = 17;
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.SystemColors.Desktop;
            this.btnRefresh.Location = new System.Drawing.Point(562, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 21;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // txtdateto
            // 
            this.txtdateto.CustomFormat = "dd-MMM-yyyy";
            this.txtdateto.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtdateto.Location = new System.Drawing.Point(264, 14);
            this.txtdateto.Name = "txtdateto";
            this.txtdateto.Size = new System.Drawing.Size(89, 20);
            this.txtdateto.TabIndex = 18;
            // 
            // txtdatefrom
            // 
            this.txtdatefrom.CustomFormat = "dd-MMM-yyyy";
            this.txtdatefrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtdatefrom.Location = new System.Drawing.Point(141, 13);
            this.txtdatefrom.Name = "txtdatefrom";
            this.txtdatefrom.Size = new System.Drawing.Size(89, 20);
            this.txtdatefrom.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Size = new System.Drawing.Size(1208, 525);
            this.splitContainer2.SplitterDistance = 261;
            this.splitContainer2.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.button3);
            this.splitContainer3.Panel1.Controls.Add(this.button2);
            this.splitContainer3.Panel1.Controls.Add(this.label2);
            this.splitContainer3.Panel1.Controls.Add(this.textBox1);
            this.splitContainer3.Panel1.Controls.Add(this.comboBox2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.dataGridView2);
            this.splitContainer3.Size = new System.Drawing.Size(1208, 260);
            this.splitContainer3.SplitterDistance = 36;
            this.splitContainer3.TabIndex = 13;
            // 
            // button3
            // 
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(519, 6);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(94, 23);
            this.button3.TabIndex = 8;
            this.button3.Text = "Bulk Slip Upload";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(428, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(63, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "Search";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Filter On";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(261, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(161, 20);
            this.textBox1.TabIndex = 5;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "DIS NO.",
            "CLIENT ID."});
            this.comboBox2.Location = new System.Drawing.Point(88, 8);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(156, 21);
            this.comboBox2.TabIndex = 4;
            // 
            // dataGridView2
            // 
            this.dataGridView2.AllowUserToAddRows = false;
            this.dataGridView2.AllowUserToDeleteRows = false;
            this.dataGridView2.AllowUserToOrderColumns = true;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(227)))), ((int)(((byte)(246)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView2.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView2.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.arflag,
            this.cprefix,
            this.DisNo1,
            this.Pageno1,
            this.FILESIZE,
            this.ImageData,
            this.clientid,
            this.cl_name,
            this.Distype,
            this.Batchnobo,
            this.dataGridViewTextBoxColumn1,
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
            this.RepImage,
            this.Status});
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.Location = new System.Drawing.Point(0, 0);
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView2.Size = new System.Drawing.Size(1208, 220);
            this.dataGridView2.TabIndex = 12;
            this.dataGridView2.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView2_CellFormatting);
            this.dataGridView2.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_CellClick);
            this.dataGridView2.RowHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView2_RowHeaderMouseDoubleClick);
            // 
            // arflag
            // 
            this.arflag.DataPropertyName = "arflag";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.arflag.DefaultCellStyle = dataGridViewCellStyle7;
            this.arflag.HeaderText = "arflag";
            this.arflag.Name = "arflag";
            this.arflag.Visible = false;
            // 
            // cprefix
            // 
            this.cprefix.DataPropertyName = "prefix";
            this.cprefix.FillWeight = 70F;
            this.cprefix.HeaderText = "Prefix";
            this.cprefix.Name = "cprefix";
            this.cprefix.ReadOnly = true;
            this.cprefix.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.cprefix.ToolTipText = "Prefix";
            // 
            // DisNo1
            // 
            this.DisNo1.DataPropertyName = "Disno";
            this.DisNo1.HeaderText = "DisNo";
            this.DisNo1.Name = "DisNo1";
            // 
            // Pageno1
            // 
            this.Pageno1.DataPropertyName = "Pageno";
            this.Pageno1.HeaderText = "PageNo";
            this.Pageno1.Name = "Pageno1";
            this.Pageno1.ReadOnly = true;
            // 
            // FILESIZE
            // 
            this.FILESIZE.DataPropertyName = "FILESIZE";
            this.FILESIZE.HeaderText = "FILESIZE";
            this.FILESIZE.Name = "FILESIZE";
            this.FILESIZE.ReadOnly = true;
            this.FILESIZE.Visible = false;
            // 
            // ImageData
            // 
            this.ImageData.HeaderText = "ImageData";
            this.ImageData.Name = "ImageData";
            this.ImageData.Visible = false;
            // 
            // clientid
            // 
            this.clientid.DataPropertyName = "clientid";
            this.clientid.FillWeight = 51.30032F;
            this.clientid.HeaderText = "Clientid";
            this.clientid.Name = "clientid";
            this.clientid.ReadOnly = true;
            // 
            // cl_name
            // 
            this.cl_name.DataPropertyName = "cl_name";
            this.cl_name.FillWeight = 168.3801F;
            this.cl_name.HeaderText = "Name";
            this.cl_name.Name = "cl_name";
            this.cl_name.ReadOnly = true;
            // 
            // Distype
            // 
            this.Distype.DataPropertyName = "distype";
            this.Distype.FillWeight = 4.110227F;
            this.Distype.HeaderText = "DIS Type";
            this.Distype.Name = "Distype";
            // 
            // Batchnobo
            // 
            this.Batchnobo.DataPropertyName = "batchnobo";
            this.Batchnobo.FillWeight = 85.02347F;
            this.Batchnobo.HeaderText = "Batch No.(BO)";
            this.Batchnobo.Name = "Batchnobo";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "EntryDate";
            this.dataGridViewTextBoxColumn1.FillWeight = 85.69667F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Entry Date";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.ToolTipText = "Entry Date";
            // 
            // BatchNo
            // 
            this.BatchNo.DataPropertyName = "BatchNo";
            this.BatchNo.FillWeight = 89.91056F;
            this.BatchNo.HeaderText = "BatchNo";
            this.BatchNo.Name = "BatchNo";
            this.BatchNo.ReadOnly = true;
            this.BatchNo.ToolTipText = "Batch No";
            // 
            // Maker_Userid
            // 
            this.Maker_Userid.DataPropertyName = "Maker_Userid";
            this.Maker_Userid.FillWeight = 93.56009F;
            this.Maker_Userid.HeaderText = "Maker";
            this.Maker_Userid.Name = "Maker_Userid";
            this.Maker_Userid.ReadOnly = true;
            this.Maker_Userid.ToolTipText = "Maker";
            // 
            // Checker_userid
            // 
            this.Checker_userid.DataPropertyName = "Checker_Userid";
            this.Checker_userid.FillWeight = 96.47276F;
            this.Checker_userid.HeaderText = "Checker";
            this.Checker_userid.Name = "Checker_userid";
            this.Checker_userid.ReadOnly = true;
            this.Checker_userid.ToolTipText = "Cheker";
            // 
            // Nsdl_refno
            // 
            this.Nsdl_refno.DataPropertyName = "SEQNOBYDIVS";
            this.Nsdl_refno.FillWeight = 101.4596F;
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
            // filename
            // 
            this.filename.DataPropertyName = "imagefilename";
            this.filename.FillWeight = 96.34537F;
            this.filename.HeaderText = "Image File Name";
            this.filename.Name = "filename";
            this.filename.ReadOnly = true;
            this.filename.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.filename.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // UploadImage
            // 
            this.UploadImage.FillWeight = 101.3759F;
            this.UploadImage.HeaderText = "Upload Image";
            this.UploadImage.Name = "UploadImage";
            this.UploadImage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.UploadImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Scan
            // 
            this.Scan.FillWeight = 50F;
            this.Scan.HeaderText = "Scan";
            this.Scan.Name = "Scan";
            this.Scan.Visible = false;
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
            // 
            // Verifydis
            // 
            this.Verifydis.FillWeight = 106.0903F;
            this.Verifydis.HeaderText = "Verify DIS";
            this.Verifydis.Name = "Verifydis";
            this.Verifydis.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Verifydis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // RepImage
            // 
            this.RepImage.HeaderText = "Replace Image";
            this.RepImage.Name = "RepImage";
            this.RepImage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.FillWeight = 100.2747F;
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // frmDisMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1208, 573);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDisMaster";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DIS  Master";
            this.Load += new System.EventHandler(this.frmDisMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnFechDataFromBo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DateTimePicker txtdateto;
        private System.Windows.Forms.DateTimePicker txtdatefrom;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView2;
        private System.Windows.Forms.DataGridViewTextBoxColumn DpType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Entrydate;
        private System.Windows.Forms.DataGridViewButtonColumn NoofDISEntered;
        private System.Windows.Forms.DataGridViewButtonColumn Pendingforscan;
        private System.Windows.Forms.DataGridViewButtonColumn scanned;
        private System.Windows.Forms.DataGridViewButtonColumn verified;
        private System.Windows.Forms.DataGridViewButtonColumn Pendingforverification;
        private System.Windows.Forms.DataGridViewButtonColumn Uploaded;
        private System.Windows.Forms.DataGridViewButtonColumn AcceptedByNsdl;
        private System.Windows.Forms.DataGridViewButtonColumn RejectedByNsdl;
        private System.Windows.Forms.DataGridViewButtonColumn EditDIS;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.DataGridViewTextBoxColumn arflag;
        private System.Windows.Forms.DataGridViewTextBoxColumn cprefix;
        private System.Windows.Forms.DataGridViewTextBoxColumn DisNo1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Pageno1;
        private System.Windows.Forms.DataGridViewTextBoxColumn FILESIZE;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImageData;
        private System.Windows.Forms.DataGridViewTextBoxColumn clientid;
        private System.Windows.Forms.DataGridViewTextBoxColumn cl_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Distype;
        private System.Windows.Forms.DataGridViewTextBoxColumn Batchnobo;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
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
        private System.Windows.Forms.DataGridViewButtonColumn RepImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button button3;
    }
}
