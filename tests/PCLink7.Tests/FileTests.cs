using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Files, graph pictures, print, Excel output and help, from the running program's menus.
    /// </summary>
    [Collection("App")]
    public class FileTests
    {
        /// <summary>
        /// The frame the PC773 decoder test reads as 12.345 V DC.
        /// </summary>
        const string PC773 = "meter 0773 10001\nlive 00 31 32 33 34 35 3B 30 31 38 0D 0A\n";

        static GraphForm Graph
        {
            get { return FormsInfo.Instance.GraphForm; }
        }

        /// <summary>
        /// Measures the PC773 on CH1 from the graph's Start button until rows are recorded, then
        /// ends; returns the data list's rows.
        /// </summary>
        static string[] Run(int rows)
        {
            AppHost.Ui(() =>
            {
                // delete runs with Answer OK. Answer is then Yes for the prompts the run raises.
                AppHost.Answer = DialogResult.OK;
                MeasureOperate.Instance.delete();
                AppHost.Answer = DialogResult.Yes;
                SettingData.Instance.clearDeviceInfo();
                SettingData.Instance.DeviceArray[0].serialNumber = 10001;
                SettingData.Instance.DeviceArray[0].chNumber = 0;
                SettingData.Instance.DeviceArray[0].dmmModel = MODEL.PC773;
                SettingData.Instance.DeviceArray[0].bIsValid = true;
                File.WriteAllText(AppHost.MeterFile, PC773);
            });
            // Start is pressed only once the program holds a handle for 10001.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(10001) != (IntPtr)(-1)));
            AppHost.Ui(() =>
            {
                // ToList copies the forms first, since closing one changes OpenForms during
                // enumeration.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm").ToList()) f.Close();
                AppHost.Main.updateMeasGui();
                Graph.toolStripButtonStart.PerformClick();
            });
            // Blank lines are dropped, so the row count is the number of recorded rows.
            Func<string[]> list = () => FormsInfo.Instance.DataListForm.richTextBoxValue.Lines.Where(l => l.Length > 0).ToArray();
            Assert.True(AppHost.WaitFor(() => list().Length >= rows));
            AppHost.Ui(() => Graph.toolStripButtonEnd.PerformClick());
            return AppHost.Ui(list);
        }

        static string[] Sheet(string file)
        {
            // A missing sheet gives an empty array, so the test compares instead of throwing.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        [Fact]
        public void ExcelOutputOn_RowsReachTheSheetLineByLine()
        {
            string sheet = Path.Combine(AppHost.Home, "sheet.txt");
            // The variable is process-wide and is reset in finally, so it does not reach other
            // tests.
            Environment.SetEnvironmentVariable("EXCEL_SHEET_FILE", sheet);
            try
            {
                AppHost.Ui(() => SettingData.Instance.BIsExcelOut = true);
                lock (AppHost.Messages) AppHost.Messages.Clear();
                string[] rows = Run(3);
                Assert.True(File.Exists(sheet), string.Join("|", AppHost.Messages));
                // The sheet is tab-separated, while the data list uses commas.
                Assert.Equal(rows, Sheet(sheet).Select(l => l.Replace('\t', ',')));
                Assert.Contains("12.345", rows[0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("EXCEL_SHEET_FILE", null);
            }
        }

        [Fact]
        public void ExcelOutputOff_NothingReachesTheSheet()
        {
            string sheet = Path.Combine(AppHost.Home, "sheet-off.txt");
            Environment.SetEnvironmentVariable("EXCEL_SHEET_FILE", sheet);
            try
            {
                Run(3);
                Assert.False(File.Exists(sheet));
            }
            finally
            {
                Environment.SetEnvironmentVariable("EXCEL_SHEET_FILE", null);
            }
        }

        [Fact]
        public void NoExcel_TheMessageShowsOnce_AndMeasuringGoesOn()
        {
            // EXCEL_SHEET_FILE is unset here, so the "ExcelIsNotLaunched" message must appear once
            // only, however many rows are recorded.
            AppHost.Ui(() => SettingData.Instance.BIsExcelOut = true);
            lock (AppHost.Messages) AppHost.Messages.Clear();
            Assert.True(Run(4).Length >= 4);
            Assert.Single(AppHost.Messages, m => m == ResourceMng.Instance.resMgr.GetString("ExcelIsNotLaunched"));
        }

        [Fact]
        public void OpenFile_RefusesAFooterWithoutChOrAdditionalInfo()
        {
            string[] footer = { "", "Model:PC773", "No:0,Date:0,CH:0,Memo:0,0", "Scaling:", "CH,1", "Max:CH:1,10:00:00,12.345,DCV", "Min:CH:1,10:00:00,12.345,DCV" };
            var cases = new[]
            {
                Tuple.Create(footer.Where(l => !l.StartsWith("CH,")), "IsNotHadChInfoCanNotOpened"),
                Tuple.Create(footer.Where(l => !l.StartsWith("No:")), "IsNotHadChAddedInfoCanNotOpened"),
            };
            foreach (var c in cases)
            {
                string path = Path.Combine(AppHost.Home, c.Item2 + ".csv");
                File.WriteAllText(path, "10:00:00,12.345,DCV\r\n" + string.Join("\r\n", c.Item1));
                lock (AppHost.Messages) AppHost.Messages.Clear();
                // OK dismisses the refusal message.
                AppHost.Answer = DialogResult.OK;
                GraphTests.OnFileDialog(path, "Open");
                AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemOpen"));
                Assert.Contains(AppHost.Messages, m => m != null && m.EndsWith(ResourceMng.Instance.resMgr.GetString(c.Item2)));
                // A refused file must not leave the program in FILE_LOAD.
                Assert.NotEqual(MeasureState.STATE.FILE_LOAD, AppHost.Ui(() => MeasureState.Instance.State));
            }
        }

        [Fact]
        public void GraphSavedAsPng_OpensInImageForm()
        {
            Run(2);
            string path = Path.Combine(AppHost.Home, "graph.png");
            GraphTests.OnFileDialog(path, "Save");
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemSaveGraph"));
            Size size = AppHost.Ui(() => Graph.getGraphImage().Size);
            using (Image saved = Image.FromFile(path))
            {
                Assert.Equal(ImageFormat.Png, saved.RawFormat);
                // The PNG keeps the exact size of getGraphImage.
                Assert.Equal(size, saved.Size);
            }
            GraphTests.OnFileDialog(path, "Open");
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemOpenGraph"));
            Assert.True(AppHost.WaitFor(() => Application.OpenForms.OfType<ImageForm>().Any(f => f.Visible && f.Text == "graph.png")));
        }

        /// <summary>
        /// Runs a tool of the system (xclip, pdftotext, xdotool) and returns what it printed.
        /// </summary>
        internal static string Tool(string file, string args)
        {
            var start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(start))
            {
                // All output is read before WaitForExit, so a full output pipe cannot hold the
                // tool back from exiting.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void CopyGraph_OffersThePictureOnTheSystemClipboard()
        {
            Run(2);
            // Plain text is put on the clipboard first, so a later PIXMAP target can only come
            // from Copy graph.
            AppHost.Ui(() => Clipboard.SetText("text"));
            Assert.DoesNotContain("PIXMAP", Tool("xclip", "-selection clipboard -t TARGETS -o"));
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemCopyGraph"));
            Assert.Contains("PIXMAP", Tool("xclip", "-selection clipboard -t TARGETS -o"));
        }

        /// <summary>
        /// The captions set in File > Print settings, drawn with the graph picture by Print preview,
        /// and printed by Print to the system's printer (CUPS with its PDF printer in .ci/run).
        /// </summary>
        [Fact]
        public void PrintPreviewAndPrint_DrawTheGraphWithThePrintSettingsCaptions()
        {
            Run(2);
            GraphTests.OnDialog<PrintForm>(f =>
            {
                AppHost.Find<CheckBox>(f, "checkBoxTitle").Checked = true;
                AppHost.Find<TextBox>(f, "textBoxTitle").Text = "Title";
                AppHost.Find<CheckBox>(f, "checkBoxYaxis").Checked = true;
                AppHost.Find<TextBox>(f, "textBoxYaxis").Text = "Volt";
                AppHost.Find<Button>(f, "buttonOk").PerformClick();
            });
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemSetPrint"));
            Assert.Equal("Title", SettingData.Instance.PrintTitle);

            Bitmap page = null;
            GraphTests.OnDialog<PrintPreviewDialog>(f =>
            {
                var preview = new PreviewPrintController();
                f.Document.PrintController = preview;
                f.Document.Print();
                page = new Bitmap(preview.GetPreviewPageInfo().Single().Image);
                f.Close();
            });
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemPreview"));
            Assert.NotNull(page);
            int high = AppHost.Ui(() => Graph.getGraphImage().Height);
            // Counts non-white pixels in [x0, x1) × [y0, y1). (100, 10, 160, 30) covers 60 × 20 =
            // 1200 pixels.
            Func<int, int, int, int, int> ink = (x0, y0, x1, y1) =>
                Enumerable.Range(x0, x1 - x0).Sum(x => Enumerable.Range(y0, y1 - y0).Count(y => page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()));
            Assert.True(ink(100, 10, 160, 30) > 10);
            // The title band above, the graph picture from y 50 for its height, and the Y-axis
            // caption just below it.
            Assert.True(ink(20, 50, 400, 50 + high) > 1000);
            Assert.True(ink(20, high + 55, 80, high + 70) > 10);

            // cups-pdf writes into PDF in the home folder that /etc/passwd gives the user.
            string pdfs = Path.Combine(File.ReadLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5], "PDF");
            // One second back, so a PDF written within the same second still counts.
            DateTime before = DateTime.Now.AddSeconds(-1);
            // the system's print dialog
            GraphTests.OnDialog<Form>(f => f.AcceptButton.PerformClick());
            AppHost.Ui(() => GraphTests.MenuClick("toolStripMenuItemPrint"));
            // Only PDFs written since before are read, so earlier print jobs cannot satisfy the
            // check.
            Func<string> printed = () => string.Concat((Directory.Exists(pdfs) ? new DirectoryInfo(pdfs).GetFiles("*.pdf") : new FileInfo[0])
                .Where(p => p.LastWriteTime >= before).Select(p => Tool("pdftotext", p.FullName + " -")));
            Assert.True(AppHost.WaitFor(() =>
            {
                string text = printed();
                return text.Contains("Title") && text.Contains("Volt");
            }), string.Join("|", AppHost.Messages));
        }

        [Fact]
        public void HelpFiles_OfTheThreeLanguages_LieWhereHelpContentsOpensThem()
        {
            foreach (string lang in new[] { "PCLink7Help.chm", "PCLink7Help_US.chm", "PCLink7Help_Ch.chm" })
            {
                // A relative path, resolved against the test's working directory.
                Assert.True(File.Exists(Path.Combine("Help", lang)));
            }
        }
    }
}
