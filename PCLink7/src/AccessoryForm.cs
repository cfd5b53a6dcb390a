using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Accessory (sensor and clamp) settings of the eight channels: an enable switch and one of
    /// the ACCESSORY choices each. Measuring keeps them in BIsAccessoryValids/SelectionAccessory,
    /// the import window (isImport) in BIsImportAccessoryValids/SelectionImportAccessory.
    /// MainForm.setAccessory applies them to the readings.
    /// </summary>
    public class AccessoryForm : Form
    {
        /// <summary>
        /// Accessory names in ACCESSORY index order.
        /// </summary>
        private static readonly string[] accessoryNames = {
            "T-300PC (\u00B0C)",
            "T-300PC (\u00B0F)",
            "CL-22AD (small)",
            "CL-22AD (large)",
            "CL-20D (20A)",
            "CL-20D (200A)",
            "CL-124/140",
        };

        private bool bIsImport;
        private GroupBox[] groupBoxes = new GroupBox[SettingData.DeviceMax];
        private CheckBox[] checkBoxes = new CheckBox[SettingData.DeviceMax];
        private ComboBox[] comboBoxes = new ComboBox[SettingData.DeviceMax];
        private Label labelComment;
        private Button buttonOk;
        private Button buttonCancel;

        public AccessoryForm(bool isImport)
        {
            this.bIsImport = isImport;
            InitializeComponent();
            setStrings();
            setSettingInfo();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                groupBoxes[i] = new GroupBox();
                groupBoxes[i].Location = new Point(10, 7 + 47 * i);
                groupBoxes[i].Size = new Size(295, 45);
                groupBoxes[i].Text = "CH" + (i + 1);

                checkBoxes[i] = new CheckBox();
                checkBoxes[i].Location = new Point(12, 19);
                checkBoxes[i].Size = new Size(80, 16);
                checkBoxes[i].CheckedChanged += new EventHandler(check_CheckedChanged);

                comboBoxes[i] = new ComboBox();
                comboBoxes[i].Location = new Point(100, 15);
                comboBoxes[i].Size = new Size(180, 20);
                comboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                comboBoxes[i].Items.AddRange(accessoryNames);
                comboBoxes[i].SelectedIndexChanged += new EventHandler(combo_Changed);
                comboBoxes[i].Enter += new EventHandler(combo_Changed);

                groupBoxes[i].Controls.Add(checkBoxes[i]);
                groupBoxes[i].Controls.Add(comboBoxes[i]);
                this.Controls.Add(groupBoxes[i]);
            }

            this.labelComment = new Label();
            this.labelComment.Location = new Point(12, 385);
            this.labelComment.Size = new Size(293, 80);

            this.buttonOk = new Button();
            this.buttonOk.Location = new Point(142, 470);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(buttonOk_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Location = new Point(230, 470);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
            this.Controls.Add(this.labelComment);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(317, 505);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "AccessoryForm";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Load += new EventHandler(AccessoryForm_Load);
            this.ResumeLayout(false);
        }

        private void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Accessory");
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                checkBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("Valid");
            }
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        private void setSettingInfo()
        {
            bool[] valids = bIsImport ? SettingData.Instance.BIsImportAccessoryValids : SettingData.Instance.BIsAccessoryValids;
            int[] selections = bIsImport ? SettingData.Instance.SelectionImportAccessory : SettingData.Instance.SelectionAccessory;
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                int selection = selections[i];
                // A stored index outside the ACCESSORY range falls back to the first entry, so
                // every combo always has a valid selection and OK never saves -1.
                comboBoxes[i].SelectedIndex = (selection >= 0 && selection < ACCESSORY.MAX_COUNT) ? selection : ACCESSORY.T_300PC_RANGE_C;
                checkBoxes[i].Checked = valids[i];
                // CheckedChanged fires only when Checked actually changes. A channel that stays
                // unticked would otherwise keep its combo enabled, so Enabled is set here
                // directly.
                comboBoxes[i].Enabled = valids[i];
            }
            labelComment.Text = "";
        }

        private void AccessoryForm_Load(object sender, EventArgs e)
        {
            // setWholeDisp runs before WholeLocation and WholeSize are read. For example, X 100,
            // width 800 and form width 330 give X = 100 + 235 = 335.
            FormsInfo.Instance.MainForm.setWholeDisp();
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
        }

        private void check_CheckedChanged(object sender, EventArgs e)
        {
            // Every check box belongs to checkBoxes, so i matches the channel of the combo it
            // controls.
            int i = Array.IndexOf(checkBoxes, sender);
            comboBoxes[i].Enabled = checkBoxes[i].Checked;
        }

        /// <summary>
        /// Shows the comments of the accessory chosen on the channel last touched.
        /// </summary>
        private void combo_Changed(object sender, EventArgs e)
        {
            string[] keys;
            switch (((ComboBox)sender).SelectedIndex)
            {
                case ACCESSORY.T_300PC_RANGE_C:
                case ACCESSORY.T_300PC_RANGE_F:
                    keys = new string[] { "T300PC_Comment1", "T300PC_Comment2", "T300PC_Comment3" };
                    break;
                case ACCESSORY.CL_22AD_RANGE_SMALL:
                case ACCESSORY.CL_22AD_RANGE_LARGE:
                    keys = new string[] { "CL22AD_CL33DC_Comment1", "CL22AD_CL33DC_Comment2", "CL22AD_CL33DC_Comment3" };
                    break;
                case ACCESSORY.CL_20D_RANGE_20A:
                case ACCESSORY.CL_20D_RANGE_200A:
                    keys = new string[] { "CL20D_Comment1", "CL20D_Comment2", "CL20D_Comment3" };
                    break;
                case ACCESSORY.CL124_140:
                    keys = new string[] { "CL124_CL140_Comment1", "CL124_CL140_Comment2" };
                    break;
                default:
                    // Reached when nothing is selected (index -1), which clears the comment label.
                    keys = new string[0];
                    break;
            }
            string comment = "";
            foreach (string key in keys)
            {
                comment += ResourceMng.Instance.resMgr.GetString(key) + "\n";
            }
            labelComment.Text = comment;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Only OK writes back, so Cancel or closing the window leaves both measuring and
            // import settings as they were.
            bool[] valids = bIsImport ? SettingData.Instance.BIsImportAccessoryValids : SettingData.Instance.BIsAccessoryValids;
            int[] selections = bIsImport ? SettingData.Instance.SelectionImportAccessory : SettingData.Instance.SelectionAccessory;
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                valids[i] = checkBoxes[i].Checked;
                // DropDownList permits no free text, and setSettingInfo always selects an entry,
                // so the saved index stays within ACCESSORY.MAX_COUNT.
                selections[i] = comboBoxes[i].SelectedIndex;
            }
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
