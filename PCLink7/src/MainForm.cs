/*
 * Runs the menu window that coordinates the whole measuring program. The constructor clears
 * leftover temporary files, and MainForm_Load opens the data list, graph and information windows,
 * registers them in FormsInfo, then starts the threads for device detection, measurement
 * management, file saving and one getter per device slot. Detection results come back through
 * notifyDeviceChanged and checkDevice, and errors through notifyMeasureError. Each interval's
 * readings arrive in getDataOnInterval, which applies scaling, accessory conversion and deviation,
 * tracks max and min, and builds one comma-separated row. start and end bracket a measurement, and
 * openFile reads a saved log in two passes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 mouse-activation message number and its reply codes, held under their Win32 names.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 33;
        private const int WA_NOACTIVATE = 3;
        private const int MA_ACTIVATE = 1;
        private const int MA_NOACTIVATEANDEAT = 4;
        private const int MA_ACTIVATEANDEAT = 2;

        /// <summary>
        /// Builds the menu window behind the startup form, which is kept in startFrm so
        /// MainForm_Load can report progress and close it later. InitializetoolStripMenuItem must
        /// run after InitializeComponent, because it reads the drop-downs of menu items that
        /// InitializeComponent creates.
        /// </summary>
        public MainForm(StartingForm stFrm)
        {
            this.startFrm = stFrm;

            // bIsStart stays true until MainForm_Load finishes. MainForm_Resize and MainForm_Move
            // skip saving size and location while it is set, so layout done during startup is not
            // written back to the settings.
            bIsStart = true;
            // The startup form's progress moves in steps: 40 here, then 60 to 100 in
            // MainForm_Load.
            startFrm.update(40, "Opening the Menu window.");
            InitializeComponent();
            InitializetoolStripMenuItem();

            // A saved alarm file whose folder no longer exists (or an empty path) is replaced by
            // the default path. A null path is left as it is.
            if ( (SettingData.Instance.AlarmSavePath != null) && 
                (SettingData.Instance.AlarmSavePath.Length == 0 || !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(SettingData.Instance.AlarmSavePath))) )
            {
                SettingData.Instance.AlarmSavePath = SettingData.AlarmPath;
            }

            // A schedule file whose folder no longer exists (or an empty path) is replaced by the
            // default path. A null path is left as it is.
            if ((SettingData.Instance.ScheduleFilePath != null) &&
                (SettingData.Instance.ScheduleFilePath.Length == 0 || !System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(SettingData.Instance.ScheduleFilePath))))
            {
                SettingData.Instance.ScheduleFilePath = SettingData.SchedulePath;
            }

            // Temporary measurement files, alarm mail files and alarm save files left from an
            // earlier run are deleted, so a new session starts without stale data. saveFile later
            // refuses to save when no temporary files exist.
            TempFile.Instance.delete();
            AlarmMailFile alarmMailFile = new AlarmMailFile();
            alarmMailFile.delete();
            AlarmSaveFile alarmSaveFile = new AlarmSaveFile();
            alarmSaveFile.delete();

            // Every device slot starts with no missed detections. checkDevice increments these
            // counts on each detection pass in which a saved serial number is absent.
            for (int i = 0; i < this.falseSerialNumCount.Length; i++) {
                this.falseSerialNumCount[i] = 0;
            }

            // Each slot gets an empty DeviceInfo, so checkDevice and deviceChanged can compare
            // serial numbers against PreDevices from the first detection pass onward without
            // checking for null.
            for (int i = 0;i < DeviceInfoMng.MaxDeviceNumber;i++) {
                this.PreDevices[i] = new DeviceInfo();
            }

        }//end public MainForm(StartingForm stFrm)

        /// <summary>
        /// The three child windows created in MainForm_Load. FormsInfo holds the same references
        /// for other classes, and most methods here reach them through FormsInfo.
        /// </summary>
        private DataListForm dataListForm;
        private InfoDispForm infoDispForm;
        private GraphForm graphForm;
        /// <summary>
        /// Size of this window as recorded by reloadDisp. Once its height is non-zero,
        /// MainForm_SizeChanged forces the height back to it, so only the width can change.
        /// </summary>
        private Size menuSize;
        /// <summary>
        /// Sizes of the graph and data list windows, taken right after each is first shown.
        /// setWholeDisp adds their heights to the menu height.
        /// </summary>
        private Size graphSize;
        private Size dataListSize;
        private Size infoDispSize;
        /// <summary>
        /// True when the schedule allowed recording during the previous interval. start seeds it
        /// from ScheduleManage, and getDataOnInterval compares each new schedule state with it to
        /// find the moment recording starts or stops.
        /// </summary>
        private bool bIsMeasureSchedule;
        /// <summary>
        /// Background workers started in MainForm_Load. measManageThread calls getDataOnInterval
        /// every interval, saveFileThread writes stocked rows when notifySave is called, and
        /// detectHidThread reports detected devices to notifyDeviceChanged.
        /// </summary>
        private MeasureManageThread measManageThread;
        private SaveFileThread saveFileThread;
        private StartingForm startFrm;
        private DetectHidThread detectHidThread;
        /// <summary>
        /// Mail sender for the current measurement. It is created by start, or by getDataOnInterval
        /// when a schedule turns recording on. It is stopped by end, or when the schedule turns
        /// recording off.
        /// </summary>
        private SendDataMail sendMailer;
        /// <summary>
        /// Graph image captured by preview and print and drawn by printPage. preview disposes it
        /// once its dialog closes.
        /// </summary>
        private Bitmap previewImage;
        /// <summary>
        /// Printer settings chosen in the last accepted print dialog, reused by later preview and
        /// print calls. It is null until the first print.
        /// </summary>
        private PrinterSettings printerSetting;
        private bool bIsImporting;

        /// <summary>
        /// bIsFirst makes notifyDeviceChanged refresh the start button on the first detection pass,
        /// and updateMeasGui clears it. bIsFirstCheckedDevice forces deviceChanged to show the
        /// detection form once, and the factory-reset handler sets it again.
        /// </summary>
        private bool bIsFirst = true;
        private bool bIsFirstCheckedDevice = true;    //接続端末選択画面表示のため

        //他スレッドから利用するもの
        private int[,] refScaleValues = new int[SettingData.DeviceMax, SettingData.ScalingPointMax+1];
        
        /// <summary>
        /// One getter thread per device slot, created and started in MainForm_Load with DevNum set
        /// to its slot. start hands each valid slot its model-specific getter and device handle,
        /// and end stops them. virDispFrms holds one virtual display window per channel, null while
        /// that display is off.
        /// </summary>
        private GetMeasureDataThread[] getMeasThread = new GetMeasureDataThread[SettingData.DeviceMax];  //計測値取得スレッドハンドル
        private VirtualDisplayForm[] virDispFrms = new VirtualDisplayForm[MeasureData.DATA_NUM];

        /// <summary>
        /// For each saved device slot, the number of consecutive detection passes in which its
        /// serial number was missing. The third miss in a row makes checkDevice call deviceChanged.
        /// </summary>
        private int[] falseSerialNumCount = new int[SettingData.DeviceMax];
        /// <summary>
        /// Per-channel flags taken from setAccessory's result each interval, and the flags last
        /// shown in the information window title. getDataOnInterval refreshes the title and copies
        /// current to previous only when CommonTools.compareArray returns true. delete clears both
        /// arrays.
        /// </summary>
        private bool[] bIsAccsessorys = new bool[SettingData.DeviceMax];
        private bool[] bIsPrevAccsessorys = new bool[SettingData.DeviceMax];
        /// <summary>
        /// Unit strings from the most recent numeric main value and converted sub value of each
        /// device slot. They are used when a row repeats an older data list value in Excel display
        /// mode.
        /// </summary>
        private string[] unitForExcel = new string[9];
        private string[] unitSubForExcel = new string[9];
        /// <summary>
        /// Enabled states saved by setTempValidMenu and restored by restoreValidMenu, in this fixed
        /// order: file, data, window, measure and settings menus, then the graph window, the start
        /// button and the return-scale button.
        /// </summary>
        private bool[] saveEnables = new bool[8];
        private PictureBox box = new PictureBox();

        private bool bIsUpdateChangeInfo;
        /// <summary>
        /// Cleared at the end of every notifyDeviceChanged pass. The public setter lets other
        /// classes mark it between passes.
        /// </summary>
        public bool BIsUpdateChangeInfo
        {
            get
            {
                return this.bIsUpdateChangeInfo;
            }
            set
            {
                this.bIsUpdateChangeInfo = value;
            }
        }

        private DeviceInfo[] preDevices = new DeviceInfo[DeviceInfoMng.MaxDeviceNumber];
        /// <summary>
        /// Device list as last handled by deviceChanged or checkDevice. deviceChanged shows the
        /// detection form only when the new list's serial numbers differ from these.
        /// </summary>
        public DeviceInfo[] PreDevices
        {
            get
            {
                return this.preDevices;
            }
            set
            {
                this.preDevices = value;
            }

        }

        private bool bIsStart = true;
        /// <summary>
        /// Read-only view of the startup flag, which is true from construction until the end of
        /// MainForm_Load.
        /// </summary>
        public bool BIsStart
        {
            get
            {
                return this.bIsStart;
            }
        }


        #region メニュー
        /// <summary>
        /// メニューサイズを大にした時の変形処理
        /// </summary>
        public void reloadDisp()
        {
            // Width comes from ScreenManage, and height from the default menu height that
            // MainForm_Load sets to 60. The window is then centred.
            this.Width = ScreenManage.Instance.Width;

            this.Height = ScreenManage.Instance.MainMenuDefaltHeight;

            // A screen height of zero means ScreenManage has not measured the screen yet, so it is
            // asked to before the height is used.
            if (ScreenManage.Instance.ScreenHeight == 0)
            {
                ScreenManage.Instance.updateScreenSize();
            }

            // Vertical centring uses ScreenManage.Height, the height of the whole window layout,
            // not this window's height. The menu therefore sits at the top of a centred block: a
            // 1080 screen and a 700 layout give posY 190. A negative result, when the layout is
            // taller than the screen, is clamped to 0. The horizontal position is computed the
            // same way from this window's width.
            int posY = (ScreenManage.Instance.ScreenHeight - ScreenManage.Instance.Height) / 2;
            if (posY < 0)
            {
                posY = 0;
            }
            int posX = (ScreenManage.Instance.ScreenWidth - this.Width) / 2;
            if (posX < 0)
            {
                posX = 0;
            }
            this.Location = new Point(posX, posY);

            // Recording the size here makes MainForm_SizeChanged keep the height that reloadDisp
            // just chose.
            this.menuSize = this.Size;
        }

        /// <summary>
        /// 通常表示設定（初回起動時、通常表示ボタン押下時）
        /// </summary>
        public void setNormalDisp()
        {
            //通常表示設定
            Point prePoint = SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.MENU];
            Point prePosition = SettingData.Instance.Locations[(int)FormsInfo.FormOrder.MENU];
            // A saved size is used, together with the saved location, only when both its width and
            // height are non-zero. Otherwise reloadDisp computes the default layout and stores it
            // in the settings, so the next start reuses it. Sizes are stored as Point values,
            // hence the casts.
            if (prePoint.X != 0 && prePoint.Y != 0)
            {
                this.Size = (Size)SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.MENU];
                this.Location = SettingData.Instance.Locations[(int)FormsInfo.FormOrder.MENU];
            }
            else
            {
                reloadDisp();
                SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.MENU] = (Point)this.Size;
                SettingData.Instance.Locations[(int)FormsInfo.FormOrder.MENU] = this.Location;
            }

        }


        /// <summary>
        /// MenuForm_Load(メニューフォーム起動時処理)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs when the window is first shown and finishes startup. The order of the steps
            // below matters.
            startFrm.update(60, "Opening the Menu window.");


            this.Activate();
            // Registering this form before the child windows are created lets them, and
            // setWholeDisp, reach it through FormsInfo.
            FormsInfo.Instance.MainForm = this;

            this.Width = ScreenManage.Instance.Width;
            // The default menu height must be set before setNormalDisp, because reloadDisp and
            // MainForm_Resize both read it.
            ScreenManage.Instance.MainMenuDefaltHeight = 60;
            this.Height = 60;

            setNormalDisp();

            // Menu texts come from the resource strings of the selected language and replace the
            // designer's Japanese texts.
            setStrings();

            //メニューから起動するフォーム起動
            startFrm.update(70, "Opening the Data List window.");
            // The data list window is created first, because the graph window takes its height and
            // the information window takes its width.
            dataListForm = new DataListForm(this);
            FormsInfo.Instance.DataListForm = this.dataListForm;
            this.dataListForm.Show(this);
            this.dataListSize = this.dataListForm.Size;

            startFrm.update(80, "Opening the Graph window.");
            graphForm = new GraphForm(this, this.dataListForm.Height);
            FormsInfo.Instance.GraphForm = this.graphForm;
            this.graphForm.Show(this);
            this.graphSize = this.graphForm.Size;

            startFrm.update(90, "Opening the Information window.");
            infoDispForm = new InfoDispForm(this, this.dataListForm.Width);
            FormsInfo.Instance.InfoDispForm = this.infoDispForm;
            this.infoDispForm.Show(this);
            this.infoDispSize = this.infoDispForm.Size;

            // updateMenuGui syncs the check marks with the settings. setWholeDisp reads the graph,
            // data list and information windows from FormsInfo. Both therefore run only after all
            // three windows exist.
            updateMenuGui();
            setWholeDisp();

            //スレッドの起動
            NotifyDeviceChangedDelegate notifyDevice =
                new NotifyDeviceChangedDelegate(notifyDeviceChanged);
            // Detection starts only after the windows exist, because notifyDeviceChanged can
            // update the graph window. The factory and scanner are named by class-name strings.
            detectHidThread = new DetectHidThread(notifyDevice, this);
            detectHidThread.setDeviceScanner("PCLink7.UsbFactory", "PCLink7.CommonDeviceScanner");
            detectHidThread.start();

            GetDataUiDelegate getData = new GetDataUiDelegate(getDataOnInterval);
            NotifyInvalidDataUiDelegate notifyInvalidData = 
                new NotifyInvalidDataUiDelegate(procInvalidData);
            // The manage thread calls getDataOnInterval with each interval's readings, and
            // procInvalidData when a channel's data is invalid. saveFileThread is started here,
            // but it writes only when notifySave is called.
            measManageThread = new MeasureManageThread(getData, notifyInvalidData, this);
            measManageThread.start();
            saveFileThread = new SaveFileThread();
            saveFileThread.start();

            GetRawDataDelegate getRawData = new GetRawDataDelegate(getVirtualDisplayData);
            NotifyErrorDelegate notifyErrorDelegate = new NotifyErrorDelegate(notifyMeasureError);
            // One getter thread per device slot. All start now and stay idle until start gives
            // them a getter and a device handle. They report raw data to getVirtualDisplayData and
            // errors to notifyMeasureError.
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                getMeasThread[i] = 
                    new GetMeasureDataThread(notifyErrorDelegate, getRawData, this);
                getMeasThread[i].DevNum = i;
                getMeasThread[i].start();
            }

            //検出タイミング10秒間隔
            timer.Start();

            // The startup form reaches its final step and is then closed and disposed, so it
            // disappears only once every thread is running.
            startFrm.update(100, null);

            this.startFrm.Close();
            this.startFrm.Dispose();

            //仮想液晶表示
            for (int i = 0; i < MeasureData.DATA_NUM; i++)
            {
                // Virtual displays saved as on are reopened only after the startup form is gone.
                // contVirtualDiaplayForm does nothing for channels whose flag is off.
                contVirtualDiaplayForm(i);
            }

            // From here on, moving or resizing this window is saved to the settings.
            this.bIsStart = false;

        }//private void MainForm_Load(object sender, EventArgs e)

        /// <summary>
        /// setWholeDisp(全体サイズ設定）
        /// </summary>
        public void setWholeDisp()
        {
            // The whole layout is the menu width by the sum of the menu, data list and graph
            // heights, using the sizes recorded at load. For example, 60 + 200 + 400 gives a
            // height of 660.
            FormsInfo.Instance.WholeSize = new Size(this.Width,
                this.Height + this.dataListSize.Height + this.graphSize.Height);

            // The whole location keeps the menu's X but takes the smallest Y among the menu,
            // graph, data list and information windows, so it marks the top of whichever window
            // sits highest. Each check lowers Y only when that window is above the current value.
            FormsInfo.Instance.WholeLocation = new Point(this.Location.X, this.Location.Y);
            if (FormsInfo.Instance.WholeLocation.Y > FormsInfo.Instance.GraphForm.Location.Y)
            {
                FormsInfo.Instance.WholeLocation =
                    new Point(this.Location.X, FormsInfo.Instance.GraphForm.Location.Y);
            }
            if (FormsInfo.Instance.WholeLocation.Y > FormsInfo.Instance.DataListForm.Location.Y)
            {
                FormsInfo.Instance.WholeLocation =
                    new Point(this.Location.X, FormsInfo.Instance.DataListForm.Location.Y);
            }
            if (FormsInfo.Instance.WholeLocation.Y > FormsInfo.Instance.InfoDispForm.Location.Y)
            {
                FormsInfo.Instance.WholeLocation =
                    new Point(this.Location.X, FormsInfo.Instance.InfoDispForm.Location.Y);
            }
        }

        /// <summary>
        /// メニューの設定
        /// </summary>
        private void InitializetoolStripMenuItem()
        {
            ((ToolStripDropDownMenu)this.fileToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.fileToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.editToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.editToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.windowToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.windowToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemOpen.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemOpen.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.measToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.measToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemExcel.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemExcel.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.helpToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.helpToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.settingToolStripMenuItem.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.settingToolStripMenuItem.DropDown).ShowCheckMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemSave.DropDown).ShowImageMargin = false;
            ((ToolStripDropDownMenu)this.toolStripMenuItemSave.DropDown).ShowCheckMargin = false;


        }//private void InitializetoolStripMenuItem()

        #region デバイス検出　
        /// <summary>
        /// notifyDeviceChanged(デバイス検出スレッド）
        /// </summary>
        /// <param name="devInfo"></param>
        private void notifyDeviceChanged(DeviceInfo[] devInfo)
        {
            // Called with the device list from each detection pass. When no measurement is
            // running, checkDevice reconciles the list, and on the very first pass the start
            // button is refreshed even if nothing changed.
            if (MeasureState.Instance.State == MeasureState.STATE.IDLE ||
                MeasureState.Instance.State == MeasureState.STATE.LOADED ||
                MeasureState.Instance.State == MeasureState.STATE.STOP)
            {
                checkDevice(devInfo);
                if (this.bIsFirst)
                {
                    updateMeasGui();
                }
            }
            else
            {
                // During measurement the list is used only to reattach lost devices and report
                // missing ones. This array marks the detected entries adopted into UiDevInfo,
                // whose handles must stay open.
                bool[] bIsSameSerialNumbers = new bool[devInfo.Length];
                for (int j = 0; j < bIsSameSerialNumbers.Length; j++)
                {
                    bIsSameSerialNumbers[j] = false;
                }

                // Walks every managed slot i, which SettingArrayNum maps to its settings slot num.
                // The lock on the device access object keeps each slot's checks and its copy into
                // UiDevInfo together.
                for (int i = 0; i < MeasureData.DATA_NUM; i++)
                {
                    lock (DeviceInfoMng.Instance.getDeviceAccessObject())
                    {
                        int num = 0;
                        num = DeviceInfoMng.Instance.SettingArrayNum[i];

                        // Only slots mapped to a valid channel are checked; a negative num marks
                        // an unmapped slot.
                        if (num >= 0 && SettingData.Instance.isValidCh(num))
                        {
                            // ハンドルが閉じていたら
                            #region 閉じていたら
                            if (DeviceInfoMng.Instance.UiDevInfo[i].handle == (IntPtr)DeviceInfo.invalidHandleValue)
                            {
                                for (int j = 0; j < devInfo.Length; j++)
                                {
                                    if (devInfo[j].handle != (IntPtr)DeviceInfo.invalidHandleValue
                                    && SettingData.Instance.DeviceArray[num].serialNumber == devInfo[j].serialNumber)
                                    {
                                        bool bIsOverlpas = false;
                                        for (int k = 0; k < devInfo.Length; k++)
                                        {
                                            if (DeviceInfoMng.Instance.UiDevInfo[k].serialNumber == devInfo[j].serialNumber)
                                            {
                                                bIsOverlpas = true;
                                                break;
                                            }
                                        }
                                        if (bIsOverlpas)
                                        {
                                            break;
                                        }
                                        //使用中だったデバイスは再利用しない
                                        devInfo[j].copy(DeviceInfoMng.Instance.UiDevInfo[i]);
                                        // Marking the entry keeps its handle open in the closing
                                        // loop below.
                                        bIsSameSerialNumbers[j] = true;
                                        break;
                                    }

                                }//end for (int j = 0; j < devInfo.Length; j++)
                            }
                            #endregion

                            // A saved device missing from this pass is reported as a device
                            // abnormality. Its received, UI and information-window values are
                            // cleared first, and errDisp stops repeated reports while the error
                            // for its channel is shown.
                            bool bIsCorres = false;
                            for (int j = 0; j < devInfo.Length; j++)
                            {
                                if (SettingData.Instance.DeviceArray[num].serialNumber == devInfo[j].serialNumber)
                                {
                                    bIsCorres = true;
                                    break;
                                }
                            }
                            if (!bIsCorres && !errDisp[SettingData.Instance.DeviceArray[num].chNumber])
                            {
                                // Clearing the received value, the information window and the UI
                                // value removes the stale reading before the error is raised.
                                MeasureData.Instance.setRcvValue(null, num);
                                FormsInfo.Instance.InfoDispForm.clearValue(num);
                                MeasureData.Instance.setUiValue(null, num);
                                ErrorInfo errInfo = new ErrorInfo();
                                errInfo.errorNumber = (int)Error.ErrorOrder.DEVICE_ABNORMALITY;
                                errInfo.chNumber = SettingData.Instance.DeviceArray[num].chNumber;
                                errInfo.deviceNumber = num;
                                errInfo.deviceMngNum = i;
                                // Errors from the second-case model of getMeasGetterName are acted
                                // on at the first report. All others need a second consecutive
                                // report in notifyMeasureError.
                                errInfo.bIsImmediately =
                                    (SettingData.Instance.DeviceArray[num].dmmModel == "PC773") ? true : false;
                                notifyMeasureError(errInfo);
                            }

                        }//end if (SettingData.Instance.isValidCh(num))
                    }

                }//end for (int i = 0; i < MeasureData.DataNum; i++)

                // Handles of detected entries that were not adopted are closed, so each pass
                // leaves open only the handles now held in UiDevInfo.
                for (int i = 0; i < bIsSameSerialNumbers.Length; i++)
                {
                    if (!bIsSameSerialNumbers[i])
                    {
                        DeviceInfoMng.closeHandle(ref devInfo[i]);
                    }
                }
            }//end if (MeasureState.Instance.State != MeasureState.STATE.MEASURING)
            // Reset after every pass, whatever the measurement state.
            this.BIsUpdateChangeInfo = false;
        }

        /// <summary>
        /// 検出された通信機器と保持されている通信機器を照合する
        /// </summary>
        /// <param name="deviceArray"></param>
        public bool checkDevice(DeviceInfo[] deviceArray)
        {
            // First phase: any detected serial number above zero that no saved slot holds is
            // treated as a newly added device. deviceChanged is told the device was added, and the
            // method returns true at once, skipping the later phases.
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                if (deviceArray[i].serialNumber > 0)
                { 
                    //現在の通信機器が保持されているか
                    bool search = false;
                    for (int j = 0; j < SettingData.DeviceMax; j++)
                    {
                        if (deviceArray[i].serialNumber == SettingData.Instance.DeviceArray[j].serialNumber)
                        {
                            search = true;
                            break;
                        }
                    }
                    if (!search)
                    {
                        deviceChanged(deviceArray, true);
                        return true;
                    }
                }
            }
            // Second phase: a saved serial number missing from the list counts as removed only
            // after three passes in a row. The count goes 1, 2, 3 on consecutive misses. The third
            // miss resets it to 0 and calls deviceChanged with bIsAdded false. A smaller count
            // sets falseDetectFlg, and a pass that finds the device resets its count to 0.
            bool falseDetectFlg = false;
            // 保持されているものを検出
            //hanlerチェック
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                if (SettingData.Instance.DeviceArray[i].serialNumber > 0)
                { 
                    bool search = false;
                    for (int j = 0; j < SettingData.DeviceMax; j++)
                    {
                        if (SettingData.Instance.DeviceArray[i].serialNumber == deviceArray[j].serialNumber)
                        {
                            search = true;
                            break;
                        }
                    }
                    if (!search)
                    {
                        if (++this.falseSerialNumCount[i] > 2)
                        {
                            this.falseSerialNumCount[i] = 0;
                            deviceChanged(deviceArray, false);
                            return true;
                        }
                        else
                        {
                            falseDetectFlg = true;
                        }
                    }
                    else
                    {
                        this.falseSerialNumCount[i] = 0;
                    }
                }
            }


            // Third phase, reached when nothing was added or confirmed removed: the device manager
            // takes the detected list as it is.
            DeviceInfoMng.Instance.updateDeviceInfo(deviceArray);

            // PreDevices is replaced only when no removal is pending and at least one slot's
            // serial number differs. A device missing for one or two passes therefore does not
            // overwrite the remembered list.
            if (!falseDetectFlg)
            {
                for (int i = 0; i < deviceArray.Length; i++)
                {
                    if (deviceArray[i].serialNumber != this.preDevices[i].serialNumber)
                    {
                        for (int j = 0; j < deviceArray.Length; j++)
                        {
                            deviceArray[j].copy(this.preDevices[j]);
                        }
                        break;
                    }
                }                                
            }

            // Outside measurement and schedule waiting, bIsUpdate tells whether any detected
            // device with a non-zero serial number is a saved one. updateMeasGui runs only when
            // that result disagrees with the start button: a match while the button is disabled,
            // or no match while it is enabled.
            if (MeasureState.Instance.State != MeasureState.STATE.MEASURING
                && MeasureState.Instance.State != MeasureState.STATE.SCHEDULE_WAIT)
            {

                // 計測ボタンを有効にする確認を行う
                bool bIsUpdate = false;
                for (int i = 0; i < deviceArray.Length; i++)
                {
                    for (int j = 0; j < SettingData.Instance.DeviceArray.Length; j++)
                    {
                        if (SettingData.Instance.DeviceArray[j].serialNumber == deviceArray[i].serialNumber
                            && deviceArray[i].serialNumber != 0)
                        {
                            bIsUpdate = true;
                            break;
                        }
                    }
                    if (bIsUpdate)
                    {
                        break;
                    }
                }

                if (bIsUpdate && !FormsInfo.Instance.GraphForm.isStartButtonEnable()
                    || !bIsUpdate && FormsInfo.Instance.GraphForm.isStartButtonEnable())
                {
                    updateMeasGui();
                }
            }
            // False means the list was handled here without calling deviceChanged.
            return false;
        }

        /// <summary>
        /// 通信機器が接続、離脱によるモデル名が変化したとき
        /// </summary>
        /// <param name="deviceArray"></param>
        /// <param name="bIsAdded"></param>
        public void deviceChanged(DeviceInfo[] deviceArray, bool bIsAdded)
        {
            //接続端末選択画面が表示されていないことを確認
            bool bIsOpen = false;
            // Open forms are matched by Name against the DeviceForm class name, so this check
            // relies on that form's Name equalling its type name.
            foreach (Form f in Application.OpenForms)
            {
                if (f.Name == typeof(DeviceForm).Name)
                {
                    // 接続選択設定画面が表示されている場合
                    // 検出端末選択画面は表示しない。
                    bIsOpen = true;
                    break;
                }
            }

            // The selection form is needed only when some slot's serial number differs from the
            // remembered PreDevices, compared slot by slot.
            bool bIsNeedToSelect = false;
            for (int i = 0; i < PreDevices.Length; i++)
            {
                if (deviceArray[i].serialNumber != PreDevices[i].serialNumber)
                {
                    bIsNeedToSelect = true;
                    break;
                }
            }

            // The detection form is shown when it is hidden, the device form is closed and the
            // list changed. It is also shown unconditionally on the first check after startup or a
            // factory reset. setDeviceInfo gets both the saved and the detected lists before the
            // manager is updated and the form shown.
            if ((!DetectedDeviceForm.Instance.Visible && !bIsOpen && bIsNeedToSelect == true)
                || this.bIsFirstCheckedDevice)
            {
                //Formの初期化
                this.bIsFirstCheckedDevice = false;
                DetectedDeviceForm.Instance.setDeviceInfo(SettingData.Instance.DeviceArray, deviceArray, this, bIsAdded);

                DeviceInfoMng.Instance.updateDeviceInfo(deviceArray);
                DetectedDeviceForm.Instance.Show();
            }
            else
            {
                // When the form is not shown, the manager still takes the new list.
                DeviceInfoMng.Instance.updateDeviceInfo(deviceArray);
            }
            // Remembering this list stops the same change from reopening the form on the next
            // pass.
            for (int i = 0; i < deviceArray.Length; i++)
            {
                deviceArray[i].copy(this.preDevices[i]);
            }

        }//public void deviceChanged(DeviceInfo[] deviceArray)

        #endregion

        /// <summary>
        /// WndProcイベントハンドラ
        /// 最大化、元のサイズに戻すボタンが押された為の対策
        /// </summary>
        /// <param name="m"></param>
        enum FormSize
        {
            Idle,       //状態が決定していない
            Max,        //最大サイズ
            Restore,    //任意の大きさ
            Min,        //最小サイズ
        }
        /// <summary>
        /// Window state as tracked by WndProc and the menu handlers, separate from WindowState.
        /// Windows never maximizes this form, so this field is the only record that the windows are
        /// in their maximized arrangement.
        /// </summary>
        FormSize frmSize;
        /// <summary>
        /// Handles WM_SYSCOMMAND (0x112) from the title bar. Windows uses the low four bits of
        /// WParam internally, so they are masked off before the command codes are compared.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int size = 0;
            switch (m.Msg)
            {
                case 0x112:
                    // 最大化・元に戻すボタンにより暗黙的にサイズが変更されるのを防止する。
                    size = m.WParam.ToInt32() & 0xFFF0;
                    switch (size)
                    {
                        // SC_MAXIMIZE toggles. The first press lays out all windows at maximum
                        // through ScreenManage, and a second press in that state returns to the
                        // normal layout. The method returns without calling base.WndProc, so
                        // Windows never maximizes the window itself.
                        case 0xF030:
                            if (frmSize != FormSize.Max)
                            {
                                frmSize = FormSize.Max;
                                resizeMaxWindow();
                            }
                            else
                            {
                                changeNormalSize();
                                frmSize = FormSize.Restore;
                            }
                            return;
                        // SC_MINIMIZE is recorded and then passed on, so Windows minimizes the
                        // window normally.
                        case 0xF020:
                            frmSize = FormSize.Min;
                            changeMinSize();
                            break;
                        // SC_RESTORE is passed on. It records Restore only when the maximized
                        // arrangement is not active, so restoring from minimized keeps the Max
                        // state.
                        case 0xF120:
                            if (frmSize != FormSize.Max)
                            {
                                frmSize = FormSize.Restore;
                            }
                            break;
                        // SC_CLOSE asks for confirmation in exitApplication and is not passed on.
                        // Cancelling leaves the window open, and accepting exits through
                        // Application.Exit.
                        case 0xF060:
                            exitApplication();
                            return;
                    }
                    break;
            }
            // All other messages and system commands take the default path.
            base.WndProc(ref m);
        }//protected override void WndProc(ref Message m)

        /// <summary>
        /// MainForm_SizeChanged( 幅の調整)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            // The height is forced back to the recorded menu height, so the user can only change
            // the width. The assignment raises SizeChanged again, but the heights then match and
            // nothing repeats.
            if (this.menuSize.Height != this.Height && this.menuSize.Height != 0)
            {
                this.Height = this.menuSize.Height;
            }
            // Keeps the mail button at the right edge of the menu strip for the new width.
            mailButtonUpdate();
        }//private void MainForm_SizeChanged(object sender, EventArgs e)

        /// <summary>
        /// changeMinSize( 最小サイズに変更処理）
        /// </summary>
        public void changeMinSize()
        {


        }//public void changeMinSize()
        /// <summary>
        /// changeDefaultSize(工場出荷時のサイズに変更処理）
        /// </summary>
        public void changeDefaultSize()
        {
            //最大を解除
            this.WindowState = FormWindowState.Normal;
            // All four windows are returned to the normal state first. Then each window's
            // reloadDisp sets its default size and position.
            FormsInfo.Instance.DataListForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.InfoDispForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.GraphForm.WindowState = FormWindowState.Normal;

            FormsInfo.Instance.MainForm.reloadDisp();
            FormsInfo.Instance.DataListForm.reloadDisp();
            FormsInfo.Instance.InfoDispForm.reloadDisp();
            FormsInfo.Instance.GraphForm.reloadDisp();

            // Every virtual display is switched off and its saved location reset to (0,0). With
            // the flag off, contVirtualDiaplayForm disposes any open display.
            for (int i = 0; i < MeasureData.DATA_NUM; i++)
            {
                SettingData.Instance.BIsVirtualDispValids[i] = false;
                SettingData.Instance.VirtualDispLocations[i] = new Point(0, 0);
                contVirtualDiaplayForm(i);
            }
        }

        /// <summary>
        /// changeNormalSize( 通常サイズに変更処理）
        /// </summary>
        public void changeNormalSize()
        {
            // The windows leave the maximized or minimized state before ScreenManage restores the
            // normal layout of all of them.
            this.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.DataListForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.InfoDispForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.GraphForm.WindowState = FormWindowState.Normal;

            ScreenManage.Instance.changeNormalSize();
        }//public void changeNormalSize()

        /// <summary>
        /// resizeMaxWindow（最大サイズに変更処理）
        /// </summary>
        private void resizeMaxWindow()
        {
            // ScreenManage lays out all windows at maximum size. WndProc and the Max menu item set
            // frmSize before calling this.
            ScreenManage.Instance.changeMaximumSize();
        }//private void resizeMaxWindow()

        /// <summary>
        /// toolStripMenuItem37_Click（接続機種・通信方法表示）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem37_Click(object sender, EventArgs e)
        {
            // Opens the device assignment dialog modally and disposes it once closed.
            DeviceForm frm = new DeviceForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItem37_Click(object sender, EventArgs e)

        /// <summary>
        /// updateMeasGui（計測開始ボタンの有効・無効を設定）
        /// </summary>
        public void updateMeasGui()
        {
            // The start button is enabled only when both the saved settings and the detected
            // devices are valid. The single & operator runs both checks every time.
            bool bIsValid = SettingData.Instance.isValidDevice() & DeviceInfoMng.Instance.isValidDevice();
            this.graphForm.updateGuiForDevive(bIsValid);

            // After this first refresh, notifyDeviceChanged no longer forces one on every pass.
            this.bIsFirst = false;
        }//public void updateMeasGui()

        /// <summary>
        /// enableSettingMene（設定メニューの有効・無効）
        /// </summary>
        /// <param name="bIsEnable"></param>
        public void enableSettingMene(bool bIsEnable)
        {
            // Eight items of the settings menu follow bIsEnable. The operation restriction item
            // and the settings header itself are left unchanged.
            toolStripMenuItemLang.Enabled = bIsEnable;
            toolStripMenuItemPassword.Enabled = bIsEnable;
            toolStripMenuItemChColor.Enabled = bIsEnable;
            toolStripMenuItemRelative.Enabled = bIsEnable;
            toolStripMenuItemScaling.Enabled = bIsEnable;
            toolStripMenuItemOption.Enabled = bIsEnable;
            toolStripMenuItemAccessories.Enabled = bIsEnable;
            toolStripMenuItemDefault.Enabled = bIsEnable;

        }
        /// <summary>
        /// start
        /// </summary>
        /// <returns></returns>
        public bool start()
        {
            // Prepares and starts a measurement. Current values are cleared, and the file, data
            // and measure menus and the settings items are disabled; the window menu stays usable.
            MeasureData.Instance.clearCurrentValue();
            
            this.fileToolStripMenuItem.Enabled = false;
            this.editToolStripMenuItem.Enabled = false;
            this.measToolStripMenuItem.Enabled = false;
            enableSettingMene(false);

            // スケーリングの基準値を作成しておく
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                for (int j = 0; j < SettingData.ScalingPointMax + 1; j++)
                {
                    // For each device using point scaling, refScaleValues gets a descending series
                    // of raw breakpoints from the upper to the lower linearize value, in steps of
                    // a tenth of the span; setScaling searches this series. Upper 1000 and lower 0
                    // give 1000, 900, 800 and so on. The multiplication happens before the integer
                    // division, so upper 1000 and lower 3 give 901 at j = 1 (997 / 10 truncated to
                    // 99).
                    if (SettingData.Instance.ScalingValids[i] && SettingData.Instance.ScalingSelections[i] == SettingData.ScalingSelection.POINTS)
                    {
                        refScaleValues[i, j] =
                        SettingData.Instance.UpLinearizeValue[i]
                        - j * (SettingData.Instance.UpLinearizeValue[i] -
                        SettingData.Instance.LowLinearizeValue[i]) / 10;
                    }
                }
            }

            // The schedule is started first so that isMeasureValid reflects it. The result seeds
            // bIsMeasureSchedule, which getDataOnInterval compares against.
            ScheduleManage.Instance.start();
            this.bIsMeasureSchedule = ScheduleManage.Instance.isMeasureValid();
            
            // Each slot's error count and shown-error flag are reset. Slots without a serial
            // number, or not marked valid, are skipped, and their getter thread stays idle.
            MeasureData.Instance.resetValidChs();
            for (int i = 0; i < SettingData.DeviceMax; i++)
            {
                this.errCount[i] = 0;
                this.errDisp[i] = false;
                if (SettingData.Instance.DeviceArray[i].serialNumber <= 0
                    || !SettingData.Instance.DeviceArray[i].bIsValid)
                {
                    continue;
                }

                string factory;
                string getter;
                // The factory and getter class names depend on the slot's model. The device handle
                // is looked up by the slot's serial number.
                getMeasGetterName(i, out factory, out getter);

                this.getMeasThread[i].setMeasGetter(factory, getter, i);
                IntPtr hDevice = DeviceInfoMng.Instance.getHandle(SettingData.Instance.DeviceArray[i].serialNumber);
                this.getMeasThread[i].stratMeasure(hDevice);
            }


            // A detection form that is still open is closed, so no device selection happens during
            // the measurement.
            if (DetectedDeviceForm.Instance.Visible)
            {
                DetectedDeviceForm.Instance.Close();
                DetectedDeviceForm.Instance.Dispose();
            }

            // Mail sending starts now only when it is enabled and the schedule already allows
            // measuring. Otherwise getDataOnInterval starts it when recording begins.
            if (SettingData.Instance.BIsTransMailValid && ScheduleManage.Instance.isMeasureValid())
            {
                this.sendMailer = new SendDataMail((int)MeasureData.Instance.TotalDataNum);
                this.sendMailer.start();
            }

            // The manage thread gets the interval in milliseconds, and any earlier manual request
            // is discarded.
            measManageThread.setIntervalValue(this.getMillSecondInterval());
            this.BIsManualGetting = false;

            // Always returns true.
            return true;
        }

        /// <summary>
        /// Converts the interval setting to milliseconds. Units 0 and 4 use a fixed 200 ms poll,
        /// unit 1 counts seconds, 2 minutes and 3 hours, so unit 2 with value 5 gives 60000 * 5 =
        /// 300000. The long literals keep large hour values from overflowing int. Any other unit
        /// keeps 200.
        /// </summary>
        public long getMillSecondInterval()
        {
            long intervalMillSecond = 200;
            switch (SettingData.Instance.IntervalUnit)
            {
                case 0:
                    intervalMillSecond = 200;
                    break;
                case 1:
                    intervalMillSecond = 1000L * SettingData.Instance.IntervalValue;
                    break;
                case 2:
                    intervalMillSecond = 60000L * SettingData.Instance.IntervalValue;
                    break;
                case 3:
                    intervalMillSecond = 3600000L * SettingData.Instance.IntervalValue;
                    break;
                case 4:
                    intervalMillSecond = 200;
                    break;
            }

            return intervalMillSecond;
        }

        /// <summary>
        /// end
        /// </summary>
        public void end()
        {
            // Stops the getter of every slot that had one to run and forces every slot's alarm
            // off. It then sets the STOP state, asks the save thread to write what is stocked, and
            // stops the manage thread's timer and the mail sender.
            for (int i = 0; i < SettingData.Instance.DeviceArray.Length; i++)
            {
                if (SettingData.Instance.DeviceArray[i].serialNumber > 0
                    && SettingData.Instance.DeviceArray[i].bIsValid)
                {
                    this.getMeasThread[i].endMeasure();
                }

                AlarmManage.Instance.stopForce(i);
            }
            MeasureState.Instance.State = MeasureState.STATE.STOP;
            this.saveFileThread.notifySave();

            this.measManageThread.timerStop();

            if (SettingData.Instance.BIsTransMailValid && this.sendMailer != null)
            {
                this.sendMailer.stop();
            }

            // Each menu comes back only if the user restriction does not disable it, so a
            // restricted user does not regain a menu after measuring. The window menu is handled
            // the same way.
            if (!UserManage.Instance.BIsDisables[(int)UserManage.UserOrder.FILE])
            {
                this.fileToolStripMenuItem.Enabled = true;
            }
            if (!UserManage.Instance.BIsDisables[(int)UserManage.UserOrder.DATA_OPERATION])
            {
                this.editToolStripMenuItem.Enabled = true;
            }
            if (!UserManage.Instance.BIsDisables[(int)UserManage.UserOrder.DISPLAY])
            {
                this.windowToolStripMenuItem.Enabled = true;
            }
            if (!UserManage.Instance.BIsDisables[(int)UserManage.UserOrder.MEASURE])
            {
                this.measToolStripMenuItem.Enabled = true;
            }
            if (!UserManage.Instance.BIsDisables[(int)UserManage.UserOrder.SETTINGS])
            {
                enableSettingMene(true);
            }
        }//public void end()

        /// <summary>
        /// Pausing only triggers a save of the stocked rows; getters and timers keep running.
        /// </summary>
        public void suspend()
        {
            requestSaveFileData();
        }

        public void requestSaveFileData()
        {
            this.saveFileThread.notifySave();
        }

        /// <summary>
        /// True while the save thread is writing.
        /// </summary>
        public bool isSavingData()
        {
            return this.saveFileThread.BIsSaving;
        }


        /// <summary>
        /// Maps a slot's model string to the class names of its factory and getter. An unknown
        /// model yields null for both, which start passes on to setMeasGetter unchanged.
        /// </summary>
        private void getMeasGetterName(int i,out string factory,out string getter)
        {
            switch (SettingData.Instance.DeviceArray[i].dmmModel)
            {
                case "PC700/710/720M/7000":
                    factory = "PCLink7.UsbFactory";
                    getter = "PCLink7.PC7x0MeasureGetter";
                    break;
                case "PC773":
                    factory = "PCLink7.UsbFactory";
                    getter = "PCLink7.PC773MeasureGetter";
                    break;
                case "PC20":
                    factory = "PCLink7.UsbFactory";
                    getter = "PCLink7.PC20MeasureGetter";
                    break;
                default:
                    factory = null;
                    getter = null;
                    break;
            }
        }
        #endregion
        #region エラー処理

        /// <summary>
        /// True for a channel while an error for it is being shown. notifyMeasureError sets it,
        /// getDataOnInterval clears it when data arrives for the channel again, and start clears it
        /// too.
        /// </summary>
        private bool[] errDisp = new bool[SettingData.DeviceMax];
        public bool[] ErrDisp
        {
            get
            {
                return errDisp;
            }
        }
        /// <summary>
        /// For each channel: the count of consecutive grave errors, the message window shown, and
        /// the first error number of the current run, which is the one displayed.
        /// </summary>
        private int[] errCount = new int[SettingData.DeviceMax];
        private MessageForm[] errorForms = new MessageForm[SettingData.DeviceMax];
        private int[] errorNumber = new int[SettingData.DeviceMax];

        /// <summary>
        /// エラー通知
        ///  ここでのエラー通知により、通信モデル再検出、もしくは計測終了が選択可能となる。
        /// </summary>
        /// <param name="error"></param>
        private void notifyMeasureError(ErrorInfo error)
        {
            // Errors that are not grave are dropped. Grave ones matter only while measuring or
            // waiting for a schedule, and channel numbers beyond the device range are ignored.
            Error errorPc = new Error();
            if (!errorPc.isGraveError(error.errorNumber))
            {
                // 致命的なエラーでなければ無視
                return;
            }
            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING
                || MeasureState.Instance.State == MeasureState.STATE.SCHEDULE_WAIT)
            {
                if (error.chNumber >= SettingData.DeviceMax)
                {
                    return;
                }

                // The first error of a run fixes the error number that the message will show.
                if (errCount[error.chNumber] == 0)
                {
                    this.errorNumber[error.chNumber] = error.errorNumber;
                }
                this.errCount[error.chNumber]++;

                // An error must repeat before anything happens, unless it is flagged immediate.
                // The first report leaves the count at 1 and returns; the second brings it to 2
                // and goes on.
                if (errCount[error.chNumber] < 2
                    && !error.bIsImmediately)
                {
                    return;
                }
                // The managed slot's handle is closed and cleared, which lets notifyDeviceChanged
                // reattach the device when detection sees it again.
                if (error.deviceMngNum >= 0)
                {
                    if (DeviceInfoMng.Instance.UiDevInfo[error.deviceMngNum].handle != (IntPtr)DeviceInfo.invalidHandleValue)
                    {
                        DeviceInfoMng.closeHandle(ref DeviceInfoMng.Instance.UiDevInfo[error.deviceMngNum]);
                        DeviceInfoMng.Instance.UiDevInfo[error.deviceMngNum].devicePathname = null;
                        DeviceInfoMng.Instance.UiDevInfo[error.deviceMngNum].handle = (IntPtr)DeviceInfo.invalidHandleValue;
                    }
                }
                // The count restarts, so a later run again needs two reports.
                errCount[error.chNumber] = 0;

                // With all-stop set, the whole measurement ends and a modal message is shown.
                // BIsErrorStop is true only while that message is open.
                if (SettingData.Instance.BIsAllStop)
                {
                    MeasureOperate.Instance.end();
                    this.BIsErrorStop = true;
                    MessageBox.Show(DateTime.Now.ToString() + "\n"
                        + "CH" + (error.chNumber + 1).ToString() + ":" + errorPc.getErrorString(error.errorNumber) + "\n"
                        + ResourceMng.Instance.resMgr.GetString("GettingDataIsStopped"),
                        "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.BIsErrorStop = false;
                }
                else
                {
                    // Otherwise each channel gets at most one message window, offset 20 pixels per
                    // channel so the windows do not stack exactly. The channel's device slot is
                    // then excluded through BIsValidChs. If a window from an earlier error is
                    // still registered, no new one is made, but the slot is still excluded.
                    if (!errDisp[error.chNumber])
                    {
                        errDisp[error.chNumber] = true;
                        string[] messages = { DateTime.Now.ToString(), 
                                                    "CH" + (error.chNumber + 1).ToString() + ":" + 
                                                    errorPc.getErrorString(this.errorNumber[error.chNumber])};
                        if (this.errorForms[error.chNumber] == null)
                        {
                            MessageForm errForm = new MessageForm(messages, SystemIcons.Information);
                            errForm.Show();
                            errForm.moveLocation(error.chNumber * 20, error.chNumber * 20);
                            errForm.titleAddition(" CH:" + (error.chNumber + 1).ToString());
                            this.errorForms[error.chNumber] = errForm;
                            errForm.BIsError = true;
                            errForm.ChNumber = error.chNumber;

                        }
                        MeasureData.Instance.BIsValidChs[error.deviceNumber] = false;
                    }
                }
            }
        }//private void notifyMeasureError(ErrorInfo error)


        /// <summary>
        /// notifyMeasureError内チェック（手動エラーOKで呼ばれる）
        /// </summary>
        /// <param name="ch"></param>
        public void clearErrorMessage(int ch)
        {
            // Called when the user acknowledges an error window, so the next error on that channel
            // can open a new one.
            this.errorForms[ch] = null;
        }
        #endregion

        /// <summary>
        /// Raw-data callback from the getter threads. It acts only when the channel's display is
        /// open and its model supports a virtual display.
        /// </summary>
        public int getVirtualDisplayData(ValueInfo valueArray, int ch)
        {
            if (virDispFrms[ch] != null &&
                !virDispFrms[ch].IsDisposed && isValidVirtualDispaly(ch))
            {
                // Finds the first device slot assigned to the channel; slot 0 is used when none
                // matches.
                int index = 0;
                for (int i = 0; i < SettingData.Instance.DeviceArray.Length; i++)
                {
                    if (SettingData.Instance.DeviceArray[i].chNumber == ch)
                    {
                        index = i;
                        break;
                    }
                }

                // If the display was built for a different model from the one now configured, it
                // is rebuilt: turning the flag off disposes it, and turning it on again creates a
                // new one.
                if (virDispFrms[ch].whichIsModel() != SettingData.Instance.BmModel[ch])
                {
                    SettingData.Instance.BIsVirtualDispValids[ch] = false;
                    this.contVirtualDiaplayForm(ch);
                    SettingData.Instance.BIsVirtualDispValids[ch] = true;
                    this.contVirtualDiaplayForm(ch);
                }
                virDispFrms[ch].upate(valueArray.rawData, SettingData.Instance.DeviceArray[index].dmmModel);
            }
            // Always returns 0.
            return 0;
        }//public int getVirtualDisplayData(ValueInfo valueArray, int ch)


        /// <summary>
        /// Set when the user asks for one manual reading. With interval unit 4, getDataOnInterval
        /// records one row and clears the flag. start clears it too.
        /// </summary>
        private bool bIsManualGetting = false;
        public bool BIsManualGetting
        {
            get
            {
                return bIsManualGetting;
            }
            set
            {
                this.bIsManualGetting = value;
            }
        }

        /// <summary>
        /// True while getDataOnInterval is running; every return path of that method resets it.
        /// </summary>
        private bool bIsDoing = false;
        public bool BIsDoing
        { 
            get
            {
                return bIsDoing;
            }
        }
        /// <summary>
        /// True only while an error-stop message box is open after the measurement was ended by an
        /// error.
        /// </summary>
        private bool bIsErrorStop = false;
        public bool BIsErrorStop
        {
            get
            {
                return bIsErrorStop;
            }
            set
            {
                bIsErrorStop = value;
            }
        }

        /// <summary>
        /// getDataOnInterval
        /// </summary>
        private int getDataOnInterval(ValueInfo[] valueArray, DateTime getTime)
        {
            // Processes one interval of readings, one ValueInfo per device slot. It does work only
            // while measuring or waiting for a schedule; otherwise it just clears BIsDoing and
            // returns 0. It returns -1 when a Y-fixed unit mismatch stopped the measurement, and 0
            // otherwise.
            bIsDoing = true;
            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING ||
                MeasureState.Instance.State == MeasureState.STATE.SCHEDULE_WAIT)
            {
                //データ発行処理
                #region 実値監視発行
                string excelStrDmm = null;
                // excelStrDmm collects the fields of all channels for one row and stays null when
                // no channel adds any. excelStrTime is the row's time, taken from the first device
                // with data.
                string excelStrTime = null;
                DateTime today = DateTime.Today;

                bool bIsReceivedData = false;
                //スケジュール計測が有効か
                bool bIsMeasureValid = true;
                // With a schedule, the schedule and checkStartSchedule decide whether rows are
                // recorded. When that differs from the previous interval, the graph title is
                // refreshed. Going from recording to not recording stops every alarm and the mail
                // sender; going the other way starts a new mail sender.
                if (ScheduleManage.Instance.isScheduleValid())
                {
                    bIsMeasureValid = ScheduleManage.Instance.isMeasureValid();
                    checkStartSchedule(ref bIsMeasureValid, valueArray);

                    if (this.bIsMeasureSchedule != bIsMeasureValid)
                    {
                        //計測の状態送受信を行う
                        FormsInfo.Instance.GraphForm.setTitle();

                        if (this.bIsMeasureSchedule && !bIsMeasureValid)
                        {
                            for (int i = 0; i < SettingData.DeviceMax; i++)
                            {
                                AlarmManage.Instance.stopForce(i);
                            }
                            if (SettingData.Instance.BIsTransMailValid && this.sendMailer != null)
                            {
                                this.sendMailer.stop();
                            }
                        }
                        else
                        { 
                            if (SettingData.Instance.BIsTransMailValid)
                            {
                                this.sendMailer = new SendDataMail((int)MeasureData.Instance.TotalDataNum);
                                this.sendMailer.start();
                            }
                        }
                    }
                    this.bIsMeasureSchedule = bIsMeasureValid;
                }

                // While the schedule keeps recording off, its date is updated every interval.
                if (!this.bIsMeasureSchedule)
                {
                    ScheduleManage.Instance.updateScheduleDate();
                }

                bool bIsValidAlarm = false;
                // With interval unit 4, only an interval that follows a manual request counts for
                // alarms and row writing, and the request is used up. With every other unit, every
                // interval counts.
                if (SettingData.Instance.IntervalUnit == 4)
                {
                    if (this.BIsManualGetting)
                    {
                        this.BIsManualGetting = false;
                        bIsValidAlarm = true;
                    }
                }
                else
                {
                    bIsValidAlarm = true;
                }

                //受信フラグをチェック
                bool receiveFlag = false;
                // If no slot delivered a main or sub value, nothing is processed or written for
                // this interval.
                for (int i = 0; i < SettingData.DeviceMax; i++)
                {
                    if (null != valueArray[i])
                    {
                        if (null != valueArray[i].mainValue || null != valueArray[i].subValue)
                        {
                            receiveFlag = true;
                            break;
                        }
                    }
                }
                if (!receiveFlag)
                {
                    this.bIsDoing = false;
                    return 0;
                }
                // Channels are visited in order, and each is matched with the valid device slot
                // assigned to it, so fields appear in channel order whatever the slot order. Here
                // i is the channel and j the device slot.
                for (int i = 0; i < MeasureData.DATA_NUM; i++)
                {
                    for (int j = 0; j < SettingData.DeviceMax; j++)
                    {
                        if (SettingData.Instance.DeviceArray[j].chNumber == i 
                            && SettingData.Instance.isValidCh(j))
                        {
                            string mainUnit = null;
                            string subUnit = null;
                            double mainVal = 0;
                            double subVal = 0;
                            bool bIsConverted = false;
                            string mainFunc2 = null;
                            string subFunc2 = null;
                            bool bIsSucceesed = true;
                            ValueInfo prevValue = null;
                            // bIsSucceesed is false for a missing or non-numeric main value, such
                            // as overload text. Such values skip max and min and the Excel display
                            // conversion.
                            if (null != valueArray[j])
                            {
                                if (null == valueArray[j].mainValue)
                                {
                                    bIsSucceesed = false;
                                }
                                else
                                {
                                    bIsSucceesed = double.TryParse(valueArray[j].mainValue, out mainVal);
                                }

                                // When the main function changes, the stored UI and data list
                                // values are cleared, so a value of the old function is not shown
                                // with the new unit.
                                prevValue = MeasureData.Instance.getUiValue(j);
                                if (null != prevValue
                                    && valueArray[j].mainFunc1 != prevValue.mainFunc1)
                                {
                                    MeasureData.Instance.setUiValue(null, j);
                                    MeasureData.Instance.setDataListValue(null, j);
                                }

                                bIsConverted = double.TryParse(valueArray[j].subValue, out subVal);

                                // Records that at least one assigned slot delivered data this
                                // interval, which is one of the conditions for finishing the row.
                                bIsReceivedData = true;

                                #region ファイル一時保存用処理

                                // The first device with data in a row sets the measurement start
                                // time when nothing has been recorded yet.
                                if (excelStrTime == null)
                                {
                                    today = getTime;
                                    if (MeasureData.Instance.TotalDataNum == 0)
                                    {
                                        MeasureData.Instance.StartTime = today;
                                    }
                                }

                                // Data for the channel clears its error count and its shown-error
                                // flag.
                                this.errCount[i] = 0;
                                this.errDisp[i] = false;

                                #region 単位文字作成
                                // The unit string is the prefix symbol for the function and
                                // exponent, followed by the function symbol, and is stored for the
                                // slot. Models that read main and sub values build the sub unit
                                // the same way.
                                int mainFuncPre = UnitFunction.Instance.TanslateToUnit(
                                    (nFunc)valueArray[j].mainFunc1,
                                    valueArray[j].ansiExponent);
                                mainUnit = UnitFunction.Instance.getPrefixSymbol(mainFuncPre);

                                string func1Symbol = UnitFunction.Instance.GetFuncSymbol(valueArray[j].mainFunc1);
                                mainUnit += func1Symbol;

                                MeasureData.Instance.UnitStr[j] = mainUnit;

                                //MAIN/SUB同時取得の場合
                                if (CommonTools.Instance.isSubChModel(j))
                                {
                                    int subFuncPre = UnitFunction.Instance.TanslateToUnit(
                                    (nFunc)valueArray[j].subFunc1,
                                    valueArray[j].ansiSubExponent);
                                    subUnit = UnitFunction.Instance.getPrefixSymbol(subFuncPre);

                                    string subFunc1Symbol = UnitFunction.Instance.GetFuncSymbol(valueArray[j].subFunc1);
                                    subUnit += subFunc1Symbol;

                                    MeasureData.Instance.UnitSubStr[j] = subUnit;
                                }

                                #endregion
                                #region Mainの検出値加工
                                // The main value goes through fixed steps in order: scaling,
                                // accessory conversion, deviation, alarm analysis, function
                                // string, then the Y-fixed check. Each step works on the string,
                                // value and unit left by the steps before it, so alarms see the
                                // deviated value.
                                if (null != valueArray[j].mainValue)
                                {
                                    //スケーリング補正
                                    string prevValueStr = valueArray[j].mainValue;
                                    // A scaled string carries its own decimal point, so the
                                    // exponent is cleared.
                                    if (setScaling(ref prevValueStr, ref mainVal, ref mainUnit, i, j))
                                    {
                                        valueArray[j].mainValue = prevValueStr;
                                        valueArray[j].ansiExponent = 0;
                                    }

                                    // setAccessory works on copies of the function and exponent,
                                    // which are then written back along with the string, converted
                                    // or not.
                                    int prevMainFunc1 = valueArray[j].mainFunc1;
                                    int prevMainFunc2 = valueArray[j].ansiExponent;

                                    //検出機能設定
                                    this.bIsAccsessorys[i] = 
                                        setAccessory(ref prevValueStr, ref mainVal, ref mainUnit, ref prevMainFunc1, 
                                        ref prevMainFunc2, MeasureData.Instance.FuncStr[j], i, j, false);

                                    valueArray[j].mainValue = prevValueStr;
                                    valueArray[j].mainFunc1 = prevMainFunc1;
                                    valueArray[j].ansiExponent = prevMainFunc2;


                                    //偏差の処理はschedule内で判定しないようにする
                                    //アラーム状態で変数計算前の値が必要

                                    //偏差チェック
                                    string beforeRelativeUnit = mainUnit;
                                    // Deviation subtracts the reference value. If it changed the
                                    // unit, the exponent is derived again from the new unit.
                                    bool bIsRelative = false;
                                    if (setRelative(ref prevValueStr, ref mainVal, i, j, ref mainUnit, out bIsRelative))
                                    {
                                        valueArray[j].mainValue = prevValueStr;
                                        if (beforeRelativeUnit != mainUnit)
                                        {
                                            valueArray[j].ansiExponent = CommonTools.Instance.getExponent(mainUnit);
                                        }
                                    }
                                    // bIsRelative is true only when a unit mismatch ended the
                                    // measurement. The interval stops here and no row is written.
                                    if (bIsRelative)
                                    {
                                        this.bIsDoing = false;
                                        return 0;
                                    }

                                    //スケジュールが有効でない
                                    //もしくは計測中のスケジュール実行中
                                    if (!ScheduleManage.Instance.isScheduleValid()
                                        || ScheduleManage.Instance.isScheduleValid() && this.bIsMeasureSchedule)
                                    {
                                        // Alarms are analysed when no schedule is active, or when
                                        // the schedule currently allows recording. bIsValidAlarm
                                        // tells the alarm manager whether this interval counts.
                                        AlarmManage.Instance.analize
                                            (i, mainVal, valueArray[j].mainValue, mainUnit, getTime, bIsValidAlarm);
                                    }

                                    // Without scaling, the function string follows mainFunc2. When
                                    // it changes, max and min are reset, because the old extremes
                                    // belong to another function.
                                    if (!SettingData.Instance.ScalingValids[i])
                                    {
                                        mainFunc2 = UnitFunction.Instance.getMainFuncString(valueArray[j].mainFunc2);
                                        if (mainFunc2 != MeasureData.Instance.FuncStr[j])
                                        {
                                            MeasureData.Instance.FuncStr[j] = mainFunc2;
                                            MeasureData.Instance.ValueMax[j] = null;
                                            MeasureData.Instance.ValueMin[j] = null;
                                        }
                                    }

                                    //YManual有効チェック
                                    if (!checkYFiexdUnit(i, j, mainUnit, prevValueStr))
                                    {
                                        //単位の確認OKに伴うアラーム停止
                                        this.bIsDoing = false;
                                        // -1 marks an interval that a Y-fixed unit mismatch ended.
                                        return -1;
                                    }
                                }
                                #endregion
                                #region Subの加工
                                if (CommonTools.Instance.isSubChModel(j))
                                {
                                    // For sub values, only the stored sub function string is
                                    // updated.
                                    subFunc2 = UnitFunction.Instance.getMainFuncString(valueArray[j].subFunc2);
                                    if (subFunc2 != MeasureData.Instance.FuncSubStr[j])
                                    {
                                        MeasureData.Instance.FuncSubStr[j] = subFunc2;
                                    }
                                }
                                #endregion

                                #region Uiに渡す加工

                                // prevValue is a copy used for display and for the file.
                                // valueArray keeps the unconverted values for the UI store and the
                                // graph.
                                prevValue = new ValueInfo(valueArray[j]);

                                //単位文字列の加工
                                if (SettingData.Instance.ValueDispType == 1)
                                {
                                    // In Excel display mode, a numeric value whose unit is in one
                                    // of three prefixed groups is multiplied by ten to its
                                    // exponent, and the exponent is set to 0. Each group then
                                    // shares one ArrayWithPrefix unit: 3 and 4 become 2, 12 and 13
                                    // become 11, and 8 to 10 become 7. For example, 2.5 with
                                    // exponent 3 becomes 2500.
                                    if (bIsSucceesed)
                                    {
                                        if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[3] ||
                                            mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[4])
                                        {
                                            //nunより低い単位は1の単位なので変換
                                            int multi = (int)Math.Pow(10, prevValue.ansiExponent);
                                            mainVal *= multi;
                                            prevValue.ansiExponent = 0;
                                            prevValue.mainValue = mainVal.ToString();

                                            mainUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[2];
                                        }
                                        else if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[12] ||
                                            mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[13])
                                        {
                                            //kとMの場合も１Vの単位に合わせて変換
                                            int multi = (int)Math.Pow(10, prevValue.ansiExponent);
                                            mainVal *= multi;
                                            prevValue.ansiExponent = 0;
                                            prevValue.mainValue = mainVal.ToString();
                                            mainUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[11];
                                        }
                                        else if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[8] ||
                                            mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[9] ||
                                            mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[10])
                                        {
                                            //mとµとnの場合も１kΩの単位に合わせて変換
                                            double multi = Math.Pow(10, prevValue.ansiExponent);
                                            mainVal *= multi;
                                            prevValue.ansiExponent = 0;
                                            prevValue.mainValue = mainVal.ToString();
                                            mainUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[7];
                                        }

                                        //表示用変換
                                        string valueStrFormat = CommonTools.Instance.getExcelFormat(prevValue.mainValue);                                        
                                        // The display string is built from mainVal, using a format
                                        // that getExcelFormat derives from the current string.
                                        prevValue.mainValue = mainVal.ToString(valueStrFormat).ToString();
                                    }

                                    // For main/sub models, a numeric sub value with unit 12 or 13
                                    // is converted to unit 11 the same way, then formatted.
                                    if (CommonTools.Instance.isSubChModel(j))
                                    {
                                        if (bIsConverted)
                                        {
                                            //nbsの場合１の単位に合わせて変換
                                            if (subUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[12] ||
                                                subUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[13])
                                            {
                                                int multi = (int)Math.Pow(10, prevValue.ansiSubExponent);
                                                subVal *= multi;
                                                prevValue.ansiSubExponent = 0;
                                                prevValue.subValue = subVal.ToString();

                                                subUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[11];
                                            }

                                            //表示用変換
                                            string valueStrFormat = CommonTools.Instance.getExcelFormat(prevValue.subValue);
                                            prevValue.subValue = subVal.ToString(valueStrFormat);
                                        }
                                    }
                                }

                                //データリスト（画面内）記録用
                                //変換したものを格納
                                MeasureData.Instance.setUiValue(valueArray[j], j);
                                // The UI store gets the unconverted reading, and the data list
                                // gets the display copy.
                                MeasureData.Instance.setDataListValue(prevValue, j);


                                //Excelエクスポート用Unit記録
                                if (bIsSucceesed)
                                {
                                    // Only numeric main values update the Excel unit and the max
                                    // and min.
                                    this.unitForExcel[j] = mainUnit;

                                    #region Max・Min処理

                                    // Max is replaced when none is stored, when the stored one is
                                    // not numeric, or when the new value is larger. A stored 1.20
                                    // and a new 1.35 replace it with the new value string and its
                                    // time. Min works the same way with smaller values. The stored
                                    // string is the processed main value from before the Excel
                                    // display conversion.
                                    bool bIsUpdate = false;
                                    if (null != MeasureData.Instance.ValueMax[j])
                                    {
                                        double prevVal = mainVal;
                                        double maxVal;
                                        if (Double.TryParse(MeasureData.Instance.ValueMax[j], out maxVal))
                                        {
                                            if (maxVal < prevVal)
                                            {
                                                bIsUpdate = true;
                                            }
                                        }
                                        else
                                        {
                                            bIsUpdate = true;
                                        }
                                    }
                                    else
                                    {
                                        bIsUpdate = true;
                                    }
                                    if (bIsUpdate)
                                    {
                                        MeasureData.Instance.ValueMax[j] = valueArray[j].mainValue;
                                        MeasureData.Instance.MaxTimeStr[j] = getTime;
                                    }

                                    bIsUpdate = false;
                                    if (null != MeasureData.Instance.ValueMin[j])
                                    {
                                        double prevVal = mainVal;
                                        double minVal;
                                        if (Double.TryParse(MeasureData.Instance.ValueMin[j], out minVal))
                                        {
                                            if (minVal > prevVal)
                                            {
                                                bIsUpdate = true;
                                            }
                                        }
                                        else
                                        {
                                            bIsUpdate = true;
                                        }
                                    }
                                    else
                                    {
                                        bIsUpdate = true;
                                    }
                                    if (bIsUpdate)
                                    {
                                        MeasureData.Instance.ValueMin[j] = valueArray[j].mainValue;
                                        MeasureData.Instance.MinTimeStr[j] = getTime;
                                    }
                                    #endregion
                                }

                                // The sub unit is remembered only for numeric sub values.
                                if (bIsConverted)
                                {
                                    this.unitSubForExcel[j] = subUnit;
                                }
                                // The information window refreshes this slot.
                                FormsInfo.Instance.InfoDispForm.update(j);
                                #endregion
                            }

                            #region Excel用ファイル内容格納
                            // Fields go into the row only while actually measuring, not while
                            // waiting for a schedule, and only when the schedule allows recording
                            // and the interval counts.
                            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING)
                            {
                                if (bIsMeasureValid)
                                {
                                    if (bIsValidAlarm)
                                    {
                                        if (excelStrTime == null && null != valueArray[j])
                                        {
                                            excelStrTime = CommonTools.Instance.getStringTime(getTime);
                                        }

                                        // The optional channel number and memo columns come before
                                        // each channel's value columns.
                                        if (SettingData.Instance.IsAddInfChNum)
                                        {
                                            excelStrDmm += ",CH" + (SettingData.Instance.DeviceArray[j].chNumber + 1).ToString();
                                        }

                                        if (SettingData.Instance.MemoValids[SettingData.Instance.DeviceArray[j].chNumber]
                                            && SettingData.Instance.MemoEdits[SettingData.Instance.DeviceArray[j].chNumber].Length > 0)
                                        {
                                            excelStrDmm += "," + SettingData.Instance.MemoEdits[SettingData.Instance.DeviceArray[j].chNumber];
                                        }

                                        // A device with data writes its display value, then its
                                        // function string and unit. With scaling, mainFunc2 stays
                                        // null, so only the unit is written. Main/sub models also
                                        // write the sub value and its unit.
                                        excelStrDmm += ",";
                                        if (null != valueArray[j])
                                        {
                                            excelStrDmm += prevValue.mainValue;
                                            excelStrDmm += ",";

                                            //保存ファイルの単位記述
                                            excelStrDmm += mainFunc2 + mainUnit;

                                            //MAIN/SUB同時取得の場合
                                            if (CommonTools.Instance.isSubChModel(j))
                                            {
                                                excelStrDmm += ",";
                                                if (bIsConverted)
                                                {
                                                    excelStrDmm += prevValue.subValue;
                                                }

                                                excelStrDmm += ",";

                                                //保存ファイルの単位記述
                                                excelStrDmm += subFunc2 + subUnit;
                                            }
                                        }
                                        else
                                        {
                                            // A channel with no data this interval writes empty
                                            // fields: two for main-only models and four for
                                            // main/sub models. The exception is when the
                                            // multi-channel method is FIXED and the slot is valid.
                                            // Then the last data list value is repeated with its
                                            // function and unit, the unit coming from UnitStr in
                                            // DMM mode or from the last Excel unit in Excel mode.
                                            if ((SettingData.Instance.MultiChMethod != SettingData.MultiChoice.FIXED)
                                                || !MeasureData.Instance.BIsValidChs[j])
                                            {
                                                excelStrDmm += ",";

                                                if (CommonTools.Instance.isSubChModel(j))
                                                {
                                                    excelStrDmm += ",";
                                                    excelStrDmm += ",";
                                                }
                                            }
                                            else
                                            {
                                                ValueInfo dataListVal = MeasureData.Instance.getDataListValue(j);
                                                if (dataListVal != null)
                                                {
                                                    excelStrDmm += dataListVal.mainValue;
                                                    excelStrDmm += ",";
                                                    if (dataListVal.mainValue != null)
                                                    {
                                                        //単位文字がない
                                                        excelStrDmm += MeasureData.Instance.FuncStr[j];
                                                        if (SettingData.Instance.ValueDispType != 1)
                                                        {
                                                            excelStrDmm += MeasureData.Instance.UnitStr[j];
                                                        }
                                                        else
                                                        {
                                                            excelStrDmm += this.unitForExcel[j];
                                                        }
                                                    }

                                                    //MAIN/SUB同時取得の場合
                                                    if (CommonTools.Instance.isSubChModel(j))
                                                    {
                                                        excelStrDmm += ",";
                                                        excelStrDmm += dataListVal.subValue;
                                                        excelStrDmm += ",";
                                                        if (dataListVal.subValue != null)
                                                        {
                                                            //単位文字がない
                                                            if (SettingData.Instance.ValueDispType != 1)
                                                            {
                                                                excelStrDmm += MeasureData.Instance.UnitSubStr[j];
                                                            }
                                                            else
                                                            {
                                                                excelStrDmm += unitSubForExcel[j];
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }//if (this.State == MeasureState.STATE.MEASURING)
                            #endregion
                        }//ignal
                    }//for (int j = 0; j < SettingData.DeviceMax; j++)
                }//for (int i = 0; i < MeasureData.DATA_NUM; i++)
                #endregion

                // A row is finished only when some channel added fields, data was received and the
                // schedule allows recording.
                if (excelStrDmm != null)
                {
                    if (bIsReceivedData)
                    {
                        #region データをList内にとる場合
                        if (bIsMeasureValid)
                        {
                            //一つの行の文字列が完成
                            string excelStr = null;

                            //nnn表示の加工
                            if (SettingData.Instance.IsAddInfDataNum)
                            {
                                // With the data number option, the row starts with the number
                                // after TotalDataNum, so 4 recorded rows give "5,". The time, the
                                // channel fields and a CRLF follow.
                                excelStr += (MeasureData.Instance.TotalDataNum + 1).ToString() + ",";
                            }

                            //時間の表示を行数の後に入れる。
                            excelStr += excelStrTime + excelStrDmm + "\r\n";

                            // The row goes to the data list window, to the stock for saving, and
                            // to the graph.
                            FormsInfo.Instance.DataListForm.addText(excelStr);

                            // When stockData returns false, the stock is handed to the save thread
                            // if it holds any text.
                            if (!MeasureData.Instance.stockData(excelStr))
                            {
                                //10000件に達したので、ファイルへの保存
                                string dataTem = MeasureData.Instance.getDataStock();
                                if (dataTem != null && dataTem.Length != 0)
                                {
                                    this.saveFileThread.notifySave();
                                }
                            }
                            // The graph gets both the row text and the raw values with their time.
                            FormsInfo.Instance.GraphForm.setExcelData(excelStr);
                            FormsInfo.Instance.GraphForm.update(getTime, valueArray);

                            // アクセサリ付加情報がかわったら表示を更新
                            //変更の都度の更新ではIncrease特性が見えなくなるため（2012/8/16 仕様改訂）
                            if (CommonTools.compareArray(this.bIsAccsessorys, this.bIsPrevAccsessorys))
                            {
                                // The accessory title is refreshed, and the previous flags copied,
                                // only when compareArray returns true. The comparison is therefore
                                // against the flags last shown, not those of the last interval.
                                FormsInfo.Instance.InfoDispForm.updateTitleForAccessory(this.bIsAccsessorys);
                                for (int j = 0; j < this.bIsAccsessorys.Length; j++)
                                {
                                    this.bIsPrevAccsessorys[j] = this.bIsAccsessorys[j];
                                }
                            }
                        }
                        #endregion
                    }//if (bIsReceivedData)
                }//if (excelStrDmm != null)
            }
            // Normal end of the interval.
            this.bIsDoing = false;
            return 0;
        }//private int getDataOnInterval()

        /// <summary>
        /// The first device slot assigned to the channel decides. Only the first-case and
        /// third-case models of getMeasGetterName support a virtual display, and a channel with no
        /// device has none.
        /// </summary>
        private bool isValidVirtualDispaly(int ch)
        {
            for (int i = 0;i < SettingData.Instance.DeviceArray.Length;i++)
            {
                if (SettingData.Instance.DeviceArray[i].chNumber == ch)
                {
                    return (SettingData.Instance.DeviceArray[i].dmmModel == "PC700/710/720M/7000" ||
                        SettingData.Instance.DeviceArray[i].dmmModel == "PC20");
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the reading's unit against the channel's fixed Y axis unit. Returns true when the
        /// Y axis is not fixed.
        /// </summary>
        private bool checkYFiexdUnit(int ch,int i,string mainUnit,string value)
        {
            //YManual有効チェック
            bool bIsOK = true;
            if (SettingData.Instance.BIsYFixed)
            {
                // Overload readings always pass. If the channel's Y unit index is inside the unit
                // table, the converted units must match. A larger index means the scaling unit,
                // which must equal the reading's unit.
                if (value == DMMCommonInfo.DMM_STATUS.OverLoad)
                {
                    //オーバーロードの値は無視する
                    bIsOK = true;
                }
                else if (SettingData.Instance.MaxYFixedUnits[ch] < DMMCommonInfo.FUNC.ArrayWithPrefix.Length)
                {
                    //Yfixed基本単位が含まれているか
                    if (CommonTools.Instance.convertUnit(mainUnit) !=
                        CommonTools.Instance.convertUnit(DMMCommonInfo.FUNC.Array[SettingData.Instance.MaxYFixedUnits[ch]]))
                    {
                        bIsOK = false;
                    }
                }
                else if (SettingData.Instance.ScalingUnits[ch] != mainUnit)
                {
                    //Yfixed設定中の場合はスケーリング単位が含まれているか
                    bIsOK = false;
                }

                // A mismatch ends the measurement and shows a modal warning, with BIsErrorStop set
                // while it is open.
                if (!bIsOK)
                {
                    MeasureOperate.Instance.end();
                    this.BIsErrorStop = true;
                    MessageBox.Show("CH" + (ch + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UnitOfGettingDataIsDifferentFromYManual") + "\n"
                        + ResourceMng.Instance.resMgr.GetString("GettingDataIsStopped"),
                                    "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.BIsErrorStop = false;
                }
            }
            return bIsOK;
        }

        /// <summary>
        /// Subtracts the channel's reference value from the reading. Returns true when valueString,
        /// orgValue and unitStr were replaced. bIsError is true only when a unit mismatch ended the
        /// measurement. Nothing changes when deviation is off or the reading is an overload.
        /// </summary>
        private bool setRelative(ref string valueString, ref double orgValue, int ch, int index,
            ref string unitStr, out bool bIsError)
        {
            bIsError = false;

            if (!SettingData.Instance.RelativeValids[ch])
            {
                return false;
            }
            if (valueString == DMMCommonInfo.DMM_STATUS.OverLoad)
            {
                return false;
            }


            string relativeUnit;
            double relativeVal;
            // The reference and the reading are both brought to a common unit by convertValueUnit
            // before they are compared.
            CommonTools.Instance.convertValueUnit(SettingData.Instance.RelativeValues[ch],
                DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.RelativeUnits[ch]],
                out relativeVal, out relativeUnit);

            string mainUnit;
            double mainVal;
            CommonTools.Instance.convertValueUnit(orgValue, unitStr, out mainVal, out mainUnit);

            // When the base units differ, the pair of units at Array positions 22 and 23 passes
            // through with no change and no error. Any other mismatch ends the measurement with a
            // modal warning.
            if (relativeUnit != mainUnit)
            {
                if (relativeUnit == DMMCommonInfo.FUNC.Array[23]
                    && mainUnit == DMMCommonInfo.FUNC.Array[22]
                    || mainUnit == DMMCommonInfo.FUNC.Array[23]
                    && relativeUnit == DMMCommonInfo.FUNC.Array[22])
                {
                    bIsError = false;
                    return false;
                }

                //単位不一致の場合の動作
                MeasureOperate.Instance.end();
                this.BIsErrorStop = true;
                MessageBox.Show("CH" + (ch + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UnitOfGettingDataIsDifferentFromRelative") +  "\n"
                     + ResourceMng.Instance.resMgr.GetString("GettingDataIsStopped"),
                                 "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.BIsErrorStop = false;
                bIsError = true;
                return false;
            }
            //計測中の桁数
            int measuedDigitNum = valueString.Length;
            // The reading's number of decimals is kept for the result: "12.345" has length 6 and
            // its point at index 2, which gives 3.
            int insetNum = -1;
            int numDegit = 0;
            #region 基本値と小数点以下の桁数を算出
            //小数点以下の桁数を算出
            insetNum = valueString.IndexOf('.');
            if (insetNum >= 0 && measuedDigitNum > 0)
            {
                numDegit = measuedDigitNum - insetNum - 1;
            }
            #endregion

            CommonTools.Instance.getDoubleDigit(relativeVal);
            CommonTools.Instance.getDoubleDigit(mainVal);
            // The difference is taken in the common unit.
            double measValue = mainVal - relativeVal;

            string strUnit = unitStr;
            // If the reading's unit or the configured reference unit differs from the common one,
            // the result is converted back. When the reading's own unit keeps it within five digit
            // levels either way, that unit is kept. Otherwise the configured reference unit is
            // used, converting first if the reference's common unit differs from it.
            if (unitStr != mainUnit ||
                DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.RelativeUnits[ch]] != unitStr)
            {
                double unitLevel;
                CommonTools.Instance.getValueRatio(measValue, mainUnit, unitStr, out unitLevel);
                double tempValue = measValue * unitLevel;
                int unitLevelOrg = CommonTools.Instance.getDoubleDigit(tempValue);
                // -5以上5以下の単位差があれば単位を変更する
                if (unitLevelOrg <= 5 && unitLevelOrg >= -5)
                {
                    measValue = tempValue;
                    strUnit = unitStr;
                }
                else
                {
                    if (relativeUnit != DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.RelativeUnits[ch]])
                    {
                        //基準となっている単位を算出
                        CommonTools.Instance.getValueRatio(measValue,
                            relativeUnit,
                            DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.RelativeUnits[ch]],
                            out unitLevel);
                        tempValue = measValue * unitLevel;
                        measValue = tempValue;
                    }
                    strUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[SettingData.Instance.RelativeUnits[ch]];
                }

                // The result is formatted to the reading's decimals and parsed back, so orgValue
                // matches the string. The slot's unit store follows the chosen unit.
                valueString = CommonTools.Instance.makeMeasValueString(measValue, numDegit);
                double resultValue;
                if (double.TryParse(valueString, out resultValue))
                {
                    measValue = resultValue;
                }

                orgValue = measValue;
                MeasureData.Instance.UnitStr[index] = strUnit;
            }
            else
            {
                // Same unit throughout: the difference is only formatted and parsed back. A
                // reading of "1.250" and a reference of 1.000 give 0.25, formatted with 3
                // decimals.
                valueString = CommonTools.Instance.makeMeasValueString(measValue, numDegit);
                double resultValue;
                if (double.TryParse(valueString, out resultValue))
                {
                    measValue = resultValue;
                }

                orgValue = measValue;
            }
            unitStr = strUnit;  
            return true;
        }
        /// <summary>
        /// スケーリングの処理
        /// </summary>
        /// <param name="valueString"></param>
        /// <param name="mainVal"></param>
        /// <param name="mainUnit"></param>
        /// <param name="ch"></param>
        /// <param name="i"></param>
        public bool setScaling(ref string valueString, ref double mainVal, ref string mainUnit, int ch, int i)
        {
            // Turns a reading into the channel's scaled value. When scaling is off or the string
            // is not numeric, it returns false and nothing changes.
            if (!SettingData.Instance.ScalingValids[ch])
            {
                return false;
            }

            double preVal;
            if (!double.TryParse(valueString, out preVal))
            {
                return false;
            }
               

            // 物理的に桁数を除去
            int dotNum = valueString.IndexOf('.');
            // The decimal point is removed so the raw digits can be used. "12.34" becomes "1234",
            // and a leading point turns into 0, so ".5" becomes "05".
            if (dotNum > 0)
            {
                valueString = valueString.Remove(dotNum, 1);
            }
            else if (dotNum == 0)
            {
                valueString = valueString.Replace('.', '0');
            }

            string prevRemoteTxt = valueString;
            // The digit count leaves out a minus sign. It sets the zero padding after linearizing.
            int measuedDigitNum = prevRemoteTxt.Length;
            if (prevRemoteTxt[0] == '-')
            {
                measuedDigitNum--;
            }
            // From here on, dotNum is the decimal position configured for the scaled output.
            dotNum = SettingData.Instance.ScalingPoints[ch];

            // リニアライズの補正
            int prevRemoteVal;
            // Point scaling linearizes raw integers that lie between the lower and upper limits.
            // The loop finds the segment k of the descending breakpoints built by start where
            // refScaleValues[k+1] <= value <= refScaleValues[k]. The value is then interpolated
            // between that segment's configured linear values.
            if (SettingData.Instance.ScalingSelections[ch] == SettingData.ScalingSelection.POINTS
                && Int32.TryParse(prevRemoteTxt, out prevRemoteVal)
                && SettingData.Instance.LowLinearizeValue[ch] <= prevRemoteVal
                && SettingData.Instance.UpLinearizeValue[ch] >= prevRemoteVal)
            {
                //現在指されている桁数を調べる
                int k = 0;
                for (; k < SettingData.ScalingPointMax + 1; k++)
                {
                    if (this.refScaleValues[ch, k + 1] <= prevRemoteVal
                        && this.refScaleValues[ch, k] >= prevRemoteVal)
                    {
                        break;
                    }
                }

                int upLimit, downLimit;
                int upLinearized, dwonLinearized;
                int[] prevLinearValues = SettingData.Instance.getLinearValues(ch);

                upLimit = this.refScaleValues[ch, k + 1];
                downLimit = this.refScaleValues[ch, k];
                upLinearized = prevLinearValues[k + 1];
                dwonLinearized = prevLinearValues[k];

                // With breakpoints 900 and 800, linear values 450 and 380, and raw value 850: (850
                // - 800) * (450 - 380) / (900 - 800) + 380 = 415. The result is padded to the raw
                // digit count, so four digits give "0415".
                int value = ((prevRemoteVal - upLimit) * (dwonLinearized - upLinearized) / (downLimit - upLimit)) + upLinearized;
                string formatStr = "D" + measuedDigitNum.ToString();
                valueString = value.ToString(formatStr);
            }

            // Unless the position is 5, a point is inserted after dotNum + 1 characters, one later
            // when there is a minus sign, provided the string is long enough. "0415" with position
            // 1 becomes "04.15", which is 4.15. If the string does not parse after the insertion,
            // the method returns false.
            if (SettingData.Instance.ScalingPoints[ch] != 5
                && valueString.Length > SettingData.Instance.ScalingPoints[ch] + 1)
            {
                if (valueString[0] == '-')
                {
                    dotNum++;
                }
                valueString = valueString.Insert(dotNum + 1, ".");
                if (!double.TryParse(valueString, out preVal))
                {
                    return false;
                }
                mainVal = preVal;

            }
            else if (double.TryParse(valueString, out preVal))
            {
                // Without a point the digits themselves are the scaled value.
                mainVal = preVal;
            }

            // The function string is cleared, and the slot's unit becomes the scaling unit.
            MeasureData.Instance.FuncStr[i] = null;
            MeasureData.Instance.UnitStr[i] = SettingData.Instance.ScalingUnits[ch];

            //更新
            mainUnit = SettingData.Instance.ScalingUnits[ch];
            // True: the caller takes the scaled string, whose exponent is 0.
            return true;
        }

        /// <summary>
        /// 付加機能の処理
        /// </summary>
        /// <param name="valueString"></param>
        /// <param name="mainVal"></param>
        /// <param name="mainUnit"></param>
        /// <param name="mainFunc1"></param>
        /// <param name="mainExponent"></param>
        /// <param name="func2"></param>
        /// <param name="ch"></param>
        /// <param name="i"></param>
        /// <param name="bIsImport"></param>
        public bool setAccessory(ref string valueString, ref double mainVal, ref string mainUnit,
            ref int mainFunc1, ref int mainExponent, string func2, int ch, int i, bool bIsImport)
        {
            // Applies the channel's accessory conversion to a live reading, or to an imported one
            // when bIsImport is set. Import uses the import settings and leaves MeasureData
            // untouched. Returns true when the value, unit and function were converted, and false
            // when the accessory is off or the reading does not fit the selected one.
            bool isValid = bIsImport ?
                SettingData.Instance.BIsImportAccessoryValids[ch] :
                SettingData.Instance.BIsAccessoryValids[ch];
            int accessoryIndex = bIsImport ?
                SettingData.Instance.SelectionImportAccessory[ch]:
                SettingData.Instance.SelectionAccessory[ch];

            if (!isValid)
            {
                return false;
            }

            switch (accessoryIndex)
            {
                #region RTD CDt
                // Selections 0 and 1 convert a resistance reading with unit 3 and one integer
                // digit into a temperature. The value times 1000 goes through convertOhmToTemp,
                // giving Celsius for 0 or Fahrenheit for 1. The result is written with one decimal
                // and exponent 0.
                case 0:
                case 1:
                    //RTD PR(温度―抵抗変換)
                    if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[3]
                        && valueString != null
                        && CommonTools.Instance.getDigit(valueString) == 1)
                    {
                        mainVal =
                            CommonTools.Instance.convertOhmToTemp(mainVal * 1000);
                        if (accessoryIndex == 0)
                        {
                            mainUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[18];
                            mainFunc1 = (int)DMMCommonInfo.FUNC.index_go_degc_W_H_mo_k_do_mi;
                            mainExponent = 0;
                        }
                        else
                        {
                            mainVal = CommonTools.Instance.cnvertCToF(mainVal);
                            mainUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[19];
                            mainFunc1 = (int)DMMCommonInfo.FUNC.index_go_degf_W_H_mo_k_do_mi;
                            mainExponent = 0;
                        }
                        valueString = mainVal.ToString("0.0");
                        if (!bIsImport)
                        {
                            MeasureData.Instance.FuncStr[i] =
                                null;
                            MeasureData.Instance.UnitStr[i] =
                                mainUnit;
                        }
                        return true;
                    }

                    break;
                #endregion

                #region MA ３桁シフト
                // Selection 2: on models other than MODEL_NAME.PC773, a reading with unit 0 and
                // three integer digits has its point moved to position 2 and becomes unit 17 with
                // the index_u_A function. The else branch covers MODEL_NAME.PC773, or the
                // 700/710/7000 model name when the channel's BM model is the 7000. Because &&
                // binds tighter than ||, the BM model test applies only to the second model name.
                case 2:
                    if (SettingData.Instance.DeviceArray[i].dmmModel
                        != DMMCommonInfo.MODEL_NAME.PC773
                        && mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[0]
                        && valueString != null
                        && CommonTools.Instance.getDigit(valueString) == 3)
                    {
                        CommonTools.Instance.changeStrPosition(ref valueString, ".", 2);
                        double parsedVal;
                        if (double.TryParse(valueString, out parsedVal))
                        {
                            mainVal = parsedVal;
                        }
                        mainUnit = DMMCommonInfo.FUNC.Array[17];
                        mainFunc1 =
                            (int)nFunc.index_u_A;
                        // For live data, the slot's unit store follows and the exponent is
                        // cleared; imported data keeps its exponent in this branch.
                        if (!bIsImport)
                        {
                            MeasureData.Instance.UnitStr[i] =
                                mainUnit;
                            mainExponent = 0;
                        }
                        return true;
                    }
                    else if (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC773
                        || (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC700_710_7000)
                        && SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[i].chNumber]
                        == (int)DeviceChInfo.DMM.PC7000)
                    {
                        // In that branch, a reading with unit 1 and four decimals has its point
                        // moved to position 2 on MODEL_NAME.PC773 and to 3 otherwise.
                        if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[1]
                        && valueString != null
                        && CommonTools.Instance.getDecimalDigit(valueString) == 4)
                        {
                            //PC773は内部的に3桁、他（PC7000）は４桁
                            int pointPlace = 2;
                            if (SettingData.Instance.DeviceArray[i].dmmModel
                                == DMMCommonInfo.MODEL_NAME.PC773)
                            {
                                pointPlace = 2;
                            }
                            else
                            {
                                pointPlace  = 3;
                            }
                            CommonTools.Instance.changeStrPosition(ref valueString, ".", pointPlace);
                            double parsedVal;
                            if (double.TryParse(valueString, out parsedVal))
                            {
                                mainVal = parsedVal;
                            }
                            mainUnit = DMMCommonInfo.FUNC.Array[17];
                            mainFunc1 =
                                (int)nFunc.index_u_A;
                            if (!bIsImport)
                            {
                                MeasureData.Instance.UnitStr[i] =
                                    mainUnit;
                            }
                            return true;
                        }

                    }
                    break;
                #endregion


                #region mA ３桁シフト

                // Selection 3 makes the same tests as selection 2. Its first branch only relabels
                // the unit and leaves the point where it is; its second moves the point to 3 on
                // MODEL_NAME.PC773 and to 4 otherwise.
                case 3:
                    if (SettingData.Instance.DeviceArray[i].dmmModel
                        != DMMCommonInfo.MODEL_NAME.PC773
                        && mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[0]
                        && valueString != null
                        && CommonTools.Instance.getDigit(valueString) == 3)
                    {
                        mainUnit = DMMCommonInfo.FUNC.Array[17];
                        mainFunc1 =
                            (int)nFunc.index_u_A;
                        if (!bIsImport)
                        {
                            MeasureData.Instance.UnitStr[i] =
                                mainUnit;
                            mainExponent = 0;
                        }
                        return true;
                    }
                    else if (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC773
                        || (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC700_710_7000)
                        && SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[i].chNumber]
                        == (int)DeviceChInfo.DMM.PC7000)
                    {
                        if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[1]
                        && valueString != null
                        && CommonTools.Instance.getDecimalDigit(valueString) == 4)
                        {
                            //PC773内部は３桁。他は４桁
                            int pointPlace = 3;
                            if (SettingData.Instance.DeviceArray[i].dmmModel
                                == DMMCommonInfo.MODEL_NAME.PC773)
                            {
                                pointPlace = 3;
                            }
                            else
                            {
                                pointPlace = 4;
                            }
                            CommonTools.Instance.changeStrPosition(ref valueString, ".", pointPlace);
                            double parsedVal;
                            if (double.TryParse(valueString, out parsedVal))
                            {
                                mainVal = parsedVal;
                            }
                            mainUnit = DMMCommonInfo.FUNC.Array[17];
                            mainFunc1 =
                                (int)nFunc.index_u_A;
                            if (!bIsImport)
                            {
                                MeasureData.Instance.UnitStr[i] =
                                    mainUnit;
                            }
                            return true;
                        }

                    }
                    break;
                #endregion

                #region AmpsZero
                // Selections 4 and 5 need unit 1 and func2 equal to FUNC.type[1]. They also need
                // one integer digit on models other than MODEL_NAME.PC773, or three decimals on
                // it. The point then moves to position 2 for selection 4 and to 3 for selection 5.
                case 4:
                case 5:
                    if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[1]
                        && valueString != null
                        && func2 == DMMCommonInfo.FUNC.type[1])
                    {
                        //pc7000は1桁整数。他４桁整数
                        if (SettingData.Instance.DeviceArray[i].dmmModel
                            != DMMCommonInfo.MODEL_NAME.PC773
                            && CommonTools.Instance.getDigit(valueString) == 1
                            ||
                            SettingData.Instance.DeviceArray[i].dmmModel
                            == DMMCommonInfo.MODEL_NAME.PC773
                            && CommonTools.Instance.getDecimalDigit(valueString) == 3)
                        {
                            //PC773  １桁・PC7000　３桁
                            if (4 == accessoryIndex)
                            {
                                CommonTools.Instance.changeStrPosition(ref valueString, ".", 2);
                            }
                            else//5
                            {
                                CommonTools.Instance.changeStrPosition(ref valueString, ".", 3);
                            }
                            double parsedVal;
                            if (double.TryParse(valueString, out parsedVal))
                            {
                                mainVal = parsedVal;
                            }
                            mainUnit = DMMCommonInfo.FUNC.Array[17];
                            mainFunc1 =
                                (int)nFunc.index_u_A;
                            if (!bIsImport)
                            {
                                MeasureData.Instance.UnitStr[i] =
                                    mainUnit;
                            }
                            return true;
                        }
                    }
                    break;

                #endregion

                #region PwOL
                // Selection 6 works like selection 2 but also requires func2 equal to
                // FUNC.type[1]. Its first branch moves the point to position 1; its second moves
                // it to 1 on MODEL_NAME.PC773 and to 2 otherwise.
                case 6:
                    //pc773は３桁整数、他４桁整数
                    if (SettingData.Instance.DeviceArray[i].dmmModel
                        != DMMCommonInfo.MODEL_NAME.PC773
                        && mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[0]
                        && valueString != null
                        && func2 == DMMCommonInfo.FUNC.type[1]
                        && CommonTools.Instance.getDigit(valueString) == 3)
                    {
                        CommonTools.Instance.changeStrPosition(ref valueString, ".", 1);
                        double parsedVal;
                        if (double.TryParse(valueString, out parsedVal))
                        {
                            mainVal = parsedVal;
                        }
                        mainUnit = DMMCommonInfo.FUNC.Array[17];
                        mainFunc1 =
                            (int)nFunc.index_u_A;
                        if (!bIsImport)
                        {
                            MeasureData.Instance.UnitStr[i] =
                                mainUnit;
                            mainExponent = 0;
                        }
                        return true;
                    }
                    else if (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC773
                        || (SettingData.Instance.DeviceArray[i].dmmModel
                        == DMMCommonInfo.MODEL_NAME.PC700_710_7000)
                        && SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[i].chNumber]
                        == (int)DeviceChInfo.DMM.PC7000)
                    {
                        if (mainUnit == DMMCommonInfo.FUNC.ArrayWithPrefix[1]
                        && valueString != null
                        && func2 == DMMCommonInfo.FUNC.type[1]
                        && CommonTools.Instance.getDecimalDigit(valueString) == 4)
                        {
                            //pc773は１桁整数、他２桁整数
                            //（mAと可変スケーリングする）
                            int pointPlace = 1;
                            if (SettingData.Instance.DeviceArray[i].dmmModel
                                == DMMCommonInfo.MODEL_NAME.PC773)
                            {
                                pointPlace = 1;
                            }
                            else
                            {
                                pointPlace = 2;
                            }
                            CommonTools.Instance.changeStrPosition(ref valueString, ".", pointPlace);
                            double parsedVal;
                            if (double.TryParse(valueString, out parsedVal))
                            {
                                mainVal = parsedVal;
                            }
                            mainUnit = DMMCommonInfo.FUNC.Array[17];
                            mainFunc1 =
                                (int)nFunc.index_u_A;
                            if (!bIsImport)
                            {
                                MeasureData.Instance.UnitStr[i] =
                                    mainUnit;
                            }
                            return true;
                        }
                    }
                    break;

                #endregion
                default:
                    break;
            }

            // Any other selection, or a reading that no branch matched, is left unconverted.
            return false;
        }//public bool setAccessory(...)

        /// <summary>
        /// Delays the start of scheduled recording. It acts only while recording is still off and
        /// the schedule has just reported it valid. Then every valid slot with a numeric reading
        /// must carry a time at or after the schedule's start date. One older reading, or no
        /// numeric reading at all, keeps bIsMeasureValid false, so recording begins with the first
        /// interval whose readings all fall on or after the start.
        /// </summary>
        private void checkStartSchedule(ref bool bIsMeasureValid, ValueInfo[] valueArray)
        {
            //スケジュールの有効期間を過ぎた後に
            //計測が保留になっている状態で足した
            if (!this.bIsMeasureSchedule )
            {
                if (bIsMeasureValid)
                {
                    //値が有効か
                    bool bIsValid = false;
                    for (int i = 0; i < SettingData.DeviceMax; i++)
                    {
                        double val;
                        if (SettingData.Instance.isValidCh(i)
                            && valueArray[i] != null
                            && double.TryParse(valueArray[i].mainValue,out val))
                        {
                             
                            if (valueArray[i].date >= ScheduleManage.Instance.StartDate)
                            {
                                //スケジュール有効の場合は
                                //最初の1データから出力する仕様
                                bIsValid = true;
                            }
                            else
                            {
                                bIsValid = false;
                                break;
                            }
                        }
                    }
                    if (!bIsValid)
                    {
                        bIsMeasureValid = false;
                    }
                }
            }
        }

        #endregion

        #region タイマー処理

        /// <summary>
        /// timer_Tick(データ保存状況チェック（10秒おき）)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Runs every 10 seconds, the designer's 10000 ms interval. While measuring, any
            // stocked rows are handed to the save thread, so data is written before the stock
            // fills.
            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING)
            {
                string dataTem = MeasureData.Instance.getDataStock();
                if (dataTem != null && dataTem.Length != 0)
                {
                    this.saveFileThread.notifySave();
                }
            }
        }//private void timer_Tick(object sender, EventArgs e)

        #endregion

        private void menuStrip1_MouseEnter(object sender, EventArgs e)
        {
        }//private void menuStrip1_MouseEnter(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItem40_Click（計測間隔）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem40_Click(object sender, EventArgs e)
        {
            // Opens the measurement interval dialog modally. start reads the new value through
            // getMillSecondInterval.
            IntervalForm frm = new IntervalForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItem40_Click(object sender, EventArgs e)

        public void setStrings()
        {
            // Sets every menu text from the resource strings of the current language.
            // MainForm_Load and each language handler call it.
            this.fileToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuFile");//"ファイル";
            this.toolStripMenuItemOpen.Text = ResourceMng.Instance.resMgr.GetString("MenuFileOpen");//"開く";
            this.toolStripMenuItemSave.Text = ResourceMng.Instance.resMgr.GetString("MenuFileSave");//"保存";
            this.toolStripMenuItemOpenGraph.Text = ResourceMng.Instance.resMgr.GetString("MenuFileGraphOpen");//"グラフを開く";
            this.toolStripMenuItemSaveGraph.Text = ResourceMng.Instance.resMgr.GetString("MenuFileGraphSave");//"グラフを保存";
            this.toolStripMenuItemPrint.Text = ResourceMng.Instance.resMgr.GetString("MenuFilePrint");//"印刷";
            this.toolStripMenuItemPreview.Text = ResourceMng.Instance.resMgr.GetString("MenuFilePrintPreview");//"印刷プレビュー";
            this.toolStripMenuItemSetPrint.Text = ResourceMng.Instance.resMgr.GetString("SettingPrintStr");//"印刷文字設定";
            this.toolStripMenuItem21.Text = ResourceMng.Instance.resMgr.GetString("MenuExit");//"終了";
            this.editToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuData");//"データ";
            this.toolStripMenuItemCopyGraph.Text = ResourceMng.Instance.resMgr.GetString("MenuCopyGraph");//"グラフのコピー";
            this.toolStripMenuItemDelete.Text = ResourceMng.Instance.resMgr.GetString("MenuDeleteGraph");//"グラフの削除";
            this.toolStripMenuItem24.Text = ResourceMng.Instance.resMgr.GetString("MenuFind");//"履歴内の検索";
            this.windowToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuWindow");//"ウインドウ";
            this.measToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuMeasure");//"計測";
            this.settingToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuSetting");//"設定";
            this.toolStripMenuItemLang.Text = ResourceMng.Instance.resMgr.GetString("MenuLanguage");//"言語選択";
            this.toolStripMenuItemJpn.Text = ResourceMng.Instance.resMgr.GetString("MenuJapanese");//"日本語";
            this.toolStripMenuItemUs.Text = ResourceMng.Instance.resMgr.GetString("MenuEnglish");//英語
            this.toolStripMenuItemChinese.Text = ResourceMng.Instance.resMgr.GetString("Chinese");//中国語
            this.helpToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuHelp");//"ヘルプ";
            this.toolStripMenuItemDevice.Text = ResourceMng.Instance.resMgr.GetString("SettingDevice");//"デバイス割付";
            this.toolStripMenuItemAlarm.Text = ResourceMng.Instance.resMgr.GetString("AlarmEvent");//"アラーム";
            this.toolStripMenuItemSchedule.Text = ResourceMng.Instance.resMgr.GetString("Schedule");//"スケジュール";
            this.toolStripMenuItemInterval.Text = ResourceMng.Instance.resMgr.GetString("Interval");//"計測間隔";
            this.toolStripMenuItemPassword.Text = ResourceMng.Instance.resMgr.GetString("SettingPassword");//"パスワード設定";
            this.toolStripMenuItemRestrictUser.Text = ResourceMng.Instance.resMgr.GetString("RestrictUser");//"操作制限";
            this.toolStripMenuItemChColor.Text = ResourceMng.Instance.resMgr.GetString("SettingGraphColor");//"グラフ色設定";
            this.toolStripMenuItemDefault.Text = ResourceMng.Instance.resMgr.GetString("SetupDefaults");//"設定を工場出荷時に戻す";
            this.toolStripMenuItemRelative.Text = ResourceMng.Instance.resMgr.GetString("Relative");//"偏差";
            this.toolStripMenuItemScaling.Text = ResourceMng.Instance.resMgr.GetString("Scaling");//"スケーリング";
            this.toolStripMenuItemOption.Text = ResourceMng.Instance.resMgr.GetString("Option");//"オプション";
            this.toolStripMenuItemAccessories.Text = ResourceMng.Instance.resMgr.GetString("Accessory");//,"アクセサリ設定";
            this.EmailToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("EmailTransfer");
            this.toolStripMenuItemInitialDisp.Text = ResourceMng.Instance.resMgr.GetString("InitialSize");//"初期表示";
            this.toolStripMenuItemMaxSize.Text = ResourceMng.Instance.resMgr.GetString("Maximum");//"最大化";
            this.toolStripMenuItemTabletDisp.Text = ResourceMng.Instance.resMgr.GetString("TabletDisp");
            this.toolStripMenuItemStamp.Text = ResourceMng.Instance.resMgr.GetString("TimeStamp");//タイムスタンプ
            this.toolStripMenuItemProgress.Text = ResourceMng.Instance.resMgr.GetString("ProgressTime");//経過時間
            this.toolStripMenuItemHelp.Text = ResourceMng.Instance.resMgr.GetString("Contents");//"目次";
            this.toolStripMenuItemVersion.Text = ResourceMng.Instance.resMgr.GetString("Version");//"バージョン";

            this.toolStripMenuItemImport.Text = ResourceMng.Instance.resMgr.GetString("StartImport");
            this.ToolStripMenuItemWindowFrame.Text = ResourceMng.Instance.resMgr.GetString("WindowFrame");

            // The headers of the Excel/DMM and time stamp submenus show the chosen option. The
            // blocks based on IsTimeStamp and ValueDispType below run last and decide both the
            // text and the check marks.
            if (this.toolStripMenuItemExcel.Checked)
            {
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("Excel");//"Excel指数";
            }
            else
            {
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("DMM");//"DMM";
            }
            this.toolStripMenuItemExcel.Text = ResourceMng.Instance.resMgr.GetString("Excel");//"Excel指数";
            this.toolStripMenuItemDmm.Text = ResourceMng.Instance.resMgr.GetString("DMM");//"DMM";
            this.toolStripMenuItemAddInfo.Text = ResourceMng.Instance.resMgr.GetString("AdditinalInfo");//"付加情報";
            if (this.toolStripMenuItemProgress.Checked)
            {
                this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("TimeStamp");//"タイムスタンプ";
            }
            else
            {
                this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("ProgressTime");//"経過時間";
            }

            if (SettingData.Instance.IsTimeStamp)
            {
                this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("TimeStamp");//"タイムスタンプ";
                this.toolStripMenuItemStamp.Checked = true;
                this.toolStripMenuItemProgress.Checked = false;
            }
            else
            {
                this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("ProgressTime");//"経過時間";
                this.toolStripMenuItemStamp.Checked = false;
                this.toolStripMenuItemProgress.Checked = true;
            }
            this.toolStripMenuItemDate.Text = ResourceMng.Instance.resMgr.GetString("Date");//"日付";
            this.toolStripMenuItemDataNum.Text = ResourceMng.Instance.resMgr.GetString("DataNum");//"データ番号";
            this.toolStripMenuItemCh.Text = ResourceMng.Instance.resMgr.GetString("CH");//"CH";
            this.toolStripMenuItemMemo.Text = ResourceMng.Instance.resMgr.GetString("Memo");//"メモ";

            if (SettingData.Instance.ValueDispType == 0)
            {
                this.toolStripMenuItemExcel.Checked = false;
                this.toolStripMenuItemDmm.Checked = true;
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("DMM");//"DMM";
            }
            else
            {
                this.toolStripMenuItemExcel.Checked = true;
                this.toolStripMenuItemDmm.Checked = false;
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("Excel");//"Excel指数";
            }

            // The mail button and the virtual display submenu are labelled as well.
            this.buttonMail.Text = ResourceMng.Instance.resMgr.GetString("SendMail");

            this.toolStripMenuItemVirtual.Text = ResourceMng.Instance.resMgr.GetString("VirtualDisplay");
        }

        public void updateMenuGui()
        {
            //言語　設定を更新
            switch (SettingData.Instance.Language)
            {
                // Language 1, 2 and 3 check Japanese, English and Chinese; any other value leaves
                // all three unchecked.
                case 1:
                    this.toolStripMenuItemJpn.Checked = true;
                    this.toolStripMenuItemUs.Checked = false;
                    this.toolStripMenuItemChinese.Checked = false;
                    break;
                case 2:
                    this.toolStripMenuItemJpn.Checked = false;
                    this.toolStripMenuItemUs.Checked = true;
                    this.toolStripMenuItemChinese.Checked = false;
                    break;
                case 3:
                    this.toolStripMenuItemJpn.Checked = false;
                    this.toolStripMenuItemUs.Checked = false;
                    this.toolStripMenuItemChinese.Checked = true;
                    break;
                default:
                    this.toolStripMenuItemJpn.Checked = false;
                    this.toolStripMenuItemUs.Checked = false;
                    this.toolStripMenuItemChinese.Checked = false;
                    break;
            }


            // The remaining check marks mirror the settings. ValueDispType 0 means DMM display,
            // and any other value means Excel.
            this.toolStripMenuItemDate.Checked = SettingData.Instance.IsAddInfDate;
            this.toolStripMenuItemDataNum.Checked = SettingData.Instance.IsAddInfDataNum;
            this.toolStripMenuItemCh.Checked = SettingData.Instance.IsAddInfChNum;
            this.toolStripMenuItemStamp.Checked = SettingData.Instance.IsTimeStamp;
            this.toolStripMenuItemProgress.Checked = !SettingData.Instance.IsTimeStamp;
            this.toolStripMenuItemExcel.Checked = (SettingData.Instance.ValueDispType == 0) ? false : true;
            this.toolStripMenuItemDmm.Checked = (SettingData.Instance.ValueDispType == 0) ? true : false;

            // The memo check, the window title and the mail button are refreshed too.
            updateMemoCheck();
            updateUser();

            mailButtonUpdate();

        }//public void updateMenuGui()
        public void updateUser()
        {
            // When a restricted user is selected, the title shows its number. User 2 gives the
            // Title string followed by "(", the User string, "2", the DuringRestriction string and
            // ")".
            UserManage.Instance.update();

            string addition = ResourceMng.Instance.resMgr.GetString("Title");
            if (SettingData.Instance.SelectUser != 0)
            {
                addition += "(" + ResourceMng.Instance.resMgr.GetString("User")
                    + SettingData.Instance.SelectUser.ToString()
                    + ResourceMng.Instance.resMgr.GetString("DuringRestriction") + ")";
            }
            this.Text = addition;

        }//public void updateUser()

        /// <summary>
        /// toolStripMenuItemJpn_Click(日本語テキスト）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemJpn_Click(object sender, EventArgs e)
        {
            // Switches to Japanese. The choice is saved to the XML settings at once, the resource
            // manager is reloaded and all four windows are relabelled; the graph cursor is redrawn
            // last.
            this.toolStripMenuItemJpn.Checked = true;
            this.toolStripMenuItemUs.Checked = false;
            this.toolStripMenuItemChinese.Checked = false;
            SettingData.Instance.Language = (int)SettingData.eLanguage.JAPANESE;
            SettingData.SaveToXmlFile();
            ResourceMng.Instance.setResourceManager();
            setStrings();
            FormsInfo.Instance.DataListForm.setStrings();
            FormsInfo.Instance.GraphForm.setStrings();
            FormsInfo.Instance.InfoDispForm.setStrings();

            FormsInfo.Instance.GraphForm.updateCursor();

        }//private void toolStripMenuItemJpn_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemUs_Click（英語テキスト）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemUs_Click(object sender, EventArgs e)
        {
            // Switches to English in the same way as the Japanese handler.
            this.toolStripMenuItemJpn.Checked = false;
            this.toolStripMenuItemUs.Checked = true;
            this.toolStripMenuItemChinese.Checked = false;
            SettingData.Instance.Language = (int)SettingData.eLanguage.ENGLISH;
            SettingData.SaveToXmlFile();
            ResourceMng.Instance.setResourceManager();
            setStrings();
            FormsInfo.Instance.DataListForm.setStrings();
            FormsInfo.Instance.GraphForm.setStrings();
            FormsInfo.Instance.InfoDispForm.setStrings();
            FormsInfo.Instance.GraphForm.updateCursor();
        }//private void toolStripMenuItemUs_Click(object sender, EventArgs e)

        /// <summary>
        /// MainForm_FormClosing（メニュー画面閉鎖時の動作）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the save thread when the window closes.
            this.saveFileThread.stop();
        }//private void MainForm_FormClosing(object sender, FormClosingEventArgs e)


        /// <summary>
        /// toolStripMenuItem21_Click（終了ボタン押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            // The exit menu item uses the same exitApplication as the title bar close button.
            exitApplication();

        }//private void toolStripMenuItem21_Click(object sender, EventArgs e)

        /// <summary>
        /// Asks for confirmation, with a warning that data will be lost when measurement data
        /// exists. On OK, each window's size and location is saved unless that window is minimized,
        /// then the settings are written and the application exits. Cancel changes nothing.
        /// </summary>
        public void exitApplication()
        {
            string mes;
            if (MeasureData.Instance.isThereMeasuremetData())
            {
                mes = ResourceMng.Instance.resMgr.GetString("DoYouExitAllDataDelete");
            }
            else
            {
                mes = ResourceMng.Instance.resMgr.GetString("DoYouExit");
            }

            if (MessageBox.Show(mes, "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                if (this.WindowState != FormWindowState.Minimized)
                {
                    SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.MENU] = (Point)this.Size;
                    SettingData.Instance.Locations[(int)FormsInfo.FormOrder.MENU] = this.Location;
                }

                if (FormsInfo.Instance.DataListForm.WindowState != FormWindowState.Minimized)
                {
                    SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.DATALIST] = (Point)FormsInfo.Instance.DataListForm.Size;
                    SettingData.Instance.Locations[(int)FormsInfo.FormOrder.DATALIST] = FormsInfo.Instance.DataListForm.Location;
                }

                if (FormsInfo.Instance.InfoDispForm.WindowState != FormWindowState.Minimized)
                {
                    SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.INFODISP] = (Point)FormsInfo.Instance.InfoDispForm.Size;
                    SettingData.Instance.Locations[(int)FormsInfo.FormOrder.INFODISP] = FormsInfo.Instance.InfoDispForm.Location;
                }

                if (FormsInfo.Instance.GraphForm.WindowState != FormWindowState.Minimized)
                {
                    SettingData.Instance.Sizes[(int)FormsInfo.FormOrder.GRAPH] = (Point)FormsInfo.Instance.GraphForm.Size;
                    SettingData.Instance.Locations[(int)FormsInfo.FormOrder.GRAPH] = FormsInfo.Instance.GraphForm.Location;
                }

                SettingData.SaveToXmlFile();

                Application.Exit();
            }
        }//public void exitApplication()

        /// <summary>
        /// toolStripMenuItemDate_Click（日付の有無：押下処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDate_Click(object sender, EventArgs e)
        {
            // Changing a column option first calls MeasureOperate.delete(). Only when it returns
            // true does the check mark flip and the setting follow; a false result changes
            // nothing.
            if (MeasureOperate.Instance.delete())
            {
                this.toolStripMenuItemDate.Checked = !this.toolStripMenuItemDate.Checked;
                SettingData.Instance.IsAddInfDate = toolStripMenuItemDate.Checked;
            }
        }//private void toolStripMenuItemDate_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemDataNum_Click（ｎｎｎ表示の有無：押下処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDataNum_Click(object sender, EventArgs e)
        {
            // The data number column follows the same delete-first rule.
            if (MeasureOperate.Instance.delete())
            {
                this.toolStripMenuItemDataNum.Checked = !this.toolStripMenuItemDataNum.Checked;

                SettingData.Instance.IsAddInfDataNum = toolStripMenuItemDataNum.Checked;
            }
        }//private void toolStripMenuItemDataNum_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemCh_Click（チャンネル番号の有無：押下処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCh_Click(object sender, EventArgs e)
        {
            // The channel number column follows the same delete-first rule.
            if (MeasureOperate.Instance.delete())
            {
                this.toolStripMenuItemCh.Checked = !this.toolStripMenuItemCh.Checked;
                SettingData.Instance.IsAddInfChNum = toolStripMenuItemCh.Checked;
            }
        }//private void toolStripMenuItemCh_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemMemo_Click（メモ情報設定：押下処理）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMemo_Click(object sender, EventArgs e)
        {
            // After the memo dialog closes, the check mark is read again from IsAddInfMemo.
            MemoForm frm = new MemoForm();
            frm.ShowDialog();
            frm.Dispose();
            this.updateMemoCheck();
        }//private void toolStripMenuItemMemo_Click(object sender, EventArgs e)

        public void updateMemoCheck()
        {
            this.toolStripMenuItemMemo.Checked = SettingData.Instance.IsAddInfMemo;
        }

        /// <summary>
        /// toolStripMenuItemStamp_Click（タイムスタンプ表示へ切替）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemStamp_Click(object sender, EventArgs e)
        {
            // Switches the graph axis to time stamps without deleting data, then redraws the
            // graph.
            this.toolStripMenuItemStamp.Checked = true;
            this.toolStripMenuItemProgress.Checked = false;
            SettingData.Instance.IsTimeStamp = true;
            this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("TimeStamp");

            FormsInfo.Instance.GraphForm.drawGraphSet(false, true);
        }//private void toolStripMenuItemStamp_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemProgress_Click（経過時間表示へ切替）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemProgress_Click(object sender, EventArgs e)
        {
            // Switches the graph axis to elapsed time without deleting data, then redraws the
            // graph.
            this.toolStripMenuItemStamp.Checked = false;
            this.toolStripMenuItemProgress.Checked = true;
            SettingData.Instance.IsTimeStamp = false;
            this.toolStripMenuItemTimeStamp.Text = ResourceMng.Instance.resMgr.GetString("ProgressTime");

            FormsInfo.Instance.GraphForm.drawGraphSet(false, true);
        }//private void toolStripMenuItemProgress_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemExcel_Click（Excel指数表示へ切替）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemExcel_Click(object sender, EventArgs e)
        {
            // Excel display requires the data to be deleted first. ValueDispType 1 turns on the
            // base-unit conversion in getDataOnInterval.
            if (MeasureOperate.Instance.delete())
            {
                this.toolStripMenuItemExcel.Checked = true;
                this.toolStripMenuItemDmm.Checked = false;
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("Excel");

                SettingData.Instance.ValueDispType = 1;
            }
        }//private void toolStripMenuItemExcel_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemDmm_Click（DMM表示へ切替）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDmm_Click(object sender, EventArgs e)
        {
            // DMM display (ValueDispType 0) also requires the data to be deleted first.
            if (MeasureOperate.Instance.delete())
            {
                this.toolStripMenuItemExcel.Checked = false;
                this.toolStripMenuItemDmm.Checked = true;
                this.toolStripMenuItemExcelDmm.Text = ResourceMng.Instance.resMgr.GetString("DMM");

                SettingData.Instance.ValueDispType = 0;
            }
        }//private void toolStripMenuItemDmm_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemCopyGraph_Click（グラフのコピー）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemCopyGraph_Click(object sender, EventArgs e)
        {
            // The graph image is put on the clipboard with copy set to true, so it stays available
            // after the application exits.
            Clipboard.SetDataObject(getGraphImage(), true);
        }//private void toolStripMenuItemCopyGraph_Click(object sender, EventArgs e)

        public Bitmap getGraphImage()
        {
            return FormsInfo.Instance.GraphForm.getGraphImage();
        }//public Bitmap getGraphImage()

        /// <summary>
        /// toolStripMenuItemDelete_Click（データ削除）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDelete_Click(object sender, EventArgs e)
        {
            // Deletes the measurement data through MeasureOperate.
            MeasureOperate.Instance.delete();
        }//private void toolStripMenuItemDelete_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemOpen_Click(開く）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOpen_Click(object sender, EventArgs e)
        {
            openFile();
        }//private void toolStripMenuItemOpen_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemSave_Click(保存）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSave_Click(object sender, EventArgs e)
        {
            saveFile();
        }//private void toolStripMenuItemSave_Click(object sender, EventArgs e)

        public void saveFile()
        {
            // Saving copies the temporary measurement files, so nothing can be saved when none
            // exist.
            if (!TempFile.Instance.existTemporaryFiles())
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NoSavingData"),
                                "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SaveFileDialog objDlg = new SaveFileDialog();

            objDlg.RestoreDirectory = true;
            objDlg.Filter = ResourceMng.Instance.resMgr.GetString("LogFilesAllFiles");//"ログファイル（*.PCL）|*.PCL|アプリケーション（*.EXE）|*.EXE|すべてのファイル（*.*）|*.*";

            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (objDlg.ShowDialog() == DialogResult.OK)
                {
                    // The saved copy has the system information from makeSystemInfoOfFile added to
                    // it.
                    string addition = MeasureData.Instance.makeSystemInfoOfFile();
                    TempFile.Instance.copy(objDlg.FileName, addition);

                }
            }
            catch (Exception eObj)
            {
                // Errors from the dialog or the copy are shown. Either way, the cursor is restored
                // and the dialog disposed.
                MessageBox.Show(eObj.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.Cursor = Cursors.Default;
            objDlg.Dispose();
        }//public void saveFile()

        /// <summary>
        /// setTempValidMenu
        /// </summary>
        /// <param name="bIsEnable"></param>
        public void setTempValidMenu(bool bIsEnable)
        {
            // Saves the current enabled states in the order restoreValidMenu reads them, then sets
            // the five menus and the graph window to bIsEnable. Calls must come in pairs, because
            // a second call overwrites the saved states.
            int index = 0;
            this.saveEnables[index++] = this.fileToolStripMenuItem.Enabled;
            this.saveEnables[index++] = this.editToolStripMenuItem.Enabled;
            this.saveEnables[index++] = this.windowToolStripMenuItem.Enabled;
            this.saveEnables[index++] = this.measToolStripMenuItem.Enabled;
            this.saveEnables[index++] = this.settingToolStripMenuItem.Enabled;
            this.saveEnables[index++] = FormsInfo.Instance.GraphForm.Enabled;
            this.saveEnables[index++] = FormsInfo.Instance.GraphForm.isStartButtonEnable();
            this.saveEnables[index++] = FormsInfo.Instance.GraphForm.isReturnScaleButtonEnable();

            this.fileToolStripMenuItem.Enabled = bIsEnable;
            this.editToolStripMenuItem.Enabled = bIsEnable;
            this.windowToolStripMenuItem.Enabled = bIsEnable;
            this.measToolStripMenuItem.Enabled = bIsEnable;
            this.settingToolStripMenuItem.Enabled = bIsEnable;
            FormsInfo.Instance.GraphForm.setEnable(bIsEnable);
        }

        /// <summary>
        /// restoreValidMenu
        /// </summary>
        public void restoreValidMenu()
        {
            // Restores the states in the saved order. This includes the start and return-scale
            // buttons, which setTempValidMenu recorded but did not change.
            int index = 0;
            this.fileToolStripMenuItem.Enabled = this.saveEnables[index++];
            this.editToolStripMenuItem.Enabled = this.saveEnables[index++];
            this.windowToolStripMenuItem.Enabled = this.saveEnables[index++];
            this.measToolStripMenuItem.Enabled = this.saveEnables[index++];
            this.settingToolStripMenuItem.Enabled = this.saveEnables[index++];
            FormsInfo.Instance.GraphForm.setEnable(this.saveEnables[index++]);
            FormsInfo.Instance.GraphForm.setStartButtonEnable(this.saveEnables[index++]);
            FormsInfo.Instance.GraphForm.setReturnScaleButtonEnable(this.saveEnables[index]); 
        }

        public void openFile()
        {
            // Opening a log replaces the current data, so it goes ahead only after delete()
            // returns true and the user picks a file.
            if (!MeasureOperate.Instance.delete())
            {
                return;
            }


            OpenFileDialog objDlg = new OpenFileDialog();

            objDlg.RestoreDirectory = true;
            objDlg.Filter = ResourceMng.Instance.resMgr.GetString("LogFilesAllFiles");//"ログファイル（*.PCL）|*.PCL|アプリケーション（*.EXE）|*.EXE|すべてのファイル（*.*）|*.*";
            if (objDlg.ShowDialog() != DialogResult.OK)
            {
                objDlg.Dispose();
                return;
            }
            
            ReadMeasData.Instance.FileName = objDlg.FileName;

            ProgressForm progress = null;
            try
            {

                // Menus and the graph are disabled while loading. Every exit below, including the
                // error path, restores them.
                setTempValidMenu(false);
                Stream stream = objDlg.OpenFile();
                if (stream != null)
                {
                    // The text is decoded with the encoding that MeasureStringFormat selects.
                    StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));

                    //進捗表示
                    progress = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingData"));
                    progress.Show();

                    //ファイル行数の読み込み
                    int fileLinesNum = 0;
                    int dataNum = 0;
                    string strLine;
                    // First pass: data lines are counted until the end of the file, an empty line,
                    // or a line of more than two characters that starts with two commas. The line
                    // that stops the count is included in fileLinesNum but not in dataNum, so 100
                    // data lines followed by ",,Max" give dataNum 100 and fileLinesNum 101.
                    while (true)
                    {
                        strLine = streamReader.ReadLine();
                        //NULLはファイルの終わり　　E,E　で始まるのは要約内容のためこれ以下
                        if (strLine == null || strLine == "\r\n")
                        {
                            break;
                        }
                        fileLinesNum++;
                        if (strLine.Length == 0 ||
                            (strLine.Length > 2
                            && strLine[0] == ','
                            && strLine[1] == ','))
                        {
                            break;
                        }
                        dataNum++;
                    }
                    ReadMeasData.Instance.clear();

                    //計測値以外の割付け状態とChのグラフ色も判別可能にする
                    int count = 0;
                    // The rest of the file is scanned for header lines, each recognised by its
                    // prefix at position 0. They restore the models, column options, scaling
                    // units, channels, and max and min.
                    while ((strLine = streamReader.ReadLine()) != null)
                    {
                        int iIndex = -1;
                        fileLinesNum++;

                        iIndex = -1;
                        // Model: holds comma-separated model names. At most seven are added inside
                        // the loop, and the last field is always added after it.
                        if ((iIndex = strLine.IndexOf("Model:")) == 0)
                        {
                            string functionStr = null;
                            for (int i = iIndex + 6; i < strLine.Length; i++)
                            {
                                if (strLine[i] != ',')
                                {
                                    functionStr += strLine[i];
                                }
                                else
                                {
                                    if (ReadMeasData.Instance.ModelList.Count >= 7)
                                    {
                                        break;
                                    }
                                    ReadMeasData.Instance.ModelList.Add(functionStr);
                                    functionStr = null;
                                }
                            }
                            ReadMeasData.Instance.ModelList.Add(functionStr);
                        }
                        else if ((iIndex = strLine.IndexOf("No:")) == 0)
                        {
                            // The No:, Date:, CH: and Memo: flags are read from the character
                            // right after each label, '1' meaning on. count records how many of
                            // the four were found, and the file is refused unless all four are
                            // present.
                            ReadMeasData.Instance.IsAddInfDataNum = (strLine[iIndex + 3] == '1' ? true : false);
                            count++;
                            if ((iIndex = strLine.IndexOf("Date:")) != -1)
                            {
                                ReadMeasData.Instance.IsAddInfDate = (strLine[iIndex + 5] == '1' ? true : false);
                                count++;
                            }
                            if ((iIndex = strLine.IndexOf("CH:")) != -1)
                            {
                                ReadMeasData.Instance.IsAddInfChNum = (strLine[iIndex + 3] == '1' ? true : false);
                                count++;
                            }
                            if ((iIndex = strLine.IndexOf("Memo:")) != -1)
                            {
                                // Memo flags sit at every other character, one per device slot, up
                                // to a comma or DeviceMax slots.
                                int j = 0;
                                count++;
                                for (int i = iIndex + 5; i < strLine.Length; i += 2)
                                {
                                    if (j >= SettingData.DeviceMax || strLine[i] == ',')
                                    {
                                        break;
                                    }
                                    ReadMeasData.Instance.MemoValids[j++] = (strLine[i] == '1');
                                }
                                continue;
                            }
                        }
                        else if ((iIndex = strLine.IndexOf("Scaling:")) == 0)
                        {
                            // Scaling: holds one unit field per channel. A non-empty field sets
                            // the unit and marks scaling on for that channel; an empty field only
                            // moves to the next channel.
                            int i = 0;
                            string unitStr = null;
                            for (int j = iIndex + 8; j < strLine.Length; j++)
                            {
                                if (strLine[j] == ',')
                                {
                                    if (unitStr != null)
                                    {
                                        ReadMeasData.Instance.ScalingUnits[i] = unitStr;
                                        ReadMeasData.Instance.ScalingValids[i] = true;
                                    }
                                    i++;
                                    unitStr = null;
                                }
                                else
                                {
                                    unitStr += strLine[j];
                                }
                                if (i > MeasureData.DATA_NUM)
                                {
                                    break;
                                }
                            }
                            if (unitStr != null)
                            {
                                ReadMeasData.Instance.ScalingUnits[i] = unitStr;
                                ReadMeasData.Instance.ScalingValids[i] = true;
                            }
                        }
                        else if ((iIndex = strLine.IndexOf("CH,")) == 0)
                        {
                            // CH, lists one-digit channel numbers separated by single characters,
                            // and each numeric digit minus 1 becomes a channel index, so "CH,1,3"
                            // gives 0 and 2. The loop moves two characters at a time.
                            for (int i = iIndex + 3; i < strLine.Length; i++)
                            {
                                if (strLine[i] == ',')
                                {
                                    break;
                                }
                                int iChNum = (strLine[i] - '0');
                                if (CommonTools.Instance.isNumeric(iChNum))
                                {
                                    //アクセサリ・グラフ色で検索が必要
                                    ReadMeasData.Instance.ChList.Add(iChNum - 1);
                                }
                                if (++i >= strLine.Length)
                                {
                                    break;
                                }
                            }
                        }
                        else if ((iIndex = strLine.IndexOf("Max:CH:")) == 0)
                        {
                            // Max:CH:n gives channel n - 1. The fields after the label are the
                            // time (two fields when the date column is on), the value and the
                            // function string. Min:CH: lines use the same layout.
                            int index = strLine["Max:CH:".Length] - '1';
                            string[] strListVal = strLine.Split(',');
                            int j = 1;

                            if (ReadMeasData.Instance.IsAddInfDate)
                            {

                                ReadMeasData.Instance.MaxTimeStr[index] = strListVal[j] + "," + strListVal[++j];
                            }
                            else
                            {
                                ReadMeasData.Instance.MaxTimeStr[index] = strListVal[j];
                            }
                            j++;

                            ReadMeasData.Instance.ValueMax[index] = strListVal[j++];
                            ReadMeasData.Instance.MaxFuncStr[index] = strListVal[j++];
                        }
                        else if ((iIndex = strLine.IndexOf("Min:CH:")) == 0)
                        {
                            int index = strLine["Min:CH:".Length] - '1';
                            string[] strListVal = strLine.Split(',');
                            int j = 1;
                            if (ReadMeasData.Instance.IsAddInfDate)
                            {
                                ReadMeasData.Instance.MinTimeStr[index] = strListVal[j] + "," + strListVal[++j];
                            }
                            else
                            {
                                ReadMeasData.Instance.MinTimeStr[index] = strListVal[j];
                            }
                            j++;
                            ReadMeasData.Instance.ValueMin[index] = strListVal[j++];
                            ReadMeasData.Instance.MinFuncStr[index] = strListVal[j++];
                        }
                    }
                    streamReader.Close();
                    stream.Close();

                    //CH情報がないファイルは確実に読み込めないため案内する
                    if (ReadMeasData.Instance.ChList.Count == 0)
                    {
                        if (progress != null)
                        {
                            progress.Close();
                            progress.Dispose() ;
                            progress = null;
                        }

                        restoreValidMenu();
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheFile")
                            + "( " + objDlg.SafeFileName + " )"
                            + ResourceMng.Instance.resMgr.GetString("IsNotHadChInfoCanNotOpened"),
                            "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    //バージョンが古いと情報無しなのでログファイル読めないと案内
                    if (count != 4)
                    {
                        if (progress != null)
                        {
                            progress.Close();
                            progress.Dispose();
                            progress = null;
                        }

                        restoreValidMenu();
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheFile")
                            + "( " + objDlg.SafeFileName + " )"
                            + ResourceMng.Instance.resMgr.GetString("IsNotHadChAddedInfoCanNotOpened"),
                            "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The second pass reopens the file from the start.
                    stream = objDlg.OpenFile();
                    streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));

                    string appendedData = null;
                    int prog = 0;
                    int dataCount = 0;
                    int appendCount = 0;
                    int lineCount = 0;

                    // Data lines, those without a header prefix, go to the graph while lineCount
                    // is below dataNum, so the summary lines after the data are not drawn.
                    while ((strLine = streamReader.ReadLine()) != null)
                    {
                        //測定データ情報はリスト化へ
                        if (!(strLine.IndexOf("No:") == 0 || strLine.IndexOf("CH,") == 0 || strLine.IndexOf("Model:") == 0
                                || strLine.IndexOf("Max:") == 0 || strLine.IndexOf("Min:") == 0)) 
                        {
                            if (dataNum > lineCount)
                            {
                                FormsInfo.Instance.GraphForm.loadFileData(strLine);
                            }
                        }

                        bool appendflag = false;
                        if (fileLinesNum > 200)
                        {
                            //最後から3000行はリストに記載（過負荷を含めるため）
                            if ((fileLinesNum - lineCount) <= 3000)
                            {
                                appendflag = true;
                            }
                        }
                        else
                        {
                            appendflag = true;
                        }

                        //display
                        lineCount++;

                        if (appendflag)
                        {
                            if (appendCount == 0)
                            {
                                appendCount = lineCount;
                            }
                            dataCount++;
                            appendedData += strLine + "\r\n";
                            if (dataCount % 1000 == 0)
                            {
                                FormsInfo.Instance.DataListForm.addText(appendedData);
                                appendedData = null;
                            }
                        }

                        //プログレスバー表示
                        if (progress != null)
                        {
                            // Progress is lineCount scaled to the bar's maximum against dataNum.
                            // It is updated only when it changes and stays within the maximum.
                            // DoEvents keeps the window responsive during the loop.
                            int iProgress = lineCount * progress.ProgressMaxValue / dataNum;
                            if (prog != iProgress)
                            {
                                if (iProgress <= progress.ProgressMaxValue)
                                {
                                    prog = iProgress;
                                    progress.changeValue(iProgress);
                                }
                            }
                        }
                        Application.DoEvents();
                    }

                    // Files of 90000 lines or more pass their data line count to the graph.
                    if (lineCount >= 90000)
                    {
                        //最大値取得用
                        FormsInfo.Instance.GraphForm.PointTotalNum = dataNum;
                    }

                    if (appendedData != null)
                    {
                        FormsInfo.Instance.DataListForm.addText(appendedData);
                    }
                    streamReader.Close();
                    stream.Close();

                    {
                        // The state becomes FILE_LOAD, and the data list is given the line count
                        // and the first appended line. Then the graph and information windows show
                        // the loaded data.
                        MeasureState.Instance.State = MeasureState.STATE.FILE_LOAD;
                        FormsInfo.Instance.DataListForm.setInfoByReadFile(lineCount, appendCount);

                        //表示前処理
                        if (progress != null)
                        {
                            progress.setText(ResourceMng.Instance.resMgr.GetString("DrawingGraph"));
                        }

                        FormsInfo.Instance.GraphForm.drawReadGraph();
                        FormsInfo.Instance.InfoDispForm.dispMeasureInfo();
                        if (progress != null)
                        {
                            progress.Close();
                            progress.Dispose();
                            progress = null;
                        }

                    }


                }//end if (stream != null)

                restoreValidMenu();
            }
            catch (Exception eObj)
            {
                // Any failure closes the progress window, shows the message and restores the
                // menus.
                if (progress != null)
                {
                    progress.Close();
                    progress.Dispose();
                    progress = null;
                }
                MessageBox.Show(eObj.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                restoreValidMenu();
            }
            objDlg.Dispose();
        }//public void openFile()

        /// <summary>
        /// toolStripMenuItemAlarm_Click(アラーム設定押下)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemAlarm_Click(object sender, EventArgs e)
        {
            AlarmForm frm = new AlarmForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemAlarm_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemSchedule_Click(スケジュール設定押下)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSchedule_Click(object sender, EventArgs e)
        {
            ScheduleForm frm = new ScheduleForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemSchedule_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItem59_Click（パスワード設定）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem59_Click(object sender, EventArgs e)
        {
            SettingPasswordForm frm = new SettingPasswordForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItem59_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemRestrictUser_Click（操作制限押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemRestrictUser_Click(object sender, EventArgs e)
        {
            // The restriction dialog opens only after the password dialog returns OK.
            PasswordForm frm = new PasswordForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                RestrictUserForm frmTem = new RestrictUserForm();
                frmTem.ShowDialog();
                frmTem.Dispose();
            }
            frm.Dispose();
        }//private void toolStripMenuItemRestrictUser_Click(object sender, EventArgs e)

        /// <summary>
        /// setMenuEnable
        /// </summary>
        /// <param name="file"></param>
        /// <param name="edit"></param>
        /// <param name="disp"></param>
        /// <param name="meas"></param>
        /// <param name="setting"></param>
        public void setMenuEnable(bool file, bool edit,
            bool disp, bool meas, bool setting)
        {
            // Ignored while measuring or waiting for a schedule, so menus disabled by start stay
            // disabled until end.
            if (MeasureState.Instance.State != MeasureState.STATE.MEASURING
                && MeasureState.Instance.State != MeasureState.STATE.SCHEDULE_WAIT)
            {
                fileToolStripMenuItem.Enabled = file;
                editToolStripMenuItem.Enabled = edit;
                windowToolStripMenuItem.Enabled = disp;
                measToolStripMenuItem.Enabled = meas;
                enableSettingMene(setting);
            }
        }//public void setMenuEnable(bool file, bool edit, 

        /// <summary>
        /// toolStripMenuItemChColor_Click（グラフ色設定押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemChColor_Click(object sender, EventArgs e)
        {
            SettingColorForm frm = new SettingColorForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemChColor_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemSaveGraph_Click（グラフ保存）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSaveGraph_Click(object sender, EventArgs e)
        {
            SaveFileDialog objDlg = new SaveFileDialog();

            objDlg.RestoreDirectory = true;
            objDlg.Filter = ResourceMng.Instance.resMgr.GetString("BitmapFileAllFile");

            // The image format follows the chosen file's extension, compared in upper case so
            // ".png" and ".PNG" match. An unknown extension is saved as BMP.
            if (objDlg.ShowDialog() == DialogResult.OK)
            {
                Bitmap image = getGraphImage();
                if (image != null)
                {
                    string fileExtention = Path.GetExtension(objDlg.FileName);
                    fileExtention = fileExtention.ToUpper();
                    System.Drawing.Imaging.ImageFormat imgFmt;
                    switch (fileExtention)
                    {
                        case ".BMP":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".DIB":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".RLE":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                        case ".GIF":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Gif;
                            break;
                        case ".JPEG":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".JPG":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".JPE":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".JFIF":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Jpeg;
                            break;
                        case ".PNG":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Png;
                            break;
                        case ".TIF":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Tiff;
                            break;
                        case ".TIFF":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Tiff;
                            break;
                        case ".ICO":
                            imgFmt = System.Drawing.Imaging.ImageFormat.Icon;
                            break;
                        default:
                            imgFmt = System.Drawing.Imaging.ImageFormat.Bmp;
                            break;
                    }
                    image.Save(objDlg.FileName, imgFmt);
                }
            }
            objDlg.Dispose();
        }//private void toolStripMenuItemSaveGraph_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemOpenGraph_Click（グラフ呼び出し）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOpenGraph_Click(object sender, EventArgs e)
        {
            OpenFileDialog objDlg = new OpenFileDialog();
            objDlg.RestoreDirectory = true;
            objDlg.Filter = ResourceMng.Instance.resMgr.GetString("BitmapFileAllFile");
            if (objDlg.ShowDialog() == DialogResult.OK)
            {
                // The saved image opens in a separate non-modal window.
                ImageForm frm = new ImageForm(objDlg.FileName);
                frm.Show();
            }
            objDlg.Dispose();
        }//private void toolStripMenuItemOpenGraph_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemPreview_Click（印刷プレビュー）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemPreview_Click(object sender, EventArgs e)
        {
            preview();
        }//private void toolStripMenuItemPreview_Click(object sender, EventArgs e)

        private void preview()
        {
            try
            {

                // The graph image is captured into previewImage, which printPage draws.
                // StandardPrintController renders without the printing status dialog.
                this.previewImage = FormsInfo.Instance.MainForm.getGraphImage();
                PrintDocument printDoc = new PrintDocument();
                printDoc.PrintController = new StandardPrintController();
                // Printer settings from the last accepted print dialog are reused when present.
                if (this.printerSetting != null)
                {
                    printDoc.PrinterSettings = this.printerSetting;
                }
                printDoc.PrintPage += printPage;

                System.Windows.Forms.PrintPreviewDialog prevDlg =
                    new PrintPreviewDialog();
                prevDlg.StartPosition = FormStartPosition.CenterScreen;
                prevDlg.SetBounds(0, 0, 400, 600);
                prevDlg.Document = printDoc;
                // The dialog icon is loaded from a file in the working directory. If that fails,
                // the exception is shown like any other preview error.
                prevDlg.Icon = new System.Drawing.Icon(".\\PCLink7.ico");
                prevDlg.ShowDialog();

                //画像を解放
                this.previewImage.Dispose();

                prevDlg.Dispose();
            }
            catch (Exception eObj)
            {
                MessageBox.Show(eObj.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }

        /// <summary>
        /// printPage（印刷プレビューイメージ作成）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printPage(object sender, PrintPageEventArgs e)
        {
            // Draws the graph image at (20, 50). When the image would reach the page edge, it is
            // narrowed to the page width minus 30, so an 850-wide page and a 900-wide image give
            // 820. The height is limited the same way.
            int fromSide = 30;
            int wide = this.previewImage.Width + fromSide >= e.PageBounds.Width ?
                    e.PageBounds.Width - fromSide : this.previewImage.Width;
            int high = this.previewImage.Height + fromSide >= e.PageBounds.Height ?
                    e.PageBounds.Height - fromSide : this.previewImage.Height;

            //印刷文字の表示程度
            int outTitle = 20;
            int outDescription = 50;

            e.Graphics.DrawImage(this.previewImage, outTitle, outDescription, wide, high);

            // The print title is drawn at the top when it is set and enabled. The Y axis text goes
            // under the image, 5 pixels below its bottom edge.
            if (SettingData.Instance.PrintTitle != null
                && SettingData.Instance.PrintTitle.Length > 0
                && SettingData.Instance.BIsPrintTitle)
            {
                e.Graphics.DrawString(SettingData.Instance.PrintTitle,
                    new System.Drawing.Font("ＭＳ Ｐゴシック", 12),
                    System.Drawing.Brushes.Black, 100, 10,
                    new StringFormat());
            }
            if (SettingData.Instance.PrintYStr != null
                && SettingData.Instance.PrintYStr.Length > 0
                && SettingData.Instance.BIsPrintYStr)
            {
                e.Graphics.DrawString(SettingData.Instance.PrintYStr,
                    new System.Drawing.Font("ＭＳ Ｐゴシック", 10),
                    System.Drawing.Brushes.Black, outTitle, high + outDescription + 5,
                    new StringFormat());
            }
            // Everything fits on one page.
            e.HasMorePages = false;
        }//private void printPage(object sender, PrintPageEventArgs e)

        /// <summary>
        /// toolStripMenuItemPrint_Click（印刷）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemPrint_Click(object sender, EventArgs e)
        {
            print();
        }//private void toolStripMenuItemPrint_Click(object sender, EventArgs e)

        private void print()
        {
            try
            {
                // Starts from the last accepted printer settings. On first use it builds fresh
                // ones, set to pages 1 to 1 and one copy. Settings accepted in the dialog are kept
                // for later preview and print.
                PrintDialog prntDlg = new PrintDialog();
                if (this.printerSetting != null)
                {
                    prntDlg.PrinterSettings = this.printerSetting;
                }
                else
                {
                    prntDlg.PrinterSettings = new PrinterSettings();
                }
                this.previewImage = FormsInfo.Instance.MainForm.getGraphImage();
                PrintDocument objPrint = new PrintDocument();
                prntDlg.Document = objPrint;
                objPrint.PrintController = new StandardPrintController();
                if (this.printerSetting != null)
                {
                    prntDlg.Document.PrinterSettings = this.printerSetting;
                    prntDlg.PrinterSettings = this.printerSetting;
                    objPrint.PrintPage += printPage;
                }
                else
                {
                    objPrint.PrintPage += printPage;

                    prntDlg.PrinterSettings.PrintRange = PrintRange.SomePages;
                    prntDlg.PrinterSettings.MaximumPage = 32767;
                    prntDlg.PrinterSettings.MinimumPage = 1;
                    prntDlg.PrinterSettings.FromPage = 1;
                    prntDlg.PrinterSettings.ToPage = 1;

                    prntDlg.PrinterSettings.Copies = (short)1;
                }
                prntDlg.PrintToFile = false;
                if (prntDlg.ShowDialog() == DialogResult.OK)
                {
                    this.printerSetting = prntDlg.PrinterSettings;
                    objPrint.Print();
                }
                prntDlg.Dispose();
            }
            catch (Exception eObj)
            {
                MessageBox.Show(eObj.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

        }
        /// <summary>
        /// toolStripMenuItemSetPrint_Click（印刷設定）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemSetPrint_Click(object sender, EventArgs e)
        {
            PrintForm frm = new PrintForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemSetPrint_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItem24_Click（検索フォーム表示押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem24_Click(object sender, EventArgs e)
        {
            FindForm frm = new FindForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItem24_Click(object sender, EventArgs e)

        /// <summary>
        /// MainForm_KeyDown（操作キー入力）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys go to the data list's find shortcut first, then to the menu shortcuts.
            FormsInfo.Instance.DataListForm.openFindForm(e);
            this.keyProc(e);
        }//private void MainForm_KeyDown(object sender, KeyEventArgs e)

        /// <summary>
        /// keyProc（キー押下時のイベント）
        /// </summary>
        /// <param name="e"></param>
        public void keyProc(KeyEventArgs e)
        {
            // Shortcuts are ignored while measuring. Ctrl+O, S, R and P open, save, preview and
            // print; Ctrl+Q does nothing.
            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING)
            {
                return;
            }
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.O://開く
                        openFile();
                        break;
                    case Keys.S://保存
                        saveFile();
                        break;
                    case Keys.R://印刷プレビュー
                        preview();
                        break;
                    case Keys.P://印刷
                        print();
                        break;
                    case Keys.Q://終了
                        break;
                }
            }
        }//public void keyProc(KeyEventArgs e)

        /// <summary>
        /// toolStripMenuItemDefault_Click（工場出荷時設定ボタン）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemDefault_Click(object sender, EventArgs e)
        {
            // Factory reset needs the password, then a confirmation, then a successful data
            // deletion, in that order.
            PasswordForm frm = new PasswordForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string mes = ResourceMng.Instance.resMgr.GetString("LoadSetupDefaults");
                if (MessageBox.Show(mes, "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    if (MeasureOperate.Instance.delete())
                    {
                        // The detection form will show again on the next device change, as it does
                        // on first start.
                        this.bIsFirstCheckedDevice = true;
                        // Language, window locations and sizes, virtual display locations and
                        // flags, the window frame setting, BM models and graph style are copied
                        // before loadDefault and put back after it. The reset therefore keeps the
                        // language and the screen arrangement.
                        int iGuiImageSize = SettingData.Instance.GuiImageSize;
                        int iLanguage = SettingData.Instance.Language;
                        Point[] preLocation = new Point[4];
                        for (int i = 0; i < preLocation.Length; i++)
                        {
                            preLocation[i] = SettingData.Instance.Locations[i];
                        }
                        Point[] preSizes = new Point[4];
                        for (int i = 0; i < preSizes.LongLength; i++)
                        {
                            preSizes[i] = SettingData.Instance.Sizes[i];
                        }
                        Point[] preVDispLocations = new Point[8];
                        for (int i = 0; i < preVDispLocations.LongLength; i++)
                        {
                            preVDispLocations[i] = SettingData.Instance.VirtualDispLocations[i];
                        }
                        bool[] bIsDispFlgs = new bool[8];
                        for (int i = 0; i < bIsDispFlgs.Length;i++)
                        {
                            bIsDispFlgs[i] = SettingData.Instance.BIsVirtualDispValids[i];
                        }
                        bool bIsWindowFrameTemp = SettingData.Instance.BIsWindowFrame;
                        int[] bmModels = new int[8];
                        for (int i = 0; i < bmModels.Length; i++)
                        {
                            bmModels[i] = SettingData.Instance.BmModel[i];
                        }
                        int graphStyle = SettingData.Instance.GraphStyle;

                        SettingData.Instance.loadDefault();
                        SettingData.Instance.Language = iLanguage;
                        for (int i = 0; i < preLocation.Length; i++)
                        {
                            SettingData.Instance.Locations[i] = preLocation[i];
                        }
                        for (int i = 0; i < preSizes.LongLength; i++)
                        {
                            SettingData.Instance.Sizes[i] = preSizes[i];
                        }
                        for (int i = 0; i < preVDispLocations.LongLength; i++)
                        {
                            SettingData.Instance.VirtualDispLocations[i] = preVDispLocations[i];
                        }
                        SettingData.Instance.BIsWindowFrame = bIsWindowFrameTemp;
                        for (int i = 0; i < bmModels.Length; i++)
                        {
                            SettingData.Instance.BmModel[i] = bmModels[i];
                        }
                        for (int i = 0; i < bIsDispFlgs.Length; i++)
                        {
                            SettingData.Instance.BIsVirtualDispValids[i] = bIsDispFlgs[i];
                        }
                        // Open virtual displays are cleared. The other windows are redrawn with
                        // the start button disabled until devices are checked again.
                        for (int i = 0; i < MeasureData.DATA_NUM; i++)
                        {
                            if (this.virDispFrms[i] != null)
                            {
                                this.virDispFrms[i].clear();
                            }
                        }
                        SettingData.Instance.GraphStyle = graphStyle;

                        FormsInfo.Instance.InfoDispForm.dispInfo();
                        FormsInfo.Instance.GraphForm.updateGuiForDevive(false);
                        FormsInfo.Instance.GraphForm.drawGraphSet(true, true);

                        updateMenuGui();
                        updateUser();

                    }
                }
            }

        }//private void toolStripMenuItemDefault_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemRelative_Click（偏差機能押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemRelative_Click(object sender, EventArgs e)
        {
            RelativeForm frm = new RelativeForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemRelative_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemScaling_Click（スケーリング機能押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemScaling_Click(object sender, EventArgs e)
        {
            ScalingForm frm = new ScalingForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemScaling_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemOption_Click（オプション機能押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemOption_Click(object sender, EventArgs e)
        {
            OptionForm frm = new OptionForm();
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemOption_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemInitialDisp_Click（初期表示に戻すボタン押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemInitialDisp_Click(object sender, EventArgs e)
        {
            // Resetting frmSize makes the next maximize button press maximize rather than restore.
            frmSize = FormSize.Idle;
            changeDefaultSize();


        }//private void toolStripMenuItemInitialDisp_Click(object sender, EventArgs e)


        /// <summary>
        /// MainForm_Activated(アクティブになった場合自動でドロップダウン表示させる)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Activated(object sender, EventArgs e)
        {
            // If the pointer was over a menu header when the window was activated, that header's
            // drop-down opens at once, so one click on an inactive window opens its menu. The
            // stored header is used only once.
            if (currentToolStripItem != null)
            {
                currentToolStripItem.ShowDropDown();
                currentToolStripItem = null;
            }
        }//private void MainForm_Activated(object sender, EventArgs e)

        /// <summary>
        /// The menu header under the pointer, set by each header's MouseEnter and cleared by
        /// MouseLeave or by leaving the menu strip.
        /// </summary>
        private ToolStripMenuItem currentToolStripItem = null;
        /// <summary>
        /// menuStrip1_MouseLeave(メニュー部分を外れたら
        /// ドロップダウンが自動表示される機能を無効にする)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuStrip1_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }//private void menuStrip1_MouseLeave(object sender, EventArgs e)
        /// <summary>
        /// fileToolStripMenuItem_MouseEnter(ファイルにカーソル合わせ、mouseenterイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }//private void fileToolStripMenuItem_MouseEnter(object sender, EventArgs e)

        private void editToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }

        private void editToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }

        /// <summary>
        /// windowToolStripMenuItem_MouseEnter(ウィンドウにカーソル合わせ、mouseenterイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void windowToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }//private void windowToolStripMenuItem_MouseEnter(object sender, EventArgs e)

        /// <summary>
        /// measToolStripMenuItem_MouseEnter(計測にカーソル合わせ、mouseenterイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void measToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }//private void measToolStripMenuItem_MouseEnter(object sender, EventArgs e)

        /// <summary>
        /// settingToolStripMenuItem_MouseEnter(設定にカーソル合わせ、mouseenterイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }//private void settingToolStripMenuItem_MouseEnter(object sender, EventArgs e)

        /// <summary>
        /// helpToolStripMenuItem_MouseEnter(ヘルプにカーソル合わせ、mouseenterイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        {
            currentToolStripItem = (ToolStripMenuItem)sender;
        }//private void helpToolStripMenuItem_MouseEnter(object sender, EventArgs e)
        /// <summary>
        /// fileToolStripMenuItem_MouseLeave(ファイルから外れた時、mouseleaveイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fileToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;

        }//private void fileToolStripMenuItem_MouseLeave(object sender, EventArgs e)

        /// <summary>
        /// windowToolStripMenuItem_MouseLeave(ウィンドウから外れた時、mouseleaveイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void windowToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }//private void windowToolStripMenuItem_MouseLeave(object sender, EventArgs e)

        /// <summary>
        /// measToolStripMenuItem_MouseLeave(計測から外れた時、mouseleaveイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void measToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }//private void measToolStripMenuItem_MouseLeave(object sender, EventArgs e)

        /// <summary>
        /// settingToolStripMenuItem_MouseLeave(設定から外れた時、mouseleaveイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }//private void settingToolStripMenuItem_MouseLeave(object sender, EventArgs e)

        /// <summary>
        /// helpToolStripMenuItem_MouseLeave(ヘルプから外れた時、mouseleaveイベント発生時）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpToolStripMenuItem_MouseLeave(object sender, EventArgs e)
        {
            currentToolStripItem = null;
        }//private void helpToolStripMenuItem_MouseLeave(object sender, EventArgs e)



        /// <summary>
        /// toolStripMenuItemAccessories_Click（アクセサリ設定押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemAccessories_Click(object sender, EventArgs e)
        {
            AccessoryForm frm = new AccessoryForm(false);
            frm.ShowDialog();
            frm.Dispose();
        }//private void toolStripMenuItemAccessories_Click(object sender, EventArgs e)

        /// <summary>
        /// toolStripMenuItemWeb_Click（SANWAのWebページを開く）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemWeb_Click(object sender, EventArgs e)
        {
            dispWebsite();
        }//private void toolStripMenuItemWeb_Click(object sender, EventArgs e)

        public void dispWebsite()
        {
            // Opens a web page through the shell, using a different address when the language
            // setting is Chinese.
            if (SettingData.Instance.Language != (int)SettingData.eLanguage.CHINESE)
            {
                System.Diagnostics.Process.Start("http://www.vendor.example/");
            }
            else
            {
                System.Diagnostics.Process.Start("http://cn.vendor.example/");
            }
        }

        /// <summary>
        /// toolStripMenuItemVersion_Click（バージョン押下）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemVersion_Click(object sender, EventArgs e)
        {
            dispVersion();
        }//private void toolStripMenuItemVersion_Click(object sender, EventArgs e)

        /// <summary>
        /// dispVersion
        /// </summary>
        public void dispVersion()
        {
            // The version window is non-modal.
            VersionForm frm = new VersionForm();
            frm.Show();
        }//public void dispVersion()

        /// <summary>
        /// toolStripMenuItemMaxSize_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemMaxSize_Click(object sender, EventArgs e)
        {
            // Setting Max first makes a later maximize button press restore the normal layout.
            this.frmSize = FormSize.Max;
            resizeMaxWindow();
            mailButtonUpdate();
        }//private void toolStripMenuItemMaxSize_Click(object sender, EventArgs e)

        private void EmailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MeasMailForm measMailForm = new MeasMailForm();
            measMailForm.ShowDialog();
            measMailForm.Dispose();
        }

        /// <summary>
        /// mailButtonUpdate
        /// </summary>
        public void mailButtonUpdate()
        {
            // The mail button shows only when mail transfer is on and TransMailUnit is 2. It is
            // aligned to the right end of the menu strip.
            if (SettingData.Instance.BIsTransMailValid && SettingData.Instance.TransMailUnit == 2)
            {
                this.buttonMail.Visible = true;
                this.buttonMail.Location = new Point(this.menuStrip1.Width - this.buttonMail.Width, this.buttonMail.Location.Y);
            }
            else
            { 
                this.buttonMail.Visible = false;
            }

        }//public void mailButtonUpdate()
        /// <summary>
        /// ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMail_Click(object sender, EventArgs e)
        {
            // A manual mail request is passed on only during measurement or schedule waiting, when
            // the same mail setting holds and a sender exists.
            if (MeasureState.Instance.State == MeasureState.STATE.MEASURING
                || MeasureState.Instance.State == MeasureState.STATE.SCHEDULE_WAIT)
            {
                if (SettingData.Instance.BIsTransMailValid
                    && SettingData.Instance.TransMailUnit == 2
                    && this.sendMailer != null)
                {
                    this.sendMailer.requestMail();
                }
            }
        }//private void buttonMail_Click(object sender, EventArgs e)

        /// <summary>
        /// getMenuHeight
        /// </summary>
        /// <returns></returns>
        public int getMenuHeight()
        {
            // Menu strip height plus the title bar height.
            return this.menuStrip1.Height + SystemInformation.CaptionHeight;
        }//public int getMenuHeight()

        private void toolStripMenuItemHelp_Click(object sender, EventArgs e)
        {
            dispHelp();
        }
        public void dispHelp()
        {
            try
            {
                // Opens the help file for English or Chinese, or the Japanese one for any other
                // language, through the shell. Failures such as a missing file are shown.
                if (SettingData.Instance.Language == (int)SettingData.eLanguage.ENGLISH)
                {
                    System.Diagnostics.Process.Start(".\\Help\\PCLink7Help_US.chm");
                }
                else if (SettingData.Instance.Language == (int)SettingData.eLanguage.CHINESE)
                {
                    System.Diagnostics.Process.Start(".\\Help\\PCLink7Help_Ch.chm");
                }
                else
                {
                    System.Diagnostics.Process.Start(".\\Help\\PCLink7Help.chm");
                }

            }
            catch (Exception eObj)
            {
                MessageBox.Show(eObj.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Once the default menu height is set, the height is capped at it. After startup, each
            // size that is not minimized is saved to the menu entry of Sizes.
            if (ScreenManage.Instance.MainMenuDefaltHeight < this.Height
                && ScreenManage.Instance.MainMenuDefaltHeight != 0)
            {
                this.Height = ScreenManage.Instance.MainMenuDefaltHeight;
            }

            if (this.WindowState != FormWindowState.Minimized
                && !this.bIsStart)
            {
                SettingData.Instance.Sizes[0] = (Point)this.Size;
            }
        }

        public float getOverlapRate()
        {
            // Returns the manage thread's overlap rate unchanged.
            return this.measManageThread.OverlapRate;
        }

        private void toolStripMenuItemImport_Click(object sender, EventArgs e)
        {
            ImportForm frm = new ImportForm();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            //PC7000が存在すると表示
            bool bIsExist1 = false;
            // The import item and its separator show only when some saved slot and some detected
            // device both have the first-case model string of getMeasGetterName.
            foreach (DeviceChInfo devCh in SettingData.Instance.DeviceArray)
            {
                if (devCh.dmmModel == "PC700/710/720M/7000")
                {
                    bIsExist1 = true;
                    break;
                }
            }

            bool bIsExist2 = false;
            foreach (DeviceInfo devInfo in DeviceInfoMng.Instance.UiDevInfo)
            {
                if (devInfo.dmmModel == "PC700/710/720M/7000")
                {
                    bIsExist2 = true;
                    break;
                }
            }

            this.toolStripMenuItemImport.Visible = bIsExist1 && bIsExist2;
            this.toolStripSeparatorAfterImport.Visible = bIsExist1 && bIsExist2;
        }

        public bool BIsImporting
        {
            get
            {
                return this.bIsImporting;
            }
            set
            {
                this.bIsImporting = value;
            }
        }

        #region 仮想液晶

        private void toolStripMenuItemVirtual_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItemVirtual_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem[] menuItems = new ToolStripMenuItem[]
            {
                toolStripMenuItemVirtual1,
                toolStripMenuItemVirtual2,
                toolStripMenuItemVirtual3,
                toolStripMenuItemVirtual4,
                toolStripMenuItemVirtual5,
                toolStripMenuItemVirtual6,
                toolStripMenuItemVirtual7,
                toolStripMenuItemVirtual8
            };

            // All eight channel items start disabled and unchecked. An item is enabled when its
            // channel has an assigned device whose model has a virtual display, and it is checked
            // from the saved flag. When several slots share a channel, the last one decides.
            for (int i = 0; i < MeasureData.DATA_NUM; i++)
            {
                menuItems[i].Enabled = false;
                menuItems[i].Checked = false;
            }
            for (int i = 0; i < MeasureData.DATA_NUM; i++)
            {
                for (int j = 0; j < SettingData.DeviceMax; j++)
                {
                    if (SettingData.Instance.DeviceArray[j].chNumber == i)
                    {
                        menuItems[i].Enabled =
                            (SettingData.Instance.DeviceArray[j].dmmModel == "PC700/710/720M/7000" ||
                            SettingData.Instance.DeviceArray[j].dmmModel == "PC20");
                        menuItems[i].Checked = SettingData.Instance.BIsVirtualDispValids[i];
                    }
                }
            }

            // The window frame check follows the setting.
            this.ToolStripMenuItemWindowFrame.Checked = SettingData.Instance.BIsWindowFrame;
        }


        private void contVirtualDiaplayForm(int ch)
        {
            // With the channel's flag on, a display window is created for the channel's model. The
            // third-case model of getMeasGetterName gets its own window and resets BmModel to 0.
            // Otherwise BmModel picks the 7x0 or the 7000 window, the 7000 window also being the
            // default.
            if (SettingData.Instance.BIsVirtualDispValids[ch])
            {
                int model = 0;
                model = SettingData.Instance.BmModel[ch];

                string devModel = null;
                for (int i = 0;i < SettingData.Instance.DeviceArray.Length;i++)
                {
                    if (SettingData.Instance.DeviceArray[i].chNumber == ch)
                    {
                        devModel = SettingData.Instance.DeviceArray[i].dmmModel;
                        break;
                    }
                }

                if (devModel == "PC20")
                {
                    this.virDispFrms[ch] = new VirtualDisplayPC20Form(ch);
                    SettingData.Instance.BmModel[ch] = 0;
                }
                else if (model == (int)DeviceChInfo.DMM.PC7x0)
                {
                    this.virDispFrms[ch] = new VirtualDisplayPC7x0Form(ch);
                }
                else if (model == (int)DeviceChInfo.DMM.PC7000)
                {
                    this.virDispFrms[ch] = new VirtualDisplayPC7000Form(ch);
                }
                else
                {
                    //Default
                    this.virDispFrms[ch] = new VirtualDisplayPC7000Form(ch);
                }
                //Ownerセット
                this.AddOwnedForm(virDispFrms[ch]);
                // This window owns the display, so the display stays above it and follows it when
                // minimized or closed. The display is then shown.
                this.virDispFrms[ch].Show();
            }
            else
            {
                // With the flag off, an open display is disposed and its entry cleared.
                if (this.virDispFrms[ch] != null &&
                    !this.virDispFrms[ch].IsDisposed)
                {
                    this.virDispFrms[ch].Dispose();
                    this.virDispFrms[ch] = null;
                }
            }
        }

        public void adjustVirtualDisplayWindow()
        {
            ToolStripMenuItem[] menuItems = new ToolStripMenuItem[]
            {
                toolStripMenuItemVirtual1,
                toolStripMenuItemVirtual2,
                toolStripMenuItemVirtual3,
                toolStripMenuItemVirtual4,
                toolStripMenuItemVirtual5,
                toolStripMenuItemVirtual6,
                toolStripMenuItemVirtual7,
                toolStripMenuItemVirtual8
            };

            // Closes displays whose channel lost its device or now holds the second-case model of
            // getMeasGetterName, which has no virtual display. The saved flag and the menu check
            // are cleared too.
            for (int i = 0; i < MeasureData.DATA_NUM; i++)
            {
                if (this.virDispFrms[i] != null)
                {
                    bool bIsFound = false;
                    //もしかしたら設定から消されているかもしれない
                    for (int j = 0; j < SettingData.Instance.DeviceArray.Length; j++)
                    {
                        if (i == SettingData.Instance.DeviceArray[j].chNumber)
                        {
                            bIsFound = true;
                            if (SettingData.Instance.DeviceArray[j].dmmModel == "PC773")
                            {
                                //仮想液晶表示の破棄
                                this.virDispFrms[i].Dispose();
                                this.virDispFrms[i] = null;

                                SettingData.Instance.BIsVirtualDispValids[i] = false;

                                menuItems[i].Checked = false;

                                break;
                            }
                        }
                    }
                    if (!bIsFound)
                    {
                        //仮想液晶表示の破棄
                        this.virDispFrms[i].Dispose();
                        this.virDispFrms[i] = null;

                        SettingData.Instance.BIsVirtualDispValids[i] = false;
                        menuItems[i].Checked = false;
                    }
                }
            }
        }


        /// <summary>
        /// Each CH item inverts its displayed check, which the drop-down set from the saved flag,
        /// then opens or closes that channel's display. The items for channels 2 to 8 do the same
        /// at indexes 1 to 7.
        /// </summary>
        private void toolStripMenuItemVirtual1_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[0] = !toolStripMenuItemVirtual1.Checked;
            contVirtualDiaplayForm(0);
        }

        private void toolStripMenuItemVirtual2_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[1] = !toolStripMenuItemVirtual2.Checked;
            contVirtualDiaplayForm(1);
        }

        private void toolStripMenuItemVirtual3_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[2] = !toolStripMenuItemVirtual3.Checked;
            contVirtualDiaplayForm(2);
        }

        private void toolStripMenuItemVirtual4_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[3] = !toolStripMenuItemVirtual4.Checked;
            contVirtualDiaplayForm(3);
        }

        private void toolStripMenuItemVirtual5_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[4] = !toolStripMenuItemVirtual5.Checked;
            contVirtualDiaplayForm(4);
        }

        private void toolStripMenuItemVirtual6_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[5] = !toolStripMenuItemVirtual6.Checked;
            contVirtualDiaplayForm(5);
        }

        private void toolStripMenuItemVirtual7_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[6] = !toolStripMenuItemVirtual7.Checked;
            contVirtualDiaplayForm(6);
        }

        private void toolStripMenuItemVirtual8_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsVirtualDispValids[7] = !toolStripMenuItemVirtual8.Checked;
            contVirtualDiaplayForm(7);
        }
        private void ToolStripMenuItemWindowFrame_Click(object sender, EventArgs e)
        {
            // The check mark is refreshed from the setting the next time the drop-down opens.
            SettingData.Instance.BIsWindowFrame =
                !this.ToolStripMenuItemWindowFrame.Checked;

        }
        #endregion

        private void procInvalidData(int ch)
        {
            // Called by the manage thread for a channel with invalid data; that channel's alarm is
            // forced off.
            AlarmManage.Instance.stopForce(ch);
        }

        public void delete()
        {
            //アクセサリの手動再生
            for (int i = 0; i < this.bIsAccsessorys.Length; i++)
            {
                // The accessory flags are cleared together with the data, so the next row starts a
                // fresh comparison.
                this.bIsPrevAccsessorys[i] = false;
                this.bIsAccsessorys[i] = false;
            }
        }

        private void MainForm_Move(object sender, EventArgs e)
        {
            // After startup, the menu window's location is saved unless it is minimized.
            if (this.WindowState != FormWindowState.Minimized
                && !this.bIsStart)
            {
                SettingData.Instance.Locations[0] = this.Location;
            }
        }

        private void ToolStripMenuItemChinese_Click(object sender, EventArgs e)
        {
            this.toolStripMenuItemJpn.Checked = false;
            this.toolStripMenuItemUs.Checked = false;
            this.toolStripMenuItemChinese.Checked = true;
            // Language 3 is the value that updateMenuGui maps to Chinese. The rest works like the
            // other language handlers.
            SettingData.Instance.Language = 3;
            SettingData.SaveToXmlFile();
            ResourceMng.Instance.setResourceManager();
            setStrings();
            FormsInfo.Instance.DataListForm.setStrings();
            FormsInfo.Instance.GraphForm.setStrings();
            FormsInfo.Instance.InfoDispForm.setStrings();

            FormsInfo.Instance.GraphForm.updateCursor();

        }

        private void toolStripMenuItemTabletDisp_Click(object sender, EventArgs e)
        {
            //タブレット表示切替(画面サイズ固定：800*600)
            //通常状態に戻す
            this.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.DataListForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.InfoDispForm.WindowState = FormWindowState.Normal;
            FormsInfo.Instance.GraphForm.WindowState = FormWindowState.Normal;

            // Fixed 800 by 600 arrangement: the menu is 800 x 60 at the top, the data list (480 x
            // 140) and the information window (320 x 140) sit side by side below it, and the graph
            // is 800 x 400 starting at y 200.
            this.Width = 800;
            this.Height = 60;
            this.Location = new Point(0,0);

            FormsInfo.Instance.DataListForm.Width = 480;
            FormsInfo.Instance.DataListForm.Height = 140;
            FormsInfo.Instance.DataListForm.Location = new Point(0, 60);

            FormsInfo.Instance.InfoDispForm.Width = 320;
            FormsInfo.Instance.InfoDispForm.Height = 140;
            FormsInfo.Instance.InfoDispForm.Location = new Point(480, 60);

            FormsInfo.Instance.GraphForm.Width = 800;
            FormsInfo.Instance.GraphForm.Height = 400;
            FormsInfo.Instance.GraphForm.Location = new Point(0, 200);

            this.Height = 60;
        }

        #region 外部DllImport
        /// <summary>
        /// Imports a function with no parameters from HidTools.dll.
        /// </summary>
        [DllImport("HidTools.dll")]
        public static extern void msgTest();
        #endregion

    }//public partial class MainForm : Form
}//namespace PCLink7
