/*
 * Exercises the meter device layer inside the running program, with every test starting from
 * UseMeters. UseMeters rewrites the shared meter file and the assigned slots, waits until the
 * device manager reports exactly those serials, and closes any detection window. Scan and Getter
 * build a fresh scanner or measure getter through UsbFactory by type name, and Read flattens one
 * getMeasureValue call into a tuple so a whole reading can be compared at once. Handles from Scan
 * are closed again by Getter, Release or explicit closeHandle calls. UI-side state such as
 * SettingData, open forms and MeasureState is touched through AppHost.Ui, and the tests wait on
 * the program with AppHost.WaitFor.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// The device layer with the HidApi stand-in: detecting and assigning meters in the running
    /// program, the scanner, each measure getter on a frame the stand-in serves, and a lost handle
    /// adopted again. The meters are the running program's (AppHost.MeterFile), so the program sees
    /// what the tests plug in.
    /// </summary>
    [Collection("App")]
    public class DeviceTests
    {
        // -1.234 mA DC, low battery
        const string PC773 = "meter 0773 10001\nlive 00 30 31 32 33 34 3F 36 30 38 0D 0A\n";
        // -12.34 mA DC, low battery
        const string PC700 = "meter 0700 10002 130\nlive 00 00 20 80 A0 DB E9 E4 08 00 00 00 00 00 00 00 50 00 00 00 00 00 82 00 00 00 00\n";
        // 12.3456 V DC, low battery
        const string PC7000 = "meter 0700 10003 134\nlive 00 00 10 00 A0 DA F9 E4 7C 00 7F 80 00 00 00 00 00 00 00 00 00 00 86 00 00 00 00\n";
        // -12.34 mA DC, low battery
        const string PC20 = "meter 0020 10004\nlive 00 04 08 05 05 0B 09 0F 02 07 00 08 00 09 00\n";

        /// <summary>
        /// Handle value the tests expect in slots the scanner leaves unfilled and in a DeviceInfo
        /// after closeHandle.
        /// </summary>
        static readonly IntPtr None = (IntPtr)(-1);

        /// <summary>
        /// Takes the third field of a meter entry, split on spaces and newlines, so "meter 0773
        /// 10001\nlive ..." gives 10001 and "meter 0700 10002 130\n..." gives 10002.
        /// </summary>
        static long Serial(string meter)
        {
            return long.Parse(meter.Split(' ', '\n')[2]);
        }

        /// <summary>
        /// Maps the second field of the entry to a model name, split on spaces only. "0700" falls
        /// to the default PC7x0, so the PC700 and PC7000 entries share one model name, as does any
        /// other unknown code.
        /// </summary>
        static string Model(string meter)
        {
            switch (meter.Split(' ')[1])
            {
                case "0773": return MODEL.PC773;
                case "0020": return MODEL.PC20;
                default: return MODEL.PC7x0;
            }
        }

        /// <summary>
        /// Plugs in exactly these meters, assigned to CH1, CH2... and held by the program, with no
        /// detection window open.
        /// </summary>
        static void UseMeters(params string[] meters)
        {
            // Slots are filled in argument order, so the first meter gets channel 0 (CH1), the
            // second channel 1, and so on. The file is written in the same UI call, so the program
            // only sees the new meters with the matching assignment already in place.
            AppHost.Ui(() =>
            {
                SettingData.Instance.clearDeviceInfo();
                for (int i = 0; i < meters.Length; i++)
                {
                    SettingData.Instance.DeviceArray[i].serialNumber = Serial(meters[i]);
                    SettingData.Instance.DeviceArray[i].chNumber = i;
                    SettingData.Instance.DeviceArray[i].dmmModel = Model(meters[i]);
                    SettingData.Instance.DeviceArray[i].bIsValid = true;
                }
                File.WriteAllText(AppHost.MeterFile, string.Concat(meters));
            });
            // Empty slots carry serial 0 and are filtered out, and both sides are sorted, so the
            // wait checks the set of serials and not their slot order.
            var serials = meters.Select(Serial).OrderBy(s => s).ToArray();
            Assert.True(AppHost.WaitFor(() => serials.SequenceEqual(
                DeviceInfoMng.Instance.UiDevInfo.Select(d => d.serialNumber).Where(s => s > 0).OrderBy(s => s))));
            // Detected returns only the first visible detection form, so the loop keeps closing
            // and disposing until none is left.
            AppHost.Ui(() =>
            {
                Form f;
                while ((f = Detected()) != null)
                {
                    f.Close();
                    f.Dispose();
                }
            });
        }

        static Form Detected()
        {
            // A form counts only while visible, so a hidden DetectedDeviceForm is treated as
            // closed.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "DetectedDeviceForm" && f.Visible);
        }

        static DeviceInfo[] Scan()
        {
            DeviceScanner scanner = new UsbFactory().createDeviceScanner("PCLink7.CommonDeviceScanner");
            // The array is sized to MaxDeviceNumber and filled with fresh entries. Slots the
            // scanner does not fill keep handle None, which the scanner test checks.
            DeviceInfo[] info = Enumerable.Range(0, DeviceInfoMng.MaxDeviceNumber).Select(i => new DeviceInfo()).ToArray();
            Assert.True(scanner.detectDevice(ref info));
            return info;
        }

        /// <summary>
        /// The getter made by UsbFactory from its name, on a freshly scanned handle of the meter.
        /// </summary>
        static MeasureGetter Getter(string type, string meter)
        {
            // Keeps the handle of the slot whose serial matches the meter and closes every other
            // slot. As a result, only the returned getter holds a handle from this scan.
            MeasureGetter getter = new UsbFactory().createMeasureGetter("PCLink7." + type);
            DeviceInfo[] info = Scan();
            for (int i = 0; i < info.Length; i++)
            {
                if (info[i].serialNumber == Serial(meter))
                {
                    getter.Handle = info[i].handle;
                }
                else
                {
                    DeviceInfoMng.closeHandle(ref info[i]);
                }
            }
            return getter;
        }

        static (int, string, int, int, int, bool) Read(MeasureGetter getter)
        {
            // The value fields are returned together with the return code, even when the code is
            // non-zero.
            int ret = getter.getMeasureValue(out ValueInfo v);
            return (ret, v.mainValue, v.ansiExponent, v.mainFunc1, v.mainFunc2, v.bIsLowBattery);
        }

        static (int, string) MainText(MeasureGetter getter)
        {
            var (ret, main, _, _, _, _) = Read(getter);
            return (ret, main);
        }

        static void Release(MeasureGetter getter)
        {
            // closeHandle takes a DeviceInfo by ref, so the getter's handle is wrapped in a
            // throwaway one.
            DeviceInfo info = new DeviceInfo { handle = getter.Handle };
            DeviceInfoMng.closeHandle(ref info);
        }

        [Fact]
        public void Scanner_ListsTheFilesMeters_InAStableOrder_EachWithItsOwnOpenHandle()
        {
            // The file lists serials 10004, 10003, 10001, yet both scans are expected in ascending
            // serial order, followed by an empty slot with no model name and serial 0.
            UseMeters(PC20, PC7000, PC773);
            DeviceInfo[] first = Scan();
            DeviceInfo[] second = Scan();
            var expected = new[] { "PC773 10001", "PC700/710/720M/7000 10003", "PC20 10004", " 0" };
            Assert.Equal(expected, first.Take(4).Select(d => d.dmmModel + " " + d.serialNumber));
            Assert.Equal(expected, second.Take(4).Select(d => d.dmmModel + " " + d.serialNumber));
            Assert.All(first.Take(3).Concat(second.Take(3)), d => Assert.NotNull(d.devicePathname));
            var handles = first.Take(3).Concat(second.Take(3)).Select(d => d.handle).ToList();
            Assert.DoesNotContain(None, handles);
            // Six distinct handles means each scan opens its own handle even for the same meter.
            Assert.Equal(6, handles.Distinct().Count());
            Assert.All(first.Skip(3), d => Assert.Equal(None, d.handle));

            // closing one scan's handle leaves the other scan's handle of the same meter working
            DeviceInfoMng.closeHandle(ref first[0]);
            // closeHandle resets the entry itself, to serial 0 and handle None.
            Assert.Equal((0L, None), (first[0].serialNumber, first[0].handle));
            var getter = new PC773MeasureGetter { Handle = second[0].handle };
            Assert.Equal(0, getter.getMeasureValue(out _));
            for (int i = 0; i < 3; i++)
            {
                DeviceInfoMng.closeHandle(ref first[i]);
                DeviceInfoMng.closeHandle(ref second[i]);
            }
        }

        [Fact]
        public void PC773Getter_ReadsItsFrame()
        {
            UseMeters(PC773);
            MeasureGetter getter = Getter("PC773MeasureGetter", PC773);
            // Expected: return code 0, text "-1.234", exponent -3, mainFunc1 17, mainFunc2 0 and
            // the low-battery flag set.
            Assert.Equal((0, "-1.234", -3, 17, 0, true), Read(getter));
            Release(getter);
        }

        [Fact]
        public void PC7x0Getter_ReadsAPC700()
        {
            UseMeters(PC700);
            MeasureGetter getter = Getter("PC7x0MeasureGetter", PC700);
            // The PC700 frame is read with the getter's model set to GMH_MODEL_7.
            getter.Model = FormConst.GMH_MODEL_7;
            Assert.Equal((0, "-12.34", -3, 17, 0, true), Read(getter));
            Release(getter);
        }

        [Fact]
        public void PC7x0Getter_AskingAPC7000AsPC700_SwitchesToPC7000AfterTwoFailedReads()
        {
            UseMeters(PC7000);
            MeasureGetter getter = Getter("PC7x0MeasureGetter", PC7000);
            getter.Model = FormConst.GMH_MODEL_7;
            // Asked as GMH_MODEL_7, a PC7000 makes the first call fail with 258. The next call
            // succeeds with the PC7000 reading, and the getter's Model has changed to GMH_MODEL_8.
            Assert.Equal(258, getter.getMeasureValue(out _));
            Assert.Equal((0, "12.3456", 0, 1, 0, true), Read(getter));
            Assert.Equal(FormConst.GMH_MODEL_8, getter.Model);
            Release(getter);
        }

        [Fact]
        public void PC7x0Getter_PC7000ReplyOfThreeOrFourDigits_WithoutAPoint_IsShownWhole()
        {
            // blank digits and no point: 1.23 kOhm (exponent 3 after its prefix), 1.23 nS (4), 1.234 nS (4)
            UseMeters("meter 0700 10003 134\n" +
                "live 00 00 00 00 00 A0 DA F8 00 00 00 00 00 00 00 00 00 50 00 00 00 00 86 00 00 00 00\n" +
                "live 00 00 00 00 A0 DA F8 00 00 00 00 00 00 00 00 00 50 00 00 00 00 00 86 00 00 00 00\n" +
                "live 00 00 00 00 A0 DA F8 E4 00 00 00 00 00 00 00 00 50 00 00 00 00 00 86 00 00 00 00\n");
            // PC7000 is passed only for its serial 10003, which matches the custom entry written
            // above.
            MeasureGetter getter = Getter("PC7x0MeasureGetter", PC7000);
            getter.Model = FormConst.GMH_MODEL_8;
            // Each call reads the next live frame. For example, 1.23 with exponent 3 and no point
            // is shown as the whole number 1230.
            Assert.Equal((0, "1230"), MainText(getter));
            Assert.Equal((0, "12300"), MainText(getter));
            Assert.Equal((0, "12340"), MainText(getter));
            Release(getter);
        }

        [Fact]
        public void PC20Getter_ReadsItsFrame()
        {
            UseMeters(PC20);
            MeasureGetter getter = Getter("PC20MeasureGetter", PC20);
            Assert.Equal((0, "-12.34", -3, 17, 0, true), Read(getter));
            Release(getter);
        }

        [Fact]
        public void VanishedOrClosedMeter_FailsWith1167_AndIsAdoptedAgainWhileMeasuring()
        {
            UseMeters(PC773);
            // The handle is fetched from the device manager by serial on the UI thread, not from a
            // fresh scan.
            var getter = new PC773MeasureGetter { Handle = AppHost.Ui(() => DeviceInfoMng.Instance.getHandle(10001)) };
            // Emptying the file makes the meter vanish while the getter still holds its handle.
            File.WriteAllText(AppHost.MeterFile, "");
            int vanished = getter.getMeasureValue(out _);
            // The meter is restored before the assert, so a failing assert still leaves it plugged
            // in for later tests.
            File.WriteAllText(AppHost.MeterFile, PC773);
            Assert.Equal(1167, vanished);
            // Waits until the program holds a usable handle for serial 10001 again.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10001) != None));

            // measuring, and the handle closed as GetMeasureDataThread.communicationError closes it
            AppHost.Ui(() =>
            {
                // The handle is swapped and closed under the device access lock, with the state
                // set to MEASURING.
                DeviceInfoMng.Instance.setSettingArrayNum();
                MeasureState.Instance.State = MeasureState.STATE.MEASURING;
                lock (DeviceInfoMng.Instance.getDeviceAccessObject())
                {
                    getter.Handle = DeviceInfoMng.Instance.getHandle(10001);
                    // The slot is located by serial, so the test does not depend on which slot the
                    // meter landed in.
                    int i = Array.FindIndex(DeviceInfoMng.Instance.UiDevInfo, d => d.serialNumber == 10001);
                    DeviceInfoMng.closeHandle(ref DeviceInfoMng.Instance.UiDevInfo[i]);
                }
            });
            try
            {
                // The closed handle also gives 1167. The program must then adopt the meter again
                // while measuring, and the new handle must read successfully.
                Assert.Equal(1167, getter.getMeasureValue(out _));
                Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10001) != None));
                getter.Handle = AppHost.Ui(() => DeviceInfoMng.Instance.getHandle(10001));
                Assert.Equal(0, getter.getMeasureValue(out _));
            }
            finally
            {
                // Resets the state to IDLE even if an assert fails, so later tests in the
                // collection do not start in MEASURING.
                AppHost.Ui(() => MeasureState.Instance.State = MeasureState.STATE.IDLE);
            }
        }

        [Fact]
        public void NewMeter_BringsUpDetectedDeviceForm_WhoseOkOpensDeviceFormToAssignIt()
        {
            UseMeters(PC773);
            // Adding PC20 next to the assigned PC773 is what brings up the detection window.
            File.WriteAllText(AppHost.MeterFile, PC773 + PC20);
            Assert.True(AppHost.WaitFor(() => Detected() != null));

            Form device = null;
            // The hook claims only a form named DeviceForm. The assignment inside the condition
            // captures it and makes the result true.
            AppHost.OnDialog = f => f.Name == "DeviceForm" && (device = f) != null;
            try
            {
                // The click is posted with BeginInvoke, so the test thread goes on to wait for
                // DeviceForm instead of waiting for the click handler to return.
                AppHost.Main.BeginInvoke((Action)(() => AppHost.Find<Button>(Detected(), "buttonOk").PerformClick()));
                Assert.True(AppHost.WaitFor(() => device != null));
                // Accepting DeviceForm as shown keeps the default assignment.
                AppHost.Ui(() => AppHost.Find<Button>(device, "buttonOk").PerformClick());
                Assert.True(AppHost.WaitFor(() => device.IsDisposed && Detected() == null));
            }
            finally
            {
                AppHost.OnDialog = null;
            }
            var slots = AppHost.Ui(() => SettingData.Instance.DeviceArray.Take(3).ToArray());
            // The new PC20 takes the next channel, 1, and is valid. The third slot stays empty
            // with channel -1.
            Assert.Equal(new[] { "10001 0 PC773 True", "10004 1 PC20 True", "0 -1  False" },
                slots.Select(d => d.serialNumber + " " + d.chNumber + " " + d.dmmModel + " " + d.bIsValid));
        }

        [Fact]
        public void RemovedMeter_BringsUpTheSearchingWindow_WhichClosesWhenTheMeterIsBack()
        {
            UseMeters(PC773, PC20);
            // Removing PC20 brings up a window with the same name as the detection form, so
            // Detected finds it too.
            File.WriteAllText(AppHost.MeterFile, PC773);
            Assert.True(AppHost.WaitFor(() => Detected() != null));
            string text = AppHost.Ui(() => AppHost.Find<Label>(Detected(), "label1").Text);
            // Only the start of the label is compared with the FindingDevices resource text.
            Assert.StartsWith(ResourceMng.Instance.resMgr.GetString("FindingDevices"), text);

            File.WriteAllText(AppHost.MeterFile, PC773 + PC20);
            // Restoring PC20 must close the window on its own, without a click.
            Assert.True(AppHost.WaitFor(() => Detected() == null));
        }

        [Fact]
        public void DeviceAssignment_ListsConnectedMeters_RefusesAChannelGivenTwice_AndWritesTheSettings()
        {
            UseMeters(PC773, PC20);
            Form device = null;
            AppHost.OnDialog = f => f.Name == "DeviceForm" && (device = f) != null;
            try
            {
                // The Device menu item is a non-public field of MainForm, so it is read by
                // reflection.
                var menu = (ToolStripMenuItem)typeof(MainForm)
                    .GetField("toolStripMenuItemDevice", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppHost.Main);
                AppHost.Main.BeginInvoke((Action)(() => menu.PerformClick()));
                Assert.True(AppHost.WaitFor(() => device != null));
                // Each row reads as model, serial and selected channel index, so the expected rows
                // show the channels set by UseMeters.
                var rows = AppHost.Ui(() => new[] { 0, 1 }.Select(i =>
                    AppHost.Find<Label>(device, "labelModel" + i).Text + " " + AppHost.Find<Label>(device, "labelSerial" + i).Text + " "
                    + AppHost.Find<ComboBox>(device, "comboBoxCh" + i).SelectedIndex).ToArray());
                Assert.Equal(new[] { "PC773 10001 0", "PC20 10004 1" }, rows);

                // Messages is cleared under its lock, so only messages from the next click are
                // compared.
                lock (AppHost.Messages) AppHost.Messages.Clear();
                AppHost.Ui(() =>
                {
                    // Giving both meters channel 0 must produce exactly one repeated-channel
                    // message and leave the form open.
                    AppHost.Find<ComboBox>(device, "comboBoxCh1").SelectedIndex = 0;
                    AppHost.Find<Button>(device, "buttonOk").PerformClick();
                });
                Assert.Equal(new[] { ResourceMng.Instance.resMgr.GetString("ChIsRepeatedChMustIsDiffrentFromOne") }, AppHost.Messages);
                Assert.False(device.IsDisposed);

                AppHost.Ui(() =>
                {
                    // Channel index 2 and an unchecked valid box are accepted. The form closes,
                    // and the settings record channel 2 and False for PC20.
                    AppHost.Find<ComboBox>(device, "comboBoxCh1").SelectedIndex = 2;
                    AppHost.Find<CheckBox>(device, "checkBoxValid1").Checked = false;
                    AppHost.Find<Button>(device, "buttonOk").PerformClick();
                });
                Assert.True(AppHost.WaitFor(() => device.IsDisposed));
            }
            finally
            {
                AppHost.OnDialog = null;
            }
            var slots = AppHost.Ui(() => SettingData.Instance.DeviceArray.Take(3).ToArray());
            Assert.Equal(new[] { "10001 0 PC773 True", "10004 2 PC20 False", "0 -1  False" },
                slots.Select(d => d.serialNumber + " " + d.chNumber + " " + d.dmmModel + " " + d.bIsValid));
        }
    }
}
