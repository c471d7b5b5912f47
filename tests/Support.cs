using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DIS_SCAN.Tests
{
    /// <summary>
    /// The stand-in database, reached as the program reaches it after the licence: DataAccess's
    /// connection fields set, the schema made by dbmaint on emptied tables.
    /// </summary>
    internal static class Db
    {
        public const string Password = "sysadm";

        public static void Connect(string segment = "NSDL")
        {
            DataAccess.SqlDatabase = "127.0.0.1:5433/dis";
            DataAccess.SqlPassword = Password;
            DataAccess.Segment = segment;
        }

        public static void Reset(string segment = "NSDL")
        {
            Connect(segment);
            Exec("DO $$ DECLARE t text; BEGIN FOR t IN SELECT tablename FROM pg_tables WHERE schemaname = 'public' AND tablename LIKE 'dis\\_%' LOOP EXECUTE 'DROP TABLE ' || t; END LOOP; END $$");
            Exec("TRUNCATE trxfile, partymst, clientslip");
            DataAccess.dbmaint();
        }

        public static void SignIn(string userid, bool scan, bool verify, string exchange = "NSDL", string certserialno = "")
        {
            Variables.usrdet = new UserDetail { Userid = userid, scan = scan, verify = verify, Exchange = exchange, DpId = "IN300001", certserialno = certserialno };
        }

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        /// <summary>Runs sql with its values as parameters @p0, @p1, ...</summary>
        public static void Exec(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
                Command(connection, sql, values).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = Open())
                return Command(connection, sql, values).ExecuteScalar();
        }

        public static List<object[]> Rows(string sql, params object[] values)
        {
            List<object[]> rows = new List<object[]>();
            using (NpgsqlConnection connection = Open())
            using (NpgsqlDataReader reader = Command(connection, sql, values).ExecuteReader())
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            return rows;
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection("Host=127.0.0.1;Port=5433;Database=dis;Username=sysadm;Password=" + Password);
            connection.Open();
            return connection;
        }

        /// <summary>A slip as frmDisMaster's fetch leaves it, one detail row for each page.</summary>
        public static void AddSlip(string disno, string prefix, DateTime entrydate, int pages = 1, string clientid = "10000001", string name = "A CLIENT", string dptype = "NSDL")
        {
            Exec("INSERT INTO dis_master(disno,clientid,batchnobo,noofpages,dptype,distype,enterydate,prefix,cl_name) VALUES (toolkit.encrypt(@p0),@p1,1,@p2,@p5,'DIS',@p3,@p4,@p6)", disno, clientid, pages, entrydate, prefix, dptype, name);
            for (int page = 1; page <= pages; page++)
                Exec("INSERT INTO dis_scan_detail(disno,entrydate,instructiontype,seqno,pageno,prefix) VALUES (toolkit.encrypt(@p0),@p1,'01',0,@p2,@p3)", disno, entrydate, page, prefix);
        }

        /// <summary>Stores an image on a page, as the maker's upload leaves it; checker verifies it.</summary>
        public static void Scan(string disno, int page, byte[] image, string maker = "MAKER", string checker = null, string fileName = null)
        {
            Exec("UPDATE dis_scan_detail SET imagedata=@p0, filesize=@p1, maker_userid=@p2, checker_userid=@p3, imagefilename=toolkit.encrypt(@p4) WHERE toolkit.decrypt(disno)=@p5 AND pageno=@p6",
                image, image.Length, maker, checker, fileName ?? disno + "_" + page + ".tif", disno, page);
        }
    }

    internal static class Files
    {
        /// <summary>A small TIFF image, different for each seed.</summary>
        public static byte[] Tiff(int seed = 1)
        {
            using (Bitmap bitmap = new Bitmap(8, 8))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.SetPixel(seed % 8, seed / 8 % 8, Color.Black);
                bitmap.Save(stream, ImageFormat.Tiff);
                return stream.ToArray();
            }
        }

        public static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dis_scan_tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string WriteTiff(string folder, string name, int seed = 1)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, Tiff(seed));
            return path;
        }
    }

    /// <summary>
    /// Drives the program's forms: private members by reflection, and the modal dialogs that a
    /// handler opens answered from a WinForms timer, as a user would answer them.
    /// </summary>
    internal static class Ui
    {
        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static T Control<T>(Form form, string name)
        {
            return (T)Field(form, name);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static void Load(Form form)
        {
            Call(form, "OnLoad", EventArgs.Empty);
        }

        /// <summary>Answers an OpenFileDialog as a user does: types path as the file name and clicks Open.</summary>
        public static Action<Form> ChooseFile(string path)
        {
            return dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.Text == string.Empty).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            };
        }

        /// <summary>
        /// Runs action and returns the text of each message box it shows. A message box is
        /// answered with the first of replies it offers (Yes or OK by default); any other modal
        /// dialog is handed to dialog, or closed when there is none.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> dialog = null, params string[] replies)
        {
            List<string> shown = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            if (replies.Length == 0) replies = new[] { "Yes", "OK" };
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Visible || !form.Modal || answered.Contains(form)) continue;
                        answered.Add(form);
                        if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                        {
                            shown.Add((string)Field(form, "msgbox_text"));
                            Button[] buttons = ((Button[])Field(form, "buttons")).Where(b => b != null).ToArray();
                            string reply = replies.First(r => buttons.Any(b => b.Text.Replace("&", "") == r));
                            buttons.First(b => b.Text.Replace("&", "") == reply).PerformClick();
                        }
                        else if (dialog != null) dialog(form);
                        else form.Close();
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return shown;
        }
    }
}

