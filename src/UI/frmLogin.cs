/*
 * Takes a user id and builds the session's UserDetail from it, reading the rights and the
 * certificate serial from the database and the DP id from app settings. DialogResult is set only
 * after SignIn returns, so OK is reported only once Variables.usrdet holds the new user.
 */
using System;
using System.Configuration;
using System.Data.OracleClient;
using System.Windows.Forms;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// Sign-in with the back office user id; fills Variables.usrdet.
    /// </summary>
    public class frmLogin : Form
    {
        private TextBox txtUserid;
        private Button btnOk;
        private Button btnCancel;

        public frmLogin()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtUserid.Text.Trim() == string.Empty)
            {
                MessageBox.Show("Enter User ID");
                return;
            }
            SignIn(txtUserid.Text.Trim());
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// USER_RIGHT's first character is the scan right, its second the verify right.
        /// </summary>
        public static void SignIn(string userid)
        {
            OracleCommand rightsCmd = new OracleCommand("select user_right from " + DataAccess.TNAME("DIS_SECURITY") + " where userid=:userid", DataAccess.GetConnection());
            rightsCmd.Parameters.AddWithValue("userid", userid);
            // Padding with "NN" keeps both index reads in range: no row or a null value gives
            // "NN", meaning no rights; "Y" gives "YNN", meaning scan only; "YY" gives both rights.
            string rights = Convert.ToString(rightsCmd.ExecuteScalar()) + "NN";
            rightsCmd.Connection.Close();

            UserDetail user = new UserDetail();
            user.Userid = userid;
            user.scan = rights[0] == 'Y';
            user.verify = rights[1] == 'Y';
            user.Exchange = DataAccess.Segment;
            user.DpId = ConfigurationManager.AppSettings["DpId"];
            user.certserialno = DataAccess.getstrdata("select cert_serialno from " + DataAccess.TNAME("DIS_BATCHNO"));
            // This is assigned last, so an exception in any query above leaves the previous user
            // in place.
            Variables.usrdet = user;
        }

        private void InitializeComponent()
        {
            Label label = new Label();
            this.txtUserid = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            label.Text = "User ID";
            label.Location = new System.Drawing.Point(12, 15);
            label.Size = new System.Drawing.Size(60, 20);
            this.txtUserid.Location = new System.Drawing.Point(75, 12);
            this.txtUserid.Size = new System.Drawing.Size(120, 20);
            this.txtUserid.MaxLength = 8;
            this.txtUserid.Name = "txtUserid";
            this.btnOk.Text = "OK";
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(40, 45);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Location = new System.Drawing.Point(120, 45);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(210, 80);
            this.Controls.AddRange(new Control[] { label, this.txtUserid, this.btnOk, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sign In";
            this.ResumeLayout(false);
        }
    }
}
