using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// The schedule window of a measurement (Measure > Schedule). Without Everyday the window runs
    /// from StartDate + StartTime to EndDate + EndTime; with Everyday it runs from StartTime to
    /// EndTime on each day from StartDate to EndDate, and updateScheduleDate moves it to the next
    /// day once it has passed. MainForm records rows only while isMeasureValid() is true and the
    /// readings are dated at or after StartDate (the window's start).
    /// When BIsSchduleDataToFile is set, each time the window opens or closes during a
    /// measurement a line "date,time,In" or "date,time,Out" (keys ScheduleIn / ScheduleOut) is appended to
    /// ScheduleFilePath.
    /// </summary>
    public class ScheduleManage
    {
        private static ScheduleManage _instance = null;
        public static ScheduleManage Instance { get { if (_instance == null) { _instance = new ScheduleManage(); } return _instance; } }

        private DateTime startDate;
        private DateTime endDate;
        /// <summary>
        /// SCHEDULE.IN while the window was open at the last isMeasureValid, else SCHEDULE.OUT.
        /// </summary>
        private int state = SCHEDULE.OUT;

        /// <summary>
        /// Start of the current schedule window (date and time).
        /// </summary>
        public DateTime StartDate { get { return startDate; } }

        /// <summary>
        /// Builds the window from the settings: the first one that has not ended yet.
        /// </summary>
        public void initialize()
        {
            SettingData setting = SettingData.Instance;
            startDate = setting.StartDate.Date + setting.StartTime.TimeOfDay;
            if (setting.Everyday)
            {
                endDate = setting.StartDate.Date + setting.EndTime.TimeOfDay;
                updateScheduleDate();
            }
            else
            {
                endDate = setting.EndDate.Date + setting.EndTime.TimeOfDay;
            }
        }

        /// <summary>
        /// Called when a measurement starts: the window is built afresh and the measurement
        /// begins outside it, so opening the window writes its In line.
        /// </summary>
        public void start()
        {
            initialize();
            state = SCHEDULE.OUT;
        }

        public bool isScheduleValid()
        {
            return SettingData.Instance.BIsScheduleValid;
        }

        /// <summary>
        /// True when no schedule is set or the current time is inside the window. A change since
        /// the last call writes the schedule record.
        /// </summary>
        public bool isMeasureValid()
        {
            if (!isScheduleValid())
            {
                return true;
            }
            DateTime now = DateTime.Now;
            int newState = (now >= startDate && now < endDate) ? SCHEDULE.IN : SCHEDULE.OUT;
            if (newState != state)
            {
                state = newState;
                writeRecord(now, newState);
            }
            return state == SCHEDULE.IN;
        }

        /// <summary>
        /// With Everyday, a window that has passed moves to the next day, as long as that day is
        /// not after EndDate.
        /// </summary>
        public void updateScheduleDate()
        {
            if (!SettingData.Instance.Everyday)
            {
                return;
            }
            DateTime lastDay = SettingData.Instance.EndDate.Date;
            while (DateTime.Now >= endDate && startDate.Date < lastDay)
            {
                startDate = startDate.AddDays(1);
                endDate = endDate.AddDays(1);
            }
        }

        private void writeRecord(DateTime time, int inOut)
        {
            if (!SettingData.Instance.BIsSchduleDataToFile)
            {
                return;
            }
            string path = SettingData.Instance.ScheduleFilePath;
            if (string.IsNullOrEmpty(path))
            {
                path = SettingData.SchedulePath;
            }
            // The date is always written: with Everyday the record spans several days.
            string line = time.ToString("yyyy/MM/dd,HH:mm:ss", CultureInfo.InvariantCulture) + ","
                + ResourceMng.Instance.resMgr.GetString(inOut == SCHEDULE.IN ? "ScheduleIn" : "ScheduleOut") + "\r\n";
            try
            {
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (StreamWriter writer = new StreamWriter(path, true, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat)))
                {
                    writer.Write(line);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(path + ResourceMng.Instance.resMgr.GetString("CanNotWriteFile") + "\n" +
                    ResourceMng.Instance.resMgr.GetString("OtherApplicationIsUsed"),
                    "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
