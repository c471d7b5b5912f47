/*
 * Imports a zipped response outfile for one scan batch. Load picks the working folder from the
 * database, the browse button fills the file path and takes the batch number from the file name,
 * and Import does the rest. Import checks the batch and the file name, unzips everything flat into
 * a fresh temp1 folder under the working folder, verifies the outfile's signature, then reads the
 * outfile three times. The first pass checks every data record against its image file, that file's
 * signature and an existing scan-detail row, and stops at the first mismatch. The second pass
 * writes the header to the batch master table and each record's result and image to its
 * scan-detail row, refreshing that row's hash. The third pass stores the signature block and the
 * whole outfile on the master row.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;
using System.Windows;
using DIS_SCAN.Logs;

namespace DIS_SCAN.UI
{
    public partial class frmImportOutfile : Form
    {
        /// <summary>
        /// Working folder taken from the imppath setting, or the application base folder when that
        /// is empty; it is the browse dialog's start folder and the parent of the temp1 extraction
        /// folder.
        /// </summary>
        private string path;
        X509Certificate2 cert = null;
        public frmImportOutfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which string concatenation then treats as empty.
        /// </summary>
        private static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = path;
            fd.Filter = "Image Files (*.zip)|*.zip;";
            fd.ShowDialog();
            txtfilePath.Text = fd.FileName;
            // The batch number is the second underscore-separated piece of the file name, e.g.
            // A_B_C.zip gives B. If the dialog is cancelled, FileName is empty, the split yields
            // one piece and the batch number is cleared.
            string[] nameParts = Path.GetFileName(fd.FileName).Split('_');
            txtbatchnoout.Text = nameParts.Length > 1 ? nameParts[1] : string.Empty;
            fd = null; 
        }
        private void btnImport_Click(object sender, EventArgs e)
        {
            FileStream stream = null;
            try
            {
                // The path box starts out holding the working folder from Load, so this only
                // catches a cleared box; a folder path is refused further down.
                if (txtfilePath.Text == string.Empty)
                {
                    MessageBox.Show("Select batchfile in zip");
                    txtfilePath.Focus();
                    return;
                }
             
                
                // The batch must already have scanned rows. Its number comes only from the file
                // name picked in the browse dialog, since the batch box is read-only.
                if (DataAccess.Exist("Select BATCHNO FROM "+DataAccess.TNAME("DIS_SCAN_DETAIL")+" WHERE batchno='" + Quote(txtbatchnoout.Text) + "'") != true)
                {
                    MessageBox.Show("Invalid Batch No.");
                    txtfilePath.Focus();
                    return;
                }
               
                if (File.Exists(txtfilePath.Text))
                {
                    // The full path, folders included, must contain both the batch number and the
                    // logged-in user's DpId. This is only checked when the file exists; the
                    // missing case is reported below.
                    if((txtfilePath.Text.Contains(txtbatchnoout.Text)!=true ) || ((txtfilePath.Text.Contains(Variables.usrdet.DpId)!=true)))
                    {
                        MessageBox.Show("Invalid Batch File");
                        return;
                    }
                }
                if (File.Exists(txtfilePath.Text))
                {
                    if (Path.GetExtension(txtfilePath.Text).ToUpper() != ".ZIP")
                    {
                        MessageBox.Show("Select batchfile in zip");
                        txtfilePath.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Batch file not Exist");
                    txtfilePath.Focus();
                    return;
                }
                string strsql;
                // tempdir ends with a separator, so image names are appended to it directly, while
                // the outfile path adds one more backslash.
                string tempdir = Path.Combine(path, "temp1") + Path.DirectorySeparatorChar;

              
                if (Directory.Exists(tempdir))
                {
                    // The later checks only test whether an image file is present in this folder,
                    // so files left from an earlier batch could otherwise pass them.
                    Directory.Delete(tempdir, true); // Make sure it is delete before unzip image into tempfolder
                }
                Directory.CreateDirectory(tempdir);
                txtStatus.Text = "Unzip files in progress";
                ZLibNet.UnZipper unzipper = new ZLibNet.UnZipper();
                unzipper.Destination = tempdir; //set the destination directory
                unzipper.IfFileExist = ZLibNet.enIfFileExist.Overwrite; //Overwrite any existing files with the files from zip. 
                unzipper.ItemList.Add(new string[] { "*.*" }); //Adding a list of files to be unzipped
                unzipper.Recurse = true; //Look recursively into the sub folders
                // Entries are extracted without their folders, so every image lands directly in
                // tempdir, where the record checks look for NSDL_ plus its name.
                unzipper.NoDirectoryNames = true;
                unzipper.ZipFile = txtfilePath.Text; //set the zipfile
                unzipper.UnZip(); //Starting the unzipping  
                // The outfile is the zip entry named like the zip without its extension, e.g.
                // X_B_Y.zip must hold X_B_Y. If that entry is absent, the method ends with no
                // message and the status still reads unzip in progress.
                if (File.Exists(tempdir + '\\' + Path.GetFileNameWithoutExtension(txtfilePath.Text)))
                {

                    // VERIFICATION PHASE

                    DialogResult res;
                    // A batch already in the master table can be run again if the user answers
                    // Yes. Phase 2 then skips the master insert but rewrites the detail rows, and
                    // phase 3 overwrites both stored blobs.
                    if (DataAccess.Exist("select batchno from "+DataAccess.TNAME("dis_master_out")+" where batchno='" + Quote(txtbatchnoout.Text) + "'"))
                    {
                        res = MessageBox.Show("Batch Already Imported.\r\n Do you want to veryfy again", "Message", MessageBoxButtons.YesNo);
                        if (res == DialogResult.No)
                        {
                            return;
                        }
                    }
                   
                    // The outfile's own signature covers its header and records, which phase 2
                    // writes to the tables.
                    if (DataAccess.VeryfiSignature(tempdir + '\\' + Path.GetFileNameWithoutExtension(txtfilePath.Text)) != true)
                    {
                        MessageBox.Show("digital sign not matched in this record " + Path.GetFileNameWithoutExtension(txtfilePath.Text));
                        return;
                    }

                    stream = File.Open(tempdir + '\\' + Path.GetFileNameWithoutExtension(txtfilePath.Text), FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(stream);
                    string strline;
                    int totdis;
                    if (sr.BaseStream.CanSeek == true)
                    {
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        strline = sr.ReadLine();
                        if (strline.Length == 64)
                        {
                            txtStatus.Text = "VERIFICATION PHASE";
                        }
                        // Header characters 27 to 32 give the record count that bounds the loop,
                        // whether or not the header is 64 characters long.
                        totdis = Convert.ToInt32(strline.Substring(27, 6));
                        int i = 0;
                        // The loop reads at least one line even when the count is zero, and every
                        // line read counts toward the total, data or not. If the file ends early,
                        // ReadLine returns null and reading its Length throws into the catch.
                        do
                        {
                            strline = sr.ReadLine();
                            if (strline.Length > 65)
                            {
                                // Characters 18 and 19 are the prefix; 00 is compared against the
                                // table as NOPRIFIX.
                                string prefix = strline.Substring(18, 2);
                                if (prefix == "00")
                                {
                                    prefix = "NOPRIFIX"; 
                                }

                           
                                // The image name runs from character 63 up to, but not including,
                                // the last character. For example, a 100-character line gives 36
                                // characters, which are trimmed and then prefixed with NSDL_.
                                if (File.Exists(tempdir + "NSDL_" + strline.Substring(63, strline.Length - 64).Trim()))
                                    {
                                       if (DataAccess.VeryfiSignature(tempdir + "NSDL_" + strline.Substring(63, strline.Length - 64).Trim()) == true)
                                        {
                                            txtStatus.Text = "VERIFICATION PHASE";
                                            // The row is matched on batch (characters 0 to 7) and
                                            // on the decrypted DIS number (characters 20 to 29 as
                                            // an integer, so leading zeros drop). Sequence is
                                            // characters 16 and 17 minus one (03 gives 2), page is
                                            // the third underscore-separated piece of the whole
                                            // line plus one (0 gives 1), and the prefix must
                                            // match. A non-numeric piece throws into the catch.
                                            if (DataAccess.Exist("SELECT DISNO FROM " + DataAccess.TNAME("dis_scan_detail") + " WHERE BATCHNO='" + Quote(strline.Substring(0, 8)) + "' AND  toolkit.decrypt(DISNO)='" + Convert.ToInt32(strline.Substring(20, 10).Trim()) + "' and seqno='" + (Convert.ToInt32(strline.Substring(16, 2)) - 1) + "' and pageno='" + (Convert.ToInt32(strline.Split('_')[2]) + 1) + "' and prefix='" + Quote(prefix) + "'") != true)
                                            {
                                                // Every failure in this pass returns before phase 2,
                                                // so this run has written nothing yet.
                                                MessageBox.Show("Record not matched" + strline);
                                                stream.Close();
                                                sr.Close();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("digital sign not matched in this record " + strline);
                                            stream.Close();
                                            sr.Close();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("File name  not matched in this record " + strline);
                                        stream.Close();
                                        sr.Close();
                                        return;
                                    }
                                
                            } //data record
                            

                           
                            i++;
                        } while (i < totdis);

                        stream.Close();
                        sr.Close();
                        txtStatus.Text = "VERIFICATION PHASE END";
                        
                       
                    }

                    // OUTFILE PERSING
                    stream = File.Open(tempdir + '\\' + Path.GetFileNameWithoutExtension(txtfilePath.Text), FileMode.Open, FileAccess.Read); 
                    // Phase 2 rereads the outfile from the start with the same field positions as
                    // phase 1, so a change to the record layout must be made in both loops.
                    sr = new StreamReader(stream);
                    if (sr.BaseStream.CanSeek == true)
                    {
                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        strline = sr.ReadLine();
                        if (strline.Length == 64)
                        {
                            txtStatus.Text = "PHASE 2";
                            
                            // The header is inserted only when it is 64 characters long and the
                            // batch is not yet in the master table. Fields: batch 0-7, DpId 16-23,
                            // arflag 26, record count 27-32, accepted count 33-38, date 39-46 as
                            // yyyyMMdd, user 47-54.
                            if (DataAccess.Exist("select batchno from "+DataAccess.TNAME("dis_master_out")+" where batchno='" + Quote(txtbatchnoout.Text) + "'") != true)
                            {
                                strsql = "insert into "+DataAccess.TNAME("dis_master_out")+"(batchno,dpid,arflag,totatlnoofrec,acceptedrec,batchdate,userid) values ('" + Quote(strline.Substring(0, 8)) + "','" + Quote(strline.Substring(16, 8)) + "','" +
                                Quote(strline.Substring(26, 1)) + "','" + Quote(strline.Substring(27, 6)) + "','" + Quote(strline.Substring(33, 6)) + "',to_date('" + Quote(strline.Substring(39, 8)) + "','yyyyMMdd'),'" + Quote(strline.Substring(47, 8)) + "')"; 
                                DataAccess.Excutecomd(strsql);
                            }
                        }
                        totdis = Convert.ToInt32(strline.Substring(27, 6));
                        int i = 0;
                        do
                        {
                            strline = sr.ReadLine();
                            if (strline.Length > 65)
                            {
                                string prefix = strline.Substring(18, 2);
                                if (prefix == "00")
                                {
                                    prefix = "NOPRIFIX";
                                }
                                // Phase 1 already stopped on any missing image, so this test
                                // passes for every record it checked.
                                if (File.Exists(tempdir + "NSDL_" + strline.Substring(63, strline.Length - 64).Trim()))
                                    {
                                        // Sets ARFLAG (character 30), three six-character error
                                        // codes (31-36, 37-42, 43-48), SEQNOBYDIVS (49-62) and the
                                        // encrypted image name. insertImage receives the statement
                                        // with its :BlobParameter and :filesize placeholders
                                        // together with the image file path.
                                        strsql = "update " + DataAccess.TNAME("dis_scan_detail") + " set ARFLAG='" + Quote(strline.Substring(30, 1)) + "',ERRORCODE1='" + Quote(strline.Substring(31, 6)) +
                                            "',ERRORCODE2='" + Quote(strline.Substring(37, 6)) + "',ERRORCODE3='" + Quote(strline.Substring(43, 6)) + "',SEQNOBYDIVS='" + Quote(strline.Substring(49, 14)) +
                                            "',NSDL_IMAGENAME=toolkit.encrypt('NSDL_" + Quote(strline.Substring(63, strline.Length - 64).Trim()) + "'),NSDL_IMAGE=:BlobParameter,NSDL_FILESIZE=:filesize WHERE BATCHNO='" + Quote(strline.Substring(0, 8)) +
                                            "' AND  toolkit.decrypt(DISNO)='" + Convert.ToInt32(strline.Substring(20, 10).Trim()) + "' and seqno='" + (Convert.ToInt32(strline.Substring(16, 2)) - 1) + "' and pageno='" + (Convert.ToInt32(strline.Split('_')[2]) + 1) +
                                            "' and prefix='" + Quote(prefix) + "'";
                                        DataAccess.insertImage(strsql, tempdir + "NSDL_" + strline.Substring(63, strline.Length - 64).Trim());
                                        // Runs after each image write, so the hash is taken from
                                        // the bytes just stored. Its errors are logged rather than
                                        // shown, and the loop continues.
                                        UpdateAuditHash(Convert.ToInt32(strline.Substring(20, 10).Trim()).ToString(), (Convert.ToInt32(strline.Substring(16, 2)) - 1).ToString(), (Convert.ToInt32(strline.Split('_')[2]) + 1).ToString(), prefix);
                                } //Update dis_scan_detail
                            } //data record

                          
                            i++;
                        } while (i < totdis);
                        stream.Close();
                        sr.Close();

                    }

                    //phase 3

                    string content = File.ReadAllText(tempdir + '\\' + Path.GetFileNameWithoutExtension(txtfilePath.Text));
                    // Phase 3 reads the whole outfile again as text to cut out the signature block
                    // between the PKCS7 markers.
                    int start = content.IndexOf("-----BEGIN PKCS7-----");
                    // Skips the 21-character marker plus the CR LF after it, and the next line
                    // stops before the CR LF ahead of the end marker, so the file is expected to
                    // use CR LF endings. An outfile without its signature block was refused by
                    // the signature check before phase 1.
                    start = start + "-----BEGIN PKCS7-----".Length + 2;
                    int end = content.IndexOf("-----END PKCS7-----") - 2;
                    string encode = content.Substring(start, end - start);

                    // Base64 decoding skips the line breaks inside the block, so the multi-line
                    // body decodes as one value.
                    byte[] signature = Convert.FromBase64CharArray(encode.ToCharArray(), 0, encode.Length);

                    DataAccess.insertImage("Update " + DataAccess.TNAME("dis_master_out") + " set DIGITAL_SIG=:BlobParameter where batchno='" + Quote(txtbatchnoout.Text) + "'", signature);
                    // ASCII encoding turns any non-ASCII character into a question mark, so the
                    // stored outfile equals the file only for plain ASCII content.
                    byte[] filescontent = System.Text.Encoding.ASCII.GetBytes(content);
                    DataAccess.insertImage("Update " + DataAccess.TNAME("dis_master_out") + " set outfile=:BlobParameter where batchno='" + Quote(txtbatchnoout.Text) + "'", filescontent);
                    MessageBox.Show("Batch Imported Sucessfully");
                }
                
            }
            catch (Exception ex)
            {
                // Rows already updated before an exception stay as they are; nothing here rolls
                // them back. The outfile is released, so the next import can clear the folder.
                if (stream != null) stream.Close();
                MessageBox.Show(ex.Message);
  
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void txtbatchnoout_Validated(object sender, EventArgs e)
        {
            // The box is read-only, so this fires when focus leaves it while it is still empty,
            // e.g. before a file was chosen.
            if (txtbatchnoout.Text == string.Empty)
            {
                MessageBox.Show("Please Enter Valid Batch No.");
            }

        }

        private void frmImportOutfile_Load(object sender, EventArgs e)
        {
            // When the setting is empty, the application folder is used instead. The path box
            // starts with this folder, so the user still has to pick a file.
            path = DataAccess.getstrdata("select imppath from "+DataAccess.TNAME("dis_batchno")+"");
            if (path == string.Empty)
            {
                
                path = AppDomain.CurrentDomain.BaseDirectory;
               
            }
            txtfilePath.Text = path;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Refreshes the hash of one fixed record; its button is created hidden.
            UpdateAuditHash("116186", "0", "1", "NOPRIFIX");
        }
        /// <summary>
        /// Recomputes NSDL_hashkey from the stored NSDL_IMAGE for rows matching DIS number,
        /// sequence, page and prefix; the batch number is not part of the match. A null prefix in
        /// the table is compared as PREFIX, so a NOPRIFIX key matches only rows holding that exact
        /// text.
        /// </summary>
        private void UpdateAuditHash(string dis,string seq,string pageno,string prefix)
        {
            try
            {
                DataTable dt = DataAccess.getTable("select NSDL_IMAGE from " + DataAccess.TNAME("DIS_SCAN_DETAIL") + " where toolkit.decrypt(DisNo)='" + Quote(dis) +
                                            "' AND SEQNO='" + Quote(seq) + "' and pageno='" + Quote(pageno) + "' and NVL(prefix,'PREFIX')='" + Quote(prefix) + "' order by seqno");
                string hashkey;
                // Each non-null image is hashed and written to every matching row, so with several
                // matches the last image read sets the hash for all of them. Rows with a null
                // image are left alone.
                foreach (DataRow dr in dt.Rows)
                {
                    if (!dr["NSDL_IMAGE"].Equals(DBNull.Value))
                    {


                        hashkey = MD5Password.getMd5Hash((Byte[])dr["NSDL_IMAGE"]);
                        DataAccess.Excutecomd("update " + DataAccess.TNAME("DIS_SCAN_DETAIL") + "  set NSDL_hashkey='" + Quote(hashkey) + "' where toolkit.decrypt(DisNo)='" + Quote(dis) +
                                                "' AND SEQNO='" + Quote(seq) + "' and pageno='" + Quote(pageno) + "' and NVL(prefix,'PREFIX')='" + Quote(prefix) + "'");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so an unrefreshed hash neither stops the import nor
                // shows a message.
                LogWriter.WriteLog(this, ex);
                
            }
        }
    }
}
