/*
 * Shows a docked information window with a read-only grid that switches between three layouts: a
 * settings summary, live or loaded measured values with per-channel max/min, and cursor readings.
 * Other forms drive it through public methods such as start, end, update, clearValue,
 * dispStartAlarmInfo and displayCursorInfo. Each method rebuilds or patches cells at fixed row
 * positions in the single dataGridView1. The two menu items' Checked flags hold the current mode
 * and gate most updates. While GraphForm is in cursor mode, the settings and value builders leave
 * the grid untouched. Window position and size are saved into SettingData so they can be restored
 * later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using DMMCommonInfo;

namespace PCLink7
{
    public partial class InfoDispForm : Form
    {
        // メンバ変数
        private const int MAX_ROW_CNT = 41; // 画面上表示する情報の行数
        /// <summary>
        /// Owner window, used only by reloadDisp to place this form relative to the main window.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Set once the first alarm switches the grid to measured values. While set, update() keeps
        /// drawing even in cursor mode. setInfoSetting() and start() clear it.
        /// </summary>
        private bool bIsAramMode;

        /// <summary>
        /// The width argument is not used here; the size comes from setNormalDisp at Load.
        /// </summary>
        public InfoDispForm(MainForm frm, int width)
        {
            // Reading this.Handle creates the native window before InitializeComponent runs, so
            // the close item can be removed from its system menu.
            mainForm = frm;
            // Remove Control Menu
            IntPtr hMenu = DllApi.GetSystemMenu(this.Handle, (uint)0);
            // Removing the menu entry covers only the menu; WndProc below also drops SC_CLOSE sent
            // by other paths.
            DllApi.RemoveMenu(hMenu, (uint)DllApi.SC_CLOSE, 0);

            // The settings layout is built right away, so the grid has content before Load.
            // setupDataGridViewInfo tolerates GraphForm being null at this point.
            InitializeComponent();
            setupDataGridViewInfo();
        }

        // フォームの初期化
        private void InfoDispForm_Load(object sender, EventArgs e)
        {
            // Form Size & Position
            setNormalDisp();

            // 文字列を設定
            setStrings();
        }

        // 通常情報の表示をする (Position, Size)
        public void setNormalDisp()
        {
            // A stored size of zero in either axis means nothing has been saved yet, so the
            // default layout is computed and written back as the new saved state.
            if (SettingData.Instance.Sizes[(int)FormsInfo.FORMS_INFO.INFODISP_FORM].X != 0 &&
                SettingData.Instance.Sizes[(int)FormsInfo.FORMS_INFO.INFODISP_FORM].Y != 0)
            {
                // Sizes holds Points, so the stored value is cast back to Size.
                this.Size = (Size)SettingData.Instance.Sizes[(int)FormsInfo.FORMS_INFO.INFODISP_FORM];
                this.Location = SettingData.Instance.Locations[(int)FormsInfo.FORMS_INFO.INFODISP_FORM];
            }
            else
            {
                // Computes the default geometry first, then records it. Later Move/Resize events
                // keep these stored values current.
                reloadDisp();
                SettingData.Instance.Sizes[(int)FormsInfo.FORMS_INFO.INFODISP_FORM] = (Point)Size;
                SettingData.Instance.Locations[(int)FormsInfo.FORMS_INFO.INFODISP_FORM] = this.Location;
            }
        }

        // 通常情報の表示をデフォルト位置に設定
        public void reloadDisp()
        {
            // Places the form to the right of the data list window and just below the main menu
            // bar.
            Location = new Point(mainForm.Location.X + FormsInfo.Instance.DataListForm.Width,
                mainForm.Location.Y + ScreenManage.Instance.MainMenuHeight);

            // Scales a 320-pixel width designed for an 800-pixel-wide screen; for example, a
            // screen width of 1600 gives 1600*320/800 = 640.
            Width = ScreenManage.Instance.Width * 320 / 800;
            int menuHeight = ScreenManage.Instance.Height - ScreenManage.Instance.MainMenuHeight;
            // Scales a 140-pixel height against the area below the menu. For example, height 900,
            // menu 50 and default menu 50 give 850*140/550 = 216 with integer division.
            Height = menuHeight * 140 / (600 - ScreenManage.Instance.MainMenuDefaltHeight);
        }

        // Disable ControlMenu + Close
        protected override void WndProc(ref Message m)
        {
            // Disalbeコントロール + Close
            if (m.Msg == DllApi.WM_SYSCOMMAND && m.WParam.ToInt32() == DllApi.SC_CLOSE)
            {
                // Returning without calling the base handler discards the close command, so the
                // form cannot be closed from its system menu or title bar.
                return;
            }
            base.WndProc(ref m);
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
        }

        private void dataGridView1_MouseEnter(object sender, EventArgs e)
        {
        }

        // 言語切替で文字列を変更
        public void setStrings()
        {
            // Refreshes all visible text after a language change; the drop-down caption follows
            // whichever mode is checked.
            this.Text = ResourceMng.Instance.resMgr.GetString("InfoDispName");
            toolStripDropDownButton1.Text = MeasValueToolStripMenuItem.Checked ? ResourceMng.Instance.resMgr.GetString("InfoMeasure") : 
                ResourceMng.Instance.resMgr.GetString("InfoDispName");
            MeasValueToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("InfoMeasure");
            settingInfoToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("InfoDispName");
            if (MeasValueToolStripMenuItem.Checked)
            {
                // Measured-value mode rebuilds the value grid; otherwise the settings grid is
                // rebuilt so its labels pick up the new language.
                dispMeasureInfo();
            }
            else
            {   // 停止時は、表示を更新
                setupDataGridViewInfo();
            }
        }

        private void MeasValueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dispMeasureInfo();
        }

        // グリッドを測定値表示用の項目に変更して表示を更新
        public void dispMeasureInfo()
        {
            // The two menu items act as a pair of radio choices, and the other methods read
            // MeasValueToolStripMenuItem.Checked to decide whether value updates are shown.
            settingInfoToolStripMenuItem.Checked = false;
            MeasValueToolStripMenuItem.Checked = true;
            toolStripDropDownButton1.Text = ResourceMng.Instance.resMgr.GetString("InfoMeasure");
            setupDataGridViewValue();
        }

        private void SettitngInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setInfoSetting();
        }

        // グリッドを設定情報表示用の項目に変更して表示を更新
        public void setInfoSetting()
        {
            // Leaving for the settings view ends alarm mode, so later update() calls honour cursor
            // mode again.
            settingInfoToolStripMenuItem.Checked = true;
            MeasValueToolStripMenuItem.Checked = false;
            toolStripDropDownButton1.Text = ResourceMng.Instance.resMgr.GetString("InfoDispName");
            bIsAramMode = false;
            setupDataGridViewInfo();
        }

        // 各モードの表示を更新()
        public void dispInfo()
        {
            // Rebuilds whichever layout is current. Both builders return early in cursor mode, so
            // the cursor grid is left intact.
            if (settingInfoToolStripMenuItem.Checked)
            {   // 設定情報モード中
                setupDataGridViewInfo();
            }
            else
            {   // 測定中モードor停止中モード
                setupDataGridViewValue();
            }
        }

        // グリッド削除
        public void delete()
        {
            // Order matters. setStrings refreshes text for the current mode, the clear blanks
            // every cell, and setInfoSetting switches to settings mode and refills the grid unless
            // cursor mode is active, in which case the grid stays blank.
            setStrings();
            clearCursorInfo();
            setInfoSetting();
        }

        // 測定開始
        public void start()
        {
            // Same switch as dispMeasureInfo, except bIsAramMode is cleared after the grid is
            // rebuilt, so a new measurement starts outside alarm mode.
            settingInfoToolStripMenuItem.Checked = false;
            MeasValueToolStripMenuItem.Checked = true;
            toolStripDropDownButton1.Text = ResourceMng.Instance.resMgr.GetString("InfoMeasure");
            setupDataGridViewValue();
            bIsAramMode = false;
        }

        // 測定終了
        public void end()
        {
            // Ending a measurement only hides the alarm picture; the grid keeps its last values.
            dispAlarmImage(false);
        }

        #region グリッドの見出しの変更
        /// <summary>
        /// Builds the measured-value layout. Row r (r below the valid channel count) holds the main
        /// reading of the channel sorted into r, with the sub reading and battery flag in columns 1
        /// and 2. Below those rows, each channel has a block of four rows: max, max time, min and
        /// min time.
        /// </summary>
        private void setupDataGridViewValue()
        {
            // Unlike setupDataGridViewInfo, this reads GraphForm without a null check, so it must
            // only run after the graph form exists.
            if (FormsInfo.Instance.GraphForm.isCursorMode())
            {
                return;
            }
            dataGridView1.RowTemplate.Height = 18;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ColumnHeadersVisible = false;
            // Setting the counts first sizes the grid before the widths of columns 0 to 2 are set.
            dataGridView1.RowCount = MAX_ROW_CNT;
            dataGridView1.ColumnCount = 3;
            dataGridView1.Columns[0].Width = 130;
            dataGridView1.Columns[1].Width = 110;
            dataGridView1.Columns[2].Width = 60;

            int iD1 = SettingData.Instance.getValidChCount();
            // Either branch yields 41, because RowCount was just set to MAX_ROW_CNT, so every row
            // is blanked before channels are redrawn.
            if (AlarmManage.Instance.isAlarmValid() && !MeasureOperate.Instance.IsFirtStart)
            {
                iD1 = dataGridView1.RowCount;
            }
            else
            {
                iD1 = MAX_ROW_CNT;
            }
            for (int i = 0; i < iD1; i++)
            {
                dataGridView1[0, i].Value = "";
                // Resets to regular weight because update() and the alarm methods draw cells in
                // bold.
                dataGridView1[0, i].Style.Font = new Font(Font, FontStyle.Regular);
                dataGridView1[1, i].Value = "";
                dataGridView1[1, i].Style.Font = new Font(Font, FontStyle.Regular);
                dataGridView1[2, i].Value = "";
                dataGridView1[2, i].Style.Font = new Font(Font, FontStyle.Regular);
            }
            for (int i = 0; i < DeviceCounts.GENERALMAX; i++)
            {
                // With live data, only configured channels (getChNum >= 0) are drawn. With loaded
                // file data (READING), only indexes that exist in ReadMeasData.ChList are drawn.
                if (MeasureState.Instance.State != MeasureState.STATE.READING)
                {
                    if (SettingData.Instance.getChNum(i) < 0)
                    {
                        continue;
                    }
                    update(i);
                }
                else
                {
                    if (ReadMeasData.Instance.ChList.Count <= i)
                    {
                        continue;
                    }
                    update(i);
                }
            }
        }

        // X軸表示点数を更新
        public void updateGridInfo()
        {
            // Refreshes only the X-axis point cell (row 4, column 1) of the settings layout, and
            // only when that layout is the one showing.
            if (settingInfoToolStripMenuItem.Checked && !FormsInfo.Instance.GraphForm.isCursorMode())
            {
                dataGridView1[1, 4].Value = getXAxisCount();
            }
        }

        // X軸表示点数を10の位までにして取得
        public int getXAxisCount()
        {
            int xCount = FormsInfo.Instance.GraphForm.getXAxisPoint();
            // Integer division drops the ones digit: 1237 becomes 1230 and 9 becomes 0.
            return xCount / 10 * 10;
        }

        /// <summary>
        /// Builds the settings summary in 8 rows by 2 columns. Rows 0 to 6 hold interval, relative
        /// values, upper and lower alarm limits, X-axis points, scaling and data file; row 7 stays
        /// empty.
        /// </summary>
        private void setupDataGridViewInfo()
        {
            if (FormsInfo.Instance.GraphForm != null && FormsInfo.Instance.GraphForm.isCursorMode())
            {
                return;
            }
            dataGridView1.RowTemplate.Height = 18;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ColumnHeadersVisible = false;
            // Shrinking RowCount and ColumnCount drops the value or cursor layout's extra rows and
            // columns.
            dataGridView1.RowCount = 8;
            dataGridView1.ColumnCount = 2;
            dataGridView1.Columns[0].Width = 120;
            dataGridView1.Columns[1].Width = 200;

            // データギャップ
            dataGridView1[0, 0].Value = ResourceMng.Instance.resMgr.GetString("Interval");
            string dataGap;
            // Unit codes 0 to 4 map to fast, seconds, minutes, hours and manual; only units 1 to 3
            // put the numeric interval in front of the unit text, and any other code shows an
            // empty cell.
            switch (SettingData.Instance.IntervalUnit)
            {
                case 0:
                    dataGap = ResourceMng.Instance.resMgr.GetString("Fast");
                    break;
                case 1:
                    dataGap = SettingData.Instance.IntervalValue + ResourceMng.Instance.resMgr.GetString("Sec");
                    break;
                case 2:
                    dataGap = SettingData.Instance.IntervalValue + ResourceMng.Instance.resMgr.GetString("Min");
                    break;
                case 3:
                    dataGap = SettingData.Instance.IntervalValue + ResourceMng.Instance.resMgr.GetString("Hour");
                    break;
                case 4:
                    dataGap = ResourceMng.Instance.resMgr.GetString("Manual");
                    break;
                default:
                    dataGap = "";
                    break;
            }
            dataGridView1[1, 0].Value = dataGap;

            // 前回値との差分
            dataGridView1[0, 1].Value = ResourceMng.Instance.resMgr.GetString("Relative");
            // bIsValue tracks whether a separator is needed. For example, relative enabled on
            // indexes 0 and 2 gives "CH1:<value><unit>, CH3:<value><unit>".
            bool bIsValue = false;
            string relativeStr = null;
            for (int i = 0; i < DeviceCounts.GENERALMAX; i++)
            {
                if (SettingData.Instance.RelativeValids[i])
                {
                    if (bIsValue)
                    {
                        relativeStr += ", ";
                    }
                    relativeStr += "CH" + (i + 1) + ":" + SettingData.Instance.RelativeValues[i] +
                        DMMCommonInfo.FUNC.Array[SettingData.Instance.RelativeUnits[i]];
                    bIsValue = true;
                }
            }
            if (!bIsValue)
            {
                dataGridView1[1, 1].Value = "-";
            }
            else
            {
                dataGridView1[1, 1].Value = relativeStr;
            }

            // アラームの上下限値
            dataGridView1[0, 2].Value = ResourceMng.Instance.resMgr.GetString("UpperLimit");
            dataGridView1[0, 3].Value = ResourceMng.Instance.resMgr.GetString("LowerLimit");

            // X軸表示点数
            dataGridView1[0, 4].Value = ResourceMng.Instance.resMgr.GetString("XPoint"); ;
            dataGridView1[1, 4].Value = getXAxisCount();

            // スケーリングの設定
            dataGridView1[0, 5].Value = ResourceMng.Instance.resMgr.GetString("Scaling");

            // Upper and lower limits are listed only when alarms are valid overall. If no channel
            // enables a limit, that string stays null and the cell shows nothing instead of "-".
            if (AlarmManage.Instance.isAlarmValid())
            {
                // アラーム上限
                string upperStr = null; // 上限文字列
                string lowerStr = null; // 下限文字列
                int upperAlarmCount = 0;
                int lowerAlarmCount = 0;
                for (int i = 0; i < DeviceCounts.GENERALMAX; i++)
                {
                    if (SettingData.Instance.UpperAlarmValids[i])
                    {
                        if (upperAlarmCount != 0)
                        {// 上限設定が１つ以上ある場合
                            upperStr += ", "; // 文字列を区切る
                        }
                        upperStr += "CH" + (i + 1) + ":";
                        upperStr += SettingData.Instance.UpperAlarmValues[i] + " ";
                        // A unit index inside ArrayWithPrefix is a normal function unit; a larger
                        // index means a scaled channel, so the user's scaling unit text is used
                        // instead.
                        if (SettingData.Instance.AlarmUpperUnits[i] < DMMCommonInfo.FUNC.ArrayWithPrefix.Length)
                        {
                            upperStr += DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.AlarmUpperUnits[i]];
                        }
                        else
                        {// スケーリングの場合は単位文字列を設定
                            upperStr += SettingData.Instance.ScalingUnits[i];
                        }
                        upperAlarmCount++;
                    }
                    // アラーム下限
                    if (SettingData.Instance.LowerAlarmValids[i])
                    {
                        if (lowerAlarmCount != 0)
                        {// 下限設定が１つ以上ある場合
                            lowerStr += ", "; // 文字列を区切る
                        }
                        lowerStr += "CH" + (i + 1) + ":";
                        lowerStr += SettingData.Instance.LowerAlarmValues[i] + " ";
                        if (SettingData.Instance.AlarmLowerUnits[i] < DMMCommonInfo.FUNC.ArrayWithPrefix.Length)
                        {
                            lowerStr += DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.AlarmLowerUnits[i]];
                        }
                        else
                        {// スケーリングの場合は単位文字列を設定
                            lowerStr += SettingData.Instance.ScalingUnits[i];
                        }
                        lowerAlarmCount++;
                    }
                }
                dataGridView1[1, 2].Value = upperStr;
                dataGridView1[1, 3].Value = lowerStr;
            }
            else
            {
                dataGridView1[1, 2].Value = "-";
                dataGridView1[1, 3].Value = "-";
            }
            // Scaled channels are split by ScalingSelections: 0 goes to the plain list and any
            // other value to the Linear list.
            List<int> scalingList = new List<int>();
            List<int> scalingLwList =  new List<int>();
            // スケーリング設定が有効なものを抽出
            for (int i = 0; i < DeviceCounts.GENERALMAX; i++)
            {
                if (SettingData.Instance.ScalingValids[i])
                {
                    if (SettingData.Instance.ScalingSelections[i] == 0)
                    {
                        scalingList.Add(i);
                    }
                    else
                    {
                        scalingLwList.Add(i);
                    }
                }
            }
            if (scalingList.Count == 0 && scalingLwList.Count == 0)
            {
                dataGridView1[1, 5].Value = "-";
            }
            else
            {
                // For example, indexes 0 and 2 with selection 0 and index 1 with another selection
                // give "CH:1, CH:3 Linear:CH:2". The space before "Linear:" is added only when the
                // first list produced text.
                string scalStr = null;
                for(int i = 0 ; i < scalingList.Count ; i++)
                {
                    if (i != 0)
                    {
                        scalStr += ", ";
                    }
                    scalStr += "CH:" + (scalingList[i] + 1);
                }
                if(scalingLwList.Count != 0)
                {
                    if (scalStr != null)
                    {
                        scalStr += " ";
                    }
                    scalStr += "Linear:";
                    for (int i = 0; i < scalingLwList.Count; i++)
                    {
                        if (i != 0)
                        {
                            scalStr += ", ";
                        }
                        scalStr += "CH:" + (scalingLwList[i] + 1);
                    }
                }
                dataGridView1[1, 5].Value = scalStr;
            }
            scalingList.Clear();
            scalingLwList.Clear();

            // データファイル
            dataGridView1[0, 6].Value = ResourceMng.Instance.resMgr.GetString("DataFile"); ;
            // Only a limit of exactly 65000 selects the 65000-line text; any other value shows the
            // full-lines text.
            dataGridView1[1, 6].Value = (SettingData.Instance.MaxDataLinesNum == 65000 ? 
                                         ResourceMng.Instance.resMgr.GetString("MAX65000") : 
                                         ResourceMng.Instance.resMgr.GetString("MAXFullLines"));
            // スタイルを設定
            // 太字になってしまうのを戻す
            for (int i = 0; i < 7; i++)
            {
                // Restores regular weight and black text on rows 0 to 6, since the same cells may
                // still carry bold or channel colours from the value or alarm layouts.
                dataGridView1[0, i].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
                dataGridView1[1, i].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
                dataGridView1[0, i].Style.ForeColor = Color.Black;
                dataGridView1[0, i].Style.SelectionForeColor = Color.Black;
                dataGridView1[1, i].Style.ForeColor = Color.Black;
                dataGridView1[1, i].Style.SelectionForeColor = Color.Black;
            }
        }
            #endregion

        #region Cursor値の表示
        // カーソル表示のグリッドを設定
        public void displayCursorInfo()
        {
            // Cursor layout: 18 rows by 4 columns. Column 0 holds labels, and columns 1 to 3 hold
            // cursor A, cursor B and their difference. Row 0 holds headings, row 1 the time, and
            // rows from 2 on the channels shown on the graph.
            dataGridView1.RowTemplate.Height = 18;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.RowCount = 18;
            dataGridView1.ColumnCount = 4;
            dataGridView1.Columns[0].Width = 50;
            for (int i = 1; i < dataGridView1.ColumnCount; i++)
            {
                dataGridView1.Columns[i].Width = 100;
            }

            // Clearing after resizing makes sure no text, colour or bold survives from the
            // previous layout.
            clearCursorInfo();
            // Cursorのタイトルをセット
            dataGridView1[1, 0].Value = ResourceMng.Instance.resMgr.GetString("CursorA");
            dataGridView1[1, 0].Style.ForeColor = Color.Red;
            dataGridView1[1, 0].Style.Font = new Font(Font, FontStyle.Bold);
            dataGridView1[2, 0].Value = ResourceMng.Instance.resMgr.GetString("CursorB");
            dataGridView1[2, 0].Style.ForeColor = Color.Green;
            dataGridView1[2, 0].Style.Font = new Font(Font, FontStyle.Bold);
            dataGridView1[3, 0].Value = ResourceMng.Instance.resMgr.GetString("CursorA_B");
            dataGridView1[3, 0].Style.Font = new Font(Font, FontStyle.Bold);

            // 計測チャンネル名表示
            dataGridView1[0, 1].Value = ResourceMng.Instance.resMgr.GetString("Time");
            // i1 is the next free row; it advances only for channels the graph displays, so the
            // rows stay packed.
            int i1 = 2;
            // Index GENERALMAX is the extra slot for the sub measurement, hence the loop bound of
            // GENERALMAX + 1.
            for (int i = 0; i < (int)DeviceCounts.GENERALMAX + 1; i++)      // サブ計測を考慮して+1をしておく
            {
                if (FormsInfo.Instance.GraphForm.isDispCh(i))
                {
                    if (i != (int)DeviceCounts.GENERALMAX)
                    {
                        dataGridView1[0, i1].Style.ForeColor = SettingData.Instance.getColor(i);
                        dataGridView1[0, i1].Style.Font = new Font(Font, FontStyle.Bold);
                        dataGridView1[0, i1].Value = "CH" + (i + 1);
                    }
                    else
                    {
                        int subNum = SettingData.Instance.SubSelectCh;
                        // The sub row is labelled only when SubSelectCh is a real channel index;
                        // otherwise the row is still used (i1 advances) but left blank.
                        if (subNum >= 0 && subNum < DeviceCounts.GENERALMAX)
                        {
                            dataGridView1[0, i1].Style.ForeColor = SettingData.Instance.getColor(i);
                            dataGridView1[0, i1].Style.Font = new Font(Font, FontStyle.Bold);
                            dataGridView1[0, i1].Value = "SUB" + (subNum + 1);   // サブ計測の場合
                        }
                    }
                    i1++;
                }
            }
        }

        // カーソル情報の初期化
        private void clearCursorInfo()
        {
            // Walks every cell of the current grid size, so it clears whichever layout is showing.
            for (int c = 0; c < dataGridView1.ColumnCount; c++)
            {
                for (int r = 0; r < dataGridView1.RowCount; r++)
                {
                    dataGridView1[c, r].Value = "";
                    dataGridView1[c, r].Style.ForeColor = Color.Black;
                    dataGridView1[c, r].Style.Font = new Font(Font, FontStyle.Regular);
                }
            }
        }
        #endregion

        // 指定チャンネルの測定データを更新して表示 ：　ctSettingForm(設定変更)、サブ計測選択、、グラフ表示で計測値が書き換わると実行される
        public void update(int i)
        {
            // Skips drawing in cursor mode so cursor readings are not overwritten, except during
            // alarm mode, or when the value view is not selected.
            if (FormsInfo.Instance.GraphForm.isCursorMode() && !bIsAramMode)
            {
                return;
            }

            if (!MeasValueToolStripMenuItem.Checked)
            {
                return; // 測定値を表示していない場合
            }

            // Live layout: iD2 is the channel's sorted row, iD3 its channel number, and iD1 the
            // count of main-value rows, so the max/min block for sorted row s starts at iD1 + 1 +
            // s*4. For example, 3 valid channels and s = 1 put max at row 8, max time 9, min 10
            // and min time 11.
            int iD1 = SettingData.Instance.getValidChCount();
            int iD2 = SettingData.Instance.getChSortNum(i);
            string str;
            int iD3 = SettingData.Instance.DeviceArray[i].chNumber;
            if (MeasureState.Instance.State == MeasureState.STATE.READING)
            {
                // Loaded data has no main-value rows. With iD1 = -1 and iD2 = i, channel index i's
                // block starts at row i*4; for example, index 2 uses rows 8 to 11.
                iD3 = ReadMeasData.Instance.ChList[i];
                iD2 = i;
                iD1 = -1;
            }
            else
            {
                // 測定値
                str = "CH" + (iD3 + 1).ToString() + " ";
                // 読み込み時などは値が取得できないのがあるため、そのときは次回の表示で表示する
                if (MeasureData.Instance.getUiValue(i) != null && MeasureData.Instance.getUiValue(i).mainValue != null)
                {
                    // The main value is appended only when present; otherwise the cell shows just
                    // the channel label until a later update fills it.
                    str += MeasureData.Instance.getUiValue(i).mainValue + " " +
                           MeasureData.Instance.FuncStr[i] + MeasureData.Instance.UnitStr[i];
                }
                dataGridView1[0, iD2].Style.ForeColor = SettingData.Instance.getColor(iD3);
                dataGridView1[0, iD2].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
                dataGridView1[0, iD2].Value = str;
                dataGridView1[0, iD2].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style | FontStyle.Bold);
                if (MeasureData.Instance.getUiValue(i) != null)
                {
                    if (MeasureData.Instance.getUiValue(i).subValue != null)
                    {     // 2CHの場合
                        dataGridView1[1, iD2].Style.ForeColor = SettingData.Instance.getColor(iD3);
                        dataGridView1[1, iD2].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
                        dataGridView1[1, iD2].Value = MeasureData.Instance.getUiValue(i).subValue + " " +
                            MeasureData.Instance.FuncSubStr[i] + MeasureData.Instance.UnitSubStr[i];
                        dataGridView1[1, iD2].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style | FontStyle.Bold);
                    }
                    else if (MeasureData.Instance.getUiValue(i).mainValue != null && dataGridView1[1, iD2].Value.ToString() != "")
                    {
                        dataGridView1[1, iD2].Value = "";
                    }
                }
            }
            str = "CH" + (iD3 + 1).ToString() + " Max ";

            #region 最大値を表示
            // 最大値
            dataGridView1[0, iD1 + 1 + iD2 * 4].Style.ForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 1 + iD2 * 4].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 1 + iD2 * 4].Value = str + getMaxValue(i, iD3);
            dataGridView1[0, iD1 + 1 + iD2 * 4 + 1].Style.ForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 1 + iD2 * 4 + 1].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 1 + iD2 * 4 + 1].Value = getMaxDate(i, iD3);
            #endregion

            #region 最小値を表示
            // 最小値
            str = "CH" + (iD3 + 1).ToString() + " Min ";
            dataGridView1[0, iD1 + 3 + iD2 * 4].Style.ForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 3 + iD2 * 4].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 3 + iD2 * 4].Value = str + getMinValue(i, iD3);
            dataGridView1[0, iD1 + 3 + iD2 * 4 + 1].Style.ForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 3 + iD2 * 4 + 1].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
            dataGridView1[0, iD1 + 3 + iD2 * 4 + 1].Value = getMinDate(i, iD3);
            #endregion

            // The battery flag exists only for live data. On low battery the method returns right
            // after writing the flag, and otherwise the flag cell is blanked.
            if (MeasureState.Instance.State != MeasureState.STATE.READING)
            {
                if (MeasureData.Instance.getUiValue(i) != null)
                {
                    // 電池切れの場合
                    if (MeasureData.Instance.getUiValue(i).bIsLowBattery)
                    {
                        dataGridView1[2, iD2].Style.ForeColor = SettingData.Instance.getColor(iD3);
                        dataGridView1[2, iD2].Style.SelectionForeColor = SettingData.Instance.getColor(iD3);
                        dataGridView1[2, iD2].Value = "Battery";
                        return;
                    }
                    else
                    {
                        dataGridView1[2, iD2].Value = "";
                    }
                }
            }
        }

        // 最大値
        private string getMaxValue(int i, int ch)
        {
            // Live values are indexed by device slot i; loaded-file values are indexed by the
            // channel number ch.
            if (MeasureState.Instance.State != MeasureState.STATE.READING)
            {
                return MeasureData.Instance.ValueMax[i] + " " +
                       MeasureData.Instance.FuncStr[i] + MeasureData.Instance.UnitStr[i];
            }
            else
            {
                return ReadMeasData.Instance.ValueMax[ch] + " " + ReadMeasData.Instance.MaxFuncStr[ch];
            }
        }

        // 最大値表示時刻文字列をセット
        private string getMaxDate(int i, int ch)
        {
            // 読み込み時など、データが無い最大値があるため、
            // その場合は、時刻を表示しないようにする
            if (MeasureState.Instance.State != MeasureState.STATE.READING)
            {
                // A null maximum means no data yet, so an empty time is returned in place of a
                // formatted one.
                if (MeasureData.Instance.ValueMax[i] != null)
                {
                    return CommonTools.Instance.getStringTime(MeasureData.Instance.MaxTimeStr[i]);   // 余計な文字列を削除
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return ReadMeasData.Instance.MaxTimeStr[ch];
            }
        }

        // 最小値
        private string getMinValue(int i, int ch)
        {
            // Mirrors getMaxValue for the minimum, with the same indexing rule for live and loaded
            // data.
            if (MeasureState.Instance.State != MeasureState.STATE.READING)
            {
                return MeasureData.Instance.ValueMin[i] + " " +
                       MeasureData.Instance.FuncStr[i] + MeasureData.Instance.UnitStr[i];
            }
            else
            {
                return ReadMeasData.Instance.ValueMin[ch] + " " + ReadMeasData.Instance.MinFuncStr[ch];
            }
        }

        // 最小値表示時刻文字列をセット
        private string getMinDate(int i, int ch)
        {
            // 読み込み時など、データが無い最小値があるため、
            // その場合は、時刻を表示しないようにする
            if (MeasureState.Instance.State != MeasureState.STATE.READING)
            {
                // Same rule as getMaxDate: no minimum yet means no time.
                if (MeasureData.Instance.ValueMin[i] != null)
                {
                    return CommonTools.Instance.getStringTime(MeasureData.Instance.MinTimeStr[i]);   // 余計な文字列を削除
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return ReadMeasData.Instance.MinTimeStr[ch];
            }
        }

        // 測定値を表示しているときに、クリアーを実行すると値は消去する
        public void clearValue(int devCh)
        {
            // Resets only the main row of one channel: column 0 goes back to the bare channel
            // label and column 1 is cleared. The max/min block keeps its text.
            if (FormsInfo.Instance.GraphForm.isCursorMode())
            {
                return;
            }
            if (!MeasValueToolStripMenuItem.Checked)
            {
                return; // 測定値を表示していない場合
            }

            int sortNum = SettingData.Instance.getChSortNum(devCh);
            dataGridView1[0, sortNum].Value = "CH" + (SettingData.Instance.DeviceArray[devCh].chNumber + 1);
            dataGridView1[1, sortNum].Value = "";
        }

        #region アラーム関係の情報表示実行
        /// <summary>
        /// Marks an alarm start in the channel's max/min block. Upper and range alarms use the max
        /// rows; a lower alarm with method 2 uses the min rows via offset 2. The first alarm also
        /// forces the value view.
        /// </summary>
        public void dispStartAlarmInfo(int ch, int method, bool bIsUpper, string value, string unit, string date)
        {
            // アラームの初期は設定情報表示や情報表示中は測定値表示に切り替え
            if (!bIsAramMode)
            {
                bool bIsUpdateData = false;
                // The grid is rebuilt only if it was showing another layout; when values are
                // already shown, existing cells are kept.
                if (settingInfoToolStripMenuItem.Checked || FormsInfo.Instance.GraphForm.isCursorMode())
                {
                    bIsUpdateData = true;
                }
                bIsAramMode = true;
                settingInfoToolStripMenuItem.Checked = false;
                MeasValueToolStripMenuItem.Checked = true;
                toolStripDropDownButton1.Text = ResourceMng.Instance.resMgr.GetString("InfoMeasure");
            
                if (bIsUpdateData)
                {
                    setupDataGridViewValue();
                }
            }

            // Uses the same block formula as update(). For example, validCount 3, sort 0 and an
            // upper alarm put "Over:" plus the value and unit in row 4 column 1, "Count:n" in row
            // 4 column 2, and the date in row 5 column 1.
            int sortNum = SettingData.Instance.getChSortNumByCh(ch);
            int validCount = SettingData.Instance.getValidChCount();
            string str;
            int offset = 0;
            string s1;
            // 限界超えを検出したとき
            if (method == 3)
            {   // 範囲
                str = "Range:";
                long count = AlarmManage.Instance.getAlarmCount(ch);
                s1 = count.ToString();
            }
            else if (bIsUpper)
            {   // 上限
                str = "Over:";
                long count = AlarmManage.Instance.getUpperAlarmCount(ch);
                s1 = count.ToString();
            }
            else
            {   // 下限
                if (method == 2)
                {   // 現在は、Bothからの切り替えはできないが念のため
                    offset = 2; // Underタイトルは開始前の２行目から表示させる
                }
                str = "Under:";
                long count = AlarmManage.Instance.getLowerAlarmCount(ch);
                s1 = count.ToString();
            }

            // CH　値の表示
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.ForeColor = Color.Red;
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.SelectionForeColor = Color.Red;
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style | FontStyle.Bold);
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Value = str + value + unit;
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.ForeColor = Color.Red;
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.SelectionForeColor = Color.Red;
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style | FontStyle.Bold);
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Value = "Count:" + s1;

            // CH 日時の表示
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.ForeColor = Color.Red;
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.SelectionForeColor = Color.Red;
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style | FontStyle.Bold);
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Value = date;
        }
        #endregion

        #region アラーム関係の情報表示終了
        /// <summary>
        /// Undoes the red bold styling on the same rows dispStartAlarmInfo used and writes the end
        /// date into column 2 of the second row; the alarm value text stays in place.
        /// </summary>
        public void dispStopAlarmInfo(int ch, int method, bool bIsUpper, string value, string unit, string date)
        {
            // Nothing is touched unless the value layout is showing, because the computed rows
            // would not match another layout.
            if (settingInfoToolStripMenuItem.Checked || FormsInfo.Instance.GraphForm.isCursorMode())
            {   // すでに設定情報表示している場合
                return;
            }
            int sortNum = SettingData.Instance.getChSortNumByCh(ch);
            int validCount = SettingData.Instance.getValidChCount();
            int offset = 0;
            // Same offset rule as the start method, so both methods address the same rows.
            if (!bIsUpper && method == 2)
            {
                offset = 2;
            }
            // CH 値の表示
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.ForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.SelectionForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[1, validCount + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.ForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.SelectionForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[2, validCount + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
            // CH 日時の表示
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.ForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.SelectionForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[1, validCount + 1 + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
            dataGridView1[2, validCount + 1 + 1 + offset + sortNum * 4].Style.ForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[2, validCount + 1 + 1 + offset + sortNum * 4].Style.SelectionForeColor = SettingData.Instance.getColor(ch);
            dataGridView1[2, validCount + 1 + 1 + offset + sortNum * 4].Style.Font = new Font(dataGridView1.Font, dataGridView1.Font.Style);
            dataGridView1[2, validCount + 1 + 1 + offset + sortNum * 4].Value = date;
        }
        #endregion

        // アラーム画像の表示を切り替える
        public void dispAlarmImage(bool bIsOn)
        {
            // Assigns Visible only on a real change, so repeated calls with the same state do
            // nothing.
            if (pictureBox1.Visible != bIsOn)
            {
                pictureBox1.Visible = bIsOn;
            }
        }

        // ショートカットキー実行
        private void InfoDispForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the grid. F opens the data list's find
            // dialog, and every key, F included, is then passed to the main form's handler.
            if (Keys.F == e.KeyCode)
            {
                FormsInfo.Instance.DataListForm.openFindForm(e);
            }
            FormsInfo.Instance.MainForm.keyProc(e);
        }

        // アクセサリービットが存在する場合は、CHを表示
        public void updateTitleForAccessory(bool[] bIsUseAccessory)
        {
            // オリジナルアクセサリー使用時は、名前の後に番号を追加
            string title = ResourceMng.Instance.resMgr.GetString("InfoDispName");
            // Builds a comma list of 1-based indexes of the true entries; for example, {false,
            // true, true} appends " (" + the Accessory text + " CH:2, 3)" to the base title.
            string ch = null;
            for (int i = 0; i < bIsUseAccessory.Length; i++)
            {
                if (bIsUseAccessory[i])
                {
                    if (ch != null)
                    {
                        ch += ", ";
                    }
                    ch += (i + 1);
                }
            }
            // With no accessory in use, the title is reset to the plain resource name.
            if (ch != null)
            {
                title += " (" + ResourceMng.Instance.resMgr.GetString("Accessory") + " CH:" + ch + ")";
            }
            this.Text = title;
        }

        // 移動時
        private void InfoDispForm_Move(object sender, EventArgs e)
        {
            // Position is saved only while the window is not minimized and MainForm.BIsStart is
            // false, so a minimized position or one taken while BIsStart is set does not replace
            // the stored layout.
            if (WindowState != FormWindowState.Minimized && !FormsInfo.Instance.MainForm.BIsStart)
            {
                SettingData.Instance.Locations[(int)FormsInfo.FORMS_INFO.INFODISP_FORM] = Location;
            }
        }

        // 変形時
        private void InfoDispForm_Resize(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized && !FormsInfo.Instance.MainForm.BIsStart)
            {
                // Same guard as Move; the size is stored as a Point because Sizes holds Points,
                // and setNormalDisp casts it back.
                SettingData.Instance.Sizes[(int)FormsInfo.FORMS_INFO.INFODISP_FORM] = (Point)Size;
            }
        }
    }
}
