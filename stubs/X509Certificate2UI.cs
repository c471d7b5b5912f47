// Stand-in for the Windows certificate picker (System.Security.Cryptography.X509Certificates.
// X509Certificate2UI), whose SelectFromCollection Mono does not implement. DataAccess, in
// namespace DIS_SCAN, binds to this class; it is compiled in only when not building on Windows.
// A small dialog lists the offered certificates (subject, serial); OK returns the chosen one.
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace DIS_SCAN
{
    public static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            X509Certificate2Collection chosen = new X509Certificate2Collection();
            using (Form picker = new Form())
            {
                Label label = new Label { Text = message, Dock = DockStyle.Top, Height = 40 };
                ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "certificates" };
                foreach (X509Certificate2 certificate in certificates)
                    list.Items.Add(certificate.Subject + "  (" + certificate.SerialNumber + ")");
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                picker.Controls.AddRange(new Control[] { list, label, ok });
                picker.Text = title;
                picker.AcceptButton = ok;
                picker.StartPosition = FormStartPosition.CenterScreen;
                if (picker.ShowDialog() == DialogResult.OK && list.SelectedIndex >= 0)
                    chosen.Add(certificates[list.SelectedIndex]);
            }
            return chosen;
        }
    }
}
