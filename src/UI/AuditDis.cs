/*
 * Lists scanned DIS pages joined to their master records and lets the user view a page image,
 * store an MD5 hash of it, or check the image against that stored hash. The Search, Report and
 * date-change handlers turn the chosen filter field into a SQL fragment that starts with "and".
 * binddatagrid appends that fragment to its base query, and the Report button hands it to
 * ReportView instead. Clicks on grid cells read the DisNo, SEQNO, pageno and Prefix values from
 * the row and pass them to showimage, UpdateAuditHash or VerifyAuditHash. Each of those reloads
 * ImageData for the same four keys.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace DIS_SCAN.UI
{
    public partial class AuditDis : Form
    {
        DataView dv;        
        public AuditDis()
        {
            InitializeComponent();           
        }
        /// <summary>
        /// Setting the combo text raises comboBox1_TextChanged, which shows textBox1 and hides
        /// txtdate, so the form opens ready to filter by DIS number.
        /// </summary>
        private void AuditDis_Load(object sender, EventArgs e)
        {
            comboBox1.Text = "DIS NO.";
            txtdate.Visible = false;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
       
        /// <summary>
        /// The filter must be empty or start with an and-condition, because it is appended directly
        /// after the deleted check. AutoGenerateColumns is false, so each grid column is filled
        /// through its DataPropertyName. Columns with no DataPropertyName, such as DisStatus and
        /// Batchnobo, are not filled by this query.
        /// </summary>
        private void binddatagrid(string filter)
        {
            dataGridView1.AutoGenerateColumns = false;
            // DisNo is decrypted in SQL, so the grid holds the plain number that later lookups
            // compare against toolkit.decrypt(DisNo). The image file name is decrypted only when
            // its length is non-zero and is NULL otherwise. Rows with BatchNo of 0 or less, and
            // rows whose deleted flag is 'Y', are dropped, and a null flag counts as not deleted.
            string sql = "SELECT m.clientid,m.cl_name, m.batchnobo,m.distype,toolkit.decrypt(d.DISNO) disno,d.ENTRYDATE,d.IMAGEDATA,d.BATCHNO,d.MAKER_USERID,d.CHECKER_USERID,d.NSDL_REFNO,d.INSTRUCTIONTYPE,d.FILESIZE,d.REASON_CODE,d.SEQNO,d.DELETED,d.ARFLAG,d.ERRORCODE1,d.ERRORCODE2,d.ERRORCODE3,d.SEQNOBYDIVS,d.PAGENO,decode(nvl(length(d.imagefilename),0),0, NULL, toolkit.decrypt(d.imagefilename))IMAGEFILENAME,d.HASHKEY,d.PREFIX " +
                     " FROM " + DataAccess.TNAME("DIS_MASTER") + " m," + DataAccess.TNAME("dis_scan_detail") + " d " +
                     " WHERE d.disno=m.disno " +
                     "" +
                     "   and d.BATCHNO > 0 " +
                     " AND NVL(d.deleted,'N')!='Y'" + filter;
           
                dataGridView1.DataSource = DataAccess.getTable(sql);
            this.dataGridView1.Refresh();

            
        }
        
        /// <summary>
        /// Opens the viewer modally once for each matching row that has image bytes, reusing one
        /// viewer instance and disposing it after the loop. A row with null ImageData shows "Image
        /// Not Found", and if no row matches, nothing is shown. Errors from the query or the viewer
        /// appear as a message box.
        /// </summary>
        private void showimage(string dis, string seq,string pageno,string pre)
        {
            try
            {
                frmImageViewer frm = new frmImageViewer();
                DataTable dtimage =
                                DataAccess.getTable("select ImageData from " + DataAccess.TNAME("DIS_SCAN_DETAIL") +
                                    " where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='"+SqlText(pageno)+"' and PREFIX='"+SqlText(pre.Trim())+"' order by seqno");
                foreach (DataRow r in dtimage.Rows)
                {
                    if (!r["ImageData"].Equals(DBNull.Value))
                    {
                        frm.img = (Byte[])r["ImageData"];
                        frm.ShowDialog();
                    }
                    else
                    {
                        MessageBox.Show("Image Not Found");
                    }
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A filter is used only when the text box has text or ENTRY DATE is chosen; otherwise the
        /// whole list loads. DIS NO. and BATCH NO match exactly, while client id and client name
        /// match any substring through like '%text%'. If text is entered but the combo holds a
        /// value none of the branches expect, for example an empty entry, the grid is left
        /// unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox1.Text != string.Empty || comboBox1.Text == "ENTRY DATE")
                {
                    if (comboBox1.Text != string.Empty)
                    {
                        if (comboBox1.Text == "DIS NO.")
                        {
                            binddatagrid(" and toolkit.decrypt(d.DisNo) = '" + SqlText(textBox1.Text) + "'");
                        }
                        else if (comboBox1.Text == "CLIENT ID.")
                        {
                            binddatagrid("and  m.clientid like '%" + SqlText(textBox1.Text) + "%'");
                        }
                        else if (comboBox1.Text == "ENTRY DATE")
                        {
                            // The date is formatted dd-MMM-yyyy, the same pattern the picker
                            // displays, and compared with EntryDate as a quoted string.
                            binddatagrid(" and d.EntryDate = '" + txtdate.Value.ToString("dd-MMM-yyyy") + "'");
                        }
                        else if (comboBox1.Text == "ClIENT NAME")
                        {
                            binddatagrid(string.Format(" and m.cl_name like '%" + SqlText(textBox1.Text) + "%'", new string[] { }));
                        }
                        else if (comboBox1.Text == "BATCH NO")
                        {
                            binddatagrid(" and  d.BatchNo ='" + SqlText(textBox1.Text) + "'");
                        }
                    }
                }              
                else {
                    binddatagrid("");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// A click on the header row gives a row index of -1 and a click on the row header gives a
        /// column index of -1. Both are ignored so the row lookups below get valid indexes.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
           
            if (e.ColumnIndex == dataGridView1.Columns["ViewDIS"].Index)
            {
                showimage(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["pageno"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString().Trim());
            }
            // The Audit column is hidden in the designer, so this branch runs only if that column
            // is made visible.
            if (e.ColumnIndex == dataGridView1.Columns["Audit"].Index)
            {
                UpdateAuditHash(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["pageno"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString().Trim());
            }
            if (e.ColumnIndex == dataGridView1.Columns["auditImage"].Index)
            {
                // The check result is written into the unbound Status cell of the clicked row.
                dataGridView1.Rows[e.RowIndex].Cells["DisStatus"].Value = VerifyAuditHash(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["pageno"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString());
            }
        
        }


        /// <summary>
        /// The three button columns are unbound, so their captions are written into each row
        /// whenever one of its cells is formatted.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            dataGridView1.Rows[e.RowIndex].Cells["ViewDIS"].Value = "View";
            dataGridView1.Rows[e.RowIndex].Cells["Audit"].Value = "Audit";
            dataGridView1.Rows[e.RowIndex].Cells["auditImage"].Value = "Audit Image";
        }

        /// <summary>
        /// Only one input is visible at a time. ENTRY DATE uses the date picker and every other
        /// choice uses the text box.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            if (comboBox1.Text == "ENTRY DATE")
            {
                textBox1.Visible = false;
                txtdate.Visible = true;
            }
            else
            {
                textBox1.Visible = true;
                txtdate.Visible = false;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Computes the MD5 hash of each stored image matching the keys and writes it to hashkey on
        /// the rows with the same keys. That stored value is the baseline VerifyAuditHash later
        /// compares against.
        /// </summary>
        private void UpdateAuditHash(string dis, string seq, string pageno, string pre)
        {
            try
            {
                DataTable dtimage =
                                DataAccess.getTable("select ImageData from " + DataAccess.TNAME("DIS_SCAN_DETAIL") +
                                    " where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='" + SqlText(pageno) + "' and prefix='" + SqlText(pre) + "'  order by seqno");
                foreach (DataRow r in dtimage.Rows)
                {
                    if (!r["ImageData"].Equals(DBNull.Value))
                    {
                        string strHash = MD5Password.getMd5Hash((Byte[])r["ImageData"]);
                        DataAccess.Excutecomd("update " + DataAccess.TNAME("dis_scan_detail") +
                                              "  set hashkey='" + SqlText(strHash) + 
                                              "' where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='" + SqlText(pageno) +
                                              "' and prefix='" + SqlText(pre) + "'");
                        
                    }
                    else
                    {
                        MessageBox.Show("Image Not Found");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Returns a status message instead of showing one. When several rows match, the message
        /// from the last row is kept, and when none match, an empty string is returned. An
        /// exception's message is returned as the status.
        /// </summary>
        private string VerifyAuditHash(string dis, string seq, string pageno, string pre)
        {
            string strMsg =string.Empty;
            try
            {
                DataTable dtimage =
                                DataAccess.getTable("select ImageData,HASHKEY from " + DataAccess.TNAME("DIS_SCAN_DETAIL") +
                                    " where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='" + SqlText(pageno) +  "' and prefix='" + SqlText(pre) + "' order by seqno");
                foreach (DataRow r in dtimage.Rows)
                {
                    if (!r["ImageData"].Equals(DBNull.Value))
                    {
                        // verifyMd5Hash compares the freshly hashed image bytes with the stored
                        // HASHKEY text. A null HASHKEY becomes an empty string here.
                        bool isorg = MD5Password.verifyMd5Hash((Byte[])r["ImageData"], r["HASHKEY"].ToString());
                        if (isorg)
                        { 
                            strMsg = "Dis is  in Original";
                         
                        }
                        else {
                            strMsg = "Dis is  tempred";
                        }
                    }
                    else
                    {
                        strMsg = "Image Not Found";
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
            }
            return strMsg;
        }

        /// <summary>
        /// Changing the date reruns the search at once with the same date fragment that
        /// button1_Click builds.
        /// </summary>
        private void txtdate_ValueChanged(object sender, EventArgs e)
        {
            binddatagrid(" and d.EntryDate = '" + txtdate.Value.ToString("dd-MMM-yyyy") + "'");
        }

        /// <summary>
        /// Builds the same filter fragment as button1_Click but assigns it to the report's filter
        /// instead of querying. The report dialog opens even after an exception, using whatever
        /// filter was set before it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            ReportView rpt = new ReportView();
            try
            {
                if (textBox1.Text != string.Empty || comboBox1.Text == "ENTRY DATE")
                {
                    if (comboBox1.Text != string.Empty)
                    {
                        if (comboBox1.Text == "DIS NO.")
                        {
                            rpt.filter = " and toolkit.decrypt(d.DisNo) = '" + SqlText(textBox1.Text) + "'";
                        }
                        else if (comboBox1.Text == "CLIENT ID.")
                        {
                            rpt.filter = "and  m.clientid like '%" + SqlText(textBox1.Text) + "%'";
                        }
                        else if (comboBox1.Text == "ENTRY DATE")
                        {
                            rpt.filter = " and d.EntryDate = '" + txtdate.Value.ToString("dd-MMM-yyyy") + "'";
                        }
                        else if (comboBox1.Text == "ClIENT NAME")
                        {
                            rpt.filter = string.Format(" and m.cl_name like '%" + SqlText(textBox1.Text) + "%'", new string[] { });
                        }
                        else if (comboBox1.Text == "BATCH NO")
                        {
                            rpt.filter = " and  d.BatchNo ='" + SqlText(textBox1.Text) + "'";
                        }
                    }
                }
                else
                {
                    rpt.filter = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            rpt.ShowDialog();

        }


    }
}
