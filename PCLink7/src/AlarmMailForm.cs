using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Alarm mail settings (AlarmForm's mail button): recipients, sender, subject, text, SMTP
    /// server and port, SMTP authentication, POP before SMTP and the mail interval in minutes
    /// (0 sends each alarm at once). AlarmManage sends with these settings; AlarmForm refuses
    /// mail without a recipient, sender or server.
    /// </summary>
    public class AlarmMailForm : Form
    {
        private Label labelAddress;
        private TextBox[] textBoxAddresses;
        private Label labelSend;
        private TextBox textBoxSend;
        private Label labelSubject;
        private TextBox textBoxSubject;
        private Label labelText;
        private TextBox textBoxText;
        private Label labelServer;
        private TextBox textBoxServer;
        private Label labelSmtpPort;
        private NumericUpDown numericUpDownSmtp;
        private CheckBox checkBoxAuth;
        private Label labelUser;
        private TextBox textBoxUser;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private CheckBox checkBoxPop;
        private Label labelPop3Port;
        private NumericUpDown numericUpDownPop3;
        private Label labelInterval;
        private TextBox textBoxInterval;
        private Label labelMinute;
        private Button buttonOk;
        private Button buttonCancel;

        public AlarmMailForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.labelAddress = new Label();
            this.labelAddress.Location = new Point(12, 15);
            this.labelAddress.Size = new Size(130, 16);
            this.Controls.Add(this.labelAddress);

            this.textBoxAddresses = new TextBox[5];
            for (int i = 0; i < this.textBoxAddresses.Length; i++)
            {
                this.textBoxAddresses[i] = new TextBox();
                this.textBoxAddresses[i].Name = "textBoxAddress" + (i + 1);
                this.textBoxAddresses[i].Location = new Point(150, 12 + i * 26);
                this.textBoxAddresses[i].Size = new Size(290, 19);
                this.Controls.Add(this.textBoxAddresses[i]);
            }

            this.labelSend = new Label();
            this.labelSend.Location = new Point(12, 147);
            this.labelSend.Size = new Size(130, 16);
            this.textBoxSend = new TextBox();
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.Location = new Point(150, 144);
            this.textBoxSend.Size = new Size(290, 19);

            this.labelSubject = new Label();
            this.labelSubject.Location = new Point(12, 173);
            this.labelSubject.Size = new Size(130, 16);
            this.textBoxSubject = new TextBox();
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Location = new Point(150, 170);
            this.textBoxSubject.Size = new Size(290, 19);

            this.labelText = new Label();
            this.labelText.Location = new Point(12, 199);
            this.labelText.Size = new Size(130, 30);
            this.textBoxText = new TextBox();
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Multiline = true;
            this.textBoxText.ScrollBars = ScrollBars.Vertical;
            this.textBoxText.Location = new Point(150, 196);
            this.textBoxText.Size = new Size(290, 56);

            this.labelServer = new Label();
            this.labelServer.Location = new Point(12, 263);
            this.labelServer.Size = new Size(130, 16);
            this.textBoxServer = new TextBox();
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Location = new Point(150, 260);
            this.textBoxServer.Size = new Size(290, 19);

            this.labelSmtpPort = new Label();
            this.labelSmtpPort.Location = new Point(12, 289);
            this.labelSmtpPort.Size = new Size(130, 16);
            this.numericUpDownSmtp = new NumericUpDown();
            this.numericUpDownSmtp.Name = "numericUpDownSmtp";
            this.numericUpDownSmtp.Location = new Point(150, 286);
            this.numericUpDownSmtp.Size = new Size(80, 19);
            this.numericUpDownSmtp.Minimum = 1;
            this.numericUpDownSmtp.Maximum = 65535;

            this.checkBoxAuth = new CheckBox();
            this.checkBoxAuth.Name = "checkBoxAuth";
            this.checkBoxAuth.Location = new Point(12, 314);
            this.checkBoxAuth.Size = new Size(300, 20);
            this.checkBoxAuth.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);

            this.labelUser = new Label();
            this.labelUser.Location = new Point(30, 343);
            this.labelUser.Size = new Size(112, 16);
            this.textBoxUser = new TextBox();
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Location = new Point(150, 340);
            this.textBoxUser.Size = new Size(200, 19);

            this.labelPassword = new Label();
            this.labelPassword.Location = new Point(30, 369);
            this.labelPassword.Size = new Size(112, 16);
            this.textBoxPassword = new TextBox();
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Location = new Point(150, 366);
            this.textBoxPassword.Size = new Size(200, 19);

            this.checkBoxPop = new CheckBox();
            this.checkBoxPop.Name = "checkBoxPop";
            this.checkBoxPop.Location = new Point(30, 392);
            this.checkBoxPop.Size = new Size(200, 20);
            this.checkBoxPop.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);

            this.labelPop3Port = new Label();
            this.labelPop3Port.Location = new Point(48, 421);
            this.labelPop3Port.Size = new Size(94, 16);
            this.numericUpDownPop3 = new NumericUpDown();
            this.numericUpDownPop3.Name = "numericUpDownPop3";
            this.numericUpDownPop3.Location = new Point(150, 418);
            this.numericUpDownPop3.Size = new Size(80, 19);
            this.numericUpDownPop3.Minimum = 1;
            this.numericUpDownPop3.Maximum = 65535;

            this.labelInterval = new Label();
            this.labelInterval.Location = new Point(12, 453);
            this.labelInterval.Size = new Size(130, 16);
            this.textBoxInterval = new TextBox();
            this.textBoxInterval.Name = "textBoxInterval";
            this.textBoxInterval.Location = new Point(150, 450);
            this.textBoxInterval.Size = new Size(80, 19);
            this.labelMinute = new Label();
            this.labelMinute.Location = new Point(236, 453);
            this.labelMinute.Size = new Size(200, 16);

            this.buttonOk = new Button();
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = "OK";
            this.buttonOk.Location = new Point(284, 486);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Location = new Point(365, 486);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.Controls.AddRange(new Control[] {
                this.labelSend, this.textBoxSend, this.labelSubject, this.textBoxSubject,
                this.labelText, this.textBoxText, this.labelServer, this.textBoxServer,
                this.labelSmtpPort, this.numericUpDownSmtp, this.checkBoxAuth,
                this.labelUser, this.textBoxUser, this.labelPassword, this.textBoxPassword,
                this.checkBoxPop, this.labelPop3Port, this.numericUpDownPop3,
                this.labelInterval, this.textBoxInterval, this.labelMinute,
                this.buttonOk, this.buttonCancel });

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(456, 521);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AlarmMailForm";
            this.Load += new EventHandler(this.AlarmMailForm_Load);
            this.ResumeLayout(false);
        }

        private void AlarmMailForm_Load(object sender, EventArgs e)
        {
            setStrings();

            SettingData setting = SettingData.Instance;
            // Boxes past the end of MailAddresses stay empty. Only five are shown, and OK saves a
            // new five-element array, so any further stored addresses are dropped.
            for (int i = 0; i < this.textBoxAddresses.Length; i++)
            {
                if (setting.MailAddresses != null && i < setting.MailAddresses.Length)
                {
                    this.textBoxAddresses[i].Text = setting.MailAddresses[i] ?? "";
                }
            }
            this.textBoxSend.Text = setting.SendAddress ?? "";
            this.textBoxSubject.Text = setting.Subject ?? "";
            this.textBoxText.Text = setting.MailText ?? "";
            this.textBoxServer.Text = setting.MailSendServer ?? "";
            // Port 0 means not set: AlarmManage then uses 25 for SMTP and 110 for POP3.
            this.numericUpDownSmtp.Value = setting.SmptNumberAlm > 0 && setting.SmptNumberAlm <= 65535 ? setting.SmptNumberAlm : 25;
            this.checkBoxAuth.Checked = setting.BIsSmtpAuthentication;
            this.textBoxUser.Text = setting.MailUserName ?? "";
            this.textBoxPassword.Text = setting.MailPassword ?? "";
            this.checkBoxPop.Checked = setting.BIsPopBeforeValidAlm;
            this.numericUpDownPop3.Value = setting.Pop3NumberAlm > 0 && setting.Pop3NumberAlm <= 65535 ? setting.Pop3NumberAlm : 110;
            // The stored interval is clamped to the 0..1440 range that OK accepts, so reopening
            // and confirming does not fail on an old value.
            this.textBoxInterval.Text = Math.Max(0, Math.Min(setting.MailInterval, 1440)).ToString();
            // CheckedChanged fires only when a value changes, so the enabled states are set once
            // here to match the loaded boxes.
            updateEnable();
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            updateEnable();
        }

        /// <summary>
        /// User, password and POP before SMTP belong to SMTP authentication: AlarmManage logs in
        /// to POP only when both boxes are ticked.
        /// </summary>
        private void updateEnable()
        {
            this.textBoxUser.Enabled = this.checkBoxAuth.Checked;
            this.textBoxPassword.Enabled = this.checkBoxAuth.Checked;
            this.checkBoxPop.Enabled = this.checkBoxAuth.Checked;
            this.numericUpDownPop3.Enabled = this.checkBoxAuth.Checked && this.checkBoxPop.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // The interval is taken in minutes, 0 (each mail at once) to 1440.
            int interval;
            // TryParse rejects an empty box as well. The message reuses the label text, which
            // setStrings has already filled in Load.
            if (!int.TryParse(this.textBoxInterval.Text, out interval) || interval < 0 || interval > 1440)
            {
                MessageBox.Show(this.labelInterval.Text + ResourceMng.Instance.resMgr.GetString("IsInvalidValue"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SettingData setting = SettingData.Instance;
            string[] addresses = new string[this.textBoxAddresses.Length];
            for (int i = 0; i < addresses.Length; i++)
            {
                // Blank boxes are saved as empty strings, so MailAddresses always has five entries
                // once OK has been pressed.
                addresses[i] = this.textBoxAddresses[i].Text.Trim();
            }
            setting.MailAddresses = addresses;
            setting.SendAddress = this.textBoxSend.Text.Trim();
            // Subject and text keep their spaces and line breaks, unlike the addresses and server,
            // which are trimmed.
            setting.Subject = this.textBoxSubject.Text;
            setting.MailText = this.textBoxText.Text;
            setting.MailSendServer = this.textBoxServer.Text.Trim();
            setting.SmptNumberAlm = (int)this.numericUpDownSmtp.Value;
            setting.BIsSmtpAuthentication = this.checkBoxAuth.Checked;
            // User, password and POP settings are saved even when their controls are disabled, so
            // turning authentication back on restores them.
            setting.MailUserName = this.textBoxUser.Text;
            setting.MailPassword = this.textBoxPassword.Text;
            setting.BIsPopBeforeValidAlm = this.checkBoxPop.Checked;
            setting.Pop3NumberAlm = (int)this.numericUpDownPop3.Value;
            setting.MailInterval = interval;

            // OK is returned only after the interval passes validation; Cancel and the close box
            // save nothing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("AlarmInfoSaving");
            this.labelAddress.Text = ResourceMng.Instance.resMgr.GetString("MailAddress");
            this.labelSend.Text = ResourceMng.Instance.resMgr.GetString("SendAddress");
            this.labelSubject.Text = ResourceMng.Instance.resMgr.GetString("Subject");
            this.labelText.Text = ResourceMng.Instance.resMgr.GetString("MailContents");
            this.labelServer.Text = ResourceMng.Instance.resMgr.GetString("SendMailServer");
            this.labelSmtpPort.Text = ResourceMng.Instance.resMgr.GetString("SMPTPort");
            this.checkBoxAuth.Text = ResourceMng.Instance.resMgr.GetString("SmtpCertification");
            this.labelUser.Text = ResourceMng.Instance.resMgr.GetString("UserName");
            this.labelPassword.Text = ResourceMng.Instance.resMgr.GetString("Password");
            this.checkBoxPop.Text = ResourceMng.Instance.resMgr.GetString("POPBefore");
            this.labelPop3Port.Text = ResourceMng.Instance.resMgr.GetString("POP3Port");
            this.labelInterval.Text = ResourceMng.Instance.resMgr.GetString("Interval");
            this.labelMinute.Text = ResourceMng.Instance.resMgr.GetString("Min");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }
    }
}
