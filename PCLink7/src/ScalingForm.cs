using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Scaling settings of the eight channels. Each channel has an enable switch, a mode (range:
    /// the reading's digits with the chosen decimal point, or points: linearized through the
    /// channel's eleven points edited in LinearizeForm), a unit and a decimal point position.
    /// The values reach SettingData only on OK; LinearizeForm writes its own settings itself and
    /// calls setLinearValue back.
    /// </summary>
    public class ScalingForm : Form
    {
        private GroupBox[] groupBoxes = new GroupBox[SettingData.DeviceMax];
        private CheckBox[] checkBoxes = new CheckBox[SettingData.DeviceMax];
        private RadioButton[] rangeButtons = new RadioButton[SettingData.DeviceMax];
        private RadioButton[] pointButtons = new RadioButton[SettingData.DeviceMax];
        private Button[] linearizeButtons = new Button[SettingData.DeviceMax];
        private Label[] linearizeLabels = new Label[SettingData.DeviceMax];
        private Label[] unitLabels = new Label[SettingData.DeviceMax];
        private TextBox[] unitTexts = new TextBox[SettingData.DeviceMax];
        private Label[] pointLabels = new Label[SettingData.DeviceMax];
        private ComboBox[] pointCombos = new ComboBox[SettingData.DeviceMax];
        private Button buttonOk;
        private Button buttonCancel;

        public ScalingForm()
        {
            // setStrings and setSettingInfo need the controls InitializeComponent creates, so this
            // order is fixed.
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
                groupBoxes[i].Location = new Point(10, 7 + 52 * i);
                groupBoxes[i].Size = new Size(725, 48);
                groupBoxes[i].Text = "CH" + (i + 1);

                checkBoxes[i] = new CheckBox();
                checkBoxes[i].Location = new Point(12, 20);
                checkBoxes[i].Size = new Size(70, 18);
                checkBoxes[i].Click += new EventHandler(check_Click);
                checkBoxes[i].CheckedChanged += new EventHandler(check_CheckedChanged);

                // Each channel's radio buttons sit in their own panel so that they are exclusive
                // per channel only.
                Panel panel = new Panel();
                panel.Location = new Point(85, 14);
                panel.Size = new Size(235, 28);
                rangeButtons[i] = new RadioButton();
                rangeButtons[i].Location = new Point(0, 5);
                rangeButtons[i].Size = new Size(115, 18);
                rangeButtons[i].CheckedChanged += new EventHandler(mode_CheckedChanged);
                pointButtons[i] = new RadioButton();
                pointButtons[i].Location = new Point(120, 5);
                pointButtons[i].Size = new Size(110, 18);
                panel.Controls.Add(rangeButtons[i]);
                panel.Controls.Add(pointButtons[i]);

                linearizeButtons[i] = new Button();
                linearizeButtons[i].Location = new Point(325, 16);
                linearizeButtons[i].Size = new Size(155, 23);
                linearizeButtons[i].Click += new EventHandler(linearize_Click);

                linearizeLabels[i] = new Label();
                linearizeLabels[i].Location = new Point(485, 20);
                linearizeLabels[i].Size = new Size(70, 18);

                unitLabels[i] = new Label();
                unitLabels[i].Location = new Point(560, 20);
                unitLabels[i].Size = new Size(35, 18);
                unitTexts[i] = new TextBox();
                unitTexts[i].Location = new Point(595, 17);
                unitTexts[i].Size = new Size(45, 19);
                unitTexts[i].MaxLength = 8;

                pointLabels[i] = new Label();
                pointLabels[i].Location = new Point(650, 8);
                pointLabels[i].Size = new Size(70, 12);
                pointCombos[i] = new ComboBox();
                pointCombos[i].Location = new Point(650, 21);
                pointCombos[i].Size = new Size(68, 20);
                pointCombos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                // Item k puts the point after k + 1 digits; the last item (SCALING.POINT_NONE)
                // leaves the digits without a point.
                for (int k = 0; k < SCALING.POINT_NONE; k++)
                {
                    pointCombos[i].Items.Add(new string('0', k + 1) + "." + new string('0', LINEARIZE.MAX_DIGIT - k - 1));
                }
                pointCombos[i].Items.Add(new string('0', LINEARIZE.MAX_DIGIT));

                groupBoxes[i].Controls.Add(checkBoxes[i]);
                groupBoxes[i].Controls.Add(panel);
                groupBoxes[i].Controls.Add(linearizeButtons[i]);
                groupBoxes[i].Controls.Add(linearizeLabels[i]);
                groupBoxes[i].Controls.Add(unitLabels[i]);
                groupBoxes[i].Controls.Add(unitTexts[i]);
                groupBoxes[i].Controls.Add(pointLabels[i]);
                groupBoxes[i].Controls.Add(pointCombos[i]);
                this.Controls.Add(groupBoxes[i]);
            }

            this.buttonOk = new Button();
            this.buttonOk.Location = new Point(575, 428);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new EventHandler(buttonOk_Click);
            this.buttonCancel = new Button();
            this.buttonCancel.Location = new Point(660, 428);
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.Click += new EventHandler(buttonCancel_Click);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(745, 462);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Name = "ScalingForm";
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.Load += new EventHandler(ScalingForm_Load);
            this.ResumeLayout(false);
        }

        private void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Scaling");
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                checkBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("Valid");
                rangeButtons[i].Text = ResourceMng.Instance.resMgr.GetString("SecRange");
                pointButtons[i].Text = ResourceMng.Instance.resMgr.GetString("Linearize");
                linearizeButtons[i].Text = ResourceMng.Instance.resMgr.GetString("SetLinearlize");
                unitLabels[i].Text = ResourceMng.Instance.resMgr.GetString("Unit");
                pointLabels[i].Text = ResourceMng.Instance.resMgr.GetString("DPPosition");
            }
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        private void setSettingInfo()
        {
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                // Setting Checked here raises CheckedChanged but not Click, so loading a channel
                // that already has relative on shows no warning.
                checkBoxes[i].Checked = SettingData.Instance.ScalingValids[i];
                if (SettingData.Instance.ScalingSelections[i] == SettingData.ScalingSelection.POINTS)
                {
                    pointButtons[i].Checked = true;
                }
                else
                {
                    rangeButtons[i].Checked = true;
                }
                // A unit never stored shows LINEARIZE.UNIT.
                unitTexts[i].Text = SettingData.Instance.ScalingUnits[i] ?? LINEARIZE.UNIT;
                int point = SettingData.Instance.ScalingPoints[i];
                // A stored index outside 0 to POINT_NONE shows as no decimal point.
                pointCombos[i].SelectedIndex = (point >= 0 && point <= SCALING.POINT_NONE) ? point : SCALING.POINT_NONE;
                updateEnabled(i);
            }
            setLinearValue();
        }

        private void ScalingForm_Load(object sender, EventArgs e)
        {
            FormsInfo.Instance.MainForm.setWholeDisp();
            // Centres the form on the area from WholeLocation and WholeSize, refreshed by
            // setWholeDisp just before.
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
        }

        /// <summary>
        /// Shows each channel's linearizing range as LinearizeForm left it in SettingData.
        /// </summary>
        public void setLinearValue()
        {
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                int up = SettingData.Instance.UpLinearizeValue[i];
                int low = SettingData.Instance.LowLinearizeValue[i];
                // Both limits zero counts as no range set and leaves the label empty; low 0 and up
                // 100 shows "0 - 100".
                linearizeLabels[i].Text = (up != 0 || low != 0) ? low + " - " + up : "";
            }
        }

        private void updateEnabled(int i)
        {
            bool valid = checkBoxes[i].Checked;
            rangeButtons[i].Enabled = valid;
            pointButtons[i].Enabled = valid;
            // The linearize button needs the channel enabled and points mode chosen.
            linearizeButtons[i].Enabled = valid && pointButtons[i].Checked;
            unitTexts[i].Enabled = valid;
            pointCombos[i].Enabled = valid;
        }

        private int indexOf(Control[] controls, object sender)
        {
            return Array.IndexOf(controls, sender);
        }

        /// <summary>
        /// Handled on Click rather than CheckedChanged, so only the user's own toggle asks; Checked
        /// already holds the new state here.
        /// </summary>
        private void check_Click(object sender, EventArgs e)
        {
            int i = indexOf(checkBoxes, sender);
            // Scaling and relative are exclusive per channel, as RelativeForm keeps them from its
            // side: OK turns relative off at once, Cancel leaves scaling off.
            if (checkBoxes[i].Checked && SettingData.Instance.RelativeValids[i])
            {
                String warning = ResourceMng.Instance.resMgr.GetString("ScalingWarning1");
                String comment = ResourceMng.Instance.resMgr.GetString("ScalingWarning2");
                if (MessageBox.Show("CH" + (i + 1) + warning + "\n" + comment, "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    SettingData.Instance.RelativeValids[i] = false;
                    FormsInfo.Instance.InfoDispForm.dispInfo();
                    FormsInfo.Instance.GraphForm.setTitle();
                }
                else
                {
                    // Unchecking raises CheckedChanged, which disables the channel's controls
                    // again.
                    checkBoxes[i].Checked = false;
                }
            }
        }

        private void check_CheckedChanged(object sender, EventArgs e)
        {
            updateEnabled(indexOf(checkBoxes, sender));
        }

        private void mode_CheckedChanged(object sender, EventArgs e)
        {
            // Only the range buttons are hooked: the pair is exclusive, so switching either way
            // changes the range button's state.
            updateEnabled(indexOf(rangeButtons, sender));
        }

        private void linearize_Click(object sender, EventArgs e)
        {
            // The form passes itself so LinearizeForm can refresh the range labels through
            // setLinearValue.
            LinearizeForm frm = new LinearizeForm(indexOf(linearizeButtons, sender), this);
            frm.ShowDialog();
            frm.Dispose();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // All channels are checked before any is stored, so a failed check leaves SettingData
            // untouched and the form open.
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                // Disabled channels skip the checks, but the second loop still stores their mode,
                // unit and point.
                if (!checkBoxes[i].Checked)
                {
                    continue;
                }
                if (unitTexts[i].Text.Trim().Length == 0)
                {
                    MessageBox.Show("CH" + (i + 1) + ResourceMng.Instance.resMgr.GetString("UnitIsNotSet"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // start() builds the reference points from this range, so points mode needs a set
                // range (LinearizeForm keeps max above min).
                if (pointButtons[i].Checked
                    && SettingData.Instance.UpLinearizeValue[i] <= SettingData.Instance.LowLinearizeValue[i])
                {
                    MessageBox.Show("CH" + (i + 1) + ResourceMng.Instance.resMgr.GetString("LinearizeIsNotSet"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                SettingData.Instance.ScalingValids[i] = checkBoxes[i].Checked;
                SettingData.Instance.ScalingSelections[i] = pointButtons[i].Checked ? SettingData.ScalingSelection.POINTS : SCALING.UNIT_POINT;
                SettingData.Instance.ScalingUnits[i] = unitTexts[i].Text.Trim();
                // Stored as the combo index, the same scale setSettingInfo reads back.
                SettingData.Instance.ScalingPoints[i] = pointCombos[i].SelectedIndex;
            }

            // 情報ウインドウ値更新
            FormsInfo.Instance.InfoDispForm.dispInfo();
            // グラフフォーム更新
            FormsInfo.Instance.GraphForm.setTitle();

            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
