/*
 * Windows Forms window that pulls logged measurement blocks from a connected meter, shows each
 * block as a tab holding a six-column grid, and keeps each page as a comma-separated temporary
 * file through ImportFile. import() checks the import channel, probes the device, then reads data
 * through ImportService under a shared lock while a ProgressForm reports progress. makeImportTable
 * then turns each received block into a grid, formats values with changeImportValue, and writes
 * the same rows plus a Model/Max/Min trailer to that page's temporary file. The Load handler and
 * the open commands go the other way: checkFile validates a file and counts its rows, then
 * setToDatagrid fills a new tab from a fresh reader. Saving copies the temporary files out, and
 * SettingData supplies the channel, text encoding, Excel-or-DMM format and day-display choices
 * that all of these read.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using DMMCommonInfo;

namespace PCLink7
{
    /// <summary>
    /// ImportForm の概要の説明です。
    /// </summary>
    public class ImportForm : System.Windows.Forms.Form
    {

        #region "インポート情報格納クラス定義"
        /// <summary>
        /// Running extreme for one page of an import. value is used only for comparison, while
        /// valStr, func and date hold the grid text that makeSystemInfoForImport writes into the
        /// Max: or Min: trailer line. Fields never set stay null, and a null string concatenates as
        /// empty text.
        /// </summary>
        public class ValueImpInfo
        {
            public double value;
            public String valStr;
            public String func;
            public String date;
        }
        #endregion

        /// <summary>
        /// Grid column count (No., Time, Main, Func, Sub, Func) and also the number of
        /// comma-separated fields in every data row of an import file, so checkFile expects
        /// DATA_COUNT - 1 = 5 commas per row.
        /// </summary>
        const int DATA_COUNT = 6;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cHSelectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton importToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton openAllToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem openAllFilestoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem excelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DMMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accessoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVersion;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWeb;


        /// <summary>
        /// Taken from ImportService.Instance in the constructor rather than created here; its
        /// clear(), BlockCount, Block and RcvDataCount are what import(), makeImportTable and the
        /// open and delete paths work on.
        /// </summary>
        ImportService importService;
        /// <summary>
        /// Static, so one lock object is shared by every ImportForm instance; it wraps the
        /// ImportService reads in import() and the help, version and web calls on the main form.
        /// </summary>
        static readonly object syncObject = new object();

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナ生成コード
        /// <summary>
        /// デザイン サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cHSelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DMMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accessoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAllFilestoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.openAllToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.importToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWeb = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.deleteToolStripMenuItem.Text = "削除(&D)";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(611, 372);
            this.panel1.TabIndex = 5;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(143, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(143, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.saveToolStripMenuItem.Text = "保存(&S)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.importToolStripMenuItem.Text = "インポート(&I)";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // cHSelectToolStripMenuItem
            // 
            this.cHSelectToolStripMenuItem.Name = "cHSelectToolStripMenuItem";
            this.cHSelectToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.cHSelectToolStripMenuItem.Text = "CH選択(&V)";
            this.cHSelectToolStripMenuItem.Click += new System.EventHandler(this.cHSelectToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(143, 6);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cHSelectToolStripMenuItem,
            this.formatToolStripMenuItem,
            this.dayToolStripMenuItem,
            this.accessoryToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.settingToolStripMenuItem.Text = "設定(&T)";
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.excelToolStripMenuItem,
            this.DMMToolStripMenuItem});
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.formatToolStripMenuItem.Text = "フォーマット(&F)";
            // 
            // excelToolStripMenuItem
            // 
            this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
            this.excelToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.excelToolStripMenuItem.Text = "Excel指数";
            this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
            // 
            // DMMToolStripMenuItem
            // 
            this.DMMToolStripMenuItem.Name = "DMMToolStripMenuItem";
            this.DMMToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.DMMToolStripMenuItem.Text = "DMM";
            this.DMMToolStripMenuItem.Click += new System.EventHandler(this.DMMToolStripMenuItem_Click);
            // 
            // dayToolStripMenuItem
            // 
            this.dayToolStripMenuItem.Name = "dayToolStripMenuItem";
            this.dayToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.dayToolStripMenuItem.Text = "日数";
            this.dayToolStripMenuItem.Click += new System.EventHandler(this.dayToolStripMenuItem_Click);
            // 
            // accessoryToolStripMenuItem
            // 
            this.accessoryToolStripMenuItem.Name = "accessoryToolStripMenuItem";
            this.accessoryToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.accessoryToolStripMenuItem.Text = "アクセサリ";
            this.accessoryToolStripMenuItem.Click += new System.EventHandler(this.accessoryToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.openToolStripMenuItem.Text = "開く(&O)";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.saveToolStripButton.Text = "保存";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openAllFilestoolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator6,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator4,
            this.importToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // openAllFilestoolStripMenuItem
            // 
            this.openAllFilestoolStripMenuItem.Name = "openAllFilestoolStripMenuItem";
            this.openAllFilestoolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.openAllFilestoolStripMenuItem.Text = "全ページ開く(&A)";
            this.openAllFilestoolStripMenuItem.Click += new System.EventHandler(this.openAllFilestoolStripMenuItem_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(43, 22);
            this.openToolStripButton.Text = "開く";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.openAllToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.importToolStripButton,
            this.toolStripSeparator2,
            this.deleteToolStripButton,
            this.toolStripSeparator3});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(611, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // openAllToolStripButton
            // 
            this.openAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openAllToolStripButton.Image")));
            this.openAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openAllToolStripButton.Name = "openAllToolStripButton";
            this.openAllToolStripButton.Size = new System.Drawing.Size(85, 22);
            this.openAllToolStripButton.Text = "全ページ開く";
            this.openAllToolStripButton.Click += new System.EventHandler(this.openAllToolStripButton_Click);
            // 
            // importToolStripButton
            // 
            this.importToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("importToolStripButton.Image")));
            this.importToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importToolStripButton.Name = "importToolStripButton";
            this.importToolStripButton.Size = new System.Drawing.Size(71, 22);
            this.importToolStripButton.Text = "インポート";
            this.importToolStripButton.Click += new System.EventHandler(this.importToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(49, 22);
            this.deleteToolStripButton.Text = "削除";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(611, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemHelp,
            this.toolStripMenuItemVersion,
            this.toolStripMenuItemWeb});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // toolStripMenuItemHelp
            // 
            this.toolStripMenuItemHelp.Name = "toolStripMenuItemHelp";
            this.toolStripMenuItemHelp.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemHelp.Text = "目次";
            this.toolStripMenuItemHelp.Click += new System.EventHandler(this.toolStripMenuItemHelp_Click);
            // 
            // toolStripMenuItemVersion
            // 
            this.toolStripMenuItemVersion.Name = "toolStripMenuItemVersion";
            this.toolStripMenuItemVersion.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemVersion.Text = "バージョン";
            this.toolStripMenuItemVersion.Click += new System.EventHandler(this.toolStripMenuItemVersion_Click);
            // 
            // toolStripMenuItemWeb
            // 
            this.toolStripMenuItemWeb.Name = "toolStripMenuItemWeb";
            this.toolStripMenuItemWeb.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemWeb.Text = "BRIVOLOR Web";
            this.toolStripMenuItemWeb.Click += new System.EventHandler(this.toolStripMenuItemWeb_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 421);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ImportForm";
            this.Text = "ImportForm";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportForm_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ImportForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // clear() and the read calls made later act on this shared ImportService object, not
            // on a per-form copy.
            importService = ImportService.Instance;
        }

        /// <summary>
        /// On first show, rebuilds a tab for each temporary page file left by an earlier import or
        /// open, so closing and reopening the window keeps the data.
        /// </summary>
        private void ImportForm_Load(object sender, EventArgs e)
        {
            // The centering below reads FormsInfo's WholeLocation and WholeSize right after this
            // call. Example: WholeLocation (100, 50), WholeSize 1200x800 and a 611x460 form give X
            // = 100 + (1200 - 611) / 2 = 394 and Y = 50 + (800 - 460) / 2 = 220, with integer
            // division.
            FormsInfo.Instance.MainForm.setWholeDisp();

            // 現在のウィンドウの画面の中心位置にくるよう
            this.Location = new Point(
                FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2
            );

            // 文字設定
            setStrings();

            // インポートファイルの作成
            if (ImportFile.Instance.Count > 0)
            {
                // The tab control is created only when ImportFile reports at least one page, so
                // panel1 has no children otherwise; other commands use panel1.HasChildren to
                // decide whether to ask before discarding data.
                TabControl tabCtrl = new TabControl();
                panel1.Controls.Add(tabCtrl);
                tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                for (int page = 0; page < ImportFile.Instance.Count; ++page)
                {
                    // existTemporaryFiles(page) yields the temporary file path for that page or
                    // null; null pages are skipped without adding a tab here.
                    string importFile = ImportFile.Instance.existTemporaryFiles(page);
                    if (importFile != null)
                    {
                        // The temporary file is read with the encoding named in
                        // SettingData.MeasureStringFormat, the same setting the open commands use.
                        StreamReader sr = new StreamReader(importFile, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                        int dataCount;
                        // checkFile reads the reader through to the end while validating and
                        // counting rows, so a fresh reader has to be opened before the grid is
                        // filled.
                        if (checkFile(sr, out dataCount))
                        {
                            sr.Close();
                            // The first reader is closed and a new one opened on the same path so
                            // setToDatagrid starts again from the first data row.
                            sr = new StreamReader(importFile, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                            // Earlier pages without a grid get empty tabs, so this page lands at
                            // index page.
                            while (tabCtrl.TabPages.Count < page)
                            {
                                tabCtrl.TabPages.Add(ResourceMng.Instance.resMgr.GetString("Page") + (tabCtrl.TabPages.Count + 1));
                            }
                            setToDatagrid(page, sr, dataCount, tabCtrl);
                        }
                        // Closes whichever reader is current: the first one when the check failed,
                        // or the reopened one after the grid was filled.
                        sr.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Applies localized text from ResourceMng to the window title, toolbar and menus, then
        /// syncs the format and day check marks from SettingData.
        /// </summary>
        public void setStrings()
        {

            this.Text = ResourceMng.Instance.resMgr.GetString("Import");
            importToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("Import");

            // 各項目に文字設定
            fileToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuFile");
            settingToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuSetting");
            openToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("Open");
            openAllToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("OpenAllPages");
            saveToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("Save");
            importToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("Import");
            deleteToolStripButton.Text = ResourceMng.Instance.resMgr.GetString("Delete");
            openToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuFileOpen");
            openAllFilestoolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuOpenAllFile");
            saveToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuFileSave");
            deleteToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuDeleteGraph");
            importToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuImport");
            exitToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuExit");
            excelToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("Excel");
            DMMToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("DMM");
            dayToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("DayCount");
            cHSelectToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("SelectCHMenu");
            accessoryToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("Accessory");
            // ヘルプ関連
            helpToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("MenuHelp");
            toolStripMenuItemHelp.Text = ResourceMng.Instance.resMgr.GetString("Contents");
            toolStripMenuItemVersion.Text = ResourceMng.Instance.resMgr.GetString("Version");

            ((ToolStripDropDownMenu)this.fileToolStripMenuItem.DropDown).ShowImageMargin = false;

            // アクセサリのContextMenuItem設定.
            DMMToolStripMenuItem.Checked = (SettingData.Instance.ImportDataType == 0);
            // ImportDataType 0 is treated as DMM format and any other value as Excel, so exactly
            // one of the two items is checked.
            excelToolStripMenuItem.Checked = !(SettingData.Instance.ImportDataType == 0);
            // The Format parent item shows the name of whichever format is currently checked.
            formatToolStripMenuItem.Text = DMMToolStripMenuItem.Checked ? DMMToolStripMenuItem.Text : excelToolStripMenuItem.Text;
            // The day check mark mirrors BIsImportDay, which makeImportTable reads when it builds
            // each time string.
            dayToolStripMenuItem.Checked = SettingData.Instance.BIsImportDay;
        }

        // 「インポート」ボタンが押された時の処理
        private void importToolStripButton_Click(object sender, EventArgs e)
        {
            import();
        }

        /// <summary>
        /// Full device import: validates the channel, locates the device handle, checks the meter
        /// answers, asks before discarding shown data, reads all blocks with progress and a suspend
        /// button, then hands whatever arrived to makeImportTable.
        /// </summary>
        private void import()
        {
            // ImportCh must lie in 0..7; the channel and device searches below scan exactly 8
            // entries.
            if (SettingData.Instance.ImportCh < 0 || SettingData.Instance.ImportCh >= 8)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ThereIsNotAnyChForImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // indexPos stays -1 unless a DeviceArray entry has chNumber equal to ImportCh and its
            // serialNumber matches one of the 8 UiDevInfo entries; only the first DeviceArray
            // entry with that channel is considered.
            int i, indexPos = -1;
            for (i = 0; i < 8; i++)
            {
                if (SettingData.Instance.DeviceArray[i].chNumber == SettingData.Instance.ImportCh)
                {
                    for (int j = 0; j < 8; j++)
                    {
                        // The serial number ties the configured channel to the live device entry
                        // whose handle is used for communication.
                        if (SettingData.Instance.DeviceArray[i].serialNumber == DeviceInfoMng.Instance.UiDevInfo[j].serialNumber)
                        {
                            indexPos = j;
                            break;
                        }
                    }
                    // Stops after the first channel match whether or not a serial match was found.
                    break;
                }
            }
            if (indexPos == -1)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NotFoundChForImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // BIsImporting is raised before any device traffic; each later return path clears it
            // again, including the connection failure and the user's cancel.
            FormsInfo.Instance.MainForm.BIsImporting = true;
            // The handle of the matched device is stored on the shared ImportService, which the
            // read calls below use.
            importService.Handle = DeviceInfoMng.Instance.UiDevInfo[indexPos].handle;

            // DMM接続確認
            PC7x0MeasureGetter pM = new PC7x0MeasureGetter();
            // A separate measure getter on the same handle performs a connection probe before the
            // import starts.
            pM.Handle = importService.Handle;
            int ret = (int)Def.Error.NORMAL_TERMINATION;
            ValueInfo valueInfo;
            // Up to two attempts, with a 300 ms pause after each failure; the probe's measured
            // value itself is not used.
            for (i = 0; i < 2; i++)
            {
                if ((ret = pM.getMeasureValue(out valueInfo)) == (int)Def.Error.NORMAL_TERMINATION)
                {
                    break;
                }
                System.Threading.Thread.Sleep(300);
            }
            // ret still holds the last attempt's result, so two failed attempts end the import
            // before any shown data is touched.
            if (ret != (int)Def.Error.NORMAL_TERMINATION)
            {
                FormsInfo.Instance.MainForm.BIsImporting = false;
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("CanNotConnectDMM"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // Asked only after the meter answered, so a failed connection never discards the data
            // on screen.
            if (panel1.HasChildren)
            {
                if (MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheCurrentDataIsDelet"), "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // Clears the tabs and the service's data; the temporary files are removed
                    // later, inside makeImportTable, once a block arrives.
                    panel1.Controls.Clear();
                    importService.clear();
                }
                else
                {
                    FormsInfo.Instance.MainForm.BIsImporting = false;
                    return;
                }
            }


            // Menus and toolbar stay disabled while DoEvents below lets the window process
            // messages, so no other command can start mid-import.
            this.setValidMenu(false);

            ProgressForm progDialog = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingData"));
            progDialog.Show();

            int totalLength = 0;
            int numOfDataCounts = 0;
            bool isInterrupted = false;
            int numOfRead = 0;
            {
                // The first read returns a status code, not a count, despite the variable name; it
                // is compared with NORMAL_TERMINATION below.
                lock (syncObject)
                {
                    numOfRead = importService.getFirstImportData();
                }
            }
            // If the first read fails, the loop is skipped and the failure message below is shown.
            if (numOfRead == (int)Def.Error.NORMAL_TERMINATION)
            {
                int BlockCount = importService.BlockCount;
                totalLength = importService.TotalLength;
                numOfDataCounts++;

                // Progress text counts 24 bytes per read call; after the first call it shows 24
                // against TotalLength.
                progDialog.setText(((numOfDataCounts * 24).ToString()) + ResourceMng.Instance.resMgr.GetString("ByteRead") + totalLength.ToString());
                progDialog.create2ndText(ResourceMng.Instance.resMgr.GetString("Importing"));
                progDialog.setSuspendButton(ResourceMng.Instance.resMgr.GetString("Suspend"));

                bool isEndOfData = false;
                // Runs until ImportService reports the end of data, a read returns a non-normal
                // status, or the user presses Suspend.
                do
                {
                    lock (syncObject)
                    {
                        // Each call is wrapped in the shared lock, the same one the help, version
                        // and web handlers take.
                        numOfRead = importService.getNextImportData(out isEndOfData);
                    }
                    numOfDataCounts++;
                    // Example: after the first read plus 9 more, numOfDataCounts is 10, so 240
                    // bytes are reported as loaded.
                    int loadedDataCounts = numOfDataCounts * 24;

                    progDialog.setText(loadedDataCounts.ToString() + ResourceMng.Instance.resMgr.GetString("ByteRead") + totalLength.ToString());
                    // Example: with a ProgressMaxValue of 100 and a TotalLength of 2400, 240
                    // loaded bytes give 240 * 100 / 2400 = 10. The check below keeps the bar from
                    // being set past its maximum once counted bytes exceed TotalLength.
                    int val = (loadedDataCounts) * progDialog.ProgressMaxValue / totalLength;
                    if (val <= progDialog.ProgressMaxValue)
                    {
                        progDialog.changeValue(val);
                    }
                    // Suspend stops further reads, but the data already received is still shown
                    // below.
                    if (progDialog.BIsSuspended)
                    {
                        isInterrupted = true;
                        break;
                    }
                    else
                    {
                        // Pumps window messages so the progress dialog repaints and its Suspend
                        // button can be clicked between reads.
                        System.Windows.Forms.Application.DoEvents();
                    }

                }
                while (!isEndOfData && numOfRead == (int)Def.Error.NORMAL_TERMINATION);
            }

            // Device communication is over at this point, so the flag is cleared before any
            // message box appears.
            FormsInfo.Instance.MainForm.BIsImporting = false;

            progDialog.Close();
            progDialog.Dispose();

            // RcvDataCount, not the loop status, decides whether a table is built; a suspended or
            // failed read with some data still produces pages.
            int num = importService.RcvDataCount;
            if (isInterrupted)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SuspendedImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (num == 0 || numOfRead != (int)Def.Error.NORMAL_TERMINATION)
            {
                // Shown when nothing arrived or the last read failed; the OK or Cancel choice does
                // not change what follows.
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("FalseImport"), "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            }

            // makeImportTable is passed true so it reports the page and data counts when done.
            if (num != 0)
                makeImportTable(importService, true);

            this.setValidMenu(true);
        }

        /// <summary>
        /// Enables or disables the File and Settings menus, the toolbar buttons and the web item
        /// together; the Help menu and its other items stay usable.
        /// </summary>
        public void setValidMenu(bool bIsEnable)
        {
            this.fileToolStripMenuItem.Enabled = bIsEnable;
            this.settingToolStripMenuItem.Enabled = bIsEnable;
            openToolStripButton.Enabled = bIsEnable;
            openAllToolStripButton.Enabled = bIsEnable;
            saveToolStripButton.Enabled = bIsEnable;
            importToolStripButton.Enabled = bIsEnable;
            deleteToolStripButton.Enabled = bIsEnable;
            toolStripMenuItemWeb.Enabled = bIsEnable;
        }

        // インポートデータのexcel形式とDMM形式への書式設定.
        private void makeImportTable(ImportService import, bool hasMessage)
        {
            // Builds one tab per received block, fills a grid for each block that has data, and
            // mirrors every row to that page's temporary file, replacing all earlier temporary
            // files. A block count of zero leaves the screen and the files untouched.
            int numOfBlock = import.BlockCount;
            if (numOfBlock == 0)
            {
                return;
            }

            // インポートファイルを削除
            ImportFile.Instance.delete(false);

            // Every block gets a tab, even one whose dataCount is 0, so tab index and block index
            // stay equal for the TabPages[page] lookup.
            TabControl tabCtrl = new TabControl();
            panel1.Controls.Add(tabCtrl);
            tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

            int importDataCount = 0; // インポートデータカウント
            int allRcvDataCount = 0; // プログレスバー表示用 受信データ数
            // The total of receivedCount over all blocks sets the progress denominator and the
            // count in the completion message.
            for (int n = 0; n < import.Block.Length; ++n)
            {
                allRcvDataCount += import.Block[n].receivedCount;
            }

            ProgressForm progDialog = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingData"));
            progDialog.Show();


            // Counts rows written across all pages, so the progress bar runs once over the whole
            // import, not per page.
            int numOfWritingData = 0;

            progDialog.setText("0" + ResourceMng.Instance.resMgr.GetString("DataCounts") + allRcvDataCount.ToString());
            progDialog.create2ndText(allRcvDataCount.ToString() + ResourceMng.Instance.resMgr.GetString("WritexxDataCounts"));


            //--- インポート分データグリッドビューを作成
            DataGridView[] dataGridView = new DataGridView[numOfBlock];
            for (int page = 0; page < numOfBlock; ++page)
            {

                // インポートを書き込むファイル
                StreamWriter sw = null;

                tabCtrl.TabPages.Add(ResourceMng.Instance.resMgr.GetString("Page") + (page + 1));
                // A block with dataCount 0 keeps its empty tab, gets no grid and no temporary
                // file.
                if (import.Block[page].dataCount != 0)
                {
                    importDataCount += import.Block[page].dataCount;

                    dataGridView[page] = new DataGridView();
                    tabCtrl.TabPages[page].Controls.Add(dataGridView[page]);
                    dataGridView[page].Dock = System.Windows.Forms.DockStyle.Fill;
                    dataGridView[page].BackgroundColor = Color.White;
                    // Mono paints no text in rows lower than 18 pixels (8.25 pt font).
                    dataGridView[page].RowTemplate.Height = 18;
                    dataGridView[page].RowHeadersVisible = false;
                    dataGridView[page].ColumnHeadersVisible = true;
                    dataGridView[page].AllowUserToAddRows = false;
                    // Rows are allocated from dataCount, while the fill loop below runs over
                    // receivedCount.
                    dataGridView[page].RowCount = import.Block[page].dataCount;
                    dataGridView[page].ColumnCount = DATA_COUNT;
                    dataGridView[page].Columns[0].HeaderText = "No.";
                    dataGridView[page].Columns[1].HeaderText = "Time";
                    dataGridView[page].Columns[2].HeaderText = "Main";
                    dataGridView[page].Columns[3].HeaderText = "Func";
                    dataGridView[page].Columns[4].HeaderText = "Sub";
                    dataGridView[page].Columns[5].HeaderText = "Func";
                    dataGridView[page].Columns[0].Width = 50;
                    dataGridView[page].Columns[1].Width = 100;
                    dataGridView[page].Columns[2].Width = 70;
                    dataGridView[page].Columns[3].Width = 50;
                    dataGridView[page].Columns[4].Width = 70;
                    dataGridView[page].Columns[5].Width = 50;

                    // タイム加算を設定
                    int milSec;
                    int Sec;
                    int Min;
                    int loggingInterval = import.Block[page].loggingInterval;
                    // Only one of milSec, Sec or Min ends up non-zero, which picks the time step
                    // applied after each row.
                    this.setAddedTime(loggingInterval, out milSec, out Sec, out Min);

                    // タイム初期化
                    DateTime dtInit = new DateTime(1, 1, 1, 0, 0, 0, 0);

                    // Times are kept as a DateTime from year 1 and shown as the elapsed span since
                    // dtInit, so the first row always reads zero.
                    DateTime tmpTime = dtInit;
                    TimeSpan NewTime;
                    string valForImportFile = null;
                    ValueImpInfo max = new ValueImpInfo();
                    ValueImpInfo min = new ValueImpInfo();
                    double dbVal = 0;
                    // The first main value that parses as a number seeds both max and min.
                    bool bIsFirstMeasure = true;

                    // ImportFile prepares the page's temporary file before rows are written to it
                    // through writeFirst and writeSecond.
                    ImportFile.Instance.create(page);
                    // インポートデータテーブル作成開始
                    for (int i = 0; i < import.Block[page].receivedCount; ++i)
                    {
                        // Layout is suspended and resumed around each row's cell updates.
                        dataGridView[page].SuspendLayout();
                        dataGridView[page][0, i].Value = (i + 1).ToString();
                        valForImportFile += ((i + 1).ToString());

                        // Time
                        NewTime = tmpTime - dtInit;
                        // Example: interval 1 (100 ms) at the twelfth row gives 1100 ms elapsed,
                        // shown as 00:00:01.100, or 000/00:00:01.100 when days are enabled.
                        string strTime = null;
                        if (SettingData.Instance.BIsImportDay)
                        {
                            strTime = Math.Abs(NewTime.Days).ToString("d3") + "/";
                        }
                        strTime += Math.Abs(NewTime.Hours).ToString("d2");
                        strTime += ":";
                        strTime += Math.Abs(NewTime.Minutes).ToString("d2");
                        strTime += ":";
                        strTime += Math.Abs(NewTime.Seconds).ToString("d2");
                        // Intervals 0 to 2 are the sub-second steps, so only they get a
                        // millisecond part.
                        if (loggingInterval < 3)
                        {
                            strTime += ".";
                            strTime += Math.Abs(NewTime.Milliseconds).ToString("d3");
                        }
                        dataGridView[page][1, i].Value = strTime;
                        valForImportFile += ("," + dataGridView[page][1, i].Value);

                        // Main
                        string val = null;
                        string prefix = null;
                        // Turns the raw main reading into display text and an SI prefix according
                        // to the main function pair and the chosen format.
                        changeImportValue(import.Block[page].mainValue[i],
                                    import.Block[page].mainFunc1,
                                    import.Block[page].mainFunc2,
                                    out val, out prefix);

                        // Func1
                        string funcPrefix = null;
                        // The Func text is the prefix from changeImportValue followed by the
                        // prefixed unit entry for mainFunc1; it stays null when mainFunc1 is Non.
                        if (import.Block[page].mainFunc1 != (int)Def.FUNC1.Non)
                        {
                            funcPrefix = (prefix + FUNC.ArrayWithPrefix[import.Block[page].mainFunc1]);
                        }
                        // Func2
                        string func2 = null;
                        if (import.Block[page].mainFunc2 != (int)Def.FUNC2.Non)
                        {
                            func2 = FUNC.type[import.Block[page].mainFunc2];
                        }

                        // A failed parse leaves chVal at 0 before it is passed on.
                        double chVal = 0;
                        double.TryParse(val, out chVal);

                        int dispRank = 0;
                        int calcCommonRank = 0;
                        // The main form's accessory handling gets the value, unit text and ranks
                        // by ref, together with the import channel and its device number, so val
                        // and funcPrefix may change before they reach the grid.
                        FormsInfo.Instance.MainForm.setAccessory(ref val, ref chVal, ref funcPrefix, ref dispRank, ref calcCommonRank, func2, SettingData.Instance.ImportCh, SettingData.Instance.getDeviceNumber(SettingData.Instance.ImportCh), true);

                        // Excel format rewrites the text through a number pattern from
                        // CommonTools; text that does not parse becomes 0 formatted with that
                        // pattern.
                        if (SettingData.Instance.ImportDataType == 1)
                        {
                            String pattern = CommonTools.Instance.getExcelFormat(val);
                            Double.TryParse(val, out dbVal);
                            val = dbVal.ToString(pattern);
                        }
                        dataGridView[page][2, i].Value = val;
                        dataGridView[page][3, i].Value = (func2 + funcPrefix);
                        valForImportFile += ("," + dataGridView[page][2, i].Value + "," + dataGridView[page][3, i].Value);

                        // データ保護用
                        if (double.TryParse(val, out dbVal))
                        {
                            // Comparisons are strict, so when values tie, the earliest row keeps
                            // the recorded time and text; values that do not parse are left out of
                            // both extremes.
                            if (bIsFirstMeasure)
                            {
                                bIsFirstMeasure = false;
                                max.value = dbVal;
                                max.valStr = val;
                                max.func = (string)dataGridView[page][3, i].Value;
                                max.date = (string)dataGridView[page][1, i].Value;
                                min.value = dbVal;
                                min.valStr = val;
                                min.func = (string)dataGridView[page][3, i].Value;
                                min.date = (string)dataGridView[page][1, i].Value;
                            }
                            else
                            {
                                if (max.value < dbVal)
                                {
                                    max.value = dbVal;
                                    max.valStr = val;
                                    max.func = (string)dataGridView[page][3, i].Value;
                                    max.date = (string)dataGridView[page][1, i].Value;
                                }
                                if (min.value > dbVal)
                                {
                                    min.value = dbVal;
                                    min.valStr = val;
                                    min.func = (string)dataGridView[page][3, i].Value;
                                    min.date = (string)dataGridView[page][1, i].Value;
                                }
                            }

                        }

                        // Sub
                        if (import.Block[page].subFunc1 != (int)Def.FUNC1.Non)
                        {
                            // func2 is reset because it still holds the main function's text from
                            // above.
                            func2 = null;
                            if (import.Block[page].subFunc2 != (int)Def.FUNC2.Non)
                            {

                                func2 = FUNC.type[import.Block[page].subFunc2];
                            }

                            // The sub value is formatted like the main one but skips the accessory
                            // step, and its unit text is assembled directly.
                            changeImportValue(import.Block[page].subValue[i],
                                          import.Block[page].subFunc1,
                                          import.Block[page].subFunc2,
                                          out val, out prefix);
                            if (SettingData.Instance.ImportDataType == 1)
                            {
                                String pattern = CommonTools.Instance.getExcelFormat(val);
                                Double.TryParse(val, out dbVal);
                                val = dbVal.ToString(pattern);
                            }
                            dataGridView[page][4, i].Value = val;
                            // Sub Func column: function type text, prefix from changeImportValue,
                            // then the prefixed unit entry for subFunc1.
                            dataGridView[page][5, i].Value = (func2 + prefix + FUNC.ArrayWithPrefix[import.Block[page].subFunc1]);
                            valForImportFile += ("," + dataGridView[page][4, i].Value + "," + dataGridView[page][5, i].Value);
                        }
                        else
                        {
                            // Two empty fields keep the row at six fields, as checkFile and
                            // setToDatagrid expect, when there is no sub function.
                            valForImportFile += ",,";
                        }

                        // 改行追加
                        valForImportFile += "\r\n";

                        // ログインデータに加算
                        if (milSec != 0)
                        {
                            // The time advances after the row is written, so row n shows (n - 1)
                            // steps; an interval outside 0 to 15 leaves every step at zero and
                            // every row shows zero.
                            tmpTime = tmpTime.AddMilliseconds(milSec);
                        }
                        else if (Sec != 0)
                        {
                            tmpTime = tmpTime.AddSeconds(Sec);
                        }
                        else if (Min != 0)
                        {
                            tmpTime = tmpTime.AddMinutes(Min);
                        }

                        // Counts rows over all pages; the percentage below is taken against
                        // allRcvDataCount.
                        int loadedDataCounts = ++numOfWritingData;

                        // プログレスバーを進ませるピッチ設定
                        progDialog.setText(loadedDataCounts.ToString() + ResourceMng.Instance.resMgr.GetString("DataCounts") + allRcvDataCount.ToString());
                        // Same scaling as in import(): loaded rows times ProgressMaxValue over
                        // total rows, ignored if it would pass the maximum.
                        int val2 = (loadedDataCounts) * progDialog.ProgressMaxValue / allRcvDataCount;
                        if (val2 <= progDialog.ProgressMaxValue)
                        {
                            progDialog.changeValue(val2);
                        }
                        System.Windows.Forms.Application.DoEvents();

                        // Resumes the layout suspended at the start of the row.
                        dataGridView[page].ResumeLayout();

                        //---インポートファイルの作成
                        if (i % 10 == 0)
                        {
                            // Buffered rows are flushed when i is a multiple of 10. Example with
                            // 25 rows: row 1 is written at i = 0, rows 2 to 11 at i = 10, rows 12
                            // to 21 at i = 20, and rows 22 to 25 with the trailer after the loop.
                            if (sw == null)
                            {
                                sw = ImportFile.Instance.writeFirst(page, valForImportFile);    // ファイル作成
                            }
                            else
                            {
                                ImportFile.Instance.writeSecond(page, valForImportFile, sw);    // ファイル上書き
                            }
                            // Emptying the buffer after each flush keeps rows from being written
                            // twice.
                            valForImportFile = null;
                        }
                    }
                    // インポートファイル最終分の書き込み
                    valForImportFile += this.makeSystemInfoForImport(max, min);
                    // A page whose loop never flushed, such as one with no received rows, is
                    // created here with just the trailer.
                    if (sw == null)
                    {
                        sw = ImportFile.Instance.writeFirst(page, valForImportFile);    // ファイル作成
                    }
                    else
                    {
                        ImportFile.Instance.writeSecond(page, valForImportFile, sw);    // ファイル上書き
                    }
                    // The writer is closed once per page, after the trailer is written.
                    sw.Close();
                }
            }

            // インポートファイルの総ページ数
            ImportFile.Instance.Count = numOfBlock;

            progDialog.Close();
            progDialog.Dispose();

            // The completion message uses the total received row count, not the sum of dataCount.
            if (hasMessage)
            {
                MessageBox.Show(numOfBlock.ToString() + ResourceMng.Instance.resMgr.GetString("Page") + " " + allRcvDataCount.ToString() + ResourceMng.Instance.resMgr.GetString("ImoptCompleted"), ResourceMng.Instance.resMgr.GetString("Confirmation"), MessageBoxButtons.OK);
            }
        }

        // 書式設定したImportファイルに付加する最大値と最小値情報、Accessory関連を作成
        public string makeSystemInfoForImport(ImportForm.ValueImpInfo max, ImportForm.ValueImpInfo min)
        {

            // The trailer opens with a line break, which produces the empty line that ends
            // checkFile's data row count when the file is read back.
            string info = "\r\n";
            info += "Model:";
            // ch検索 index
            int index = -1;
            // Uses the first DeviceArray entry whose chNumber equals ImportCh to get the model
            // name.
            for (int i = 0; i < SettingData.Instance.DeviceArray.Length; ++i)
            {
                if (SettingData.Instance.DeviceArray[i].chNumber == SettingData.Instance.ImportCh)
                {
                    index = i;
                    break;
                }
            }
            info += SettingData.Instance.DeviceArray[index].dmmModel;
            info += "\r\n";
            // checkFile accepts a No: line only in exactly this form, and a Model: line only with
            // one of two fixed model strings.
            info += "No:1,Date:0,CH:0,Memo:0";
            info += "\r\n";
            info += "Scaling:";
            // Channels are written 1-based: ImportCh 0 appears as CH,1.
            info += "\r\nCH," + (SettingData.Instance.ImportCh + 1);
            // Example: Max:CH:1,00:00:05.000,12.34,V, which is the time, value text and function
            // text stored in the ValueImpInfo.
            info += ("\r\nMax:CH:" + (SettingData.Instance.ImportCh + 1) + "," + max.date + "," + max.valStr + "," + max.func);
            info += ("\r\nMin:CH:" + (SettingData.Instance.ImportCh + 1) + "," + min.date + "," + min.valStr + "," + min.func);
            return info;
        }

        /// <summary>
        /// Opens the channel selection dialog modally; the dialog is responsible for any change to
        /// the import channel that import() later reads.
        /// </summary>
        private void cHSelectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportSelectChForm importSelecrCh = new ImportSelectChForm();
            importSelecrCh.ShowDialog();
            importSelecrCh.Dispose();
        }

        /// <summary>
        /// Formats one raw reading as text plus an SI prefix; it returns true on every path and
        /// callers ignore the result.
        /// </summary>
        private bool changeImportValue(ImportValue impValue, int func1, int func2, out string value, out string prefix)
        {
            value = "";
            prefix = null;

            // An overload reading returns the status text at once, with no prefix and no sign.
            if ((impValue.attribute & (int)Def.AttributeValue.Over) != 0)
            {
                value = DMM_STATUS.OverLoad;
                return true;
            }

            // The raw integer is padded to at least four digits: 123 becomes "0123".
            value = impValue.value.ToString("D4");
            // The Digit bits of the attribute give the decimal position used by each function
            // branch below.
            int displayRank = impValue.attribute & (int)Def.AttributeValue.Digit;

            // DCV
            if (func1 == (int)Def.FUNC1.DCV &&
                (func2 == (int)Def.FUNC2.Non ||
                 func2 == (int)Def.FUNC2.Max ||
                 func2 == (int)Def.FUNC2.Min))
            {
                // The point goes after displayRank + 1 digits: rank 0 turns "1234" into "1.234",
                // rank 2 into "123.4"; ranks above ImportRank.DCV keep the integer text.
                if (displayRank <= (int)Def.ImportRank.DCV)
                {
                    value = value.Insert(displayRank + 1, ".");
                }
            }
            // DCA , DCB
            else if ((func1 == (int)Def.FUNC1.DCA ||
                      func1 == (int)Def.FUNC1.DCB) &&
                     (func2 == (int)Def.FUNC2.Non ||
                      func2 == (int)Def.FUNC2.Max ||
                      func2 == (int)Def.FUNC2.Min))
            {
                // Two digits precede the point at rank 0: "1234" becomes "12.34".
                if (displayRank <= (int)Def.ImportRank.DCA)
                {
                    value = value.Insert(displayRank + 2, ".");
                }
            }
            // OHM
            else if (func1 == (int)Def.FUNC1.External_Resistance)
            {
                // DMM format moves the point and adds a k or M prefix; Excel format keeps plain
                // units.
                if (SettingData.Instance.ImportDataType == 0)
                {
                    if (displayRank <= (int)Def.ImportRank.Resistance)
                    {
                        value = value.Insert(displayRank + 1, ".");
                    }
                    else if (displayRank <= (int)Def.ImportRank.Resistance + 3)
                    {
                        // For the k range the point position drops by 3 relative to the plain case
                        // (rank - 2 instead of rank + 1).
                        value = value.Insert(displayRank - 2, ".");
                        prefix = "k";
                    }
                    else
                    {
                        // Above the k range the value is shown as one digit, a point, then the
                        // rest, with the M prefix.
                        value = value.Insert(1, ".");
                        prefix = "M";
                    }
                }
                else		// excel
                {
                    // Excel keeps plain ohms: ranks up to ImportRank.Resistance get a point, and
                    // rank ImportRank.Resistance + 1 keeps the integer text unchanged.
                    if (displayRank <= (int)Def.ImportRank.Resistance)
                    {
                        value = value.Insert(displayRank + 1, ".");
                    }
                    else if ((int)Def.ImportRank.Resistance + 2 <= displayRank)
                    {
                        // Appends one zero per rank above ImportRank.Resistance + 1; at
                        // ImportRank.Resistance + 3, "1234" becomes "123400".
                        string zeroStr = null;
                        for (int i = 0; i < displayRank - ((int)Def.ImportRank.Resistance + 1); ++i)
                        {
                            zeroStr += "0";
                        }
                        value += zeroStr;
                    }
                }
            }
            // HFE
            else if (func1 == (int)Def.FUNC1.Capacitance)
            {
                // Two digits precede the point in this branch, as in the DCA branch.
                if (displayRank <= (int)Def.ImportRank.HFE)
                {
                    value = value.Insert(displayRank + 2, ".");
                }
            }
            // ACV
            else if (func1 == (int)Def.FUNC1.ACV)
            {
                if (SettingData.Instance.ImportDataType == 0)
                {
                    if (displayRank <= (int)Def.ImportRank.ACV)
                    {
                        // In the base range the point is fixed after three digits whatever the
                        // rank: "1234" becomes "123.4".
                        value = value.Insert(3, ".");
                    }
                    else if (displayRank <= (int)Def.ImportRank.ACV + 3)
                    {
                        // The k range puts the point after displayRank digits.
                        value = value.Insert(displayRank, ".");
                        prefix = "k";
                    }
                    else
                    {
                        value = value.Insert(displayRank - 3, ".");
                        prefix = "M";
                    }
                }
                else		// Excel
                {
                    // Excel appends zeros instead of prefixes: rank ImportRank.ACV + 3 adds 2
                    // zeros, and rank ImportRank.ACV + 1 keeps the integer text.
                    if (displayRank > (int)Def.ImportRank.ACV + 1)
                    {
                        string zeroStr = null;
                        for (int i = 0; i < displayRank - ((int)Def.ImportRank.ACV + 1); ++i)
                        {
                            zeroStr += "0";
                        }
                        value += zeroStr;
                    }
                    else if (displayRank <= (int)Def.ImportRank.ACV)
                    {
                        value = value.Insert(3, ".");
                    }
                }
            }
            // ACA
            else if (func1 == (int)Def.FUNC1.ACA)
            {
                // The point is fixed after three digits for all ranks up to ImportRank.ACA.
                if (displayRank <= (int)Def.ImportRank.ACA)
                {
                    value = value.Insert(3, ".");
                }
            }
            // Hz
            else if (func1 == (int)Def.FUNC1.Hz)
            {
                if (displayRank <= (int)Def.ImportRank.Frequency)
                {
                    // The point is fixed after two digits for all ranks up to
                    // ImportRank.Frequency.
                    value = value.Insert(2, ".");
                }
            }
            // Period
            else if (func1 == (int)Def.FUNC1.Period)
            {
                // Period readings always get an n, u or m prefix first, chosen by rank; the Excel
                // step below may convert them.
                if (displayRank <= (int)Def.ImportRank.Period)
                {
                    value = value.Insert(displayRank + 2, ".");
                    prefix = "n";
                }
                else if (displayRank <= (int)Def.ImportRank.Period + 3)
                {
                    // In the u range the point sits after displayRank - 1 digits.
                    value = value.Insert(displayRank - 1, ".");
                    prefix = "u";
                }
                else
                {
                    value = value.Insert(displayRank - 4, ".");
                    prefix = "m";
                }

                // Excel
                if (SettingData.Instance.ImportDataType == 1)
                {
                    double val;
                    // For Excel the prefixed text becomes plain seconds: "12.34" with u becomes
                    // 12.34 / 1000000, written by double.ToString as "1.234E-05", and the prefix
                    // is cleared. Text that does not parse keeps its prefix.
                    if (Double.TryParse(value, out val))
                    {
                        switch (prefix)
                        {
                            case "n":	// 1E-09 nano
                                val /= 1000000000;
                                break;
                            case "u":	// 1E-06 micro
                                val /= 1000000;
                                break;
                            case "m":	// 1E-03 milli
                                val /= 1000;
                                break;
                            default:
                                break;
                        }
                        value = val.ToString();
                        prefix = null;
                    }
                }
            }
            // dBuV
            else if (func1 == (int)Def.FUNC1.dBuV)
            {
                // Only rank 0 gets a point, after the first digit; other ranks keep the integer
                // text.
                if (displayRank == 0)
                {
                    value = value.Insert(1, ".");
                }
            }
            // dBm
            else if (func1 == (int)Def.FUNC1.dBm)
            {
                if (displayRank <= (int)Def.ImportRank.dB)
                {
                    // The point goes after displayRank + 1 digits, as for DCV.
                    value = value.Insert(displayRank + 1, ".");
                }
            }
            // dBV
            else if (func1 == (int)Def.FUNC1.dBV)
            {
                if (displayRank <= (int)Def.ImportRank.dB)
                {
                    // The point goes after displayRank + 3 digits.
                    value = value.Insert(displayRank + 3, ".");
                }
            }

            // 符号
            if ((impValue.attribute & (int)Def.AttributeValue.Signed) != 0)
            {
                // The sign is added last, so it comes before any inserted point or appended zeros:
                // "-1.234".
                value = value.Insert(0, "-");
            }
            return true;
        }

        #region "関数"
        /// <summary>
        /// 時刻加算量を設定
        /// </summary>
        private bool setAddedTime(int interval, out int millsec, out int sec, out int min)
        {
            // Maps a logging interval index 0 to 15 to a time step that makeImportTable adds per
            // row; any other index leaves all three outputs at 0 and returns false.
            millsec = 0;
            sec = 0;
            min = 0;
            bool b = true;
            switch (interval)
            {
                case 0: // 50mS
                    millsec = 50;
                    break;
                case 1: // 100mS
                    millsec = 100;
                    break;
                case 2: // 500mS
                    millsec = 500;
                    break;
                case 3: // 1秒
                    sec = 1;
                    break;
                case 4: // 2秒
                    sec = 2;
                    break;
                case 5: // 3秒
                    sec = 3;
                    break;
                case 6: // 4秒
                    sec = 4;
                    break;
                case 7: // 5秒
                    sec = 5;
                    break;
                case 8: // 10秒
                    sec = 10;
                    break;
                case 9: // 15秒
                    sec = 15;
                    break;
                case 10: // 30秒
                    sec = 30;
                    break;
                case 11: // 1分
                    min = 1;
                    break;
                case 12: // 2分
                    min = 2;
                    break;
                case 13: // 3分
                    min = 3;
                    break;
                case 14: // 5分
                    min = 5;
                    break;
                case 15: // 10分
                    min = 10;
                    break;
                default:
                    // The caller ignores the false result; it relies only on all three steps being
                    // zero.
                    b = false;
                    break;
            }
            return b;
        }

        #endregion

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            delete();
        }

        /// <summary>
        /// Discards what is shown, after confirmation, together with the service data and the
        /// temporary files.
        /// </summary>
        private void delete()
        {
            // With nothing shown, nothing is asked or deleted.
            if (!panel1.HasChildren)
                return;

            if (MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheCurrentDataIsDelet"), "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                panel1.Controls.Clear();
                importService.clear();
                // Temporary files go too, so the Load handler and saveFile find no pages
                // afterward.
                ImportFile.Instance.delete(false);
            }
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFile();
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            saveFile();
        }

        /// <summary>
        /// Copies the current temporary page files to a name the user picks; ImportFile.copy
        /// decides how multiple pages are named.
        /// </summary>
        private void saveFile()
        {
            // Without temporary files, saving is refused before the dialog opens.
            if (!ImportFile.Instance.existTemporaryFiles())
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NoSavingData"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.RestoreDirectory = true;
            dlgSave.Filter = ResourceMng.Instance.resMgr.GetString("ImportFilesAllFiles");
            // The wait cursor covers the dialog and the copy; any exception is shown as a message
            // and the cursor is restored after the catch.
            this.Cursor = Cursors.WaitCursor;
            try
            {

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // Nothing is copied when the dialog is cancelled.
                    ImportFile.Instance.copy(dlgSave.FileName);
                }

            }
            catch (Exception er)
            {
                MessageBox.Show(er.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            this.Cursor = Cursors.Default;

            dlgSave.Dispose();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            openFile();
        }

        /// <summary>
        /// Loads one import file into a single tab, then makes it the only temporary page.
        /// </summary>
        private void openFile()
        {
            if (panel1.HasChildren)
            {
                if (MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheCurrentDataIsDelet"), "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    panel1.Controls.Clear();
                    importService.clear();
                }
                else
                {
                    // Cancelling keeps the shown data and lowers the import flag before returning.
                    FormsInfo.Instance.MainForm.BIsImporting = false;
                    return;
                }
            }

            OpenFileDialog dlgOpen = new OpenFileDialog();
            dlgOpen.RestoreDirectory = true;
            dlgOpen.Filter = ResourceMng.Instance.resMgr.GetString("ImportFilesAllFiles");

            if (dlgOpen.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The chosen file is opened twice: once for checkFile, which reads to the end,
                    // and again for setToDatagrid.
                    Stream strm = dlgOpen.OpenFile();
                    if (strm != null)
                    {
                        StreamReader sr = new StreamReader(strm, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                        int dataCount;
                        if (checkFile(sr, out dataCount))
                        {
                            sr.Close();
                            strm.Close();
                            strm = dlgOpen.OpenFile();
                            sr = new StreamReader(strm, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                            // A single opened file is always shown as page 0, the first tab.
                            int page = 0;
                            TabControl tabCtrl = new TabControl();
                            panel1.Controls.Add(tabCtrl);
                            tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                            setToDatagrid(page, sr, dataCount, tabCtrl);
                            sr.Close();
                            strm.Close();

                            // 読み込んだCSVを一時ファイルに引き渡す
                            ImportFile.Instance.delete(false);
                            // Temporary files are replaced only after the file passed the check
                            // and was shown; a failed check leaves the old temporary files.
                            ImportFile.Instance.copyToTemp(page, dlgOpen.FileName);
                            ImportFile.Instance.Count = 1;
                        }
                        else
                        {
                            sr.Close();
                            strm.Close();
                        }
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }

            dlgOpen.Dispose();
        }

        private void openAllToolStripButton_Click(object sender, EventArgs e)
        {
            openAllFiles();
        }

        // 全ページ開く
        private void openAllFiles()
        {
            // Loads a numbered series of files as pages: from the chosen file it derives a base
            // name and reads base1.ext, base2.ext and so on until a file is missing or fails the
            // check.
            if (panel1.HasChildren)
            {
                if (MessageBox.Show(ResourceMng.Instance.resMgr.GetString("TheCurrentDataIsDelet"), "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    panel1.Controls.Clear();
                    importService.clear();
                }
                else
                {
                    FormsInfo.Instance.MainForm.BIsImporting = false;
                    return;
                }
            }

            // 現在の一時ファイルが邪魔なので一旦全て削除してから読み込む
            ImportFile.Instance.delete(false);

            // Existing temporary files were removed just above, so cancelling this dialog leaves
            // none.
            OpenFileDialog dlgOpenAll = new OpenFileDialog();
            dlgOpenAll.RestoreDirectory = true;
            dlgOpenAll.Title = ResourceMng.Instance.resMgr.GetString("OpenAllFiles"); ;
            dlgOpenAll.Filter = ResourceMng.Instance.resMgr.GetString("ImportFilesAllFiles");
            if (dlgOpenAll.ShowDialog() == DialogResult.OK)
            {
                string fileName = dlgOpenAll.FileName;
                string extention = null;
                try
                {
                    Stream strm = dlgOpenAll.OpenFile();
                    if (strm != null)
                    {
                        // 拡張子を取り除く
                        string[] tempArray = fileName.Split('.');
                        // The extension is the text after the last dot of the chosen path.
                        extention = tempArray[tempArray.Length - 1];
                        if (extention != null)
                        {
                            // Removes the extension, its dot and one more character, taken to be
                            // the page number. Example: C:\logs\dmm1.csv loses 3 + 2 = 5
                            // characters, leaving C:\logs\dmm, so pages are read from dmm1.csv,
                            // dmm2.csv and so on.
                            fileName = fileName.Substring(0, fileName.Length - (extention.Length + 2));
                        }
                        else
                        {
                            fileName = fileName.Substring(0, fileName.Length - 1);
                        }
                        strm.Close();
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                TabControl tabCtrl = new TabControl();
                panel1.Controls.Add(tabCtrl);
                tabCtrl.Dock = System.Windows.Forms.DockStyle.Fill;

                int page = 0;
                while (true)
                {
                    string readFileName;
                    // Pages are numbered from 1 in file names but from 0 as tab and temporary page
                    // indexes.
                    readFileName = (extention != null) ? (fileName + (page + 1) + "." + extention) : (fileName + (page + 1));

                    if (System.IO.File.Exists(readFileName))
                    {
                        if (readFileName != null)
                        {
                            StreamReader sr = new StreamReader(readFileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                            int dataCount;
                            // Each page file is checked, then reopened for the grid, since
                            // checkFile reads to the end; a valid page is also copied to the
                            // temporary page of the same index.
                            if (checkFile(sr, out dataCount))
                            {
                                sr.Close();
                                sr = new StreamReader(readFileName, Encoding.GetEncoding(SettingData.Instance.MeasureStringFormat));
                                setToDatagrid(page, sr, dataCount, tabCtrl);

                                // 読み込んだCSVを一時ファイルに引き渡す
                                ImportFile.Instance.copyToTemp(page, readFileName);
                                sr.Close();
                            }
                            else
                            {
                                // A file that fails the check ends the series; checkFile has
                                // already shown the format message.
                                sr.Close();
                                break;
                            }
                        }
                    }
                    else
                    {
                        // ページが1ページ目の場合にエラーメッセージを表示
                        if (page == 0)
                        {
                            MessageBox.Show(readFileName + ResourceMng.Instance.resMgr.GetString("IsNotFound"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // A missing file ends the series; only a missing first page is reported to
                        // the user.
                        break;
                    }
                    page++;
                }

                // page now equals the number of pages loaded, because pages stop at the first gap.
                ImportFile.Instance.Count = page;

                // With no page loaded, the empty tab control is removed so panel1 has no children.
                if (page <= 0)
                {
                    panel1.Controls.Clear();
                    importService.clear();
                }
            }

            dlgOpenAll.Dispose();
        }

        /// <summary>
        /// Adds tab number page + 1 and fills its grid with up to dataCount rows from sr. The tab
        /// control must already hold exactly page tabs, because the new tab is reached as
        /// TabPages[page].
        /// </summary>
        private void setToDatagrid(int page, System.IO.StreamReader sr, int dataCount, TabControl tabCtrl)
        {
            // モデル削除
            this.setValidMenu(false);

            // The array is sized page + 1 only so the new grid can be stored at index page; no
            // other slot is used.
            DataGridView[] dataGridView = new DataGridView[page + 1];

            // ページ作成
            tabCtrl.TabPages.Add(ResourceMng.Instance.resMgr.GetString("Page") + (page + 1));
            dataGridView[page] = new DataGridView();
            tabCtrl.TabPages[page].Controls.Add(dataGridView[page]);
            dataGridView[page].Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView[page].BackgroundColor = Color.White;

            // 行初期設定
            dataGridView[page].RowTemplate.Height = 18;
            dataGridView[page].RowHeadersVisible = false;

            // 列初期設定
            dataGridView[page].ColumnHeadersVisible = true;

            // 行数を決める
            dataGridView[page].AllowUserToAddRows = false;
            // dataCount comes from checkFile and covers only the data rows, not the trailer.
            dataGridView[page].RowCount = dataCount;

            // 列数を決める
            dataGridView[page].ColumnCount = DATA_COUNT;

            // 各列にタイトルを付加
            dataGridView[page].Columns[0].HeaderText = "No.";
            dataGridView[page].Columns[1].HeaderText = "Time";
            dataGridView[page].Columns[2].HeaderText = "Main";
            dataGridView[page].Columns[3].HeaderText = "Func";
            dataGridView[page].Columns[4].HeaderText = "Sub";
            dataGridView[page].Columns[5].HeaderText = "Func";


            // 列幅調整
            dataGridView[page].Columns[0].Width = 50;
            dataGridView[page].Columns[1].Width = 100;
            // The Main, Sub and Func columns are 50 pixels here, narrower than the 70 pixels used
            // in freshly imported grids.
            dataGridView[page].Columns[2].Width = 50;
            dataGridView[page].Columns[3].Width = 50;
            dataGridView[page].Columns[4].Width = 50;
            dataGridView[page].Columns[5].Width = 50;


            string line;		// ファイルから1行分読み込むための一時変数
            string[] dataArray;



            // 読み込んだデータを挿入
            int debug = 0;
            // Reading stops after dataCount lines, so the trailer written by
            // makeSystemInfoForImport is never read into the grid.
            while (debug < dataCount && (line = sr.ReadLine()) != null)
            {
                dataArray = line.Split(',');
                // A line without exactly six fields leaves its row empty but still uses up a row
                // index.
                if (dataArray.Length == DATA_COUNT)
                {
                    for (int j = 0; j < dataArray.Length; j++)
                    {
                        dataGridView[page][j, debug].Value = dataArray[j];
                    }
                }
                debug++;
            }

            // モデル追加
            setValidMenu(true);
        }

        /// <summary>
        /// Validates an import file and counts its data rows; it reads sr to the end, so callers
        /// reopen the file afterward. It shows the format message itself when it returns false.
        /// </summary>
        private bool checkFile(System.IO.StreamReader sr, out int dataCount)
        {
            int fileRow = 0;
            dataCount = 0;
            string line;

            // ファイルの1行目が正常かをチェック       
            line = sr.ReadLine();
            // データ数は数を数える
            dataCount++;


            // The first line must have exactly 5 commas, for example 1,00:00:00,1.234,V,, so it is
            // counted as the first data row.
            int commaCount = 0;
            for (int i = 0; line != null && i < line.Length; i++)
            {
                if (line[i] == ',')
                {
                    commaCount++;
                }
            }
            // A null first line, meaning an empty file, has zero commas and fails here.
            if (commaCount != DATA_COUNT - 1)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ThisIsntDataFormatOfImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Counts further data rows until the empty line that starts the trailer, the end of
            // the file, or a line beginning with two commas.
            while ((line = sr.ReadLine()) != null)
            {
                fileRow++;
                if (line == "\r\n")
                {
                    break;
                }
                // ReadLine strips line endings, so the empty line produced by the trailer's
                // leading break arrives here as an empty string.
                if (line.Length == 0)
                {
                    break;
                }
                // A line starting with ",," and longer than two characters also ends the data
                // rows.
                if (line.Length > 2 && line[0] == ',' && line[1] == ',')
                {	// データに,,とあったら
                    break;
                }
                // データ数は数を数える
                dataCount++;

            }
            // After the data rows, the trailer is scanned for the Model: and No: lines until both
            // have been seen or the file ends.
            bool isModel = false;
            bool isScale = false;
            while ((line = sr.ReadLine()) != null)
            {
                // Both flags are checked before the next line is processed, so the scan stops on
                // the line after the second header.
                if (isModel == true && isScale == true)
                {
                    break;
                }

                fileRow++;
                if (line.IndexOf("Model:") == 0)
                {
                    // The text after "Model:" must be one of two fixed model strings, as written
                    // by makeSystemInfoForImport.
                    string model = line.Substring(6, line.Length - 6);
                    if (model != "PC700/710/720M/7000" && model != "PC700/710/720M")
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ThisIsntDataFormatOfImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    isModel = true;
                }
                else if (line.IndexOf("No:") == 0)
                {
                    // The No: line must match the fixed line that makeSystemInfoForImport writes,
                    // character for character.
                    if (line != "No:1,Date:0,CH:0,Memo:0")
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ThisIsntDataFormatOfImport"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    isScale = true;
                }
            }

            // Reaching the end without Model: or No: lines still returns true; only a present line
            // with wrong content fails.
            return true;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFile();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delete();
        }

        private void importToolStripMenuItem_Click(object sender, EventArgs e)
        {
            import();
        }

        /// <summary>
        /// Closes the window and releases it.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        private void openAllFilestoolStripMenuItem_Click(object sender, EventArgs e)
        {
            openAllFiles();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these shortcuts reach the form even when a
        /// grid has focus: Ctrl+O opens one file, Ctrl+S saves, Ctrl+A opens all pages.
        /// </summary>
        private void ImportForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.O:
                        openFile();
                        break;
                    case Keys.S:
                        saveFile();
                        break;
                    case Keys.A:
                        openAllFiles();
                        break;
                }
            }
        }

        /// <summary>
        /// Excel and DMM stay opposite: clicking either flips both, so clicking a checked item
        /// switches to the other format. The choice affects only data formatted later.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            excelToolStripMenuItem.Checked = !excelToolStripMenuItem.Checked;
            DMMToolStripMenuItem.Checked = !excelToolStripMenuItem.Checked;
            SettingData.Instance.ImportDataType = (DMMToolStripMenuItem.Checked ? 0 : 1);
            formatToolStripMenuItem.Text = (DMMToolStripMenuItem.Checked ? DMMToolStripMenuItem.Text : excelToolStripMenuItem.Text);
        }

        /// <summary>
        /// Mirror of the Excel handler with the roles swapped; both end with ImportDataType 0 for
        /// DMM and 1 for Excel.
        /// </summary>
        private void DMMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DMMToolStripMenuItem.Checked = !DMMToolStripMenuItem.Checked;
            excelToolStripMenuItem.Checked = !DMMToolStripMenuItem.Checked;
            SettingData.Instance.ImportDataType = (DMMToolStripMenuItem.Checked ? 0 : 1);
            formatToolStripMenuItem.Text = (DMMToolStripMenuItem.Checked ? DMMToolStripMenuItem.Text : excelToolStripMenuItem.Text);
        }

        /// <summary>
        /// Toggles the days part of the time column for tables built afterward; grids already shown
        /// keep their text.
        /// </summary>
        private void dayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dayToolStripMenuItem.Checked = !dayToolStripMenuItem.Checked;
            SettingData.Instance.BIsImportDay = dayToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Opens the accessory settings dialog modally, with true passed to its constructor;
        /// setAccessory in makeImportTable is where imported main values meet accessory handling.
        /// </summary>
        private void accessoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AccessoryForm accessoryForm = new AccessoryForm(true);
            accessoryForm.ShowDialog();
            accessoryForm.Dispose();
        }

        /// <summary>
        /// The help, version and web calls take the same static lock as the ImportService reads in
        /// import().
        /// </summary>
        private void toolStripMenuItemHelp_Click(object sender, EventArgs e)
        {
            lock (syncObject)
            {
                FormsInfo.Instance.MainForm.dispHelp();
            }
        }

        private void toolStripMenuItemVersion_Click(object sender, EventArgs e)
        {
            lock (syncObject)
            {
                FormsInfo.Instance.MainForm.dispVersion();
            }
        }

        private void toolStripMenuItemWeb_Click(object sender, EventArgs e)
        {
            lock (syncObject)
            {
                FormsInfo.Instance.MainForm.dispWebsite();
            }
        }

    }
}
