using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Modeless progress window of long reads (file open, import): a bar from 0 to
    /// ProgressMaxValue, a text line, an optional second text line and an optional suspend
    /// button that sets BIsSuspended.
    /// </summary>
    public class ProgressForm : Form
    {
        /// <summary>
        /// Callers scale their counts to ProgressMaxValue, which reads this value back from the
        /// bar.
        /// </summary>
        private const int PROGRESS_MAX = 100;

        private ProgressBar progressBar;
        private Label labelText;
        private Label label2ndText;
        private Button buttonSuspend;
        private bool bIsSuspended = false;

        public ProgressForm(string title)
        {
            InitializeComponent();
            this.Text = title;
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.labelText = new Label();
            this.label2ndText = new Label();
            this.buttonSuspend = new Button();
            this.SuspendLayout();

            this.labelText.Location = new Point(12, 12);
            this.labelText.Size = new Size(336, 18);

            this.progressBar.Location = new Point(12, 36);
            this.progressBar.Size = new Size(336, 20);
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = PROGRESS_MAX;

            this.label2ndText.Location = new Point(12, 62);
            this.label2ndText.Size = new Size(336, 18);
            this.label2ndText.Visible = false;

            this.buttonSuspend.Location = new Point(136, 88);
            this.buttonSuspend.Size = new Size(88, 24);
            this.buttonSuspend.Visible = false;
            this.buttonSuspend.Click += new EventHandler(this.buttonSuspend_Click);

            this.ClientSize = new Size(360, 122);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label2ndText);
            this.Controls.Add(this.buttonSuspend);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        public int ProgressMaxValue
        {
            get { return this.progressBar.Maximum; }
        }

        public bool BIsSuspended
        {
            get { return bIsSuspended; }
        }

        public void changeValue(int v)
        {
            // ProgressBar.Value throws outside Minimum..Maximum, so v is clamped first; for
            // example, 150 shows as 100 and -5 shows as 0.
            this.progressBar.Value = Math.Max(this.progressBar.Minimum, Math.Min(v, this.progressBar.Maximum));
            // Repaints at once instead of waiting for a paint message.
            this.Refresh();
        }

        public void setText(string s)
        {
            this.labelText.Text = s;
            this.labelText.Refresh();
        }

        public void create2ndText(string s)
        {
            this.label2ndText.Text = s;
            this.label2ndText.Visible = true;
        }

        public void setSuspendButton(string s)
        {
            this.buttonSuspend.Text = s;
            this.buttonSuspend.Visible = true;
        }

        private void buttonSuspend_Click(object sender, EventArgs e)
        {
            // Only the flag is set; the reading code has to poll BIsSuspended. The flag never goes
            // back to false, and the button is disabled so it works once.
            bIsSuspended = true;
            this.buttonSuspend.Enabled = false;
        }
    }
}
