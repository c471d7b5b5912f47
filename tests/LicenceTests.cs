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
            Assert.False(File.Exists("DIS.INI"));
            frmUpdatelic dialog = new frmUpdatelic(string.Empty);
            Ui.Control<System.Windows.Forms.TextBox>(dialog, "txtLicence").Text = "LIC-0001";

            var shown = Ui.Run(() => Ui.Call(dialog, "btnUpdate_Click", dialog, EventArgs.Empty));

            Assert.Contains("Connectivity issue pls check your internet connection", shown);
            Assert.Contains("Licence not activated", shown);
            Assert.False(File.Exists("DIS.INI"));
        }
    }
}
