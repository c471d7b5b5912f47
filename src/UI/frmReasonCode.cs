/*
 * Shows a modal pick-list of replacement reasons. The first entry is a prompt, not a reason, and
 * it starts selected, so pressing OK without choosing returns that prompt text from ReasonString.
 */
using System;
using System.Windows.Forms;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// Asks the reason for replacing a page already sent in a batch; ReasonString is the text
    /// chosen, which frmDisMaster turns into its code.
    /// </summary>
    public class frmReasonCode : Form
    {
        private ComboBox comboBox1;
        private Button btnOk;

        public frmReasonCode()
        {
            InitializeComponent();
        }

        public string ReasonString
        {
            get { return comboBox1.Text; }
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new ComboBox();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] {
            "Select Reason for replacement",
            "01: Wrong mapping of DIS image",
            "02: Change in DIS based on the audit observation",
            "03: Change in DIS based on the inspection observation",
            "04: For FAX instruction original DIS is received",
            "05: Scanned image not legible",
            "99: Others"});
            this.comboBox1.SelectedIndex = 0;
            this.comboBox1.Location = new System.Drawing.Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(330, 21);
            this.btnOk.Text = "OK";
            this.btnOk.Name = "btnOk";
            this.btnOk.Location = new System.Drawing.Point(135, 45);
            this.btnOk.DialogResult = DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(354, 80);
            this.Controls.AddRange(new Control[] { this.comboBox1, this.btnOk });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reason for replacement";
            this.ResumeLayout(false);
        }
    }
}
