using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Measure > Schedule: the schedule on or off (BIsScheduleValid), start and end date
    /// (StartDate, EndDate), start and end time of day (StartTime, EndTime), every day (Everyday)
    /// and the schedule record file (BIsSchduleDataToFile, ScheduleFilePath). With the schedule
    /// on, OK refuses a start date before today (StartDateError), an end date before the start
    /// date (EndDateError), a start already past (StartTimeError) and an end not after the start
    /// (EndTimeError; with Everyday the end time of day must come after the start time of day).
    /// </summary>
    public class ScheduleForm : Form
    {
        private CheckBox checkBoxValid;
        private GroupBox groupBoxTime;
        private Label labelStartDate;
        private Label labelEndDate;
        private Label labelStartTime;
        private Label labelEndTime;
        private DateTimePicker dateTimePickerStartDate;
        private DateTimePicker dateTimePickerEndDate;
        private DateTimePicker dateTimePickerStartTime;
        private DateTimePicker dateTimePickerEndTime;
        private CheckBox checkBoxEveryday;
        private CheckBox checkBoxFile;
        private Label labelFile;
        private TextBox textBoxFile;
        private Button buttonRefer;
        private Button buttonOk;
        private Button buttonCancel;

        public ScheduleForm()
        {
            InitializeComponent();
            setStrings();
            setInfoGui();
        }

        private void InitializeComponent()
        {
            this.checkBoxValid = new CheckBox();
            this.groupBoxTime = new GroupBox();
            this.labelStartDate = new Label();
            this.labelEndDate = new Label();
            this.labelStartTime = new Label();
            this.labelEndTime = new Label();
            this.dateTimePickerStartDate = new DateTimePicker();
            this.dateTimePickerEndDate = new DateTimePicker();
            this.dateTimePickerStartTime = new DateTimePicker();
            this.dateTimePickerEndTime = new DateTimePicker();
            this.checkBoxEveryday = new CheckBox();
            this.checkBoxFile = new CheckBox();
            this.labelFile = new Label();
            this.textBoxFile = new TextBox();
            this.buttonRefer = new Button();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.groupBoxTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxValid
            // 
            this.checkBoxValid.AutoSize = true;
            this.checkBoxValid.Location = new Point(14, 12);
            this.checkBoxValid.Name = "checkBoxValid";
            this.checkBoxValid.TabIndex = 0;
            this.checkBoxValid.Text = "有効";
            this.checkBoxValid.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBoxTime: dates, times of day and every day
            // 
            this.groupBoxTime.Location = new Point(12, 40);
            this.groupBoxTime.Name = "groupBoxTime";
            this.groupBoxTime.Size = new Size(400, 120);
            this.groupBoxTime.Text = "測定開始時間";
            this.labelStartDate.Location = new Point(10, 24);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new Size(80, 20);
            this.labelStartDate.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePickerStartDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerStartDate.Location = new Point(92, 24);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new Size(110, 19);
            this.dateTimePickerStartDate.TabIndex = 1;
            this.labelStartTime.Location = new Point(212, 24);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new Size(80, 20);
            this.labelStartTime.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePickerStartTime.CustomFormat = "HH:mm";
            this.dateTimePickerStartTime.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new Point(294, 24);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new Size(90, 19);
            this.dateTimePickerStartTime.TabIndex = 2;
            this.labelEndDate.Location = new Point(10, 54);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new Size(80, 20);
            this.labelEndDate.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePickerEndDate.Format = DateTimePickerFormat.Short;
            this.dateTimePickerEndDate.Location = new Point(92, 54);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new Size(110, 19);
            this.dateTimePickerEndDate.TabIndex = 3;
            this.labelEndTime.Location = new Point(212, 54);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new Size(80, 20);
            this.labelEndTime.TextAlign = ContentAlignment.MiddleLeft;
            this.dateTimePickerEndTime.CustomFormat = "HH:mm";
            this.dateTimePickerEndTime.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new Point(294, 54);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new Size(90, 19);
            this.dateTimePickerEndTime.TabIndex = 4;
            this.checkBoxEveryday.AutoSize = true;
            this.checkBoxEveryday.Location = new Point(12, 88);
            this.checkBoxEveryday.Name = "checkBoxEveryday";
            this.checkBoxEveryday.TabIndex = 5;
            this.checkBoxEveryday.Text = "毎日";
            this.groupBoxTime.Controls.Add(this.labelStartDate);
            this.groupBoxTime.Controls.Add(this.dateTimePickerStartDate);
            this.groupBoxTime.Controls.Add(this.labelStartTime);
            this.groupBoxTime.Controls.Add(this.dateTimePickerStartTime);
            this.groupBoxTime.Controls.Add(this.labelEndDate);
            this.groupBoxTime.Controls.Add(this.dateTimePickerEndDate);
            this.groupBoxTime.Controls.Add(this.labelEndTime);
            this.groupBoxTime.Controls.Add(this.dateTimePickerEndTime);
            this.groupBoxTime.Controls.Add(this.checkBoxEveryday);
            // 
            // checkBoxFile, labelFile, textBoxFile, buttonRefer: the schedule record file
            // 
            this.checkBoxFile.AutoSize = true;
            this.checkBoxFile.Location = new Point(14, 170);
            this.checkBoxFile.Name = "checkBoxFile";
            this.checkBoxFile.TabIndex = 6;
            this.checkBoxFile.Text = "状態保存";
            this.checkBoxFile.CheckedChanged += new EventHandler(this.checkBox_CheckedChanged);
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new Point(12, 198);
            this.labelFile.Name = "labelFile";
            this.labelFile.Text = "保存場所の設定";
            this.textBoxFile.Location = new Point(14, 216);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new Size(318, 19);
            this.textBoxFile.TabIndex = 7;
            this.buttonRefer.Location = new Point(338, 214);
            this.buttonRefer.Name = "buttonRefer";
            this.buttonRefer.Size = new Size(75, 23);
            this.buttonRefer.TabIndex = 8;
            this.buttonRefer.Text = "参照";
            this.buttonRefer.UseVisualStyleBackColor = true;
            this.buttonRefer.Click += new EventHandler(this.buttonRefer_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new Point(256, 252);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(338, 252);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ScheduleForm
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(426, 287);
            this.Controls.Add(this.checkBoxValid);
            this.Controls.Add(this.groupBoxTime);
            this.Controls.Add(this.checkBoxFile);
            this.Controls.Add(this.labelFile);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonRefer);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "測定予定の設定";
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("ScheduleTitle");
            this.checkBoxValid.Text = ResourceMng.Instance.resMgr.GetString("Valid");
            this.groupBoxTime.Text = ResourceMng.Instance.resMgr.GetString("ScheduleTime");
            this.labelStartDate.Text = ResourceMng.Instance.resMgr.GetString("StartDate");
            this.labelEndDate.Text = ResourceMng.Instance.resMgr.GetString("EndDate");
            this.labelStartTime.Text = ResourceMng.Instance.resMgr.GetString("StartTime");
            this.labelEndTime.Text = ResourceMng.Instance.resMgr.GetString("EndTime");
            this.checkBoxEveryday.Text = ResourceMng.Instance.resMgr.GetString("EveryDay");
            this.checkBoxFile.Text = ResourceMng.Instance.resMgr.GetString("ScheduleTerm");
            this.labelFile.Text = ResourceMng.Instance.resMgr.GetString("SettingFile");
            this.buttonRefer.Text = ResourceMng.Instance.resMgr.GetString("Refer");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// A date never set (DateTime.MinValue in new settings) shows as now, which the pickers
        /// can hold.
        /// </summary>
        private static DateTime pickerValue(DateTime value)
        {
            if (value < DateTimePicker.MinimumDateTime || value > DateTimePicker.MaximumDateTime)
            {
                return DateTime.Now;
            }
            return value;
        }

        private void setInfoGui()
        {
            SettingData setting = SettingData.Instance;
            this.checkBoxValid.Checked = setting.BIsScheduleValid;
            this.dateTimePickerStartDate.Value = pickerValue(setting.StartDate);
            this.dateTimePickerEndDate.Value = pickerValue(setting.EndDate);
            this.dateTimePickerStartTime.Value = pickerValue(setting.StartTime);
            this.dateTimePickerEndTime.Value = pickerValue(setting.EndTime);
            this.checkBoxEveryday.Checked = setting.Everyday;
            this.checkBoxFile.Checked = setting.BIsSchduleDataToFile;
            this.textBoxFile.Text = string.IsNullOrEmpty(setting.ScheduleFilePath)
                ? SettingData.SchedulePath : setting.ScheduleFilePath;
            updateEnable();
        }

        private void updateEnable()
        {
            // Disabling the group disables every picker and the every-day box inside it.
            this.groupBoxTime.Enabled = this.checkBoxValid.Checked;
            this.textBoxFile.Enabled = this.checkBoxFile.Checked;
            this.buttonRefer.Enabled = this.checkBoxFile.Checked;
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            updateEnable();
        }

        /// <summary>
        /// The resource key of the first wrong entry, or null when the schedule can be kept.
        /// Times count in whole minutes, as the pickers show them.
        /// </summary>
        private string checkInput()
        {
            // Date drops the time part the date pickers carry, so only the calendar day counts.
            DateTime startDay = this.dateTimePickerStartDate.Value.Date;
            DateTime endDay = this.dateTimePickerEndDate.Value.Date;
            TimeSpan startTime = minutes(this.dateTimePickerStartTime.Value);
            TimeSpan endTime = minutes(this.dateTimePickerEndTime.Value);
            DateTime now = DateTime.Now;
            // Seconds are dropped, so a start in the current minute still passes: at 10:15:40 a
            // start of 10:15 is not before 10:15.
            DateTime thisMinute = now.Date + minutes(now);

            if (startDay < DateTime.Today)
            {
                return "StartDateError";
            }
            if (endDay < startDay)
            {
                return "EndDateError";
            }
            // Start date and time join into one moment, compared against the current minute.
            if (startDay + startTime < thisMinute)
            {
                return "StartTimeError";
            }
            // With Everyday only times of day compare, so start 22:00 and end 06:00 fails; without
            // it, a start on one day at 22:00 and an end the next day at 06:00 passes.
            if (this.checkBoxEveryday.Checked ? endTime <= startTime : endDay + endTime <= startDay + startTime)
            {
                return "EndTimeError";
            }
            return null;
        }

        private static TimeSpan minutes(DateTime t)
        {
            // Keeps hours and minutes only; 10:15:40.5 becomes 10:15:00.
            return new TimeSpan(t.Hour, t.Minute, 0);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // With the schedule off nothing is checked and the picker values are stored as they
            // are.
            if (this.checkBoxValid.Checked)
            {
                string error = checkInput();
                if (error != null)
                {
                    MessageBox.Show(ResourceMng.Instance.resMgr.GetString(error), "PCLink7",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Returning without a DialogResult keeps the form open for correction.
                    return;
                }
            }

            SettingData setting = SettingData.Instance;
            setting.BIsScheduleValid = this.checkBoxValid.Checked;
            setting.StartDate = this.dateTimePickerStartDate.Value.Date;
            setting.EndDate = this.dateTimePickerEndDate.Value.Date;
            // Only the time of day is meant; it is stored on today's date with seconds dropped.
            setting.StartTime = DateTime.Today + minutes(this.dateTimePickerStartTime.Value);
            setting.EndTime = DateTime.Today + minutes(this.dateTimePickerEndTime.Value);
            setting.Everyday = this.checkBoxEveryday.Checked;
            setting.BIsSchduleDataToFile = this.checkBoxFile.Checked;
            // A blank path falls back to SchedulePath, as setInfoGui shows for an empty stored
            // path.
            setting.ScheduleFilePath = (this.textBoxFile.Text.Trim().Length > 0)
                ? this.textBoxFile.Text.Trim() : SettingData.SchedulePath;
            // Called after every field is stored and only when the input passed.
            ScheduleManage.Instance.initialize();
            // Setting DialogResult closes the modal form.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonRefer_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Filter = ResourceMng.Instance.resMgr.GetString("TextFileAllFile");
            dialog.FileName = this.textBoxFile.Text;
            // No overwrite question: choosing an existing file only fills in the path, and nothing
            // is written here.
            dialog.OverwritePrompt = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.textBoxFile.Text = dialog.FileName;
            }
            dialog.Dispose();
        }
    }
}
