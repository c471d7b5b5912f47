/*
 * Drives the slip entry form through its private handlers as a user would: typing the number runs
 * txtdisno_Validated, button2_Click saves, and grid cell clicks upload or verify. Each test starts
 * from Db.Reset, calls Db.SignIn with a user name and scan and verify flags, seeds slips and
 * pages, and then reads rows back by their decrypted numbers. The cases cover a new slip,
 * replacing an unbatched page in place, replacing a batched page with a new row that needs a
 * reason code, rights and the maker-checker rule on verify, deletion, and refused input.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DIS_SCAN.UI;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class DisEntryTests
    {
        private static readonly DateTime Day = new DateTime(2026, 12, 2);

        private static frmDisEntry OpenEntry()
        {
            return Grid.Open(new frmDisEntry { dt = Day });
        }

        /// <summary>Types the slip as the user does: the number box's Validated runs checkduplicate.</summary>
        private static System.Collections.Generic.List<string> Enter(frmDisEntry form, string disno, string page = "1", string prefix = "NOPRIFIX", string file = "")
        {
            Ui.Control<TextBox>(form, "txtdisno").Text = disno;
            Ui.Control<TextBox>(form, "txtpageno").Text = page;
            Ui.Control<TextBox>(form, "textprefix").Text = prefix;
            var shown = Ui.Run(() => Ui.Call(form, "txtdisno_Validated", form, EventArgs.Empty));
            // The file box is filled only after the validation run, so checkduplicate sees only
            // the number, page and prefix; the returned list is that run's result.
            Ui.Control<TextBox>(form, "txtfilePath").Text = file;
            return shown;
        }

        private static System.Collections.Generic.List<string> Save(frmDisEntry form)
        {
            return Ui.Run(() => Ui.Call(form, "button2_Click", form, EventArgs.Empty));
        }

        /// <summary>Page 1 of slip disno, verified and already sent in batch 2; MAKER signed in.</summary>
        private static void Batched(string disno, string prefix)
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip(disno, prefix, Day);
            Db.Scan(disno, 1, Files.Tiff(1), checker: "CHECKER");
            // The UPDATE has no WHERE, so every detail row gets batch 2, which is what makes the
            // form mark page 1 as exported.
            Db.Exec("UPDATE dis_scan_detail SET batchno=2");
        }

        [Fact]
        public void SaveOfANewSlipStoresMasterAndImageUnderTheEncryptedNumber()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            string tiff = Files.WriteTiff(Files.Folder(), "3001.tif");
            frmDisEntry form = OpenEntry();

            Enter(form, "3001", file: tiff);
            // exist is false for a number the database lacks and, after the save, true when the
            // same number is entered again, so the save created the master row that checkduplicate
            // looks for.
            Assert.False((bool)Ui.Field(form, "exist"));
            Assert.Empty(Save(form));

            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM dis_master WHERE toolkit.decrypt(disno)='3001'"));
            // The image row is looked up by decrypted number and maker_userid MAKER, so the save
            // must record the signed-in user as maker.
            Assert.Equal(File.ReadAllBytes(tiff), Db.Scalar("SELECT imagedata FROM dis_scan_detail WHERE toolkit.decrypt(disno)='3001' AND maker_userid='MAKER'"));
            Enter(form, "3001");
            Assert.True((bool)Ui.Field(form, "exist"));
            Grid.Close(form);
        }

        [Fact]
        public void SaveOverAnUnbatchedPageUpdatesItsNewestRow()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip("3002", "NOPRIFIX", Day);
            string tiff = Files.WriteTiff(Files.Folder(), "3002.tif");
            frmDisEntry form = OpenEntry();

            Enter(form, "3002", file: tiff);
            Assert.Empty(Save(form));

            // Single requires the save onto the slip from AddSlip to leave one detail row, with
            // seqno 0, the file's bytes and the decrypted file name, so the existing row was
            // updated.
            object[] row = Db.Rows("SELECT seqno, imagedata, toolkit.decrypt(imagefilename) FROM dis_scan_detail").Single();
            Assert.Equal(new object[] { 0m, File.ReadAllBytes(tiff), "3002.tif" }, row);

            // Sent in a batch, then replaced by a row not yet sent: the replacement takes the image.
            Db.Exec("UPDATE dis_scan_detail SET batchno=2");
            Db.Exec("INSERT INTO dis_scan_detail(disno,entrydate,instructiontype,seqno,pageno,prefix,reason_code) VALUES (toolkit.encrypt('3002'),@p0,'02',1,1,'NOPRIFIX','05')", Day);
            string again = Files.WriteTiff(Files.Folder(), "3002_again.tif", 2);
            Enter(form, "3002", file: again);
            Assert.Empty(Save(form));
            // Ordered by seqno, the batched seqno 0 row keeps the first image and the seqno 1 row
            // takes the new one, so the save picks the newest row of the page.
            Assert.Equal(new object[] { File.ReadAllBytes(tiff), File.ReadAllBytes(again) }, Db.Rows("SELECT imagedata FROM dis_scan_detail ORDER BY seqno").Select(r => r[0]));
            Grid.Close(form);
        }

        [Fact]
        public void SaveOverABatchedPageNeedsAReasonAndAddsAReplacementRow()
        {
            Batched("3003", "NOPRIFIX");
            string tiff = Files.WriteTiff(Files.Folder(), "3003_new.tif", 7);
            frmDisEntry form = OpenEntry();

            Enter(form, "3003", file: tiff);
            // exported is set by validation because page 1 carries batch 2.
            Assert.True((bool)Ui.Field(form, "exported"));
            // Without a reason the save is refused with one message and writes nothing: the detail
            // count stays at the single batched row.
            Assert.Equal(new[] { "Please Select Reason for replacement" }, Save(form));
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM dis_scan_detail"));

            // Setting the combo text is enough; the stored reason_code, 05, matches the text's
            // leading digits.
            Ui.Control<ComboBox>(form, "comboBox1").Text = "05: Scanned image not legible";
            Assert.Empty(Save(form));

            var rows = Db.Rows("SELECT seqno, instructiontype, reason_code, pageno, imagedata FROM dis_scan_detail WHERE toolkit.decrypt(disno)='3003' ORDER BY seqno");
            // The replacement is seqno 1, instructiontype 02, reason 05, page 1, with the new
            // image, and the batched row remains, giving two rows.
            Assert.Equal(new object[] { 1m, "02", "05", 1m, File.ReadAllBytes(tiff) }, rows[1]);
            Assert.Equal(2, rows.Count);
            Grid.Close(form);
        }

        [Fact]
        public void GridUploadOverAnExportedPageWithAPrefixAddsAReplacementRow()
        {
            Batched("3007", "KX");
            string tiff = Files.WriteTiff(Files.Folder(), "3007_new.tif", 7);
            frmDisEntry form = OpenEntry();
            // The reason is chosen before the grid click, since an exported page refuses a
            // replacement without one.
            Ui.Control<ComboBox>(form, "comboBox1").Text = "05: Scanned image not legible";

            Assert.Empty(Ui.Run(() => Grid.Click(form, "dataGridView1_CellClick", Ui.Control<DataGridView>(form, "dataGridView1"), "UploadImage", 0), Ui.ChooseFile(tiff)));

            // The grid upload on a KX slip must match the Save path: the seqno 0 row keeps type
            // 01, no reason, batch 2 and image 1, and a seqno 1 row of type 02 with reason 05 and
            // no batch holds the new file.
            var rows = Db.Rows("SELECT seqno, instructiontype, reason_code, batchno, imagedata FROM dis_scan_detail ORDER BY seqno");
            Assert.Equal(new object[] { 0m, "01", DBNull.Value, 2m, Files.Tiff(1) }, rows[0]);
            Assert.Equal(new object[] { 1m, "02", "05", DBNull.Value, File.ReadAllBytes(tiff) }, rows[1]);
            Grid.Close(form);
        }

        [Fact]
        public void ReplacementOfAPrefixedPageIsListedForTheChecker()
        {
            Batched("3008", "KX");
            frmDisEntry form = OpenEntry();
            Enter(form, "3008", prefix: "KX", file: Files.WriteTiff(Files.Folder(), "3008_new.tif", 7));
            Ui.Control<ComboBox>(form, "comboBox1").Text = "01: Wrong mapping of DIS image";
            Assert.Empty(Save(form));
            Grid.Close(form);

            frmDisMaster master = Grid.Open(new frmDisMaster());
            // With the entry form closed, the master summary must count this unverified
            // replacement as 1 under Pendingforverification.
            Assert.Equal("1", Convert.ToString(Ui.Control<DataGridView>(master, "dataGridView1").Rows[0].Cells["Pendingforverification"].Value));
            Grid.Close(master);
        }

        [Fact]
        public void NewSlipCanBeScannedAgainOnItsPage()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            frmDisEntry form = OpenEntry();
            Enter(form, "3009", file: Files.WriteTiff(Files.Folder(), "3009.tif", 1));
            Assert.Empty(Save(form));

            string rescan = Files.WriteTiff(Files.Folder(), "3009_again.tif", 2);
            // The first save created 3009; the second entry of the same number takes another file,
            // and the result must still be one row on page 1 holding the rescan's bytes, not an
            // added page.
            Enter(form, "3009", file: rescan);
            Assert.Empty(Save(form));

            Assert.Equal(new object[] { 1m, File.ReadAllBytes(rescan) }, Db.Rows("SELECT pageno, imagedata FROM dis_scan_detail").Single());
            Grid.Close(form);
        }

        [Fact]
        public void NewSlipWithARefusedFileWritesNothing()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            string png = Path.Combine(Files.Folder(), "3010.png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            frmDisEntry form = OpenEntry();

            Enter(form, "3010", file: png);
            // The PNG is refused at save, and the master row for the new number must not be
            // written either.
            Assert.Equal(new[] { "Your file is Not in tiff" }, Save(form));

            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM dis_master"));
            Grid.Close(form);
        }

        [Fact]
        public void GridVerifyAndUploadKeepRightsAndMakerChecker()
        {
            Db.Reset();
            Db.AddSlip("3004", "NOPRIFIX", Day);
            Db.Scan("3004", 1, Files.Tiff(), maker: "MAKER");
            Db.AddSlip("3011", "NOPRIFIX", Day);
            // 3004 is scanned by MAKER, 3011 is only added, and the UPDATE with no WHERE puts
            // every detail row in batch 4.
            Db.Exec("UPDATE dis_scan_detail SET batchno=4");
            // Each call signs in, opens a fresh form, clicks the named column on the row whose
            // DisNo is disno, closes the form and returns the run's result.
            System.Collections.Generic.List<string> Click(string user, bool scan, bool verify, string column, string disno = "3004")
            {
                Db.SignIn(user, scan, verify);
                frmDisEntry form = OpenEntry();
                DataGridView grid = Ui.Control<DataGridView>(form, "dataGridView1");
                var shown = Ui.Run(() => Grid.Click(form, "dataGridView1_CellClick", grid, column, Grid.RowOf(grid, "DisNo", disno)));
                Grid.Close(form);
                return shown;
            }

            // CLERK without the scan flag may not upload, CLERK without the verify flag may not
            // verify, and MAKER, holding both flags, is refused because it made 3004's page.
            Assert.Equal(new[] { "You have no right to Upload Images" }, Click("CLERK", false, true, "UploadImage"));
            Assert.Equal(new[] { "You have no right to Verify Images" }, Click("CLERK", true, false, "Verifydis"));
            Assert.Equal(new[] { "Slip is verified or You are Maker, You Cannot Verify dis" }, Click("MAKER", true, true, "Verifydis"));
            // Verifying 3011, added but never scanned, yields no message, yet its checker_userid
            // stays NULL, as checked below; the next click verifies 3004 as CHECKER despite its
            // batch number.
            Assert.Empty(Click("CHECKER", false, true, "Verifydis", "3011"));
            Assert.Empty(Click("CHECKER", false, true, "Verifydis"));
            Assert.Equal(new object[] { "CHECKER", DBNull.Value }, Db.Rows("SELECT checker_userid FROM dis_scan_detail ORDER BY toolkit.decrypt(disno)").Select(r => r[0]));
        }

        [Fact]
        public void DeleteMarksMasterAndPagesDeleted()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip("3005", "NOPRIFIX", Day, pages: 2);
            frmDisEntry form = OpenEntry();
            Enter(form, "3005");

            // Delete runs on the slip loaded by Enter and must flag the master deleteed Y and both
            // detail rows deleted Y.
            Assert.Equal(new[] { "DIS IS DELETED SUCESSFULLY" }, Ui.Run(() => Ui.Call(form, "btnDelete_Click", form, EventArgs.Empty)));

            Assert.Equal("Y", Db.Scalar("SELECT deleteed FROM dis_master"));
            Assert.Equal(new object[] { "Y", "Y" }, Db.Rows("SELECT deleted FROM dis_scan_detail").Select(r => r[0]));
            // Entering 3005 again gives DIS IS DELETED from validation, and a save repeats the
            // same refusal.
            Assert.Equal(new[] { "DIS IS DELETED" }, Enter(form, "3005", file: Files.WriteTiff(Files.Folder(), "3005.tif")));
            Assert.Equal(new[] { "DIS IS DELETED" }, Save(form));
            Grid.Close(form);
        }

        [Fact]
        public void SaveWithoutNumberOrFileSavesNothing()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            frmDisEntry form = OpenEntry();

            // An empty number is refused before the file is looked at, and a number with an empty
            // path gets the path message; neither writes a master or detail row.
            Enter(form, "", file: Files.WriteTiff(Files.Folder(), "none.tif"));
            Assert.Equal(new[] { "Enter Valid DIS No." }, Save(form));
            Enter(form, "3006");
            Assert.Equal(new[] { "Select Valid File Path" }, Save(form));

            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM dis_master") );
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM dis_scan_detail"));
            Grid.Close(form);
        }
    }
}
