/*
 * Lists the master rows whose enterydate matches entdate, with disno shown decrypted, and lets the
 * user change a row's page count and push that change into the per-page detail rows. Load fills
 * the grid, CellFormatting labels the button cells, and clicking a button reconciles the detail
 * rows with the edited NOOFPAGES cell and then writes the final count back to the master row.
 * Database errors are shown in a message box instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DIS_SCAN.UI
{
    public class frmDisEdit : Form
    {
        public frmDisEdit()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Compared as text with enterydate in the load query, so callers set it before the form is
        /// shown.
        /// </summary>
        public string entdate="";

        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn DisNo;
        private DataGridViewTextBoxColumn Prefix;
        private DataGridViewTextBoxColumn clientid;
        private DataGridViewTextBoxColumn cl_name;
        private DataGridViewTextBoxColumn Distype;
        private DataGridViewTextBoxColumn Batchnobo;
        private DataGridViewTextBoxColumn EntryDate;
        private DataGridViewTextBoxColumn NOOFPAGES;
        private DataGridViewButtonColumn UpdatePage;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void frmDisEdit_Load(object sender, EventArgs e)
        {
            BoundDatagrid();
        }
        private void BoundDatagrid()
        {
            try
            {
                string Qry = "SELECT toolkit.decrypt(disno) disno, deleteed, clientid, batchnobo, noofpages, dptype, distype, enterydate, cl_name, prefix FROM " + DataAccess.TNAME("dis_master") + " where enterydate='"+SqlText(entdate)+"'";
                // Only the designer columns are shown, each filled through its DataPropertyName.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = DataAccess.getTable(Qry);
                dataGridView1.Refresh();
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The button column has no bound data, so its caption is written here on every
            // formatting pass.
            dataGridView1.Rows[e.RowIndex].Cells["UpdatePage"].Value = "Update Pages";
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks report an index of -1 and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                { return; }
                // NOOFPAGES is the only editable column; rows whose edited count is below 1 are
                // left alone.
                if (e.ColumnIndex == dataGridView1.Columns["UpdatePage"].Index && Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["NOOFPAGES"].Value)>=1)
                {
                    DialogResult dres = MessageBox.Show("You want to sure increase no pages in slip", "Warning", MessageBoxButtons.YesNo);
                    if (dres == DialogResult.Yes)
                    {
                        // The starting counter is the maxseq result for the stored row minus one.
                        // For example, with a counter of 3 and an edited value of 5, the first
                        // loop inserts pages 4 and 5; with an edited value of 1, the second loop
                        // deletes pages 3 and then 2.
                        int noofpages = DataAccess.maxseq("SELECT NOOFPAGES FROM " + DataAccess.TNAME("DIS_MASTER") + " WHERE toolkit.decrypt(DISNO)='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value) + "' and prefix='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString()) + "'") - 1;
                        int newnoofpages = Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["NOOFPAGES"].Value);
                        while (newnoofpages - noofpages > 0)
                        {
                            noofpages = noofpages + 1;
                            // The grid holds the decrypted disno, so it is encrypted again before
                            // the insert.
                            string sql = "insert into " + DataAccess.TNAME("dis_scan_detail") + "(disno,entrydate,instructiontype,seqno,pageno,prefix) values(" +
                                        " toolkit.encrypt('" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString()) + "'), " +
                                        " '" + Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["EntryDate"].Value.ToString()).ToString("dd-MMM-yyyy") + "','01','0',"+
                                        "'" + noofpages.ToString() + "'" + ",'"+ SqlText(dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString()) + "')";
                            DataAccess.Excutecomd(sql);
                        }
                        while (noofpages - newnoofpages > 0)
                        {
                            // Only pages whose batchno and filesize are null or zero match, and
                            // the counter drops whether or not a row was removed.
                            DataAccess.Excutecomd("delete from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(disno)='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString()) + "' and entrydate='" + Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["EntryDate"].Value.ToString()).ToString("dd-MMM-yyyy") + "' and pageno='" + noofpages.ToString() + "' and nvl(batchno,0)=0 and nvl(filesize,0)=0 and prefix='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString()) + "'");
                            noofpages = noofpages - 1;
                        }
                        // After either loop, the counter equals the edited grid value.
                        DataAccess.Excutecomd("Update " + DataAccess.TNAME("dis_master") + " set noofpages='" + noofpages.ToString() + "' where toolkit.decrypt(disno)='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString()) + "' and prefix='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString()) + "'");
                    }
                }
            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// UpdatePage has no DataPropertyName, and EntryDate binds to the EnteryDate column
        /// returned by the query.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle disNoStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle pagesStyle = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.DisNo = new DataGridViewTextBoxColumn();
            this.Prefix = new DataGridViewTextBoxColumn();
            this.clientid = new DataGridViewTextBoxColumn();
            this.cl_name = new DataGridViewTextBoxColumn();
            this.Distype = new DataGridViewTextBoxColumn();
            this.Batchnobo = new DataGridViewTextBoxColumn();
            this.EntryDate = new DataGridViewTextBoxColumn();
            this.NOOFPAGES = new DataGridViewTextBoxColumn();
            this.UpdatePage = new DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            alternatingStyle.BackColor = System.Drawing.Color.FromArgb(206, 227, 246);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.DisNo,
            this.Prefix,
            this.clientid,
            this.cl_name,
            this.Distype,
            this.Batchnobo,
            this.EntryDate,
            this.NOOFPAGES,
            this.UpdatePage});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(876, 407);
            this.dataGridView1.TabIndex = 12;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // DisNo
            // 
            this.DisNo.DataPropertyName = "DisNo";
            disNoStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DisNo.DefaultCellStyle = disNoStyle;
            this.DisNo.FillWeight = 70F;
            this.DisNo.HeaderText = "DIS  No.";
            this.DisNo.Name = "DisNo";
            this.DisNo.ReadOnly = true;
            this.DisNo.Resizable = DataGridViewTriState.True;
            this.DisNo.ToolTipText = "DIS  No.";
            this.DisNo.Width = 70;
            // 
            // Prefix
            // 
            this.Prefix.DataPropertyName = "Prefix";
            this.Prefix.HeaderText = "Prefix";
            this.Prefix.Name = "Prefix";
            this.Prefix.ReadOnly = true;
            // 
            // clientid
            // 
            this.clientid.DataPropertyName = "clientid";
            this.clientid.FillWeight = 80F;
            this.clientid.HeaderText = "Clientid";
            this.clientid.Name = "clientid";
            this.clientid.ReadOnly = true;
            this.clientid.Width = 80;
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
            this.Distype.ReadOnly = true;
            this.Distype.Width = 50;
            // 
            // Batchnobo
            // 
            this.Batchnobo.DataPropertyName = "batchnobo";
            this.Batchnobo.FillWeight = 50F;
            this.Batchnobo.HeaderText = "Batch No.(BO)";
            this.Batchnobo.Name = "Batchnobo";
            this.Batchnobo.ReadOnly = true;
            this.Batchnobo.Width = 50;
            // 
            // EntryDate
            // 
            this.EntryDate.DataPropertyName = "EnteryDate";
            this.EntryDate.FillWeight = 80F;
            this.EntryDate.HeaderText = "Entry Date";
            this.EntryDate.Name = "EntryDate";
            this.EntryDate.ReadOnly = true;
            this.EntryDate.ToolTipText = "Entry Date";
            this.EntryDate.Width = 80;
            // 
            // NOOFPAGES
            // 
            this.NOOFPAGES.DataPropertyName = "NOOFPAGES";
            pagesStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.NOOFPAGES.DefaultCellStyle = pagesStyle;
            this.NOOFPAGES.HeaderText = "No of Pages";
            this.NOOFPAGES.Name = "NOOFPAGES";
            // 
            // UpdatePage
            // 
            this.UpdatePage.HeaderText = "Update No Of Pages";
            this.UpdatePage.Name = "UpdatePage";
            // 
            // frmDisEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 407);
            this.Controls.Add(this.dataGridView1);
            this.Name = "frmDisEdit";
            this.Text = "DIS Edit";
            this.Load += new EventHandler(this.frmDisEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
