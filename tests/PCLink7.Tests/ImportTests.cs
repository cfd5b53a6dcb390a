using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Importing a PC700's memory through the running program (File > Start import, ImportForm)
    /// with the HidApi stand-in serving the memory chunks, and the import window's page files.
    /// </summary>
    [Collection("App")]
    public class ImportTests
    {
        /// <summary>
        /// Every meter served to the program starts with this same live reading, whatever its
        /// memory holds.
        /// </summary>
        const string Live = "live 00 00 20 00 A0 DB E9 E4 00 00 00 00 00 00 00 00 20 00 00 00 00 00 82 00 00 00 00\n";
        // one block, DC V, 1 s: (01, 1234), (01, 1235), (81, 12)
        const string OneBlock = "memory 00 00 09 00 00 01 00 EE A0 00 00 00 00 00 00 00 02 00 00 03 09 00 00 01 D2 04 01\n"
            + "memory 00 D3 04 81 0C 00 EE C0\n";
        // block 1: AC V with Hz on the sub display, 1 s; block 2: DC V, 1 s
        const string TwoBlocks = "memory 00 00 22 00 00 02 00 EE A0 00 00 00 00 01 00 00 01 00 00 83 0C 00 00 02 E8 03 00\n"
            + "memory 00 3C 00 02 E9 03 00 3D 00 00 EE C0 EE A0 00 00 00 02 00 00 00 02 00 03 06 00 00\n"
            + "memory 00 01 D2 04 01 D3 04\n";
        // block 1: no records; block 2: DC V, 1 s: (01, 1234), (01, 1235)
        const string EmptyFirstBlock = "memory 00 00 06 00 00 02 00 EE A0 00 00 00 00 00 00 00 02 00 00 03 00 00 00 00 00 00 EE\n"
            + "memory 00 C0 EE A0 00 00 00 00 00 00 00 02 00 03 06 00 00 01 00 D2 04 01 D3 04 00 00 00\n";

        // one block, DC mV, 1 s: (02, 1234), (02, 567), (82, 1000)
        const string MilliVolts = "memory 00 00 09 00 00 01 00 EE A0 00 00 00 00 00 00 00 03 00 00 03 09 00 00 02 D2 04 02\n"
            + "memory 00 37 02 82 E8 03 EE C0\n";

        /// <summary>
        /// The serial is the third space-separated word, which UseMeters parses back out of the
        /// line.
        /// </summary>
        static string Meter(long serial, string memory)
        {
            // Serial 20001 gives "meter 0700 20001 130", then the live line, then the memory lines
            // as given.
            return "meter 0700 " + serial + " 130\n" + Live + memory;
        }

        /// <summary>
        /// Only non-public instance fields are found, so a public field name makes GetField return
        /// null and this throws.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Returns the method's result, and writes any ref or out parameters back into args.
        /// </summary>
        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        static string Text(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }

        static string[] Messages()
        {
            // Drains the list, so each assertion sees only the messages raised since the previous
            // call.
            lock (AppHost.Messages)
            {
                string[] m = AppHost.Messages.ToArray();
                AppHost.Messages.Clear();
                return m;
            }
        }

        /// <summary>
        /// Plugs in these PC700 meters on CH1, CH2... (held by the program, no detection window)
        /// and sets meter number format without the day count, importing from CH1.
        /// </summary>
        static void UseMeters(params string[] meters)
        {
            AppHost.Ui(() =>
            {
                SettingData.Instance.clearDeviceInfo();
                for (int i = 0; i < meters.Length; i++)
                {
                    // Split(' ', '\n')[2] is the serial both for full Meter lines and for shorter
                    // "meter model serial\n" lines.
                    SettingData.Instance.DeviceArray[i].serialNumber = long.Parse(meters[i].Split(' ', '\n')[2]);
                    SettingData.Instance.DeviceArray[i].chNumber = i;
                    SettingData.Instance.DeviceArray[i].dmmModel = MODEL.PC7x0;
                    SettingData.Instance.DeviceArray[i].bIsValid = true;
                }
                // ImportCh 0 is CH1, and ImportDataType 0 is the meter format; the theory below
                // shows 1 giving the plain Excel number.
                SettingData.Instance.ImportCh = 0;
                SettingData.Instance.ImportDataType = 0;
                SettingData.Instance.BIsImportDay = false;
                File.WriteAllText(AppHost.MeterFile, string.Concat(meters));
            });
            var serials = meters.Select(m => long.Parse(m.Split(' ', '\n')[2])).OrderBy(s => s).ToArray();
            // The program picks the meters up from the file on its own, so this polls until
            // exactly these serials are listed, ignoring empty slots.
            Assert.True(AppHost.WaitFor(() => serials.SequenceEqual(
                DeviceInfoMng.Instance.UiDevInfo.Select(d => d.serialNumber).Where(s => s > 0).OrderBy(s => s))));
            AppHost.Ui(() =>
            {
                // Detection can pop up a window for new meters; it is closed so it can neither
                // hold focus nor answer a later dialog hook.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm").ToList())
                {
                    f.Close();
                    f.Dispose();
                }
            });
            // Drops messages from plugging in, so tests count only their own.
            Messages();
        }

        /// <summary>
        /// Opens File > Start import as a user does and returns the import window, with no pages
        /// left from an earlier test unless again is set.
        /// </summary>
        static ImportForm OpenImportForm(bool again = false)
        {
            AppHost.Ui(() =>
            {
                if (!again)
                {
                    // Clears the page files and the service's data, so Pages and ImportFile.Count
                    // start from zero.
                    ImportFile.Instance.delete(false);
                    ImportService.Instance.clear();
                }
            });
            var item = Field<ToolStripMenuItem>(AppHost.Main, "toolStripMenuItemImport");
            AppHost.Ui(() => Field<ToolStripMenuItem>(AppHost.Main, "fileToolStripMenuItem").ShowDropDown());
            // The import item has to be visible in the opened menu, as it is for a user, before it
            // is clicked.
            Assert.True(AppHost.Ui(() => item.Visible));
            // Queued and not waited for; the wait below polls for the shown window, so the test
            // thread is not held while the click runs.
            AppHost.Main.BeginInvoke((Action)(() =>
            {
                Field<ToolStripMenuItem>(AppHost.Main, "fileToolStripMenuItem").HideDropDown();
                item.PerformClick();
            }));
            ImportForm form = null;
            Assert.True(AppHost.WaitFor(() => (form = Application.OpenForms.OfType<ImportForm>().FirstOrDefault(f => f.Visible)) != null));
            return form;
        }

        static void Close(ImportForm form)
        {
            AppHost.Ui(() => Field<ToolStripMenuItem>(form, "exitToolStripMenuItem").PerformClick());
            // Exit closes the window asynchronously; later tests must not find this window still
            // open.
            Assert.True(AppHost.WaitFor(() => form.IsDisposed));
        }

        /// <summary>
        /// The rows of each page the import window shows, cells joined by '|'.
        /// </summary>
        static string[][] Pages(ImportForm form)
        {
            return AppHost.Ui(() => Field<Panel>(form, "panel1").Controls.OfType<TabControl>()
                .SelectMany(t => t.TabPages.Cast<TabPage>())
                .Select(p => p.Controls.OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                    .Where(r => r.Cells[0].Value != null)
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray())
                .ToArray());
        }

        static void WithAnswer(DialogResult answer, Action a)
        {
            DialogResult old = AppHost.Answer;
            AppHost.Answer = answer;
            try
            {
                a();
            }
            finally
            {
                // Restored in finally so a failing assertion does not leave the answer set for
                // later tests.
                AppHost.Answer = old;
            }
        }

        /// <summary>
        /// One DC V block of n records (rank 1, values 1000, 1001...) as memory chunk lines.
        /// </summary>
        static string LongBlock(int n)
        {
            // Each record is 3 bytes, rank 1 then the value low byte first (1000 gives 01 E8 03),
            // followed by the 2 closing bytes.
            var stream = Enumerable.Range(1000, n).SelectMany(v => new[] { 1, v & 0xFF, v >> 8 }).Concat(new[] { 0xEE, 0xC0 }).ToList();
            // n = 40 gives len 120, written low byte first as 78 00.
            int len = 3 * n;
            // The first chunk holds the block header and only the first 4 stream bytes.
            var chunks = new List<int[]> { new[] { 0, 0, len & 0xFF, len >> 8, 0, 1, 0, 0xEE, 0xA0, 0, 0, 0, 0, 0, 0, 0, 2, 0, 0, 3, len & 0xFF, len >> 8, 0 }
                .Concat(stream.Take(4)).ToArray() };
            // Each later chunk carries 24 stream bytes; n = 40 leaves 118 bytes, so 5 chunks, the
            // last padded with 2 zeros.
            for (int at = 4; at < stream.Count; at += 24)
            {
                var payload = stream.Skip(at).Take(24).Concat(Enumerable.Repeat(0, 24)).Take(24).ToList();
                // A 0 byte goes in front of each group of 8 payload bytes, 27 bytes per chunk.
                chunks.Add(new[] { 0 }.Concat(payload.Take(8)).Concat(new[] { 0 }).Concat(payload.Skip(8).Take(8))
                    .Concat(new[] { 0 }).Concat(payload.Skip(16)).ToArray());
            }
            return string.Concat(chunks.Select(c => "memory " + string.Join(" ", c.Select(b => b.ToString("X2"))) + "\n"));
        }

        /// <summary>
        /// Lets the next file dialog choose path, as a user typing it and pressing Open/Save does.
        /// </summary>
        static void ChooseFile(string path)
        {
            AppHost.OnDialog = f =>
            {
                // The exact ComboBox type with DropDown style is the editable file-name box;
                // dialogs without it and an accept button are passed over.
                var name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                if (name == null || !(f.AcceptButton is Button))
                {
                    return false;
                }
                // Unhooked before the click, so a dialog opened after this one is not answered
                // with the same path.
                AppHost.OnDialog = null;
                name.Text = path;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            };
        }

        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        [Fact]
        public void OneBlock_IsImportedFromStartImport_AsOnePageInMeterFormat_WithItsPageFile()
        {
            UseMeters(Meter(20001, OneBlock));
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                // One page holding the 3 records of the single block.
                Assert.Equal(new[] { "1" + Text("Page") + " 3" + Text("ImoptCompleted") }, Messages());
                // Rank 1 puts the point after two digits: 1234 becomes 12.34; the 81 record shows
                // as -00.12.
                Assert.Equal(new[] { new[] { "1|00:00:00|12.34|DCV||", "2|00:00:01|12.35|DCV||", "3|00:00:02|-00.12|DCV||" } }, Pages(form));
                Assert.False(AppHost.Main.BIsImporting);
                string file = ImportFile.Instance.existTemporaryFiles(0);
                Assert.Equal(1, ImportFile.Instance.Count);
                // The page file is the rows, a blank line, then model, numbering, channel and the
                // max and min rows.
                Assert.Equal("1,00:00:00,12.34,DCV,,\r\n2,00:00:01,12.35,DCV,,\r\n3,00:00:02,-00.12,DCV,,\r\n\r\n"
                    + "Model:PC700/710/720M/7000\r\nNo:1,Date:0,CH:0,Memo:0\r\nScaling:\r\nCH,1\r\n"
                    + "Max:CH:1,00:00:01,12.35,DCV\r\nMin:CH:1,00:00:02,-00.12,DCV", File.ReadAllText(file));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void TwoBlocks_OneWithASubDisplay_GiveTwoPages()
        {
            UseMeters(Meter(20002, TwoBlocks));
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                // Two pages, 4 records in all.
                Assert.Equal(new[] { "2" + Text("Page") + " 4" + Text("ImoptCompleted") }, Messages());
                Assert.Equal(new[] {
                    new[] { "1|00:00:00|100.0|ACV|00.60|Hz", "2|00:00:01|100.1|ACV|00.61|Hz" },
                    new[] { "1|00:00:00|12.34|DCV||", "2|00:00:01|12.35|DCV||" } }, Pages(form));
                Assert.Equal(2, ImportFile.Instance.Count);
                Assert.StartsWith("1,00:00:00,100.0,ACV,00.60,Hz\r\n", File.ReadAllText(ImportFile.Instance.existTemporaryFiles(0)));
                Assert.StartsWith("1,00:00:00,12.34,DCV,,\r\n", File.ReadAllText(ImportFile.Instance.existTemporaryFiles(1)));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void EmptyFirstBlock_GivesAnEmptyPage_AndTheWindowOpensAgainWithBothPages()
        {
            UseMeters(Meter(20010, EmptyFirstBlock));
            ImportForm form = OpenImportForm();
            // Not in the try, so a failing assertion here leaves the window open.
            AppHost.Ui(() => Call(form, "import"));
            var pages = new[] { new string[0], new[] { "1|00:00:00|12.34|DCV||", "2|00:00:01|12.35|DCV||" } };
            Assert.Equal(pages, Pages(form));
            Close(form);
            // Reopened without clearing; both pages, the empty one included, are read back.
            form = OpenImportForm(true);
            try
            {
                Assert.Equal(pages, Pages(form));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void SelectCh_ListsThePC700Channels_AndTheImportReadsTheChosenOne()
        {
            UseMeters(Meter(20003, OneBlock), Meter(20004, TwoBlocks));
            ImportForm form = OpenImportForm();
            string[] items = null;
            AppHost.OnDialog = f =>
            {
                if (!(f is ImportSelectChForm))
                {
                    return false;
                }
                AppHost.OnDialog = null;
                var combo = Field<ComboBox>(f, "comboBox");
                // The list is followed by the item already selected when the window opened.
                items = combo.Items.Cast<string>().Concat(new[] { combo.SelectedItem.ToString() }).ToArray();
                combo.SelectedIndex = 1;
                Field<Button>(f, "buttonOk").PerformClick();
                return true;
            };
            try
            {
                AppHost.Ui(() => Field<ToolStripMenuItem>(form, "cHSelectToolStripMenuItem").PerformClick());
                Assert.Equal(new[] { "CH1", "CH2", "CH1" }, items);
                // Choosing the second entry stores 1, while the page file names it CH,2.
                Assert.Equal(1, SettingData.Instance.ImportCh);
                AppHost.Ui(() => Call(form, "import"));
                Assert.Equal(2, Pages(form).Length);
                Assert.Contains("\r\nCH,2\r\n", File.ReadAllText(ImportFile.Instance.existTemporaryFiles(1)));
            }
            finally
            {
                AppHost.OnDialog = null;
                Close(form);
            }
        }

        [Fact]
        public void Suspend_StopsTheImport_AndShowsWhatArrived()
        {
            UseMeters(Meter(20005, LongBlock(40)));
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() =>
                {
                    // runs at the import loop's first DoEvents, while the progress window is up
                    AppHost.Main.BeginInvoke((Action)(() => All(Application.OpenForms.OfType<ProgressForm>().Single())
                        .OfType<Button>().Single(b => b.Visible).PerformClick()));
                    Call(form, "import");
                });
                string[] rows = Pages(form).Single();
                // Some records but fewer than the block's 40 arrived before the suspend.
                Assert.InRange(rows.Length, 2, 39);
                Assert.Equal(new[] { Text("SuspendedImport"), "1" + Text("Page") + " " + rows.Length + Text("ImoptCompleted") }, Messages());
                // Record i is value 1000 + i at rank 1 and i seconds, so record 0 is 10.00 at
                // 00:00:00.
                Assert.Equal(Enumerable.Range(0, rows.Length).Select(i => (i + 1) + "|" + TimeSpan.FromSeconds(i).ToString() + "|" + (10 + i / 100.0).ToString("00.00") + "|DCV||"), rows);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void Pages_AreSaved_Deleted_OpenedOneByOne_AndAllAgain()
        {
            UseMeters(Meter(20006, TwoBlocks));
            string dir = Path.Combine(AppHost.Home, "saved");
            Directory.CreateDirectory(dir);
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                string[][] imported = Pages(form);
                string[] temp = { File.ReadAllText(ImportFile.Instance.existTemporaryFiles(0)), File.ReadAllText(ImportFile.Instance.existTemporaryFiles(1)) };
                Messages();

                ChooseFile(Path.Combine(dir, "imp.csv"));
                AppHost.Ui(() => Call(form, "saveFile"));
                // Saving under imp.csv writes one file per page, numbered from 1.
                Assert.Equal(temp, new[] { "imp1.csv", "imp2.csv" }.Select(n => File.ReadAllText(Path.Combine(dir, n))));

                WithAnswer(DialogResult.OK, () => AppHost.Ui(() => Call(form, "delete")));
                Assert.Empty(Pages(form));
                Assert.Null(ImportFile.Instance.existTemporaryFiles(0));

                ChooseFile(Path.Combine(dir, "imp2.csv"));
                AppHost.Ui(() => Call(form, "openFile"));
                Assert.Equal(new[] { imported[1] }, Pages(form));
                // A single opened file replaces everything, leaving one page file equal to the
                // saved one.
                Assert.Equal((1, temp[1]), (ImportFile.Instance.Count, File.ReadAllText(ImportFile.Instance.existTemporaryFiles(0))));

                ChooseFile(Path.Combine(dir, "imp1.csv"));
                WithAnswer(DialogResult.OK, () => AppHost.Ui(() => Call(form, "openAllFiles")));
                Assert.Equal(imported, Pages(form));
                Assert.Equal(2, ImportFile.Instance.Count);
                // Exactly two of these messages are raised after the drain above.
                Assert.Equal(new[] { Text("TheCurrentDataIsDelet"), Text("TheCurrentDataIsDelet") }, Messages());
            }
            finally
            {
                AppHost.OnDialog = null;
                Close(form);
            }
        }

        [Fact]
        public void ImportAccessory_IsTheImportedMetersOwn_WhenAnotherMeterHasTheFirstEntry()
        {
            // The first entry's memory is never served; only the second meter, CH2, is imported.
            UseMeters("meter 0773 20012\nlive 00 31 32 33 34 35 3B 30 31 38 0D 0A\n", Meter(20013, MilliVolts));
            AppHost.Ui(() =>
            {
                SettingData.Instance.DeviceArray[0].dmmModel = MODEL.PC773;
                SettingData.Instance.ImportCh = 1;
                SettingData.Instance.BIsImportAccessoryValids[1] = true;
                SettingData.Instance.SelectionImportAccessory[1] = 2;   // CL-22AD (small)
            });
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                // The accessory setting makes the mV readings show as DCA, at the scaled values.
                Assert.Equal(new[] { new[] { "1|00:00:00|12.34|DCA||", "2|00:00:01|5.67|DCA||", "3|00:00:02|-10.00|DCA||" } }, Pages(form));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void CtrlS_AndCtrlO_ReachTheImportWindowsSaveAndOpen()
        {
            UseMeters(Meter(20014, OneBlock));
            string file = Path.Combine(AppHost.Home, "keys.csv");
            ImportForm form = OpenImportForm();
            // The keys go to the grid that a click on the page gives the focus, as a user's do.
            IntPtr window = AppHost.Ui(() => form.Handle);
            Action<string> press = key => FileTests.Tool("xdotool", "windowfocus --sync " + window + " mousemove --window "
                + window + " 300 200 click 1 sleep 0.5 key " + key);
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                ChooseFile(file);
                press("ctrl+s");
                // Key presses reach the program asynchronously, so the file and the page are
                // polled for.
                Assert.True(AppHost.WaitFor(() => File.Exists(file)));

                string other = Path.Combine(AppHost.Home, "other.csv");
                // The changed value tells the opened page apart from the one already shown.
                File.WriteAllText(other, File.ReadAllText(file).Replace("12.34", "11.11"));
                ChooseFile(other);
                WithAnswer(DialogResult.OK, () =>
                {
                    press("ctrl+o");
                    Assert.True(AppHost.WaitFor(() => Pages(form).SelectMany(p => p).FirstOrDefault() == "1|00:00:00|11.11|DCV||"));
                });
            }
            finally
            {
                AppHost.OnDialog = null;
                Close(form);
            }
        }

        [Fact]
        public void Open_RefusesAFileThatIsNotAnImportFile()
        {
            UseMeters(Meter(20007, OneBlock));
            string plain = Path.Combine(AppHost.Home, "plain.csv");
            string other = Path.Combine(AppHost.Home, "other.csv");
            File.WriteAllText(plain, "Time,Value\r\n1,2\r\n");
            File.WriteAllText(other, "1,00:00:00,12.34,DCV,,\r\n\r\nModel:PC773\r\nNo:1,Date:0,CH:0,Memo:0\r\n");
            ImportForm form = OpenImportForm();
            try
            {
                // Neither a plain CSV nor a file whose model line names another model is taken.
                foreach (string file in new[] { plain, other })
                {
                    ChooseFile(file);
                    AppHost.Ui(() => Call(form, "openFile"));
                    Assert.Equal(new[] { Text("ThisIsntDataFormatOfImport") }, Messages());
                    Assert.Empty(Pages(form));
                }
            }
            finally
            {
                AppHost.OnDialog = null;
                Close(form);
            }
        }

        [Fact]
        public void MeterWhoseMemoryDoesNotAnswer_GivesFalseImport()
        {
            UseMeters(Meter(20008, ""));
            ImportForm form = OpenImportForm();
            try
            {
                AppHost.Ui(() => Call(form, "import"));
                // No memory lines are served, so the import fails and leaves no pages and no
                // import running.
                Assert.Equal(new[] { Text("FalseImport") }, Messages());
                Assert.Empty(Pages(form));
                Assert.False(AppHost.Main.BIsImporting);
            }
            finally
            {
                Close(form);
            }
        }

        /// <summary>
        /// The display rules the Def values pick for the functions the meter logs: the point after
        /// rank + 1 digits for V (DC and AC alike) and ohms, k and M ranks for ohms (in Excel
        /// format the plain number), the point fixed for the 500.0 mV display, and the over-range text.
        /// </summary>
        [Theory]
        [InlineData(DMMCommonInfo.FUNC1.V, DMMCommonInfo.FUNC2.DC, 0x01, 1234, 0, "12.34")]
        [InlineData(DMMCommonInfo.FUNC1.V, DMMCommonInfo.FUNC2.AC, 0x03, 1000, 0, "1000")]
        [InlineData(DMMCommonInfo.FUNC1.OM, -1, 0x04, 1234, 0, "12.34k")]
        [InlineData(DMMCommonInfo.FUNC1.OM, -1, 0x06, 1234, 0, "1.234M")]
        [InlineData(DMMCommonInfo.FUNC1.OM, -1, 0x04, 1234, 1, "12340")]
        [InlineData(DMMCommonInfo.FUNC1.mV, DMMCommonInfo.FUNC2.AC, 0x02, 1234, 0, "123.4")]
        [InlineData(DMMCommonInfo.FUNC1.A, DMMCommonInfo.FUNC2.DC, 0x40, 1234, 0, "OL")]
        public void ImportedValue_IsShownByTheRuleOfItsFunction(int func1, int func2, int attribute, int value, int excel, string shown)
        {
            string text = AppHost.Ui(() =>
            {
                int old = SettingData.Instance.ImportDataType;
                SettingData.Instance.ImportDataType = excel;
                using (ImportForm form = new ImportForm())
                {
                    object[] args = { new ImportValue { attribute = (byte)attribute, value = (ushort)value }, func1, func2, null, null };
                    Call(form, "changeImportValue", args);
                    // Restored before returning, so later tests keep the meter format.
                    SettingData.Instance.ImportDataType = old;
                    // The value and the unit come back through the fourth and fifth parameters.
                    return (string)args[3] + (string)args[4];
                }
            });
            Assert.Equal(shown, text);
        }
    }
}
