using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Settings > Restrict user (opened after PasswordForm): chooses the current user
    /// (SettingData.SelectUser, 0 the administrator, 1-5 the users) and, for each user, the
    /// operations that are off (SettingData.BIsUser1Disable .. BIsUser5Disable, items
    /// USER.ITEM_START .. USER.ITEM_SETTING). OK stores them and lets the main window follow.
    /// </summary>
    public class RestrictUserForm : Form
    {
        /// <summary>
        /// Resource keys of the column headers, in USER.ITEM_* order.
        /// </summary>
        private static readonly string[] itemKeys =
            { "Start", "Pause", "End", "Delete", "File", "Edit", "Disp", "Measure", "Setting" };

        /// <summary>
        /// The administrator has no restriction row. With users 1-5, NUM_MAX is 6 and this is 5;
        /// row i of checkBoxDisables is user i+1.
        /// </summary>
        private const int USER_COUNT = USER.NUM_MAX - 1;

        private GroupBox groupBoxUser;
        /// <summary>
        /// The index of each radio button is the user number, with ADMIN_NUM being 0.
        /// </summary>
        private RadioButton[] radioButtonUsers = new RadioButton[USER.NUM_MAX];
        private GroupBox groupBoxRestrict;
        private Label[] labelItems = new Label[USER.ITEM_MAX];
        private Label[] labelUsers = new Label[USER_COUNT];
        private CheckBox[,] checkBoxDisables = new CheckBox[USER_COUNT, USER.ITEM_MAX];
        private Button buttonOk;
        private Button buttonCancel;

        public RestrictUserForm()
        {
            InitializeComponent();
            setStrings();
            // This fills controls that InitializeComponent creates, so it has to run after it.
            setInfoGui();
        }

        private void InitializeComponent()
        {
            this.groupBoxUser = new GroupBox();
            this.groupBoxRestrict = new GroupBox();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // groupBoxUser: one radio button for the administrator and each user
            // 
            this.groupBoxUser.Location = new Point(12, 12);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new Size(600, 50);
            this.groupBoxUser.Text = "ユーザーの設定";
            for (int i = 0; i < USER.NUM_MAX; i++)
            {
                RadioButton rb = new RadioButton();
                rb.Location = new Point(12 + 95 * i, 18);
                rb.Size = new Size(90, 22);
                rb.Name = "radioButtonUser" + i;
                rb.TabIndex = i;
                rb.Text = (i == USER.ADMIN_NUM) ? "管理者" : "ユーザー" + i;
                this.radioButtonUsers[i] = rb;
                this.groupBoxUser.Controls.Add(rb);
            }
            // 
            // groupBoxRestrict: rows user 1-5, columns the operations; a tick turns it off
            // 
            this.groupBoxRestrict.Location = new Point(12, 72);
            this.groupBoxRestrict.Name = "groupBoxRestrict";
            this.groupBoxRestrict.Size = new Size(600, 190);
            this.groupBoxRestrict.Text = "ユーザー制限する";
            for (int j = 0; j < USER.ITEM_MAX; j++)
            {
                Label lb = new Label();
                lb.Location = new Point(90 + 56 * j, 20);
                lb.Name = "labelItem" + j;
                lb.Size = new Size(56, 24);
                lb.TextAlign = ContentAlignment.MiddleCenter;
                this.labelItems[j] = lb;
                this.groupBoxRestrict.Controls.Add(lb);
            }
            for (int i = 0; i < USER_COUNT; i++)
            {
                Label lb = new Label();
                lb.Location = new Point(10, 50 + 27 * i);
                lb.Name = "labelUser" + (i + 1);
                lb.Size = new Size(80, 20);
                lb.TextAlign = ContentAlignment.MiddleLeft;
                this.labelUsers[i] = lb;
                this.groupBoxRestrict.Controls.Add(lb);
                for (int j = 0; j < USER.ITEM_MAX; j++)
                {
                    CheckBox cb = new CheckBox();
                    cb.Location = new Point(110 + 56 * j, 50 + 27 * i);
                    cb.Name = "checkBoxUser" + (i + 1) + "Item" + j;
                    cb.Size = new Size(20, 20);
                    cb.TabIndex = 10 + USER.ITEM_MAX * i + j;
                    this.checkBoxDisables[i, j] = cb;
                    this.groupBoxRestrict.Controls.Add(cb);
                }
            }
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(456, 274);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 100;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(537, 274);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // RestrictUserForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(624, 309);
            this.Controls.Add(this.groupBoxUser);
            this.Controls.Add(this.groupBoxRestrict);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RestrictUserForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ユーザー制限する";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            string user = ResourceMng.Instance.resMgr.GetString("User");
            this.Text = ResourceMng.Instance.resMgr.GetString("RestrictUser");
            this.groupBoxUser.Text = ResourceMng.Instance.resMgr.GetString("SetteingUser");
            this.groupBoxRestrict.Text = ResourceMng.Instance.resMgr.GetString("RestrictUser");
            this.radioButtonUsers[USER.ADMIN_NUM].Text = ResourceMng.Instance.resMgr.GetString("Admin");
            // Starts at 1 because index 0 is the administrator; labelUsers has no administrator
            // row, hence i - 1.
            for (int i = 1; i < USER.NUM_MAX; i++)
            {
                this.radioButtonUsers[i].Text = user + i;
                this.labelUsers[i - 1].Text = user + i;
            }
            for (int j = 0; j < USER.ITEM_MAX; j++)
            {
                // itemKeys needs at least ITEM_MAX entries, or this indexing throws.
                this.labelItems[j].Text = ResourceMng.Instance.resMgr.GetString(itemKeys[j]);
            }
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// The restriction items of user 1 to 5, as SettingData holds them.
        /// </summary>
        private static bool[] getUserDisables(int user)
        {
            switch (user)
            {
                case 1: return SettingData.Instance.BIsUser1Disable;
                case 2: return SettingData.Instance.BIsUser2Disable;
                case 3: return SettingData.Instance.BIsUser3Disable;
                case 4: return SettingData.Instance.BIsUser4Disable;
                // The default branch handles 5 and any other number. The callers here pass only 1
                // to 5.
                default: return SettingData.Instance.BIsUser5Disable;
            }
        }

        private void setInfoGui()
        {
            int select = SettingData.Instance.SelectUser;
            // A stored value outside 0..NUM_MAX-1 falls back to the administrator so the radio
            // array is not indexed out of range.
            if (select < 0 || select >= USER.NUM_MAX)
            {
                select = USER.ADMIN_NUM;
            }
            this.radioButtonUsers[select].Checked = true;
            for (int i = 0; i < USER_COUNT; i++)
            {
                bool[] disables = getUserDisables(i + 1);
                for (int j = 0; j < USER.ITEM_MAX; j++)
                {
                    // A null or short stored list leaves the missing items unticked, that is,
                    // allowed.
                    this.checkBoxDisables[i, j].Checked = disables != null && j < disables.Length && disables[j];
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Radio buttons in one group box are mutually exclusive, so at most one matches.
            for (int i = 0; i < USER.NUM_MAX; i++)
            {
                if (this.radioButtonUsers[i].Checked)
                {
                    SettingData.Instance.SelectUser = i;
                }
            }
            for (int i = 0; i < USER_COUNT; i++)
            {
                // A settings file may hold a shorter list; the user's array gets its full size.
                bool[] disables = new bool[USER.ITEM_MAX];
                for (int j = 0; j < USER.ITEM_MAX; j++)
                {
                    disables[j] = this.checkBoxDisables[i, j].Checked;
                }
                // This maps row i to the setting of user i+1.
                switch (i + 1)
                {
                    case 1: SettingData.Instance.BIsUser1Disable = disables; break;
                    case 2: SettingData.Instance.BIsUser2Disable = disables; break;
                    case 3: SettingData.Instance.BIsUser3Disable = disables; break;
                    case 4: SettingData.Instance.BIsUser4Disable = disables; break;
                    default: SettingData.Instance.BIsUser5Disable = disables; break;
                }
            }

            // The title, the menus and the restriction the other windows read follow at once.
            if (FormsInfo.Instance.MainForm != null)
            {
                // Without a main window, the user state is still updated directly.
                FormsInfo.Instance.MainForm.updateUser();
            }
            else
            {
                UserManage.Instance.update();
            }
            // Set last, so everything is stored before the dialog closes.
            this.DialogResult = DialogResult.OK;
        }
    }
}
