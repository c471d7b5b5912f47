/*
 * Drives the slip master form: fetching slips from back-office tables, the summary grid of counts
 * whose cells fill the page grid, search and refresh, single and bulk upload, and viewing,
 * verifying and replacing images, plus the frmDisEdit page-count editor. Summary reads
 * dataGridView1 and Pages reads dataGridView2, and most tests click a summary count first so the
 * page grid holds the pages acted on next. Upload sets private fields by reflection and then calls
 * checkduplicate before save.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DIS_SCAN.UI;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class DisMasterTests
    {
        private static readonly DateTime Day = new DateTime(2026, 12, 1);

        private static frmDisMaster OpenMaster()
        {
            return Grid.Open(new frmDisMaster());
        }

        private static DataGridView Summary(frmDisMaster form) { return Ui.Control<DataGridView>(form, "dataGridView1"); }
        private static DataGridView Pages(frmDisMaster form) { return Ui.Control<DataGridView>(form, "dataGridView2"); }

        /// <summary>
        /// Clicks the named count on summary row 0 and expects an empty run result; later
        /// assertions show that the click reloads the page grid with that count's pages.
        /// </summary>
        private static void ClickCount(frmDisMaster form, string column)
        {
            Assert.Empty(Ui.Run(() => Grid.Click(form, "dataGridView1_CellClick", Summary(form), column, 0)));
        }

        [Fact]
        public void FetchFromBackOfficeAddsEachSlipOnceWithItsPrefix()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            // Slip 5001 appears twice, 7001 once, and 5002 with DEM in place of DIS; only 5001 and
            // 7001 are expected in dis_master, once each, so duplicates and non-DIS rows are
            // skipped.
            Db.Exec("INSERT INTO trxfile VALUES (@p0,5001,'10000001',NULL,'DIS','7'), (@p0,5001,'10000001',NULL,'DIS','7'), (@p0,7001,'10000002',NULL,'DIS','8'), (@p0,5002,'10000001',NULL,'DEM','7')", Day);
            Db.Exec("INSERT INTO partymst VALUES ('10000001','FIRST CLIENT'), ('10000002','SECOND CLIENT')");
            // Each client's slip range gives the prefix: 5001 falls in 5000 to 5999 with AB, and
            // 7001 in 7000 to 7999 with NULL, which is expected to be stored as NOPRIFIX.
            Db.Exec("INSERT INTO clientslip VALUES ('10000001',5000,5999,'AB','DIS'), ('10000002',7000,7999,NULL,'DIS')");
            frmDisMaster form = OpenMaster();
            Ui.Control<DateTimePicker>(form, "txtdatefrom").Value = Day;
            Ui.Control<DateTimePicker>(form, "txtdateto").Value = Day.AddDays(1);

            var first = Ui.Run(() => Ui.Call(form, "btnFechDataFromBo_Click", form, EventArgs.Empty));
            // The same range is fetched twice; both runs report success and two masters remain, so
            // a repeat fetch adds nothing.
            var second = Ui.Run(() => Ui.Call(form, "btnFechDataFromBo_Click", form, EventArgs.Empty));

            Assert.Equal(new[] { "Data fetch Sucessfully" }, first);
            Assert.Equal(new[] { "Data fetch Sucessfully" }, second);
            var masters = Db.Rows("SELECT toolkit.decrypt(disno), prefix, dptype, clientid, cl_name, noofpages FROM dis_master ORDER BY 1");
            Assert.Equal(2, masters.Count);
            Assert.Equal(new object[] { "5001", "AB", "NSDL", "10000001", "FIRST CLIENT", 1m }, masters[0]);
            Assert.Equal(new object[] { "7001", "NOPRIFIX", "NSDL", "10000002", "SECOND CLIENT", 1m }, masters[1]);
            // Each fetched slip gets only page 1, with seqno 0, instruction type 01 and the slip's
            // prefix.
            var pages = Db.Rows("SELECT toolkit.decrypt(disno), pageno, seqno, instructiontype, prefix FROM dis_scan_detail ORDER BY 1");
            Assert.Equal(new object[] { "5001", 1m, 0m, "01", "AB" }, pages[0]);
            Assert.Equal(2, pages.Count);

            // From now lies after to, Day plus 2 against Day plus 1, and the fetch is refused.
            Ui.Control<DateTimePicker>(form, "txtdatefrom").Value = Day.AddDays(2);
            var reversed = Ui.Run(() => Ui.Call(form, "btnFechDataFromBo_Click", form, EventArgs.Empty));
            Assert.Equal(new[] { "From Date is less or eqal to To date" }, reversed);
            Grid.Close(form);
        }

        [Fact]
        public void FetchStaysEnabledAfterARefusedRangeOrNoSlips()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            frmDisMaster form = OpenMaster();
            Button fetch = Ui.Control<Button>(form, "btnFechDataFromBo");
            Ui.Control<DateTimePicker>(form, "txtdatefrom").Value = Day.AddDays(1);
            Ui.Control<DateTimePicker>(form, "txtdateto").Value = Day;

            Assert.Equal(new[] { "From Date is less or eqal to To date" }, Ui.Run(() => Ui.Call(form, "btnFechDataFromBo_Click", form, EventArgs.Empty)));
            // The button must stay enabled after the refused range, and also after a valid range
            // with no back-office rows inserted, whose run yields nothing.
            Assert.True(fetch.Enabled);
            Ui.Control<DateTimePicker>(form, "txtdatefrom").Value = Day;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btnFechDataFromBo_Click", form, EventArgs.Empty)));
            Assert.True(fetch.Enabled);
            Grid.Close(form);
        }

        [Fact]
        public void SummaryCountsOpenTheirPagesAndSearchFilters()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, true);
            Db.AddSlip("1001", "NOPRIFIX", Day);
            Db.AddSlip("1002", "NOPRIFIX", Day);
            Db.AddSlip("1003", "NOPRIFIX", Day);
            Db.AddSlip("1004", "NOPRIFIX", Day);
            Db.Scan("1002", 1, Files.Tiff(2));
            Db.Scan("1003", 1, Files.Tiff(3), checker: "CHECKER");
            Db.Scan("1004", 1, Files.Tiff(4), checker: "CHECKER");
            Db.Exec("UPDATE dis_scan_detail SET batchno=1, arflag='A' WHERE toolkit.decrypt(disno)='1004'");
            frmDisMaster form = OpenMaster();

            // Worked counts: 1001 is unscanned, 1002 is scanned without a checker, 1003 and 1004
            // are checked, and 1004 has batch 1 with arflag A. That gives 4 entered, 1 pending
            // scan, 3 scanned, 2 verified, 1 pending verification, 1 uploaded, 1 accepted and 0
            // rejected.
            DataGridViewRow summary = Summary(form).Rows[0];
            string[] counts = { "NoofDISEntered", "Pendingforscan", "scanned", "verified", "Pendingforverification", "Uploaded", "AcceptedByNsdl", "RejectedByNsdl" };
            Assert.Equal(new[] { "4", "1", "3", "2", "1", "1", "1", "0" }, counts.Select(c => Convert.ToString(summary.Cells[c].Value)));

            ClickCount(form, "Pendingforverification");
            Assert.Equal(new[] { "1002" }, Grid.Column(Pages(form), "DisNo1"));
            ClickCount(form, "NoofDISEntered");
            Assert.Equal(new[] { "1001", "1002", "1003", "1004" }, Grid.Column(Pages(form), "DisNo1").OrderBy(d => d));
            // 1004, with arflag A, is expected to show the accepted status text.
            Assert.Equal("Accepted by NSDL/CDSL", Pages(form).Rows[Grid.RowOf(Pages(form), "DisNo1", "1004")].Cells["Status"].Value);

            Ui.Control<ComboBox>(form, "comboBox2").Text = "DIS NO.";
            Ui.Control<TextBox>(form, "textBox1").Text = "1003";
            // The search is called directly, without a run wrapper, and must leave only 1003 in
            // the page grid.
            Ui.Call(form, "button2_Click", form, EventArgs.Empty);
            Assert.Equal(new[] { "1003" }, Grid.Column(Pages(form), "DisNo1"));

            Db.AddSlip("1005", "NOPRIFIX", Day);
            // 1005 is added after the form opened and shows up only after refresh: 5 entered, and
            // the page grid lists all five instead of the 1003 search result.
            Ui.Call(form, "btnRefresh_Click", form, EventArgs.Empty);
            Assert.Equal("5", Convert.ToString(Summary(form).Rows[0].Cells["NoofDISEntered"].Value));
            Assert.Equal(5, Pages(form).Rows.Count);
            Grid.Close(form);
        }

        /// <summary>The Upload button's path once the user has chosen the file: checkduplicate, then save.</summary>
        private static System.Collections.Generic.List<string> Upload(frmDisMaster form, string disno, string page, string prefix, string file, params string[] replies)
        {
            // Each pair names a private instance field and its value; a name that does not match
            // exactly, including the capital D of Disno, makes GetField return null and SetValue
            // throw.
            foreach (var field in new[] { new[] { "Disno", disno }, new[] { "pageno", page }, new[] { "prefix", prefix }, new[] { "filePath", file } })
                form.GetType().GetField(field[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, field[1]);
            // replies are handed to the run for the prompts on the way; the attached-name case
            // passes No.
            return Ui.Run(() => { Ui.Call(form, "checkduplicate"); Ui.Call(form, "save"); }, null, replies);
        }

        [Fact]
        public void UploadStoresTiffAndRefusesOtherFilesUsersAndAttachedNames()
        {
            Db.Reset();
            Db.AddSlip("1001", "NOPRIFIX", Day);
            Db.AddSlip("1002", "NOPRIFIX", Day);
            string folder = Files.Folder();
            string tiff = Files.WriteTiff(folder, "slip1001.tif");
            string png = Path.Combine(folder, "slip1002.png");
            using (Bitmap bitmap = new Bitmap(4, 4)) bitmap.Save(png, ImageFormat.Png);

            Db.SignIn("VIEWER", false, false);
            frmDisMaster form = OpenMaster();
            // Both slips are pending scan; VIEWER, with neither flag, is refused on the first
            // page's UploadImage.
            ClickCount(form, "Pendingforscan");
            var refused = Ui.Run(() => Grid.Click(form, "dataGridView2_CellClick", Pages(form), "UploadImage", 0));
            Assert.Equal(new[] { "You have no right to Upload Images" }, refused);

            Db.SignIn("MAKER", true, false);
            // The form stays open across the sign-in; MAKER's upload stores the TIFF on 1001 with
            // its size, its decrypted file name and MAKER as maker.
            Assert.Empty(Upload(form, "1001", "1", "NOPRIFIX", tiff));
            object[] stored = Db.Rows("SELECT imagedata, filesize, toolkit.decrypt(imagefilename), maker_userid FROM dis_scan_detail WHERE toolkit.decrypt(disno)='1001'").Single();
            Assert.Equal(File.ReadAllBytes(tiff), stored[0]);
            Assert.Equal(new object[] { new FileInfo(tiff).Length, "slip1001.tif", "MAKER" }, new[] { Convert.ToInt64(stored[1]), stored[2], stored[3] });

            Assert.Equal(new[] { "Your file is Not in tiff" }, Upload(form, "1002", "1", "NOPRIFIX", png));
            // slip1001.tif is already stored on 1001, so the form asks before adding it to 1002;
            // answering No must leave 1002 with no image.
            var attached = Upload(form, "1002", "1", "NOPRIFIX", tiff, "No");
            Assert.Equal(new[] { "File alrady attached with  other DIS No. 1001 Dated : 01-DEC-2026 do you want to add" }, attached);
            Assert.Equal(0L, Db.Scalar("SELECT count(imagedata) FROM dis_scan_detail WHERE toolkit.decrypt(disno)='1002'"));

            // A deleted slip refuses its image; the next live slip takes its own.
            Db.AddSlip("1003", "NOPRIFIX", Day);
            Db.Exec("UPDATE dis_master SET deleteed='Y' WHERE toolkit.decrypt(disno)='1003'");
            // Both checkduplicate and save report the deletion, hence two messages for one upload.
            Assert.Equal(new[] { "DIS IS DELETED", "DIS IS DELETED" }, Upload(form, "1003", "1", "NOPRIFIX", Files.WriteTiff(folder, "slip1003.tif", 3)));
            // With a file of its own name, 1002 takes the image and now holds exactly one.
            Assert.Empty(Upload(form, "1002", "1", "NOPRIFIX", Files.WriteTiff(folder, "slip1002.tif", 2)));
            Assert.Equal(1L, Db.Scalar("SELECT count(imagedata) FROM dis_scan_detail WHERE toolkit.decrypt(disno)='1002'"));

            // The same slip number under another prefix, with a replacement row, leaves this page's row alone.
            Db.AddSlip("1004", "AB", Day);
            Db.AddSlip("1004", "CD", Day);
            // This CD row at seqno 1 shares the number and page 1 with the AB row; the upload
            // under prefix AB must still land on the AB row.
            Db.Exec("INSERT INTO dis_scan_detail(disno,entrydate,instructiontype,seqno,pageno,prefix) VALUES (toolkit.encrypt('1004'),@p0,'02',1,1,'CD')", Day);
            string ab = Files.WriteTiff(folder, "AB1004.tif", 4);
            Assert.Empty(Upload(form, "1004", "1", "AB", ab));
            Assert.Equal(File.ReadAllBytes(ab), Db.Scalar("SELECT imagedata FROM dis_scan_detail WHERE toolkit.decrypt(disno)='1004' AND prefix='AB'"));
            Grid.Close(form);
        }

        [Fact]
        public void BulkUploadFillsPendingPagesFromTheFolder()
        {
            Db.Reset();
            Db.AddSlip("2001", "AB", Day, pages: 2);
            Db.AddSlip("2002", "NOPRIFIX", Day);
            Db.AddSlip("2003", "NOPRIFIX", Day);
            Db.AddSlip("2004", "NOPRIFIX", Day);
            // 2004 is scanned under the file name 2003.tif, so the folder's 2003.tif is already
            // taken and 2003 must stay pending.
            Db.Scan("2004", 1, Files.Tiff(4), fileName: "2003.tif");
            string folder = Files.Folder();
            // Names follow the expectations below: the prefix then the number, the bare number for
            // NOPRIFIX, and an underscore plus the page number for pages after the first, so
            // AB2001_2.tif is page 2 of AB slip 2001.
            Files.WriteTiff(folder, "AB2001.tif", 1);
            Files.WriteTiff(folder, "AB2001_2.tif", 2);
            Files.WriteTiff(folder, "2002.tif", 3);
            Files.WriteTiff(folder, "2003.tif", 5);
            Db.SignIn("VIEWER", false, false);
            frmDisMaster form = OpenMaster();
            ClickCount(form, "Pendingforscan");
            // The private folder field is set by reflection before button3_Click runs.
            form.GetType().GetField("folder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, folder);
            Action bulk = () => Ui.Call(form, "button3_Click", form, EventArgs.Empty);

            Assert.Equal(new[] { "You have no right to Upload Images" }, Ui.Run(bulk));
            // VIEWER is refused, and only 2004's image exists.
            Assert.Equal(1L, Db.Scalar("SELECT count(imagedata) FROM dis_scan_detail"));
            Db.SignIn("MAKER", true, false);
            // As MAKER the bulk run raises a dialog, which is closed by clicking its OK button.
            Ui.Run(bulk, dialog => dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());

            // filesize > 0 keeps the rows holding an image; sorted, they are 2002.tif, the
            // 2003.tif stored for 2004, AB2001.tif and AB2001_2.tif.
            var names = Db.Rows("SELECT toolkit.decrypt(imagefilename) FROM dis_scan_detail WHERE filesize > 0 ORDER BY 1").Select(r => r[0]);
            Assert.Equal(new object[] { "2002.tif", "2003.tif", "AB2001.tif", "AB2001_2.tif" }, names);
            // The page grid is expected to list only 2003 afterwards, the one page still pending.
            Assert.Equal(new[] { "2003" }, Grid.Column(Pages(form), "DisNo1"));
            Grid.Close(form);
        }

        [Fact]
        public void ViewOpensTheStoredImage()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, true);
            Db.AddSlip("1001", "NOPRIFIX", Day);
            byte[] image = Files.Tiff(5);
            Db.Scan("1001", 1, image);
            frmDisMaster form = OpenMaster();
            // The scanned count lists 1001 alone, so row 0 of the page grid is its page.
            ClickCount(form, "scanned");

            byte[] shown = null;
            Ui.Run(() => Grid.Click(form, "dataGridView2_CellClick", Pages(form), "ViewDIS", 0),
                dialog => { shown = ((frmImageViewer)dialog).img; dialog.Close(); });

            Assert.Equal(image, shown);
            Grid.Close(form);
        }

        [Fact]
        public void VerifyNeedsTheRightAndAnotherUserThanTheMaker()
        {
            Db.Reset();
            Db.AddSlip("1001", "NOPRIFIX", Day);
            Db.Scan("1001", 1, Files.Tiff(), maker: "MAKER");
            // Convert.ToString turns a NULL checker_userid into an empty string.
            string Checker() { return Convert.ToString(Db.Scalar("SELECT checker_userid FROM dis_scan_detail")); }
            // Every sign-in has the scan flag set; only the verify flag varies.
            System.Collections.Generic.List<string> VerifyAs(string user, bool right)
            {
                Db.SignIn(user, true, right);
                frmDisMaster form = OpenMaster();
                ClickCount(form, "Pendingforverification");
                var shown = Ui.Run(() => Grid.Click(form, "dataGridView2_CellClick", Pages(form), "Verifydis", 0));
                Grid.Close(form);
                return shown;
            }

            Assert.Equal(new[] { "You have no right to Verify Images" }, VerifyAs("CLERK", false));
            // MAKER holds the verify flag but made the page, so it is refused and the checker
            // stays empty.
            Assert.Equal(new[] { "Slip is verified or You are Maker, You Cannot Verify dis" }, VerifyAs("MAKER", true));
            Assert.Equal(string.Empty, Checker());
            Assert.Empty(VerifyAs("CHECKER", true));
            Assert.Equal("CHECKER", Checker());
        }

        [Fact]
        public void ReplaceImageOfABatchedPageAddsARowWithTheReason()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip("1001", "NOPRIFIX", Day);
            Db.Scan("1001", 1, Files.Tiff(1), checker: "CHECKER");
            Db.Exec("UPDATE dis_scan_detail SET batchno=3");
            string replacement = Files.WriteTiff(Files.Folder(), "1001_new.tif", 9);
            frmDisMaster form = OpenMaster();
            ClickCount(form, "Uploaded");

            // The click asks for confirmation and opens frmReasonCode; the callback picks reason
            // 05 there and clicks btnOk, and closes any other dialog.
            var shown = Ui.Run(() => Grid.Click(form, "dataGridView2_CellClick", Pages(form), "RepImage", 0), dialog =>
            {
                if (dialog is frmReasonCode)
                {
                    Ui.Control<ComboBox>(dialog, "comboBox1").SelectedItem = "05: Scanned image not legible";
                    Ui.Control<Button>(dialog, "btnOk").PerformClick();
                }
                else dialog.Close();
            });
            Assert.Equal(new[] { "Do You Replace Dis Image ?" }, shown);
            // filePath is set after the click, and save is invoked alone, without checkduplicate.
            form.GetType().GetField("filePath", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, replacement);
            Ui.Run(() => Ui.Call(form, "save"));

            var rows = Db.Rows("SELECT seqno, instructiontype, reason_code, batchno, imagedata FROM dis_scan_detail ORDER BY seqno");
            Assert.Equal(2, rows.Count);
            // The batched row keeps seqno 0, type 01, no reason and batch 3; the new row has seqno
            // 1, type 02, reason 05 and no batch.
            Assert.Equal(new object[] { 0m, "01", DBNull.Value, 3m }, rows[0].Take(4));
            Assert.Equal(new object[] { 1m, "02", "05", DBNull.Value }, rows[1].Take(4));
            Assert.Equal(File.ReadAllBytes(replacement), rows[1][4]);
            Grid.Close(form);
        }

        [Fact]
        public void EditDisAddsAndRemovesEmptyPages()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip("1001", "AB", Day);
            // entdate is passed as text in dd-MMM-yyyy form.
            frmDisEdit edit = Grid.Open(new frmDisEdit { entdate = Day.ToString("dd-MMM-yyyy") });
            DataGridView grid = Ui.Control<DataGridView>(edit, "dataGridView1");
            // Writes the NOOFPAGES cell of row 0 and clicks UpdatePage to apply it.
            void SetPages(int pages)
            {
                grid.Rows[0].Cells["NOOFPAGES"].Value = pages;
                Ui.Run(() => Grid.Click(edit, "dataGridView1_CellClick", grid, "UpdatePage", 0));
            }

            SetPages(3);
            // Raising the slip's one page to 3 adds empty pages 2 and 3 and sets noofpages to 3.
            Assert.Equal(new object[] { 1m, 2m, 3m }, Db.Rows("SELECT pageno FROM dis_scan_detail ORDER BY 1").Select(r => r[0]));
            Assert.Equal(3m, Db.Scalar("SELECT noofpages FROM dis_master"));

            Db.Scan("1001", 2, Files.Tiff());
            // Page 2 now has an image; lowering to 1 removes only the empty page 3, so pages 1 and
            // 2 remain while noofpages reads 1.
            SetPages(1);
            Assert.Equal(new object[] { 1m, 2m }, Db.Rows("SELECT pageno FROM dis_scan_detail ORDER BY 1").Select(r => r[0]));
            Assert.Equal(1m, Db.Scalar("SELECT noofpages FROM dis_master"));
            Grid.Close(edit);
        }
    }
}
