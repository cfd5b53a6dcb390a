/*
 * Tells the user which newly connected USB devices were found, or waits for configured devices to
 * come back, and offers to open the device assignment dialog. setDeviceInfo must run before the
 * form is shown, because the Load handler reads the flag and serial list it fills. Load then picks
 * one of three layouts: new devices listed, no device found, or a waiting view with a spinner. In
 * the waiting view, a once-a-second timer polls the configured devices and either closes the form
 * or switches to the not-found layout. OK opens a DeviceForm modally, then closes this form the
 * same way Cancel does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

namespace PCLink7 {
    public class DetectedDeviceForm : Form {

        /// <summary>
        /// Number of timer ticks with a configured device still missing that is tolerated; the
        /// not-found message appears on the tick after the count passes it.
        /// </summary>
        private const int CNT_MAX = 10;

        /// <summary>
        /// Width and height taken off the form and off the button positions for the waiting view
        /// and the later not-found view.
        /// </summary>
        private const int WIDTH_ADJ = 100;
        private const int HEIGHT_ADJ = 30;

        private IContainer components;
        private Button buttonCancel;
        private Button buttonOk;
        private Label label3;
        private Label label1;
        private Timer timer;
        private PictureBox pictureBox1;

        private MainForm mainFrm;
        private DeviceChInfo[] preDevice;
        private DeviceInfo[] curDevice;
        /// <summary>
        /// Chooses the Load layout: true lists new serial numbers; false shows either the not-found
        /// or the waiting view.
        /// </summary>
        private bool bIsAdded;
        /// <summary>
        /// Counts ticks where a configured device was still missing; nothing here sets it back to
        /// zero.
        /// </summary>
        private int timerCount;
        /// <summary>
        /// Button positions as designed, saved on Load before any shifting, so the timer can place
        /// the buttons from a fixed base.
        /// </summary>
        private Point okLocation;
        private Point cancelLocation;

        private static DetectedDeviceForm _instance = null;

        /// <summary>
        /// Returns the shared form, creating a new one when none exists yet or the last one was
        /// disposed, since closing the form also disposes it.
        /// </summary>
        public static DetectedDeviceForm Instance {
            get {
                if (_instance == null || _instance.IsDisposed) {
                    _instance = new DetectedDeviceForm();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Formatted serial numbers present in the current device list but not in the previous one,
        /// in current-list order.
        /// </summary>
        private List<string> detectedSerialNumber = new List<string>();

        //========================================================================
        // 生成制御

        public DetectedDeviceForm() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DetectedDeviceForm));
            this.buttonCancel = new Button();
            this.buttonOk = new Button();
            this.label3 = new Label();
            this.label1 = new Label();
            this.timer = new Timer(this.components);
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(269, 83);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 35;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(181, 83);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 34;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 52);
            this.label3.Name = "label3";
            this.label3.Size = new Size(234, 12);
            this.label3.TabIndex = 33;
            this.label3.Text = "このデバイスにCH番号と機種を割り付けますか？";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 16);
            this.label1.Name = "label1";
            this.label1.Size = new Size(298, 12);
            this.label1.TabIndex = 32;
            this.label1.Text = "シリアル番号：00001のDMM用USBデバイスが検出されました。";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = PCLink7.Properties.Resources.ajax_loader_2;
            this.pictureBox1.Location = new Point(51, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(66, 38);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            // 
            // DetectedDeviceForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(356, 118);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DetectedDeviceForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "USBデバイスの検出";
            this.TopMost = true;
            this.Load += new EventHandler(this.detectedDeviceForm_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        //========================================================================
        // formイベント

        private void detectedDeviceForm_Load(object sender, EventArgs e) {
            // Called before FormsInfo's WholeLocation and WholeSize are used to centre this form
            // over that area.
            FormsInfo.Instance.MainForm.setWholeDisp();

            // 表示位置
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // 各メッセージの表示
            setStrings();

            okLocation = this.buttonOk.Location;
            cancelLocation = this.buttonCancel.Location;

            // USBデバイスが見つかった場合
            if (bIsAdded) {
                string serialNum = null;
                string serialNum_2 = null;

                Label label1 = new Label();
                Label label2 = new Label();

                bool isFirest = true;

                // The first four serials go on one line and the rest on a second line; for
                // example, six serials A to F give "A, B, C, D" and "E, F".
                for (int i = 0; i < this.detectedSerialNumber.Count; i++) {
                    if (i < 4) {
                        if (!isFirest) {
                            serialNum += ", ";
                        }
                        serialNum += this.detectedSerialNumber[i];
                        isFirest = false;
                    } else {
                        // Index 4 starts the second line, so it gets no leading separator.
                        if (i != 4) {
                            serialNum_2 += ", ";
                        }
                        serialNum_2 += this.detectedSerialNumber[i];
                    }
                }

                this.label1.Text = ResourceMng.Instance.resMgr.GetString("DetectedNewDevice");

                label1.AutoSize = true;
                label1.Text = serialNum;
                label1.Location = new Point(38, 35);
                this.Controls.Add(label1);

                // シリアル表記が2行になる場合
                if (this.detectedSerialNumber.Count > 4) {

                    // Grows the form by one label height and pushes the controls below the serial
                    // lines down by the same amount, so the second line fits.
                    this.Height += label1.Height;

                    label2.AutoSize = true;
                    label2.Text = serialNum_2;
                    label2.Location = new Point(38, 35 + label1.Height);
                    this.Controls.Add(label2);

                    this.label3.Location = new Point(this.label3.Location.X, this.label3.Location.Y + label1.Height);
                    this.pictureBox1.Location = new Point(this.pictureBox1.Location.X, this.pictureBox1.Location.Y + label1.Height);
                    this.buttonOk.Location = new Point(this.buttonOk.Location.X, this.buttonOk.Location.Y + label1.Height);
                    this.buttonCancel.Location = new Point(this.buttonCancel.Location.X, this.buttonCancel.Location.Y + label1.Height);
                }

                // A plural or singular prompt is chosen from the number of new serials.
                if (this.detectedSerialNumber.Count > 1) {
                    this.label3.Text = ResourceMng.Instance.resMgr.GetString("DoSetDevices");
                } else {
                    this.label3.Text = ResourceMng.Instance.resMgr.GetString("DoSetDevice");
                }
                // USBデバイスが見つからない
            } else {

                // 計測中以外
                if (MeasureState.Instance.State != 0) {
                    // State not zero: shows the not-found text straight away, with OK left
                    // visible.
                    this.label1.Text = ResourceMng.Instance.resMgr.GetString("NotFoundDevice") + "\n" + ResourceMng.Instance.resMgr.GetString("DoResetDevice");
                    this.label3.Visible = false;
                
                // 計測中
                } else {
                    // State zero: shows a waiting message with the spinner, hides OK and polls
                    // with the timer.
                    this.label1.Text = ResourceMng.Instance.resMgr.GetString("FindingDevices") + "\n" + ResourceMng.Instance.resMgr.GetString("JustMoment");
                    this.label3.Visible = false;
                    this.buttonOk.Visible = false;

                    // Shrinks the form by 100 by 30 and moves Cancel from (269, 83) to (169, 53);
                    // the spinner moves up only 25, from y 72 to 47.
                    this.Size = new Size(this.Width - WIDTH_ADJ, this.Height - HEIGHT_ADJ);
                    this.buttonCancel.Location = new Point(this.buttonCancel.Location.X - WIDTH_ADJ, this.buttonCancel.Location.Y - HEIGHT_ADJ);
                    this.pictureBox1.Location = new Point(this.pictureBox1.Location.X, this.pictureBox1.Location.Y - HEIGHT_ADJ+5);

                    this.timer.Start();
                }
            }
            // Esc triggers Cancel and Enter triggers OK, even when OK is hidden in the waiting
            // view.
            this.CancelButton = this.buttonCancel;
            this.AcceptButton = this.buttonOk;
        }

        //========================================================================
        // 内部イベント

        private void buttonOk_Click(object sender, EventArgs e) {

            // 表示済みのWindowを閉じる
            foreach (Form f in Application.OpenForms) {
                // Only the first open form named DeviceForm is closed before a new one is opened.
                if (f.Name == "DeviceForm") {
                    f.Close();
                    f.Dispose();
                    break;
                }
            }

            // ダイアログを表す
            DeviceForm form = new DeviceForm();
            // Blocks until the assignment dialog is closed; only then does this form close itself.
            form.ShowDialog();
            form.Close();
            form.Dispose();

            // Closes and disposes this form, so a later Instance call builds a new one.
            buttonCancel_Click(sender, e);
            FormsInfo.Instance.GraphForm.Focus();
        }

        private void buttonCancel_Click(object sender, EventArgs e) {
            this.Close();
            this.Dispose();
        }

        //========================================================================
        // パブリック関数

        public void setDeviceInfo(DeviceChInfo[] pre, DeviceInfo[] cur, MainForm frm, bool bIsAdd) {
            this.preDevice = pre;
            this.curDevice = cur;
            this.mainFrm = frm;
            this.bIsAdded = bIsAdd;
            // Clearing first keeps serials from an earlier call from being listed again.
            this.detectedSerialNumber.Clear();

            // A device counts as new when no previous entry has the same serial number.
            for (int i = 0; i < cur.Length; i++) {
                bool isDetect = false;

                for (int j = 0; j < pre.Length; j++) {
                    if (cur[i].serialNumber == pre[j].serialNumber) {
                        isDetect = true;
                        break;
                    }
                }

                if (!isDetect) {
                    // Stores the serial as text, using the format the device itself supplies.
                    this.detectedSerialNumber.Add(cur[i].serialNumber.ToString(cur[i].getPrintFormat()));
                }
            }
        }

        //========================================================================
        // プライベート関数

        public void setStrings() {
            this.Text = ResourceMng.Instance.resMgr.GetString("DetectedDeviceFormText");

            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// Finds whether any configured slot, among the first eight with a serial number above
        /// zero, has no match among the first eight UI device entries.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {

            // 既存USBデバイスの確認
            bool isFind = false;
            for (int settingDevNum = 0; settingDevNum < 8; settingDevNum++) {
                if (SettingData.Instance.DeviceArray[settingDevNum].serialNumber > 0) {

                    bool isSearch = false;
                    for (int uiDeviceNum = 0; uiDeviceNum < 8; uiDeviceNum++) {
                        if (DeviceInfoMng.Instance.UiDevInfo[uiDeviceNum].serialNumber == SettingData.Instance.DeviceArray[settingDevNum].serialNumber) {
                            isSearch = true;
                            break;
                        }
                    }

                    if (!isSearch) {
                        isFind = true;
                        break;
                    }
                }
            }

            // 見つからない場合
            if (isFind) {
                this.timerCount++;
                // With a 1000 ms interval and CNT_MAX at 10, the not-found view appears on the
                // 11th tick that still finds a device missing.
                if (this.timerCount > CNT_MAX) {
                    this.label1.Text = ResourceMng.Instance.resMgr.GetString("NotFoundDevice") + "\n" + ResourceMng.Instance.resMgr.GetString("DoResetDevice");
                    this.label3.Visible = false;
                    this.pictureBox1.Visible = false;
                    this.buttonOk.Visible = true;
                    // Places OK from its saved position, (181, 83), at (81, 53), next to Cancel at
                    // (169, 53).
                    this.buttonOk.Location = new Point(okLocation.X - WIDTH_ADJ, okLocation.Y - HEIGHT_ADJ);
                    this.buttonCancel.Location = new Point(cancelLocation.X - WIDTH_ADJ, cancelLocation.Y - HEIGHT_ADJ);
                    this.buttonOk.Select();

                    this.timer.Stop();
                }

                // 見つかった場合
            } else {
                // Every configured device is present again, so the form stops polling and closes
                // itself.
                this.timer.Stop();
                this.Close();
                this.Dispose();
            }
        }
    }
}
