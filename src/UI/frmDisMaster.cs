/*
 * Drives a two-grid screen that follows DIS slips from back-office import through image upload,
 * verification and NSDL/CDSL acceptance. The fetch button copies transaction rows for the chosen
 * date range into dis_master and dis_scan_detail, and the upper grid then shows status counts per
 * DP type and entry date. Clicking a count stores a date, a SQL condition and a Filtertype code in
 * fields, and BoundDatagrid2 uses them to list the matching slip pages in the lower grid and to
 * pick which action columns appear. The lower grid's buttons view, verify, upload or replace an
 * image. Upload and replace first load the row's keys and existence flags into shared fields, and
 * save() reads those fields to choose between an insert and an update. Bulk upload repeats the
 * update path for each listed page that has a matching file in a chosen folder.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Data;
using DIS_SCAN;
using DIS_SCAN.Logs;
using DIS_SCAN.UI;
using System.Globalization;

namespace DIS_SCAN.UI
{
    public partial class frmDisMaster : Form
    {

        /// <summary>
        /// View over the last lower-grid result. It is kept so that filterdatagrid can change
        /// RowFilter without running the query again, so it stays null until BoundDatagrid2 has
        /// loaded once.
        /// </summary>
        DataView dv;
        /// <summary>
        /// Shared state between handlers. entdate, filter and Filtertype come from the last
        /// upper-grid click and feed BoundDatagrid2. Disno, pageno, prefix, filePath and Reasoncode
        /// describe the page now being uploaded or replaced, and save() reads them.
        /// </summary>
        string entdate, filter, Filtertype, Disno, Reasoncode, pageno, prefix, filePath;
        /// <summary>
        /// Flags that checkduplicate, the row-header double-click and the bulk loop fill for the
        /// current page. save() and the bulk loop branch on them. Clear() does not reset them.
        /// </summary>
        bool exist, exported, Deleted, filealreadyexist;
        /// <summary>
        /// Last folder picked for bulk upload. It is kept between clicks so the folder dialog
        /// reopens where the user left it.
        /// </summary>
        string folder;

        
        /// <summary>
        /// Leaves folder empty so the first bulk upload starts from the application's own
        /// directory.
        /// </summary>
        public frmDisMaster()
        {
            InitializeComponent();
            folder = string.Empty;
        }

        /// <summary>
        /// Imports back-office slips for the date range. It first removes master rows in the range
        /// that have no scan detail, then inserts each new slip with one detail row for page 1, and
        /// finally back-fills missing prefixes in both tables.
        /// </summary>
        private void btnFechDataFromBo_Click(object sender, EventArgs e)
        {
            try
            {  
                // The button stays disabled while the import runs; the finally block turns it back
                // on for every exit path, including the early return.
                btnFechDataFromBo.Enabled=false;
                Cursor.Current = Cursors.WaitCursor;
                if (txtdatefrom.Text == string.Empty || txtdateto.Text == string.Empty)
                {
                    MessageBox.Show("Please Enter Date Range");
                }

                // The picker text uses the dd-MMM-yyyy custom format from the designer, so
                // Convert.ToDateTime parses it back for this comparison.
                if (Convert.ToDateTime(txtdatefrom.Text) > Convert.ToDateTime(txtdateto.Text))
                {
                    MessageBox.Show("From Date is less or eqal to To date");
                    return;
                }

                // The inner query groups transactions in the range by slip number and effective
                // client (poaid when set, else clientid). It leaves out the slip types DEM, PLG,
                // RCPT and REM and rows whose batch is LSLIP. The outer part finds the clientslip
                // prefix whose slipfrom..slipto range covers the slip number, using 'NOPRIFIX'
                // when none is set, and adds the user's Exchange value as DPTYPE.
                string strsql = "SELECT A.entrydate,A.DISNO,A.clientid,A.name,A.DISTYPE, A.BATCHNO, NVL(b.prefix,'NOPRIFIX') prefix,  '" + Variables.usrdet.Exchange + "' DPTYPE FROM ( select"
                + "  a.entrydate,a.refno DISNO,trim(nvl(a.poaid,a.clientid)) clientid,trim(b.name) name,a.sliptype DISTYPE,a.batchno  BATCHNO from "
                + DataAccess.TNAME("trxfile") + " a," + DataAccess.TNAME("partymst") + " b "
                + " where a.entrydate between '" + txtdatefrom.Text + "'" + " and '" + txtdateto.Text + "' and nvl(a.poaid,a.clientid)=b.clientid and a.sliptype not in ('DEM','PLG','RCPT','REM') and nvl(a.batchno,'x') != 'LSLIP' group by "
                + " a.refno,nvl(a.poaid,a.clientid),b.name,a.sliptype,a.batchno,a.entrydate )A ," + DataAccess.TNAME("clientslip") + " B "
                + "where B.CLIENTID(+)=A.CLIENTID AND A.DISNO BETWEEN B.slipfrom AND B.slipto";

                // Deletes master rows in the range that have no dis_scan_detail row. Slips that
                // never received any detail are therefore dropped and rebuilt by the loop below,
                // while slips that already have detail rows are kept.
                string deletedis = "delete from " + DataAccess.TNAME("dis_master") + " a where enterydate between "
                + " '" + txtdatefrom.Text + "' and '" + txtdateto.Text + "' "
                + " and disno not in(select disno from " + DataAccess.TNAME("dis_scan_detail") + " where disno=a.disno and enterydate between '" + txtdatefrom.Text + "' and '" + txtdateto.Text + "')";

                DataAccess.Excutecomd(deletedis);


                DataTable dt = DataAccess.getTable(strsql);
                if (dt.Rows.Count > 0)
                {
                    string prefix;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Extra condition added to every per-slip match below, so that the same
                        // slip number under two prefixes counts as two slips.
                        prefix = " and prefix='" + SqlText(dr["prefix"].ToString()) + "'";

                        // New master row: the slip number is passed through toolkit.encrypt and
                        // noofpages starts at '1'. The client name has its quotes doubled directly
                        // here rather than through SqlText.
                        string insertdisheader = "insert into " + DataAccess.TNAME("dis_master")
                            + "(disno,clientid,batchnobo,noofpages,dptype,distype,enterydate,prefix,cl_name) values( toolkit.encrypt('" + SqlText(dr["DISNO"].ToString()) + "'),  '"
                            + SqlText(dr["clientid"].ToString()) + "',  '"
                            + SqlText(dr["batchno"].ToString()) + "',  '1',  '"
                            + SqlText(dr["dptype"].ToString()) + "',  '"
                            + SqlText(dr["distype"].ToString()) + "',  '"
                            + Convert.ToDateTime(dr["entrydate"].ToString()).ToString("dd-MMM-yyyy") + "',  '"
                            + SqlText(dr["prefix"].ToString()) + "',  '"
                            + dr["name"].ToString().Replace("'", "''") + "')";

                        // Refreshes the BO batch number on a master row already stored for this
                        // number and prefix.
                        string updateDIS_Master = "update " + DataAccess.TNAME("dis_master") + " set batchnoBO='" + SqlText(dr["batchno"].ToString()) + "'"
                        + " where toolkit.decrypt(DISNO)='" + SqlText(dr["DISNO"].ToString()) + "'" + prefix;


                        // Seeds one detail row for page 1 with seqno '0' and instructiontype '01'.
                        // Upload paths in save() and the bulk loop later fill in its image.
                        string insertScandetail = "insert into " + DataAccess.TNAME("dis_scan_detail") + "(disno,entrydate,instructiontype,seqno,pageno,prefix) values( toolkit.encrypt('" + SqlText(dr["DISNO"].ToString()) + "'),  '"
                            + Convert.ToDateTime(dr["entrydate"].ToString()).ToString("dd-MMM-yyyy") + "','01','0','1','" + SqlText(dr["prefix"].ToString()) + "')";

                        // Rewrites disno with toolkit.encrypt of the BO number on the detail rows
                        // that match this number and prefix.
                        string updateScan_detail = "update " + DataAccess.TNAME("dis_scan_detail") + " set disno=toolkit.encrypt('" + SqlText(dr["DISNO"].ToString()) + "')"
                        + " where toolkit.decrypt(DISNO)='" + SqlText(dr["DISNO"].ToString()) + "'" + prefix;

                        // The writes run only when no master row matches this slip number and
                        // prefix together with the mod(length(disno),8)=0 condition. Re-fetching
                        // an overlapping range therefore does not write the slip a second time.
                        if (!DataAccess.Exist("Select DisNo from " + DataAccess.TNAME("dis_master") + " where mod(length(disno),8)=0 and toolkit.decrypt(DISNO)='" + SqlText(dr["DISNO"].ToString()) + "'" + prefix))
                        {
                            DataAccess.insertupdate(updateDIS_Master, insertdisheader);
                            DataAccess.insertupdate(updateScan_detail, insertScandetail);
                        }

                    }
                    // The summary grid is reloaded and the cursor reset only when the BO query
                    // returned rows.
                    BoundDatagrid();
                    MessageBox.Show("Data fetch Sucessfully");
                    btnFechDataFromBo.Enabled = true;
                    Cursor.Current = Cursors.Default;
                }

                // Gives master rows in the range that still have no prefix the clientslip prefix
                // whose slip range and slip type match, or 'NOPRIFIX'.
                string updatemaster = "update " + DataAccess.TNAME("dis_master") + " M set prefix=(select nvl(prefix,'NOPRIFIX') from " + DataAccess.TNAME("clientslip") + " where CLIENTID=M.CLIENTID AND toolkit.decrypt(M.DISNO) BETWEEN slipfrom AND slipto AND sliptype=m.distype) WHERE PREFIX IS NULL AND ENTERYDATE BETWEEN '" + txtdatefrom.Text + "' and '" + txtdateto.Text + "'";


                DataAccess.Excutecomd(updatemaster);


                // Copies the master prefix onto detail rows that have neither a prefix nor a batch
                // number. This lets the prefix joins used by the grids match them.
                string updatescandetail = "UPDATE " + DataAccess.TNAME("dis_scan_detail") + " M SET prefix =(select nvl(prefix,'NOPRIFIX') from "
                + DataAccess.TNAME("dis_master") + " N where  N.disno =M.disno) WHERE PREFIX IS NULL AND  BATCHNO IS NULL AND ENTRYDATE BETWEEN '" + txtdatefrom.Text + "' and '" + txtdateto.Text + "'";

                DataAccess.Excutecomd(updatescandetail);


            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnFechDataFromBo.Enabled = true;
            }

        }

        /// <summary>
        /// Fills the upper grid with one row per DP type and entry date. Each count is a SUM of
        /// DECODE flags over the joined detail rows.
        /// </summary>
        private void BoundDatagrid()
        {

            try
            {
                // Worked example: detail rows with filesize null, 0 and 5120 give NoofDISEntered
                // 3, Pendingforscan 2 and scanned 1. If the 5120 row has a checker it adds 1 to
                // verified; without one it adds 1 to Pendingforverification. Uploaded counts rows
                // with a non-zero batchno. Accepted and Rejected count arflag 'A' and 'R'. Rows
                // are joined on disno and on prefix, with null treated as 'NOPRIFIX'.
                string strselect = "select m.dptype,d.entrydate,count(*) NoofDISEntered,  sum(decode(nvl(d.filesize,0),0,1,0)) Pendingforscan, sum(decode(nvl(d.filesize,0),0,0,1)) "
 + " scanned, sum(decode(nvl(d.checker_userid,'x'),'x',0,decode(nvl(d.filesize,0),0,0,1))) verified, sum(decode(nvl(d.checker_userid,'x'),'x',decode(nvl(d.filesize,0),0,0,1),0))"
 + " Pendingforverification, sum(decode(nvl(d.batchno,0),0,0,1)) Uploaded, sum(decode(nvl(d.arflag,'x'),'A',1,0)) "
 + " AcceptedByNsdl, sum(decode(nvl(d.arflag,'x'),'R',1,0)) RejectedByNsdl  from " + DataAccess.TNAME("dis_master") + " m ," + DataAccess.TNAME("dis_scan_detail") + " d where m.disno=d.disno "
 + " and nvl(d.prefix,'NOPRIFIX')=NVL(m.prefix,'NOPRIFIX') group by m.dptype,d.entrydate order by d.entrydate desc";

                // The columns are defined in the designer and bound through DataPropertyName, so
                // generated columns would duplicate them.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = DataAccess.getTable(strselect);
                dataGridView1.Refresh();
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Loads the summary grid and hides the bulk-upload button. It also preselects the "DIS
        /// NO." search mode. The lower grid stays empty until a summary cell is clicked, because
        /// entdate is unset until then.
        /// </summary>
        private void frmDisMaster_Load(object sender, EventArgs e)
        {
            dataGridView1.AutoGenerateColumns = false;
            BoundDatagrid();
            dataGridView2.AutoGenerateColumns = false;
            button3.Enabled = false;
            button3.Visible = false;
            comboBox2.Text = "DIS NO.";

            exist = false;
            exported = false;

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns a click on a summary count into the query state for the lower grid. Each column
        /// sets entdate from the row, an SQL condition and a Filtertype code; "1" through "8"
        /// follow the column order. The lower grid is then reloaded.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {


                // Header cells and row headers report -1 indexes and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

                if (e.ColumnIndex == this.dataGridView1.Columns["NoofDISEntered"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    // A single space adds no condition, so every page for that date is listed.
                    filter = " "; Filtertype = "1";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["Pendingforscan"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(filesize,0)=0"; Filtertype = "2";

                    // The bulk-upload button appears only when this row's pending count is 2 or
                    // more. A count of exactly 1 hides it.
                    if (Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["Pendingforscan"].Value.ToString())>1)
                    {
                        button3.Enabled = true;
                        button3.Visible = true;
                    }
                    else 
                    {
                        button3.Enabled = false;
                        button3.Visible = false;
                    }
                    
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["scanned"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')='x'"; Filtertype = "3";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["verified"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')!='x'"; Filtertype = "4";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["Pendingforverification"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')='x'"; Filtertype = "5";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["Uploaded"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.batchno,0)>0"; Filtertype = "6";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["AcceptedByNsdl"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.arflag,'x')='A'"; Filtertype = "7";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                if (e.ColumnIndex == this.dataGridView1.Columns["RejectedByNsdl"].Index)
                {
                    entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                    filter = "and nvl(d.arflag,'x')='R'"; Filtertype = "8";
                    button3.Enabled = false;
                    button3.Visible = false;
                }
                // The EditDIS cell is bound to the NoofDISEntered count. A positive count opens
                // the page-count editor modally for that entry date.
                if (e.ColumnIndex == this.dataGridView1.Columns["EditDIS"].Index)
                {
                    if (Convert.ToInt32(dataGridView1.Rows[e.RowIndex].Cells["EditDIS"].Value) > 0)
                    {
                        DIS_SCAN.UI.frmDisEdit frm = new frmDisEdit();
                        frm.entdate = Convert.ToDateTime(dataGridView1.Rows[e.RowIndex].Cells["Entrydate"].Value.ToString()).ToString("dd-MMM-yyyy");
                        frm.Text = "DIS TO EDIT ONLY NO OF PAGES";
                        frm.ShowDialog();
                        button3.Enabled = false;
                        button3.Visible = false;
                    }
                }

                // Runs after every click on a data cell, including the DP Type and Entry Date
                // columns. In that case it uses whichever entdate and filter were set last.
                BoundDatagrid2();
            }
            catch (Exception ex)
            {
                LogWriter.Log(ex);
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Colours only the first row red on white. The summary query orders by entry date
        /// descending, so that row is the most recent date.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == 0)
            {
                this.dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                this.dataGridView1.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.White;

            }

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lists the slip pages for entdate that match filter, with deleted detail rows left out.
        /// It switches the action columns by Filtertype and keeps the result in dv for later
        /// filtering.
        /// </summary>
        private void BoundDatagrid2()
        {
            try
            {
                // The CASE is checked top to bottom. A row with batchno 5 and arflag 'A' shows
                // 'Accepted by NSDL/CDSL' even when filesize is 0. With batchno 0 and filesize 0
                // it shows 'Dis Pending for Upload'. Slip and image file names are shown through
                // toolkit.decrypt.
                string strselectAll = "SELECT m.clientid,m.cl_name, m.batchnobo,m.distype, case when nvl(d.batchno,0)>0 and NVL(arflag,'X')='A' then 'Accepted by NSDL/CDSL'"
                + "   when nvl(d.batchno,0)>0 and NVL(arflag,'X')='R' then 'Rejected by NSDL/CDSL'"
                + " when nvl(d.filesize,0)=0 THEN 'Dis Pending for Upload' when nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')='x' THEN 'Pending for  Verification' "
                + " when nvl(d.checker_userid,'x')!='x' and nvl(d.filesize,0)>0 and nvl(d.batchno,0)=0 then 'DIS Verified' when nvl(d.batchno,0)= 0  then 'Pending for batch Upload' when nvl(d.batchno,0)>0  then 'Batch Upload'   END AS status,"
                + " d.prefix,toolkit.decrypt(d.disno)disno,d.pageno,d.entrydate,d.batchno,d.checker_userid,d.maker_userid,d.nsdl_refno,decode(nvl(length(d.imagefilename),0),0, NULL, toolkit.decrypt(d.imagefilename)) imagefilename,d.seqno "
                + " FROM " + DataAccess.TNAME("DIS_MASTER") + " m," + DataAccess.TNAME("dis_scan_detail") + " d  WHERE d.disno=m.disno  and nvl(d.prefix,'NOPRIFIX')=NVL(m.prefix,'NOPRIFIX') "
                + " AND NVL(d.deleted,'N')!='Y'  and d.entrydate=to_date('" + entdate + "','dd-MON-yyyy')" + filter + "order by d.disno,d.pageno";


                // Column sets: accepted, rejected and all-slips lists offer Replace; pending and
                // scanned lists offer Upload; the pending-verification list offers Verify.
                // Verified and uploaded lists offer no action column. Scan is hidden in every
                // case.
                if (Filtertype == "7" || Filtertype == "8" || Filtertype == "1")
                {
                    dataGridView2.Columns["Verifydis"].Visible = false;
                    dataGridView2.Columns["RepImage"].Visible = true;
                    dataGridView2.Columns["UploadImage"].Visible = false;
                    dataGridView2.Columns["Scan"].Visible = false;
                }
                else if (Filtertype == "2")
                {

                    dataGridView2.Columns["Verifydis"].Visible = false;
                    dataGridView2.Columns["Scan"].Visible = false;
                    dataGridView2.Columns["RepImage"].Visible = false;
                    dataGridView2.Columns["UploadImage"].Visible = true;

                }
                else if (Filtertype == "3")
                {
                    dataGridView2.Columns["Verifydis"].Visible = false;
                    dataGridView2.Columns["Scan"].Visible = false;
                    dataGridView2.Columns["UploadImage"].Visible = true;
                    dataGridView2.Columns["RepImage"].Visible = false;
                }
                else if (Filtertype == "4" || Filtertype == "6")
                {
                    dataGridView2.Columns["Verifydis"].Visible = false;
                    dataGridView2.Columns["UploadImage"].Visible = false;
                    dataGridView2.Columns["Scan"].Visible = false;
                    dataGridView2.Columns["RepImage"].Visible = false;
                }
                else if (Filtertype == "5")
                {
                    dataGridView2.Columns["UploadImage"].Visible = false;
                    dataGridView2.Columns["Scan"].Visible = false;
                    dataGridView2.Columns["Verifydis"].Visible = true;
                    dataGridView2.Columns["RepImage"].Visible = false;

                }

                dataGridView2.AutoGenerateColumns = false;

                DataTable dtAll = DataAccess.getTable(strselectAll);
                dv = new DataView(dtAll);

                // An empty result unbinds the grid and clears its rows, so stale pages from an
                // earlier click are not left on screen.
                if (dtAll.Rows.Count > 0)
                {
                    dataGridView2.DataSource = dv;
                    dataGridView2.Refresh();
                }
                else
                {
                    dataGridView2.DataSource = null;
                    dataGridView2.Rows.Clear();
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fills Deleted, exist and exported for the slip in Disno, pageno and prefix. A deleted
        /// master row sets Deleted, shows a message and returns with exist and exported unchanged.
        /// A live master row sets exist. exported is set when a detail row with a non-zero batch
        /// number holds the highest seqno recorded for that page. When there is no master row at
        /// all, both flags are cleared.
        /// </summary>
        private void checkduplicate()
        {
            try
            {

                if (Disno == string.Empty) return;
                Deleted = false;
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "' and prefix='" + SqlText(prefix) + "' and  NVL(deleteed,'N')='Y'"))
                {
                    Deleted = true;
                    MessageBox.Show("DIS IS DELETED");
                    return;
                }
                else if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "'  and NVL(deleteed,'N')='N'"))
                {

                    if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "'  and  "
                    + "nvl(batchno,'0')!='0' and seqno= (select  max(seqno)  "
                    + " from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "' and pageno='" + SqlText(pageno) + "'   and prefix='" + SqlText(prefix) + "')"))
                    {
                        exported = true;
                    }
                    else
                    {
                        exist = false;
                        exported = false;
                    }
                    exist = true;
                }

                else
                { exist = false; exported = false; }
            }
            catch (Exception ex)
            {
                LogWriter.Log(ex);
                
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Applies a DataView row filter to the loaded result without querying again. An empty
        /// string removes the filter. dv must already be set by BoundDatagrid2.
        /// </summary>
        private void filterdatagrid(string filter)
        {
            dataGridView2.AutoGenerateColumns = false;
            dv.RowFilter = filter;
            dataGridView2.DataSource = dv;
            dataGridView2.Refresh();
        }

        /// <summary>
        /// Maps the text chosen in the reason dialog to its two-digit code, for example "05:
        /// Scanned image not legible" gives "05". It acts only when exist is set, and text that
        /// matches none of the entries leaves Reasoncode as it was.
        /// </summary>
        private void SetReasonCode(string txt)
        {

            if (exist)
            {
                if (txt == "Select Reason for replacement") Reasoncode = "";
                else if (txt == "01: Wrong mapping of DIS image") Reasoncode = "01";
                else if (txt == "02: Change in DIS based on the audit observation") Reasoncode = "02";
                else if (txt == "03: Change in DIS based on the inspection observation") Reasoncode = "03";
                else if (txt == "04: For FAX instruction original DIS is received") Reasoncode = "04";
                else if (txt == "05: Scanned image not legible") Reasoncode = "05";
                else if (txt == "99: Others") Reasoncode = "99";

            }

        }

        /// <summary>
        /// Writes the caption text into each button cell of the row being formatted, so the buttons
        /// show labels even though those columns have no data binding.
        /// </summary>
        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            dataGridView2.Rows[e.RowIndex].Cells["Verifydis"].Value = "Verify";
            dataGridView2.Rows[e.RowIndex].Cells["ViewDIS"].Value = "View";
            dataGridView2.Rows[e.RowIndex].Cells["UploadImage"].Value = "Upload";
            dataGridView2.Rows[e.RowIndex].Cells["Scan"].Value = "Scan";
            dataGridView2.Rows[e.RowIndex].Cells["RepImage"].Value = "Replace";
        }

        /// <summary>
        /// Loads the double-clicked row's slip number, page and prefix and sets Deleted, exist and
        /// exported with the same checks as checkduplicate. It uploads nothing itself; a later
        /// save() uses the state it leaves behind.
        /// </summary>
        private void dataGridView2_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            try
            {
                Disno = dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString();
                pageno = dataGridView2.Rows[e.RowIndex].Cells["pageno1"].Value.ToString();
                prefix = dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString();

                if (Disno == string.Empty) return;
                Deleted = false;
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "' and prefix='" + SqlText(prefix) + "' and  NVL(deleteed,'N')='Y'"))
                {
                    Deleted = true;
                    MessageBox.Show("DIS IS DELETED");
                    return;
                }
                else if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "'  and NVL(deleteed,'N')='N'"))
                {

                    if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "'  and  "
                    + "nvl(batchno,'0')!='0' and seqno= (select  max(seqno)  "
                    + " from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "' and pageno='" + SqlText(pageno) + "'   and prefix='" + SqlText(prefix) + "')"))
                    {
                        exported = true;
                    }
                    else
                    {
                        exist = false;
                        exported = false;
                    }
                    exist = true;
                }

                else
                {
                    exist = false; 
                    exported = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Reads the stored image for one slip, sequence, page and prefix. Each returned row with a
        /// non-null blob opens the same viewer modally; a row with a null blob shows "Image Not
        /// Found". When no row matches, nothing is shown.
        /// </summary>
        private void showimage(string dis, string seq, string pageno, string prefix)
        {
            try
            {
                DIS_SCAN.UI.frmImageViewer pic = new frmImageViewer();
                DataTable dt = DataAccess.getTable("select ImageData from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='" + SqlText(pageno) + "' and  prefix='" + SqlText(prefix) + "'  order by seqno");

                foreach (DataRow dr in dt.Rows)
                {
                    if (!dr["ImageData"].Equals(DBNull.Value))
                    {
                        pic.img = (byte[])dr["ImageData"];
                        pic.ShowDialog();
                    }
                    else
                        MessageBox.Show("Image Not Found");

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
        /// <summary>
        /// Dispatches the lower grid's buttons. View and the file-name cell open the image. Verify
        /// records the checker. Replace and Upload load the row's keys into the shared fields, fill
        /// the flags through checkduplicate and then call save().
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

                if (e.ColumnIndex == this.dataGridView2.Columns["ViewDIS"].Index)
                {
                    showimage(dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString(), dataGridView2.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(),
                    dataGridView2.Rows[e.RowIndex].Cells["Pageno1"].Value.ToString(), dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString());

                }

                if (e.ColumnIndex == this.dataGridView2.Columns["filename"].Index)
                {
                    showimage(dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString(), dataGridView2.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(),
                    dataGridView2.Rows[e.RowIndex].Cells["Pageno1"].Value.ToString(), dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString());
                }


                if (e.ColumnIndex == this.dataGridView2.Columns["Verifydis"].Index)
                {
                    if (Variables.usrdet.verify == true)
                    {
                        // Verification needs an empty checker and a maker other than the current
                        // user, so no one can check their own upload.
                        if (dataGridView2.Rows[e.RowIndex].Cells["Checker_userid"].Value.ToString() == string.Empty
                            && dataGridView2.Rows[e.RowIndex].Cells["Maker_Userid"].Value.ToString() != Variables.usrdet.Userid)
                        {
                            if (!dataGridView2.Rows[e.RowIndex].Cells["ImageData"].Equals(DBNull.Value))
                            {
                                string stcheker = "update " + DataAccess.TNAME("dis_scan_detail") + " set Checker_Userid='" + SqlText(Variables.usrdet.Userid)
                                + "' where  toolkit.decrypt(DisNo)='" + SqlText(dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString()) + "'"
                                + " and seqNo='" + SqlText(dataGridView2.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString())
                                + "' and pageno='" + SqlText(dataGridView2.Rows[e.RowIndex].Cells["pageno1"].Value.ToString())
                                + "' and  prefix='" + SqlText(dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString()) + "'";

                                DataAccess.Excutecomd(stcheker);
                                // Updating the cell as well as the database shows the checker at
                                // once, without reloading the grid.
                                dataGridView2.Rows[e.RowIndex].Cells["Checker_userid"].Value = Variables.usrdet.Userid;
                            }
                        }
                        else
                            MessageBox.Show("Slip is verified or You are Maker, You Cannot Verify dis");
                    }
                    else
                        MessageBox.Show("You have no right to Verify Images");
                }

                // Replace applies only to a page whose latest sequence has been batch-uploaded,
                // which is when checkduplicate sets both exported and exist. For other pages the
                // click does nothing once the rights check has passed.
                if (e.ColumnIndex == this.dataGridView2.Columns["RepImage"].Index)
                {
                    if (Variables.usrdet.scan == true)
                    {
                        Disno = dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString();
                        pageno = dataGridView2.Rows[e.RowIndex].Cells["pageno1"].Value.ToString();
                        prefix = dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString();
                        checkduplicate();
                        if (exported == true && exist == true)
                        {
                            if (MessageBox.Show("Do You Replace Dis Image ?", "Message", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                frmReasonCode rc = new frmReasonCode();
                                // The dialog's FormClosing handler sets Reasoncode before
                                // ShowDialog returns, so the check just below already sees the
                                // chosen code.
                                rc.FormClosing += new FormClosingEventHandler(rc_FormClosing);
                                rc.ShowDialog();
                                rc = null;
                            }

                            else
                                return;

                            if (Reasoncode != string.Empty && exported == true && exist == true)
                            {
                                OpenFileDialog ofd = new OpenFileDialog();
                                ofd.Filter = "Image Files (*.tiff)|*.tiff;";
                                ofd.ShowDialog();
                                filePath = ofd.FileName;
                                if (filePath == string.Empty) return;
                                ofd = null;
                                save();
                            }

                            else
                                return;

                        }

                    }
                    else
                        MessageBox.Show("You have no right to Upload Images");
                }

                // Upload picks the file first, then loads the row's keys and flags, so cancelling
                // the file dialog changes no shared state.
                if (e.ColumnIndex == this.dataGridView2.Columns["UploadImage"].Index)
                {
                    if (Variables.usrdet.scan == true)
                    {
                        OpenFileDialog ofd = new OpenFileDialog();
                        ofd.Filter = "Image Files (*.tiff)|*.tiff|*.tif|;";
                        ofd.ShowDialog();
                        filePath = ofd.FileName;
                        if (filePath == string.Empty) return;
                        ofd = null;
                        Disno = dataGridView2.Rows[e.RowIndex].Cells["DisNo1"].Value.ToString();
                        pageno = dataGridView2.Rows[e.RowIndex].Cells["pageno1"].Value.ToString();
                        prefix = dataGridView2.Rows[e.RowIndex].Cells["cprefix"].Value.ToString();
                        checkduplicate();
                        save();
                    }
                    else
                        MessageBox.Show("You have no right to Upload Images");
                }

            }
            catch (Exception ex)
            {
                LogWriter.Log(ex);
                MessageBox.Show(ex.Message);
            }

        }

        private void rc_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                frmReasonCode rs = (frmReasonCode)sender;
                SetReasonCode(rs.ReasonString);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Stores the file at filePath for the slip in the shared fields and picks the statement
        /// from the flags. With no master row it inserts a row at seqno 0. For an exported page it
        /// inserts a replacement row with instruction '02' and the reason code. Otherwise it
        /// updates the row just below the highest sequence. Each statement has :filesize and
        /// :BlobParameter placeholders and is passed to DataAccess.insertImage with the file path.
        /// </summary>
        private void save()
        {
            try
            {
                int seqNo = 0;
                if (Deleted == true)
                {
                    MessageBox.Show("DIS IS DELETED"); return;
                }
                // A replacement needs a reason code; an empty code, including one left from
                // "Select Reason for replacement", stops the save here.
                if (exported == true && Reasoncode == "")
                {
                    MessageBox.Show("Please Select Reason for replacement");
                    return;
                }
                string seqno;
                // Warns when a file with the same name is already attached under this prefix. The
                // message names the slip and date it belongs to, and the user may attach it
                // anyway.
                if (DataAccess.Exist("SELECT * FROM " + DataAccess.TNAME("dis_scan_detail") + " WHERE decode(nvl(length(imagefilename),0),0, NULL, toolkit.decrypt(imagefilename))='" + SqlText(System.IO.Path.GetFileName(filePath)) + "' and prefix='" + SqlText(prefix) + "'"))
                {
                    DialogResult filealrady = MessageBox.Show("File alrady attached with  other DIS No. "
                   + DataAccess.getstrdata("SELECT toolkit.decrypt(disno) ||' Dated : '||to_char(entrydate,'dd-MON-yyyy') FROM "
                   + DataAccess.TNAME("dis_scan_detail") + " WHERE decode(nvl(length(imagefilename),0),0, NULL, toolkit.decrypt(imagefilename))='" + SqlText(System.IO.Path.GetFileName(filePath)) + "'") + " do you want to add", "Message", MessageBoxButtons.YesNo);
                    if (filealrady == DialogResult.No) return;
                }


                // EntryDate comes from entdate, which is the date last clicked in the upper grid
                // and not a value read from the chosen row.
                seqno = "insert into " + DataAccess.TNAME("DIS_SCAN_DETAIL") + "(DisNo,EntryDate,Maker_Userid,seqno,instructiontype,Reason_code,imagefilename,prefix,filesize,ImageData)"
+" values(toolkit.encrypt('" + SqlText(Disno) + "'),to_date('" + entdate + "','dd-MON-yyyy'),'" + SqlText(Variables.usrdet.Userid) + "','" + seqNo.ToString() + "','01','',toolkit.encrypt('" + SqlText(System.IO.Path.GetFileName(filePath)) + "'),'" + SqlText(prefix) + "',:filesize, :BlobParameter )";


                if (exist == false)
                {

                    DataAccess.insertImage(seqno, filePath);
                    BoundDatagrid2();
                    Clear();
                }
                else if (exported == true)
                {
                    // The replacement row takes the value DataAccess.maxseq returns for this slip,
                    // page and prefix as its seqno, so it is added next to the earlier upload
                    // rather than replacing it.
                    seqNo = DataAccess.maxseq("select max(seqno) from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(DisNo)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "' and pageno='" + SqlText(pageno) + "'");

                    seqno = "insert into " + DataAccess.TNAME("DIS_SCAN_DETAIL") + "(DisNo,pageno,EntryDate,Maker_Userid,seqno,instructiontype,Reason_code,prefix,imageFilename,filesize,ImageData)"
+ " values(toolkit.encrypt('" + SqlText(Disno) + "'),'" + SqlText(pageno) + "',to_date('" + entdate + "','dd-MON-yyyy'),'" + SqlText(Variables.usrdet.Userid) + "','" + seqNo.ToString() + "','02','" + SqlText(Reasoncode) + "','" + SqlText(prefix) + "',toolkit.encrypt('" + SqlText(System.IO.Path.GetFileName(filePath)) + "'),:filesize, :BlobParameter )";
                    DataAccess.insertImage(seqno, filePath);
                    BoundDatagrid2();
                    Clear();

                }
                else
                {
                    seqNo = DataAccess.maxseq("select max(seqno) from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(DisNo)='" + SqlText(Disno) + "' and pageno='" + SqlText(pageno) + "' and prefix='" + SqlText(prefix) + "'");
                    // Worked example: if maxseq returns 3, the update targets the row with seqno
                    // '2'.
                    seqNo--;
                    seqno = "update " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " set Maker_Userid='" + SqlText(Variables.usrdet.Userid) + "',imagefilename=toolkit.encrypt('" + SqlText(System.IO.Path.GetFileName(filePath)) + "'),filesize=:filesize, ImageData=:BlobParameter where toolkit.decrypt(DisNo)='" + SqlText(Disno) + "' and seqno='" + seqNo + "' and pageno='" + SqlText(pageno) + "' and prefix='" + SqlText(prefix) + "'";

                    DataAccess.insertImage(seqno, filePath);
                    BoundDatagrid2();
                    Clear();
                }


            }
            catch (Exception ex)
            {
                LogWriter.Log(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Resets the per-operation keys, file path and reason code after a successful save or bulk
        /// step. The Deleted, exist and exported flags are not touched here.
        /// </summary>
        private void Clear()
        {
            Disno = string.Empty;
            filePath = string.Empty;
            prefix = string.Empty;
            pageno = string.Empty;
            Reasoncode = string.Empty;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a SQL string literal; "O'Neil" becomes
        /// "O''Neil", and null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Filters the loaded lower-grid rows without querying again. DIS NO. compares DisNo for
        /// equality with the typed text. CLIENT ID. matches the text anywhere in clientid, with
        /// quotes doubled. An empty box removes the filter.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                if (textBox1.Text != string.Empty)
                {
                    if (comboBox2.Text != string.Empty)
                        if (comboBox2.Text == "DIS NO.")
                        {
                            filterdatagrid(string.Format(CultureInfo.InvariantCulture.NumberFormat, "DisNo ={0}", textBox1.Text));
                        }
                        else if (comboBox2.Text == "CLIENT ID.")
                        {
                            filterdatagrid("clientid like '%" + textBox1.Text.Replace("'", "''") + "%'");
                        }
                }
                else
                    filterdatagrid("");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reloads both grids; the lower one uses the last clicked date and filter.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
           BoundDatagrid();
           BoundDatagrid2();
        }

        /// <summary>
        /// Attaches images from one folder to every listed page that is live, not deleted and not
        /// yet exported. For each row it computes the flags directly, looks for exactly one
        /// matching file, and updates the detail row just below the highest sequence.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (Variables.usrdet.scan != true)
            {
                MessageBox.Show("You have no right to Upload Images");
                return;
            }

            // CodeBase is a file: URI. After GetDirectoryName, removing "file:\" leaves a local
            // directory path.
            if (folder == string.Empty)
                folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase).Replace(@"file:\", "");

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = folder;
            if (fbd.ShowDialog() == DialogResult.OK && fbd.SelectedPath != String.Empty)
                folder = fbd.SelectedPath;
            else
                return;

            // The grid does not allow user-added rows, so RowCount covers only bound pages.
            for (int rw = 0; rw < dataGridView2.RowCount; rw++)
            {
                int seqNo = 0;
                // Flags are reset for each row so that a page without a DIS number does not
                // inherit the previous row's result.
                Deleted = false;
                exist = false;
                exported = false;
                filealreadyexist = false;

                Disno = dataGridView2.Rows[rw].Cells["DisNo1"].Value.ToString();
                pageno = dataGridView2.Rows[rw].Cells["pageno1"].Value.ToString();
                prefix = dataGridView2.Rows[rw].Cells["cprefix"].Value.ToString();
                if (Disno != string.Empty)
                {
                    Deleted = DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "' and prefix='" + SqlText(prefix) + "' and  NVL(deleteed,'N')='Y'");
                    exist = DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) + "'  and NVL(deleteed,'N')='N'");               
                    exported = DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "'  and prefix='" + SqlText(prefix) 
                        + "'  and  nvl(batchno,'0')!='0' and seqno= (select  max(seqno)  from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(disno)='" + SqlText(Disno) + "' and pageno='" + SqlText(pageno) + "'   and prefix='" + SqlText(prefix) + "')");
                }

                if (Deleted == false && exist == true && exported == false)
                {
                    // The file-name pattern is the upper-cased prefix, the slip number, "_" and
                    // the page number for pages after the first, then ".tif*". For prefix "ab",
                    // slip 1234 and page 2 that is "AB1234_2.tif*", which matches both .tif and
                    // .tiff. 'NOPRIFIX' is left out of the name and restored afterwards, because
                    // later queries match on it.
                    if (prefix=="NOPRIFIX") prefix=string.Empty;
                    string[] fileNameArray;

                    string seqno;
                    if (pageno == "1") fileNameArray = Directory.GetFiles(folder, prefix.ToUpper() + Disno + ".tif*");
                    else fileNameArray = Directory.GetFiles(folder, prefix.ToUpper() + Disno + "_" + pageno + ".tif*");
                    if (prefix == string.Empty) prefix = "NOPRIFIX";           
                    // Exactly one matching file is required; none or several leaves the row
                    // untouched without a message, as does a file whose name is already attached.
                    if (fileNameArray.Length==1)
                        filealreadyexist = DataAccess.Exist("SELECT * FROM " + DataAccess.TNAME("dis_scan_detail") + " WHERE decode(nvl(length(imagefilename),0),0, NULL, toolkit.decrypt(imagefilename))='" + SqlText(System.IO.Path.GetFileName(fileNameArray[0])) + "' and prefix='" + SqlText(prefix) + "'");
                    if (fileNameArray.Length==1 && filealreadyexist==false)
                    {
                        // Uses the same seqno rule as the update path in save(): maxseq minus one.
                        seqNo = DataAccess.maxseq("select max(seqno) from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(DisNo)='" + SqlText(Disno) + "' and pageno='" + SqlText(pageno) + "' and prefix='" + SqlText(prefix) + "'");
                        seqNo--;

                        seqno = "update " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " set Maker_Userid='" + SqlText(Variables.usrdet.Userid) + "',imagefilename=toolkit.encrypt('" + SqlText(System.IO.Path.GetFileName(fileNameArray[0])) + "'),filesize=:filesize, ImageData=:BlobParameter where toolkit.decrypt(DisNo)='" + SqlText(Disno) + "' and seqno='" + seqNo + "' and pageno='" + SqlText(pageno) + "' and prefix='" + SqlText(prefix) + "'";

                        DataAccess.insertImage(seqno, fileNameArray[0]);
                    }
                              
                    // Clears the keys after every eligible row, whether or not a file was
                    // attached.
                    Clear();
                }
            }

            // The grid is reloaded once after the whole loop, so the rows read during the loop
            // keep their original order.
            BoundDatagrid2();


        }


    }
}
