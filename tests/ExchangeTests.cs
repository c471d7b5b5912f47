/*
 * Runs the batch export and the answer import from end to end against the database. Verified
 * builds fresh tables with slips and scanned pages and points both paths at a new temp folder.
 * Export and Import open the forms, click their buttons by reflection and return the text of every
 * message box shown. Entries reads a zip back into a map from entry name to bytes. Answer writes a
 * signed reply zip at the batch zip's path, with hooks that spoil parts of it so each refusal can
 * be checked. Db.Reset and Db.SignIn must run before a form opens, because the forms read the
 * shared Variables.usrdet.
 */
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
        /// <summary>
        /// Name the export gives the first batch on Day: the NSDL zip, its batch-file entry, the
        /// CDSL zip and the answer zip are all named from it.
        /// </summary>
        private const string Batch1 = "IN300001_00000001_20261201";

        /// <summary>Slip 5001 (prefix AB) with two verified pages; slip 5002 scanned but not verified.</summary>
        private static string Verified(string exchange = "NSDL", string certserialno = "")
        {
            // Reset drops and recreates every dis_ table, so every test starts with the batch
            // counter at 0 and no earlier rows.
            Db.Reset(exchange);
            Db.SignIn("EXPORTER", false, false, exchange, certserialno);
            Db.AddSlip("5001", "AB", Day, pages: 2, dptype: exchange);
            Db.AddSlip("5002", "AB", Day, dptype: exchange);
            Db.Scan("5001", 1, Files.Tiff(1), checker: "CHECKER");
            Db.Scan("5001", 2, Files.Tiff(2), checker: "CHECKER");
            Db.Scan("5002", 1, Files.Tiff(3));
            string folder = Files.Folder();
            // Export and import paths both go to one new folder, so the zip, the answer and the
            // import's temp1 folder can all be found from the returned path.
            Db.Exec("UPDATE dis_batchno SET exppath=@p0, imppath=@p0", folder);
            return folder;
        }

        /// <summary>
        /// The confirmation box is answered Yes by Ui.Run's defaults; dialog only gets other modal
        /// forms, such as the certificate picker.
        /// </summary>
        private static List<string> Export(DateTime date, Action<Form> dialog = null)
        {
            frmExportBatch form = Grid.Open(new frmExportBatch());
            Ui.Control<DateTimePicker>(form, "txtExportdate").Value = date;
            var shown = Ui.Run(() => Ui.Call(form, "btnExport_Click", form, EventArgs.Empty), dialog);
            Grid.Close(form);
            return shown;
        }

        /// <summary>
        /// Each entry's bytes are copied out before the archive is disposed; a repeated entry name
        /// would make ToDictionary throw.
        /// </summary>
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
            // Another user verifies slip 5002 while the export writes the exported pages' hashes.
            Db.Exec("CREATE OR REPLACE FUNCTION approve_5002() RETURNS trigger LANGUAGE plpgsql AS $$ BEGIN UPDATE dis_scan_detail SET checker_userid='CHECKER' WHERE toolkit.decrypt(disno)='5002'; RETURN NULL; END $$");
            // With no FOR EACH ROW this is a statement-level trigger, fired once by the export's
            // UPDATE of hashkey, after the export has already chosen its pages.
            Db.Exec("CREATE TRIGGER approve_5002 AFTER UPDATE OF hashkey ON dis_scan_detail EXECUTE FUNCTION approve_5002()");

            var shown = Export(Day);

            Assert.Equal(new[] { "Do you want to export Batch for dis", "Batch  Exported " + folder + "\\" + Batch1 + ".zip" }, shown);
            var entries = Entries(Path.Combine(folder, Batch1 + ".zip"));
            // Only slip 5001's two verified pages are exported, numbered from 000, along with the
            // batch file, which has no extension.
            Assert.Equal(new[] { Batch1, "IN300001_AB0000005001_000_1.tiff", "IN300001_AB0000005001_001_1.tiff" }, entries.Keys.OrderBy(k => k));
            Assert.Equal(Files.Tiff(2), entries["IN300001_AB0000005001_001_1.tiff"]);
            // The size field is the image's byte length, zero-padded to ten digits.
            string size = Files.Tiff(1).Length.ToString().PadLeft(10, '0');
            string[] lines = Encoding.ASCII.GetString(entries[Batch1]).Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.Equal("0000000101      IN300001  00000220261201IN300001" + new string(' ', 52), lines[0]);
            Assert.Equal("000000010200000101AB0000005001" + size + "  " + "IN300001_AB0000005001_000_1.tiff".PadRight(40) + new string(' ', 70), lines[1]);
            // A 100-character header, one 152-character record for each page, and a closing CRLF,
            // which leaves an empty last element after Split.
            Assert.Equal(new[] { 100, 152, 152, 0 }, lines.Select(l => l.Length));
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
            // Rows sort by decrypted slip number, then page: both pages of 5001 get batch 1, and
            // 5002 stays unbatched although the trigger verified it during the export.
            Assert.Equal(new object[] { 1m, 1m, DBNull.Value }, Db.Rows("SELECT batchno FROM dis_scan_detail ORDER BY toolkit.decrypt(disno), pageno").Select(r => r[0]));
            // hashkey is set to the image's MD5 only on the two exported pages.
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM dis_scan_detail WHERE hashkey = md5(imagedata)"));

            // The next day has no slips, so only a not-found message appears and the batch counter
            // is not used up.
            Assert.Equal(new[] { "Do you want to export Batch for dis", "Records Not found on: 02-Dec-2026" }, Export(Day.AddDays(1)));
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
        }

        [Fact]
        public void CdslExportNamesImagesTheCdslWayWithoutABatchFile()
        {
            string folder = Verified("CDSL");

            var shown = Export(Day);

            // The CDSL zip adds a _CDSL suffix and, unlike the NSDL zip, holds no batch file; its
            // pages are numbered from 0001.
            Assert.Equal("Batch  Exported " + folder + "\\" + Batch1 + "_CDSL.zip", shown.Last());
            var entries = Entries(Path.Combine(folder, Batch1 + "_CDSL.zip"));
            Assert.Equal(new[] { "000000AB5001-O.0001.tif", "000000AB5001-O.0002.tif" }, entries.Keys.OrderBy(k => k));
            Assert.Equal(Files.Tiff(1), entries["000000AB5001-O.0001.tif"]);
            Assert.Equal(1m, Db.Scalar("SELECT batchno FROM dis_batchno"));
        }

        [Fact]
        public void ExportReadsAFetchedSlipWithoutPrefixAsNoPrefix()
        {
            var zips = new Dictionary<string, Dictionary<string, byte[]>>();
            foreach (string exchange in new[] { "NSDL", "CDSL" })
            {
                Db.Reset(exchange);
                Db.SignIn("EXPORTER", false, false, exchange);
                // The literal prefix "NOPRIFIX" and a null prefix must both export as no prefix at
                // all.
                Db.AddSlip("730052", "NOPRIFIX", Day, dptype: exchange);
                Db.AddSlip("4410035", null, Day, dptype: exchange);
                Db.Scan("730052", 1, Files.Tiff(1), checker: "CHECKER");
                Db.Scan("4410035", 1, Files.Tiff(2), checker: "CHECKER");
                string folder = Files.Folder();
                Db.Exec("UPDATE dis_batchno SET exppath=@p0", folder);

                Assert.StartsWith("Batch  Exported", Export(Day).Last());
                zips[exchange] = Entries(Path.Combine(folder, Batch1 + (exchange == "CDSL" ? "_CDSL.zip" : ".zip")));
                Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM dis_scan_detail WHERE hashkey = md5(imagedata)"));
            }

            // With no prefix, the slip number alone is zero-padded to ten digits in the NSDL image
            // names.
            Assert.Equal(new[] { Batch1, "IN300001_0000730052_000_1.tiff", "IN300001_0004410035_000_1.tiff" }, zips["NSDL"].Keys.OrderBy(k => k));
            Assert.Contains("0000730052  ", Encoding.ASCII.GetString(zips["NSDL"][Batch1]));
            // CDSL pads the same numbers to twelve characters instead.
            Assert.Equal(new[] { "000000730052-O.0001.tif", "000004410035-O.0001.tif" }, zips["CDSL"].Keys.OrderBy(k => k));
        }

        [Fact]
        public void SignedExportWritesVerifiableSgnFilesWithTheUsersCertificateOnly()
        {
            X509Certificate2 mine = Certs.InStore("DIS_SCAN_SIGNER"), other = Certs.InStore("DIS_SCAN_OTHER");
            try
            {
                string folder = Verified("NSDL", mine.SerialNumber);

                // Choosing a certificate whose serial is not the signed-in user's refuses the
                // export before anything is numbered, so the counter stays 0.
                var refused = Export(Day, Certs.Pick(other.SerialNumber));
                Assert.StartsWith("Digital Signature not installed or Digital serial not no found==" + other.SerialNumber, refused.First());
                Assert.Equal(0m, Db.Scalar("SELECT batchno FROM dis_batchno"));

                Assert.Equal(new[] { "Do you want to export Batch for dis", "Batch  Exported " + folder + "\\" + Batch1 + ".zip" }, Export(Day, Certs.Pick(mine.SerialNumber)));

                var entries = Entries(Path.Combine(folder, Batch1 + ".zip"));
                // Signed exports hold .sgn entries in place of .tiff.
                byte[] signed = entries["IN300001_AB0000005001_000_1.sgn"];
                // A .sgn file is the raw image bytes followed by a PKCS#7 block set between CRLFs.
                Assert.Equal(Files.Tiff(1), signed.Take(Files.Tiff(1).Length));
                Assert.Contains("\r\n-----BEGIN PKCS7-----\r\n", Encoding.ASCII.GetString(signed));
                string file = Path.Combine(folder, "page1.sgn");
                File.WriteAllBytes(file, signed);
                // Verification needs the self-signed certificate among the trusted roots.
                Certs.Trust(mine);
                Assert.True(DataAccess.VeryfiSignature(file));
                string line = Encoding.ASCII.GetString(entries[Batch1]).Split(new[] { "\r\n" }, StringSplitOptions.None)[1];
                // Offset 30, ten characters: in a signed export the record's size field holds the
                // .sgn length, not the image length.
                Assert.Equal(signed.Length.ToString().PadLeft(10, '0'), line.Substring(30, 10));
            }
            finally
            {
                // Both certificates are removed from the MY and Root stores even if an assertion
                // fails.
                Certs.Remove(mine);
                Certs.Remove(other);
            }
        }

        /// <summary>
        /// NSDL's answer to batch 1 as frmImportOutfile reads it: a zip named like the batch zip
        /// holding the answer file (64-character header, a line for each page, PKCS#7 block) and
        /// each page's signed image NSDL_name.
        /// </summary>
        private static string Answer(string folder, X509Certificate2 nsdl, Func<string, string> records = null, Func<byte[], byte[]> outfile = null, Func<byte[], byte[]> page2 = null)
        {
            string[] names = { "IN300001_AB0000005001_000_1.sgn", "IN300001_AB0000005001_001_1.sgn" };
            // Header and records are fixed text for batch 1; records and outfile let a test alter
            // the text before signing or the signed bytes after it.
            StringBuilder body = new StringBuilder("00000001        IN300001  A000002000002" + "20261201NSDLUSER         ");
            for (int page = 0; page < 2; page++)
                body.Append("\r\n").Append("00000001" + "0000000" + (page + 1) + "01AB0000005001A" + "E0000" + page + "      " + "      " + "NSDL000000000" + (page + 1) + names[page] + " ");
            string zip = Path.Combine(folder, Batch1 + ".zip");
            // The answer takes the batch zip's own path, so the exported zip is deleted first;
            // File.Delete does nothing when the file is missing.
            File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                void Add(string name, byte[] bytes)
                {
                    using (Stream entry = archive.CreateEntry(name).Open()) entry.Write(bytes, 0, bytes.Length);
                }
                byte[] signedOutfile = DataAccess.Sign(Encoding.ASCII.GetBytes(records == null ? body.ToString() : records(body.ToString())), nsdl);
                Add(Batch1, outfile == null ? signedOutfile : outfile(signedOutfile));
                for (int page = 0; page < 2; page++)
                {
                    // Seeds 11 and 12 give images that differ from the exported pages.
                    byte[] signed = DataAccess.Sign(Files.Tiff(11 + page), nsdl);
                    // Only the second page can be replaced, which lets its record be the one that
                    // fails.
                    Add("NSDL_" + names[page], page == 1 && page2 != null ? page2(signed) : signed);
                }
            }
            return zip;
        }

        private static List<string> Import(string zip, string batchno)
        {
            frmImportOutfile form = Grid.Open(new frmImportOutfile());
            Ui.Control<TextBox>(form, "txtfilePath").Text = zip;
            // The typed batch number must match the batch the answer belongs to.
            Ui.Control<TextBox>(form, "txtbatchnoout").Text = batchno;
            var shown = Ui.Run(() => Ui.Call(form, "btnImport_Click", form, EventArgs.Empty));
            Grid.Close(form);
            return shown;
        }

        [Fact]
        public void ImportOfNsdlsAnswerStoresResultsImagesAndSignature()
        {
            string folder = Verified();
            // Marks 5001's pages as already in batch 1, as an export would leave them.
            Db.Exec("UPDATE dis_scan_detail SET batchno=1 WHERE toolkit.decrypt(disno)='5001'");
            X509Certificate2 nsdl = Certs.Trust(Certs.Signer("NSDL_TEST"));
            string zip = Answer(folder, nsdl);

            Assert.Equal(new[] { "Batch Imported Sucessfully" }, Import(zip, "00000001"));
            // Trust is removed right after import, so the checks below read only stored values.
            Certs.Remove(nsdl);

            var pages = Db.Rows("SELECT arflag, errorcode1, seqnobydivs, nsdl_filesize, nsdl_image, nsdl_hashkey = md5(nsdl_image), toolkit.decrypt(nsdl_imagename) FROM dis_scan_detail WHERE batchno=1 ORDER BY pageno");
            var answer = Entries(zip);
            // The second page's result code, error code, sequence and size, where size is the
            // length of its signed answer entry.
            Assert.Equal(new object[] { "A", "E00001", "NSDL0000000002", (decimal)answer["NSDL_IN300001_AB0000005001_001_1.sgn"].Length }, pages[1].Take(4));
            Assert.Equal(answer["NSDL_IN300001_AB0000005001_000_1.sgn"], pages[0][4]);
            // nsdl_hashkey is the MD5 of the stored signed image, and the encrypted image name
            // decrypts to the answer's entry name.
            Assert.Equal(new object[] { true, "NSDL_IN300001_AB0000005001_000_1.sgn" }, pages[0].Skip(5));
            object[] master = Db.Rows("SELECT batchno, dpid, arflag, totatlnoofrec, acceptedrec, batchdate, userid, outfile, digital_sig FROM dis_master_out").Single();
            Assert.Equal(new object[] { 1m, "IN300001", "A", 2m, 2m, Day, "NSDLUSER", answer[Batch1] }, master.Take(8));
            // digital_sig holds the base64 PKCS#7 block decoded: the text after the BEGIN line, up
            // to the first '-' of the END line.
            string block = Encoding.ASCII.GetString(answer[Batch1]).Split(new[] { "-----BEGIN PKCS7-----" }, StringSplitOptions.None)[1].Split('-')[0];
            Assert.Equal(Convert.FromBase64String(block), master[8]);
        }

        [Fact]
        public void ImportRefusesUnknownBatchesAndUnverifiedImagesBeforeWriting()
        {
            string folder = Verified();
            Db.Exec("UPDATE dis_scan_detail SET batchno=1 WHERE toolkit.decrypt(disno)='5001'");
            X509Certificate2 nsdl = Certs.Trust(Certs.Signer("NSDL_TEST"));
            try
            {
                // A batch number other than 00000001 is refused before any signature is checked.
                Assert.Equal(new[] { "Invalid Batch No." }, Import(Answer(folder, nsdl), "00000002"));
                string page2 = "digital sign not matched in this record 00000001000000020";
                // A flipped byte in page 2's signed file and a plain unsigned image both fail on
                // page 2's record, named by its leading characters.
                Assert.StartsWith(page2, Import(Answer(folder, nsdl, page2: signed => { signed[100] ^= 0xff; return signed; }), "00000001").Single());
                Assert.StartsWith(page2, Import(Answer(folder, nsdl, page2: signed => Files.Tiff(12)), "00000001").Single());
                string outfile = "digital sign not matched in this record " + Batch1;
                // Byte 26 lies inside the signed header text, so changing it breaks the outfile's
                // own signature.
                Assert.Equal(new[] { outfile }, Import(Answer(folder, nsdl, outfile: signed => { signed[26] = (byte)'R'; return signed; }), "00000001"));
                // A valid signature from a certificate that is not trusted is refused in the same
                // way as a changed one.
                Assert.Equal(new[] { outfile }, Import(Answer(folder, Certs.Signer("NSDL_UNTRUSTED")), "00000001"));

                // A record that cannot be read is shown, and the outfile is released.
                Assert.Single(Import(Answer(folder, nsdl, records: body => body.Replace("01AB0000005001", "0XAB0000005001")), "00000001"));
                // FileShare.None throws if the import still holds the extracted outfile open.
                File.Open(Path.Combine(folder, "temp1", Batch1), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();

                // None of the refused imports wrote a master row or any page result.
                Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM dis_master_out"));
                Assert.Equal(0L, Db.Scalar("SELECT count(arflag) + count(nsdl_image) FROM dis_scan_detail"));
            }
            finally
            {
                Certs.Remove(nsdl);
            }
        }
    }
}
