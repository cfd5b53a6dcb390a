using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Splash window shown by Program.Main while the settings, the language and the windows are
    /// loaded. It shows before the string tables exist, so its texts are the ones the callers
    /// pass in. MainForm_Load closes and disposes it.
    /// </summary>
    public class StartingForm : Form
    {
        private Label labelName;
        private Label labelMessage;
        private ProgressBar progressBar;

        public StartingForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelMessage = new Label();
            this.progressBar = new ProgressBar();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new Font(this.Font.FontFamily, 16F, FontStyle.Bold);
            this.labelName.Location = new Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(336, 32);
            this.labelName.Text = APP.NAME + " Ver " + APP.VERSION;
            this.labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 56);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(336, 18);
            this.labelMessage.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 80);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(336, 20);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = 100;
            // 
            // StartingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 114);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.progressBar);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "StartingForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = APP.NAME;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the progress (0 to 100) and what is being loaded. A null message keeps the last
        /// one. The window is repainted at once, since no message loop runs before
        /// Application.Run.
        /// </summary>
        public void update(int percent, string message)
        {
            this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(this.progressBar.Maximum, percent));
            if (message != null)
            {
                this.labelMessage.Text = message;
            }
            this.Refresh();
            foreach (Control c in this.Controls)
            {
                c.Refresh();
            }
        }
    }
}
