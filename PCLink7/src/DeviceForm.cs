using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Device assignment (Measure > Device assignment, the OK of DetectedDeviceForm, a start with
    /// other meters than the settings name). One row per connected meter: model, serial number, the
    /// channel it measures on and whether it is used. OK refuses a channel given to two meters,
    /// otherwise rewrites SettingData.DeviceArray from the rows (slot k = row k, the other slots
    /// cleared) and refreshes the start button and the information window.
    /// </summary>
    public class DeviceForm : Form
    {
        private IContainer components = null;
        private Label labelModel;
        private Label labelSerial;
        private Label labelCh;
        private Label labelValid;
        private Label labelNone;
        private Button buttonOk;
        private Button buttonCancel;

        /// <summary>
        /// The connected meters shown, and the channel and use controls of their rows.
        /// </summary>
        private List<DeviceInfo> devices = new List<DeviceInfo>();
        private List<ComboBox> chCombos = new List<ComboBox>();
        private List<CheckBox> validChecks = new List<CheckBox>();

        public DeviceForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelModel = new Label();
            this.labelSerial = new Label();
            this.labelCh = new Label();
            this.labelValid = new Label();
            this.labelNone = new Label();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new Point(20, 12);
            this.labelModel.Name = "labelModel";
            this.labelModel.Text = "機種";
            // 
            // labelSerial
            // 
            this.labelSerial.AutoSize = true;
            this.labelSerial.Location = new Point(170, 12);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Text = "機器シリアルNo";
            // 
            // labelCh
            // 
            this.labelCh.AutoSize = true;
            this.labelCh.Location = new Point(280, 12);
            this.labelCh.Name = "labelCh";
            this.labelCh.Text = "チャンネル";
            // 
            // labelValid
            // 
            this.labelValid.AutoSize = true;
            this.labelValid.Location = new Point(370, 12);
            this.labelValid.Name = "labelValid";
            this.labelValid.Text = "有効";
            // 
            // labelNone
            // 
            this.labelNone.AutoSize = true;
            this.labelNone.Location = new Point(20, 40);
            this.labelNone.Name = "labelNone";
            this.labelNone.Text = "記録機器が見つかりません";
            this.labelNone.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(250, 70);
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
            this.buttonCancel.Location = new Point(338, 70);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // DeviceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(430, 105);
            this.Controls.Add(this.labelModel);
            this.Controls.Add(this.labelSerial);
            this.Controls.Add(this.labelCh);
            this.Controls.Add(this.labelValid);
            this.Controls.Add(this.labelNone);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Name = "DeviceForm";
            this.Text = "機器設定";
            this.Load += new EventHandler(this.DeviceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Centring reads this.Width and this.Height, so it must follow makeGui, which sizes the
        /// form to its rows.
        /// </summary>
        private void DeviceForm_Load(object sender, EventArgs e)
        {
            makeGui();
            setStrings();

            // Centred on the program's windows, like the other setting dialogs.
            FormsInfo.Instance.MainForm.setWholeDisp();
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.CancelButton = this.buttonCancel;
            this.AcceptButton = this.buttonOk;
        }

        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("SettingDevice");
            this.labelModel.Text = ResourceMng.Instance.resMgr.GetString("Model");
            this.labelSerial.Text = ResourceMng.Instance.resMgr.GetString("DetectedSerialNo");
            this.labelCh.Text = ResourceMng.Instance.resMgr.GetString("SelectCH");
            this.labelValid.Text = ResourceMng.Instance.resMgr.GetString("Valid");
            this.labelNone.Text = ResourceMng.Instance.resMgr.GetString("NotFoundDevice");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// One row per connected meter (the first SettingData.DeviceMax entries of UiDevInfo). A
        /// meter already in the settings shows its channel and use; a new one gets the lowest
        /// channel no other row has and is switched on.
        /// </summary>
        private void makeGui()
        {
            // Indexed by row, and a row never exceeds the UiDevInfo index it came from, so
            // DeviceMax entries suffice.
            int[] chs = new int[SettingData.DeviceMax];
            bool[] valids = new bool[SettingData.DeviceMax];
            bool[] bIsUsed = new bool[SYS_DEF.CH_MAX];
            // The entries are copied under the device lock, so the rows keep what was read here
            // even if another thread re-adopts an entry.
            lock (DeviceInfoMng.Instance.getDeviceAccessObject())
            {
                for (int i = 0; i < SettingData.DeviceMax; i++)
                {
                    DeviceInfo info = DeviceInfoMng.Instance.UiDevInfo[i];
                    if (info.serialNumber <= 0)
                    {
                        continue;
                    }
                    DeviceInfo copy = new DeviceInfo();
                    info.copy(copy);
                    int row = devices.Count;
                    devices.Add(copy);
                    // -1 means no channel yet; the second pass fills it. A new meter starts
                    // switched on.
                    chs[row] = -1;
                    valids[row] = true;
                    foreach (DeviceChInfo setting in SettingData.Instance.DeviceArray)
                    {
                        // A saved channel an earlier row already holds is not given twice; that
                        // meter falls through to a free channel.
                        if (setting.serialNumber == copy.serialNumber
                            && setting.chNumber >= 0 && setting.chNumber < SYS_DEF.CH_MAX && !bIsUsed[setting.chNumber])
                        {
                            chs[row] = setting.chNumber;
                            valids[row] = setting.bIsValid;
                            bIsUsed[setting.chNumber] = true;
                            break;
                        }
                    }
                }
            }
            // Runs after every saved channel is marked. Example: row A new, row B saved on CH1, so
            // A gets CH2, not CH1.
            for (int row = 0; row < devices.Count; row++)
            {
                // Stops at the first free channel. When all CH_MAX are taken the row stays -1 and
                // its combo shows no selection.
                for (int ch = 0; chs[row] < 0 && ch < SYS_DEF.CH_MAX; ch++)
                {
                    if (!bIsUsed[ch])
                    {
                        chs[row] = ch;
                        bIsUsed[ch] = true;
                    }
                }
                addRow(row, devices[row], chs[row], valids[row]);
            }

            this.labelNone.Visible = (devices.Count == 0);
            // With no meters, one row of space is left for labelNone.
            this.buttonOk.Top = rowTop(Math.Max(devices.Count, 1)) + 8;
            this.buttonCancel.Top = this.buttonOk.Top;
            // Example: if labelModel.Bottom is 24 and buttonOk is 23 high, three rows put the
            // buttons at 24+10+3*26+8 = 120 and the client height at 155.
            this.ClientSize = new Size(this.ClientSize.Width, this.buttonOk.Bottom + 12);
        }

        /// <summary>
        /// Top of a row, from the headings as the form has scaled them to its font.
        /// </summary>
        private int rowTop(int row)
        {
            return this.labelModel.Bottom + 10 + row * (this.buttonOk.Height + 3);
        }

        /// <summary>
        /// The row's controls stand under the column headings.
        /// </summary>
        private void addRow(int row, DeviceInfo info, int ch, bool bIsValid)
        {
            int y = rowTop(row);

            Label model = new Label();
            model.AutoSize = true;
            model.Location = new Point(this.labelModel.Left, y + 4);
            model.Name = "labelModel" + row;
            model.Text = info.dmmModel;

            Label serial = new Label();
            serial.AutoSize = true;
            serial.Location = new Point(this.labelSerial.Left, y + 4);
            serial.Name = "labelSerial" + row;
            serial.Text = info.serialNumber.ToString(info.getPrintFormat());

            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(this.labelCh.Left, y);
            combo.Name = "comboBoxCh" + row;
            combo.Size = new Size(70, 20);
            // Tab goes combo then check box, row by row, and stays before OK (100) and Cancel
            // (101) while there are fewer than 50 rows.
            combo.TabIndex = row * 2;
            for (int i = 0; i < SYS_DEF.CH_MAX; i++)
            {
                // Item index is the channel number from 0, shown from 1: index 0 is CH1.
                combo.Items.Add("CH" + (i + 1).ToString());
            }
            combo.SelectedIndex = ch;

            CheckBox check = new CheckBox();
            check.AutoSize = true;
            check.Location = new Point(this.labelValid.Left + 5, y + 3);
            check.Name = "checkBoxValid" + row;
            check.Checked = bIsValid;
            check.TabIndex = row * 2 + 1;

            this.Controls.Add(model);
            this.Controls.Add(serial);
            this.Controls.Add(combo);
            this.Controls.Add(check);
            chCombos.Add(combo);
            validChecks.Add(check);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Each channel is measured by one meter only.
            for (int i = 0; i < chCombos.Count; i++)
            {
                for (int j = i + 1; j < chCombos.Count; j++)
                {
                    // Every pair is compared, switched-off rows included. On a clash nothing is
                    // written and the dialog stays open.
                    if (chCombos[i].SelectedIndex == chCombos[j].SelectedIndex)
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ChIsRepeatedChMustIsDiffrentFromOne"), "PCLink7",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            // Clearing first leaves no old meter in the slots past the last row.
            SettingData.Instance.clearDeviceInfo();
            for (int row = 0; row < devices.Count; row++)
            {
                Accessor.DeviceSerialNum.Instance[row] = devices[row].serialNumber;
                Accessor.DeviceChNumber.Instance[row] = chCombos[row].SelectedIndex;
                Accessor.DeviceDmmModel.Instance[row] = devices[row].dmmModel;
                Accessor.DeviceIsValid.Instance[row] = validChecks[row].Checked;
            }

            // Refreshed after the writes, so both show the new assignment.
            FormsInfo.Instance.MainForm.updateMeasGui();
            FormsInfo.Instance.InfoDispForm.dispInfo();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
