using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DMMCommonInfo;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Alarms and events in the running program, with one PC773 on CH1 whose reading the tests
    /// move across the limits: the information window, event mode, the CSV log, alarm mail (at
    /// once, and batched through SMTP authentication and POP before SMTP), the alarm and OK sounds,
    /// and AlarmForm's refusal of mail without address, sender or server.
    /// </summary>
    [Collection("App")]
    public class AlarmTests
    {
        static readonly string Five = MailTests.FiveVolt, One = MailTests.OneVolt, Half = MailTests.HalfVolt;

        /// <summary>
        /// Upper limit 2 V ("over") on CH1 with nothing else on, then more, then the alarm state
        /// derived again as AlarmForm's OK does.
        /// </summary>
        static Action Limits(Action more)
        {
            return () =>
            {
                var s = SettingData.Instance;
                s.UpperAlarmValids[0] = true;
                s.UpperAlarmValues[0] = 2;
                // Both limit units are plain volts, so the value 2 means 2 V.
                s.AlarmUpperUnits[0] = s.AlarmLowerUnits[0] = Array.IndexOf(FUNC.ArrayWithPrefix, "V");
                s.UpperAlarmOverValids[0] = true;
                s.UpperAlarmBelowValids[0] = false;
                // Every output is turned off here, so a test gets only the outputs its own action
                // turns on.
                s.LowerAlarmValids[0] = s.BIsDispAlarmInfo[0] = s.BIsSaveAlarmInfo[0] = s.BIsNotifyAlarmByMail[0] = false;
                s.BIsEvent[0] = s.BIsAlarmSound[0] = s.BIsOKSound = false;
                s.BIsSmtpAuthentication = s.BIsPopBeforeValidAlm = false;
                more();
                // Runs after more, so the alarm state is derived from the final settings.
                AlarmManage.Instance.initialize();
            };
        }

        /// <summary>
        /// What the program shows when an awaited alarm has not come: state, rows, windows, the last
        /// messages and the meter file.
        /// </summary>
        static string Diagnosis()
        {
            return AppHost.Ui(() => "state " + MeasureState.Instance.State + " n " + MeasureData.Instance.TotalDataNum + " count " + AlarmManage.Instance.getUpperAlarmCount(0)
                + " forms " + string.Join(",", Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name + ":" + f.Text))
                + " last " + FormsInfo.Instance.DataListForm.richTextBoxValue.Lines.LastOrDefault(l => l.Length > 0)
                + " msgs " + string.Join("|", AppHost.Messages.Skip(Math.Max(0, AppHost.Messages.Count - 3)))
                + " file " + File.ReadAllText(AppHost.MeterFile).Replace("\n", "/")
                + " valid " + SettingData.Instance.UpperAlarmValids[0] + " " + SettingData.Instance.UpperAlarmValues[0]);
        }

        static string Bodies(SmtpPeer smtp)
        {
            return string.Concat(smtp.Mails.Select(SmtpPeer.Body));
        }

        static T Open<T>(Action click) where T : Form
        {
            // BeginInvoke, so the test thread does not wait for the click's handler, which may not
            // return while the form it opens is shown.
            AppHost.Main.BeginInvoke(click);
            T form = null;
            // The lambda keeps the first visible form of that type, which is the one returned.
            Assert.True(AppHost.WaitFor(() => (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)) != null));
            return form;
        }

        [Fact]
        public void InfoWindow_ShowsUpperAndLowerAlarmsInRed_AndClearsThemOnReturn()
        {
            // The meter starts at 1 V, between the lower limit 0.8 V and the upper limit 2 V, so
            // no alarm is on at first.
            MailTests.Start(One, Limits(() =>
            {
                var s = SettingData.Instance;
                s.LowerAlarmValids[0] = s.LowerAlarmBelowValids[0] = true;
                s.LowerAlarmOverValids[0] = false;
                s.LowerAlarmValues[0] = 0.8;
                s.BIsDispAlarmInfo[0] = true;
            }));
            // one channel: its alarm cells are row 2 (value and count) and row 3 (time)
            var grid = AppHost.Ui(() => (DataGridView)FormsInfo.Instance.InfoDispForm.Controls.Find("dataGridView1", true).Single());
            Func<bool> red = () => grid[1, 2].Style.ForeColor == Color.Red && grid[1, 3].Style.ForeColor == Color.Red;
            // 5 V is over the upper limit and 0.5 V is below the lower one; each is followed by 1
            // V, which must clear it.
            foreach (string reading in new[] { Five, Half })
            {
                MailTests.Serve(reading);
                Assert.True(AppHost.WaitFor(red));
                Assert.Contains(reading == Five ? "5.000" : "0.500", AppHost.Ui(() => (string)grid[1, 2].Value));
                MailTests.Serve(One);
                // Cleared means the cell is back in the channel's own colour, not merely no longer
                // red.
                Assert.True(AppHost.WaitFor(() => grid[1, 2].Style.ForeColor == SettingData.Instance.getColor(0)));
            }
        }

        [Fact]
        public void InfoWindow_BothLimitsOver_AlarmsFromTheLowerLimitUp()
        {
            // With "over" on the lower limit, anything above 0.8 V alarms, so the start at 0.5 V
            // is quiet and 1 V alarms although it is below 2 V.
            MailTests.Start(Half, Limits(() =>
            {
                var s = SettingData.Instance;
                s.LowerAlarmValids[0] = s.LowerAlarmOverValids[0] = true;
                s.LowerAlarmBelowValids[0] = false;
                s.LowerAlarmValues[0] = 0.8;
                s.BIsDispAlarmInfo[0] = true;
            }));
            var grid = AppHost.Ui(() => (DataGridView)FormsInfo.Instance.InfoDispForm.Controls.Find("dataGridView1", true).Single());
            MailTests.Serve(One);
            Assert.True(AppHost.WaitFor(() => grid[1, 2].Style.ForeColor == Color.Red), Diagnosis());
            MailTests.Serve(Half);
            Assert.True(AppHost.WaitFor(() => grid[1, 2].Style.ForeColor == SettingData.Instance.getColor(0)));
        }

        [Fact]
        public void EventMode_RecordsOnlyTheReadingsBeyondTheLimit()
        {
            // the meter serves 1 V, 5 V, 5 V in turn: a cycle of three reads, so that the samples
            // (every fourth read) do not always fall on the same reading
            MailTests.Start(One + Five + Five, Limits(() => SettingData.Instance.BIsEvent[0] = true));
            // Wait for four rows before ending, so the 5 V readings cannot all be missed by
            // chance.
            Assert.True(AppHost.WaitFor(() => MeasureData.Instance.TotalDataNum >= 4));
            // Ended before reading the list, so no row arrives while it is checked.
            MailTests.End();
            string[] rows = AppHost.Ui(() => FormsInfo.Instance.DataListForm.richTextBoxValue.Text)
                .Split('\n').Where(l => l.Contains("DCV")).ToArray();
            Assert.True(rows.Length >= 4);
            Assert.All(rows, r => Assert.Contains(",5.000,DCV", r));
        }

        [Fact]
        public void AlarmLog_AppendsTheStartAndStopLines_AndTheSerialLineAtEnd()
        {
            string log = Path.Combine(AppHost.Main == null ? null : AppHost.Home, "alarm-log.csv");
            // A line already in the file must survive, since the log is appended to.
            File.WriteAllText(log, "earlier line\r\n");
            MailTests.Start(One, Limits(() =>
            {
                SettingData.Instance.BIsSaveAlarmInfo[0] = true;
                SettingData.Instance.AlarmSavePath = log;
                // With method 0 the earlier line is kept, as the final match requires.
                SettingData.Instance.AlarmInfoFileMethod = 0;
            }));
            MailTests.Serve(Five);
            Assert.True(AppHost.WaitFor(() => AlarmManage.Instance.getUpperAlarmCount(0) == 1));
            MailTests.Serve(One);
            // Gives the program time to write the stop line before the measurement ends.
            AppHost.Pump(1000);
            MailTests.End();
            string text = File.ReadAllText(log);
            // Anchored at both ends, so nothing else may be written; "Stop" is followed by two
            // spaces, and the time is any text without a comma.
            Assert.Matches("^earlier line\r\n[^,\r\n]+,CH1,Start OVER,5.000,V\r\n[^,\r\n]+,CH1,Stop  OVER,1.000,V\r\nSerial No. CH1:10701\r\n$", text);
        }

        [Fact]
        public void AlarmForm_RefusesMailWithoutAddressSenderOrServer_ThenEachAlarmIsMailedAtOnce()
        {
            using (var smtp = new SmtpPeer())
            {
                // Message boxes from the form's checks are answered with OK.
                AppHost.Answer = DialogResult.OK;
                // The measurement is ended before the settings change, so no alarm runs under
                // half-made settings.
                MailTests.End();
                AppHost.Ui(() =>
                {
                    Limits(() => SettingData.Instance.BIsNotifyAlarmByMail[0] = true)();
                    // All five addresses, the sender and the server are empty, so all three checks
                    // fail at first.
                    SettingData.Instance.MailAddresses = new string[5];
                    SettingData.Instance.SendAddress = SettingData.Instance.MailSendServer = null;
                    SettingData.Instance.Subject = "Notification of Alarm";
                    SettingData.Instance.MailText = "Alarm on the bench";
                });
                var alarmForm = Open<AlarmForm>(() => ((ToolStripMenuItem)MailTests.Field(AppHost.Main, "toolStripMenuItemAlarm")).PerformClick());
                var ok = (Button)MailTests.Field(alarmForm, "buttonOk");
                var mailButton = ((Button[])MailTests.Field(alarmForm, "mailButtons"))[0];
                string[] missing = { "MailAddress", "SendAddress", "SendMailServer" };
                string[] box = { "textBoxAddress2", "textBoxSend", "textBoxServer" };
                // The address goes into the second box, so the first address stays empty, as the
                // check after the loop expects.
                string[] text = { "alarm@example.com", "pclink@example.com", "127.0.0.1" };
                // One pass more than there are missing items: each pass clicks OK and expects the
                // message for the next missing item, in this order; the last pass clicks OK with
                // everything set.
                for (int i = 0; i <= missing.Length; i++)
                {
                    lock (AppHost.Messages) AppHost.Messages.Clear();
                    AppHost.Ui(() => ok.PerformClick());
                    if (i == missing.Length)
                    {
                        break;
                    }
                    lock (AppHost.Messages) Assert.Equal(ResourceMng.Instance.resMgr.GetString(missing[i]) + ResourceMng.Instance.resMgr.GetString("IsntSet"), AppHost.Messages.Single());
                    var mailForm = Open<AlarmMailForm>(() => mailButton.PerformClick());
                    AppHost.Ui(() =>
                    {
                        mailForm.Controls.Find(box[i], true).Single().Text = text[i];
                        ((NumericUpDown)mailForm.Controls.Find("numericUpDownSmtp", true).Single()).Value = smtp.Port;
                        ((Button)mailForm.Controls.Find("buttonOk", true).Single()).PerformClick();
                    });
                }
                Assert.True(AppHost.WaitFor(() => !alarmForm.Visible));
                // Empty strings count as null here, so an unused address may be either.
                Assert.Equal(new[] { null, "alarm@example.com", "127.0.0.1", smtp.Port.ToString() },
                    new[] { SettingData.Instance.MailAddresses[0], SettingData.Instance.MailAddresses[1], SettingData.Instance.MailSendServer, SettingData.Instance.SmptNumberAlm.ToString() }.Select(x => x == "" ? null : x));

                // The empty action keeps the settings that the forms just saved.
                MailTests.Start(One, () => { });
                MailTests.Serve(Five);
                // Mail goes at once, one mail for the start of the alarm and one for its stop.
                Assert.True(AppHost.WaitFor(() => smtp.Mails.Count == 1));
                MailTests.Serve(One);
                Assert.True(AppHost.WaitFor(() => smtp.Mails.Count == 2));
                Assert.All(smtp.Mails, m => Assert.Contains("Subject: Notification of Alarm", m));
                // Body order: the mail text, then the log line, then the serial line, each ending
                // in a bare newline.
                Assert.Matches("^Alarm on the bench\n[^,\n]+,CH1,Start OVER,5.000,V\nSerial No. CH1:10701\n", SmtpPeer.Body(smtp.Mails[0]));
                Assert.Matches("^Alarm on the bench\n[^,\n]+,CH1,Stop  OVER,1.000,V\nSerial No. CH1:10701\n", SmtpPeer.Body(smtp.Mails[1]));
            }
        }

        [Fact]
        public void AlarmMail_GoesOutEveryMailIntervalMinutes_ThroughSmtpAuthAndPopBeforeSmtp()
        {
            using (var pop = new Pop3Peer { User = "bench", Password = "pw" })
            using (var smtp = new SmtpPeer { User = "bench", Password = "pw", Pop = pop })
            {
                Action settings = Limits(() =>
                {
                    var s = SettingData.Instance;
                    s.BIsNotifyAlarmByMail[0] = true;
                    s.MailAddresses = new[] { "alarm@example.com", "", "", "", "" };
                    s.SendAddress = "pclink@example.com";
                    s.MailSendServer = "127.0.0.1";
                    s.SmptNumberAlm = smtp.Port;
                    s.BIsSmtpAuthentication = s.BIsPopBeforeValidAlm = true;
                    s.MailUserName = "bench";
                    s.MailPassword = "pw";
                    s.Pop3NumberAlm = pop.Port;
                });
                MailTests.End();
                // Set on the UI thread before the forms open, so the forms show these values.
                AppHost.Ui(settings);
                // 3 typed into the Interval box, which starts at 0, then OK in both forms.
                var alarmForm = Open<AlarmForm>(() => ((ToolStripMenuItem)MailTests.Field(AppHost.Main, "toolStripMenuItemAlarm")).PerformClick());
                var mailForm = Open<AlarmMailForm>(() => ((Button[])MailTests.Field(alarmForm, "mailButtons"))[0].PerformClick());
                AppHost.Ui(() =>
                {
                    var box = mailForm.Controls.Find("textBoxInterval", true).Single();
                    Assert.Equal("0", box.Text);
                    box.Text = "3";
                    ((Button)mailForm.Controls.Find("buttonOk", true).Single()).PerformClick();
                });
                AppHost.Ui(() => ((Button)MailTests.Field(alarmForm, "buttonOk")).PerformClick());
                Assert.Equal(3, SettingData.Instance.MailInterval);
                // Limits runs again here but leaves MailInterval alone, so the 3 entered above
                // stays.
                MailTests.Start(One, settings);
                // Once the timer's tick at Start has run, the timer is stopped and its minutes are ticked here.
                var alarm = AlarmManage.Instance;
                // Only after the first tick has run is the timer stopped with Change(-1, -1), so
                // from then on minutes pass only by explicit calls to tick.
                Assert.True(AppHost.WaitFor(() => (int)MailTests.Field(alarm, "timerCount") == 1));
                AppHost.Ui(() => ((System.Threading.Timer)MailTests.Field(alarm, "timer")).Change(-1, -1));
                Action minute = () => ImportTests.Call(alarm, "tick", (object)null);
                MailTests.Serve(Five);
                Assert.True(AppHost.WaitFor(() => alarm.getUpperAlarmCount(0) >= 1, 30000), Diagnosis());
                MailTests.Serve(One);
                // Both the start and the stop line must be queued before any minute is ticked.
                Assert.True(AppHost.WaitFor(() => ((System.Collections.ICollection)MailTests.Field(alarm, "alarmMailList")).Count == 2, 30000), Diagnosis());
                minute();
                minute();
                // After two minutes nothing has gone out; the third minute sends both lines in one
                // mail.
                Assert.Empty(smtp.Mails);
                minute();
                Assert.Single(smtp.Mails);
                Assert.Matches("Start OVER,5.000,V\n(.|\n)*Stop  OVER,1.000,V\n", Bodies(smtp));
                // At least one POP login shows that POP before SMTP took place.
                Assert.True(pop.Logins >= 1);
                Assert.Contains("Serial No. CH1:10701\n", Bodies(smtp));
            }
        }

        [Fact]
        public void AlarmMailFile_EachBatchReadsOnlyTheLinesAddedSince_AlsoInMultiByteText()
        {
            // The unit is a multi-byte character, so each line's length in bytes differs from its
            // length in characters.
            var lines = new[] { "2026/01/02 03:04:05,CH1,Start OVER,5.000,度\r\n", "2026/01/02 03:04:06,CH1,Stop  OVER,1.000,度\r\n" };
            string[] batches = AppHost.Ui(() =>
            {
                var file = new AlarmMailFile();
                // The mail file is emptied before use and again in finally, so no other test sees
                // these lines.
                file.refreshFile();
                try
                {
                    // After each write, the read must give back only the line just written.
                    return lines.Select(line => { file.write(line); return file.readFromEnd(1); }).ToArray();
                }
                finally
                {
                    file.refreshFile();
                }
            });
            Assert.Equal(lines, batches);
        }

        [Fact]
        public void AlarmSound_PlaysDuringTheAlarm_AndTheOKSoundForAManualReadingInRange()
        {
            // ALSA plays into a file here: a small reader drains the pipe at a steady pace.
            string dir = Path.Combine(AppHost.Main == null ? null : AppHost.Home, "sound"), raw = Path.Combine(dir, "out.raw"), pace = Path.Combine(dir, "pace.py");
            Directory.CreateDirectory(dir);
            // The reader passes at most 16000 bytes every 0.05 s, so playing takes real time and
            // out.raw keeps growing for as long as sound plays.
            File.WriteAllText(pace, "import sys, time\nout = open(sys.argv[1], 'ab', 0)\nwhile True:\n    b = sys.stdin.buffer.read1(16000)\n    if not b: break\n    out.write(b)\n    time.sleep(0.05)\n");
            // With HOME set to dir, ALSA reads this .asoundrc: the default device writes raw
            // samples through the pace script.
            File.WriteAllText(Path.Combine(dir, ".asoundrc"), "pcm.!default { type file slave.pcm \"null\" file \"|python3 " + pace + " " + raw + "\" format \"raw\" }\n");
            string wav = Path.Combine(dir, "beep.wav");
            using (var w = new BinaryWriter(File.Create(wav)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray());
                // PCM, mono, 8000 Hz, 16-bit: a byte rate of 8000 × 2 = 16000 and a block align of
                // 2.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(16000);
                // 8000 samples of 2 bytes each make 16000 data bytes, one second of sound; sin(i /
                // 5) repeats about every 31 samples, roughly 255 Hz.
                for (int i = 0; i < 8000; i++) w.Write((short)(8000 * Math.Sin(i / 5.0)));
            }
            // Kept so that finally can bring HOME back for later tests.
            string home = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", dir);
            Func<long> size = () => File.Exists(raw) ? new FileInfo(raw).Length : 0;
            // Sound counts as playing if out.raw grows within 0.7 s.
            Func<bool> playing = () => { long a = size(); System.Threading.Thread.Sleep(700); return size() > a; };
            // stopped within about 10 s (a busy machine may take the program's reading some seconds)
            Func<bool> stops = () => Enumerable.Range(0, 15).Any(i => !playing());
            try
            {
                MailTests.Start(One, Limits(() =>
                {
                    var s = SettingData.Instance;
                    s.BIsAlarmSound[0] = s.BIsSoundDuringAlarm = true;
                    s.AlarmSoundPath = wav;
                }));
                Assert.False(playing());
                MailTests.Serve(Five);
                Assert.True(AppHost.WaitFor(() => AlarmManage.Instance.getUpperAlarmCount(0) == 1, 30000), Diagnosis());
                // Lets playback start before it is checked.
                AppHost.Pump(2500);
                Assert.True(playing());
                MailTests.Serve(One);
                Assert.True(stops());

                // by hand: a reading in range plays the OK sound for OKSoundSecond seconds
                MailTests.Start(One, Limits(() =>
                {
                    var s = SettingData.Instance;
                    // With readings only on request, the single reading comes from the manual
                    // button.
                    s.IntervalUnit = (int)IntervalUnitProvider.Unit.Request;
                    s.BIsAlarmSound[0] = s.BIsOKSound = true;
                    s.OKSoundPath = wav;
                    // One second of OK sound, so it must stop by itself.
                    s.OKSoundSecond = 1;
                }));
                Assert.False(playing());
                AppHost.Ui(() => FormsInfo.Instance.GraphForm.toolStripButtonManual.PerformClick());
                Assert.True(AppHost.WaitFor(() => MeasureData.Instance.TotalDataNum == 1));
                Assert.True(playing());
                Assert.True(stops());
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", home);
            }
        }
    }
}
