using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// The graph window's jobs in the running program: measuring with the HidApi stand-in's meters
    /// (started, paused and ended from the graph's tool strip), the graph's drawing, zoom, X points,
    /// cursors, Y axis and alarm lines, and the interval, error message and find windows.
    /// </summary>
    [Collection("App")]
    public class GraphTests : IDisposable
    {
        // 12.345 V DC, 13.345 V DC
        const string PC773 = "meter 0773 10001\nlive 00 31 32 33 34 35 3B 30 31 38 0D 0A\nlive 00 31 33 33 34 35 3B 30 31 38 0D 0A\n";
        // -1.234 mA DC
        const string PC773mA = "meter 0773 10001\nlive 00 30 31 32 33 34 3F 34 30 38 0D 0A\n";
        // 12.34 V DC
        const string PC700 = "meter 0700 10002 130\nlive 00 00 20 00 A0 DB E9 E4 00 00 00 00 00 00 00 00 20 00 00 00 00 00 82 00 00 00 00\n";

        static GraphForm Graph
        {
            get { return FormsInfo.Instance.GraphForm; }
        }

        public GraphTests()
        {
            AppHost.Answer = DialogResult.OK;
            AppHost.Ui(() =>
            {
                // Every test starts with the fewest X points, equal X axis and no zoom, so pixel
                // and point counts do not depend on an earlier test.
                SettingData.Instance.XAxisCount = GRAPH.XAXIS_MIN;
                SettingData.Instance.BIsValidXAxisEqual = true;
                SettingData.Instance.HZoomIndex = GRAPH.ZOOM_IN0;
                SettingData.Instance.VZoomIndex = GRAPH.ZOOM_IN0;
                Graph.drawGraphSet(true, false);
            });
        }

        public void Dispose()
        {
            AppHost.OnDialog = null;
            AppHost.Ui(() =>
            {
                // Measuring is ended so that no reading goes on into the next test.
                if (MeasureState.Instance.State == MeasureState.STATE.MEASURING || MeasureState.Instance.State == MeasureState.SUSPEND)
                {
                    MeasureOperate.Instance.end();
                }
                // The button toggles cursor mode, so one click leaves it.
                if (Graph.isCursorMode())
                {
                    Graph.toolStripButtonCursor.PerformClick();
                }
                // These are the settings the tests change. AlarmManage is initialised again so the
                // cleared alarms take effect.
                SettingData.Instance.IntervalUnit = 0;
                SettingData.Instance.BIsYFixed = false;
                SettingData.Instance.BIsAllStop = false;
                SettingData.Instance.BIsDrawAlarmLines[1] = false;
                SettingData.Instance.UpperAlarmValids[1] = false;
                SettingData.Instance.LowerAlarmValids[1] = false;
                SettingData.Instance.BIsDispAlarmInfo[1] = false;
                SettingData.Instance.MemoValids[0] = false;
                AlarmManage.Instance.initialize();
                Graph.drawGraphSet(true, true);
            });
            // This is the answer the other test classes rely on.
            AppHost.Answer = DialogResult.Yes;
        }

        /// <summary>
        /// Plugs in the meters (CH1, CH2...) with the given settings and starts measuring from the
        /// graph's Start button; returns when count rows are recorded.
        /// </summary>
        static void Measure(int count, Action settings = null, string meter1 = PC773)
        {
            string[] meters = { meter1, PC700 };
            AppHost.Ui(() =>
            {
                // A running measurement is ended first, so delete starts the run from zero points.
                if (MeasureState.Instance.State == MeasureState.STATE.MEASURING || MeasureState.Instance.State == MeasureState.SUSPEND)
                {
                    MeasureOperate.Instance.end();
                }
                MeasureOperate.Instance.delete();
                SettingData.Instance.clearDeviceInfo();
                for (int i = 0; i < meters.Length; i++)
                {
                    // Serial numbers 10001 and 10002 match the "meter" lines of the strings, so
                    // CH1 takes meter1 and CH2 takes PC700.
                    SettingData.Instance.DeviceArray[i].serialNumber = 10001 + i;
                    SettingData.Instance.DeviceArray[i].chNumber = i;
                    SettingData.Instance.DeviceArray[i].dmmModel = (i == 0) ? MODEL.PC773 : MODEL.PC7x0;
                    SettingData.Instance.DeviceArray[i].bIsValid = true;
                }
                // Settings are applied after the devices are registered and before the meters
                // appear, so this run is measured with them.
                if (settings != null)
                {
                    settings();
                }
                // The meters are written last. The waits below then time the handles from this
                // write.
                File.WriteAllText(AppHost.MeterFile, string.Concat(meters));
            });
            // A handle of -1 means the meter is not open yet.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10001) != (IntPtr)(-1)
                && DeviceInfoMng.Instance.getHandle(10002) != (IntPtr)(-1)));
            Assert.Equal(MeasureState.STATE.MEASURING, AppHost.Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm" && f.Visible).ToList())
                {
                    f.Close();
                }
                FormsInfo.Instance.MainForm.updateMeasGui();
                Graph.toolStripButtonStart.PerformClick();
                return MeasureState.Instance.State;
            }));
            // The rows counted start once both meters have answered.
            Assert.True(AppHost.WaitFor(() => Graph.PointTotalNum >= count
                && (count == 0 || FormsInfo.Instance.DataListForm.richTextBoxValue.Lines.Count(l => l.Contains("45,DCV,") && l.Contains(",12.34,DCV")) >= count)), ListText());
        }

        static void End()
        {
            AppHost.Ui(() => Graph.toolStripButtonEnd.PerformClick());
        }

        internal static void MenuClick(string field)
        {
            MenuItem(field).PerformClick();
        }

        static ToolStripMenuItem MenuItem(string field)
        {
            // The field name must match the MainForm field exactly. An unknown name makes GetField
            // return null and the cast call throws.
            return (ToolStripMenuItem)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(FormsInfo.Instance.MainForm);
        }

        /// <summary>
        /// Answers the next modal form of type T with a, then lets it be.
        /// </summary>
        internal static void OnDialog<T>(Action<T> a) where T : Form
        {
            AppHost.OnDialog = f =>
            {
                if (!(f is T))
                {
                    return false;
                }
                // The handler removes itself before running a, so a form that a opens is not taken
                // by it. Forms of another type return false and are left alone, with the handler
                // kept for the next one.
                AppHost.OnDialog = null;
                a((T)f);
                return true;
            };
        }

        static DataGridView InfoGrid()
        {
            return AppHost.Find<DataGridView>(FormsInfo.Instance.InfoDispForm, "dataGridView1");
        }

        static string ListText()
        {
            return AppHost.Ui(() => FormsInfo.Instance.DataListForm.richTextBoxValue.Text);
        }

        /// <summary>
        /// Number of pixels of the plot (right of the Y labels, below the legend) in about colour c.
        /// </summary>
        static int Pixels(Color c)
        {
            return AppHost.Ui(() =>
            {
                using (Bitmap bmp = Graph.getGraphImage())
                {
                    int n = 0;
                    // Starting at x 72 and y 20 skips the Y labels and the legend, which are drawn
                    // in the channel colours too.
                    for (int x = 72; x < bmp.Width; x++)
                        for (int y = 20; y < bmp.Height; y++)
                        {
                            Color p = bmp.GetPixel(x, y);
                            // Channel differences are summed, so a pixel (255, 10, 120) counts as
                            // pink (255, 0, 128): 0 + 10 + 8 = 18, under 60. Antialiased edges of
                            // a line fall in or out by this bound.
                            if (Math.Abs(p.R - c.R) + Math.Abs(p.G - c.G) + Math.Abs(p.B - c.B) < 60) n++;
                        }
                    return n;
                }
            });
        }

        static Color Ch(int ch)
        {
            return SettingData.Instance.getColor(ch);
        }

        [Fact]
        public void FactorySettingsThenMeasuringDrawsTheCurvesOfAFreshStart()
        {
            MenuDriver.Run("toolStripMenuItemDefault", MenuDriver.Password(PASSWORD.DEFAULT));
            Assert.Equal(new[] { GRAPH.ZOOM_IN0, GRAPH.ZOOM_IN0 }, new[] { SettingData.Instance.HZoomIndex, SettingData.Instance.VZoomIndex });
            // 20 rows of the fresh start's 800 points take up a fortieth of the width.
            Measure(20);
            Assert.True(Pixels(Ch(0)) > 10 && Pixels(Ch(1)) > 10);
        }

        [Fact]
        public void FourWindowsAndTheWindowMenuPlacesTheGraph()
        {
            AppHost.Ui(() =>
            {
                Assert.True(FormsInfo.Instance.MainForm.Visible && FormsInfo.Instance.DataListForm.Visible
                    && FormsInfo.Instance.InfoDispForm.Visible && Graph.Visible);
                MenuClick("toolStripMenuItemTabletDisp");
                Assert.Equal(new Rectangle(0, 200, 800, 400), Graph.Bounds);
                // Exit saves these settings.
                Assert.Equal(new Point(800, 400), SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.GRAPH]);
                Assert.Equal(new Point(0, 200), SettingData.Instance.Locations[(int)FormsInfo.FormOrder.GRAPH]);
                MenuClick("toolStripMenuItemMaxSize");
                Assert.Equal(Screen.PrimaryScreen.WorkingArea.Width, Graph.Width);
                MenuClick("toolStripMenuItemInitialDisp");
                MainForm main = FormsInfo.Instance.MainForm;
                DataListForm list = FormsInfo.Instance.DataListForm;
                Assert.Equal(new Rectangle(main.Left, list.Bottom, ScreenManage.Instance.Width,
                    ScreenManage.Instance.Height - ScreenManage.Instance.MainMenuHeight - list.Height), Graph.Bounds);
            });
            // Options' screen size lays the windows out again.
            Options("radioButton1024x768");
            Assert.Equal(1024, AppHost.Ui(() => Graph.Width));
            Options("radioButton800x600");
            Assert.Equal(800, AppHost.Ui(() => Graph.Width));
        }

        /// <summary>
        /// Ticks the check box or radio button of that name in Options and presses OK.
        /// </summary>
        static void Options(string name)
        {
            OnDialog<OptionForm>(f =>
            {
                Control c = AppHost.Find<Control>(f, name);
                // Any control that is neither a CheckBox nor a RadioButton throws on the cast. The
                // option is only ever ticked here, never cleared.
                if (c is CheckBox)
                {
                    ((CheckBox)c).Checked = true;
                }
                else
                {
                    ((RadioButton)c).Checked = true;
                }
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
            });
            AppHost.Ui(() => MenuClick("toolStripMenuItemOption"));
        }

        [Fact]
        public void FileExitAsksThenSavesTheSettingsAndDropsTheTempData()
        {
            // A second PCLink7, started as the README starts it, is ended from its File menu by the
            // keyboard and mouse (xdotool), as a user ends it.
            string home = Path.Combine(AppHost.Home, "exit");
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", "PCLink7.exe") { UseShellExecute = false };
            // HOME decides where the second program writes its PCLink7 folder, which is read back
            // below. The meters file it is given is never written here, so it starts without
            // meters.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["HIDAPI_METERS"] = Path.Combine(home, "no-meters.txt");
            string title = AppHost.Ui(() => FormsInfo.Instance.MainForm.Text);
            // This program's windows stand where the second one's open: they step aside meanwhile.
            Form[] mine = AppHost.Ui(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray());
            AppHost.Ui(() => Array.ForEach(mine, f => f.Hide()));
            using (Process app = Process.Start(start))
            {
                try
                {
                    // The start-up window bears the same title: the main window is the one left once the menu is up.
                    Func<string, string> named = name => FileTests.Tool("xdotool", "search --onlyvisible --pid " + app.Id + " --name .").Split('\n')
                        .FirstOrDefault(w => w != "" && FileTests.Tool("xdotool", "getwindowname " + w).Trim() == name);
                    // The main window is looked up by title only after the menu strip's own window
                    // is up, with a limit of 60 s.
                    Assert.True(AppHost.WaitFor(() => named("menuStrip1") != null, 60000));
                    // This gives the main window time to take its title and input before the keys
                    // are sent.
                    System.Threading.Thread.Sleep(3000);
                    string window = named(title);
                    // The click at 20, 10 opens the File menu, and Up then reaches its last item.
                    // The first Return picks it, and the second answers the question the exit
                    // asks.
                    FileTests.Tool("xdotool", "windowfocus " + window + " mousemove --window " + window + " 20 10 click 1 sleep 0.5 key Up sleep 0.5 key Return sleep 1 key Return");
                    Assert.True(app.WaitForExit(20000));
                }
                finally
                {
                    // Runs even when an assertion fails, so no second program outlives the test
                    // and this program's windows come back.
                    if (!app.HasExited)
                    {
                        app.Kill();
                    }
                    AppHost.Ui(() => Array.ForEach(mine, f => f.Show()));
                }
            }
            string folder = Path.Combine(home, "PCLink7");
            using (Stream xml = File.OpenRead(Path.Combine(folder, "PCLink7_config")))
            {
                var saved = (SettingData)new XmlSerializer(typeof(SettingData)).Deserialize(xml);
                Assert.NotEqual(Point.Empty, saved.Sizes[(int)FormsInfo.FormOrder.GRAPH]);
            }
            // Exit leaves the Temp folder empty.
            Assert.Empty(Directory.GetFiles(Path.Combine(folder, "Temp")));
        }

        [Fact]
        public void MeasuringTwoMetersDrawsBothLinesAndFillsListAndInfo()
        {
            Measure(5);
            Assert.True(Pixels(Ch(0)) > 50);
            Assert.True(Pixels(Ch(1)) > 50);
            Assert.Contains(",12.34,DCV", ListText());
            // CH1 alternates 12.345 and 13.345, so either reading may be the latest.
            Assert.Matches("CH1 1[23].345 DCV", AppHost.Ui(() => (string)InfoGrid()[0, 0].Value));
            Assert.Equal("CH2 12.34 DCV", AppHost.Ui(() => (string)InfoGrid()[0, 1].Value));
        }

        [Fact]
        public void PauseStartEndAndDelete()
        {
            Measure(3);
            AppHost.Ui(() => Graph.toolStripButtonPause.PerformClick());
            long paused = AppHost.Ui(() => Graph.PointTotalNum);
            AppHost.Pump(1000);
            Assert.Equal(paused, AppHost.Ui(() => Graph.PointTotalNum));
            Assert.True(AppHost.Ui(() => Graph.isStartButtonEnable() && !Graph.toolStripButtonPause.Enabled));

            AppHost.Ui(() => Graph.toolStripButtonStart.PerformClick());
            Assert.True(AppHost.WaitFor(() => Graph.PointTotalNum > paused + 2));

            End();
            long ended = AppHost.Ui(() => Graph.PointTotalNum);
            AppHost.Pump(800);
            Assert.Equal(ended, AppHost.Ui(() => Graph.PointTotalNum));
            Assert.Equal(MeasureState.STATE.STOP, AppHost.Ui(() => MeasureState.Instance.State));
            // Every recorded point gives exactly one row in the list.
            Assert.Equal((int)ended, ListText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            string temp = SettingData.MyDocument + "/Temp";
            // The rows reach the temp file only after End, from the save thread.
            Assert.True(AppHost.WaitFor(() => Directory.GetFiles(temp).Any(f => File.ReadAllText(f).Contains(",12.34,DCV"))));

            Assert.True(AppHost.Ui(() => Graph.toolStripButtonDel.Enabled), "del");
            AppHost.Ui(() => Graph.toolStripButtonDel.PerformClick());
            Assert.Equal(0, AppHost.Ui(() => Graph.PointTotalNum));
            Assert.Equal("", ListText());
            Assert.Equal(0, Pixels(Ch(0)));
            Assert.False(AppHost.Ui(() => Graph.toolStripButtonDel.Enabled));
        }

        [Fact]
        public void ManualIntervalRecordsOneRowPerPress()
        {
            Measure(0, () => SettingData.Instance.IntervalUnit = 4);
            // Interval unit 4 records no rows on its own. Only a press of Manual adds one.
            Assert.True(AppHost.Ui(() => Graph.toolStripButtonManual.Visible && Graph.toolStripButtonManual.Enabled));
            AppHost.Pump(800);
            Assert.Equal(0, AppHost.Ui(() => Graph.PointTotalNum));
            AppHost.Ui(() => Graph.toolStripButtonManual.PerformClick());
            Assert.True(AppHost.WaitFor(() => Graph.PointTotalNum == 1));
            AppHost.Pump(800);
            Assert.Equal(1, AppHost.Ui(() => Graph.PointTotalNum));
        }

        [Fact]
        public void IntervalWindowSetsTheSamplingInterval()
        {
            OnDialog<IntervalForm>(f =>
            {
                AppHost.Find<RadioButton>(f, "radioButton2").Checked = true;
                AppHost.Find<NumericUpDown>(f, "numericUpDownValue").Value = 3;
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
            });
            AppHost.Ui(() => MenuClick("toolStripMenuItemInterval"));
            Assert.Equal(2, SettingData.Instance.IntervalUnit);
            // Unit 2 with value 3 gives 3 × 60 000 = 180 000 ms.
            Assert.Equal(180000, AppHost.Ui(() => FormsInfo.Instance.MainForm.getMillSecondInterval()));
            Assert.False(AppHost.Ui(() => Graph.toolStripButtonManual.Visible));
        }

        [Fact]
        public void UnpluggedMeterShowsMessageFormOrStopsAll()
        {
            Func<MessageForm> message = () => Application.OpenForms.OfType<MessageForm>().FirstOrDefault(f => f.Visible);
            Measure(2);
            // Leaving only PC700 in the file unplugs CH1.
            File.WriteAllText(AppHost.MeterFile, PC700);
            Assert.True(AppHost.WaitFor(() => message() != null));
            AppHost.Ui(() =>
            {
                MessageForm f = message();
                Assert.EndsWith(" CH:1", f.Text);
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
                // The message's OK leaves the measurement running.
                Assert.Equal(MeasureState.STATE.MEASURING, MeasureState.Instance.State);
            });
            // Closed, it lets the next loss of the meter open a new one, once the meter is back: the
            // rows show the loss before the meter is plugged in again and read.
            Func<bool> read = () => ListText().Split('\n').Last(l => l.Length > 0).Contains("45,DCV");
            // A row without CH1's reading must come first, so that the next message proves a new
            // loss.
            Assert.True(AppHost.WaitFor(() => !read()));
            File.WriteAllText(AppHost.MeterFile, PC773 + PC700);
            Assert.True(AppHost.WaitFor(read));
            File.WriteAllText(AppHost.MeterFile, PC700);
            Assert.True(AppHost.WaitFor(() => message() != null));
            AppHost.Ui(() => message().Close());
            End();

            // With stop-all ticked, a lost meter ends the measurement. It gets a logged message
            // rather than a MessageForm.
            Options("checkBoxStop");
            Measure(2);
            int before = AppHost.Messages.Count;
            File.WriteAllText(AppHost.MeterFile, PC700);
            Assert.True(AppHost.WaitFor(() => MeasureState.Instance.State == MeasureState.STATE.STOP));
            Assert.True(AppHost.WaitFor(() => AppHost.Messages.Skip(before).Any(m =>
                m.Contains(ResourceMng.Instance.resMgr.GetString("GettingDataIsStopped")))));
            Assert.Null(AppHost.Ui(message));
        }

        [Fact]
        public void MeterLostFirstToTheScan_IsReadAgainOnceTheScanFindsIt()
        {
            Measure(2);
            // A scan without the meters, handled before CH1's reading thread has a failed read: it
            // closes the handle that thread holds. The meters stay in the file for the next scan.
            AppHost.Ui(() => ImportTests.Call(FormsInfo.Instance.MainForm, "notifyDeviceChanged", (object)Enumerable.Range(0, 10).Select(i => new DeviceInfo()).ToArray()));
            Func<string[]> last = () => ListText().Split('\n').Where(l => l.Length > 0).Reverse().Take(5).ToArray();
            // The reading is first lost and then five rows in a row carry it again.
            Assert.True(AppHost.WaitFor(() => !last()[0].Contains("45,DCV")));
            Assert.True(AppHost.WaitFor(() => last().All(l => l.Contains("45,DCV"))));
        }

        [Fact]
        public void ColourAndTimeStampRedrawTheGraph()
        {
            Measure(3);
            End();
            Color pink = Color.FromArgb(255, 0, 128);
            OnDialog<SettingColorForm>(f =>
            {
                // CH1's colour as the colour dialog gives it back
                ((Label[])typeof(SettingColorForm).GetField("colorLabels", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))[0].BackColor = pink;
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
            });
            AppHost.Ui(() => MenuClick("toolStripMenuItemChColor"));
            Assert.Equal(pink.ToArgb(), Ch(0).ToArgb());
            Assert.True(Pixels(pink) > 50);

            Func<byte[]> picture = () => AppHost.Ui(() =>
            {
                using (var s = new MemoryStream())
                {
                    Graph.getGraphImage().Save(s, System.Drawing.Imaging.ImageFormat.Png);
                    return s.ToArray();
                }
            });
            AppHost.Ui(() => MenuClick("toolStripMenuItemProgress"));
            byte[] elapsed = picture();
            AppHost.Ui(() => MenuClick("toolStripMenuItemStamp"));
            // The same drawing gives the same PNG bytes, so switching back to elapsed time must
            // match exactly.
            Assert.NotEqual(elapsed, picture());
            AppHost.Ui(() => MenuClick("toolStripMenuItemProgress"));
            Assert.Equal(elapsed, picture());
        }

        [Fact]
        public void AdditionalInfoShowsInTheRows()
        {
            string[] items = { "toolStripMenuItemDataNum", "toolStripMenuItemDate", "toolStripMenuItemCh" };
            AppHost.Ui(() =>
            {
                // The menu items toggle, and the finally block clicks them again to switch them
                // off. Rows are deleted first so the list holds only this run.
                MeasureOperate.Instance.delete();
                foreach (string item in items)
                {
                    MenuClick(item);
                }
            });
            try
            {
                Measure(2, () =>
                {
                    SettingData.Instance.MemoValids[0] = true;
                    SettingData.Instance.MemoEdits[0] = "probe";
                });
                Assert.Matches("^1," + DateTime.Now.ToString("yyyy/MM/dd") + ",[0-9:.]+,CH1,probe,1[23].345,DCV,CH2,12.34,DCV", ListText());
            }
            finally
            {
                End();
                AppHost.Ui(() =>
                {
                    foreach (string item in items)
                    {
                        MenuClick(item);
                    }
                });
            }
        }

        [Fact]
        public void ExcelFormatFoldsThePrefixIntoTheValue()
        {
            // 5.678 kOhm
            const string kOhm = "meter 0773 10001\nlive 00 32 35 36 37 38 33 30 30 30 0D 0A\n";
            Func<string, string> row = value => ListText().Split('\n').Select(l => l.TrimEnd('\r')).FirstOrDefault(l => l.Contains(value));
            Measure(0, null, kOhm);
            Assert.True(AppHost.WaitFor(() => row(",12.34,DCV") != null));
            // The DMM format keeps the prefix in the unit, and both rows end with two empty
            // fields.
            Assert.EndsWith(",5.678,kOM,12.34,DCV,,", row(",12.34,DCV"));
            AppHost.Ui(() => MenuClick("toolStripMenuItemExcel"));
            try
            {
                Measure(0, null, kOhm);
                Assert.True(AppHost.WaitFor(() => row(",DCV") != null));
                // Excel format gives 5.678 kOhm as 5.678E+03 OM, and 12.34 as 1.234E+01.
                Assert.EndsWith(",5.678E+03,OM,1.234E+01,DCV,,", row(",DCV"));
            }
            finally
            {
                End();
                AppHost.Ui(() => MenuClick("toolStripMenuItemDmm"));
            }
        }

        [Fact]
        public void DataListScrollsBackThroughTheTempFile()
        {
            // Numbered rows let row 1 be told apart after scrolling back.
            Measure(1, () => SettingData.Instance.IsAddInfDataNum = true);
            // More rows than the list keeps, handed on as MeasureManageThread hands its snapshots.
            MethodInfo getData = typeof(MainForm).GetMethod("getDataOnInterval", BindingFlags.NonPublic | BindingFlags.Instance);
            // One snapshot of the readings is handed on 3300 times below.
            ValueInfo[] values = AppHost.Ui(() => Enumerable.Range(0, SettingData.DeviceMax).Select(i => new ValueInfo(MeasureData.Instance.getRcvValue(i))).ToArray());
            // a hundred at a time, so that the program's own messages are handled in between
            for (int i = 0; i < 33; i++)
            {
                AppHost.Ui(() =>
                {
                    for (int j = 0; j < 100; j++)
                    {
                        getData.Invoke(FormsInfo.Instance.MainForm, new object[] { values, DateTime.Now });
                    }
                });
            }
            End();
            DataListForm list = FormsInfo.Instance.DataListForm;
            AppHost.Ui(() =>
            {
                // After 3301 rows the list no longer holds row 1.
                Assert.DoesNotContain(list.richTextBoxValue.Lines, l => l.StartsWith("1,"));
                // From the top of the scroll bar, PageUp loads earlier rows from the temp file.
                AppHost.Find<VScrollBar>(list, "vScrollBar").Value = 0;
                list.openFindForm(new KeyEventArgs(Keys.PageUp));
                Assert.StartsWith("1,", list.richTextBoxValue.Lines[0]);
                Assert.StartsWith("2,", list.richTextBoxValue.Lines[1]);
            });
        }

        [Fact]
        public void VirtualDisplayOfAChannelShowsItsMetersReading()
        {
            Measure(1);
            ToolStripMenuItem virtualMenu = MenuItem("toolStripMenuItemVirtual");
            Action click = () => AppHost.Ui(() =>
            {
                virtualMenu.ShowDropDown();
                Assert.True(MenuItem("toolStripMenuItemVirtual2").Enabled);
                MenuClick("toolStripMenuItemVirtual2");
                virtualMenu.HideDropDown();
            });
            click();
            VirtualDisplayPC7x0Form display = AppHost.Ui(() => Application.OpenForms.OfType<VirtualDisplayPC7x0Form>().Single());
            // This skips "live " and parses the remaining hex pairs into the frame's bytes.
            byte[] frame = PC700.Split('\n')[1].Substring(5).Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();
            FieldInfo shown = typeof(VirtualDisplayPC7x0Form).GetField("saveData", BindingFlags.NonPublic | BindingFlags.Instance);
            // Only the frame's length is compared, since saveData may be longer.
            Assert.True(AppHost.WaitFor(() => ((byte[])shown.GetValue(display)).Take(frame.Length).SequenceEqual(frame)), BitConverter.ToString((byte[])shown.GetValue(display)) + " " + BitConverter.ToString(frame));
            // The menu item toggles, so the second click closes the display.
            click();
            Assert.True(display.IsDisposed);
        }

        [Fact]
        public void ZoomInOutAndBack()
        {
            AppHost.Ui(() =>
            {
                SettingData.Instance.XAxisCount = 800;
                // Each zoom step halves or doubles the X points: 800 to 400, then out twice to
                // 1600.
                Graph.toolStripButtonHZoomIn.PerformClick();
                Assert.Equal(400, Graph.getXAxisPoint());
                Graph.toolStripButtonHZoomOut.PerformClick();
                Graph.toolStripButtonHZoomOut.PerformClick();
                Assert.Equal(1600, Graph.getXAxisPoint());
                Graph.toolStripButtonVZoomIn.PerformClick();
                Assert.Equal(GRAPH.ZOOM_IN1, SettingData.Instance.VZoomIndex);
                Assert.True(Graph.isReturnScaleButtonEnable());
                Graph.toolStripButtonReturnScale.PerformClick();
                Assert.Equal(800, Graph.getXAxisPoint());
                Assert.Equal(GRAPH.ZOOM_IN0, SettingData.Instance.VZoomIndex);
                Assert.False(Graph.isReturnScaleButtonEnable());
                // Zoom stops at its last step.
                for (int i = 0; i < 8; i++)
                {
                    Graph.toolStripButtonHZoomIn.PerformClick();
                }
                Assert.Equal(GRAPH.ZOOM_IN6, SettingData.Instance.HZoomIndex);
                Assert.Equal(GRAPH.XAXIS_MIN, Graph.getXAxisPoint());
            });
        }

        [Fact]
        public void HundredXPointsAndTheAutomaticChoice()
        {
            AppHost.Ui(() =>
            {
                FormsInfo.Instance.InfoDispForm.setInfoSetting();
                Graph.toolStripComboBoxXPoint.Text = "100";
                Graph.applyXPointText();
                Assert.Equal(100, SettingData.Instance.XAxisCount);
                Assert.Equal(100, Graph.getXAxisPoint());
                Assert.Equal(100, InfoGrid()[1, 4].Value);
                // Out of range is clamped, text that is no number puts the setting back.
                Graph.toolStripComboBoxXPoint.Text = "5";
                Graph.applyXPointText();
                Assert.Equal(GRAPH.XAXIS_MIN, SettingData.Instance.XAxisCount);
                Graph.toolStripComboBoxXPoint.Text = "abc";
                Graph.applyXPointText();
                Assert.Equal(GRAPH.XAXIS_MIN.ToString(), Graph.toolStripComboBoxXPoint.Text);
                // Index 0 is the automatic choice, which turns off equal X axis.
                Graph.toolStripComboBoxXPoint.SelectedIndex = 0;
                Assert.False(SettingData.Instance.BIsValidXAxisEqual);
                FormsInfo.Instance.InfoDispForm.dispMeasureInfo();
            });
        }

        [Fact]
        public void CursorsShowTheirReadingsInTheInfoWindow()
        {
            Measure(6);
            End();
            AppHost.Ui(() =>
            {
                Graph.toolStripButtonCursor.PerformClick();
                Assert.True(Graph.isCursorMode(), "cursor " + Graph.toolStripButtonCursor.Enabled);
                Graph.setCursor(true, 110);
                Graph.setCursor(false, 10000);
                DataGridView grid = InfoGrid();
                Assert.Equal(ResourceMng.Instance.resMgr.GetString("CursorA"), grid[1, 0].Value);
                Assert.Equal("CH2", grid[0, 3].Value);
                Assert.Equal("12.34 V", grid[2, 3].Value);
                double a = double.Parse(((string)grid[1, 2].Value).Split(' ')[0]);
                double b = double.Parse(((string)grid[2, 2].Value).Split(' ')[0]);
                // The third column is the first minus the second in G6. For example, 13.345 and
                // 12.345 give "1 V".
                Assert.Equal((a - b).ToString("G6") + " V", grid[3, 2].Value);
                // The time between the cursors is under ten seconds. Its sign depends on which
                // cursor is earlier.
                Assert.Matches("^0:00:0[0-9]$", (string)grid[3, 1].Value.ToString().TrimStart('-'));
            });
            // The red and green pixels are the two cursor lines.
            Assert.True(Pixels(Color.Red) > 50 && Pixels(Color.Green) > 50);
            AppHost.Ui(() =>
            {
                Graph.toolStripButtonCursor.PerformClick();
                Assert.False(Graph.isCursorMode());
                Assert.NotEqual(ResourceMng.Instance.resMgr.GetString("CursorA"), InfoGrid()[1, 0].Value);
            });

            // No cursors for a measurement that shows its alarms in the information window.
            Measure(1, () =>
            {
                SettingData.Instance.UpperAlarmValids[1] = true;
                SettingData.Instance.UpperAlarmValues[1] = 1000;
                SettingData.Instance.AlarmUpperUnits[1] = 1;
                SettingData.Instance.BIsDispAlarmInfo[1] = true;
                AlarmManage.Instance.initialize();
            });
            // Alarm info shown in the information window disables cursors while measuring, and End
            // enables them again.
            Assert.False(AppHost.Ui(() => Graph.toolStripButtonCursor.Enabled));
            End();
            Assert.True(AppHost.Ui(() => Graph.toolStripButtonCursor.Enabled));
        }

        [Fact]
        public void YAxisFixedToTenVoltsAndAMeasurementInMilliampsIsStopped()
        {
            OnDialog<YAxisFixedForm>(f =>
            {
                GroupBox ch1 = f.Controls.OfType<GroupBox>().First(g => g.Text == "CH1");
                TextBox[] texts = ch1.Controls.OfType<TextBox>().ToArray();
                ComboBox[] units = ch1.Controls.OfType<ComboBox>().ToArray();
                // This sets CH1 to a maximum of 10 and a minimum of 0, with the second unit in
                // both lists.
                texts[0].Text = "10";
                texts[1].Text = "0";
                units[0].SelectedIndex = 1;
                units[1].SelectedIndex = 1;
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
            });
            AppHost.Ui(() => Graph.toolStripMenuItemYFixed.PerformClick());
            Assert.True(SettingData.Instance.BIsYFixed);
            Assert.Equal(10.0, SettingData.Instance.MaxYFixedValues[0]);

            // CH1 reads 12.345 V and more: above the fixed 0-10 V, so its line is off the graph.
            Measure(4);
            End();
            Assert.Equal(0, Pixels(Ch(0)));
            AppHost.Ui(() => Graph.toolStripMenuItemYAuto.PerformClick());
            Assert.True(Pixels(Ch(0)) > 50);

            // Choosing automatic Y cleared the fixed axis, so it is set again for the mA run.
            AppHost.Ui(() => SettingData.Instance.BIsYFixed = true);
            int before = AppHost.Messages.Count;
            Measure(0, null, PC773mA);
            Assert.True(AppHost.WaitFor(() => AppHost.Messages.Skip(before).Any(m =>
                m.Contains(ResourceMng.Instance.resMgr.GetString("UnitOfGettingDataIsDifferentFromYManual")))));
            // A reading in mA against a Y axis fixed in V stops the measurement.
            Assert.Equal(MeasureState.STATE.STOP, AppHost.Ui(() => MeasureState.Instance.State));
        }

        [Fact]
        public void AlarmLinesAreDrawn()
        {
            Measure(3);
            End();
            int plain = Pixels(Ch(1));
            AppHost.Ui(() =>
            {
                SettingData.Instance.UpperAlarmValids[1] = true;
                SettingData.Instance.UpperAlarmValues[1] = 20;
                SettingData.Instance.AlarmUpperUnits[1] = 1;
                SettingData.Instance.LowerAlarmValids[1] = true;
                SettingData.Instance.LowerAlarmValues[1] = 5000;
                SettingData.Instance.AlarmLowerUnits[1] = 0;
                SettingData.Instance.BIsDrawAlarmLines[1] = true;
                Graph.drawGraphSet(true, false);
            });
            // The two alarm lines are drawn in CH2's colour and add well over 400 pixels.
            Assert.True(Pixels(Ch(1)) > plain + 400);
        }

        /// <summary>
        /// Gives path to the next file dialog (Mono's dialog form: its unnamed file name box and
        /// its accept button).
        /// </summary>
        internal static void OnFileDialog(string path, string button)
        {
            AppHost.OnDialog = f =>
            {
                if (!f.GetType().Name.Contains("DialogForm"))
                {
                    return false;
                }
                AppHost.OnDialog = null;
                // The file name box is the first plain ComboBox, not a subclass, whose text is
                // still empty.
                f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = path;
                f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
                return true;
            };
        }

        [Fact]
        public void SavedRunOpensAsTheSamePoints()
        {
            Measure(6);
            End();
            Func<string[]> readings = () => AppHost.Ui(() =>
            {
                Graph.toolStripButtonCursor.PerformClick();
                Graph.setCursor(true, 110);
                Graph.setCursor(false, 10000);
                DataGridView grid = InfoGrid();
                // These are the cursor cells of rows 1 to 3, columns 1 to 3: the times and CH1's
                // values.
                string[] cells = Enumerable.Range(1, 3).SelectMany(r => Enumerable.Range(1, 3).Select(c => (string)grid[c, r].Value)).ToArray();
                Graph.toolStripButtonCursor.PerformClick();
                return cells;
            });
            string[] measured = readings();
            // The information window's max and min of each channel with their times
            Func<string> maxMin = () => AppHost.Ui(() =>
            {
                string cells = string.Join("|", InfoGrid().Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value + "")));
                // Everything from "CH1 Max" on is compared; the rows before it change with the
                // file name.
                return cells.Substring(cells.IndexOf("CH1 Max")).TrimEnd('|');
            });
            string measuredMaxMin = maxMin();
            long points = AppHost.Ui(() => Graph.PointTotalNum);
            string path = Path.Combine(AppHost.Home, "run.csv");
            // Saving only once the temp files exist and no save is running makes the file hold
            // every point.
            Assert.True(AppHost.WaitFor(() => TempFile.Instance.existTemporaryFiles() && !FormsInfo.Instance.MainForm.isSavingData()));
            OnFileDialog(path, "Save");
            AppHost.Ui(() => MenuClick("toolStripMenuItemSave"));
            Assert.True(File.Exists(path));

            OnFileDialog(path, "Open");
            AppHost.Ui(() => MenuClick("toolStripMenuItemOpen"));
            // An opened file puts the program in FILE_LOAD, not STOP.
            Assert.Equal(MeasureState.STATE.FILE_LOAD, AppHost.Ui(() => MeasureState.Instance.State));
            Assert.Equal(points, AppHost.Ui(() => Graph.PointTotalNum));
            Assert.Equal(measured, readings());
            Assert.Contains("run.csv", AppHost.Ui(() => Graph.Text));
            Assert.Equal(measuredMaxMin, maxMin());
            Assert.True(Pixels(Ch(1)) > 50);
            Assert.True(Pixels(SettingData.Instance.getGraphBackColor(false)) > 1000);
        }

        [Fact]
        public void RunBeyondTheFileLimitIsSavedInNumberedFiles_WithBackups()
        {
            Measure(3, () =>
            {
                SettingData.Instance.MaxDataLinesNum = 10;
                SettingData.Instance.BIsBackupData = true;
            });
            // Pause and End write the rows to the temp file; the second block passes the limit.
            AppHost.Ui(() => Graph.toolStripButtonPause.PerformClick());
            AppHost.Ui(() => Graph.toolStripButtonStart.PerformClick());
            // At least 14 points exceed the limit of 10 rows per file.
            Assert.True(AppHost.WaitFor(() => Graph.PointTotalNum >= 14));
            End();
            // The save thread clears its busy flag after each write, also when End's request is
            // still pending: the last row is waited for in the temp files instead.
            string[] listed = ListText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.True(AppHost.WaitFor(() => Directory.GetFiles(SettingData.MyDocument + "/Temp").Any(f => File.ReadAllText(f).Contains(listed.Last()))));
            string path = Path.Combine(AppHost.Home, "split.csv");
            OnFileDialog(path, "Save");
            AppHost.Ui(() => MenuClick("toolStripMenuItemSave"));
            string footer = AppHost.Ui(() => MeasureData.Instance.makeSystemInfoOfFile());
            // split1.csv, split2.csv and a third when the program's 10 s save timer split the second block
            string[] parts = Directory.GetFiles(AppHost.Home, "split*.csv").OrderBy(f => f).ToArray();
            // Files are numbered from 1 with no gaps, at least two of them.
            Assert.Equal(Enumerable.Range(1, Math.Max(2, parts.Length)).Select(i => "split" + i + ".csv"), parts.Select(Path.GetFileName));
            // Lines holding ":CH:" are header lines, not readings.
            Func<string, string[]> rows = f => File.ReadAllLines(f).Where(l => l.Contains(",12.34,DCV") && !l.Contains(":CH:")).ToArray();
            Assert.Equal(listed, parts.SelectMany(rows).ToArray());
            // Every file but the last holds at most 10 rows, and only the last ends with the
            // footer.
            Assert.All(parts.Take(parts.Length - 1), p => Assert.True(rows(p).Length <= 10));
            Assert.EndsWith(footer, File.ReadAllText(parts.Last()));
            string[] backups = Directory.GetFiles(SettingData.MyDocument + "/BackUp").OrderBy(f => f).ToArray();
            // Each saved file has a backup of the same number, and the first is a byte-for-byte
            // copy.
            Assert.Equal(parts.Select(p => Path.GetFileName(p).Replace("split", "BackUp")), backups.Select(Path.GetFileName));
            Assert.Equal(File.ReadAllText(parts[0]), File.ReadAllText(backups[0]));
        }

        [Fact]
        public void FindSelectsAValueInTheDataList()
        {
            Measure(4);
            End();
            string selected = null;
            int before = AppHost.Messages.Count;
            OnDialog<FindForm>(f =>
            {
                AppHost.Find<TextBox>(f, "textBoxFind").Text = "12.34,";
                AppHost.Find<Button>(f, "buttonFind").PerformClick();
                // The selection is read inside the handler, while the find window is still open.
                selected = FormsInfo.Instance.DataListForm.richTextBoxValue.SelectedText;
                AppHost.Find<TextBox>(f, "textBoxFind").Text = "99.99";
                // Clicked after this dialog handler returns, so that its message box is answered.
                f.BeginInvoke(new Action(() =>
                {
                    AppHost.Find<Button>(f, "buttonFind").PerformClick();
                    f.Close();
                }));
            });
            AppHost.Ui(() => MenuClick("toolStripMenuItem24"));
            Assert.Equal("12.34,", selected);
            // A search for "99.99" shows the NotFound message.
            Assert.Contains(AppHost.Messages.Skip(before), m => m == ResourceMng.Instance.resMgr.GetString("NotFound"));
        }
    }
}
