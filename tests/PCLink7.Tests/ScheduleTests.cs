using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Scheduled measurement: the schedule window of ScheduleManage, its record file and the
    /// Measure > Schedule form, in the running program. Each test puts the schedule settings back.
    /// </summary>
    [Collection("App")]
    public class ScheduleTests : IDisposable
    {
        /// <summary>
        /// The order of these values is fixed, because Dispose reads them back by index.
        /// </summary>
        readonly object[] saved;

        public ScheduleTests()
        {
            var s = AppHost.Ui(() => SettingData.Instance);
            saved = new object[] { s.BIsScheduleValid, s.StartDate, s.EndDate, s.StartTime, s.EndTime, s.Everyday, s.BIsSchduleDataToFile, s.ScheduleFilePath };
        }

        public void Dispose()
        {
            AppHost.Ui(() =>
            {
                // Schedule forces BIsScheduleValid on and derives BIsSchduleDataToFile from the
                // path, so the two saved flags are written after it.
                Schedule((DateTime)saved[1], (DateTime)saved[2], (DateTime)saved[3], (DateTime)saved[4], (bool)saved[5], (string)saved[7]);
                SettingData.Instance.BIsScheduleValid = (bool)saved[0];
                SettingData.Instance.BIsSchduleDataToFile = (bool)saved[6];
                // This runs last, once every schedule setting holds its saved value again.
                ScheduleManage.Instance.initialize();
            });
        }

        static void Schedule(DateTime startDate, DateTime endDate, DateTime startTime, DateTime endTime, bool everyday, string file)
        {
            var s = SettingData.Instance;
            s.BIsScheduleValid = true;
            s.StartDate = startDate;
            s.EndDate = endDate;
            s.StartTime = startTime;
            s.EndTime = endTime;
            s.Everyday = everyday;
            // A null path means no record file.
            s.BIsSchduleDataToFile = file != null;
            s.ScheduleFilePath = file;
        }

        /// <summary>
        /// Rows of the data list, as "time,value,unit,..." lines.
        /// </summary>
        static string[] Rows()
        {
            // Empty lines are dropped, so a trailing newline does not count as a row.
            return AppHost.Ui(() => FormsInfo.Instance.DataListForm.richTextBoxValue.Lines.Where(l => l.Length > 0).ToArray());
        }

        [Fact]
        public void MeasurementWaitsRecordsOnlyInsideTheWindowAndStopsAfter()
        {
            int unit = SettingData.Instance.IntervalUnit, value = SettingData.Instance.IntervalValue;
            AppHost.Ui(() =>
            {
                // A PC20 (-12.34 mA) on CH1, read every second.
                SettingData.Instance.clearDeviceInfo();
                var d = SettingData.Instance.DeviceArray;
                d[0].serialNumber = 10004; d[0].chNumber = 0; d[0].dmmModel = MODEL.PC20; d[0].bIsValid = true;
                SettingData.Instance.IntervalUnit = 1;
                SettingData.Instance.IntervalValue = 1;
                File.WriteAllText(AppHost.MeterFile, "meter 0020 10004\nlive 00 04 08 05 05 0B 09 0F 02 07 00 08 00 09 00\n");
            });
            // getHandle gives -1 until the program has the meter, so this waits for the
            // connection.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10004) != (IntPtr)(-1)));
            // The detection form opened by the plugged meter is closed so it is not left over the
            // tests.
            AppHost.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm").ToList().ForEach(f => f.Close()));

            string file = Path.Combine(AppHost.Home, "window", "schedule.csv");
            // The window opens 3 s from now and stays open for 3 s.
            DateTime start = DateTime.Now.AddSeconds(3), end = start.AddSeconds(3);
            int before = Rows().Length;
            try
            {
                AppHost.Ui(() =>
                {
                    Schedule(start.Date, end.Date, start, end, false, file);
                    Assert.True(MeasureOperate.Instance.start());
                });
                // At 2.5 s the window has not opened yet, so no row may have been added.
                Thread.Sleep(2500);
                Assert.Equal(before, Rows().Length);
                // This waits until 2 s past the window's end, at most 10 s.
                Assert.True(AppHost.WaitFor(() => DateTime.Now > end.AddSeconds(2), 10000));
                var inside = Rows().Skip(before).ToArray();
                // A 3 s window read once a second gives about 3 rows, and 2 to 4 allows for timer
                // slack.
                Assert.InRange(inside.Length, 2, 4);
                // Fixed-width HH:mm:ss strings compare in the same order as the times they show.
                Assert.All(inside, r => Assert.InRange(r.Split(',')[0], start.ToString("HH:mm:ss"), end.ToString("HH:mm:ss")));
                Thread.Sleep(2000);
                // After the window has closed, measuring adds no rows.
                Assert.Equal(before + inside.Length, Rows().Length);
            }
            finally
            {
                AppHost.Ui(() =>
                {
                    // This ends the measurement only if it is still running, so a failed start
                    // does not call end.
                    if (MeasureState.Instance.State == MeasureState.STATE.MEASURING) MeasureOperate.Instance.end();
                    SettingData.Instance.IntervalUnit = unit;
                    SettingData.Instance.IntervalValue = value;
                });
            }
            // This is read after measuring has ended, and the record file holds one in line and
            // one out line.
            Assert.Equal(2, File.ReadAllLines(file).Length);
        }

        [Fact]
        public void RecordFileGetsInAndOutLines()
        {
            string file = Path.Combine(AppHost.Home, "record", "schedule.csv");
            DateTime now = DateTime.Now;
            // Right after start, a window that opens 1 s later is not open yet.
            Assert.False(AppHost.Ui(() =>
            {
                Schedule(now.Date, now.Date, now.AddSeconds(1), now.AddSeconds(2), false, file);
                ScheduleManage.Instance.start();
                return ScheduleManage.Instance.isMeasureValid();
            }));
            // The window must first open and then close, within 3 s each.
            Assert.True(AppHost.WaitFor(() => ScheduleManage.Instance.isMeasureValid(), 3000));
            Assert.True(AppHost.WaitFor(() => !ScheduleManage.Instance.isMeasureValid(), 3000));

            // The record file is read in the program's measurement encoding, because the in and
            // out texts come from resources.
            var lines = File.ReadAllLines(file, System.Text.Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
            Assert.Equal(2, lines.Length);
            // Each line is "yyyy/MM/dd,HH:mm:ss,text".
            Assert.Matches(@"^\d{4}/\d\d/\d\d,\d\d:\d\d:\d\d," + System.Text.RegularExpressions.Regex.Escape(MenuDriver.Text("ScheduleIn")) + "$", lines[0]);
            Assert.Matches(@"^\d{4}/\d\d/\d\d,\d\d:\d\d:\d\d," + System.Text.RegularExpressions.Regex.Escape(MenuDriver.Text("ScheduleOut")) + "$", lines[1]);
        }

        [Fact]
        public void EverydayWindowMovesToTheNextDayUntilTheEndDate()
        {
            DateTime today = DateTime.Today;
            AppHost.Ui(() =>
            {
                // The window 00:00:00-00:00:01 has passed today: the next one is tomorrow's.
                Schedule(today, today.AddDays(2), today, today.AddSeconds(1), true, null);
                ScheduleManage.Instance.start();
                Assert.Equal(today.AddDays(1), ScheduleManage.Instance.StartDate);
                Assert.False(ScheduleManage.Instance.isMeasureValid());

                // Not past the end date, nor without Everyday.
                SettingData.Instance.EndDate = today;
                ScheduleManage.Instance.start();
                // With EndDate today, StartDate stays today instead of moving to tomorrow.
                Assert.Equal(today, ScheduleManage.Instance.StartDate);
                SettingData.Instance.EndDate = today.AddDays(2);
                SettingData.Instance.Everyday = false;
                SettingData.Instance.EndTime = today;
                // With Everyday off, a window that has passed does not move either.
                ScheduleManage.Instance.updateScheduleDate();
                Assert.Equal(today, ScheduleManage.Instance.StartDate);
            });
        }

        [Fact]
        public void ScheduleFormRefusesWrongDatesAndTimes()
        {
            DateTime now = DateTime.Now;
            // Dates are offsets in days from now and times are offsets in minutes from now.
            Action<Form, int, int, int, int> enter = (f, startDay, endDay, startMinute, endMinute) =>
            {
                AppHost.Find<CheckBox>(f, "checkBoxValid").Checked = true;
                AppHost.Find<CheckBox>(f, "checkBoxEveryday").Checked = false;
                AppHost.Find<DateTimePicker>(f, "dateTimePickerStartDate").Value = now.AddDays(startDay);
                AppHost.Find<DateTimePicker>(f, "dateTimePickerEndDate").Value = now.AddDays(endDay);
                AppHost.Find<DateTimePicker>(f, "dateTimePickerStartTime").Value = now.AddMinutes(startMinute);
                AppHost.Find<DateTimePicker>(f, "dateTimePickerEndTime").Value = now.AddMinutes(endMinute);
                MenuDriver.Click(f, "buttonOk");
            };
            // This starts from off, so the last assert shows that no refused entry turned the
            // schedule on.
            AppHost.Ui(() => SettingData.Instance.BIsScheduleValid = false);

            // The four entries are a start date before today, a start after the end, a start time
            // already passed and an end before the start, then Cancel.
            var messages = MenuDriver.Run("toolStripMenuItemSchedule",
                MenuDriver.On<ScheduleForm>(f => enter(f, -1, 0, 1, 3)),
                MenuDriver.On<ScheduleForm>(f => enter(f, 1, 0, 1, 3)),
                MenuDriver.On<ScheduleForm>(f => enter(f, 0, 0, -2, 3)),
                MenuDriver.On<ScheduleForm>(f => enter(f, 1, 1, 3, 1)),
                MenuDriver.On<ScheduleForm>(f => MenuDriver.Click(f, "buttonCancel")));

            // Each refused entry gives exactly one message, in this order.
            Assert.Equal(new[] { "StartDateError", "EndDateError", "StartTimeError", "EndTimeError" }.Select(MenuDriver.Text), messages);
            Assert.False(SettingData.Instance.BIsScheduleValid);
        }
    }
}
