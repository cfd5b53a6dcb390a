using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Measure > Interval: the sampling interval as fastest (200 ms), seconds, minutes, hours or
    /// manual (one reading per press of the graph's manual button), stored in IntervalUnit 0-4
    /// and IntervalValue.
    /// </summary>
    public class IntervalForm : Form
    {
        private GroupBox groupBoxUnit;
        private RadioButton[] radioButtons = new RadioButton[5];
        private Label labelValue;
        private NumericUpDown numericUpDownValue;
        private Button buttonOk;
        private Button buttonCancel;

        public IntervalForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.labelValue = new System.Windows.Forms.Label();
            this.numericUpDownValue = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).BeginInit();
            this.groupBoxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxUnit: 高速 / 秒 / 分 / 時間 / マニュアル
            // 
            for (int i = 0; i < radioButtons.Length; i++)
            {
                radioButtons[i] = new System.Windows.Forms.RadioButton();
                radioButtons[i].Location = new System.Drawing.Point(16, 20 + i * 24);
                radioButtons[i].Name = "radioButton" + i;
                radioButtons[i].Size = new System.Drawing.Size(140, 20);
                radioButtons[i].CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
                this.groupBoxUnit.Controls.Add(radioButtons[i]);
            }
            this.groupBoxUnit.Location = new System.Drawing.Point(12, 12);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.Size = new System.Drawing.Size(170, 144);
            this.groupBoxUnit.TabStop = false;
            // 
            // labelValue
            // 
            this.labelValue.Location = new System.Drawing.Point(194, 20);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(150, 30);
            // 
            // numericUpDownValue
            // 
            this.numericUpDownValue.Location = new System.Drawing.Point(196, 54);
            this.numericUpDownValue.Maximum = new decimal(999);
            this.numericUpDownValue.Minimum = new decimal(1);
            this.numericUpDownValue.Name = "numericUpDownValue";
            this.numericUpDownValue.Size = new System.Drawing.Size(80, 19);
            this.numericUpDownValue.Value = new decimal(1);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(188, 168);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(270, 168);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            // 
            // IntervalForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 203);
            this.Controls.Add(this.groupBoxUnit);
            this.Controls.Add(this.labelValue);
            this.Controls.Add(this.numericUpDownValue);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IntervalForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.IntervalForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownValue)).EndInit();
            this.groupBoxUnit.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void IntervalForm_Load(object sender, EventArgs e)
        {
            setStrings();
            int unit = SettingData.Instance.IntervalUnit;
            // A stored unit outside 0 to 4 opens the dialog on the fastest interval, so one button
            // is always checked.
            radioButtons[(unit >= 0 && unit < radioButtons.Length) ? unit : 0].Checked = true;
            // Assigning a NumericUpDown a value outside Minimum to Maximum throws, so the stored
            // value is clamped to 1 to 999 first. A stored 0 shows as 1.
            numericUpDownValue.Value = Math.Max(numericUpDownValue.Minimum,
                Math.Min(numericUpDownValue.Maximum, SettingData.Instance.IntervalValue));
            updateValueEnable();
        }

        private void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Interval");
            groupBoxUnit.Text = ResourceMng.Instance.resMgr.GetString("IntervalUnit");
            labelValue.Text = ResourceMng.Instance.resMgr.GetString("IntervalValue");
            radioButtons[0].Text = ResourceMng.Instance.resMgr.GetString("Fast");
            radioButtons[1].Text = ResourceMng.Instance.resMgr.GetString("Sec");
            radioButtons[2].Text = ResourceMng.Instance.resMgr.GetString("Min");
            radioButtons[3].Text = ResourceMng.Instance.resMgr.GetString("Hour");
            radioButtons[4].Text = ResourceMng.Instance.resMgr.GetString("Manual");
            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        private int getSelectedUnit()
        {
            for (int i = 0; i < radioButtons.Length; i++)
            {
                if (radioButtons[i].Checked)
                {
                    return i;
                }
            }
            // With no button checked this reports 0, the fastest interval.
            return 0;
        }

        // 値は秒・分・時間のときだけ入力できる
        private void updateValueEnable()
        {
            int unit = getSelectedUnit();
            // Fastest and manual take no value, so the box is disabled for them.
            numericUpDownValue.Enabled = (unit >= 1 && unit <= 3);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            updateValueEnable();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            SettingData.Instance.IntervalUnit = getSelectedUnit();
            // The value is stored for every unit, including those where the box is disabled. The
            // box allows no decimal places and holds 1 to 999, so the cast loses nothing.
            SettingData.Instance.IntervalValue = (int)numericUpDownValue.Value;
            // The information window's settings show the interval; the graph shows the manual
            // button only for the manual interval.
            if (FormsInfo.Instance.InfoDispForm != null)
            {
                FormsInfo.Instance.InfoDispForm.dispInfo();
            }
            if (FormsInfo.Instance.GraphForm != null)
            {
                FormsInfo.Instance.GraphForm.updateManualButton();
            }
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
