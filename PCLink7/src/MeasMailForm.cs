using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Mail of measured data (Measure > E-mail transfer): on or off, up to five recipients,
    /// sender, subject, text, SMTP server and port, SMTP authentication, POP before SMTP and the
    /// interval in minutes, hours or by hand (the menu window's Send button). SendDataMail sends
    /// with these settings through CommonTools.sendMail while measuring.
    /// </summary>
    public class MeasMailForm : Form
    {
        private CheckBox checkBoxValid;
        private Label labelAddress;
        /// <summary>
        /// The array length of five drives the load, enable and save loops, so changing it changes
        /// how many addresses are stored.
        /// </summary>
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
        private NumericUpDown numericUpDownInterval;
        private RadioButton radioButtonMinute;
        private RadioButton radioButtonHour;
        private RadioButton radioButtonManual;
        private Button buttonOk;
        private Button buttonCancel;

        public MeasMailForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.checkBoxValid = new CheckBox();
            this.checkBoxValid.Name = "checkBoxValid";
            this.checkBoxValid.Location = new Point(12, 10);
            this.checkBoxValid.Size = new Size(300, 20);

            this.labelAddress = new Label();
            this.labelAddress.Location = new Point(12, 43);
            this.labelAddress.Size = new Size(130, 16);
            this.Controls.Add(this.labelAddress);

            this.textBoxAddresses = new TextBox[5];
            for (int i = 0; i < this.textBoxAddresses.Length; i++)
            {
                this.textBoxAddresses[i] = new TextBox();
                this.textBoxAddresses[i].Name = "textBoxAddress" + (i + 1);
                this.textBoxAddresses[i].Location = new Point(150, 40 + i * 26);
                this.textBoxAddresses[i].Size = new Size(290, 19);
                this.Controls.Add(this.textBoxAddresses[i]);
            }

            this.labelSend = new Label();
            this.labelSend.Location = new Point(12, 175);
            this.labelSend.Size = new Size(130, 16);
            this.textBoxSend = new TextBox();
            this.textBoxSend.Name = "textBoxSend";
            this.textBoxSend.Location = new Point(150, 172);
            this.textBoxSend.Size = new Size(290, 19);

            this.labelSubject = new Label();
            this.labelSubject.Location = new Point(12, 201);
            this.labelSubject.Size = new Size(130, 16);
            this.textBoxSubject = new TextBox();
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Location = new Point(150, 198);
            this.textBoxSubject.Size = new Size(290, 19);

            this.labelText = new Label();
            this.labelText.Location = new Point(12, 227);
            this.labelText.Size = new Size(130, 30);
            this.textBoxText = new TextBox();
            this.textBoxText.Name = "textBoxText";
            this.textBoxText.Multiline = true;
            this.textBoxText.ScrollBars = ScrollBars.Vertical;
            this.textBoxText.Location = new Point(150, 224);
            this.textBoxText.Size = new Size(290, 56);

            this.labelServer = new Label();
            this.labelServer.Location = new Point(12, 291);
            this.labelServer.Size = new Size(130, 16);
            this.textBoxServer = new TextBox();
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Location = new Point(150, 288);
            this.textBoxServer.Size = new Size(290, 19);

            this.labelSmtpPort = new Label();
            this.labelSmtpPort.Location = new Point(12, 317);
            this.labelSmtpPort.Size = new Size(130, 16);
            this.numericUpDownSmtp = new NumericUpDown();
            this.numericUpDownSmtp.Name = "numericUpDownSmtp";
            this.numericUpDownSmtp.Location = new Point(150, 314);
            this.numericUpDownSmtp.Size = new Size(80, 19);
            this.numericUpDownSmtp.Minimum = 1;
            this.numericUpDownSmtp.Maximum = 65535;

            this.checkBoxAuth = new CheckBox();
            this.checkBoxAuth.Name = "checkBoxAuth";
            this.checkBoxAuth.Location = new Point(12, 342);
            this.checkBoxAuth.Size = new Size(300, 20);
            this.checkBoxAuth.CheckedChanged += new EventHandler(this.control_Changed);

            this.labelUser = new Label();
            this.labelUser.Location = new Point(30, 371);
            this.labelUser.Size = new Size(112, 16);
            this.textBoxUser = new TextBox();
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Location = new Point(150, 368);
            this.textBoxUser.Size = new Size(200, 19);

            this.labelPassword = new Label();
            this.labelPassword.Location = new Point(30, 397);
            this.labelPassword.Size = new Size(112, 16);
            this.textBoxPassword = new TextBox();
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Location = new Point(150, 394);
            this.textBoxPassword.Size = new Size(200, 19);

            this.checkBoxPop = new CheckBox();
            this.checkBoxPop.Name = "checkBoxPop";
            this.checkBoxPop.Location = new Point(30, 420);
            this.checkBoxPop.Size = new Size(200, 20);
            this.checkBoxPop.CheckedChanged += new EventHandler(this.control_Changed);

            this.labelPop3Port = new Label();
            this.labelPop3Port.Location = new Point(48, 449);
            this.labelPop3Port.Size = new Size(94, 16);
            this.numericUpDownPop3 = new NumericUpDown();
            this.numericUpDownPop3.Name = "numericUpDownPop3";
            this.numericUpDownPop3.Location = new Point(150, 446);
            this.numericUpDownPop3.Size = new Size(80, 19);
            this.numericUpDownPop3.Minimum = 1;
            this.numericUpDownPop3.Maximum = 65535;

            this.labelInterval = new Label();
            this.labelInterval.Location = new Point(12, 481);
            this.labelInterval.Size = new Size(130, 16);
            this.numericUpDownInterval = new NumericUpDown();
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Location = new Point(150, 478);
            this.numericUpDownInterval.Size = new Size(60, 19);
            this.numericUpDownInterval.Minimum = 1;
            this.numericUpDownInterval.Maximum = 999;
            this.radioButtonMinute = new RadioButton();
            this.radioButtonMinute.Name = "radioButtonMinute";
            this.radioButtonMinute.Location = new Point(220, 478);
            this.radioButtonMinute.Size = new Size(60, 20);
            this.radioButtonHour = new RadioButton();
            this.radioButtonHour.Name = "radioButtonHour";
            this.radioButtonHour.Location = new Point(282, 478);
            this.radioButtonHour.Size = new Size(60, 20);
            this.radioButtonManual = new RadioButton();
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Location = new Point(344, 478);
            this.radioButtonManual.Size = new Size(100, 20);
            this.radioButtonManual.CheckedChanged += new EventHandler(this.control_Changed);

            this.buttonOk = new Button();
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Text = "OK";
            this.buttonOk.Location = new Point(284, 514);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Location = new Point(365, 514);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.Controls.AddRange(new Control[] {
                this.checkBoxValid,
                this.labelSend, this.textBoxSend, this.labelSubject, this.textBoxSubject,
                this.labelText, this.textBoxText, this.labelServer, this.textBoxServer,
                this.labelSmtpPort, this.numericUpDownSmtp, this.checkBoxAuth,
                this.labelUser, this.textBoxUser, this.labelPassword, this.textBoxPassword,
                this.checkBoxPop, this.labelPop3Port, this.numericUpDownPop3,
                this.labelInterval, this.numericUpDownInterval,
                this.radioButtonMinute, this.radioButtonHour, this.radioButtonManual,
                this.buttonOk, this.buttonCancel });

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(456, 549);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "MeasMailForm";
            this.Load += new EventHandler(this.MeasMailForm_Load);
            this.ResumeLayout(false);
        }

        private void MeasMailForm_Load(object sender, EventArgs e)
        {
            // Texts are set first so the labels and check boxes are captioned before the stored
            // values are shown.
            setStrings();

            SettingData setting = SettingData.Instance;
            this.checkBoxValid.Checked = setting.BIsTransMailValid;
            for (int i = 0; i < this.textBoxAddresses.Length; i++)
            {
                if (setting.TransMailAddresses != null && i < setting.TransMailAddresses.Length)
                {
                    // A stored list shorter than five leaves the remaining boxes empty, and a null
                    // entry shows as an empty box.
                    this.textBoxAddresses[i].Text = setting.TransMailAddresses[i] ?? "";
                }
            }
            this.textBoxSend.Text = setting.TransSendAddress ?? "";
            this.textBoxSubject.Text = setting.TransSubject ?? "";
            this.textBoxText.Text = setting.TransMailText ?? "";
            this.textBoxServer.Text = setting.TransMailSendServer ?? "";
            // Port 0 means not set: CommonTools.sendMail then uses 25 for SMTP and 110 for POP3.
            this.numericUpDownSmtp.Value = setting.SmptNumber > 0 && setting.SmptNumber <= 65535 ? setting.SmptNumber : 25;
            this.checkBoxAuth.Checked = setting.BIsTransSmtpAuthentication;
            this.textBoxUser.Text = setting.TransMailUserName ?? "";
            this.textBoxPassword.Text = setting.TransMailPassword ?? "";
            this.checkBoxPop.Checked = setting.BIsPopBeforeValid;
            // Assigning a Value outside Minimum..Maximum throws, so any stored port outside
            // 1..65535, including 0, shows as 110.
            this.numericUpDownPop3.Value = setting.Pop3Number > 0 && setting.Pop3Number <= 65535 ? setting.Pop3Number : 110;
            // The interval is clamped to the control's range 1..999 for the same reason: 0 shows
            // as 1 and 1500 as 999.
            this.numericUpDownInterval.Value = Math.Max(1, Math.Min(setting.TransMailInterval, 999));
            // 0 minutes, 1 hours, 2 by hand (SendDataMail).
            this.radioButtonMinute.Checked = setting.TransMailUnit != 1 && setting.TransMailUnit != 2;
            this.radioButtonHour.Checked = setting.TransMailUnit == 1;
            this.radioButtonManual.Checked = setting.TransMailUnit == 2;
            // Setting Checked to a value it already has raises no CheckedChanged, so this call
            // sets the enabled states even when no handler ran.
            updateEnable();
        }

        /// <summary>
        /// Minute and hour are not wired, because any switch to or from by hand raises
        /// CheckedChanged on the manual button.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            updateEnable();
        }

        /// <summary>
        /// User, password and POP before SMTP belong to SMTP authentication (sendMail logs in to
        /// POP only when both boxes are ticked); by hand there is no interval.
        /// </summary>
        private void updateEnable()
        {
            this.textBoxUser.Enabled = this.checkBoxAuth.Checked;
            this.textBoxPassword.Enabled = this.checkBoxAuth.Checked;
            this.checkBoxPop.Enabled = this.checkBoxAuth.Checked;
            // A disabled box keeps its ticked state, and OK still saves it as it stands.
            this.numericUpDownPop3.Enabled = this.checkBoxAuth.Checked && this.checkBoxPop.Checked;
            this.numericUpDownInterval.Enabled = !this.radioButtonManual.Checked;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string[] addresses = new string[this.textBoxAddresses.Length];
            bool isAnyAddress = false;
            for (int i = 0; i < addresses.Length; i++)
            {
                // Blank boxes stay as empty strings in their positions, so the saved array always
                // has five entries.
                addresses[i] = this.textBoxAddresses[i].Text.Trim();
                if (addresses[i].Length > 0)
                {
                    isAnyAddress = true;
                }
            }

            // Mail cannot be turned on without a recipient, a sender and a server; the first
            // missing one is reported, as AlarmForm does for alarm mail.
            if (this.checkBoxValid.Checked)
            {
                string missing = null;
                if (!isAnyAddress)
                {
                    missing = "MailAddress";
                }
                else if (this.textBoxSend.Text.Trim().Length == 0)
                {
                    missing = "SendAddress";
                }
                else if (this.textBoxServer.Text.Trim().Length == 0)
                {
                    missing = "SendMailServer";
                }
                if (missing != null)
                {
                    // The message is the field's resource text followed by the "IsntSet" text.
                    MessageBox.Show(ResourceMng.Instance.resMgr.GetString(missing) + ResourceMng.Instance.resMgr.GetString("IsntSet"),
                        "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Returning keeps the dialog open and saves nothing.
                    return;
                }
            }

            SettingData setting = SettingData.Instance;
            setting.BIsTransMailValid = this.checkBoxValid.Checked;
            setting.TransMailAddresses = addresses;
            setting.TransSendAddress = this.textBoxSend.Text.Trim();
            // Subject and text are saved untrimmed, unlike the addresses, sender and server.
            setting.TransSubject = this.textBoxSubject.Text;
            setting.TransMailText = this.textBoxText.Text;
            setting.TransMailSendServer = this.textBoxServer.Text.Trim();
            // The casts cannot overflow, because the controls hold values only from 1 to 65535.
            setting.SmptNumber = (int)this.numericUpDownSmtp.Value;
            setting.BIsTransSmtpAuthentication = this.checkBoxAuth.Checked;
            // User and password are saved even when authentication is off, so they return when it
            // is ticked again.
            setting.TransMailUserName = this.textBoxUser.Text;
            setting.TransMailPassword = this.textBoxPassword.Text;
            setting.BIsPopBeforeValid = this.checkBoxPop.Checked;
            setting.Pop3Number = (int)this.numericUpDownPop3.Value;
            setting.TransMailInterval = (int)this.numericUpDownInterval.Value;
            // This is the reverse of the mapping in MeasMailForm_Load: hour 1, by hand 2,
            // otherwise 0.
            setting.TransMailUnit = this.radioButtonHour.Checked ? 1 : (this.radioButtonManual.Checked ? 2 : 0);

            // The menu window's Send button shows only for mail by hand.
            if (FormsInfo.Instance.MainForm != null)
            {
                FormsInfo.Instance.MainForm.mailButtonUpdate();
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// buttonOk keeps its fixed text "OK" and is not set here.
        /// </summary>
        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("EmailTransfer");
            this.checkBoxValid.Text = ResourceMng.Instance.resMgr.GetString("Valid");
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
            this.labelInterval.Text = ResourceMng.Instance.resMgr.GetString("TransInterval");
            this.radioButtonMinute.Text = ResourceMng.Instance.resMgr.GetString("Min");
            this.radioButtonHour.Text = ResourceMng.Instance.resMgr.GetString("Hour");
            this.radioButtonManual.Text = ResourceMng.Instance.resMgr.GetString("Manual");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }
    }
}