namespace DIS_SCAN.Tests
{
    internal static class Grid
    {
        /// <summary>Shows form as the menu does and lets it load.</summary>
        public static T Open<T>(T form) where T : Form
        {
            Assert.Empty(Ui.Run(() => { form.Show(); Application.DoEvents(); }));
            return form;
        }

        /// <summary>Closing may validate the focused box, whose handler can show a message.</summary>
        public static List<string> Close(Form form)
        {
            return Ui.Run(form.Close);
        }

        /// <summary>Clicks a cell as the user does: the handler the designer wires to CellClick.</summary>
        public static void Click(Form form, string handler, DataGridView grid, string column, int row)
        {
            Ui.Call(form, handler, grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        public static List<string> Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        public static int RowOf(DataGridView grid, string column, string value)
        {
            return Column(grid, column).IndexOf(value);
        }
    }
}

namespace DIS_SCAN.Tests
{
    internal static class Certs
    {
        private static string Run(string folder, string program, string arguments)
        {
            var start = new System.Diagnostics.ProcessStartInfo(program, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = System.Diagnostics.Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>A new self-signed certificate and its private key, as cert.pem and cert.pfx (password test) in folder.</summary>
        private static string Create(string name)
        {
            string folder = Files.Folder();
            // Mono's store drops the CRT parts of a key whose private exponent is shorter than
            // 256 bytes, and then cannot sign with it: such a key is made again.
            int length;
            do
            {
                Run(folder, "openssl", "genrsa -out key.pem 2048");
                string text = Run(folder, "openssl", "rsa -in key.pem -noout -text");
                string exponent = text.Substring(text.IndexOf("privateExponent:") + 16);
                exponent = exponent.Substring(0, exponent.IndexOf("prime1:")).Trim();
                length = exponent.Count(Uri.IsHexDigit) / 2 - (exponent.StartsWith("00:") ? 1 : 0);
            }
            while (length < 256);
            Run(folder, "openssl", "req -x509 -new -key key.pem -out cert.pem -days 30 -subj /CN=" + name);
            Run(folder, "openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out cert.pfx -passout pass:test -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            return folder;
        }

        /// <summary>A new certificate with its private key, to sign with in the test itself.</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 Signer(string name)
        {
            return new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(Create(name), "cert.pfx"), "test");
        }

        /// <summary>
        /// A new certificate in Mono's store "MY" of the current user, with its private key:
        /// certmgr imports the PKCS#12 into "My", whose files are then moved to "MY".
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 InStore(string name)
        {
            string folder = Create(name);
            Run(folder, "certmgr", "-add -c -p test My cert.pfx");
            string certs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "certs");
            Directory.CreateDirectory(Path.Combine(certs, "MY"));
            foreach (string file in Directory.GetFiles(Path.Combine(certs, "My")))
                File.Copy(file, Path.Combine(certs, "MY", Path.GetFileName(file)), true);
            Directory.Delete(Path.Combine(certs, "My"), true);
            return new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(folder, "cert.pem"));
        }

        /// <summary>Puts certificate among the current user's trusted roots, where a CA's root stands on a DP's machine.</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 Trust(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            var store = new System.Security.Cryptography.X509Certificates.X509Store("Root", System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
            store.Add(new System.Security.Cryptography.X509Certificates.X509Certificate2(certificate.RawData));
            store.Close();
            return certificate;
        }

        public static void Remove(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate)
        {
            foreach (string name in new[] { "MY", "Root" })
            {
                var store = new System.Security.Cryptography.X509Certificates.X509Store(name, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
                store.Remove(certificate);
                store.Close();
            }
        }

        /// <summary>Answers the certificate picker: the entry with that serial, then OK.</summary>
        public static Action<Form> Pick(string serial)
        {
            return dialog =>
            {
                ListBox list = dialog.Controls.OfType<ListBox>().Single();
                list.SelectedIndex = list.Items.Cast<string>().ToList().FindIndex(item => item.Contains(serial));
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            };
        }
    }
}
