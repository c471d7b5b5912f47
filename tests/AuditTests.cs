/*
 * Drives the audit form through its private search, report and grid-cell handlers over four seeded
 * slips, and checks the page grid, the report dialog's list, the image viewer and the
 * original-or-tampered status. Batches seeds the rows, Choose sets the search kind, text and date,
 * and each test then invokes one handler and reads the outcome from the form's controls. The
 * Searches table feeds both the search test and the report test, so each search's expected list
 * must hold for the grid and the report alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DIS_SCAN.UI;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class AuditTests
    {
        private static readonly DateTime Day1 = new DateTime(2026, 12, 3), Day2 = new DateTime(2026, 12, 4);

        /// <summary>Two batched pages on two days for two clients, one unbatched and one deleted.</summary>
        private static void Batches()
        {
            Db.Reset();
            Db.SignIn("AUDITOR", false, false);
            Db.AddSlip("4001", "NOPRIFIX", Day1, clientid: "10000001", name: "FIRST CLIENT");
            Db.AddSlip("4002", "AB", Day2, clientid: "10000002", name: "SECOND CLIENT");
            Db.AddSlip("4003", "NOPRIFIX", Day1, clientid: "10000001", name: "FIRST CLIENT");
            Db.AddSlip("4004", "NOPRIFIX", Day2, clientid: "10000002", name: "SECOND CLIENT");
            Db.Scan("4001", 1, Files.Tiff(1), checker: "CHECKER");
            Db.Scan("4002", 1, Files.Tiff(2), checker: "CHECKER");
            Db.Scan("4004", 1, Files.Tiff(4), checker: "CHECKER");
            // The CASE gives 4001 batch 11, 4003 NULL and every other row 12, and hashkey becomes
            // the md5 of each image as stored now; that hash is the baseline the tampering test
            // later makes stale by replacing the image.
            Db.Exec("UPDATE dis_scan_detail SET batchno=CASE toolkit.decrypt(disno) WHEN '4001' THEN 11 WHEN '4003' THEN NULL ELSE 12 END, hashkey=md5(imagedata)");
            Db.Exec("UPDATE dis_scan_detail SET deleted='Y' WHERE toolkit.decrypt(disno)='4004'");
        }

        private static AuditDis OpenAudit()
        {
            return Grid.Open(new AuditDis());
        }

        private static void Choose(AuditDis form, string kind, string text, DateTime date)
        {
            Ui.Control<ComboBox>(form, "comboBox1").Text = kind;
            Ui.Control<TextBox>(form, "textBox1").Text = text;
            Ui.Run(() => Ui.Control<DateTimePicker>(form, "txtdate").Value = date);
        }

        /// <summary>
        /// Each row is search kind, text, date and the expected slip numbers in sorted order. The
        /// date only narrows the ENTRY DATE search: an empty DIS NO. search on Day1 still lists
        /// 4002, which was entered on Day2. No row expects 4003, whose batch is NULL, or 4004,
        /// marked deleted, so every search must leave out unbatched and deleted pages.
        /// </summary>
        private static readonly object[][] Searches =
        {
            new object[] { "DIS NO.", "4002", Day1, new[] { "4002" } },
            new object[] { "DIS NO.", "", Day1, new[] { "4001", "4002" } },
            new object[] { "CLIENT ID.", "10000001", Day1, new[] { "4001" } },
            new object[] { "CLIENT ID.", "", Day1, new[] { "4001", "4002" } },
            new object[] { "ENTRY DATE", "", Day2, new[] { "4002" } },
            new object[] { "ClIENT NAME", "SECOND", Day1, new[] { "4002" } },
            new object[] { "BATCH NO", "11", Day1, new[] { "4001" } },
        };

        [Fact]
        public void SearchListsTheMatchingBatchedPages()
        {
            Batches();
            AuditDis form = OpenAudit();
            foreach (object[] search in Searches)
            {
                Choose(form, (string)search[0], (string)search[1], (DateTime)search[2]);
                // button1_Click runs the search; the run must yield nothing, and the grid's DisNo
                // column, sorted, must equal the expected slips.
                Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty)));
                Assert.Equal((string[])search[3], Grid.Column(Ui.Control<DataGridView>(form, "dataGridView1"), "DisNo").OrderBy(d => d));
            }
            Grid.Close(form);
        }

        [Fact]
        public void ReportListsTheSearchedPagesWithTheirStatus()
        {
            Batches();
            AuditDis form = OpenAudit();
            foreach (object[] search in Searches)
            {
                Choose(form, (string)search[0], (string)search[1], (DateTime)search[2]);
                List<AuditReport> report = null;
                // button3_Click opens the report; the callback takes the AuditReport list bound to
                // the dialog's grid, then closes the dialog.
                Ui.Run(() => Ui.Call(form, "button3_Click", form, EventArgs.Empty), dialog =>
                {
                    report = (List<AuditReport>)Ui.Control<DataGridView>(dialog, "dataGridView1").DataSource;
                    dialog.Close();
                });
                Assert.Equal((string[])search[3], report.Select(r => r.Dis_No).OrderBy(d => d));
                // Every search lists only batched pages, so each report row is expected to read
                // Batch Upload.
                Assert.All(report, r => Assert.Equal("Batch Upload", r.Status));
            }
            Grid.Close(form);
        }

        [Fact]
        public void ViewOpensThePageImage()
        {
            Batches();
            AuditDis form = OpenAudit();
            Choose(form, "DIS NO.", "4002", Day1);
            Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty));

            byte[] shown = null;
            // After searching 4002 the grid holds one row; clicking its ViewDIS cell opens a
            // frmImageViewer whose img must be the bytes scanned for 4002.
            Ui.Run(() => Grid.Click(form, "dataGridView1_CellClick", Ui.Control<DataGridView>(form, "dataGridView1"), "ViewDIS", 0),
                dialog => { shown = ((frmImageViewer)dialog).img; dialog.Close(); });

            Assert.Equal(Files.Tiff(2), shown);
            Grid.Close(form);
        }

        [Fact]
        public void AuditImageTellsOriginalFromTampered()
        {
            Batches();
            AuditDis form = OpenAudit();
            DataGridView grid = Ui.Control<DataGridView>(form, "dataGridView1");
            Choose(form, "DIS NO.", "4001", Day1);
            // Each call searches again before clicking auditImage on row 0 and reading DisStatus,
            // so the second call checks the row after the image has been overwritten.
            string Audit()
            {
                Ui.Run(() => Ui.Call(form, "button1_Click", form, EventArgs.Empty));
                Ui.Run(() => Grid.Click(form, "dataGridView1_CellClick", grid, "auditImage", 0));
                return Convert.ToString(grid.Rows[0].Cells["DisStatus"].Value);
            }

            Assert.Equal("Dis is  in Original", Audit());
            // Right after Batches the hash matches the image and the status reads original;
            // replacing imagedata with another TIFF while hashkey stays as it was must turn the
            // status to tampered.
            Db.Exec("UPDATE dis_scan_detail SET imagedata=@p0 WHERE toolkit.decrypt(disno)='4001'", Files.Tiff(9));
            Assert.Equal("Dis is  tempred", Audit());
            Grid.Close(form);
        }
    }
}
