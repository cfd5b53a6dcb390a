using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Shows a saved graph picture (File > Open graph), scrolled when it is larger than the
    /// window.
    /// </summary>
    public class ImageForm : Form
    {
        private PictureBox pictureBox;

        public ImageForm(string fileName)
        {
            InitializeComponent();
            // The picture is copied so the file is not kept open while the window shows it.
            using (Image image = Image.FromFile(fileName))
            {
                this.pictureBox.Image = new Bitmap(image);
            }
            this.Text = Path.GetFileName(fileName);
            this.ClientSize = new Size(Math.Min(this.pictureBox.Image.Width, SCREEN.LARGE_X), Math.Min(this.pictureBox.Image.Height, SCREEN.LARGE_Y));
        }

        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            this.SuspendLayout();
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.AutoScroll = true;
            this.Controls.Add(this.pictureBox);
            this.Name = "ImageForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.pictureBox.Image != null)
            {
                this.pictureBox.Image.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
