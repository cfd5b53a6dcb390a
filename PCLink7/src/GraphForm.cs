using DMMCommonInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PCLink7
{
    /// <summary>
    /// Graph window. Its tool strip is the only place a measurement is started, paused and ended.
    /// It keeps the recorded points (one time per row, one value per channel, index 8 being the
    /// sub channel) and draws them: overlaid or divided per channel, X by point number with
    /// time-of-day or elapsed-time labels, Y automatic or fixed per channel.
    /// </summary>
    public partial class GraphForm : Form
    {
        private const int CH_NUM = SYS_DEF.CH_MAX;
        private const int SUB_CH = SYS_DEF.SUB_CH;
        private const int X_DIVISION = 10;
        private const int MARGIN_LEFT = 70;
        private const int MARGIN_RIGHT = 12;
        private const int MARGIN_TOP = 18;
        private const int MARGIN_BOTTOM = 20;

        private MainForm mainForm;
        private int dataListHeight;

        private List<DateTime> times = new List<DateTime>();
        private List<double>[] values = new List<double>[CH_NUM + 1];
        /// <summary>Whether a channel has had a value since the points were cleared.</summary>
        private bool[] bIsHasPoints = new bool[CH_NUM + 1];
        /// <summary>Base unit (V, A, OM...) of the last value of each channel.</summary>
        private string[] units = new string[CH_NUM + 1];
        private DateTime startTime;
        private long pointTotalNum;

        /// <summary>Index of the first point shown; the view follows the newest point while bIsFollow.</summary>
        private int firstPoint;
        private bool bIsFollow = true;

        private bool bIsCursorMode;
        private bool bIsCursorInhibited;
        private int cursorA = -1;
        private int cursorB = -1;

        /// <summary>Set while the scroll bar is set to the view, so that this is not taken as a scroll.</summary>
        private bool bIsSettingScrollBar;

        /// <summary>Set while the X point box shows the setting, so that this is not taken as an entry.</summary>
        private bool bIsSettingXPointText;

        /// <summary>Name of the opened file shown in the title, null while measuring.</summary>
        private string fileName;

        public GraphForm(MainForm frm, int dataListHeight)
        {
            mainForm = frm;
            this.dataListHeight = dataListHeight;
            // ウインドウを閉じられないようにする
            IntPtr hMenu = DllApi.GetSystemMenu(this.Handle, 0);
            DllApi.RemoveMenu(hMenu, (uint)DllApi.SystemMenu.SC_CLOSE, 0x0);
            InitializeComponent();
            if (frm != null)
            {
                this.Icon = frm.Icon;
            }
            for (int i = 0; i <= CH_NUM; i++)
            {
                values[i] = new List<double>();
            }
            checkZoomSettings();
            buildSettingMenus();
            toolStripButtonManual.Visible = (SettingData.Instance.IntervalUnit == 4);
        }

        /// <summary>
        /// Settings from an older file or from the factory settings may hold -1 ("not set") or
        /// values out of range (at start-up and from drawGraphSet).
        /// </summary>
        private void checkZoomSettings()
        {
            if (SettingData.Instance.HZoomIndex < GRAPH.ZOOM_OUT6 || SettingData.Instance.HZoomIndex > GRAPH.ZOOM_IN6)
            {
                SettingData.Instance.HZoomIndex = GRAPH.ZOOM_IN0;
            }
            if (SettingData.Instance.VZoomIndex < GRAPH.ZOOM_OUT6 || SettingData.Instance.VZoomIndex > GRAPH.ZOOM_IN6)
            {
                SettingData.Instance.VZoomIndex = GRAPH.ZOOM_IN0;
            }
            if (SettingData.Instance.VZoomSelectCh < 0 || SettingData.Instance.VZoomSelectCh > SUB_CH)
            {
                SettingData.Instance.VZoomSelectCh = 0;
            }
        }

        private void GraphForm_Load(object sender, EventArgs e)
        {
            setNormalDisp();
            setStrings();
            updateSettingMenus();
        }

        #region 表示位置・サイズ
        public void setNormalDisp()
        {
            // A saved size is used only when both its width and height are set.
            int graph = (int)FormsInfo.FormOrder.GRAPH;
            if (SettingData.Instance.Sizes[graph].X != 0 && SettingData.Instance.Sizes[graph].Y != 0)
            {
                this.Size = (Size)SettingData.Instance.Sizes[graph];
                this.Location = SettingData.Instance.Locations[graph];
            }
            else
            {
                reloadDisp();
                SettingData.Instance.Sizes[graph] = (Point)this.Size;
                SettingData.Instance.Locations[graph] = this.Location;
            }
        }

        /// <summary>
        /// Default layout: under the data list, as wide as the menu window and down to the bottom of
        /// the window group (800x600 gives 800x400 at y 200).
        /// </summary>
        public void reloadDisp()
        {
            int listHeight = (FormsInfo.Instance.DataListForm != null) ? FormsInfo.Instance.DataListForm.Height : dataListHeight;
            this.Location = new Point(mainForm.Location.X, mainForm.Location.Y + ScreenManage.Instance.MainMenuHeight + listHeight);
            this.Width = ScreenManage.Instance.Width;
            this.Height = ScreenManage.Instance.Height - ScreenManage.Instance.MainMenuHeight - listHeight;
        }

        // 閉じるボタンを押せないようにする
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == DllApi.WM_SYSCOMMAND && m.WParam.ToInt32() == DllApi.SC_CLOSE)
            {
                return;
            }
            base.WndProc(ref m);
        }

        private void GraphForm_Move(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized && mainForm != null && !mainForm.BIsStart)
            {
                SettingData.Instance.Locations[(int)FormsInfo.FormOrder.GRAPH] = Location;
            }
        }

        private void GraphForm_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized && mainForm != null && !mainForm.BIsStart)
            {
                SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.GRAPH] = (Point)Size;
            }
        }

        private void GraphForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Same shortcuts as the other windows (Ctrl+F opens the data list's find window).
            FormsInfo.Instance.DataListForm.openFindForm(e);
            FormsInfo.Instance.MainForm.keyProc(e);
        }
        #endregion

        #region 文字列
        public void setStrings()
        {
            toolStripButtonStart.Text = getString("Start");
            toolStripButtonPause.Text = getString("Pause");
            toolStripButtonEnd.Text = getString("End");
            toolStripButtonManual.Text = getString("ManualButton");
            toolStripButtonDel.Text = getString("Delete");
            toolStripButtonHZoomIn.ToolTipText = getString("XAxis") + " +";
            toolStripButtonHZoomOut.ToolTipText = getString("XAxis") + " -";
            toolStripButtonVZoomIn.ToolTipText = getString("YAxis") + " +";
            toolStripButtonVZoomOut.ToolTipText = getString("YAxis") + " -";
            toolStripButtonReturnScale.Text = getString("GraphRestart");
            toolStripButtonCursor.Text = getString("CursorDisp");
            toolStripLabelXPoint.Text = getString("XAxisPointNumber");
            toolStripDropDownButtonSetting.Text = getString("GraphSetting");
            toolStripMenuItemYAxis.Text = getString("SettingYAxis");
            toolStripMenuItemYAuto.Text = getString("YAxisAuto");
            toolStripMenuItemYFixed.Text = getString("YAxisFixed");
            toolStripMenuItemYDivision.Text = getString("YAxisDivision");
            toolStripMenuItemOverWrite.Text = getString("OverWriteDisp");
            toolStripMenuItemYScaleCh.Text = getString("YScrollTip");
            // The first item of the X point list is the automatic choice (all points in the window).
            if (toolStripComboBoxXPoint.Items.Count == 0)
            {
                toolStripComboBoxXPoint.Items.AddRange(new object[] { "", "100", "200", "400", "800", "1600", "3200", "6400" });
            }
            toolStripComboBoxXPoint.Items[0] = getString("GraphAuto") ?? "Auto";
            updateXPointText();
            setTitle();
        }

        private static string getString(string key)
        {
            return ResourceMng.Instance.resMgr.GetString(key);
        }

        /// <summary>
        /// Title: the graph's name, the opened file, the user restriction and the channels with
        /// relative values or scaling.
        /// </summary>
        public void setTitle()
        {
            string title = getString("GraphName");
            if (fileName != null)
            {
                title += " - " + fileName;
            }
            if (SettingData.Instance.SelectUser != 0)
            {
                title += "(" + getString("User") + SettingData.Instance.SelectUser.ToString()
                    + getString("DuringRestriction") + ")";
            }
            string relative = getChText(SettingData.Instance.RelativeValids);
            if (relative != null)
            {
                title += " [" + getString("Relative") + " CH:" + relative + "]";
            }
            string scaling = getChText(SettingData.Instance.ScalingValids);
            if (scaling != null)
            {
                title += " [" + getString("Scaling") + " CH:" + scaling + "]";
            }
            this.Text = title;
        }

        // "1, 3" for flags set on CH1 and CH3, null for none.
        private static string getChText(bool[] flags)
        {
            string text = null;
            for (int i = 0; i < flags.Length && i < CH_NUM; i++)
            {
                if (flags[i])
                {
                    text = (text == null) ? (i + 1).ToString() : text + ", " + (i + 1);
                }
            }
            return text;
        }
        #endregion

        #region 計測操作
        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            MeasureOperate.Instance.start();
        }

        private void toolStripButtonPause_Click(object sender, EventArgs e)
        {
            MeasureOperate.Instance.suspend();
        }

        private void toolStripButtonEnd_Click(object sender, EventArgs e)
        {
            MeasureOperate.Instance.end();
        }

        private void toolStripButtonDel_Click(object sender, EventArgs e)
        {
            MeasureOperate.Instance.delete();
        }

        // 手動取得：次のサンプルを１件だけ記録させる
        private void toolStripButtonManual_Click(object sender, EventArgs e)
        {
            mainForm.BIsManualGetting = true;
        }

        /// <summary>
        /// Called by MeasureOperate.start after the state became MEASURING (also when going on
        /// after a pause).
        /// </summary>
        public void start()
        {
            setButtons(false, true, true);
            toolStripButtonDel.Enabled = false;
            updateManualButton();
            bIsFollow = true;
            setTitle();
            redraw();
        }

        /// <summary>
        /// Pause: the state becomes SUSPEND, in which readings go on but no rows are recorded
        /// (MainForm.getDataOnInterval); Start goes on with the same data.
        /// </summary>
        public void suspend()
        {
            MeasureState.Instance.State = MeasureState.SUSPEND;
            setButtons(true, false, true);
            updateManualButton();
        }

        /// <summary>
        /// Called by MeasureOperate.end after MainForm.end set the state to STOP.
        /// </summary>
        public void end()
        {
            setButtons(SettingData.Instance.isValidDevice() && DeviceInfoMng.Instance.isValidDevice(), false, false);
            bIsCursorInhibited = false;
            toolStripButtonCursor.Enabled = true;
            updateManualButton();
            // The next run asks for Excel again.
            excelSheet = null;
            bIsExcelStopped = false;
        }

        /// <summary>
        /// The manual-reading button is shown with the manual interval (IntervalUnit 4) and works
        /// only while measuring.
        /// </summary>
        internal void updateManualButton()
        {
            toolStripButtonManual.Visible = (SettingData.Instance.IntervalUnit == 4);
            toolStripButtonManual.Enabled = (MeasureState.Instance.State == MeasureState.STATE.MEASURING);
        }

        /// <summary>
        /// Clears the graph's points (MeasureOperate.delete, after its confirmation).
        /// </summary>
        public void delete()
        {
            if (bIsCursorMode)
            {
                setCursorMode(false);
            }
            clearPoints();
            fileName = null;
            setTitle();
            redraw();
        }

        /// <summary>
        /// Called by MeasureOperate.delete when there is no data: only the texts go back to the
        /// measuring ones.
        /// </summary>
        public void deleteText()
        {
            fileName = null;
            setTitle();
            redraw();
        }

        /// <summary>
        /// Leaves the display of an opened file for the measuring display (cursor off, measuring
        /// background, plain title).
        /// </summary>
        public void retunToMeasStatus()
        {
            if (bIsCursorMode)
            {
                setCursorMode(false);
            }
            fileName = null;
            setTitle();
            redraw();
        }

        private void clearPoints()
        {
            times.Clear();
            for (int i = 0; i <= CH_NUM; i++)
            {
                values[i].Clear();
                units[i] = null;
                bIsHasPoints[i] = false;
            }
            pointTotalNum = 0;
            firstPoint = 0;
            bIsFollow = true;
            cursorA = -1;
            cursorB = -1;
        }
        #endregion

        #region ボタンの有効・無効
        public bool isStartButtonEnable()
        {
            return toolStripButtonStart.Enabled;
        }

        public void setStartButtonEnable(bool b)
        {
            toolStripButtonStart.Enabled = b && !UserManage.Instance.BIsDisables[USER.ITEM_START];
        }

        /// <summary>
        /// Sets Start, Pause and End, each kept off for an operation the selected user may not use
        /// (UserManage; Delete follows it through MeasureOperate.updateDelete). The buttons are set,
        /// never read back: under Mono a button reads as off while a modal window (the
        /// restrict-user window, for one) disables its form.
        /// </summary>
        private void setButtons(bool start, bool pause, bool end)
        {
            bool[] off = UserManage.Instance.BIsDisables;
            toolStripButtonStart.Enabled = start && !off[USER.ITEM_START];
            toolStripButtonPause.Enabled = pause && !off[USER.ITEM_PAUSE];
            toolStripButtonEnd.Enabled = end && !off[USER.ITEM_END];
        }

        /// <summary>
        /// On a change of user (UserManage.update): Start, Pause and End as the measuring state sets
        /// them under the new restriction; Delete off when restricted, else as
        /// MeasureOperate.updateDelete decides it once a run has ended or a file is open (before
        /// that it stays off as at start-up).
        /// </summary>
        public void followUserChange()
        {
            bool measuring = MeasureState.Instance.State == MeasureState.STATE.MEASURING;
            bool running = measuring || MeasureState.Instance.State == MeasureState.SUSPEND;
            setButtons(!measuring && SettingData.Instance.isValidDevice() && DeviceInfoMng.Instance.isValidDevice(), measuring, running);
            if (UserManage.Instance.BIsDisables[USER.ITEM_DELETE])
            {
                toolStripButtonDel.Enabled = false;
            }
            else if (!running && MeasureState.Instance.State != MeasureState.STATE.IDLE)
            {
                MeasureOperate.Instance.updateDelete();
            }
        }

        public bool isReturnScaleButtonEnable()
        {
            return toolStripButtonReturnScale.Enabled;
        }

        public void setReturnScaleButtonEnable(bool b)
        {
            toolStripButtonReturnScale.Enabled = b;
        }

        /// <summary>
        /// Enables or disables the whole window (MainForm.setTempValidMenu while a file loads).
        /// Disabling also clears the start and return-scale buttons, which restoreValidMenu sets
        /// back from its own copy.
        /// </summary>
        public void setEnable(bool b)
        {
            this.Enabled = b;
            if (!b)
            {
                toolStripButtonStart.Enabled = false;
                toolStripButtonReturnScale.Enabled = false;
            }
        }

        /// <summary>
        /// The start button follows the connected, assigned meters, except while measuring.
        /// </summary>
        public void updateGuiForDevive(bool b)
        {
            if (MeasureState.Instance.State != MeasureState.STATE.MEASURING)
            {
                setStartButtonEnable(b);
            }
        }
        #endregion

        #region データ
        public long PointTotalNum
        {
            get { return pointTotalNum; }
            set { pointTotalNum = value; }
        }

        /// <summary>
        /// Records one row: values holds the processed readings per device slot (MainForm
        /// getDataOnInterval), each slot drawn on its channel, the sub value of SubSelectCh's
        /// meter on the sub channel.
        /// </summary>
        public void update(DateTime time, ValueInfo[] valueArray)
        {
            double[] point = new double[CH_NUM + 1];
            for (int i = 0; i <= CH_NUM; i++)
            {
                point[i] = double.NaN;
            }
            for (int j = 0; j < valueArray.Length && j < SettingData.DeviceMax; j++)
            {
                if (valueArray[j] == null || !SettingData.Instance.isValidCh(j))
                {
                    continue;
                }
                int ch = SettingData.Instance.DeviceArray[j].chNumber;
                if (ch < 0 || ch >= CH_NUM)
                {
                    continue;
                }
                if (double.IsNaN(point[ch]))
                {
                    point[ch] = toBaseValue(valueArray[j].mainValue, valueArray[j].ansiExponent);
                    if (!double.IsNaN(point[ch]))
                    {
                        units[ch] = getBaseUnit(ch, valueArray[j].mainFunc1);
                    }
                }
                if (ch == SettingData.Instance.SubSelectCh && double.IsNaN(point[SUB_CH]))
                {
                    point[SUB_CH] = toBaseValue(valueArray[j].subValue, valueArray[j].ansiSubExponent);
                    if (!double.IsNaN(point[SUB_CH]))
                    {
                        units[SUB_CH] = getBaseUnit(SUB_CH, valueArray[j].subFunc1);
                    }
                }
            }
            addPoint(time, point);
            pointTotalNum++;
            redraw();
        }

        private Excel.Worksheet excelSheet = null;
        private int excelRow = 0;
        private bool bIsExcelStopped = false;

        /// <summary>
        /// Excel output of a recorded row (MainForm calls it for every row). Nothing is done while
        /// the option is off.
        /// </summary>
        public void setExcelData(string s)
        {
            if (!SettingData.Instance.BIsExcelOut || bIsExcelStopped)
            {
                return;
            }
            // The first row of a run asks, then connects; a refusal or no Excel stops the output
            // until the run ends.
            if (excelSheet == null)
            {
                if (MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ConfirmProccessOfExcel"), "PCLink7", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    bIsExcelStopped = true;
                    return;
                }
                try
                {
                    Excel.Application excel = new Excel.Application();
                    excel.Visible = true;
                    excelSheet = (Excel.Worksheet)excel.Workbooks.Add().ActiveSheet;
                    excelRow = 0;
                }
                catch (Exception)
                {
                    bIsExcelStopped = true;
                    MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ExcelIsNotLaunched"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            excelRow++;
            string[] fields = s.TrimEnd('\r', '\n').Split(',');
            for (int i = 0; i < fields.Length; i++)
            {
                excelSheet.Cells[excelRow, i + 1] = fields[i];
            }
        }

        /// <summary>
        /// Reads one data row of an opened file (MainForm.openFile, after the footer filled
        /// ReadMeasData) back into a point, as getDataOnInterval wrote it: [number,][date,]time,
        /// then for each channel of ChList [CHn,][memo,]value,unit and, for a PC700 family
        /// meter, sub value,sub unit.
        /// </summary>
        public void loadFileData(string line)
        {
            ReadMeasData read = ReadMeasData.Instance;
            string[] fields = line.Split(',');
            int k = read.IsAddInfDataNum ? 1 : 0;
            string timeText = getField(fields, k++);
            if (read.IsAddInfDate)
            {
                timeText += " " + getField(fields, k++);
            }
            DateTime time;
            if (!DateTime.TryParseExact(timeText, new string[] { "HH:mm:ss.fff", "HH:mm:ss", "yyyy/MM/dd HH:mm:ss.fff", "yyyy/MM/dd HH:mm:ss" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                time = (times.Count > 0) ? times[times.Count - 1] : DateTime.Today;
            }
            // Without the date column a time earlier than the row before is on the next day.
            while (!read.IsAddInfDate && times.Count > 0 && time < times[times.Count - 1])
            {
                time = time.AddDays(1);
            }

            double[] point = new double[CH_NUM + 1];
            for (int i = 0; i <= CH_NUM; i++)
            {
                point[i] = double.NaN;
            }
            for (int p = 0; p < read.ChList.Count; p++)
            {
                int ch = read.ChList[p];
                if (read.IsAddInfChNum)
                {
                    k++;
                }
                if (p < read.MemoValids.Length && read.MemoValids[p])
                {
                    k++;
                }
                string value = getField(fields, k++);
                string unit = getField(fields, k++);
                bool bIsSub = p < read.ModelList.Count && read.ModelList[p] == MODEL.PC7x0;
                string subValue = bIsSub ? getField(fields, k++) : null;
                string subUnit = bIsSub ? getField(fields, k++) : null;
                if (ch < 0 || ch >= CH_NUM || !double.IsNaN(point[ch]))
                {
                    continue;
                }
                point[ch] = toBaseValue(value, unit, ref units[ch]);
                if (ch == SettingData.Instance.SubSelectCh)
                {
                    point[SUB_CH] = toBaseValue(subValue, subUnit, ref units[SUB_CH]);
                }
            }
            addPoint(time, point);
            pointTotalNum++;
        }

        /// <summary>
        /// Shows the points of the opened file from their start, on the read background, with the
        /// file's name in the title.
        /// </summary>
        public void drawReadGraph()
        {
            fileName = System.IO.Path.GetFileName(ReadMeasData.Instance.FileName);
            bIsFollow = false;
            firstPoint = 0;
            setTitle();
            redraw();
        }

        private static string getField(string[] fields, int index)
        {
            return (index < fields.Length) ? fields[index] : "";
        }

        /// <summary>
        /// A value of a file row with its unit text ("DCmV": function and unit with prefix) in its
        /// base unit; the unit is taken from the longest FUNC.ArrayWithPrefix entry that ends the
        /// text, any other text (a scaling unit) is kept as it is.
        /// </summary>
        private static double toBaseValue(string text, string unit, ref string baseUnit)
        {
            int found = -1;
            for (int i = 0; unit != null && i < FUNC.ArrayWithPrefix.Length; i++)
            {
                if (unit.EndsWith(FUNC.ArrayWithPrefix[i])
                    && (found < 0 || FUNC.ArrayWithPrefix[i].Length > FUNC.ArrayWithPrefix[found].Length))
                {
                    found = i;
                }
            }
            double value = toBaseValue(text, (found < 0) ? 0 : FUNC.exponents[found]);
            if (!double.IsNaN(value))
            {
                baseUnit = (found < 0) ? unit : FUNC.Array[FUNC.indexForCommonFunc[found]];
            }
            return value;
        }

        // 値(接頭辞付き)と指数から基本単位の値へ。数値でない値(OL等)は NaN（線を切る）
        private static double toBaseValue(string text, int exponent)
        {
            double value;
            if (text == null || !double.TryParse(text, out value))
            {
                return double.NaN;
            }
            return value * Math.Pow(10, exponent);
        }

        // 基本単位 (mV→V, uA→A, kOM→OM)。スケーリング中はスケーリング単位
        private static string getBaseUnit(int ch, int func1)
        {
            if (ch < CH_NUM && SettingData.Instance.ScalingValids[ch])
            {
                return SettingData.Instance.ScalingUnits[ch];
            }
            if (func1 >= 0 && func1 < FUNC.Array.Length)
            {
                return FUNC.Array[FUNC.indexForCommonFunc[func1]];
            }
            return "";
        }

        private void addPoint(DateTime time, double[] point)
        {
            if (times.Count == 0)
            {
                startTime = time;
            }
            times.Add(time);
            for (int i = 0; i <= CH_NUM; i++)
            {
                values[i].Add(point[i]);
                bIsHasPoints[i] |= !double.IsNaN(point[i]);
            }
            // Only the newest MAX_POINT points are kept; indexes into them move with the front.
            int over = times.Count - GRAPH.MAX_POINT;
            if (over > 0)
            {
                times.RemoveRange(0, over);
                for (int i = 0; i <= CH_NUM; i++)
                {
                    values[i].RemoveRange(0, over);
                }
                firstPoint = Math.Max(0, firstPoint - over);
                cursorA = (cursorA < 0) ? -1 : Math.Max(0, cursorA - over);
                cursorB = (cursorB < 0) ? -1 : Math.Max(0, cursorB - over);
            }
        }
        #endregion

        #region 表示チャンネル
        /// <summary>
        /// Whether channel ch (0-7, 8 = sub channel) is drawn: it has points, or, while no file is
        /// shown, a valid meter is assigned to it (the sub channel: SubSelectCh is such a channel).
        /// </summary>
        public bool isDispCh(int ch)
        {
            if (ch < 0 || ch > CH_NUM)
            {
                return false;
            }
            if (hasPoints(ch))
            {
                return true;
            }
            if (MeasureState.Instance.State == MeasureState.STATE.READING)
            {
                return false;
            }
            if (ch == SUB_CH)
            {
                int sub = SettingData.Instance.SubSelectCh;
                return sub >= 0 && sub < CH_NUM && SettingData.Instance.isValidByChNum(sub);
            }
            return SettingData.Instance.isValidByChNum(ch);
        }

        private bool hasPoints(int ch)
        {
            return bIsHasPoints[ch];
        }

        private List<int> getDispChList()
        {
            List<int> list = new List<int>();
            for (int i = 0; i <= CH_NUM; i++)
            {
                if (isDispCh(i))
                {
                    list.Add(i);
                }
            }
            return list;
        }
        #endregion

        #region X軸
        private static int hZoom()
        {
            return SettingData.Instance.HZoomIndex;
        }

        /// <summary>
        /// Number of points across the X axis: XAxisCount (or, with BIsValidXAxisEqual off, all the
        /// points), halved for each zoom-in step and doubled for each zoom-out step from ZOOM_IN0,
        /// within XAXIS_MIN..XAXIS_MAX.
        /// </summary>
        public int getXAxisPoint()
        {
            double count = SettingData.Instance.BIsValidXAxisEqual ? SettingData.Instance.XAxisCount
                : Math.Max(times.Count, GRAPH.XAXIS_MIN);
            count *= Math.Pow(2, GRAPH.ZOOM_IN0 - hZoom());
            return (int)Math.Max(GRAPH.XAXIS_MIN, Math.Min(GRAPH.XAXIS_MAX, count));
        }

        // 表示する先頭の点 (最新を追う場合は最後の count 点)
        private int getFirstPoint(int count)
        {
            int last = Math.Max(0, times.Count - count);
            if (bIsFollow || firstPoint > last)
            {
                return last;
            }
            return Math.Max(0, firstPoint);
        }

        private void updateScrollBar()
        {
            int count = getXAxisPoint();
            int n = times.Count;
            if (n <= count)
            {
                hScrollBar.Visible = false;
                return;
            }
            bIsSettingScrollBar = true;
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = n - 1;
            hScrollBar.LargeChange = count;
            hScrollBar.SmallChange = Math.Max(1, count / X_DIVISION);
            hScrollBar.Value = getFirstPoint(count);
            hScrollBar.Visible = true;
            bIsSettingScrollBar = false;
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (bIsSettingScrollBar)
            {
                return;
            }
            int count = getXAxisPoint();
            firstPoint = e.NewValue;
            bIsFollow = (firstPoint >= times.Count - count);
            updateReturnScaleButton();
            pictureBoxGraph.Invalidate();
        }

        private void toolStripButtonHZoomIn_Click(object sender, EventArgs e)
        {
            changeHZoom(1);
        }

        private void toolStripButtonHZoomOut_Click(object sender, EventArgs e)
        {
            changeHZoom(-1);
        }

        private void changeHZoom(int step)
        {
            int index = Math.Max(GRAPH.ZOOM_OUT6, Math.Min(GRAPH.ZOOM_IN6, hZoom() + step));
            // The point in the middle of the view stays in the middle.
            int count = getXAxisPoint();
            int centre = getFirstPoint(count) + count / 2;
            SettingData.Instance.HZoomIndex = index;
            firstPoint = Math.Max(0, centre - getXAxisPoint() / 2);
            xAxisChanged();
        }

        private void toolStripButtonVZoomIn_Click(object sender, EventArgs e)
        {
            changeVZoom(1);
        }

        private void toolStripButtonVZoomOut_Click(object sender, EventArgs e)
        {
            changeVZoom(-1);
        }

        private void changeVZoom(int step)
        {
            SettingData.Instance.VZoomIndex =
                Math.Max(GRAPH.ZOOM_OUT6, Math.Min(GRAPH.ZOOM_IN6, SettingData.Instance.VZoomIndex + step));
            updateReturnScaleButton();
            redraw();
        }

        // 既定の表示に戻す（ズーム解除・最新点へ）
        private void toolStripButtonReturnScale_Click(object sender, EventArgs e)
        {
            SettingData.Instance.HZoomIndex = GRAPH.ZOOM_IN0;
            SettingData.Instance.VZoomIndex = GRAPH.ZOOM_IN0;
            bIsFollow = true;
            xAxisChanged();
        }

        private void updateReturnScaleButton()
        {
            toolStripButtonReturnScale.Enabled = hZoom() != GRAPH.ZOOM_IN0
                || SettingData.Instance.VZoomIndex != GRAPH.ZOOM_IN0 || !bIsFollow;
            toolStripButtonHZoomIn.Enabled = hZoom() < GRAPH.ZOOM_IN6;
            toolStripButtonHZoomOut.Enabled = hZoom() > GRAPH.ZOOM_OUT6;
            toolStripButtonVZoomIn.Enabled = SettingData.Instance.VZoomIndex < GRAPH.ZOOM_IN6;
            toolStripButtonVZoomOut.Enabled = SettingData.Instance.VZoomIndex > GRAPH.ZOOM_OUT6;
        }

        // X点数が変わった：スクロール位置・表示・情報ウィンドウのX点数を更新
        private void xAxisChanged()
        {
            int count = getXAxisPoint();
            bIsFollow = bIsFollow || firstPoint >= times.Count - count;
            updateReturnScaleButton();
            updateXPointText();
            redraw();
            if (FormsInfo.Instance.InfoDispForm != null)
            {
                FormsInfo.Instance.InfoDispForm.updateGridInfo();
            }
        }

        private void updateXPointText()
        {
            if (toolStripComboBoxXPoint.Items.Count == 0)
            {
                return;
            }
            bIsSettingXPointText = true;
            toolStripComboBoxXPoint.Text = SettingData.Instance.BIsValidXAxisEqual
                ? SettingData.Instance.XAxisCount.ToString() : (string)toolStripComboBoxXPoint.Items[0];
            bIsSettingXPointText = false;
        }

        private void toolStripComboBoxXPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bIsSettingXPointText)
            {
                applyXPointText();
            }
        }

        private void toolStripComboBoxXPoint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                applyXPointText();
                e.Handled = true;
            }
        }

        private void toolStripComboBoxXPoint_Leave(object sender, EventArgs e)
        {
            applyXPointText();
        }

        /// <summary>
        /// Takes the X point entry: the automatic item, or a number within XAXIS_MIN..XAXIS_MAX; a
        /// new choice also resets the horizontal zoom. Anything else puts the current setting back.
        /// </summary>
        internal void applyXPointText()
        {
            string text = toolStripComboBoxXPoint.Text;
            int count;
            if (toolStripComboBoxXPoint.Items.Count > 0 && text == (string)toolStripComboBoxXPoint.Items[0])
            {
                if (!SettingData.Instance.BIsValidXAxisEqual)
                {
                    return;
                }
                SettingData.Instance.BIsValidXAxisEqual = false;
            }
            else if (int.TryParse(text, out count))
            {
                count = Math.Max(GRAPH.XAXIS_MIN, Math.Min(GRAPH.XAXIS_MAX, count));
                if (SettingData.Instance.BIsValidXAxisEqual && count == SettingData.Instance.XAxisCount)
                {
                    updateXPointText();
                    return;
                }
                SettingData.Instance.BIsValidXAxisEqual = true;
                SettingData.Instance.XAxisCount = count;
            }
            else
            {
                updateXPointText();
                return;
            }
            SettingData.Instance.HZoomIndex = GRAPH.ZOOM_IN0;
            xAxisChanged();
        }

        // 時刻ラベル：タイムスタンプなら時刻、経過時間なら開始からの時間
        private string getTimeText(int index)
        {
            DateTime t = times[index];
            if (SettingData.Instance.IsTimeStamp)
            {
                return t.ToString("HH:mm:ss");
            }
            return getSpanText(t - startTime);
        }

        private static string getSpanText(TimeSpan span)
        {
            string sign = (span.Ticks < 0) ? "-" : "";
            span = span.Duration();
            return sign + string.Format("{0}:{1:00}:{2:00}", (long)span.TotalHours, span.Minutes, span.Seconds);
        }
        #endregion

        #region Y軸
        private void toolStripMenuItemYAuto_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsYFixed = false;
            updateSettingMenus();
            redraw();
        }

        /// <summary>
        /// Opens YAxisFixedForm; its OK fixes the Y axis of every channel to the ranges entered.
        /// </summary>
        private void toolStripMenuItemYFixed_Click(object sender, EventArgs e)
        {
            YAxisFixedForm frm = new YAxisFixedForm();
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK || frm.DialogResult == DialogResult.OK)
            {
                SettingData.Instance.BIsYFixed = true;
            }
            frm.Dispose();
            updateSettingMenus();
            redraw();
        }

        private static double getVZoomFactor()
        {
            return Math.Pow(2, GRAPH.ZOOM_IN0 - SettingData.Instance.VZoomIndex);
        }

        // 単位番号 (FUNC.ArrayWithPrefix、それ以降はスケーリング単位) の値を基本単位へ
        private static double unitToBaseValue(double value, int unitIndex)
        {
            if (unitIndex >= 0 && unitIndex < FUNC.exponents.Length)
            {
                return value * Math.Pow(10, FUNC.exponents[unitIndex]);
            }
            return value;
        }

        /// <summary>
        /// Y range of channel ch over the points start..end-1: the fixed range (BIsYFixed), or the
        /// range of the values and drawn alarm lines of the channels in pane that have ch's unit,
        /// plus 5 %; then the vertical zoom about its middle.
        /// </summary>
        private void getYRange(int ch, List<int> pane, int start, int end, out double min, out double max)
        {
            if (SettingData.Instance.BIsYFixed && ch < CH_NUM)
            {
                min = unitToBaseValue(SettingData.Instance.MinYFixedValues[ch], SettingData.Instance.MinYFixedUnits[ch]);
                max = unitToBaseValue(SettingData.Instance.MaxYFixedValues[ch], SettingData.Instance.MaxYFixedUnits[ch]);
            }
            else
            {
                min = double.MaxValue;
                max = double.MinValue;
                foreach (int other in pane)
                {
                    if (other != ch && (units[other] != units[ch] || (SettingData.Instance.BIsYFixed && other < CH_NUM)))
                    {
                        continue;
                    }
                    for (int i = start; i < end; i++)
                    {
                        double v = values[other][i];
                        if (!double.IsNaN(v))
                        {
                            min = Math.Min(min, v);
                            max = Math.Max(max, v);
                        }
                    }
                    foreach (double line in getAlarmLines(other))
                    {
                        min = Math.Min(min, line);
                        max = Math.Max(max, line);
                    }
                }
                if (min > max)
                {
                    min = -1;
                    max = 1;
                }
                double margin = (max - min) * 0.05;
                if (margin == 0)
                {
                    margin = (min == 0) ? 1 : Math.Abs(min) * 0.1;
                }
                min -= margin;
                max += margin;
            }
            if (max <= min)
            {
                max = min + 1;
            }
            double centre = (max + min) / 2;
            double half = (max - min) / 2 * getVZoomFactor();
            min = centre - half;
            max = centre + half;
        }

        /// <summary>
        /// Upper and lower alarm values of ch in its base unit, when its alarm lines are drawn.
        /// </summary>
        private List<double> getAlarmLines(int ch)
        {
            List<double> lines = new List<double>();
            if (ch >= CH_NUM || !SettingData.Instance.BIsDrawAlarmLines[ch])
            {
                return lines;
            }
            if (SettingData.Instance.UpperAlarmValids[ch])
            {
                lines.Add(unitToBaseValue(SettingData.Instance.UpperAlarmValues[ch], SettingData.Instance.AlarmUpperUnits[ch]));
            }
            if (SettingData.Instance.LowerAlarmValids[ch])
            {
                lines.Add(unitToBaseValue(SettingData.Instance.LowerAlarmValues[ch], SettingData.Instance.AlarmLowerUnits[ch]));
            }
            return lines;
        }
        #endregion

        #region グラフ設定メニュー
        private void buildSettingMenus()
        {
            int[] divisions = { GRAPH.DIVISION_1, GRAPH.DIVISION_2, GRAPH.DIVISION_3 };
            foreach (int division in divisions)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(division.ToString());
                item.Tag = division;
                item.Click += (s, e) =>
                {
                    SettingData.Instance.GraphDivision = (int)((ToolStripMenuItem)s).Tag;
                    updateSettingMenus();
                    redraw();
                };
                toolStripMenuItemYDivision.DropDownItems.Add(item);
            }
            for (int i = 0; i <= CH_NUM; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(getChName(i));
                item.Tag = i;
                item.Click += (s, e) =>
                {
                    SettingData.Instance.VZoomSelectCh = (int)((ToolStripMenuItem)s).Tag;
                    updateSettingMenus();
                    redraw();
                };
                toolStripMenuItemYScaleCh.DropDownItems.Add(item);
            }
            for (int i = -1; i < CH_NUM; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem((i < 0) ? "-" : "CH" + (i + 1));
                item.Tag = i;
                item.Click += (s, e) =>
                {
                    SettingData.Instance.SubSelectCh = (int)((ToolStripMenuItem)s).Tag;
                    values[SUB_CH].Clear();
                    bIsHasPoints[SUB_CH] = false;
                    for (int k = 0; k < times.Count; k++)
                    {
                        values[SUB_CH].Add(double.NaN);
                    }
                    updateSettingMenus();
                    redraw();
                    updateCursor();
                };
                toolStripMenuItemSub.DropDownItems.Add(item);
            }
        }

        private void updateSettingMenus()
        {
            toolStripMenuItemYAuto.Checked = !SettingData.Instance.BIsYFixed;
            toolStripMenuItemYFixed.Checked = SettingData.Instance.BIsYFixed;
            toolStripMenuItemOverWrite.Checked = (SettingData.Instance.GraphStyle != GRAPH.DIVISION);
            foreach (ToolStripMenuItem item in toolStripMenuItemYDivision.DropDownItems)
            {
                item.Checked = ((int)item.Tag == SettingData.Instance.GraphDivision);
            }
            foreach (ToolStripMenuItem item in toolStripMenuItemYScaleCh.DropDownItems)
            {
                item.Checked = ((int)item.Tag == SettingData.Instance.VZoomSelectCh);
            }
            foreach (ToolStripMenuItem item in toolStripMenuItemSub.DropDownItems)
            {
                item.Checked = ((int)item.Tag == SettingData.Instance.SubSelectCh);
            }
            updateReturnScaleButton();
            updateXPointText();
        }

        // 上書き表示の切替：外すと１チャンネル１枠の分割表示
        private void toolStripMenuItemOverWrite_Click(object sender, EventArgs e)
        {
            SettingData.Instance.GraphStyle = (SettingData.Instance.GraphStyle == GRAPH.DIVISION) ? GRAPH.OVER_WRITE : GRAPH.DIVISION;
            updateSettingMenus();
            redraw();
        }

        /// <summary>
        /// Redraws after a setting changed: a for the graph's own settings (colours, alarm lines,
        /// factory settings), b for the time axis (time stamp or elapsed time).
        /// </summary>
        public void drawGraphSet(bool a, bool b)
        {
            if (a)
            {
                checkZoomSettings();
                updateSettingMenus();
                if (FormsInfo.Instance.InfoDispForm != null)
                {
                    FormsInfo.Instance.InfoDispForm.updateGridInfo();
                }
            }
            redraw();
            if (b)
            {
                updateCursor();
            }
        }
        #endregion

        #region カーソル
        public bool isCursorMode()
        {
            return bIsCursorMode;
        }

        /// <summary>
        /// Cursor mode is refused for the measurement being started while alarms are shown in the
        /// information window; end() allows it again.
        /// </summary>
        public void inhibitCursorMode()
        {
            if (bIsCursorMode)
            {
                setCursorMode(false);
            }
            bIsCursorInhibited = true;
            toolStripButtonCursor.Enabled = false;
        }

        private void toolStripButtonCursor_Click(object sender, EventArgs e)
        {
            setCursorMode(!bIsCursorMode);
        }

        /// <summary>
        /// Cursor mode: cursor A (left click) and B (right click) on the graph, their readings in
        /// the information window's cursor grid.
        /// </summary>
        internal void setCursorMode(bool bIsOn)
        {
            bIsCursorMode = bIsOn && !bIsCursorInhibited;
            toolStripButtonCursor.Checked = bIsCursorMode;
            if (bIsCursorMode)
            {
                // Both cursors start inside the shown points: A at a third, B at two thirds.
                int count = getXAxisPoint();
                int start = getFirstPoint(count);
                int shown = Math.Min(times.Count - start, count);
                if (shown > 0)
                {
                    if (cursorA < start || cursorA >= start + shown)
                    {
                        cursorA = start + shown / 3;
                    }
                    if (cursorB < start || cursorB >= start + shown)
                    {
                        cursorB = start + shown * 2 / 3;
                    }
                }
                updateCursor();
            }
            else if (FormsInfo.Instance.InfoDispForm != null)
            {
                FormsInfo.Instance.InfoDispForm.dispInfo();
            }
            redraw();
        }

        /// <summary>
        /// Places cursor A or B on the point nearest to x in the graph picture.
        /// </summary>
        internal void setCursor(bool bIsA, int x)
        {
            if (times.Count == 0)
            {
                return;
            }
            Rectangle plot = getPlotRect(pictureBoxGraph.ClientRectangle);
            int count = getXAxisPoint();
            int start = getFirstPoint(count);
            int index = start + (int)Math.Round((double)(x - plot.Left) * (count - 1) / Math.Max(1, plot.Width));
            index = Math.Max(start, Math.Min(times.Count - 1, index));
            if (bIsA)
            {
                cursorA = index;
            }
            else
            {
                cursorB = index;
            }
            updateCursor();
            pictureBoxGraph.Invalidate();
        }

        private void pictureBoxGraph_MouseDown(object sender, MouseEventArgs e)
        {
            if (bIsCursorMode)
            {
                setCursor(e.Button != MouseButtons.Right, e.X);
            }
        }

        /// <summary>
        /// Writes the cursor readings into the information window: times, then one row per drawn
        /// channel with the values at A and B and A-B.
        /// </summary>
        public void updateCursor()
        {
            if (!bIsCursorMode || FormsInfo.Instance.InfoDispForm == null)
            {
                return;
            }
            FormsInfo.Instance.InfoDispForm.displayCursorInfo();
            Control[] found = FormsInfo.Instance.InfoDispForm.Controls.Find("dataGridView1", true);
            if (found.Length == 0)
            {
                return;
            }
            DataGridView grid = (DataGridView)found[0];
            bool bIsA = cursorA >= 0 && cursorA < times.Count;
            bool bIsB = cursorB >= 0 && cursorB < times.Count;
            if (bIsA)
            {
                grid[1, 1].Value = getTimeText(cursorA);
            }
            if (bIsB)
            {
                grid[2, 1].Value = getTimeText(cursorB);
            }
            if (bIsA && bIsB)
            {
                grid[3, 1].Value = getSpanText(times[cursorA] - times[cursorB]);
            }
            int row = 2;
            for (int ch = 0; ch <= CH_NUM && row < grid.RowCount; ch++)
            {
                if (!isDispCh(ch))
                {
                    continue;
                }
                double a = bIsA ? getValueAt(ch, cursorA) : double.NaN;
                double b = bIsB ? getValueAt(ch, cursorB) : double.NaN;
                grid[1, row].Value = getValueText(a, ch);
                grid[2, row].Value = getValueText(b, ch);
                grid[3, row].Value = getValueText(a - b, ch);
                row++;
            }
        }

        // カーソル位置の値：その行に読み値がなければ、それより前の最後の読み値（線が通る値）
        private double getValueAt(int ch, int index)
        {
            for (int i = index; i >= 0; i--)
            {
                if (!double.IsNaN(values[ch][i]))
                {
                    return values[ch][i];
                }
            }
            return double.NaN;
        }

        private string getValueText(double value, int ch)
        {
            if (double.IsNaN(value))
            {
                return "";
            }
            return value.ToString("G6") + " " + units[ch];
        }
        #endregion

        #region 描画
        private void redraw()
        {
            updateScrollBar();
            pictureBoxGraph.Invalidate();
        }

        private void pictureBoxGraph_Resize(object sender, EventArgs e)
        {
            pictureBoxGraph.Invalidate();
        }

        private void pictureBoxGraph_Paint(object sender, PaintEventArgs e)
        {
            drawGraph(e.Graphics, pictureBoxGraph.ClientRectangle);
        }

        /// <summary>
        /// The graph as a picture (copy, save and print of the graph).
        /// </summary>
        public Bitmap getGraphImage()
        {
            Bitmap bmp = new Bitmap(Math.Max(1, pictureBoxGraph.Width), Math.Max(1, pictureBoxGraph.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                drawGraph(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            }
            return bmp;
        }

        private static Rectangle getPlotRect(Rectangle rc)
        {
            return new Rectangle(rc.Left + MARGIN_LEFT, rc.Top + MARGIN_TOP,
                rc.Width - MARGIN_LEFT - MARGIN_RIGHT, rc.Height - MARGIN_TOP - MARGIN_BOTTOM);
        }

        private static string getChName(int ch)
        {
            if (ch == SUB_CH)
            {
                int sub = SettingData.Instance.SubSelectCh;
                return (sub >= 0 && sub < CH_NUM) ? "SUB" + (sub + 1) : "SUB";
            }
            return "CH" + (ch + 1);
        }

        private void drawGraph(Graphics g, Rectangle rc)
        {
            bool bIsRead = (MeasureState.Instance.State == MeasureState.STATE.READING);
            g.Clear(SettingData.Instance.getGraphBackColor(!bIsRead));
            Rectangle plot = getPlotRect(rc);
            if (plot.Width < 20 || plot.Height < 20)
            {
                return;
            }
            int count = getXAxisPoint();
            int start = getFirstPoint(count);
            int end = Math.Min(times.Count, start + count);
            List<int> chs = getDispChList();
            Color scaleColor = SettingData.Instance.getGraphScaleLineColor();
            Color textColor = (SettingData.Instance.getGraphBackColor(!bIsRead).GetBrightness() < 0.5f) ? Color.White : Color.Black;

            using (Pen scalePen = new Pen(scaleColor))
            using (Brush textBrush = new SolidBrush(textColor))
            {
                scalePen.DashStyle = DashStyle.Dot;
                // 凡例
                float legendX = plot.Left;
                foreach (int ch in chs)
                {
                    string name = getChName(ch) + ((units[ch] != null) ? "[" + units[ch] + "]" : "");
                    using (Brush brush = new SolidBrush(SettingData.Instance.getColor(ch)))
                    {
                        g.DrawString(name, Font, brush, legendX, rc.Top + 2);
                    }
                    legendX += g.MeasureString(name, Font).Width + 8;
                }

                // 縦の目盛線と時刻ラベル
                for (int k = 0; k <= X_DIVISION; k++)
                {
                    float x = plot.Left + (float)plot.Width * k / X_DIVISION;
                    g.DrawLine(scalePen, x, plot.Top, x, plot.Bottom);
                    int index = start + (int)((long)(count - 1) * k / X_DIVISION);
                    if (index < end)
                    {
                        string label = getTimeText(index);
                        SizeF size = g.MeasureString(label, Font);
                        float lx = Math.Max(rc.Left, Math.Min(x - size.Width / 2, rc.Right - size.Width));
                        g.DrawString(label, Font, textBrush, lx, plot.Bottom + 3);
                    }
                }

                // 日付線：日付が変わる点
                using (Pen datePen = new Pen(SettingData.Instance.getGraphDateLineColor()))
                {
                    for (int i = Math.Max(start, 1); i < end; i++)
                    {
                        if (times[i].Date != times[i - 1].Date)
                        {
                            float x = getX(plot, i, start, count);
                            g.DrawLine(datePen, x, plot.Top, x, plot.Bottom);
                            g.DrawString(times[i].ToString("yyyy/MM/dd"), Font, textBrush, x + 2, plot.Top + 2);
                        }
                    }
                }

                // 上書き表示は全チャンネルを一つの枠に、分割表示は１チャンネル１枠
                if (SettingData.Instance.GraphStyle == GRAPH.DIVISION && chs.Count > 0)
                {
                    for (int p = 0; p < chs.Count; p++)
                    {
                        int top = plot.Top + plot.Height * p / chs.Count;
                        int bottom = plot.Top + plot.Height * (p + 1) / chs.Count;
                        Rectangle pane = new Rectangle(plot.Left, top, plot.Width, bottom - top);
                        drawPane(g, pane, new List<int> { chs[p] }, chs[p], start, end, count, scalePen, p == 0);
                    }
                }
                else
                {
                    int labelCh = chs.Contains(SettingData.Instance.VZoomSelectCh) ? SettingData.Instance.VZoomSelectCh
                        : (chs.Count > 0 ? chs[0] : -1);
                    drawPane(g, plot, chs, labelCh, start, end, count, scalePen, true);
                }

                // カーソル
                if (bIsCursorMode)
                {
                    drawCursor(g, plot, cursorA, "A", Color.Red, start, end, count);
                    drawCursor(g, plot, cursorB, "B", Color.Green, start, end, count);
                }

                g.DrawRectangle(Pens.Gray, plot);
            }
        }

        private static float getX(Rectangle plot, int index, int start, int count)
        {
            return plot.Left + (float)((double)(index - start) * plot.Width / Math.Max(1, count - 1));
        }

        private static float getY(Rectangle pane, double value, double min, double max)
        {
            double y = pane.Bottom - (value - min) * pane.Height / (max - min);
            // Far-off values are kept near the pane so that GDI+ can draw the clipped line.
            return (float)Math.Max(pane.Top - 10000, Math.Min(pane.Bottom + 10000, y));
        }

        /// <summary>
        /// One frame of the graph: its scale lines, the Y labels of labelCh (the top one only when
        /// bIsTopLabel, so that stacked frames do not print two labels on one line), then the
        /// alarm lines and lines of chs.
        /// </summary>
        private void drawPane(Graphics g, Rectangle pane, List<int> chs, int labelCh, int start, int end, int count,
            Pen scalePen, bool bIsTopLabel)
        {
            int division = Math.Max(1, SettingData.Instance.GraphDivision);
            double labelMin = 0, labelMax = 0;
            if (labelCh >= 0)
            {
                getYRange(labelCh, chs, start, end, out labelMin, out labelMax);
            }
            // 横の目盛線とY軸ラベル
            for (int k = 0; k <= division; k++)
            {
                float y = pane.Top + (float)pane.Height * k / division;
                g.DrawLine(scalePen, pane.Left, y, pane.Right, y);
                if (labelCh >= 0 && (k > 0 || bIsTopLabel))
                {
                    double v = labelMax - (labelMax - labelMin) * k / division;
                    string label = formatAxisValue(v, labelMax - labelMin);
                    SizeF size = g.MeasureString(label, Font);
                    using (Brush brush = new SolidBrush(SettingData.Instance.getColor(labelCh)))
                    {
                        g.DrawString(label, Font, brush, pane.Left - size.Width - 2, Math.Max(pane.Top - 6, y - size.Height / 2));
                    }
                }
            }
            if (labelCh >= 0 && chs.Count == 1)
            {
                using (Brush brush = new SolidBrush(SettingData.Instance.getColor(labelCh)))
                {
                    g.DrawString(getChName(labelCh), Font, brush, pane.Left + 2, pane.Top + 2);
                }
            }

            Region oldClip = g.Clip;
            g.SetClip(pane);
            foreach (int ch in chs)
            {
                double min, max;
                getYRange(ch, chs, start, end, out min, out max);
                Color color = SettingData.Instance.getColor(ch);
                using (Pen alarmPen = new Pen(color))
                {
                    alarmPen.DashStyle = DashStyle.Dash;
                    foreach (double line in getAlarmLines(ch))
                    {
                        float y = getY(pane, line, min, max);
                        g.DrawLine(alarmPen, pane.Left, y, pane.Right, y);
                    }
                }
                using (Pen pen = new Pen(color, 1.5f))
                {
                    drawLine(g, pen, pane, ch, start, end, count, min, max);
                }
            }
            g.Clip = oldClip;
        }

        /// <summary>
        /// Draws the points of ch as one line over the points that have a value (a row without a
        /// reading of ch, or an overload, is passed over). Points that fall on one pixel column are
        /// reduced to that column's lowest and highest value.
        /// </summary>
        private void drawLine(Graphics g, Pen pen, Rectangle pane, int ch, int start, int end, int count,
            double min, double max)
        {
            List<PointF> line = new List<PointF>();
            int column = int.MinValue;
            double colMin = 0, colMax = 0;
            for (int i = start; i < end; i++)
            {
                double v = values[ch][i];
                if (double.IsNaN(v))
                {
                    continue;
                }
                int x = (int)getX(pane, i, start, count);
                if (x != column)
                {
                    addColumn(line, pane, column, colMin, colMax, min, max);
                    column = x;
                    colMin = v;
                    colMax = v;
                }
                else
                {
                    colMin = Math.Min(colMin, v);
                    colMax = Math.Max(colMax, v);
                }
            }
            addColumn(line, pane, column, colMin, colMax, min, max);
            drawSegment(g, pen, line);
        }

        private static void addColumn(List<PointF> line, Rectangle pane, int column, double colMin, double colMax,
            double min, double max)
        {
            if (column == int.MinValue)
            {
                return;
            }
            line.Add(new PointF(column, getY(pane, colMin, min, max)));
            if (colMax != colMin)
            {
                line.Add(new PointF(column, getY(pane, colMax, min, max)));
            }
        }

        private static void drawSegment(Graphics g, Pen pen, List<PointF> segment)
        {
            if (segment.Count == 1)
            {
                using (Brush brush = new SolidBrush(pen.Color))
                {
                    g.FillRectangle(brush, segment[0].X - 1, segment[0].Y - 1, 3, 3);
                }
            }
            else if (segment.Count > 1)
            {
                g.DrawLines(pen, segment.ToArray());
            }
        }

        private static string formatAxisValue(double value, double span)
        {
            if (Math.Abs(value) < span * 1e-9)
            {
                value = 0;
            }
            return value.ToString("G4");
        }

        private void drawCursor(Graphics g, Rectangle plot, int index, string name, Color color, int start, int end, int count)
        {
            if (index < start || index >= end)
            {
                return;
            }
            float x = getX(plot, index, start, count);
            using (Pen pen = new Pen(color, 1.5f))
            using (Brush brush = new SolidBrush(color))
            {
                g.DrawLine(pen, x, plot.Top, x, plot.Bottom);
                g.DrawString(name, Font, brush, x + 2, plot.Top + 2);
            }
        }
        #endregion
    }
}
