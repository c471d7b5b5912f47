namespace DIS_SCAN.UI
{
    partial class frmExportBatch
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
            this.label1 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtpath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pathdialog = new System.Windows.Forms.FolderBrowserDialog();
            this.txtExportdate = new System.Windows.Forms.DateTimePicker();
            this.button2 = new System.Windows.Forms.Button();
            this.chbDigitalSigned = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Instruction Date";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(202, 102);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 15;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(283, 102);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(-55, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "File Path";
            // 
            // txtpath
            // 
            this.txtpath.Location = new System.Drawing.Point(137, 63);
            this.txtpath.Name = "txtpath";
            this.txtpath.ReadOnly = true;
            this.txtpath.Size = new System.Drawing.Size(311, 20);
            this.txtpath.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "File Path";
            // 
            // txtExportdate
            // 
            this.txtExportdate.CustomFormat = "dd-MMM-yyyy";
            this.txtExportdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtExportdate.Location = new System.Drawing.Point(137, 37);
            this.txtExportdate.Name = "txtExportdate";
            this.txtExportdate.Size = new System.Drawing.Size(89, 20);
            this.txtExportdate.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Image = Resource1.EXPLORER;
            this.button2.Location = new System.Drawing.Point(454, 63);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(26, 23);
            this.button2.TabIndex = 21;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // chbDigitalSigned
            // 
            this.chbDigitalSigned.AutoSize = true;
            this.chbDigitalSigned.Location = new System.Drawing.Point(310, 36);
            this.chbDigitalSigned.Name = "chbDigitalSigned";
            this.chbDigitalSigned.Size = new System.Drawing.Size(91, 17);
            this.chbDigitalSigned.TabIndex = 23;
            this.chbDigitalSigned.Text = "Digital Signed";
            this.chbDigitalSigned.UseVisualStyleBackColor = true;
            // 
            // frmExportBatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 156);
            this.Controls.Add(this.chbDigitalSigned);
            this.Controls.Add(this.txtExportdate);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.txtpath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label1);
            this.Name = "frmExportBatch";
            this.Text = "Export Batch File";
            this.Load += new System.EventHandler(this.frmExportBatch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtpath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FolderBrowserDialog pathdialog;
        private System.Windows.Forms.DateTimePicker txtExportdate;
        private System.Windows.Forms.CheckBox chbDigitalSigned;
    }
}
