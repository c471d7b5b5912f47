/*
 * Checks two startup paths: a licence update that cannot reach its server fails without writing
 * DIS.INI, and sign-in sets the shared user from dis_security and dis_batchno.
 */
using System;
using System.IO;
using Xunit;

namespace DIS_SCAN.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void UpdateWithNoLicenceServerShowsConnectivityIssueAndWritesNoIni()
        {
            // Needs a working directory with no DIS.INI, or the test cannot show that none was
            // written.
            Assert.False(File.Exists("DIS.INI"));
            frmUpdatelic dialog = new frmUpdatelic(string.Empty);
            Ui.Control<System.Windows.Forms.TextBox>(dialog, "txtLicence").Text = "LIC-0001";

            var shown = Ui.Run(() => Ui.Call(dialog, "btnUpdate_Click", dialog, EventArgs.Empty));

            Assert.Contains("Connectivity issue pls check your internet connection", shown);
            Assert.Contains("Licence not activated", shown);
            Assert.False(File.Exists("DIS.INI"));
        }

        [Fact]
        public void SignInTakesRightsFromDisSecurityAndTheCertificateSerial()
        {
            Db.Reset("CDSL");
            // The first letter of the rights string grants scan and the second grants verify, as
            // the assertions below trace.
            Db.Exec("INSERT INTO dis_security VALUES ('MAKER','YN'), ('CHECKER','NY')");
            // The certificate serial comes from dis_batchno for every user, not from dis_security.
            Db.Exec("UPDATE dis_batchno SET cert_serialno='0A1B'");

            UI.frmLogin.SignIn("MAKER");
            Assert.Equal(new object[] { "MAKER", true, false, "CDSL", "0A1B" }, new object[] { Variables.usrdet.Userid, Variables.usrdet.scan, Variables.usrdet.verify, Variables.usrdet.Exchange, Variables.usrdet.certserialno });
            UI.frmLogin.SignIn("CHECKER");
            Assert.Equal(new[] { false, true }, new[] { Variables.usrdet.scan, Variables.usrdet.verify });
            // A user with no dis_security row gets neither right.
            UI.frmLogin.SignIn("STRANGER");
            Assert.Equal(new[] { false, false }, new[] { Variables.usrdet.scan, Variables.usrdet.verify });
        }
    }
}
