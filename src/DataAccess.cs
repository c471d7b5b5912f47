/*
 * Provides the application's Oracle access, licence gate, schema upkeep, TIFF image storage and
 * CMS signing through one static class. getdb loads the database name, password, segment and
 * expiry from DIS.INI into static fields. Every query helper then builds a fresh connection from
 * those fields through GetConnection, so getdb must run before any data call. Table names pass
 * through TNAME, which may add a segment prefix, so SQL built here names tables one consistent
 * way. Many helpers strip semicolons, run one statement, and log rather than throw on failure,
 * while Exist, maxseq and both insertImage overloads rethrow instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.OracleClient;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Globalization;

using System.Drawing;
using System.Drawing.Imaging;
using DIS_SCAN.Logs;
using System.Security; 
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;


namespace DIS_SCAN
{
    /// <summary>
    /// All members are static and share the connection settings held in the static fields, so the
    /// class acts as one process-wide data layer; changing SqlDatabase or Segment changes every
    /// later connection and table name.
    /// </summary>
    public class DataAccess
    {
        private static System.Object ob;
        /// <summary>
        /// Oracle data source name from the first field of the decrypted DIS.INI line; used in the
        /// connection string, in the command lines of Analizedatabase and Backupdatabase, and by
        /// TNAME's prefix test.
        /// </summary>
        public static string SqlDatabase = "";
        /// <summary>
        /// Reassigned to the same value at the start of every GetConnection call, so changing it
        /// elsewhere has no lasting effect on connections.
        /// </summary>
        public static string SqlUser = "sysadm";
        public static string SqlPassword = "";
        public static DateTime TradeDate;
        /// <summary>
        /// Third field of the decrypted line when present; TNAME uses it to choose a table prefix,
        /// and it stays empty when the line has fewer than three fields.
        /// </summary>
        public static string Segment = "";
        /// <summary>
        /// Fourth field of the decrypted line, parsed by ValidateDate as dd-MMM-yyyy with the
        /// invariant culture: two-digit day, English three-letter month and four-digit year, joined
        /// by hyphens.
        /// </summary>
        public static string Validupto = string.Empty;
        /// <summary>
        /// Second line of DIS.INI, handed to frmUpdatelic when fewer than two days of validity
        /// remain.
        /// </summary>
        private static string licno = string.Empty;
        /// <summary>
        /// Holds the connection made by the latest GetConnection call; each call replaces it, so
        /// callers close the connection they receive rather than relying on this field.
        /// </summary>
        private static OracleConnection conn= null;

        /// <summary>
        /// Set to the DISNO of each row IntigrityCheck examines, so afterwards it holds the last
        /// one processed.
        /// </summary>
        public static string dis;
        /// <summary>
        /// Pipes an exec of dbms_utility.analyze_schema into sqlplus through cmd /c, logging in
        /// with the stored credentials. Process.Start returns once the process is launched, so the
        /// closing message appears while sqlplus may still be running; only a failure to start the
        /// process reaches the catch.
        /// </summary>
        public static void Analizedatabase()
        {
            string command = " /c echo exec dbms_utility.analyze_schema('SYSADM','COMPUTE') |sqlplus " + SqlUser + "/" + SqlPassword + "@" + SqlDatabase;
            try
            {
                Process.Start("cmd", command);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            MessageBox.Show("End Analyzing Database");
        }
        /// <summary>
        /// Runs Oracle exp on the listed tables, each name passed through TNAME so a prefixed
        /// installation exports its own tables. The dump and log names carry the current day as
        /// ddMMyyyy, so two backups on one day target the same file names. As in Analizedatabase,
        /// the message follows launch, not completion.
        /// </summary>
        public static void Backupdatabase()
        {
            string command = SqlUser + "/" + SqlPassword + "@" + SqlDatabase + "  FILE=BACKUP_" + DateTime.Now.ToString("ddMMyyyy") + ".dat tables=(" + TNAME("DIS_ALERTS") + "," + TNAME("DIS_AUDIT_TBL") + "," + TNAME("DIS_BATCHNO") + "," + TNAME("DIS_BATCHNO_NEW") + "," + TNAME("DIS_MASTER") + "," + TNAME("DIS_MASTER_OUT") + "," + TNAME("DIS_SCAN_DETAIL") + "," + TNAME("DIS_EPASS_IMPORT") + "," + TNAME("DIS_SECURITY") + "," + TNAME("DIS_STATS") + ") log=log_" + DateTime.Now.ToString("ddMMyyyy") + ".log";
            try
            {
                Process.Start("exp", command);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            MessageBox.Show("End Backup Database");
        }
        /// <summary>
        /// Loads connection and licence settings from DIS.INI in the working directory. The first
        /// line is decrypted and split on commas into database, password, optional segment and
        /// optional expiry; a second line, if present, is the licence number. When the file is
        /// missing, the licence form is shown and getdb calls itself again, so the form keeps
        /// reappearing until the file exists.
        /// </summary>
        public static void getdb()
        {
            if (File.Exists("DIS.INI"))
            {
                string[] dataconstring = File.ReadAllLines("DIS.INI");

                try
                {
                    string str = lic.licence.Decrypt(dataconstring[0]);

                    // A decrypted line with no comma makes values[1] throw
                    // IndexOutOfRangeException; the catch logs it with SqlDatabase already set and
                    // SqlPassword unchanged.
                    string[] values = str.Split(',');
                    SqlDatabase = values[0].ToString();
                    SqlPassword = values[1].ToString();
                    if (values.Length > 2)
                    {
                        Segment = values[2];

                    }
                    if (values.Length > 3)
                    {
                        Validupto = values[3];
                    }
                    if (dataconstring.Length > 1)
                    {
                        licno = dataconstring[1];
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteLog(ex);
                }
                if (Validupto == null || Validupto == string.Empty)
                {
                    MessageBox.Show("Tamp proof Dis system not activated on this licence");
                }


                // ValidateDate sits outside the try, so a Validupto not in dd-MMM-yyyy form makes
                // ParseExact throw FormatException out of getdb.
                int days = ValidateDate(Validupto);

                // Fewer than two days left, which includes the -1 returned for expired, empty or
                // not-activated values, opens the licence update form with the stored licence
                // number; the settings are not read again after the form closes.
                if (days < 2)
                {
                    frmUpdatelic f1 = new frmUpdatelic(licno);

                    f1.ShowDialog();

                }
            }
            else
            {
                frmUpdatelic f1 = new frmUpdatelic(string.Empty);

                f1.ShowDialog();

                getdb();
            }
        }
        /// <summary>
        /// Returns whole days until the expiry date, or -1 for the not-activated value, an empty
        /// string or a past date. Days comes from subtracting the current time, not midnight, so
        /// fractions are truncated: with the expiry two days ahead and the clock at 15:00, the span
        /// is 1 day 9 hours and the result is 1. An expiry of today gives a negative span shorter
        /// than a day, whose Days is 0, not -1.
        /// </summary>
        static int ValidateDate(string date)
        {
            // Tested before parsing and shows its own message box, so a caller that also tests
            // this value shows a second box.
            if (date == "01-JAN-2000")
            {
                MessageBox.Show("Tamp proof Dis system not activated on this licence");
                return -1;
            }

            if (date == string.Empty)
            {
                return -1;
            }

            // Any text not matching this exact pattern throws FormatException, which is not caught
            // here.
            DateTime expireDate = DateTime.ParseExact(date, "dd-MMM-yyyy", CultureInfo.InvariantCulture);

            if (expireDate >= DateTime.Now.Date)
            {
               return   expireDate.Subtract(DateTime.Now).Days;
            }
            else
            { return -1; }
        }

        /// <summary>
        /// Decides whether the application may proceed: false when not activated, expired, or when
        /// the database cannot be opened, true otherwise. Worked cases: 5 days left shows a warning
        /// and returns true without trying the database; 0 days (expiring today) or 30 days skip
        /// the warning and reach the connection test.
        /// </summary>
        public static bool checkvalidity()
        {

            // Called before the not-activated test, so for that value ValidateDate's box appears
            // first and this method's box second.
            int expdate = ValidateDate(Validupto);
            if (Validupto == "01-JAN-2000")
            {
                MessageBox.Show("DISSCAN NOT ACTIVATED ON THIS LICENCE");
                return false;
            }
            if (expdate < 0)
            {
                MessageBox.Show("Validity Expire Please Contact Vendor for Validity");
                return false;
            }
            else if (expdate <= 10 && expdate > 0)
            {
                MessageBox.Show("Your Validity will Expire after " + expdate + " days. Please Contact Vendor for Validity");
            }
            else if (GetConnection().State != ConnectionState.Open)
            {
                // Reached only when expdate is 0 or above 10, because the 1-to-10 warning branch
                // ends the else-if chain before the connection is tried.
                MessageBox.Show("data base not connected");
                return false;
            }

            return true;

        }
        /// <summary>
        /// Builds the connection string from SqlUser, SqlDatabase and SqlPassword and opens a new
        /// OracleConnection on every call, storing it in conn. The caller owns the returned
        /// connection and closes it, as the helpers below do. If Open throws, the error is logged
        /// and the new, unopened connection is returned, so callers see the failure only when they
        /// use it.
        /// </summary>
        public static OracleConnection GetConnection()
        {
          
            SqlUser = "sysadm";


            // Persist Security Info=False keeps the password out of the ConnectionString property
            // once the connection is open.
            string connectionString = "User ID=" + SqlUser + ";Data Source=" + SqlDatabase + ";Persist Security Info=False;Password=" + SqlPassword;
               
            try
            {
                conn = new OracleConnection(connectionString);
                conn.Open();

                if (conn.State != ConnectionState.Open)
                {
                    conn = null;
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }

            return conn;
        }

        /// <summary>
        /// Runs one non-query on its own connection and closes it only on success. Every ';' is
        /// removed first, including any inside quoted literals, so the text must be a single
        /// statement. Errors are logged, not raised, so callers such as dbmaint carry on past a
        /// failed DDL.
        /// </summary>
        public static void  Excutecomd(string cm)
        {
            cm = cm.Replace(";", "");
            OracleCommand cmd = new OracleCommand(cm, GetConnection());

            try
            {
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

            }
            catch (Exception ex)
            {
               LogWriter.WriteLog(ex);
            }

        }
        /// <summary>
        /// Update-or-insert: runs cm and, only when it affects zero rows, runs cm1. Example: an
        /// UPDATE matching no rows returns 0, so the INSERT in cm1 runs; one matched row returns 1
        /// and cm1 is skipped. Each statement gets its own connection from GetConnection, and
        /// neither is closed here.
        /// </summary>
        public static void insertupdate(string cm, string cm1)
        {
            cm = cm.Replace(";","");
            cm1 = cm1.Replace(";", "");
            OracleCommand cmd = new OracleCommand(cm, GetConnection ());
            int i = 0;        

            try
            {
                i=cmd.ExecuteNonQuery();
                if (i == 0)
                {
                    cmd = new OracleCommand(cm1, GetConnection());
                    cmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }

        }


        /// <summary>
        /// Returns an open reader with CommandBehavior.CloseConnection, so closing or disposing the
        /// reader also closes its connection; the caller must do so. There is no try, so query
        /// errors reach the caller.
        /// </summary>
        public static OracleDataReader getrd(string cm)
        {
            cm = cm.Replace(";", "");
            OracleConnection cn = GetConnection();
            OracleCommand cmd = new OracleCommand(cm, cn);
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
           

        }
        /// <summary>
        /// Parameterised update-or-insert: the update runs first and the insert only when it
        /// changes no rows. Each command gets its own new connection, and finally closes both
        /// whether or not the statements succeed, so the insert's connection is opened even when it
        /// goes unused. Failures are logged, not raised.
        /// </summary>
        public static void executeparam(ref OracleCommand _updcmd, ref OracleCommand _inscmd)
        {
              int i = 0;   
              _inscmd.Connection=GetConnection();
              _updcmd.Connection=GetConnection();            

            try
            {
                i=_updcmd.ExecuteNonQuery();
                if (i == 0)
                {                    
                   
                    _inscmd.ExecuteNonQuery();
                }

            }

            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }
            finally
            { 

                _updcmd.Connection.Close();
                _inscmd.Connection.Close();

            }
        }
    
        /// <summary>
        /// Fills a DataSet under the name "table" and returns that table. The connection arrives
        /// already open from GetConnection, and Fill leaves an open connection open. If Fill throws
        /// before the table is created, the error is logged and the lookup returns null.
        /// </summary>
        public static DataTable getTable(string cm)
        {

            cm = cm.Replace(";", "");
            DataSet dt = new DataSet();
            OracleDataAdapter da = new OracleDataAdapter(cm, GetConnection());
            try
            {
                da.Fill(dt, "table");
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);           
            }
            return dt.Tables["table"];            

        }
        /// <summary>
        /// Returns the first column of the first row as text. No row makes ExecuteScalar return
        /// null and ToString throw, which is logged, leaving "" as the result; a SQL NULL comes
        /// back as DBNull, whose text is also "". The connection is closed only on success.
        /// </summary>
        public static string getstrdata(string cm)
        {
            cm = cm.Replace(";", "");
            string str="";
            OracleCommand cmd = new OracleCommand(cm, GetConnection());
            try
            {
                str = cmd.ExecuteScalar().ToString();

                cmd.Connection.Close ();
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }
            return str;
        }
        /// <summary>
        /// Runs a caller-built command, such as DateTimelog's parameterised insert, on a new
        /// connection that finally always closes. Unlike Excutecomd, the command text is not
        /// stripped of semicolons.
        /// </summary>
        public static void Excutecomdparm(ref OracleCommand _cm)
        {
           _cm.Connection=GetConnection();
            try
            {
                _cm.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
                
            }
            finally
            {

                _cm.Connection.Close();
            }
          
        }
        /// <summary>
        /// Runs cm as a probe query and, when it returns no rows, runs cm1 on a second connection
        /// after closing the first. Example: a dictionary query for a table name that finds nothing
        /// triggers the CREATE held in cm1; a probe that finds the table runs nothing more. Errors
        /// are logged.
        /// </summary>
        public static void CreateTable(string cm, string cm1)
        {
            cm = cm.Replace(";", "");
            cm1 = cm1.Replace(";", "");
            OracleCommand cmd = new OracleCommand(cm, GetConnection());


            try
            {
                OracleDataReader oraReader = cmd.ExecuteReader();

                if (!oraReader.HasRows)
                {
                    cmd.Connection.Close();
                    cmd = new OracleCommand(cm1, GetConnection());
                    cmd.ExecuteNonQuery();
                }
                cmd.Connection.Close();

            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }

            
        }

        /// <summary>
        /// Same probe-then-run steps as CreateTable: cm1 executes only when cm returns no rows, so
        /// calling it twice with a probe that finds the row cm1 adds inserts that row once.
        /// </summary>
        public static void insertDatainTable(string cm, string cm1)
        {
            cm = cm.Replace(";", "");
            cm1 = cm1.Replace(";", "");
            OracleCommand cmd = new OracleCommand(cm, GetConnection());


            try
            {
                OracleDataReader oraReader = cmd.ExecuteReader();

                if (!oraReader.HasRows)
                {
                    cmd.Connection.Close();
                    cmd = new OracleCommand(cm1, GetConnection());
                    cmd.ExecuteNonQuery();
                }
                cmd.Connection.Close();

            }
            catch (Exception ex)
            {
                LogWriter.WriteLog(ex);
            }


        }
        /// <summary>
        /// Brings the schema up to date step by step: each change is guarded by an Exist probe
        /// against the tabs or cols dictionary views, so running it again skips what is already
        /// there. TNAME upper-cases the names, matching how Oracle stores unquoted identifiers.
        /// Exist rethrows, so a failed probe stops the remaining steps, while Excutecomd logs and
        /// continues past a failed change. Tables are created before their columns are altered.
        /// </summary>
        public static void dbmaint()
        {

            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_BATCHNO") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_BATCHNO") + " ( " +
                           "BATCHNO  NUMBER(8))");
                // Seeds a single row holding 0; the insert sits inside the same guard as the
                // CREATE, so it happens only when the table is first made.
                Excutecomd("insert  into " + TNAME("DIS_BATCHNO") + " values(0)");
            }

            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_MASTER") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_MASTER") + "(  DISNO       VARCHAR2(40),  DELETEED    VARCHAR2(1),  CLIENTID    VARCHAR2(8),  BATCHNOBO   NUMBER(8),  NOOFPAGES   NUMBER(4),  DPTYPE      VARCHAR2(8),  DISTYPE     VARCHAR2(8),  ENTERYDATE  DATE,  CL_NAME     VARCHAR2(100))");
            }

            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_MASTER_OUT") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_MASTER_OUT") + "(  BATCHNO        NUMBER(8),  DPID           VARCHAR2(8),  ARFLAG         VARCHAR2(1),  TOTATLNOOFREC  NUMBER(6),  ACCEPTEDREC    NUMBER(6),  BATCHDATE      DATE,  USERID         VARCHAR2(8),  DIGITAL_SIG    BLOB,  OUTFILE        BLOB)");
            }

            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_SCAN_DETAIL") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_SCAN_DETAIL") + "(  DISNO            VARCHAR2(40),  ENTRYDATE        DATE,  IMAGEDATA        BLOB,  BATCHNO          NUMBER(8),  MAKER_USERID     VARCHAR2(8),  CHECKER_USERID   VARCHAR2(8),  NSDL_REFNO       VARCHAR2(20),  INSTRUCTIONTYPE  VARCHAR2(2),  FILESIZE         NUMBER(10),  REASON_CODE      VARCHAR2(2),  SEQNO            NUMBER(4),  DELETED          VARCHAR2(1),  ARFLAG           VARCHAR2(1),  ERRORCODE1       VARCHAR2(6),  ERRORCODE2       VARCHAR2(6),  ERRORCODE3       VARCHAR2(6),  SEQNOBYDIVS      VARCHAR2(14),  pageno NUMBER(4))");
            }

            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_BATCHNO") + "' AND COLUMN_NAME='IMPPATH'"))
            {
                Excutecomd("alter table " + TNAME("DIS_BATCHNO") + " add imppath varchar2(200)");
            }
            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_BATCHNO") + "' AND COLUMN_NAME='EXPPATH'"))
            {
                Excutecomd("alter table " + TNAME("DIS_BATCHNO") + " add exppath varchar2(200)");
            }
            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_SECURITY") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_SECURITY") + "(USERID VARCHAR2(10),USER_RIGHT VARCHAR2(20) DEFAULT 'NNNNNNNNNNNNNNNNNNNN')");
            }

            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='IMAGEFILENAME'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add IMAGEFILENAME VARCHAR2(100)");
            }

            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='HASHKEY'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add HASHKEY VARCHAR2(500)");
            }
            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_BATCHNO") + "' AND COLUMN_NAME='CERT_SERIALNO'"))
            {
                Excutecomd("alter table " + TNAME("DIS_BATCHNO") + " add CERT_SERIALNO varchar2(20)");
            }
            // This probe finds the column just added or already present, so the widening to 100
            // characters runs on every call and new and old installations end with the same width.
            if (Exist("select Column_name from cols where table_name='" + TNAME("DIS_BATCHNO") + "' AND COLUMN_NAME='CERT_SERIALNO'"))
            {
                Excutecomd("alter table " + TNAME("DIS_BATCHNO") + " modify CERT_SERIALNO varchar2(100)");
            }
            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_MASTER") + "' AND COLUMN_NAME='PREFIX'"))
            {
                Excutecomd("alter table " + TNAME("DIS_MASTER") + " add PREFIX varchar2(8)");
            }
            if (!Exist("select Column_name from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='PREFIX'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add PREFIX varchar2(8)");
            }

            // Matches only when BATCHNO already has precision 10; otherwise the column is widened,
            // for example from the NUMBER(8) in the CREATE above.
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='BATCHNO' AND DATA_PRECISION=10"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " MODIFY BATCHNO NUMBER(10)");
            }
            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_STATS") + "'"))
            {
                Excutecomd("create table " + TNAME("DIS_STATS") + " (userid varchar2(50),adate varchar2(50),dptype varchar2(20),ddate varchar2(35),stat varchar2(35))");
            }
            // Runs on every call once the column exists, setting STAT to 128 characters instead of
            // the 35 in the CREATE.
            if (Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_STATS") + "' AND COLUMN_NAME='STAT'"))
            {
                Excutecomd("alter table " + TNAME("DIS_STATS") + " MODIFY STAT VARCHAR2(128)");
            }

            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='NSDL_IMAGE'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add nsdl_image blob");
            }
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='NSDL_HASHKEY'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add nsdl_hashkey varchar2(500)");
            }
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='NSDL_IMAGENAME'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add nsdl_imagename varchar2(100)");
            }
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_SCAN_DETAIL") + "' AND COLUMN_NAME='NSDL_FILESIZE'"))
            {
                Excutecomd("alter table " + TNAME("DIS_SCAN_DETAIL") + " add nsdl_FILESIZE NUMBER(10)");
            }
            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_ALERTS") + "'"))
            {
                Excutecomd("create table " + TNAME("DIS_ALERTS") + "(adate date,ddate date, prefix varchar2(15), disno varchar2(50),Message varchar2(300),pageno number(10),seqno number(10),distype varchar2(2))");
            }
            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_AUDIT_TBL") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_AUDIT_TBL") + "(TIMESTAMP DATE, " +
					"\tWHO VARCHAR2(30), " +
					"\tTNAME VARCHAR2(30), " +
					"\tCNAME VARCHAR2(30), " +
					"\tOLD VARCHAR2(2000), " +
					"\tNEW VARCHAR2(2000))");
            }
            if (!Exist("select table_name from tabs where table_name='" + TNAME("DIS_EPASS_IMPORT") + "'"))
            {
                Excutecomd("CREATE TABLE " + TNAME("DIS_EPASS_IMPORT") + "(IMPDATE DATE, " +
                    "\tDPID VARCHAR2(10), " +
                    "\tDISNO VARCHAR2(40),userid varchar2(8),exported varchar2(2))");
            }
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_EPASS_IMPORT") + "' AND COLUMN_NAME='BATCHNO'"))
            {
                Excutecomd("alter table " + TNAME("DIS_EPASS_IMPORT") + " add batchno NUMBER(10)");
            }
            if ( !Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_EPASS_IMPORT") + "' AND COLUMN_NAME='LINENO'"))
            {
                Excutecomd("alter table " + TNAME("DIS_EPASS_IMPORT") + " add LINENO NUMBER(10)");
            }
            if ( !Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_EPASS_IMPORT") + "' AND COLUMN_NAME='FILENAME'"))
            {
                Excutecomd("alter table " + TNAME("DIS_EPASS_IMPORT") + " add FILENAME VARCHAR2(40)");
            }
            if (!Exist("select COLUMN_NAME from cols where table_name='" + TNAME("DIS_EPASS_IMPORT") + "' AND COLUMN_NAME='ERRORCODE'"))
            {
                Excutecomd("alter table " + TNAME("DIS_EPASS_IMPORT") + " add ERRORCODE VARCHAR2(10)");
            }



        }
        /// <summary>
        /// Stores a TIFF file's bytes and length through stmt, which must reference parameters
        /// named BlobParameter and filesize. An empty path does nothing. A file that decodes as
        /// another image format throws "Your file is Not in tiff"; one that cannot be decoded at
        /// all throws from Image.FromStream. Every exception is rethrown to the caller.
        /// </summary>
        public static void insertImage(string stmt,string imagepath)
        {

            try
            {
            if (imagepath != "")
                {
                    FileStream fs;
                    fs = new FileStream(imagepath, FileMode.Open,FileAccess.Read);
                    // The check compares the decoded image's RawFormat GUID with
                    // ImageFormat.Tiff's, so the file's content, not its extension, decides.
                    using (fs)
                    using (Image imag = Image.FromStream(fs))
                    if (imag.RawFormat.Guid.ToString() == ImageFormat.Tiff.Guid.ToString())
                    {
                        // Image.FromStream has moved the stream position, so it is rewound to read
                        // the whole file from byte 0.
                        fs.Seek(0, SeekOrigin.Begin);
                        byte[] _data = new byte[fs.Length];
                        fs.Read(_data, 0, Convert.ToInt32(fs.Length));
                        long _filesize = fs.Length;
                        fs.Close();

                        OracleParameter blobParameter = new OracleParameter();
                        OracleParameter size = new OracleParameter();
                        blobParameter.OracleType = OracleType.Blob;
                        size.OracleType = OracleType.Int32;
                        blobParameter.ParameterName = "BlobParameter";
                        size.ParameterName = "filesize";
                        blobParameter.Value = _data;
                        size.Value = _filesize;

                        // Each stored image uses its own connection, closed right after the insert
                        // succeeds.
                        OracleCommand _cmd = new OracleCommand(stmt, GetConnection());

                        _cmd.Parameters.Add(blobParameter);
                        _cmd.Parameters.Add(size);
                        _cmd.ExecuteNonQuery();
                        _cmd.Connection.Close();
                    }
                    else
                    {
                        throw new Exception("Your file is Not in tiff");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Binds already-loaded bytes as BlobParameter only, so stmt must reference that single
        /// parameter. Any failure, including database errors, is replaced by an exception carrying
        /// the TIFF message, so the original cause is not passed on.
        /// </summary>
        public static void insertImage(string stmt, byte[] bt)
        {
            try
            {
                OracleParameter blobParameter = new OracleParameter();
                blobParameter.OracleType = OracleType.Blob;
                blobParameter.ParameterName = "BlobParameter";
                blobParameter.Value = bt;

                OracleCommand _cmd = new OracleCommand(stmt, GetConnection());

                _cmd.Parameters.Add(blobParameter);
                _cmd.ExecuteNonQuery();
                _cmd.Connection.Close();
            }
            catch (Exception)
            {
                throw new Exception("Your file is Not in tiff");
            }
        }
        /// <summary>
        /// True when the query returns at least one row. The connection is closed on success;
        /// errors are rethrown, which lets dbmaint stop at the first failed probe. The text is not
        /// stripped of semicolons.
        /// </summary>
        public static bool Exist(string cm)
        {
            OracleCommand cmd = new OracleCommand(cm, GetConnection());
            bool returnvalue = false;
            try
            {
                OracleDataReader oraReader = cmd.ExecuteReader();

                if (oraReader.HasRows)
                {
                    returnvalue = true;
                }
                cmd.Connection.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnvalue;

        }

        /// <summary>
        /// Returns the scalar result plus one, which fits next-number queries: a max of 41 returns
        /// 42. A query returning no row gives null, which Convert.ToInt32 turns into 0, so the
        /// result is 1; a SQL NULL arrives as DBNull, which Convert.ToInt32 rejects with
        /// InvalidCastException, and that is rethrown.
        /// </summary>
        public static int maxseq(string cm)
        {
            OracleCommand cmd = new OracleCommand(cm, GetConnection());
            int returnvalue = 0;
            try
            {
                returnvalue = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.Connection.Close();

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return returnvalue + 1;

        }

        /// <summary>
        /// Creates a detached CMS signature over data carrying only the end certificate, then
        /// returns data followed by a Base64 block between BEGIN and END PKCS7 lines. Example: 100
        /// bytes of data stay unchanged, followed by CR LF, the 21-byte marker, CR LF, the Base64
        /// lines, CR LF and the trailer. Passing false to ComputeSignature allows Windows to
        /// prompt, for example for a key PIN. A signing error is logged rather than thrown, and
        /// encoding still follows.
        /// </summary>
        public static byte[] Sign(byte[] data, X509Certificate2 cert)
        {
            if (cert == null)
                throw new Exception("No valid cert was found");

            // Place message in a ContentInfo object.
            // This is required to build a SignedCms object.
            ContentInfo contentInfo = new ContentInfo(data);

            // Instantiate SignedCms object with the ContentInfo above.
            // Has default SubjectIdentifierType IssuerAndSerialNumber.
            SignedCms signedCms = new SignedCms(contentInfo, true);
            CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, cert);

            signer.IncludeOption = X509IncludeOption.EndCertOnly;

            try
            {
                signedCms.ComputeSignature(signer, false);
            }
            catch (Exception ex)
            {
                LogWriter.Log(ex);
            }
            LogWriter.WriteLog("5");
            byte[] encodedSignedCmsStart = signedCms.Encode();

            // CR LF, as NSDL's files have it and VeryfiSignature reads it, on any platform.
            string strSignature = "\r\n" + "-----BEGIN PKCS7-----" + "\r\n"
                + Convert.ToBase64String(encodedSignedCmsStart, Base64FormattingOptions.InsertLineBreaks)
                + "\r\n" + "-----END PKCS7-----" + "\r\n";

            byte[] signatureBlock = System.Text.Encoding.ASCII.GetBytes(strSignature);
            byte[] output = CombineByteArrays(data, signatureBlock);

            return output;
        }
        /// <summary>
        /// Same output layout as Sign, but SignedCms is built without the detached flag, so the
        /// content is embedded in the CMS structure. IncludeOption None adds no chain, and the
        /// certificate is added to Certificates so it still travels with the signature. Line breaks
        /// come from Environment.NewLine, so they follow the running platform, and signing errors
        /// are not caught.
        /// </summary>
        public static byte[] Sign1(byte[] data, X509Certificate2 cert)
        {
            if (cert == null)
                throw new Exception("No valid cert was found");

            // Place message in a ContentInfo object.
            // This is required to build a SignedCms object.
            ContentInfo contentInfo = new ContentInfo(data);

            // Instantiate SignedCms object with the ContentInfo above.
            SignedCms signedcms = new SignedCms(contentInfo);

            // Formulate a CmsSigner object for the signer.
            CmsSigner objCmsSigner = new CmsSigner(cert);

            // Explicitly setting options to ensure all required fields in the resulting SignedData object are added.
            objCmsSigner.IncludeOption = X509IncludeOption.None;
            objCmsSigner.Certificates.Add(cert);
            objCmsSigner.DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1"); // SHA-256

            // Sign the CMS/PKCS #7 message.
            signedcms.ComputeSignature(objCmsSigner);

            byte[] encodedSignedCmsStart = signedcms.Encode();

            string strSignature = Environment.NewLine + "-----BEGIN PKCS7-----" + Environment.NewLine
                + Convert.ToBase64String(encodedSignedCmsStart, Base64FormattingOptions.InsertLineBreaks)
                + Environment.NewLine + "-----END PKCS7-----" + Environment.NewLine;

            byte[] signatureBlock = System.Text.Encoding.ASCII.GetBytes(strSignature);
            byte[] output = CombineByteArrays(data, signatureBlock);
            
            return output;
        }
        /// <summary>
        /// Reads the whole file, finds the BEGIN PKCS7 marker near its end, and takes everything
        /// before it as the content and the Base64 after it as a detached CMS signature. It then
        /// checks the hash and the signature, with certificate-chain validation because false is
        /// passed. Returns false when no marker is found or a CryptographicException occurs; other
        /// exceptions, such as malformed Base64, reach the caller.
        /// </summary>
        public static bool VeryfiSignature(string Filename)
        {
            byte[] data = System.IO.File.ReadAllBytes(Filename);
            string strSearch= "-----BEGIN PKCS7-----";
            byte[] bt = Encoding.ASCII.GetBytes(strSearch);

            int index = SearchBytes(data, bt);
            if (index < 0)
                return false;

            // index - 2 drops the CR LF that Sign writes before the marker; a marker at 1000 gives
            // 998 bytes of content.
            byte[] orgdata = new byte[index - 2];
            // 23 is the 21-byte marker plus its CR LF. The slice leaves out 44 bytes past the
            // marker, those 23 and the last 21 of the trailer, so it keeps the CR LF before the
            // END line; FromBase64String skips that whitespace along with the line breaks inside
            // the Base64.
            byte[] signedData = new byte[data.Length - (index + 44)];

            Buffer.BlockCopy(data, 0, orgdata, 0, (index - 2));
            Buffer.BlockCopy(data, (index +23), signedData, 0, (signedData.Length));

            string dataToSave = Encoding.UTF8.GetString(signedData);

            byte[] data1 = Convert.FromBase64String(dataToSave);

            ContentInfo contentInfo = new ContentInfo(orgdata);

            // True marks the signature as detached, so the hash is checked against the content
            // supplied in contentInfo.
            SignedCms signedcms = new SignedCms(contentInfo, true);

            try
            {
                
                signedcms.Decode(data1);
                signedcms.CheckHash();

                signedcms.CheckSignature(false);               
                return true;
                
            }
            catch (CryptographicException ex)
            {
                LogWriter.Log(ex);
                return false;
            }
        }
        /// <summary>
        /// Concatenates the arrays in order into one buffer sized by their total length; lengths 3
        /// and 5 give 8 bytes, with the second array starting at offset 3.
        /// </summary>
        private static byte[] CombineByteArrays(params byte[][] arrays)
        {
            byte[] output = new byte[arrays.Sum(a => a.Length)];
            int index = 0;

            foreach (byte[] data in arrays)
            {
                Buffer.BlockCopy(data, 0, output, index, data.Length);
                index += data.Length;
            }
            return output;
        }
        /// <summary>
        /// Opens the current user's personal (MY) store, keeps certificates whose validity period
        /// covers now (validOnly false means no chain check), and shows the Windows selection
        /// dialog for one. Returns the chosen certificate, or null when the user cancels or the
        /// list is empty. OpenExistingOnly makes a missing store throw instead of being created.
        /// </summary>
        public static X509Certificate2 GetCertificate()
        {
            X509Certificate2 foundCertificate = null;
            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection ct = store.Certificates;
            X509Certificate2Collection fcoll = ct.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            X509Certificate2Collection scollection = X509Certificate2UI.SelectFromCollection(fcoll, "Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.SingleSelection);

            store.Close();
            if (scollection.Count == 1)
                return scollection[0];

            return foundCertificate;
        }

        public static void exp()
        {
        }
      /// <summary>
      /// Returns the first position where needle occurs in haystack, counting only a match that
      /// starts within the last 2200 bytes; earlier matches are passed over and scanning goes on.
      /// Example: in a 10000-byte file, a marker at 9000 (1000 from the end) is returned and one at
      /// 5000 is skipped. A needle longer than haystack makes limit negative, so the loop never
      /// runs and -1 is returned.
      /// </summary>
      static int SearchBytes(byte[] haystack, byte[] needle)
        {
            int firstMatch; 
       var len = needle.Length;

    var limit = haystack.Length - len;

    for (int i = 0; i <= limit; i++)

    {

        firstMatch = i;
        
        int k;

        for (k = 0; k < len; k++)

        {

            if (needle[k] != haystack[i + k]) break;

        }

        // k equals len only when the inner loop finished without a mismatch.
        if (k == len && (haystack.Length - firstMatch) <2200)

        {

            return i;

        }     

    }

    return -1;

        }

        /// <summary>
        /// Records per-type, per-day scan statistics and deletion alerts, each step followed by a
        /// commit through Excutecomd. The first insert builds one row per dptype and entry date and
        /// subtracts, with MINUS, the decrypted rows already in dis_stats, so only combinations
        /// whose text differs from every stored row are added. Excutecomdparm logs a failed first
        /// insert, so the alert step still runs.
        /// </summary>
        public static void DateTimelog()
        {

           
           
            try
            {
                // stat joins eight counts with '~': all detail rows, rows with zero or null
                // filesize, rows with a size, sized rows with a checker, sized rows without one,
                // rows with a non-zero batch number, and rows with arflag A and with arflag R.
                // Example: 5 rows, 2 unsized, 3 sized of which 1 checked, 4 batched, 1 flagged A
                // and none R give 5~2~3~1~2~4~1~0.
                string qry = "insert into " + TNAME("dis_stats") + "(userid, adate, dptype, ddate, stat)"
                + " select toolkit.encrypt(:userid),toolkit.encrypt(to_char(sysdate,'dd-MON-yyyy HH24:MI:SS')),toolkit.encrypt(dptype),toolkit.encrypt(ddate),toolkit.encrypt(stat)"
                + " from (select m.dptype dptype,to_char(d.entrydate,'dd-MON-yyyy') ddate,to_char(count(*))||'~'||to_char(sum(decode(nvl(d.filesize,0),0,1,0)))"
                + "||'~'||to_char(sum(decode(nvl(d.filesize,0),0,0,1)))"
                + "||'~'||to_char(sum(decode(nvl(d.checker_userid,'x'),'x',0,decode(nvl(d.filesize,0),0,0,1))))"
                + "||'~'||to_char(sum(decode(nvl(d.checker_userid,'x'),'x',decode(nvl(d.filesize,0),0,0,1),0)))||'~'||to_char(sum(decode(nvl(d.batchno,0),0,0,1)))"
                + "||'~'||to_char(sum(decode(nvl(d.arflag,'x'),'A',1,0)))||'~'||to_char(sum(decode(nvl(d.arflag,'x'),'R',1,0))) stat "
                + " from " + TNAME("dis_master") + " m ," + TNAME("dis_scan_detail") + " d where m.disno=d.disno "
                + " and nvl(d.prefix,'NOPRIFIX')=NVL(m.prefix,'NOPRIFIX') group by m.dptype,d.entrydate " 
                + " minus select toolkit.Decrypt(dptype), toolkit.Decrypt(ddate),toolkit.Decrypt(stat) from " + TNAME("dis_stats") + ")";


                OracleCommand statsCmd = new OracleCommand(qry);
                // The user id is bound as :userid instead of being spliced into the text.
                statsCmd.Parameters.AddWithValue("userid", Variables.usrdet.Userid);
                Excutecomdparm(ref statsCmd);

                Excutecomd("commit");


                // Turns audit rows where DISNO was changed to NULL into alerts reading DIS DELETED
                // BY plus the audit user. The NOT EXISTS test on disno and timestamp keeps a
                // second run from adding the same alert again. distype becomes N for one dptype
                // value and O for all others.
                qry = "INSERT INTO " + TNAME("dis_alerts") + "(adate, ddate, prefix, message, disno,distype) " +
                " SELECT a.timestamp, m.enterydate, m.prefix, 'DIS DELETED BY '||a.who, m.disno " +
                " , decode(m.dptype,'NSDL','N','O') ITYPE " +
                "  FROM " + TNAME("dis_audit_tbl") + " A," + TNAME("dis_master") + " M " +
                " WHERE  a.old=m.disno and " +
                " NEW IS NULL AND a.cname='DISNO' " +
                " and not EXISTS (SELECT  1 " +
                " FROM " + TNAME("dis_alerts") + " b WHeRE b.disno=A.old AND b.ADATE=a.timestamp) ";

                Excutecomd(qry);
                Excutecomd("commit");

            }
            catch (Exception ex)
            { LogWriter.Log(ex); }

        }
        /// <summary>
        /// Checks stored hashes of image BLOBs in two passes: IMAGEDATA against HASHKEY, then the
        /// second image column against its own hash column. dateRange is appended after the hash
        /// test in the WHERE clause, so it must be empty or begin with AND, for example " and
        /// entrydate &gt;= sysdate-7". An error in the first pass shows a message box, and the
        /// second pass still runs.
        /// </summary>
        public static void IntigrityCheck(string dateRange)
        {
            DataTable dt;
            try

            {
                dt = DataAccess.getTable("select rowid,toolkit.decrypt(disno) disno, hashkey,imagedata from " +
                DataAccess.TNAME("dis_scan_detail") + " where hashkey is not null " + dateRange +
                "   order by seqno");

                foreach (DataRow dr in dt.Rows)
                {
                    dis = dr["DISNO"].ToString();
                    // Rows whose image is NULL are skipped even though they have a hash.
                    if (!dr["ImageData"].Equals(System.DBNull.Value))
                    {
                        bool ss = MD5Password.verifyMd5Hash((byte[])dr["ImageData"], (string)dr["HASHKEY"].ToString());
                        // A false result from MD5Password.verifyMd5Hash for this row's bytes and
                        // stored hash records an alert with distype O.
                        if (!ss)
                        {
                            // The alert copies sysdate, entry date, prefix, disno, page and
                            // sequence from the same row, found by the rowid the query returned,
                            // so the disno stored is the column as held, not the decrypted value
                            // selected above.
                            DataAccess.Excutecomd("insert into " + TNAME("dis_alerts") +
                                                                   "(adate,ddate,prefix,disno,pageno,seqno,distype,message) " +
                                                                " select  sysdate,entrydate, prefix, disno,pageno, seqno,'O','DIS IMAGE IS TAMPERED PLEASE CORRECT DATA' " +
                                                                 " from " + DataAccess.TNAME("dis_scan_detail") +
                                                                 " where rowid='" + dr["ROWID"].ToString() + "'");
                        }


                    }


                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }

            {


                try

                {
                    DataTable dt1;
                    dt1 = DataAccess.getTable("select rowid,toolkit.decrypt(disno) disno, nsdl_hashkey,nsdl_image from " +
                    DataAccess.TNAME("dis_scan_detail") + " where nsdl_hashkey is not null " + dateRange +
                    "  order by seqno");

                    foreach (DataRow dr in dt1.Rows)
                    {
                        dis = dr["DISNO"].ToString();
                        if (!dr["NSDL_IMAGE"].Equals(System.DBNull.Value))
                        {
                            bool ss = MD5Password.verifyMd5Hash((byte[])dr["NSDL_IMAGE"], (string)dr["NSDL_HASHKEY"].ToString());
                            // A mismatch in this pass records the same kind of alert, marked with
                            // distype N.
                            if (!ss)
                            {
                                DataAccess.Excutecomd("insert into " + TNAME("dis_alerts") +
                                                                       "(adate,ddate,prefix,disno,pageno,seqno,distype,message) " +
                                                                    " select  sysdate,entrydate, prefix, disno,pageno, seqno,'N','DIS IMAGE IS TAMPERED PLEASE CORRECT DATA' " +
                                                                     " from " + DataAccess.TNAME("dis_scan_detail") +
                                                                     " where rowid='" + dr["ROWID"].ToString() + "'");
                            }

                        }


                    }
                }

                catch (Exception ex)
                { MessageBox.Show(ex.Message); }
            }

        }

        /// <summary>
        /// Upper-cases the name and, only when SqlDatabase starts with the tested prefix, prepends
        /// CD or ND according to Segment; every other case returns the upper-cased name alone.
        /// Example: "dis_master" gives DIS_MASTER normally, or CDDIS_MASTER on such a database when
        /// Segment holds the first value tested.
        /// </summary>
        public static string TNAME(string tname)
        {
            tname = tname.ToUpper();

            if (SqlDatabase.StartsWith("PRILARO"))
            {

                if (Segment != "" && Segment == "CDSL")
                {

                    return "CD" + tname;

                }
                else if (DataAccess.Segment != "" && DataAccess.Segment == "NSDL")
                {

                    return "ND" + tname;

                }
                else
                { return tname; }
            }
            else
            { return tname; }
        
        }
    }
}
