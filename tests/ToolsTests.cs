/*
 * Tests for the database tools: statistics refresh, export backup, the daily per-user statistics
 * log with deletion alerts, and the image integrity check. Each test first calls Db.Reset and then
 * builds its own slips and scans. Ui.Run collects the messages a tool shows. Eventually waits for
 * results that appear only after the tool call has returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Fixed slip dates; DateTimelog writes them back as "05-DEC-2026" and "06-DEC-2026".
        /// </summary>
        private static readonly DateTime Day1 = new DateTime(2026, 12, 5), Day2 = new DateTime(2026, 12, 6);

        /// <summary>The tools' stand-ins for cmd, sqlplus and exp come first on PATH, as the start command puts them.</summary>
        private static void StubsOnPath()
        {
            // Climbs from the test binaries' folder to the first ancestor holding stubs/bin.
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(folder, "stubs", "bin"))) folder = Path.GetDirectoryName(folder);
            string bin = Path.Combine(folder, "stubs", "bin");
            // Prepends only once, so repeated calls don't keep growing PATH; the ":" separator is
            // the Unix one.
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(bin))
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        private static bool Eventually(Func<bool> condition)
        {
            // Polls up to 100 times, 200 ms apart (about 20 seconds), then checks once more, so
            // the result is the condition's final value.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(200);
            return condition();
        }

        [Fact]
        public void AnalyzeDatabaseAnalyzesTheTables()
        {
            Db.Reset();
            StubsOnPath();

            Assert.Equal(new[] { "End Analyzing Database" }, Ui.Run(DataAccess.Analizedatabase));

            // last_analyze stays null until the table has been analyzed, so a DateTime here shows
            // the analyze ran.
            Assert.True(Eventually(() => Db.Scalar("SELECT last_analyze FROM pg_stat_user_tables WHERE relname='dis_scan_detail'") is DateTime));
        }

        [Fact]
        public void BackupDatabaseDumpsTheTablesRows()
        {
            Db.Reset();
            StubsOnPath();
            Db.AddSlip("6001", "NOPRIFIX", Day1, name: "BACKED UP CLIENT");
            // The tool names both files by today's date in the current directory; deleting them
            // first keeps an earlier run's files from passing the test.
            string stamp = DateTime.Now.ToString("ddMMyyyy"), dump = "BACKUP_" + stamp + ".dat", log = "log_" + stamp + ".log";
            File.Delete(dump);
            File.Delete(log);

            Assert.Equal(new[] { "End Backup Database" }, Ui.Run(DataAccess.Backupdatabase));

            // The dump is read only after the log reports success, so it is complete.
            Assert.True(Eventually(() => File.Exists(log) && File.ReadAllText(log).Contains("Export terminated successfully")));
            string backup = File.ReadAllText(dump);
            Assert.Contains("BACKED UP CLIENT", backup);
            Assert.Contains("CREATE TABLE public.dis_scan_detail", backup);
        }

        [Fact]
        public void DateTimelogLogsEachDayOnceAndEachAuditedDeletionOnce()
        {
            Db.Reset();
            Db.SignIn("MAKER", true, false);
            Db.AddSlip("6001", "NOPRIFIX", Day1);
            Db.AddSlip("6002", "NOPRIFIX", Day1);
            Db.AddSlip("6003", "AB", Day2);
            Db.Scan("6002", 1, Files.Tiff(), checker: "CHECKER");
            // The audit time is 7 December, yet the alert below carries Day1, the deleted slip's
            // date.
            Db.Exec("INSERT INTO dis_audit_tbl VALUES (@p0,'SCOTT','DIS_MASTER','DISNO',toolkit.encrypt('6001'),NULL)", new DateTime(2026, 12, 7, 10, 0, 0));
            string stats = "SELECT toolkit.decrypt(userid), toolkit.decrypt(dptype), toolkit.decrypt(ddate), toolkit.decrypt(stat) FROM dis_stats ORDER BY 3, 4";

            // Running twice must neither repeat a day's row nor raise the alert again.
            DataAccess.DateTimelog();
            DataAccess.DateTimelog();

            var logged = Db.Rows(stats);
            // Day1 has two slips and Day2 one, which gives the leading 2 and 1; both rows show
            // NSDL even though 6003 is AB.
            Assert.Equal(new object[] { "MAKER", "NSDL", "05-DEC-2026", "2~1~1~1~0~0~0~0" }, logged[0]);
            Assert.Equal(new object[] { "MAKER", "NSDL", "06-DEC-2026", "1~1~0~0~0~0~0~0" }, logged[1]);
            Assert.Equal(2, logged.Count);
            var alert = Db.Rows("SELECT toolkit.decrypt(disno), message, distype, ddate FROM dis_alerts").Single();
            Assert.Equal(new object[] { "6001", "DIS DELETED BY SCOTT", "N", Day1 }, alert);

            Db.Scan("6003", 1, Files.Tiff());
            DataAccess.DateTimelog();
            // After 6003 is scanned, Day2 gains a second row with its new figures and the old row
            // stays. Ordering by stat puts "1~0~…" before "1~1~…".
            Assert.Equal(new object[] { "2~1~1~1~0~0~0~0", "1~0~1~0~1~0~0~0", "1~1~0~0~0~0~0~0" }, Db.Rows(stats).Select(r => r[3]));
        }

        [Fact]
        public void IntegrityCheckAlertsOnlyForChangedImages()
        {
            Db.Reset();
            foreach (string disno in new[] { "7001", "7002", "7003" })
            {
                Db.AddSlip(disno, "NOPRIFIX", Day1);
                // The seeds 1, 2 and 3 give each slip a different image.
                Db.Scan(disno, 1, Files.Tiff(int.Parse(disno) % 10));
            }
            // Gives every row an NSDL image and hashes that match, so only the two edits below can
            // raise alerts.
            Db.Exec("UPDATE dis_scan_detail SET nsdl_image=imagedata || '\\x0d0a'::bytea, hashkey=md5(imagedata), nsdl_hashkey=md5(imagedata || '\\x0d0a'::bytea)");
            Db.Exec("UPDATE dis_scan_detail SET imagedata=@p0 WHERE toolkit.decrypt(disno)='7001'", Files.Tiff(9));
            Db.Exec("UPDATE dis_scan_detail SET nsdl_image=@p0 WHERE toolkit.decrypt(disno)='7002'", Files.Tiff(9));

            DataAccess.IntigrityCheck("");

            var alerts = Db.Rows("SELECT toolkit.decrypt(disno), distype, message, pageno FROM dis_alerts ORDER BY 1");
            // A changed scanned image is reported as type O, a changed NSDL image as N; the
            // untouched 7003 gets no alert.
            Assert.Equal(new object[] { "7001", "O", "DIS IMAGE IS TAMPERED PLEASE CORRECT DATA", 1m }, alerts[0]);
            Assert.Equal(new object[] { "7002", "N", "DIS IMAGE IS TAMPERED PLEASE CORRECT DATA", 1m }, alerts[1]);
            Assert.Equal(2, alerts.Count);

            // A check that cannot read the images says so, for the scanned and the NSDL images.
            DataAccess.SqlPassword = "wrong";
            // Expects one message for the scanned images and one for the NSDL images.
            Assert.Equal(2, Ui.Run(() => DataAccess.IntigrityCheck("")).Count);
            Db.Connect();
        }
    }
}
