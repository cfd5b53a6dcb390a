using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Scaling (range and linearizing points), relative measurement and accessories, each set in
    /// its window from the menu and seen in the rows, the graph and the unit of a measurement of a
    /// PC20 on CH1 served by the HidApi stand-in.
    /// </summary>
    [Collection("App")]
    public class ScalingTests
    {
        // PC20 frames
        const string V0500 = "live 00 04 07 0D 0B 0E 07 0D 07 0D 00 00 00 04 00\n"; // 0.500 V DC
        const string MV1234 = "live 00 04 00 05 05 0B 01 0F 0A 07 00 08 00 04 00\n"; // 123.4 mV DC
        const string K0138 = "live 00 00 07 0D 08 05 01 0F 07 0F 02 00 04 00 00\n"; // 0.138 kOhm

        /// <summary>
        /// Throws NullReferenceException when the field name is absent.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static string Text(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }

        /// <summary>
        /// A PC20 serving these frames on CH1 and held by the program; scaling, relative and
        /// accessory off.
        /// </summary>
        static void UseMeter(params string[] frames)
        {
            AppHost.Ui(() =>
            {
                SettingData.Instance.clearDeviceInfo();
                // Must match the serial in the meter file line and in the getHandle wait.
                SettingData.Instance.DeviceArray[0].serialNumber = 10004;
                SettingData.Instance.DeviceArray[0].chNumber = 0;
                SettingData.Instance.DeviceArray[0].dmmModel = MODEL.PC20;
                SettingData.Instance.DeviceArray[0].bIsValid = true;
                SettingData.Instance.ScalingValids[0] = false;
                SettingData.Instance.RelativeValids[0] = false;
                SettingData.Instance.BIsAccessoryValids[0] = false;
                File.WriteAllText(AppHost.MeterFile, "meter 0020 10004\n" + string.Concat(frames));
            });
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10004) != (IntPtr)(-1)));
            AppHost.Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm").ToList())
                {
                    // Disposed as well as closed, so it no longer counts among the open forms.
                    f.Close();
                    f.Dispose();
                }
            });
        }

        /// <summary>
        /// The visible form of this type, once it is open.
        /// </summary>
        static T Opened<T>() where T : Form
        {
            T form = null;
            // LastOrDefault takes the newest visible form of the type.
            Assert.True(AppHost.WaitFor(() => (form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible)) != null));
            return form;
        }

        /// <summary>
        /// Clicks without waiting (the click may open a modal window).
        /// </summary>
        static void Click(Button b)
        {
            // Queued with BeginInvoke, so a modal loop started by the click does not block the
            // test thread.
            AppHost.Main.BeginInvoke((Action)(() => b.PerformClick()));
        }

        static void Menu(string item)
        {
            var menu = Field<ToolStripMenuItem>(AppHost.Main, item);
            AppHost.Main.BeginInvoke((Action)(() => menu.PerformClick()));
        }

        static void Ok(Form form)
        {
            Click(Field<Button>(form, "buttonOk"));
            Assert.True(AppHost.WaitFor(() => !form.Visible));
        }

        /// <summary>
        /// Measures until the data list holds n new rows (or a message comes), ends, and gives the
        /// CH1 fields ("value,unit") of the new rows.
        /// </summary>
        static string[] Measure(int n)
        {
            var box = AppHost.Ui(() => FormsInfo.Instance.DataListForm.richTextBoxValue);
            // Only non-empty lines count; the new rows are the ones after these.
            int before = AppHost.Ui(() => box.Lines.Count(l => l.Length > 0));
            lock (AppHost.Messages) AppHost.Messages.Clear();
            AppHost.Ui(() => Assert.True(MeasureOperate.Instance.start()));
            // A message also ends the wait: a run stopped on an error may add no rows.
            Assert.True(AppHost.WaitFor(() => box.Lines.Count(l => l.Length > 0) >= before + n
                || AppHost.Messages.Count > 0));
            AppHost.Ui(() =>
            {
                // A run already stopped by an error is not ended again.
                if (MeasureState.Instance.State == MeasureState.STATE.MEASURING)
                {
                    MeasureOperate.Instance.end();
                }
            });
            // The first comma field is dropped, leaving "value,unit", such as "0500,ppm".
            return AppHost.Ui(() => box.Lines.Where(l => l.Length > 0).Skip(before)
                .Select(l => string.Join(",", l.Split(',').Skip(1))).ToArray());
        }

        static double LastGraphPoint()
        {
            // Series 0 is CH1; Last throws if the graph holds no point yet.
            return AppHost.Ui(() => Field<System.Collections.Generic.List<double>[]>(FormsInfo.Instance.GraphForm, "values")[0].Last());
        }

        static string GraphUnit()
        {
            return AppHost.Ui(() => Field<string[]>(FormsInfo.Instance.GraphForm, "units")[0]);
        }

        /// <summary>
        /// Opens Settings > Scaling and sets CH1 on, in range or points mode, with this unit and
        /// decimal point item; points runs linearize on the LinearizeForm first.
        /// </summary>
        static void SetScaling(bool points, string unit, int point, Action<LinearizeForm> linearize = null)
        {
            Menu("toolStripMenuItemScaling");
            ScalingForm form = Opened<ScalingForm>();
            AppHost.Ui(() =>
            {
                // Index 0 in each control array is CH1.
                Field<CheckBox[]>(form, "checkBoxes")[0].Checked = true;
                Field<RadioButton[]>(form, points ? "pointButtons" : "rangeButtons")[0].Checked = true;
                Field<TextBox[]>(form, "unitTexts")[0].Text = unit;
                Field<ComboBox[]>(form, "pointCombos")[0].SelectedIndex = point;
            });
            if (linearize != null)
            {
                Click(Field<Button[]>(form, "linearizeButtons")[0]);
                linearize(Opened<LinearizeForm>());
            }
            Ok(form);
        }

        /// <summary>
        /// Fills Mono's file dialog with this path and presses its Open/Save button.
        /// </summary>
        static void ChooseFile(string path)
        {
            Form dialog = null;
            Assert.True(AppHost.WaitFor(() => (dialog = Application.OpenForms.Cast<Form>()
                .LastOrDefault(f => f.Visible && f.GetType().Name == "DialogForm")) != null));
            AppHost.Ui(() =>
            {
                // The editable (DropDown) combo box takes the file name; the AcceptButton is Open
                // or Save.
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.True(AppHost.WaitFor(() => !dialog.Visible));
        }

        [Fact]
        public void ScalingByRange_ShowsTheDigitsOf0To1VAs0To1000Ppm_InRowsGraphAndUnit()
        {
            UseMeter(V0500);
            SetScaling(false, "ppm", SCALING.POINT_NONE);
            // The one frame repeats, so every row is the same. 0.500 V in the 0 to 1 V range gives
            // 500 of 0 to 1000 ppm.
            Assert.Equal(new[] { "0500,ppm" }, Measure(2).Distinct());
            Assert.Equal("ppm", AppHost.Ui(() => MeasureData.Instance.UnitStr[0]));
            Assert.Equal(500.0, LastGraphPoint());
            Assert.Equal("ppm", GraphUnit());

            // an mV reading's digits are taken as they are too: the scaled text has no exponent
            UseMeter(MV1234);
            // UseMeter turned scaling off; the form's other settings are left as they were.
            AppHost.Ui(() => SettingData.Instance.ScalingValids[0] = true);
            Assert.Equal(new[] { "1234,ppm" }, Measure(2).Distinct());
            Assert.Equal(1234.0, LastGraphPoint());
        }

        [Fact]
        public void ScalingByPoints_LinearizesThroughTheElevenPoints_SavedToAndReadFromAFile()
        {
            // A unique name, so a file from an earlier run is never read.
            string file = Path.Combine(AppHost.Home, "linear" + Guid.NewGuid().ToString("N") + ".txt");
            string[] points = { "1000", "950", "850", "700", "600", "520", "400", "300", "200", "100", "0" };
            UseMeter(V0500);
            SetScaling(true, "ppm", SCALING.POINT_NONE, lin =>
            {
                TextBox[] values = AppHost.Ui(() => Field<TextBox[]>(lin, "valueTexts"));
                AppHost.Ui(() =>
                {
                    Field<TextBox>(lin, "textBox1").Text = "1000";
                    Field<TextBox>(lin, "textBox2").Text = "0";
                    for (int i = 0; i < 11; i++) values[i].Text = points[i];
                });
                Click(Field<Button>(lin, "buttonSave"));
                ChooseFile(file);
                AppHost.Ui(() =>
                {
                    // Cleared before Read, so the values checked next can only have come from the
                    // file.
                    Field<TextBox>(lin, "textBox1").Text = "";
                    foreach (TextBox t in values) t.Text = "";
                });
                Click(Field<Button>(lin, "buttonRead"));
                ChooseFile(file);
                Assert.Equal(points, AppHost.Ui(() => values.Select(t => t.Text).ToArray()));
                Assert.Equal("1000", AppHost.Ui(() => Field<TextBox>(lin, "textBox1").Text));
                Ok(lin);
            });
            // Header line, then upper and lower limit, then the 11 points, each ending in CRLF.
            Assert.Equal("PCLink7 Linearizing Data\r\n1000\r\n0\r\n" + string.Join("\r\n", points) + "\r\n", File.ReadAllText(file));
            Assert.Equal(new[] { 1000, 950, 850, 700, 600, 520, 400, 300, 200, 100, 0 }, SettingData.Instance.LinearizeValues1);

            // 500 lies on point 5 (520); 0.500 V reads "0500", linearized to "0520" ppm
            string[] rows = Measure(2);
            Assert.Equal(new[] { "0520,ppm" }, rows.Distinct());
            Assert.Equal(520.0, LastGraphPoint());
            Assert.Equal("ppm", GraphUnit());
        }

        [Fact]
        public void ScalingForm_AsksBeforeTurningRelativeOff_AndRefusesAnEmptyUnitOrUnsetPoints()
        {
            AppHost.Ui(() =>
            {
                // CH2 (index 1): relative on, scaling off, and both limits 0, so no points are
                // set.
                SettingData.Instance.RelativeValids[1] = true;
                SettingData.Instance.ScalingValids[1] = false;
                SettingData.Instance.UpLinearizeValue[1] = SettingData.Instance.LowLinearizeValue[1] = 0;
            });
            Menu("toolStripMenuItemScaling");
            ScalingForm form = Opened<ScalingForm>();
            CheckBox box = AppHost.Ui(() => Field<CheckBox[]>(form, "checkBoxes")[1]);
            // a click toggles the box, then runs the Click handlers
            Action click = () => typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { EventArgs.Empty });
            lock (AppHost.Messages) AppHost.Messages.Clear();
            try
            {
                // Cancel keeps relative on and undoes the check. OK turns relative off and keeps
                // the check. The warning shows both times.
                AppHost.Answer = DialogResult.Cancel;
                AppHost.Ui(click);
                Assert.Equal((false, true), (box.Checked, SettingData.Instance.RelativeValids[1]));
                AppHost.Answer = DialogResult.OK;
                AppHost.Ui(click);
                Assert.Equal((true, false), (box.Checked, SettingData.Instance.RelativeValids[1]));
                Assert.Equal(2, AppHost.Messages.Count(m => m.StartsWith("CH2" + Text("ScalingWarning1"))));

                // A unit of only a space is refused like an empty one.
                AppHost.Ui(() => Field<TextBox[]>(form, "unitTexts")[1].Text = " ");
                AppHost.Ui(() => Field<Button>(form, "buttonOk").PerformClick());
                AppHost.Ui(() => Field<TextBox[]>(form, "unitTexts")[1].Text = "mm");
                // Points mode with both limits at 0 is refused as unset.
                AppHost.Ui(() => Field<RadioButton[]>(form, "pointButtons")[1].Checked = true);
                AppHost.Ui(() => Field<Button>(form, "buttonOk").PerformClick());
                // Skip(2) passes over the two relative warnings.
                Assert.Equal(new[] { "CH2" + Text("UnitIsNotSet"), "CH2" + Text("LinearizeIsNotSet") }, AppHost.Messages.Skip(2));
                Assert.True(AppHost.Ui(() => form.Visible));
                Assert.False(SettingData.Instance.ScalingValids[1]);
            }
            finally
            {
                // Yes answers any prompt the cancel raises, so the form does not stay open for
                // later tests.
                AppHost.Answer = DialogResult.Yes;
                AppHost.Ui(() => Field<Button>(form, "buttonCancel").PerformClick());
            }
        }

        [Fact]
        public void Relative_SubtractsTheReference_AndAUnitMismatchStopsTheMeasurement()
        {
            UseMeter(V0500);
            Action<int> setRelative = unit =>
            {
                Menu("toolStripMenuItemRelative");
                RelativeForm form = Opened<RelativeForm>();
                AppHost.Ui(() =>
                {
                    Field<CheckBox[]>(form, "checkBoxes")[0].Checked = true;
                    // 0.500 V minus this 0.1 reference gives the 0.400 expected below.
                    Field<TextBox[]>(form, "textBoxes")[0].Text = "0.1";
                    Field<ComboBox[]>(form, "comboBoxes")[0].SelectedIndex = unit;
                });
                Ok(form);
            };
            setRelative(DMMCommonInfo.FUNC1.V);
            Assert.Equal(new[] { "0.400,DCV" }, Measure(2).Distinct());
            Assert.Equal(0.4, LastGraphPoint(), 6);

            // A reference in A against a V reading stops the run before any row is written.
            setRelative(DMMCommonInfo.FUNC1.A);
            Assert.Empty(Measure(1));
            Assert.Equal(MeasureState.STATE.STOP, AppHost.Ui(() => MeasureState.Instance.State));
            Assert.Contains(AppHost.Messages, m => m.Contains(Text("UnitOfGettingDataIsDifferentFromRelative")));
        }

        /// <summary>
        /// Opens Settings > Accessory and sets CH1 to this accessory.
        /// </summary>
        static void SetAccessory(int accessory)
        {
            Menu("toolStripMenuItemAccessories");
            AccessoryForm form = Opened<AccessoryForm>();
            AppHost.Ui(() =>
            {
                Field<CheckBox[]>(form, "checkBoxes")[0].Checked = true;
                Field<ComboBox[]>(form, "comboBoxes")[0].SelectedIndex = accessory;
            });
            Ok(form);
        }

        [Fact]
        public void T300PC_TurnsTheResistanceIntoDegreesCAndF()
        {
            UseMeter(K0138);
            SetAccessory(ACCESSORY.T_300PC_RANGE_C);
            Assert.Equal(new[] { "98.7,oC" }, Measure(2).Distinct());
            // The info window's title notes the accessory on CH1.
            Assert.EndsWith("(" + Text("Accessory") + " CH:1)", AppHost.Ui(() => FormsInfo.Instance.InfoDispForm.Text));
            SetAccessory(ACCESSORY.T_300PC_RANGE_F);
            Assert.Equal(new[] { "209.6,oF" }, Measure(2).Distinct());
            Assert.Equal(209.6, LastGraphPoint(), 6);
        }

        [Fact]
        public void ClampAccessory_TurnsMillivoltsIntoAmperes()
        {
            UseMeter(MV1234);
            SetAccessory(ACCESSORY.CL_22AD_RANGE_SMALL);
            // 123.4 mV reads as 12.34 A, one ampere per 10 mV.
            Assert.Equal(new[] { "12.34,DCA" }, Measure(2).Distinct());
            Assert.Equal(12.34, LastGraphPoint(), 6);
        }
    }
}
