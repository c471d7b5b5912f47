/*
 * Shows a read-only grid of audit rows; the caller must set filter before showing the form,
 * because the rows are fetched once, in Load, and never refreshed.
 */
using System;
using System.Windows.Forms;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// The audit report: the batched pages that filter selects, with their status.
    /// </summary>
    public class ReportView : Form
    {
        public string filter;
        private DataGridView dataGridView1;

        public ReportView()
        {
            InitializeComponent();
        }

        private void ReportView_Load(object sender, EventArgs e)
        {
            dataGridView1.DataSource = new AuditReports().Getlist(filter);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Name = "dataGridView1";
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridView1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DIS Audit Report";
            this.Load += new EventHandler(this.ReportView_Load);
        }
    }
}
