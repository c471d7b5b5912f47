using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using DIS_SCAN.UI;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class ExchangeTests
    {
        private static readonly DateTime Day = new DateTime(2026, 12, 1);
        private const string Batch1 = "IN300001_00000001_20261201";

        /// <summary>Slip 5001 (prefix AB) with two verified pages; slip 5002 scanned but not verified.</summary>
        private static string Verified(string exchange = "NSDL", string certserialno = "")
        {
            Db.Reset(exchange);
            Db.SignIn("EXPORTER", false, false, exchange, certserialno);
            Db.AddSlip("5001", "AB", Day, pages: 2, dptype: exchange);
            Db.AddSlip("5002", "AB", Day, dptype: exchange);
            Db.Scan("5001", 1, Files.Tiff(1), checker: "CHECKER");
            Db.Scan("5001", 2, Files.Tiff(2), checker: "CHECKER");
            Db.Scan("5002", 1, Files.Tiff(3));
            string folder = Files.Folder();
            Db.Exec("UPDATE dis_batchno SET exppath=@p0, imppath=@p0", folder);
            return folder;
        }

        private static List<string> Export(DateTime date, Action<Form> dialog = null)
        {
            frmExportBatch form = Grid.Open(new frmExportBatch());
            Ui.Control<DateTimePicker>(form, "txtExportdate").Value = date;
            var shown = Ui.Run(() => Ui.Call(form, "btnExport_Click", form, EventArgs.Empty), dialog);
            Grid.Close(form);
            return shown;
        }

        private static Dictionary<string, byte[]> Entries(string zip)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zip))
                return archive.Entries.ToDictionary(e => e.FullName, e =>
                {
                    using (MemoryStream bytes = new MemoryStream())
                    using (Stream entry = e.Open()) { entry.CopyTo(bytes); return bytes.ToArray(); }
                });
        }

        [Fact]
        public void NsdlExportWritesTheBatchZipAndStampsThePages()
        {
            string folder = Verified();

            var shown = Export(Day);

            Assert.Equal(new[] { "Do you want to export Batch for dis", "Batch  Exported " + folder + "\\" + Batch1 + ".zip" }, shown);
            var entries = Entries(Path.Combine(folder, Batch1 + ".zip"));
            Assert.Equal(new[] { Batch1, "IN300001_AB0000005001_000_1.tiff", "IN300001_AB0000005001_001_1.tiff" }, entries.Keys.OrderBy(k => k));
            Assert.Equal(Files.Tiff(2), entries["IN300001_AB0000005001_001_1.tiff"]);
            string size = Files.Tiff(1).Length.ToString().PadLeft(10, '0');
            string[] lines = Encoding.ASCII.GetString(entries[Batch1]).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal("0000000101      IN300001  00000220261201IN300001" + new string(' ', 52), lines[0]);
            Assert.Equal("000000010200000101AB0000005001" + size + "  " + "IN300001_AB0000005001_000_1.tiff".PadRight(40) + new string(' ', 70), lines[1]);
            Assert.Equal(new[] { 100, 152, 152, 0 }, lines.Select(l => l.Length));
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
            Assert.Equal(new object[] { 1m, 1m, DBNull.Value }, Db.Rows("SELECT batchno FROM dis_scan_detail ORDER BY toolkit.decrypt(disno), pageno").Select(r => r[0]));
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM dis_scan_detail WHERE hashkey = md5(imagedata)"));

            Assert.Equal(new[] { "Do you want to export Batch for dis", "Records Not found on: 02-Dec-2026" }, Export(Day.AddDays(1)));
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
        }

        [Fact]
        public void CdslExportNamesImagesTheCdslWayWithoutABatchFile()
        {
            string folder = Verified("CDSL");

            var shown = Export(Day);

            Assert.Equal("Batch  Exported " + folder + "\\" + Batch1 + "_CDSL.zip", shown.Last());
            var entries = Entries(Path.Combine(folder, Batch1 + "_CDSL.zip"));
            Assert.Equal(new[] { "000000AB5001-O.0001.tif", "000000AB5001-O.0002.tif" }, entries.Keys.OrderBy(k => k));
            Assert.Equal(Files.Tiff(1), entries["000000AB5001-O.0001.tif"]);
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
        }

        [Fact]
        public void SignedExportWritesVerifiableSgnFilesWithTheUsersCertificateOnly()
        {
            X509Certificate2 mine = Certs.InStore("DIS_SCAN_SIGNER"), other = Certs.InStore("DIS_SCAN_OTHER");
            try
            {
                string folder = Verified("NSDL", mine.SerialNumber);

                var refused = Export(Day, Certs.Pick(other.SerialNumber));
                Assert.StartsWith("Digital Signature not installed or Digital serial not no found==" + other.SerialNumber, refused.First());
                Assert.Equal(0m, Db.Scalar("SELECT batchno FROM dis_batchno"));

                Assert.Equal(new[] { "Do you want to export Batch for dis", "Batch  Exported " + folder + "\\" + Batch1 + ".zip" }, Export(Day, Certs.Pick(mine.SerialNumber)));

                var entries = Entries(Path.Combine(folder, Batch1 + ".zip"));
                byte[] signed = entries["IN300001_AB0000005001_000_1.sgn"];
                Assert.Equal(Files.Tiff(1), signed.Take(Files.Tiff(1).Length));
                Assert.Contains("\r\n-----BEGIN PKCS7-----\r\n", Encoding.ASCII.GetString(signed));
                string file = Path.Combine(folder, "page1.sgn");
                File.WriteAllBytes(file, signed);
                Assert.True(DataAccess.VeryfiSignature(file));
                string line = Encoding.ASCII.GetString(entries[Batch1]).Split(new[] { "\r\n" }, StringSplitOptions.None)[1];
                Assert.Equal(signed.Length.ToString().PadLeft(10, '0'), line.Substring(30, 10));
            }
            finally
            {
                Certs.Remove(mine);
                Certs.Remove(other);
            }
        }
    }
}
