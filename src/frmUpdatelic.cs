/*
 * Sends the entered licence number to lic.licence.SendRequest. A non-empty answer overwrites
 * DIS.INI in the current directory. An empty answer leaves the file as it was and keeps the dialog
 * open for another try.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DIS_SCAN
{
    /// <summary>
    /// Activates or renews the licence: the licence server answers the licence number with the
    /// connection line that DataAccess.getdb reads from DIS.INI.
    /// </summary>
    public class frmUpdatelic : Form
    {
        private TextBox txtLicence;
        private Button btnUpdate;
        private Button btnCancel;

        public frmUpdatelic(string licno)
        {
            InitializeComponent();
            txtLicence.Text = licno;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            string answer = lic.licence.SendRequest(txtLicence.Text);
            if (answer == string.Empty)
            {
                MessageBox.Show("Licence not activated");
                return;
            }
            // Line 1 is the connection line, line 2 the licence number: the layout getdb reads.
            File.WriteAllLines("DIS.INI", new string[] { answer, txtLicence.Text });
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Without DIS.INI getdb would open this dialog again, so the program ends.
            if (!File.Exists("DIS.INI"))
                Environment.Exit(0);
            // When DIS.INI exists, the dialog just closes and the settings already in the file
            // stay in force.
            Close();
        }

        private void InitializeComponent()
        {
            Label label = new Label();
            this.txtLicence = new TextBox();
            this.btnUpdate = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            label.Text = "Licence No.";
            label.Location = new System.Drawing.Point(12, 15);
            label.Size = new System.Drawing.Size(80, 20);
            this.txtLicence.Location = new System.Drawing.Point(95, 12);
            this.txtLicence.Size = new System.Drawing.Size(200, 20);
            this.txtLicence.Name = "txtLicence";
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Location = new System.Drawing.Point(95, 45);
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(180, 45);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(310, 80);
            this.Controls.AddRange(new Control[] { label, this.txtLicence, this.btnUpdate, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Update Licence";
            this.ResumeLayout(false);
        }
    }
}
