/*
 * Dialog that shows and edits the options held in the SettingData singleton. On Load it centres
 * itself over the area computed by the main form's setWholeDisp. It then fills the controls from
 * SettingData, sets localised texts through ResourceMng and remembers the current screen-size
 * setting. OK writes every control back to SettingData and, only if the screen size changed,
 * updates the screen size and reloads four forms. It then refreshes the info display and closes
 * and disposes the dialog. Cancel closes and disposes it without writing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    public class OptionForm : Form
    {
        /// <summary>
        /// GuiImageSize as it was when the form loaded; buttonOk_Click compares against it to
        /// decide whether the screens must be reloaded.
        /// </summary>
        private int preGuiSize;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxGeneral;
        private CheckBox checkBoxStop;
        private Label labelInterpolation;
        private GroupBox groupBoxScreenSize;
        private RadioButton radioButtonAutoSelect;
        private RadioButton radioButton1280x1024;
        private RadioButton radioButton1024x768;
        private RadioButton radioButton800x600;
        private GroupBox groupBoxSave;
        private CheckBox checkBoxLimit65000;
        private CheckBox checkBoxBackup;
        private Button buttonCancel;
        private Button buttonOk;
        private GroupBox groupBoxMethod;
        private RadioButton radioButtonUnion;
        private RadioButton radioButtonNormal;
        private RadioButton radioButtonInterpolation;
        private GroupBox groupBoxChar;
        private Label labelMeasFile;
        private ComboBox comboBoxMail;
        private Label labelMail;
        private ComboBox comboBoxMeas;
        private CheckBox checkBoxExcel;

        public OptionForm() : base()
        {
            //
            // 必要なコンストラクタ呼び出し
            //
            InitializeComponent();
        }

        private void OptionForm_Load(object sender, EventArgs e)
        {
            // setWholeDisp is called first so WholeLocation and WholeSize are current before
            // centring. For example, with WholeLocation.X 100, WholeSize.Width 1024 and a form
            // width of 440, X = 100 + (1024 - 440) / 2 = 392.
            FormsInfo.Instance.MainForm.setWholeDisp();
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            // A fixed border with no maximize or minimize button keeps the dialog at its designed
            // size.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            buildGuiControls();
            setStrings();
            // The snapshot is taken after the controls are filled and before any edit, so OK can
            // detect a change to the screen size.
            preGuiSize = SettingData.Instance.GuiImageSize;

            // Enter runs buttonOk_Click and Escape runs buttonCancel_Click.
            this.CancelButton = this.buttonCancel;
            this.AcceptButton = this.buttonOk;
        }

        /// <summary>
        /// 表示を現在言語に合わせる。
        /// </summary>
        public void setStrings()
        {
            // Every text is looked up by resource key. The OK button and the four resolution
            // labels other than AutoSelect keep their designer texts.
            this.Text = ResourceMng.Instance.resMgr.GetString("Option");

            groupBoxGeneral.Text = ResourceMng.Instance.resMgr.GetString("General");
            this.checkBoxStop.Text = ResourceMng.Instance.resMgr.GetString("StopAllCh");
            this.groupBoxMethod.Text = ResourceMng.Instance.resMgr.GetString("MultiChMethod");
            this.radioButtonNormal.Text = ResourceMng.Instance.resMgr.GetString("NotAdjust");
            this.radioButtonUnion.Text = ResourceMng.Instance.resMgr.GetString("FitLongTermCh");
            this.radioButtonInterpolation.Text = ResourceMng.Instance.resMgr.GetString("InterpolationLongTermCh");
            this.labelInterpolation.Text = ResourceMng.Instance.resMgr.GetString("InterpolationForExample");
            this.groupBoxScreenSize.Text = ResourceMng.Instance.resMgr.GetString("ScreenSize");
            this.radioButtonAutoSelect.Text = ResourceMng.Instance.resMgr.GetString("AutoSelect");

            this.groupBoxSave.Text = ResourceMng.Instance.resMgr.GetString("Save");
            this.checkBoxBackup.Text = ResourceMng.Instance.resMgr.GetString("BackupData");
            this.checkBoxLimit65000.Text = ResourceMng.Instance.resMgr.GetString("Restrict65000Lines");

            this.labelMeasFile.Text = ResourceMng.Instance.resMgr.GetString("MeasureFile");
            this.labelMail.Text = ResourceMng.Instance.resMgr.GetString("Mail");
            this.groupBoxChar.Text = ResourceMng.Instance.resMgr.GetString("CharacterForm");
            this.checkBoxExcel.Text = ResourceMng.Instance.resMgr.GetString("ExcelOut");

            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// 設定ファイルの現在値に合わせて、GUIの表示を行う。
        /// </summary>
        private void buildGuiControls()
        {
            checkBoxStop.Checked = SettingData.Instance.BIsAllStop;

            int multiChMethod = SettingData.Instance.MultiChMethod;
            // A value outside 0–2 leaves no radio button checked, and buttonOk_Click then stores 2
            // through its final else.
            switch (multiChMethod)
            {
                case 0:
                    radioButtonNormal.Checked = true;
                    break;
                case 1:
                    radioButtonInterpolation.Checked = true;
                    break;
                case 2:
                    radioButtonUnion.Checked = true;
                    break;
            }
            // A value outside 0–3 leaves no size checked, and OK then saves 3.
            switch (SettingData.Instance.GuiImageSize)
            {
                case 0:
                    radioButton800x600.Checked = true;
                    break;
                case 1:
                    radioButton1024x768.Checked = true;
                    break;
                case 2:
                    radioButton1280x1024.Checked = true;
                    break;
                case 3:
                    radioButtonAutoSelect.Checked = true;
                    break;
            }
            checkBoxBackup.Checked = SettingData.Instance.BIsBackupData;
            // Any limit other than exactly 65000 shows as unchecked, and pressing OK then stores
            // 1040000.
            checkBoxLimit65000.Checked = SettingData.Instance.MaxDataLinesNum == 65000;

            checkBoxExcel.Checked = SettingData.Instance.BIsExcelOut;

            // An unknown encoding name selects index 0 (ASCII).
            comboBoxMeas.SelectedIndex = getStringCodeIndex(SettingData.Instance.MeasureStringFormat);
            comboBoxMail.SelectedIndex = getStringCodeIndex(SettingData.Instance.MailStringFormat);
        }

        /// <summary>
        /// Maps a stored encoding name to its combo index, in the item order ASCII, UTF8, UTF16,
        /// SHIFT_JIS, JIS. Matching is exact and case-sensitive, so "UTF-8" falls through to 0.
        /// This is the inverse of getStringCodeText.
        /// </summary>
        private int getStringCodeIndex(string code)
        {
            switch (code)
            {
                case "us-ascii":
                    return 0;
                case "utf-8":
                    return 1;
                case "utf-16":
                    return 2;
                case "Shift_JIS":
                    return 3;
                case "iso-2022-jp":
                    return 4;
            }
            return 0;
        }

        /// <summary>
        /// Any index outside 0–4, including -1 for no selection, yields an empty string.
        /// </summary>
        private string getStringCodeText(int index)
        {
            switch (index)
            {
                case 0:
                    return "us-ascii";
                case 1:
                    return "utf-8";
                case 2:
                    return "utf-16";
                case 3:
                    return "Shift_JIS";
                case 4:
                    return "iso-2022-jp";
            }
            return "";
        }

        // データを設定ファイルへ保存する。
        private void buttonOk_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsAllStop = checkBoxStop.Checked;

            if (radioButtonNormal.Checked)
                SettingData.Instance.MultiChMethod = 0;
            else if (radioButtonInterpolation.Checked)
                SettingData.Instance.MultiChMethod = 1;
            else
                SettingData.Instance.MultiChMethod = 2;

            if (radioButton800x600.Checked)
                SettingData.Instance.GuiImageSize = 0;
            else if (radioButton1024x768.Checked)
                SettingData.Instance.GuiImageSize = 1;
            else if (radioButton1280x1024.Checked)
                SettingData.Instance.GuiImageSize = 2;
            else
                SettingData.Instance.GuiImageSize = 3;

            SettingData.Instance.BIsBackupData = checkBoxBackup.Checked;
            // When the box is checked the limit is 65000 lines; otherwise it is 1040000.
            SettingData.Instance.MaxDataLinesNum = checkBoxLimit65000.Checked ? 65000L : 1040000L;

            // The screen size is recomputed before the main, data list, info and graph forms
            // reload their displays. All of this is skipped when the size setting is unchanged.
            if (preGuiSize != SettingData.Instance.GuiImageSize)
            {
                ScreenManage.Instance.updateScreenSize();
                FormsInfo.Instance.MainForm.reloadDisp();
                FormsInfo.Instance.DataListForm.reloadDisp();
                FormsInfo.Instance.InfoDispForm.reloadDisp();
                FormsInfo.Instance.GraphForm.reloadDisp();
            }
            // The encodings are written after the reloads above, so any reload still sees the
            // previous encoding values.
            SettingData.Instance.MeasureStringFormat = getStringCodeText(comboBoxMeas.SelectedIndex);
            SettingData.Instance.MailStringFormat = getStringCodeText(comboBoxMail.SelectedIndex);

            SettingData.Instance.BIsExcelOut = checkBoxExcel.Checked;

            // Runs on every OK, whether or not anything changed, so the info form shows the saved
            // settings.
            FormsInfo.Instance.InfoDispForm.dispInfo();

            // The form is disposed right after closing, so this instance cannot be shown again.
            Close();
            Dispose();
        }

        /// <summary>
        /// Nothing is written to SettingData, so every edit in the dialog is discarded.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
            Dispose();
        }

        /// <summary>
        /// 使われているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.groupBoxMethod = new System.Windows.Forms.GroupBox();
            this.radioButtonInterpolation = new System.Windows.Forms.RadioButton();
            this.radioButtonUnion = new System.Windows.Forms.RadioButton();
            this.labelInterpolation = new System.Windows.Forms.Label();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.groupBoxScreenSize = new System.Windows.Forms.GroupBox();
            this.radioButtonAutoSelect = new System.Windows.Forms.RadioButton();
            this.radioButton1280x1024 = new System.Windows.Forms.RadioButton();
            this.radioButton1024x768 = new System.Windows.Forms.RadioButton();
            this.radioButton800x600 = new System.Windows.Forms.RadioButton();
            this.checkBoxStop = new System.Windows.Forms.CheckBox();
            this.groupBoxSave = new System.Windows.Forms.GroupBox();
            this.checkBoxLimit65000 = new System.Windows.Forms.CheckBox();
            this.checkBoxBackup = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxChar = new System.Windows.Forms.GroupBox();
            this.comboBoxMail = new System.Windows.Forms.ComboBox();
            this.labelMail = new System.Windows.Forms.Label();
            this.labelMeasFile = new System.Windows.Forms.Label();
            this.comboBoxMeas = new System.Windows.Forms.ComboBox();
            this.checkBoxExcel = new System.Windows.Forms.CheckBox();
            this.groupBoxGeneral.SuspendLayout();
            this.groupBoxMethod.SuspendLayout();
            this.groupBoxScreenSize.SuspendLayout();
            this.groupBoxSave.SuspendLayout();
            this.groupBoxChar.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxGeneral
            // 
            this.groupBoxGeneral.Controls.Add(this.checkBoxExcel);
            this.groupBoxGeneral.Controls.Add(this.groupBoxMethod);
            this.groupBoxGeneral.Controls.Add(this.groupBoxScreenSize);
            this.groupBoxGeneral.Controls.Add(this.checkBoxStop);
            this.groupBoxGeneral.Location = new System.Drawing.Point(12, 9);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.Size = new System.Drawing.Size(404, 218);
            this.groupBoxGeneral.TabIndex = 0;
            this.groupBoxGeneral.TabStop = false;
            this.groupBoxGeneral.Text = "全般";
            // 
            // groupBoxMethod
            // 
            this.groupBoxMethod.Controls.Add(this.radioButtonInterpolation);
            this.groupBoxMethod.Controls.Add(this.radioButtonUnion);
            this.groupBoxMethod.Controls.Add(this.labelInterpolation);
            this.groupBoxMethod.Controls.Add(this.radioButtonNormal);
            this.groupBoxMethod.Location = new System.Drawing.Point(12, 41);
            this.groupBoxMethod.Name = "groupBoxMethod";
            this.groupBoxMethod.Size = new System.Drawing.Size(380, 106);
            this.groupBoxMethod.TabIndex = 1;
            this.groupBoxMethod.TabStop = false;
            this.groupBoxMethod.Text = "複数CHの取込方法";
            // 
            // radioButtonInterpolation
            // 
            this.radioButtonInterpolation.AutoSize = true;
            this.radioButtonInterpolation.Location = new System.Drawing.Point(18, 63);
            this.radioButtonInterpolation.Name = "radioButtonInterpolation";
            this.radioButtonInterpolation.Size = new System.Drawing.Size(322, 16);
            this.radioButtonInterpolation.TabIndex = 2;
            this.radioButtonInterpolation.TabStop = true;
            this.radioButtonInterpolation.Text = "複数CHで他のCHより計測時間の遅いCHは、データを補間する";
            this.radioButtonInterpolation.UseVisualStyleBackColor = true;
            // 
            // radioButtonUnion
            // 
            this.radioButtonUnion.AutoSize = true;
            this.radioButtonUnion.Location = new System.Drawing.Point(18, 41);
            this.radioButtonUnion.Name = "radioButtonUnion";
            this.radioButtonUnion.Size = new System.Drawing.Size(169, 16);
            this.radioButtonUnion.TabIndex = 1;
            this.radioButtonUnion.TabStop = true;
            this.radioButtonUnion.Text = "取込時間の長いCHに合わせる";
            this.radioButtonUnion.UseVisualStyleBackColor = true;
            // 
            // labelInterpolation
            // 
            this.labelInterpolation.AutoSize = true;
            this.labelInterpolation.Location = new System.Drawing.Point(31, 81);
            this.labelInterpolation.Name = "labelInterpolation";
            this.labelInterpolation.Size = new System.Drawing.Size(292, 12);
            this.labelInterpolation.TabIndex = 2;
            this.labelInterpolation.Text = "（例：ADCとDCの2CHの場合、ADCの空きデータを補間する）";
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.AutoSize = true;
            this.radioButtonNormal.Location = new System.Drawing.Point(18, 19);
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size(66, 16);
            this.radioButtonNormal.TabIndex = 0;
            this.radioButtonNormal.TabStop = true;
            this.radioButtonNormal.Text = "調整なし";
            this.radioButtonNormal.UseVisualStyleBackColor = true;
            // 
            // groupBoxScreenSize
            // 
            this.groupBoxScreenSize.Controls.Add(this.radioButtonAutoSelect);
            this.groupBoxScreenSize.Controls.Add(this.radioButton1280x1024);
            this.groupBoxScreenSize.Controls.Add(this.radioButton1024x768);
            this.groupBoxScreenSize.Controls.Add(this.radioButton800x600);
            this.groupBoxScreenSize.Location = new System.Drawing.Point(12, 153);
            this.groupBoxScreenSize.Name = "groupBoxScreenSize";
            this.groupBoxScreenSize.Size = new System.Drawing.Size(380, 52);
            this.groupBoxScreenSize.TabIndex = 3;
            this.groupBoxScreenSize.TabStop = false;
            this.groupBoxScreenSize.Text = "画面サイズ";
            // 
            // radioButtonAutoSelect
            // 
            this.radioButtonAutoSelect.AutoSize = true;
            this.radioButtonAutoSelect.Location = new System.Drawing.Point(284, 23);
            this.radioButtonAutoSelect.Name = "radioButtonAutoSelect";
            this.radioButtonAutoSelect.Size = new System.Drawing.Size(59, 16);
            this.radioButtonAutoSelect.TabIndex = 3;
            this.radioButtonAutoSelect.TabStop = true;
            this.radioButtonAutoSelect.Text = "最大化";
            this.radioButtonAutoSelect.UseVisualStyleBackColor = true;
            // 
            // radioButton1280x1024
            // 
            this.radioButton1280x1024.AutoSize = true;
            this.radioButton1280x1024.Location = new System.Drawing.Point(189, 23);
            this.radioButton1280x1024.Name = "radioButton1280x1024";
            this.radioButton1280x1024.Size = new System.Drawing.Size(77, 16);
            this.radioButton1280x1024.TabIndex = 2;
            this.radioButton1280x1024.TabStop = true;
            this.radioButton1280x1024.Text = "1280x1024";
            this.radioButton1280x1024.UseVisualStyleBackColor = true;
            // 
            // radioButton1024x768
            // 
            this.radioButton1024x768.AutoSize = true;
            this.radioButton1024x768.Location = new System.Drawing.Point(99, 23);
            this.radioButton1024x768.Name = "radioButton1024x768";
            this.radioButton1024x768.Size = new System.Drawing.Size(71, 16);
            this.radioButton1024x768.TabIndex = 1;
            this.radioButton1024x768.TabStop = true;
            this.radioButton1024x768.Text = "1024x768";
            this.radioButton1024x768.UseVisualStyleBackColor = true;
            // 
            // radioButton800x600
            // 
            this.radioButton800x600.AutoSize = true;
            this.radioButton800x600.Location = new System.Drawing.Point(15, 23);
            this.radioButton800x600.Name = "radioButton800x600";
            this.radioButton800x600.Size = new System.Drawing.Size(65, 16);
            this.radioButton800x600.TabIndex = 0;
            this.radioButton800x600.TabStop = true;
            this.radioButton800x600.Text = "800x600";
            this.radioButton800x600.UseVisualStyleBackColor = true;
            // 
            // checkBoxStop
            // 
            this.checkBoxStop.AutoSize = true;
            this.checkBoxStop.Location = new System.Drawing.Point(9, 18);
            this.checkBoxStop.Name = "checkBoxStop";
            this.checkBoxStop.Size = new System.Drawing.Size(264, 16);
            this.checkBoxStop.TabIndex = 0;
            this.checkBoxStop.Text = "停止したCHがあれば、全CHの取り込みを中断する";
            this.checkBoxStop.UseVisualStyleBackColor = true;
            // 
            // groupBoxSave
            // 
            this.groupBoxSave.Controls.Add(this.checkBoxLimit65000);
            this.groupBoxSave.Controls.Add(this.checkBoxBackup);
            this.groupBoxSave.Location = new System.Drawing.Point(12, 236);
            this.groupBoxSave.Name = "groupBoxSave";
            this.groupBoxSave.Size = new System.Drawing.Size(404, 65);
            this.groupBoxSave.TabIndex = 1;
            this.groupBoxSave.TabStop = false;
            this.groupBoxSave.Text = "保存";
            // 
            // checkBoxLimit65000
            // 
            this.checkBoxLimit65000.AutoSize = true;
            this.checkBoxLimit65000.Location = new System.Drawing.Point(9, 40);
            this.checkBoxLimit65000.Name = "checkBoxLimit65000";
            this.checkBoxLimit65000.Size = new System.Drawing.Size(201, 16);
            this.checkBoxLimit65000.TabIndex = 1;
            this.checkBoxLimit65000.Text = "取込最大行数を65,000行に制限する";
            this.checkBoxLimit65000.UseVisualStyleBackColor = true;
            // 
            // checkBoxBackup
            // 
            this.checkBoxBackup.AutoSize = true;
            this.checkBoxBackup.Location = new System.Drawing.Point(9, 18);
            this.checkBoxBackup.Name = "checkBoxBackup";
            this.checkBoxBackup.Size = new System.Drawing.Size(160, 16);
            this.checkBoxBackup.TabIndex = 0;
            this.checkBoxBackup.Text = "取込データの自動バックアップ";
            this.checkBoxBackup.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(341, 383);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(255, 383);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 31;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxChar
            // 
            this.groupBoxChar.Controls.Add(this.comboBoxMail);
            this.groupBoxChar.Controls.Add(this.labelMail);
            this.groupBoxChar.Controls.Add(this.labelMeasFile);
            this.groupBoxChar.Controls.Add(this.comboBoxMeas);
            this.groupBoxChar.Location = new System.Drawing.Point(12, 310);
            this.groupBoxChar.Name = "groupBoxChar";
            this.groupBoxChar.Size = new System.Drawing.Size(404, 54);
            this.groupBoxChar.TabIndex = 2;
            this.groupBoxChar.TabStop = false;
            this.groupBoxChar.Text = "文字コード形式";
            // 
            // comboBoxMail
            // 
            this.comboBoxMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMail.FormattingEnabled = true;
            this.comboBoxMail.Items.AddRange(new object[] {
            "ASCII",
            "UTF8",
            "UTF16",
            "SHIFT_JIS",
            "JIS(iso-2022-jp)"});
            this.comboBoxMail.Location = new System.Drawing.Point(269, 18);
            this.comboBoxMail.Name = "comboBoxMail";
            this.comboBoxMail.Size = new System.Drawing.Size(121, 20);
            this.comboBoxMail.TabIndex = 5;
            // 
            // labelMail
            // 
            this.labelMail.AutoSize = true;
            this.labelMail.Location = new System.Drawing.Point(228, 21);
            this.labelMail.Name = "labelMail";
            this.labelMail.Size = new System.Drawing.Size(33, 12);
            this.labelMail.TabIndex = 4;
            this.labelMail.Text = "メール";
            // 
            // labelMeasFile
            // 
            this.labelMeasFile.AutoSize = true;
            this.labelMeasFile.Location = new System.Drawing.Point(10, 21);
            this.labelMeasFile.Name = "labelMeasFile";
            this.labelMeasFile.Size = new System.Drawing.Size(63, 12);
            this.labelMeasFile.TabIndex = 1;
            this.labelMeasFile.Text = "計測ファイル";
            // 
            // comboBoxMeas
            // 
            this.comboBoxMeas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMeas.FormattingEnabled = true;
            this.comboBoxMeas.Items.AddRange(new object[] {
            "ASCII",
            "UTF8",
            "UTF16",
            "SHIFT_JIS",
            "JIS(iso-2022-jp)"});
            this.comboBoxMeas.Location = new System.Drawing.Point(82, 18);
            this.comboBoxMeas.Name = "comboBoxMeas";
            this.comboBoxMeas.Size = new System.Drawing.Size(121, 20);
            this.comboBoxMeas.TabIndex = 0;
            // 
            // checkBoxExcel
            // 
            this.checkBoxExcel.AutoSize = true;
            this.checkBoxExcel.Location = new System.Drawing.Point(296, 18);
            this.checkBoxExcel.Name = "checkBoxExcel";
            this.checkBoxExcel.Size = new System.Drawing.Size(83, 16);
            this.checkBoxExcel.TabIndex = 4;
            this.checkBoxExcel.Text = "EXCEL出力";
            this.checkBoxExcel.UseVisualStyleBackColor = true;
            // 
            // OptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 418);
            this.Controls.Add(this.groupBoxChar);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxSave);
            this.Controls.Add(this.groupBoxGeneral);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OptionForm";
            this.Text = "OptionForm";
            this.Load += new System.EventHandler(this.OptionForm_Load);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.groupBoxMethod.ResumeLayout(false);
            this.groupBoxMethod.PerformLayout();
            this.groupBoxScreenSize.ResumeLayout(false);
            this.groupBoxScreenSize.PerformLayout();
            this.groupBoxSave.ResumeLayout(false);
            this.groupBoxSave.PerformLayout();
            this.groupBoxChar.ResumeLayout(false);
            this.groupBoxChar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
