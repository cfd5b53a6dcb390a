using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Changes the administrator password (SettingData.Password): the current password, the new
    /// one and the new one again. A wrong current password (PasswordIsWrong) or two different new
    /// ones (PasswordIsDifference) are refused and the dialog stays open.
    /// </summary>
    public class SettingPasswordForm : Form
    {
        private Label labelNow;
        private Label labelNew;
        private Label labelConfirm;
        private TextBox textBoxNow;
        private TextBox textBoxNew;
        private TextBox textBoxConfirm;
        private Button buttonOk;
        private Button buttonCancel;

        public SettingPasswordForm()
        {
            InitializeComponent();
            setStrings();
        }

        private void InitializeComponent()
        {
            this.labelNow = new Label();
            this.labelNew = new Label();
            this.labelConfirm = new Label();
            this.textBoxNow = new TextBox();
            this.textBoxNew = new TextBox();
            this.textBoxConfirm = new TextBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labels
            // 
            this.labelNow.AutoSize = true;
            this.labelNow.Location = new Point(12, 17);
            this.labelNow.Name = "labelNow";
            this.labelNow.Text = "現在のパスワード";
            this.labelNew.AutoSize = true;
            this.labelNew.Location = new Point(12, 47);
            this.labelNew.Name = "labelNew";
            this.labelNew.Text = "新しいパスワード";
            this.labelConfirm.AutoSize = true;
            this.labelConfirm.Location = new Point(12, 77);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Text = "パスワードの確認";
            // 
            // text boxes
            // 
            this.textBoxNow.Location = new Point(150, 14);
            this.textBoxNow.Name = "textBoxNow";
            this.textBoxNow.PasswordChar = '*';
            this.textBoxNow.Size = new Size(160, 19);
            this.textBoxNow.TabIndex = 0;
            this.textBoxNew.Location = new Point(150, 44);
            this.textBoxNew.Name = "textBoxNew";
            this.textBoxNew.PasswordChar = '*';
            this.textBoxNew.Size = new Size(160, 19);
            this.textBoxNew.TabIndex = 1;
            this.textBoxConfirm.Location = new Point(150, 74);
            this.textBoxConfirm.Name = "textBoxConfirm";
            this.textBoxConfirm.PasswordChar = '*';
            this.textBoxConfirm.Size = new Size(160, 19);
            this.textBoxConfirm.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(154, 110);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(235, 110);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SettingPasswordForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(324, 145);
            this.Controls.Add(this.labelNow);
            this.Controls.Add(this.labelNew);
            this.Controls.Add(this.labelConfirm);
            this.Controls.Add(this.textBoxNow);
            this.Controls.Add(this.textBoxNew);
            this.Controls.Add(this.textBoxConfirm);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingPasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "管理者パスワードの設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            // Runs after InitializeComponent because it needs the controls. It replaces the
            // Japanese designer texts with the string tables; the OK button keeps "OK".
            this.Text = ResourceMng.Instance.resMgr.GetString("SettingPassword");
            this.labelNow.Text = ResourceMng.Instance.resMgr.GetString("NowPassword");
            this.labelNew.Text = ResourceMng.Instance.resMgr.GetString("NewPassword");
            this.labelConfirm.Text = ResourceMng.Instance.resMgr.GetString("ConfirmPassword");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// buttonOk has no DialogResult, so Enter (AcceptButton) comes here and the dialog closes
        /// only once both checks pass.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            string message = null;
            TextBox wrong = null;
            // The current password is checked first, so a wrong one is reported even when the new
            // ones also differ.
            if (!PasswordForm.isRightPassword(this.textBoxNow.Text))
            {
                message = "PasswordIsWrong";
                wrong = this.textBoxNow;
            }
            else if (this.textBoxNew.Text != this.textBoxConfirm.Text)
            {
                message = "PasswordIsDifference";
                wrong = this.textBoxConfirm;
            }

            if (message != null)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString(message), "PCLink7",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Only the offending box is cleared; on a mismatch the new password stays in
                // textBoxNew.
                wrong.Text = "";
                wrong.Focus();
                return;
            }

            SettingData.Instance.Password = this.textBoxNew.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
