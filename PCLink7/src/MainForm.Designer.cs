namespace PCLink7
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemOpenGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorAfterImport = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemSetPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyGraph = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVirtual8 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemWindowFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemInitialDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMaxSize = new System.Windows.Forms.ToolStripMenuItem();
            this.measToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAlarm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSchedule = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemInterval = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExcelDmm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDmm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDataNum = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTimeStamp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStamp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemProgress = new System.Windows.Forms.ToolStripMenuItem();
            this.EmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRestrictUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLang = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemJpn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemChinese = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPassword = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemChColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRelative = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemScaling = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOption = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAccessories = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemDefault = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.buttonMail = new System.Windows.Forms.Button();
            this.toolStripMenuItemTabletDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.measToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(794, 26);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseEnter += new System.EventHandler(this.menuStrip1_MouseEnter);
            this.menuStrip1.MouseLeave += new System.EventHandler(this.menuStrip1_MouseLeave);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Checked = true;
            this.fileToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemSave,
            this.toolStripSeparator5,
            this.toolStripMenuItemOpenGraph,
            this.toolStripMenuItemSaveGraph,
            this.toolStripSeparator6,
            this.toolStripMenuItemImport,
            this.toolStripSeparatorAfterImport,
            this.toolStripMenuItemSetPrint,
            this.toolStripMenuItemPreview,
            this.toolStripMenuItemPrint,
            this.toolStripSeparator2,
            this.toolStripMenuItem21});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            this.fileToolStripMenuItem.MouseEnter += new System.EventHandler(this.fileToolStripMenuItem_MouseEnter);
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemOpen.Text = "開く(&O)    (Ctrl+O)";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.toolStripMenuItemOpen_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemSave.Text = "保存(&S)   (Ctrl+S)";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.toolStripMenuItemSave_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(228, 6);
            // 
            // toolStripMenuItemOpenGraph
            // 
            this.toolStripMenuItemOpenGraph.Name = "toolStripMenuItemOpenGraph";
            this.toolStripMenuItemOpenGraph.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemOpenGraph.Text = "グラフを開く(&G)";
            this.toolStripMenuItemOpenGraph.Click += new System.EventHandler(this.toolStripMenuItemOpenGraph_Click);
            // 
            // toolStripMenuItemSaveGraph
            // 
            this.toolStripMenuItemSaveGraph.Name = "toolStripMenuItemSaveGraph";
            this.toolStripMenuItemSaveGraph.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemSaveGraph.Text = "グラフを保存(&S)";
            this.toolStripMenuItemSaveGraph.Click += new System.EventHandler(this.toolStripMenuItemSaveGraph_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(228, 6);
            // 
            // toolStripMenuItemImport
            // 
            this.toolStripMenuItemImport.Name = "toolStripMenuItemImport";
            this.toolStripMenuItemImport.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemImport.Text = "インポート起動";
            this.toolStripMenuItemImport.Click += new System.EventHandler(this.toolStripMenuItemImport_Click);
            // 
            // toolStripSeparatorAfterImport
            // 
            this.toolStripSeparatorAfterImport.Name = "toolStripSeparatorAfterImport";
            this.toolStripSeparatorAfterImport.Size = new System.Drawing.Size(228, 6);
            this.toolStripSeparatorAfterImport.Visible = false;
            // 
            // toolStripMenuItemSetPrint
            // 
            this.toolStripMenuItemSetPrint.Name = "toolStripMenuItemSetPrint";
            this.toolStripMenuItemSetPrint.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemSetPrint.Text = "印刷文字設定";
            this.toolStripMenuItemSetPrint.Click += new System.EventHandler(this.toolStripMenuItemSetPrint_Click);
            // 
            // toolStripMenuItemPreview
            // 
            this.toolStripMenuItemPreview.Name = "toolStripMenuItemPreview";
            this.toolStripMenuItemPreview.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemPreview.Text = "印刷プレビュー(&R) (Ctrl+R)";
            this.toolStripMenuItemPreview.Click += new System.EventHandler(this.toolStripMenuItemPreview_Click);
            // 
            // toolStripMenuItemPrint
            // 
            this.toolStripMenuItemPrint.Name = "toolStripMenuItemPrint";
            this.toolStripMenuItemPrint.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItemPrint.Text = "印刷(&P)   (Ctrl+P)";
            this.toolStripMenuItemPrint.Click += new System.EventHandler(this.toolStripMenuItemPrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(228, 6);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.Size = new System.Drawing.Size(231, 22);
            this.toolStripMenuItem21.Text = "終了(&X)";
            this.toolStripMenuItem21.Click += new System.EventHandler(this.toolStripMenuItem21_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyGraph,
            this.toolStripMenuItemDelete,
            this.toolStripSeparator7,
            this.toolStripMenuItem24});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.editToolStripMenuItem.Text = "データ(&D)";
            this.editToolStripMenuItem.MouseLeave += new System.EventHandler(this.editToolStripMenuItem_MouseLeave);
            this.editToolStripMenuItem.MouseEnter += new System.EventHandler(this.editToolStripMenuItem_MouseEnter);
            // 
            // toolStripMenuItemCopyGraph
            // 
            this.toolStripMenuItemCopyGraph.Name = "toolStripMenuItemCopyGraph";
            this.toolStripMenuItemCopyGraph.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItemCopyGraph.Text = "グラフのコピー(&C)";
            this.toolStripMenuItemCopyGraph.Click += new System.EventHandler(this.toolStripMenuItemCopyGraph_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItemDelete.Text = "グラフの削除(&D)";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.toolStripMenuItemDelete_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripMenuItem24
            // 
            this.toolStripMenuItem24.Name = "toolStripMenuItem24";
            this.toolStripMenuItem24.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem24.Text = "履歴内の検索(&F)";
            this.toolStripMenuItem24.Click += new System.EventHandler(this.toolStripMenuItem24_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVirtual,
            this.toolStripSeparator8,
            this.toolStripMenuItemInitialDisp,
            this.toolStripMenuItemMaxSize,
            this.toolStripMenuItemTabletDisp});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.windowToolStripMenuItem.Text = "ウィンドウ(&W)";
            this.windowToolStripMenuItem.MouseLeave += new System.EventHandler(this.windowToolStripMenuItem_MouseLeave);
            this.windowToolStripMenuItem.MouseEnter += new System.EventHandler(this.windowToolStripMenuItem_MouseEnter);
            // 
            // toolStripMenuItemVirtual
            // 
            this.toolStripMenuItemVirtual.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemVirtual1,
            this.toolStripMenuItemVirtual2,
            this.toolStripMenuItemVirtual3,
            this.toolStripMenuItemVirtual4,
            this.toolStripMenuItemVirtual5,
            this.toolStripMenuItemVirtual6,
            this.toolStripMenuItemVirtual7,
            this.toolStripMenuItemVirtual8,
            this.ToolStripMenuItemWindowFrame});
            this.toolStripMenuItemVirtual.Name = "toolStripMenuItemVirtual";
            this.toolStripMenuItemVirtual.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemVirtual.Text = "バーチャル";
            this.toolStripMenuItemVirtual.DropDownOpening += new System.EventHandler(this.toolStripMenuItemVirtual_DropDownOpening);
            this.toolStripMenuItemVirtual.Click += new System.EventHandler(this.toolStripMenuItemVirtual_Click);
            // 
            // toolStripMenuItemVirtual1
            // 
            this.toolStripMenuItemVirtual1.AutoSize = false;
            this.toolStripMenuItemVirtual1.Name = "toolStripMenuItemVirtual1";
            this.toolStripMenuItemVirtual1.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual1.Text = "CH1";
            this.toolStripMenuItemVirtual1.Click += new System.EventHandler(this.toolStripMenuItemVirtual1_Click);
            // 
            // toolStripMenuItemVirtual2
            // 
            this.toolStripMenuItemVirtual2.AutoSize = false;
            this.toolStripMenuItemVirtual2.Name = "toolStripMenuItemVirtual2";
            this.toolStripMenuItemVirtual2.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual2.Text = "CH2";
            this.toolStripMenuItemVirtual2.Click += new System.EventHandler(this.toolStripMenuItemVirtual2_Click);
            // 
            // toolStripMenuItemVirtual3
            // 
            this.toolStripMenuItemVirtual3.AutoSize = false;
            this.toolStripMenuItemVirtual3.Name = "toolStripMenuItemVirtual3";
            this.toolStripMenuItemVirtual3.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual3.Text = "CH3";
            this.toolStripMenuItemVirtual3.Click += new System.EventHandler(this.toolStripMenuItemVirtual3_Click);
            // 
            // toolStripMenuItemVirtual4
            // 
            this.toolStripMenuItemVirtual4.AutoSize = false;
            this.toolStripMenuItemVirtual4.Name = "toolStripMenuItemVirtual4";
            this.toolStripMenuItemVirtual4.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual4.Text = "CH4";
            this.toolStripMenuItemVirtual4.Click += new System.EventHandler(this.toolStripMenuItemVirtual4_Click);
            // 
            // toolStripMenuItemVirtual5
            // 
            this.toolStripMenuItemVirtual5.AutoSize = false;
            this.toolStripMenuItemVirtual5.Name = "toolStripMenuItemVirtual5";
            this.toolStripMenuItemVirtual5.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual5.Text = "CH5";
            this.toolStripMenuItemVirtual5.Click += new System.EventHandler(this.toolStripMenuItemVirtual5_Click);
            // 
            // toolStripMenuItemVirtual6
            // 
            this.toolStripMenuItemVirtual6.AutoSize = false;
            this.toolStripMenuItemVirtual6.Name = "toolStripMenuItemVirtual6";
            this.toolStripMenuItemVirtual6.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual6.Text = "CH6";
            this.toolStripMenuItemVirtual6.Click += new System.EventHandler(this.toolStripMenuItemVirtual6_Click);
            // 
            // toolStripMenuItemVirtual7
            // 
            this.toolStripMenuItemVirtual7.AutoSize = false;
            this.toolStripMenuItemVirtual7.Name = "toolStripMenuItemVirtual7";
            this.toolStripMenuItemVirtual7.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual7.Text = "CH7";
            this.toolStripMenuItemVirtual7.Click += new System.EventHandler(this.toolStripMenuItemVirtual7_Click);
            // 
            // toolStripMenuItemVirtual8
            // 
            this.toolStripMenuItemVirtual8.AutoSize = false;
            this.toolStripMenuItemVirtual8.Name = "toolStripMenuItemVirtual8";
            this.toolStripMenuItemVirtual8.Size = new System.Drawing.Size(100, 22);
            this.toolStripMenuItemVirtual8.Text = "CH8";
            this.toolStripMenuItemVirtual8.Click += new System.EventHandler(this.toolStripMenuItemVirtual8_Click);
            // 
            // ToolStripMenuItemWindowFrame
            // 
            this.ToolStripMenuItemWindowFrame.Name = "ToolStripMenuItemWindowFrame";
            this.ToolStripMenuItemWindowFrame.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItemWindowFrame.Text = "ウィンドウ枠";
            this.ToolStripMenuItemWindowFrame.Click += new System.EventHandler(this.ToolStripMenuItemWindowFrame_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(157, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // toolStripMenuItemInitialDisp
            // 
            this.toolStripMenuItemInitialDisp.Name = "toolStripMenuItemInitialDisp";
            this.toolStripMenuItemInitialDisp.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemInitialDisp.Text = "初期表示";
            this.toolStripMenuItemInitialDisp.Click += new System.EventHandler(this.toolStripMenuItemInitialDisp_Click);
            // 
            // toolStripMenuItemMaxSize
            // 
            this.toolStripMenuItemMaxSize.Name = "toolStripMenuItemMaxSize";
            this.toolStripMenuItemMaxSize.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemMaxSize.Text = "最大化";
            this.toolStripMenuItemMaxSize.Click += new System.EventHandler(this.toolStripMenuItemMaxSize_Click);
            // 
            // measToolStripMenuItem
            // 
            this.measToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDevice,
            this.toolStripMenuItemAlarm,
            this.toolStripMenuItemSchedule,
            this.toolStripMenuItemInterval,
            this.toolStripMenuItemExcelDmm,
            this.toolStripMenuItemAddInfo,
            this.toolStripMenuItemTimeStamp,
            this.EmailToolStripMenuItem});
            this.measToolStripMenuItem.Name = "measToolStripMenuItem";
            this.measToolStripMenuItem.Size = new System.Drawing.Size(64, 22);
            this.measToolStripMenuItem.Text = "計測(&M)";
            this.measToolStripMenuItem.MouseLeave += new System.EventHandler(this.measToolStripMenuItem_MouseLeave);
            this.measToolStripMenuItem.MouseEnter += new System.EventHandler(this.measToolStripMenuItem_MouseEnter);
            // 
            // toolStripMenuItemDevice
            // 
            this.toolStripMenuItemDevice.Name = "toolStripMenuItemDevice";
            this.toolStripMenuItemDevice.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemDevice.Text = "デバイス割付";
            this.toolStripMenuItemDevice.Click += new System.EventHandler(this.toolStripMenuItem37_Click);
            // 
            // toolStripMenuItemAlarm
            // 
            this.toolStripMenuItemAlarm.Name = "toolStripMenuItemAlarm";
            this.toolStripMenuItemAlarm.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemAlarm.Text = "アラーム";
            this.toolStripMenuItemAlarm.Click += new System.EventHandler(this.toolStripMenuItemAlarm_Click);
            // 
            // toolStripMenuItemSchedule
            // 
            this.toolStripMenuItemSchedule.Name = "toolStripMenuItemSchedule";
            this.toolStripMenuItemSchedule.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemSchedule.Text = "スケジュール";
            this.toolStripMenuItemSchedule.Click += new System.EventHandler(this.toolStripMenuItemSchedule_Click);
            // 
            // toolStripMenuItemInterval
            // 
            this.toolStripMenuItemInterval.Name = "toolStripMenuItemInterval";
            this.toolStripMenuItemInterval.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemInterval.Text = "計測間隔";
            this.toolStripMenuItemInterval.Click += new System.EventHandler(this.toolStripMenuItem40_Click);
            // 
            // toolStripMenuItemExcelDmm
            // 
            this.toolStripMenuItemExcelDmm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemExcel,
            this.toolStripMenuItemDmm});
            this.toolStripMenuItemExcelDmm.Name = "toolStripMenuItemExcelDmm";
            this.toolStripMenuItemExcelDmm.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemExcelDmm.Text = "Excel指数";
            // 
            // toolStripMenuItemExcel
            // 
            this.toolStripMenuItemExcel.Name = "toolStripMenuItemExcel";
            this.toolStripMenuItemExcel.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItemExcel.Text = "Excel指数";
            this.toolStripMenuItemExcel.Click += new System.EventHandler(this.toolStripMenuItemExcel_Click);
            // 
            // toolStripMenuItemDmm
            // 
            this.toolStripMenuItemDmm.Name = "toolStripMenuItemDmm";
            this.toolStripMenuItemDmm.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItemDmm.Text = "DMM";
            this.toolStripMenuItemDmm.Click += new System.EventHandler(this.toolStripMenuItemDmm_Click);
            // 
            // toolStripMenuItemAddInfo
            // 
            this.toolStripMenuItemAddInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDate,
            this.toolStripMenuItemDataNum,
            this.toolStripMenuItemCh,
            this.toolStripMenuItemMemo});
            this.toolStripMenuItemAddInfo.Name = "toolStripMenuItemAddInfo";
            this.toolStripMenuItemAddInfo.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemAddInfo.Text = "付加情報";
            // 
            // toolStripMenuItemDate
            // 
            this.toolStripMenuItemDate.Name = "toolStripMenuItemDate";
            this.toolStripMenuItemDate.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemDate.Text = "日付";
            this.toolStripMenuItemDate.Click += new System.EventHandler(this.toolStripMenuItemDate_Click);
            // 
            // toolStripMenuItemDataNum
            // 
            this.toolStripMenuItemDataNum.Name = "toolStripMenuItemDataNum";
            this.toolStripMenuItemDataNum.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemDataNum.Text = "データ番号";
            this.toolStripMenuItemDataNum.Click += new System.EventHandler(this.toolStripMenuItemDataNum_Click);
            // 
            // toolStripMenuItemCh
            // 
            this.toolStripMenuItemCh.Name = "toolStripMenuItemCh";
            this.toolStripMenuItemCh.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemCh.Text = "CH";
            this.toolStripMenuItemCh.Click += new System.EventHandler(this.toolStripMenuItemCh_Click);
            // 
            // toolStripMenuItemMemo
            // 
            this.toolStripMenuItemMemo.Name = "toolStripMenuItemMemo";
            this.toolStripMenuItemMemo.Size = new System.Drawing.Size(136, 22);
            this.toolStripMenuItemMemo.Text = "メモ";
            this.toolStripMenuItemMemo.Click += new System.EventHandler(this.toolStripMenuItemMemo_Click);
            // 
            // toolStripMenuItemTimeStamp
            // 
            this.toolStripMenuItemTimeStamp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemStamp,
            this.toolStripMenuItemProgress});
            this.toolStripMenuItemTimeStamp.Name = "toolStripMenuItemTimeStamp";
            this.toolStripMenuItemTimeStamp.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemTimeStamp.Text = "タイムスタンプ";
            // 
            // toolStripMenuItemStamp
            // 
            this.toolStripMenuItemStamp.Name = "toolStripMenuItemStamp";
            this.toolStripMenuItemStamp.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemStamp.Text = "タイムスタンプ";
            this.toolStripMenuItemStamp.Click += new System.EventHandler(this.toolStripMenuItemStamp_Click);
            // 
            // toolStripMenuItemProgress
            // 
            this.toolStripMenuItemProgress.Name = "toolStripMenuItemProgress";
            this.toolStripMenuItemProgress.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemProgress.Text = "経過時間";
            this.toolStripMenuItemProgress.Click += new System.EventHandler(this.toolStripMenuItemProgress_Click);
            // 
            // EmailToolStripMenuItem
            // 
            this.EmailToolStripMenuItem.Name = "EmailToolStripMenuItem";
            this.EmailToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.EmailToolStripMenuItem.Text = "Eメール転送";
            this.EmailToolStripMenuItem.Click += new System.EventHandler(this.EmailToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRestrictUser,
            this.toolStripMenuItemLang,
            this.toolStripMenuItemPassword,
            this.toolStripSeparator10,
            this.toolStripMenuItemChColor,
            this.toolStripMenuItemRelative,
            this.toolStripMenuItemScaling,
            this.toolStripMenuItemOption,
            this.toolStripMenuItemAccessories,
            this.toolStripSeparator12,
            this.toolStripMenuItemDefault});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(62, 22);
            this.settingToolStripMenuItem.Text = "設定(&T)";
            this.settingToolStripMenuItem.MouseLeave += new System.EventHandler(this.settingToolStripMenuItem_MouseLeave);
            this.settingToolStripMenuItem.MouseEnter += new System.EventHandler(this.settingToolStripMenuItem_MouseEnter);
            // 
            // toolStripMenuItemRestrictUser
            // 
            this.toolStripMenuItemRestrictUser.Name = "toolStripMenuItemRestrictUser";
            this.toolStripMenuItemRestrictUser.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemRestrictUser.Text = "操作制限";
            this.toolStripMenuItemRestrictUser.Click += new System.EventHandler(this.toolStripMenuItemRestrictUser_Click);
            // 
            // toolStripMenuItemLang
            // 
            this.toolStripMenuItemLang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemJpn,
            this.toolStripMenuItemUs,
            this.toolStripMenuItemChinese});
            this.toolStripMenuItemLang.Name = "toolStripMenuItemLang";
            this.toolStripMenuItemLang.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemLang.Text = "言語選択";
            // 
            // toolStripMenuItemJpn
            // 
            this.toolStripMenuItemJpn.Checked = true;
            this.toolStripMenuItemJpn.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemJpn.Name = "toolStripMenuItemJpn";
            this.toolStripMenuItemJpn.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItemJpn.Text = "日本語";
            this.toolStripMenuItemJpn.Click += new System.EventHandler(this.toolStripMenuItemJpn_Click);
            // 
            // toolStripMenuItemUs
            // 
            this.toolStripMenuItemUs.Name = "toolStripMenuItemUs";
            this.toolStripMenuItemUs.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItemUs.Text = "英語";
            this.toolStripMenuItemUs.Click += new System.EventHandler(this.toolStripMenuItemUs_Click);
            // 
            // toolStripMenuItemChinese
            // 
            this.toolStripMenuItemChinese.Name = "toolStripMenuItemChinese";
            this.toolStripMenuItemChinese.Size = new System.Drawing.Size(112, 22);
            this.toolStripMenuItemChinese.Text = "中国語";
            this.toolStripMenuItemChinese.Click += new System.EventHandler(this.ToolStripMenuItemChinese_Click);
            // 
            // toolStripMenuItemPassword
            // 
            this.toolStripMenuItemPassword.Name = "toolStripMenuItemPassword";
            this.toolStripMenuItemPassword.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemPassword.Text = "パスワード設定";
            this.toolStripMenuItemPassword.Click += new System.EventHandler(this.toolStripMenuItem59_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItemChColor
            // 
            this.toolStripMenuItemChColor.Name = "toolStripMenuItemChColor";
            this.toolStripMenuItemChColor.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemChColor.Text = "グラフ色設定";
            this.toolStripMenuItemChColor.Click += new System.EventHandler(this.toolStripMenuItemChColor_Click);
            // 
            // toolStripMenuItemRelative
            // 
            this.toolStripMenuItemRelative.Name = "toolStripMenuItemRelative";
            this.toolStripMenuItemRelative.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemRelative.Text = "偏差";
            this.toolStripMenuItemRelative.Click += new System.EventHandler(this.toolStripMenuItemRelative_Click);
            // 
            // toolStripMenuItemScaling
            // 
            this.toolStripMenuItemScaling.Name = "toolStripMenuItemScaling";
            this.toolStripMenuItemScaling.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemScaling.Text = "スケーリング";
            this.toolStripMenuItemScaling.Click += new System.EventHandler(this.toolStripMenuItemScaling_Click);
            // 
            // toolStripMenuItemOption
            // 
            this.toolStripMenuItemOption.Name = "toolStripMenuItemOption";
            this.toolStripMenuItemOption.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemOption.Text = "オプション";
            this.toolStripMenuItemOption.Click += new System.EventHandler(this.toolStripMenuItemOption_Click);
            // 
            // toolStripMenuItemAccessories
            // 
            this.toolStripMenuItemAccessories.Name = "toolStripMenuItemAccessories";
            this.toolStripMenuItemAccessories.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemAccessories.Text = "アクセサリ設定";
            this.toolStripMenuItemAccessories.Click += new System.EventHandler(this.toolStripMenuItemAccessories_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItemDefault
            // 
            this.toolStripMenuItemDefault.Name = "toolStripMenuItemDefault";
            this.toolStripMenuItemDefault.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemDefault.Text = "工場出荷設定";
            this.toolStripMenuItemDefault.Click += new System.EventHandler(this.toolStripMenuItemDefault_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHelp,
            this.toolStripMenuItemVersion,
            this.toolStripMenuItemWeb});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            this.helpToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpToolStripMenuItem_MouseLeave);
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpToolStripMenuItem_MouseEnter);
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItemHelp.Text = "目次";
            this.toolStripMenuItemHelp.Click += new System.EventHandler(this.toolStripMenuItemHelp_Click);
            // 
            // toolStripMenuItemVersion
            // 
            this.toolStripMenuItemVersion.Name = "toolStripMenuItemVersion";
            this.toolStripMenuItemVersion.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItemVersion.Text = "バージョン";
            this.toolStripMenuItemVersion.Click += new System.EventHandler(this.toolStripMenuItemVersion_Click);
            // 
            // toolStripMenuItemWeb
            // 
            this.toolStripMenuItemWeb.Name = "toolStripMenuItemWeb";
            this.toolStripMenuItemWeb.Size = new System.Drawing.Size(150, 22);
            this.toolStripMenuItemWeb.Text = "BRIVOLOR Web";
            this.toolStripMenuItemWeb.Click += new System.EventHandler(this.toolStripMenuItemWeb_Click);
            // 
            // timer
            // 
            this.timer.Interval = 10000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(719, 0);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(75, 23);
            this.buttonMail.TabIndex = 3;
            this.buttonMail.Text = "メール転送";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // toolStripMenuItemTabletDisp
            // 
            this.toolStripMenuItemTabletDisp.Name = "toolStripMenuItemTabletDisp";
            this.toolStripMenuItemTabletDisp.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemTabletDisp.Text = "タブレット表示";
            this.toolStripMenuItemTabletDisp.Click += new System.EventHandler(this.toolStripMenuItemTabletDisp_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 23);
            this.Controls.Add(this.buttonMail);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PCLink";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Move += new System.EventHandler(this.MainForm_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpenGraph;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveGraph;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrint;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPreview;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem21;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyGraph;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem24;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVirtual8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInitialDisp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMaxSize;
        private System.Windows.Forms.ToolStripMenuItem measToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDevice;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAlarm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSchedule;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemInterval;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcelDmm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExcel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDmm;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddInfo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDate;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDataNum;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCh;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMemo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTimeStamp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStamp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemProgress;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRestrictUser;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLang;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemJpn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPassword;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChColor;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRelative;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemScaling;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOption;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAccessories;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDefault;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVersion;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWeb;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAfterImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetPrint;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem EmailToolStripMenuItem;
        private System.Windows.Forms.Button buttonMail;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemWindowFrame;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemChinese;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTabletDisp;
    }
}
