/*
 * Calls the static DataAccess helpers with no form open: schema upkeep, signing, the single-value
 * query helpers, and storing a file into a row through an update statement. Database tests begin
 * with Db.Reset, and assertions read back through DataAccess itself or through Db queries.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Text;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void DbmaintCreatesTheSchemaOnceAndTheBatchCounterOnce()
        {
            Db.Reset();
            // dbmaint runs once on the reset database and must leave all nine tables, the added
            // DIS_SCAN_DETAIL and DIS_EPASS_IMPORT columns and the widened lengths in place.
            DataAccess.dbmaint();

            string[] tables = { "DIS_BATCHNO", "DIS_MASTER", "DIS_MASTER_OUT", "DIS_SCAN_DETAIL", "DIS_SECURITY", "DIS_STATS", "DIS_ALERTS", "DIS_AUDIT_TBL", "DIS_EPASS_IMPORT" };
            foreach (string table in tables)
                Assert.True(DataAccess.Exist("select table_name from tabs where table_name='" + table + "'"), table);
            foreach (string column in new[] { "IMAGEFILENAME", "HASHKEY", "PREFIX", "NSDL_IMAGE", "NSDL_HASHKEY", "NSDL_IMAGENAME", "NSDL_FILESIZE" })
                Assert.True(DataAccess.Exist("select column_name from cols where table_name='DIS_SCAN_DETAIL' and column_name='" + column + "'"), column);
            // The data_precision filter makes a BATCHNO column of any precision other than 10 fail
            // the check.
            Assert.True(DataAccess.Exist("select column_name from cols where table_name='DIS_SCAN_DETAIL' and column_name='BATCHNO' and data_precision=10"));
            foreach (string column in new[] { "FILENAME", "ERRORCODE" })
                Assert.True(DataAccess.Exist("select column_name from cols where table_name='DIS_EPASS_IMPORT' and column_name='" + column + "'"), column);
            // Exactly one counter row must exist, and getstrdata must read its batch number back
            // as the string 0. The length checks use information_schema with lower-case names,
            // unlike the tabs and cols queries, which use upper case.
            Assert.Equal(1L, Db.Scalar("select count(*) from dis_batchno"));
            Assert.Equal("0", DataAccess.getstrdata("select batchno from DIS_BATCHNO"));
            Assert.Equal(100, Convert.ToInt32(Db.Scalar("select character_maximum_length from information_schema.columns where table_name='dis_batchno' and column_name='cert_serialno'")));
            Assert.Equal(128, Convert.ToInt32(Db.Scalar("select character_maximum_length from information_schema.columns where table_name='dis_stats' and column_name='stat'")));
        }

        [Fact]
        public void Sign1SignsWithAnRsaCertificate()
        {
            byte[] data = Files.Tiff();

            string signed = Encoding.ASCII.GetString(DataAccess.Sign1(data, Certs.Signer("DIS_SCAN_SIGN1")));

            SignedCms cms = new SignedCms();
            // Sign1 returns ASCII text; the Base64 between the BEGIN PKCS7 marker and the next
            // dash, which starts the END marker, is decoded as CMS SignedData.
            // CheckSignature(true) checks the signature alone without certificate chain
            // validation. The embedded content must equal the input, so the signature carries its
            // data rather than being detached.
            cms.Decode(Convert.FromBase64String(signed.Split(new[] { "-----BEGIN PKCS7-----" }, StringSplitOptions.None)[1].Split('-')[0]));
            cms.CheckSignature(true);
            Assert.Equal(data, cms.ContentInfo.Content);
        }

        [Fact]
        public void ExistGetstrdataAndMaxseqReadTheirQueries()
        {
            Db.Reset();
            Db.AddSlip("1001", "AB", new DateTime(2026, 12, 1), pages: 2);

            // Exist is true when the query returns a row: the first query compares the decrypted
            // number and finds the live master, while the second compares the stored disno with
            // the plain number and finds nothing.
            Assert.True(DataAccess.Exist("select * from DIS_MASTER where toolkit.decrypt(disno)='1001' and nvl(deleteed,'N')='N'"));
            Assert.False(DataAccess.Exist("select * from DIS_MASTER where disno='1001'"));
            // An empty string, not null, is expected back from this read.
            Assert.Equal(string.Empty, DataAccess.getstrdata("select cert_serialno from DIS_BATCHNO where batchno=1"));
            // maxseq returns an int, expected to be 1 here for page 2 of the slip added with two
            // pages.
            Assert.Equal(1, DataAccess.maxseq("select max(seqno) from DIS_SCAN_DETAIL where toolkit.decrypt(DisNo)='1001' and pageno='2'"));
        }

        [Fact]
        public void InsertImageStoresTiffAndRefusesOtherFiles()
        {
            Db.Reset();
            Db.AddSlip("1002", "NOPRIFIX", new DateTime(2026, 12, 1));
            string folder = Files.Folder();
            string tiff = Files.WriteTiff(folder, "1002.tif");
            string png = Path.Combine(folder, "1002.png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
                bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string update = "update DIS_SCAN_DETAIL set filesize=:filesize, ImageData=:BlobParameter where toolkit.decrypt(DisNo)='1002'";

            // insertImage binds :filesize and :BlobParameter from the named file; the PNG must
            // throw with the not-in-tiff message, while the TIFF call stores its length and bytes.
            Exception refused = Record.Exception(() => DataAccess.insertImage(update, png));
            DataAccess.insertImage(update, tiff);

            Assert.Equal("Your file is Not in tiff", refused.Message);
            // Single fails unless the slip has exactly one detail row.
            object[] row = Db.Rows("select filesize, imagedata from dis_scan_detail").Single();
            Assert.Equal(new FileInfo(tiff).Length, Convert.ToInt64(row[0]));
            Assert.Equal(File.ReadAllBytes(tiff), (byte[])row[1]);
        }
    }
}
