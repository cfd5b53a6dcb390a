using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Asks for the administrator password (SettingData.Password) before the user restriction and
    /// the factory settings. DialogResult is OK only after the right password; a wrong one is
    /// told (PasswordIsWrong) and the dialog stays open for another try or Cancel.
    /// </summary>
    public class PasswordForm : Form
    {
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOk;
        private Button buttonCancel;

        public PasswordForm()
        {
            InitializeComponent();
            // The resource texts replace the Japanese designer texts, so this runs after
            // InitializeComponent.
            setStrings();
        }

        private void InitializeComponent()
        {
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new Point(12, 15);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "パスワードを入力してください";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(14, 38);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(256, 19);
            this.textBoxPassword.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(114, 72);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(195, 72);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PasswordForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(284, 107);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "パスワード";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Password");
            this.labelPassword.Text = ResourceMng.Instance.resMgr.GetString("PleaseInputPassword");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// Settings without a password (an old or hand-made file) take the factory password.
        /// </summary>
        public static bool isRightPassword(string password)
        {
            string right = SettingData.Instance.Password;
            if (right == null)
            {
                right = PASSWORD.DEFAULT;
            }
            // String == is an ordinal, case-sensitive comparison.
            return password == right;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (isRightPassword(this.textBoxPassword.Text))
            {
                // The OK button has no DialogResult of its own, so only this line closes the
                // dialog with OK.
                this.DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show(ResourceMng.Instance.resMgr.GetString("PasswordIsWrong"), "PCLink7",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // A wrong entry is cleared and refocused, so the next try starts from an empty box.
            this.textBoxPassword.Text = "";
            this.textBoxPassword.Focus();
        }
    }
}
