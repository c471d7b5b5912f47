/*
 * Exports a day's checked DIS page scans as one zipped batch, in an NSDL or CDSL layout chosen by
 * the user's exchange. Load reads the export folder and decides whether signing is offered. Export
 * first checks the signing certificate, then reads the latest unbatched version of each page for
 * the chosen date and writes each image into a fresh temp folder. For NSDL it also writes a
 * header-and-detail file. It zips that folder into the export path, stamps the exported rows and
 * bumps the stored batch counter. UpdateAuditHash stores an MD5 of each exported image as it goes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DIS_SCAN.Logs;
using ZLibNet;
using System.IO;
using System.Data.OracleClient;
using System.Security.Cryptography.X509Certificates;


using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Globalization;

namespace DIS_SCAN.UI
{
    public partial class frmExportBatch : Form
    {
        /// <summary>
        /// Export root folder. Load sets it from the database or the app folder, and each
        /// successful export replaces it with txtpath when that box is not empty.
        /// </summary>
        private string path;
        /// <summary>
        /// Signing certificate, set by the export click before the row loop, which reuses it for
        /// every DataAccess.Sign call.
        /// </summary>
        X509Certificate2 cert;
        public frmExportBatch()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void frmExportBatch_Load(object sender, EventArgs e)
        {
            // An empty result falls back to the application's base directory, so the temp folder
            // and zip always have a root.
            path = DataAccess.getstrdata("select exppath from dis_batchno");
            if (path == string.Empty)
            {
                path = System.AppDomain.CurrentDomain.BaseDirectory;
            }
            txtpath.Text = path;
            // Signing is offered only when the logged-in user has a certificate serial on record.
            // It is then ticked by default.
            if (Variables.usrdet.certserialno == null || Variables.usrdet.certserialno == string.Empty)
            {
                chbDigitalSigned.Visible = false;
                return;
            }
            chbDigitalSigned.Visible = true;
            chbDigitalSigned.Checked = true;
        }

        /// <summary>
        /// Rejects an unparseable date by showing a tooltip for 5000 ms and setting Cancel, which
        /// keeps focus on the picker.
        /// </summary>
        private void txtExportdate_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            if (!e.IsValidInput)
            {
                toolTip2.ToolTipTitle = "Invalid Date Value";
                toolTip2.Show("We're sorry, but the value you entered is not a valid date. Please change the value.", txtExportdate, 5000);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs the whole export. Every failure after the certificate check lands in the one catch
        /// below, which only shows the message, so nothing is stamped or counted unless the zip was
        /// built.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (chbDigitalSigned.Checked)
            {
                try
                {
                   
                    if (Variables.usrdet.certserialno != null || Variables.usrdet.certserialno != string.Empty)
                    {
                        // The installed certificate must match the user's stored serial, compared
                        // trimmed and case-insensitively. Otherwise the export stops before any
                        // file is touched.
                        cert = DataAccess.GetCertificate();
                        if (cert == null)
                        {
                            MessageBox.Show("Digital Signature not installed or Digital serial not no found");
                            return;
                        }
                        if (cert.GetSerialNumberString().ToUpper().Trim() != Variables.usrdet.certserialno.ToUpper().Trim())
                        {
                            MessageBox.Show("Digital Signature not installed or Digital serial not no found==" + cert.GetSerialNumberString().ToUpper().Trim() + "==" + Variables.usrdet.certserialno.ToUpper().Trim());
                            return;
                        }
                        
                    }
                    else
                    {
                        MessageBox.Show("Digital Signature not installed or Digital serial not no found==" + cert.GetSerialNumberString().ToUpper().Trim() + "==" + Variables.usrdet.certserialno.ToUpper().Trim());
                        return;
                    }
                }
                catch (Exception ex)
                { MessageBox.Show(ex.Message); return; }
            }
            
             // The picker's text is in dd-MMM-yyyy, which both the invariant-culture parse below
             // and Oracle's dd-MON-yyyy in the queries read.
             if (txtExportdate.Text != string.Empty)
             {
                 try
                     
                 {
                  
                     DialogResult d = MessageBox.Show("Do you want to export Batch for dis", "Message", MessageBoxButtons.YesNo);
                     if (d == DialogResult.Yes)
                     {
                         HeaderRecord hrec = new HeaderRecord();
                         hrec.DPID = Variables.usrdet.DpId;
                         hrec.RecordType = 1;
                         hrec.Filler = "      ";
                         hrec.Filler1 = "  ";
                         hrec.Filler2 = "                                                    ";
                         hrec.SenderUserID = Variables.usrdet.DpId;
                         hrec.SenderDate = Convert.ToDateTime(txtExportdate.Text, CultureInfo.InvariantCulture);
                         
                         // The temp folder sits under the current value of path, not txtpath. It
                         // is wiped and recreated so the zip holds only this run's images and a
                         // header file opened in Append mode starts empty.
                         string filepath = Path.Combine(path, "temp");
                         if (System.IO.Directory.Exists(filepath))
                         {
                             System.IO.Directory.Delete(filepath, true);
                         }
                         System.IO.Directory.CreateDirectory(filepath);

                         if (Variables.usrdet.Exchange == "NSDL")
                         {
                             // The next batch number is the stored counter plus one. The counter
                             // is written back only after the zip and stamping succeed, so a
                             // failed run reuses the same number.
                             hrec.BatchNo = Convert.ToInt32(DataAccess.getstrdata("select BATCHNO from " + DataAccess.TNAME("DIS_BATCHNO"))) + 1;



                         // The self-join keeps only the highest SEQNO per DISNO and page, so a
                         // rescanned page exports its latest image. Rows must also have a nonzero
                         // size, not be deleted, have no batch, carry a checker and match the
                         // entry date.
                         DataTable dt = DataAccess.getTable(@"select  toolkit.decrypt(m.DISNO) DISNO,M.INSTRUCTIONTYPE,M.FILESIZE,NVL(TO_CHAR(M.REASON_CODE,'00'),'  ')REASON_CODE,m.SEQNO,m.pageno,m.IMAGEDATA,NVL(m.prefix,'NOPRIFIX')prefix  from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + @" m,
                                (Select disno,max(seqno) seqno,pageno  from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + @" group by disno,pageno)s where 
                             m.disno=s.disno and m.seqno=s.seqno and m.pageno=s.pageno and
                             nvl(m.filesize,'0')!='0' and NVL(m.deleted,'N')!='Y' and nvl(m.batchno,'0')='0' and nvl(m.checker_userid,'x')!='x' and 
                             m.entrydate=to_date('" + txtExportdate.Text + "','dd-MON-yyyy')");

                         if (dt.Rows.Count > 0)
                         {
                             List<DetailRecord> dl = new List<DetailRecord>();
                             int i = 1;
                             foreach (DataRow dr1 in dt.Rows)
                             {

                                 DetailRecord drec = new DetailRecord();
                                 drec.BatchNumber = hrec.BatchNo;
                                 if (dr1["PREFIX"].ToString() != "NOPRIFIX")
                                 {
                                     // Builds a 12-character serial. Prefix "AB" with DISNO "1234"
                                     // gives "AB0000001234". Without a prefix, "1234" gives
                                     // "0000001234" plus two trailing spaces.
                                     drec.DISSerialNo = dr1["PREFIX"].ToString().PadRight(2, ' ') + dr1["DISNO"].ToString().PadLeft(10, '0');
                                 }
                                 else
                                 {
                                     drec.DISSerialNo = dr1["DISNO"].ToString().PadLeft(10, '0').PadRight(12, ' ');
                                 }
                                 drec.RecordType = 2;
                                 drec.LineNumber = i;

                                 drec.InstructionType = Convert.ToInt32(dr1["INSTRUCTIONTYPE"].ToString());

                                 // The page is written zero-based in a 3-digit field between
                                 // underscores. PAGENO 2 gives "_001_".
                                 drec.pagno = "_" + (Convert.ToInt32(dr1["PAGENO"].ToString()) -1).ToString().PadLeft(3, '0')+ "_";
                                 drec.Sizeofimagefile = Convert.ToInt32(dr1["FILESIZE"].ToString());
                                 // TO_CHAR with '00' can leave a leading sign space, hence the
                                 // Trim. A blank result is reset to two spaces so the field keeps
                                 // its width.
                                 drec.Reasonforreplacementcode = dr1["REASON_CODE"].ToString().Trim();
                                 if (drec.Reasonforreplacementcode == null || drec.Reasonforreplacementcode == string.Empty)
                                 {
                                     drec.Reasonforreplacementcode = "  ";
                                 }

                                 if (chbDigitalSigned.Checked)
                                 {
                                     // The name joins the DP id, the trimmed serial, the page part
                                     // and SEQNO plus one. For DP id "D", serial "AB0000001234",
                                     // page 2 and SEQNO 0 that gives "D_AB0000001234_001_1", with
                                     // .sgn when signed and .tiff when not.
                                     drec.ImageFileName = hrec.DPID + "_" + drec.DISSerialNo.Trim() + drec.pagno + (Convert.ToInt32(dr1["SEQNO"].ToString()) + 1).ToString() + ".sgn";
                                 }
                                 else
                                 {
                                     drec.ImageFileName = hrec.DPID + "_" + drec.DISSerialNo.Trim() + drec.pagno + (Convert.ToInt32(dr1["SEQNO"].ToString()) + 1).ToString() + ".tiff";
                                 }
                                 drec.Filler = "                                                                      ";
                                 dl.Add(drec);

                                 // FileMode.Create overwrites any file already holding this name
                                 // in the temp folder.
                                 System.IO.FileStream file = new System.IO.FileStream(filepath + "\\" + drec.ImageFileName.Trim(), System.IO.FileMode.Create);
                                 byte[] data = (byte[])dr1["IMAGEDATA"];


                                 if (chbDigitalSigned.Checked)
                                 {
                                     byte[] signedMessage = DataAccess.Sign(data, cert);
                                     file.Write(signedMessage, 0, signedMessage.Length);
                                     // The size is set to the signed length, because the signed
                                     // bytes, not the stored image, are what the zip carries.
                                     drec.Sizeofimagefile = signedMessage.Length;
                                 }
                                 else
                                 {
                                    file.Write(data, 0, data.Length);
                                 }
                                 file.Close();
                                 file = null;
                                 i++;
                                 // The hash is taken from the stored image in the database, not
                                 // from the signed file just written.
                                 UpdateAuditHash(dr1["DISNO"].ToString(), dr1["SEQNO"].ToString(), dr1["PAGENO"].ToString(), dr1["PREFIX"].ToString());
                             }
                             // i started at 1 and was bumped once per row, so i - 1 equals the
                             // number of detail records.
                             hrec.Totalnoofdetailrecords = i - 1;
                             System.IO.FileStream dfile = System.IO.File.Open(filepath + "\\" + hrec.FileName, System.IO.FileMode.Append, System.IO.FileAccess.Write);

                             // ASCII encodes one byte per character, so the string length is also
                             // the byte count written.
                             dfile.Write(System.Text.Encoding.ASCII.GetBytes(hrec.header), 0, hrec.header.Length);
                             foreach (DetailRecord dd in dl)
                             {
                                 dfile.Write(System.Text.Encoding.ASCII.GetBytes(dd.detailrec), 0, dd.detailrec.Length);

                             }
                             
                             dfile.Close();
                             if (txtpath.Text != string.Empty)
                             {
                                 path = txtpath.Text;
                             }


                             // Only the contents of the temp folder are zipped. The zip goes to
                             // path, which may now be the folder picked in txtpath rather than the
                             // one holding temp.
                             Zipper useZip = new Zipper();
                             useZip.ZipFile = path + "\\" + hrec.FileNamezip;
                             useZip.ItemList.Add(new string[] { filepath + "\\*.*" });
                             useZip.Recurse = true;
                             useZip.Zip();
                             useZip = null;

                             // This stamps the exported rows with the batch number, so a later
                             // export for this date skips them.
                             StampBatch(dt, hrec.BatchNo);

                             // The counter advances last, after the rows are stamped. An exchange
                             // that is neither NSDL nor CDSL reaches no branch and exits silently,
                             // leaving an empty temp folder.
                             DataAccess.Excutecomd("update " + DataAccess.TNAME("dis_batchno") + " set batchno='" + hrec.BatchNo + "'");
                             MessageBox.Show("Batch  Exported " + path + "\\" + hrec.FileNamezip);
                         }
                         else
                         {
                             MessageBox.Show("Records Not found on: " + txtExportdate.Text);
                         }
                         }
                         else if (Variables.usrdet.Exchange == "CDSL")
                         {
                             
                             hrec.BatchNo = Convert.ToInt32(DataAccess.getstrdata("select BATCHNO from " + DataAccess.TNAME("DIS_BATCHNO"))) + 1;

                             // A missing prefix reads as "NOPRIFIX", as fetched slips store it. No
                             // header or detail file is written, and images are copied as they
                             // are, even when signing is checked.
                             DataTable dt1 = DataAccess.getTable(@"select  toolkit.decrypt(m.DISNO) DISNO,M.INSTRUCTIONTYPE,M.FILESIZE,NVL(TO_CHAR(M.REASON_CODE,'00'),'  ')REASON_CODE,m.SEQNO,m.pageno,m.IMAGEDATA,NVL(m.prefix,'NOPRIFIX')prefix  from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + @" m,
                                (Select disno,max(seqno) seqno,pageno  from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + @" group by disno,pageno)s where 
                             m.disno=s.disno and m.seqno=s.seqno and m.pageno=s.pageno and
                             nvl(m.filesize,'0')!='0' and NVL(m.deleted,'N')!='Y' and nvl(m.batchno,'0')='0' and nvl(m.checker_userid,'x')!='x'and m.entrydate=to_date('" + txtExportdate.Text + "','dd-MON-yyyy')");

                             if (dt1.Rows.Count > 0)
                             {
                                 
                                 foreach (DataRow dr1 in dt1.Rows)
                                 {

                                     DetailRecord drec = new DetailRecord();
                                     

                                     
                                     if (dr1["PREFIX"].ToString() != "NOPRIFIX")
                                     {
                                         // CDSL serials are not padded here. Prefix "AB" with
                                         // DISNO "1234" gives "AB1234".
                                         drec.DISSerialNo = dr1["PREFIX"] + dr1["DISNO"].ToString();
                                     }
                                     else
                                     {
                                         drec.DISSerialNo = dr1["DISNO"].ToString();
                                     }
                                     drec.pagno = Convert.ToInt32(dr1["PAGENO"].ToString()).ToString().PadLeft(4, '0');
                                     // Left-padding to 12 zeros and a 4-digit one-based page give
                                     // names like "000000AB1234-O.0002.tif" for page 2.
                                     drec.ImageFileName = drec.DISSerialNo.PadLeft(12,'0') + "-O." + drec.pagno + ".tif";
                                     
                                     System.IO.FileStream file = new System.IO.FileStream(filepath + "\\" + drec.ImageFileName, System.IO.FileMode.Create);

                                     byte[] data = (byte[])dr1["IMAGEDATA"];
                                    
                                     
                                         file.Write(data, 0, data.Length);
                                   
                                     file.Close();
                                     file = null;

                                     UpdateAuditHash(dr1["DISNO"].ToString(), dr1["SEQNO"].ToString(), dr1["PAGENO"].ToString(), dr1["PREFIX"].ToString());
                                 }
                                 

                                 
                                 if (txtpath.Text != string.Empty)
                                 {
                                     path = txtpath.Text;
                                 }


                                 Zipper useZip = new Zipper();
                                 useZip.ZipFile = path + "\\" + hrec.FileNamecdslzip;
                                 useZip.ItemList.Add(new string[] { filepath + "\\*.*" });
                                 useZip.Recurse = true;
                                 useZip.Zip();
                                 useZip = null;

                                 // Stamping happens after the zip is built, so an exception while
                                 // zipping leaves these rows unbatched for a retry.
                                 StampBatch(dt1, hrec.BatchNo);

                                 DataAccess.Excutecomd("update " + DataAccess.TNAME("dis_batchno") + " set batchno='" + hrec.BatchNo + "'");
                                 MessageBox.Show("Batch  Exported " + path + "\\" + hrec.FileNamecdslzip);
                             }
                             else
                             {
                                 MessageBox.Show("Records Not found on: " + txtExportdate.Text);
                             }
                         }
                     }
                    
                 
                 }
                 catch (Exception ex)
                 { MessageBox.Show(ex.Message); }
             }
            
        }

        /// <summary>
        /// The dialog's result isn't checked, so whatever SelectedPath holds is copied. If it is
        /// empty, export keeps the previous path because it only takes txtpath when the box is not
        /// empty.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            pathdialog.ShowDialog();
            txtpath.Text = pathdialog.SelectedPath;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. "A'B" becomes
        /// "A''B", and null stays null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Stamps with the batch number the rows that went into the zip and no other, not even a
        /// page of that date verified while the export ran.
        /// </summary>
        private void StampBatch(DataTable exported, int batchNo)
        {
            foreach (DataRow dr in exported.Rows)
            {
                // The row is matched on the same decrypted DISNO, SEQNO, PAGENO and
                // NOPRIFIX-substituted prefix that the export query returned, so the values line
                // up with what was read.
                OracleCommand stamp = new OracleCommand("UPDATE " + DataAccess.TNAME("dis_scan_detail") + " SET BATCHNO=:batchno where toolkit.decrypt(DISNO)=:disno and SEQNO=:seqno and PAGENO=:pageno and NVL(prefix,'NOPRIFIX')=:prefix");
                stamp.Parameters.AddWithValue("batchno", batchNo);
                stamp.Parameters.AddWithValue("disno", dr["DISNO"].ToString());
                stamp.Parameters.AddWithValue("seqno", dr["SEQNO"]);
                stamp.Parameters.AddWithValue("pageno", dr["PAGENO"]);
                stamp.Parameters.AddWithValue("prefix", dr["PREFIX"].ToString());
                DataAccess.Excutecomdparm(ref stamp);
            }
        }

        /// <summary>
        /// Recomputes and stores the MD5 of one exported page's stored image. Any failure is only
        /// logged, so a hashing error never stops the export or its batch stamping.
        /// </summary>
        private void UpdateAuditHash(string dis, string seq, string pageno,string prefix)
        {
            try
            {
                dis = SqlQuote(dis);
                seq = SqlQuote(seq);
                pageno = SqlQuote(pageno);
                prefix = SqlQuote(prefix);
                // The inputs are quoted first because they are concatenated into the SQL text. The
                // filter repeats the NOPRIFIX substitution so a page without a prefix still
                // matches.
                DataTable bytdt = DataAccess.getTable(@"select ImageData from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + @" 
                    where toolkit.decrypt(DisNo)='" + dis + "' AND SEQNO='" + seq + "' and pageno='" + pageno + "' and NVL(prefix,'NOPRIFIX')='"+prefix+"' order by seqno");

                string str;
                foreach (DataRow dr in bytdt.Rows)
                {
                    // Rows with a null image are skipped, so their hashkey is left as it was.
                    if (!dr["ImageData"].Equals(System.DBNull.Value))
                    {
                        str = MD5Password.getMd5Hash((byte[])dr["ImageData"]);
                        DataAccess.Excutecomd("update " + DataAccess.TNAME("DIS_SCAN_DETAIL") + "  set hashkey='" + str + "' where toolkit.decrypt(DisNo)='" + dis + "' AND SEQNO='" + seq + "' and pageno='" + pageno + "' and NVL(prefix,'NOPRIFIX')='"+prefix+"'");
                    }
                }
            }
            catch (Exception exx)
            {
                DIS_SCAN.Logs.LogWriter.WriteLog(this, exx);
            }
        }
       
    }
}
