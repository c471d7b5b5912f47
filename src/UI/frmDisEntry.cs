/*
 * A Windows Forms screen that attaches TIFF image files to DIS numbers in the dis_scan_detail
 * table and lists entries for the chosen entry date. When the user types or picks a DIS number,
 * checkduplicate or the row-header double click queries DIS_MASTER and dis_scan_detail and sets
 * the shared flags Deleted, exist and exported, showing the reason combo for exported slips. save
 * never recomputes those flags; it reads them to choose between a first insert (plus a master
 * row), a new replacement row with a reason code, or overwriting the image of the latest row. Grid
 * button clicks view images, record a checker, or upload a file through the same
 * checkduplicate-then-save path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.IO;
namespace DIS_SCAN.UI
{
    public partial class frmDisEntry : Form
    {
        /// <summary>
        /// True once a non-deleted DIS_MASTER row matches the current DIS number; save inserts a
        /// master row only while this is false.
        /// </summary>
        bool exist;
        /// <summary>
        /// True when the highest-seqno detail row for the DIS, page and prefix already carries a
        /// nonzero batch number; save then requires a reason and inserts a new row instead of
        /// updating.
        /// </summary>
        bool exported;
        /// <summary>
        /// Set by the deleted-DIS check and makes save stop with a message.
        /// </summary>
        bool Deleted;
        /// <summary>
        /// Two-digit code filled by SetReasonCode; it keeps its previous value when the combo text
        /// matches no known item.
        /// </summary>
        string Reasoncode;
        /// <summary>
        /// Copied into the date picker on load, so the caller sets it before showing the form; a
        /// default DateTime lies below the picker's minimum, and that assignment's exception is
        /// shown by the load handler's catch.
        /// </summary>
        public DateTime dt;
        public frmDisEntry()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as is, and string concatenation then adds nothing for
        /// it.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        private void button1_Click(object sender, EventArgs e)
        {
            
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "Image Files (*.tiff)|*.tiff;";
            openFileDialog1.ShowDialog();
            // A cancelled dialog leaves FileName empty, which clears the path box and makes save
            // reject it.
            txtfilePath.Text = openFileDialog1.FileName;
            openFileDialog1.Dispose();
            openFileDialog1 = null;
            
        }
        private void button2_Click(object sender, EventArgs e)
        {
            save();
        }
        private void save()
        {
            try
            {

                // Stays 0 on the first-insert path, so the first detail row for a DIS gets seqno
                // 0.
                int j = 0;
                if (Deleted == true)
                {
                    MessageBox.Show("DIS IS DELETED");
                    return;
                }
                if (txtdisno.Text == string.Empty)
                {
                    MessageBox.Show("Enter Valid DIS No.");
                    txtdisno.Focus();
                    return;
                }
                if (txtEntrydate.Text == string.Empty)
                {
                    txtEntrydate.Focus();
                    return;
                }
                if (txtfilePath.Text == string.Empty)
                {
                    MessageBox.Show("Select Valid File Path");
                    txtfilePath.Focus();
                    return;
                }
                // Only a slip whose latest row is already batched needs a reason; other updates
                // keep no reason code.
                if (exported == true)
                {
                    SetReasonCode();
                    if (Reasoncode == "")
                    {
                        MessageBox.Show("Please Select Reason for replacement");
                        comboBox1.Focus();
                        return;
                    }
                }
                // Matches by file name alone, not the full path, across all detail rows; empty
                // stored names decode to NULL and so never match.
                if (DataAccess.Exist("SELECT * FROM " + DataAccess.TNAME("dis_scan_detail") + " WHERE decode(nvl(length(imagefilename),0),0, NULL, toolkit.decrypt(imagefilename))='" + SqlText(Path.GetFileName(txtfilePath.Text).ToString()) + "'"))
                {
                    // Choosing Yes continues and attaches the same file to this DIS as well.
                    DialogResult dr = MessageBox.Show("File alrady attached with  other DIS No. " + DataAccess.getstrdata("SELECT toolkit.decrypt(disno) ||' Dated : '||to_char(entrydate,'dd-MON-yyyy') FROM " + DataAccess.TNAME("dis_scan_detail") + " WHERE decode(nvl(length(imagefilename),0),0, NULL, toolkit.decrypt(imagefilename))='" + SqlText(Path.GetFileName(txtfilePath.Text).ToString()) + "'") + " do you want to add", "Message",MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }

                }
                // Built before the branch but used only when exist is false: seqno 0, instruction
                // type 01 and an empty reason; :filesize and :BlobParameter are left as
                // placeholders for DataAccess.insertImage, which gets the file path with the
                // statement.
                string qry = "insert into " + DataAccess.TNAME("dis_scan_detail") + "(DisNo,pageno,EntryDate,Maker_Userid,seqno,instructiontype,Reason_code,imagefilename,filesize,ImageData) values(toolkit.encrypt('" + SqlText(txtdisno.Text) + "'),'" + SqlText(txtpageno.Text) + "',to_date('" + txtEntrydate.Text + "','dd-MON-yyyy'),'" + Variables.usrdet.Userid + "','" + j.ToString() + "','01','',toolkit.encrypt('" + SqlText(Path.GetFileName(txtfilePath.Text)) + "'),:filesize, :BlobParameter )";
                if (exist == false)
                {
                    // The detail row goes in before the master row, and the grid reloads before
                    // the fields are cleared.
                    DataAccess.insertImage(qry, txtfilePath.Text);
                    DataAccess.Excutecomd("insert into " + DataAccess.TNAME("DIS_MASTER") + "(disno) values(toolkit.encrypt('" + SqlText(txtdisno.Text) + "'))");
                
                    BoundDatagrid();
                    Clear();
                }
                else
                {
                    if (exported == true)
                    {
                        // This query matches on DIS and page but not prefix. The replacement row
                        // takes maxseq's value directly as its seqno, while the update branch
                        // below subtracts one from the same query, so the two branches treat that
                        // value as the next sequence and the current one.
                        j = DataAccess.maxseq("select max(seqno) from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and pageno='" + SqlText(txtpageno.Text) + "'");
                        // Instruction type 02 marks a replacement; the row also stores the reason
                        // code and the prefix, which the first insert leaves out.
                        string qry1 = "insert into " + DataAccess.TNAME("dis_scan_detail") + "(DisNo,pageno,EntryDate,Maker_Userid,seqno,instructiontype,Reason_code,prefix,imageFilename,filesize,ImageData) values(toolkit.encrypt('" + SqlText(txtdisno.Text) + "'),'" + SqlText(txtpageno.Text) + "',to_date('" + txtEntrydate.Text + "','dd-MON-yyyy'),'" + Variables.usrdet.Userid + "','" + j.ToString() + "','02','" + Reasoncode + "','" + SqlText(textprefix.Text) + "',toolkit.encrypt('" + SqlText(Path.GetFileName(txtfilePath.Text)) + "'),:filesize, :BlobParameter )";

                        DataAccess.insertImage(qry1, txtfilePath.Text);
                        BoundDatagrid();
                        Clear();
                    }
                    else
                    {
                        j = DataAccess.maxseq("select max(seqno) from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and pageno='"+SqlText(txtpageno.Text)+"'");
                        // E.g. if maxseq returns 3, the row with seqno 2 for this DIS and page
                        // gets the new image and maker.
                        j = j - 1;
                        // Overwrites the file name, size and image in place, keeping seqno and any
                        // checker already recorded.
                        string qry1 = "update " + DataAccess.TNAME("dis_scan_detail") + " set Maker_Userid='" + Variables.usrdet.Userid + "',imagefilename=toolkit.encrypt('" + SqlText(Path.GetFileName(txtfilePath.Text)) + "'),filesize=:filesize, ImageData=:BlobParameter where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and seqno='" + j + "' and pageno='"+SqlText(txtpageno.Text)+"'";
                        DataAccess.insertImage(qry1, txtfilePath.Text);
                        BoundDatagrid();
                        // Clear empties only the DIS number and path, so page and prefix carry
                        // over to the next entry.
                        Clear();
                    }
                }
               

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void frmDisEntry_Load(object sender, EventArgs e)
        {
            try
            {
                // The reason combo stays hidden until a check finds an exported slip.
                comboBox1.Visible = false;
                exist = false;
                exported = false;
                // This placeholder text is the value SetReasonCode maps to an empty code, which
                // save rejects.
                comboBox1.SelectedText = "Select Reason for replacement";
                // When the value changes, the picker's ValueChanged handler also reloads the grid
                // before the explicit call below.
                txtEntrydate.Value = dt;
                BoundDatagrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        private void BoundDatagrid()
        {
            try
            {
                // Joins master and detail on the stored encrypted disno, skips deleted rows and
                // rows whose batch number is null or 0, and matches the picker date as a
                // dd-MMM-yyyy string. The CASE is tested top-down, e.g. filesize 1200, checker U1,
                // batchno 5 fails the first four tests and yields 'Batch Upload'; filesize 0
                // yields 'Dis Pending for Upload' whatever else is set.
                string qry = "SELECT m.clientid,m.cl_name, m.batchnobo,m.distype, case  when nvl(d.filesize,0)=0 THEN 'Dis Pending for Upload' when nvl(d.filesize,0)>0 and nvl(d.checker_userid,'x')='x' THEN 'Pending for  Verification'  when nvl(d.checker_userid,'x')!='x' and nvl(d.filesize,0)>0 and nvl(d.batchno,0)=0 then 'DIS Verified' when nvl(d.batchno,0)= 0  then 'Pending for batch Upload' when nvl(d.batchno,0)>0  then 'Batch Upload' END AS status, toolkit.decrypt(d.DISNO) disno,d.ENTRYDATE,d.IMAGEDATA,d.BATCHNO,d.MAKER_USERID,d.CHECKER_USERID,d.NSDL_REFNO,d.INSTRUCTIONTYPE,d.FILESIZE,d.REASON_CODE,d.SEQNO,d.DELETED,d.ARFLAG,d.ERRORCODE1,d.ERRORCODE2,d.ERRORCODE3,d.SEQNOBYDIVS,d.PAGENO,decode(nvl(length(d.imagefilename),0),0, NULL, toolkit.decrypt(d.imagefilename))IMAGEFILENAME,d.HASHKEY,d.PREFIX  FROM " + DataAccess.TNAME("DIS_MASTER") + " m," + DataAccess.TNAME("dis_scan_detail") + " d  WHERE d.disno=m.disno   AND NVL(d.deleted,'N')!='Y' and d.batchno>0   and  d.ENTRYDATE='" + txtEntrydate.Value.ToString("dd-MMM-yyyy") + "' order by d.disno,d.pageno";
                // Only the designer's columns show, each bound through its DataPropertyName.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = DataAccess.getTable(qry);
                dataGridView1.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks arrive with index -1 and are ignored.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                if (e.ColumnIndex == dataGridView1.Columns["ViewDIS"].Index)
                {
                    // Both the View and file-name columns open the same image; a DBNull cell turns
                    // into an empty string through ToString.
                    showimage(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Pageno"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString());
                }
                if (e.ColumnIndex == dataGridView1.Columns["filename"].Index)
                {
                    showimage(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Pageno"].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString());
                }

                if (e.ColumnIndex == dataGridView1.Columns["Verifydis"].Index)
                {
                    // Verification needs the user's verify right, an empty checker, a maker other
                    // than the current user, and stored image data; a row without image data is
                    // skipped silently.
                    if (Variables.usrdet.verify == true)
                    {
                        if (dataGridView1.Rows[e.RowIndex].Cells["Checker_userid"].Value.ToString() == string.Empty && dataGridView1.Rows[e.RowIndex].Cells["Maker_Userid"].Value.ToString() != Variables.usrdet.Userid)
                        {
                            if (!dataGridView1.Rows[e.RowIndex].Cells["ImageData"].Value.Equals(DBNull.Value))
                            {
                                DataAccess.Excutecomd("update " + DataAccess.TNAME("dis_scan_detail") + " set Checker_Userid='" + Variables.usrdet.Userid + "' where  toolkit.decrypt(DisNo)='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString()) + "' and seqNo='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["SEQNO"].Value.ToString()) + "' and pageno='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["pageno"].Value.ToString()) + "' and prefix='" + SqlText(dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString()) + "'");
                                // The cell is updated directly, so the grid is not reloaded after
                                // verifying.
                                dataGridView1.Rows[e.RowIndex].Cells["Checker_userid"].Value = Variables.usrdet.Userid;
                            }
                        }
                        else
                            MessageBox.Show("Slip is verified or You are Maker, You Cannot Verify dis");
                    }
                    else
                        MessageBox.Show("You have no right to Verify Images");
                }
                if (e.ColumnIndex == dataGridView1.Columns["UploadImage"].Index)
                {
                    // Loads the row's DIS, page and prefix into the entry fields, then
                    // checkduplicate recomputes the flags so save picks the right insert or update
                    // for that row.
                    if (Variables.usrdet.scan == true)
                    {
                        OpenFileDialog openFileDialog1 = new OpenFileDialog();
                        openFileDialog1.Filter = "Image Files (*.tiff)|*.tiff;";
                        openFileDialog1.ShowDialog();
                        txtfilePath.Text = openFileDialog1.FileName;
                        openFileDialog1 = null;
                        txtdisno.Text = dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString();
                        txtpageno.Text = dataGridView1.Rows[e.RowIndex].Cells["pageno"].Value.ToString();
                        textprefix.Text = dataGridView1.Rows[e.RowIndex].Cells["Prefix"].Value.ToString();
                        checkduplicate();
                        save();
                    }
                    else
                        MessageBox.Show("You have no right to Upload Images");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Each matching row with image data opens the viewer modally in turn, reusing one viewer
        /// object; the local dt hides the form's dt field.
        /// </summary>
        private void showimage(string dis,string seq,string pageno,string pre)
        {
            try
            {
                frmImageViewer obj = new frmImageViewer();
                DataTable dt = DataAccess.getTable("select ImageData from "+DataAccess.TNAME("dis_scan_detail")+" where toolkit.decrypt(DisNo)='" + SqlText(dis) + "' AND SEQNO='" + SqlText(seq) + "' and pageno='"+SqlText(pageno)+"' and prefix='"+SqlText(pre)+"'  order by seqno");
                foreach (DataRow row in dt.Rows)
                {
                    if (!row["ImageData"].Equals(DBNull.Value))
                    {
                        obj.img=(Byte[])row["ImageData"];
                        obj.ShowDialog();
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
       

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Only the first row of each added batch gets captions here; CellFormatting sets them
            // for every row it formats.
            dataGridView1.Rows[e.RowIndex].Cells["ViewDIS"].Value = "View";
            dataGridView1.Rows[e.RowIndex].Cells["Verifydis"].Value = "Verify";
        }

        private void txtfilePath_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtdisno_Validated(object sender, EventArgs e)
        {
            // An empty number keeps focus in the box and skips the grid reload and flag checks.
            if (txtdisno.Text == string.Empty)
            {
                txtdisno.Focus();
                return;
            }
            BoundDatagrid();
            checkduplicate();
        }
        
        /// <summary>
        /// Resets Deleted, then checks in order: deleted master, live master, latest detail row
        /// batched. A deleted DIS returns early and leaves exist and exported as they were.
        /// </summary>
        private void checkduplicate()
        {
            try
            {
                if (txtdisno.Text == string.Empty)
                {
                    return;
                }
                Deleted = false;
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and NVL(deleteed,'N')='Y'"))
                {
                    Deleted = true;
                    MessageBox.Show("DIS IS DELETED");
                    return;
                }
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "'  and NVL(deleteed,'N')='N'"))
                {
                    // E.g. rows seqno 0 and 1 for page 1 with seqno 1 in batch 7 set exported; if
                    // seqno 1 has batch 0, exported is false and save updates that row.
                    if (DataAccess.Exist("select * from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "'  and  nvl(batchno,'0')!='0' and seqno= (select  max(seqno)  from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and  pageno='"+SqlText(txtpageno.Text)+"' and prefix='"+SqlText(textprefix.Text)+"' )"))
                    {
                        exported = true;
                        comboBox1.Visible = true;
                    }
                    else
                    {
                        comboBox1.Visible = false;
                        exported = false;
                    }
                    exist = true;
                }
                else
                {
                    exist = false;
                    exported = false;
                    comboBox1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Maps the combo item to its leading two digits; nothing changes unless exist is true, and
        /// save calls this only for exported slips.
        /// </summary>
        private void SetReasonCode()
        {
            if (exist == true)
            {
                if (comboBox1.Text == "Select Reason for replacement")
                {
                    Reasoncode = "";
                }
                else if (comboBox1.Text == "01: Wrong mapping of DIS image")
                {
                    Reasoncode = "01";
                }
                else if (comboBox1.Text == "02: Change in DIS based on the audit observation")
                {
                    Reasoncode = "02";
                }
                else if (comboBox1.Text == "03: Change in DIS based on the inspection observation")
                {
                    Reasoncode = "03";
                }
                else if (comboBox1.Text == "04: For FAX instruction original DIS is received")
                {
                    Reasoncode = "04";
                }
                else if (comboBox1.Text == "05: Scanned image not legible")
                {
                    Reasoncode = "05";
                }
                else if (comboBox1.Text == "99: Others")
                {
                    Reasoncode = "99";
                }
            }
        }

       

        /// <summary>
        /// Repeats checkduplicate's checks using the clicked row's DIS, page and prefix; in the
        /// not-exported branch exist still ends true.
        /// </summary>
        private void dataGridView1_RowHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {

                txtdisno.Text = dataGridView1.Rows[e.RowIndex].Cells["DisNo"].Value.ToString();
                txtpageno.Text = dataGridView1.Rows[e.RowIndex].Cells["Pageno"].Value.ToString();
                textprefix.Text = dataGridView1.Rows[e.RowIndex].Cells["prefix"].Value.ToString();
                if (txtdisno.Text == string.Empty)
                {
                    return;
                }
                Deleted = false;
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and NVL(deleteed,'N')='Y'"))
                {
                    Deleted = true;
                    MessageBox.Show("DIS IS DELETED");
                    return;
                }
                if (DataAccess.Exist("select * from " + DataAccess.TNAME("DIS_MASTER") + " where  toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and NVL(deleteed,'N')='N'"))
                {
                    if (DataAccess.Exist("select * from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "'  and  nvl(batchno,'0')!='0' and seqno= (select  max(seqno)  from " + DataAccess.TNAME("dis_scan_detail") + " where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "' and pageno='"+SqlText(txtpageno.Text)+"'and prefix='"+SqlText(textprefix.Text)+"'  )"))
                    {
                        exported = true;
                        comboBox1.Visible = true;
                    }
                    else
                    {
                        exist = false;
                        comboBox1.Visible = false;
                        exported = false;
                    }
                    exist = true;
                   
                }
                else
                {
                    exist = false;
                    exported = false;
                    comboBox1.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Page number, prefix and reason combo are left as they are.
        /// </summary>
        private void Clear()
        {
            txtdisno.Text = string.Empty;
            txtfilePath.Text = string.Empty;
        }
        /// <summary>
        /// Marks the master and every detail row of the DIS as deleted without confirmation; the
        /// grid is not reloaded here, but later loads skip those rows and checkduplicate reports
        /// the DIS as deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtdisno.Text != string.Empty)
                {
                    DataAccess.Excutecomd("Update " + DataAccess.TNAME("dis_master") + " set deleteed='Y' where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "'");
                    DataAccess.Excutecomd("Update " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " set deleted='Y' where toolkit.decrypt(DisNo)='" + SqlText(txtdisno.Text) + "'");
                    MessageBox.Show("DIS IS DELETED SUCESSFULLY");
                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Raised for each cell as it is formatted, so every visible row keeps its button
            // captions; the Upload caption is set only here.
            dataGridView1.Rows[e.RowIndex].Cells["Verifydis"].Value = "Verify";
            dataGridView1.Rows[e.RowIndex].Cells["ViewDIS"].Value = "View";
            dataGridView1.Rows[e.RowIndex].Cells["UploadImage"].Value = "Upload";
        }

        /// <summary>
        /// Wired to the picker's ValueChanged, so each date change reloads the grid for that date.
        /// </summary>
        private void txtEntrydate_TextChanged(object sender, EventArgs e)
        {
            BoundDatagrid();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }
       
    }
}
