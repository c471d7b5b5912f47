/*
 * Hosts each screen as an MDI child and runs a fixed start-up order in Load: connection settings,
 * validity check, schema maintenance, sign-in, then the day's log. A failed check or a cancelled
 * sign-in closes the form and returns, so no later step runs and the title keeps its default text.
 */
using System;
using System.Windows.Forms;
using DIS_SCAN.UI;

namespace DIS_SCAN
{
    /// <summary>
    /// The main window. On load it reads the licence, checks its validity, brings the schema up to
    /// date, signs the user in and logs the day's statistics; its menu opens each screen.
    /// </summary>
    public class MdiParent1 : Form
    {
        private MenuStrip menuStrip;

        public MdiParent1()
        {
            InitializeComponent();
        }

        private void MdiParent1_Load(object sender, EventArgs e)
        {
            DataAccess.getdb();
            if (!DataAccess.checkvalidity())
            {
                Close();
                return;
            }
            DataAccess.dbmaint();
            using (frmLogin login = new frmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                {
                    Close();
                    return;
                }
            }
            // The user details come from frmLogin.SignIn, so this line must follow a successful
            // dialog.
            Text = "DIS SCAN - " + Variables.usrdet.Userid + " (" + Variables.usrdet.Exchange + ")";
            DataAccess.DateTimelog();
        }

        private void ShowChild(Form child)
        {
            child.MdiParent = this;
            child.Show();
        }

        private void InitializeComponent()
        {
            this.menuStrip = new MenuStrip();
            ToolStripMenuItem dis = new ToolStripMenuItem("DIS");
            dis.DropDownItems.Add("DIS Master", null, (s, e) => ShowChild(new frmDisMaster()));
            dis.DropDownItems.Add("DIS Entry/Update", null, (s, e) => ShowChild(new frmDisEntry { dt = DateTime.Today }));
            dis.DropDownItems.Add("Export Batch", null, (s, e) => ShowChild(new frmExportBatch()));
            dis.DropDownItems.Add("Import Out File", null, (s, e) => ShowChild(new frmImportOutfile()));
            dis.DropDownItems.Add("Audit DIS", null, (s, e) => ShowChild(new AuditDis()));
            ToolStripMenuItem tools = new ToolStripMenuItem("Tools");
            tools.DropDownItems.Add("Analyze Database", null, (s, e) => DataAccess.Analizedatabase());
            tools.DropDownItems.Add("Backup Database", null, (s, e) => DataAccess.Backupdatabase());
            tools.DropDownItems.Add("Integrity Check", null, (s, e) => DataAccess.IntigrityCheck(""));
            ToolStripMenuItem exit = new ToolStripMenuItem("Exit", null, (s, e) => Close());
            this.menuStrip.Items.AddRange(new ToolStripItem[] { dis, tools, exit });
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.IsMdiContainer = true;
            this.WindowState = FormWindowState.Maximized;
            this.Text = "DIS SCAN";
            this.Load += new EventHandler(this.MdiParent1_Load);
        }
    }
}
