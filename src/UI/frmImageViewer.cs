/*
 * Displays the image bytes a caller puts into img before the form loads; the PictureBox zooms the
 * image to fit while keeping its aspect ratio.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DIS_SCAN.UI
{
    /// <summary>
    /// Shows one stored TIFF image, fitted to the window.
    /// </summary>
    public class frmImageViewer : Form
    {
        public byte[] img;
        private PictureBox pictureBox1;

        public frmImageViewer()
        {
            InitializeComponent();
        }

        private void frmImageViewer_Load(object sender, EventArgs e)
        {
            // The MemoryStream must stay open while the Image lives, because GDI+ reads from it
            // lazily; a null img makes the MemoryStream constructor throw.
            pictureBox1.Image = Image.FromStream(new MemoryStream(img));
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Name = "pictureBox1";
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.pictureBox1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DIS Image";
            this.Load += new EventHandler(this.frmImageViewer_Load);
        }
    }
}
