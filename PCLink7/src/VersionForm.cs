using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Help > Version: the program name, its version (APP.VERSION) and the note on updates.
    /// MainForm.dispVersion shows it modeless; OK closes it.
    /// </summary>
    public class VersionForm : Form
    {
        private Label labelName;
        private Label labelVersion;
        private Label labelInfo;
        private Button buttonOk;

        public VersionForm()
        {
            InitializeComponent();
            // Needs the labels that InitializeComponent creates.
            setStrings();
        }

        private void InitializeComponent()
        {
            this.labelName = new Label();
            this.labelVersion = new Label();
            this.labelInfo = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.labelName.Location = new Point(12, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(396, 28);
            this.labelName.Text = APP.NAME;
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new Point(12, 44);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(396, 18);
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new Point(12, 70);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(396, 130);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(333, 208);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // VersionForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 243);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Version");
            // The "Version" string serves as both the window title and the prefix of this label.
            this.labelVersion.Text = ResourceMng.Instance.resMgr.GetString("Version") + " " + APP.VERSION;
            this.labelInfo.Text = ResourceMng.Instance.resMgr.GetString("VersionInfo");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
            // The form cannot be shown again after this; a new VersionForm is needed.
            Dispose();
        }
    }
}
