namespace PCLink7
{
    partial class GraphForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEnd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonManual = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonHZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonHZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonVZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReturnScale = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCursor = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabelXPoint = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboBoxXPoint = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripDropDownButtonSetting = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemYAxis = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYFixed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYDivision = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOverWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemYScaleCh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSub = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBoxGraph = new System.Windows.Forms.PictureBox();
            this.hScrollBar = new System.Windows.Forms.HScrollBar();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStart,
            this.toolStripButtonPause,
            this.toolStripButtonEnd,
            this.toolStripSeparator1,
            this.toolStripButtonManual,
            this.toolStripButtonDel,
            this.toolStripSeparator2,
            this.toolStripButtonHZoomIn,
            this.toolStripButtonHZoomOut,
            this.toolStripButtonVZoomIn,
            this.toolStripButtonVZoomOut,
            this.toolStripButtonReturnScale,
            this.toolStripButtonCursor,
            this.toolStripSeparator3,
            this.toolStripDropDownButtonSetting,
            this.toolStripLabelXPoint,
            this.toolStripComboBoxXPoint});
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonStart.Enabled = false;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Text = "開始";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPause.Enabled = false;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Text = "一時中断";
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripButtonEnd
            // 
            this.toolStripButtonEnd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonEnd.Enabled = false;
            this.toolStripButtonEnd.Name = "toolStripButtonEnd";
            this.toolStripButtonEnd.Text = "終了";
            this.toolStripButtonEnd.Click += new System.EventHandler(this.toolStripButtonEnd_Click);
            // 
            // toolStripButtonManual
            // 
            this.toolStripButtonManual.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonManual.Enabled = false;
            this.toolStripButtonManual.Name = "toolStripButtonManual";
            this.toolStripButtonManual.Text = "マニュアル";
            this.toolStripButtonManual.Click += new System.EventHandler(this.toolStripButtonManual_Click);
            // 
            // toolStripButtonDel
            // 
            this.toolStripButtonDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonDel.Enabled = false;
            this.toolStripButtonDel.Name = "toolStripButtonDel";
            this.toolStripButtonDel.Text = "削除";
            this.toolStripButtonDel.Click += new System.EventHandler(this.toolStripButtonDel_Click);
            // 
            // toolStripButtonHZoomIn
            // 
            this.toolStripButtonHZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHZoomIn.Name = "toolStripButtonHZoomIn";
            this.toolStripButtonHZoomIn.Text = "X+";
            this.toolStripButtonHZoomIn.Click += new System.EventHandler(this.toolStripButtonHZoomIn_Click);
            // 
            // toolStripButtonHZoomOut
            // 
            this.toolStripButtonHZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonHZoomOut.Name = "toolStripButtonHZoomOut";
            this.toolStripButtonHZoomOut.Text = "X-";
            this.toolStripButtonHZoomOut.Click += new System.EventHandler(this.toolStripButtonHZoomOut_Click);
            // 
            // toolStripButtonVZoomIn
            // 
            this.toolStripButtonVZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonVZoomIn.Name = "toolStripButtonVZoomIn";
            this.toolStripButtonVZoomIn.Text = "Y+";
            this.toolStripButtonVZoomIn.Click += new System.EventHandler(this.toolStripButtonVZoomIn_Click);
            // 
            // toolStripButtonVZoomOut
            // 
            this.toolStripButtonVZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonVZoomOut.Name = "toolStripButtonVZoomOut";
            this.toolStripButtonVZoomOut.Text = "Y-";
            this.toolStripButtonVZoomOut.Click += new System.EventHandler(this.toolStripButtonVZoomOut_Click);
            // 
            // toolStripButtonReturnScale
            // 
            this.toolStripButtonReturnScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonReturnScale.Enabled = false;
            this.toolStripButtonReturnScale.Name = "toolStripButtonReturnScale";
            this.toolStripButtonReturnScale.Text = "再表示";
            this.toolStripButtonReturnScale.Click += new System.EventHandler(this.toolStripButtonReturnScale_Click);
            // 
            // toolStripButtonCursor
            // 
            this.toolStripButtonCursor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonCursor.Name = "toolStripButtonCursor";
            this.toolStripButtonCursor.Text = "カーソル情報";
            this.toolStripButtonCursor.Click += new System.EventHandler(this.toolStripButtonCursor_Click);
            // 
            // toolStripLabelXPoint
            // 
            this.toolStripLabelXPoint.Name = "toolStripLabelXPoint";
            this.toolStripLabelXPoint.Text = "X軸刻み数";
            // 
            // toolStripComboBoxXPoint
            // 
            this.toolStripComboBoxXPoint.Name = "toolStripComboBoxXPoint";
            this.toolStripComboBoxXPoint.Size = new System.Drawing.Size(70, 25);
            this.toolStripComboBoxXPoint.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxXPoint_SelectedIndexChanged);
            this.toolStripComboBoxXPoint.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxXPoint_KeyDown);
            this.toolStripComboBoxXPoint.Leave += new System.EventHandler(this.toolStripComboBoxXPoint_Leave);
            // 
            // toolStripDropDownButtonSetting
            // 
            this.toolStripDropDownButtonSetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemYAxis,
            this.toolStripMenuItemYDivision,
            this.toolStripMenuItemOverWrite,
            this.toolStripMenuItemYScaleCh,
            this.toolStripMenuItemSub});
            this.toolStripDropDownButtonSetting.Name = "toolStripDropDownButtonSetting";
            this.toolStripDropDownButtonSetting.Text = "グラフの設定";
            // 
            // toolStripMenuItemYAxis
            // 
            this.toolStripMenuItemYAxis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemYAuto,
            this.toolStripMenuItemYFixed});
            this.toolStripMenuItemYAxis.Name = "toolStripMenuItemYAxis";
            this.toolStripMenuItemYAxis.Text = "Y軸設定";
            // 
            // toolStripMenuItemYAuto
            // 
            this.toolStripMenuItemYAuto.Name = "toolStripMenuItemYAuto";
            this.toolStripMenuItemYAuto.Text = "Y軸自動";
            this.toolStripMenuItemYAuto.Click += new System.EventHandler(this.toolStripMenuItemYAuto_Click);
            // 
            // toolStripMenuItemYFixed
            // 
            this.toolStripMenuItemYFixed.Name = "toolStripMenuItemYFixed";
            this.toolStripMenuItemYFixed.Text = "Y軸固定";
            this.toolStripMenuItemYFixed.Click += new System.EventHandler(this.toolStripMenuItemYFixed_Click);
            // 
            // toolStripMenuItemYDivision
            // 
            this.toolStripMenuItemYDivision.Name = "toolStripMenuItemYDivision";
            this.toolStripMenuItemYDivision.Text = "Y軸刻み数";
            // 
            // toolStripMenuItemOverWrite
            // 
            this.toolStripMenuItemOverWrite.Name = "toolStripMenuItemOverWrite";
            this.toolStripMenuItemOverWrite.Text = "上書き表示";
            this.toolStripMenuItemOverWrite.Click += new System.EventHandler(this.toolStripMenuItemOverWrite_Click);
            // 
            // toolStripMenuItemYScaleCh
            // 
            this.toolStripMenuItemYScaleCh.Name = "toolStripMenuItemYScaleCh";
            this.toolStripMenuItemYScaleCh.Text = "Y軸スケール表示";
            // 
            // toolStripMenuItemSub
            // 
            this.toolStripMenuItemSub.Name = "toolStripMenuItemSub";
            this.toolStripMenuItemSub.Text = "SUB";
            // 
            // pictureBoxGraph
            // 
            this.pictureBoxGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxGraph.Location = new System.Drawing.Point(0, 25);
            this.pictureBoxGraph.Name = "pictureBoxGraph";
            this.pictureBoxGraph.Size = new System.Drawing.Size(800, 358);
            this.pictureBoxGraph.TabIndex = 1;
            this.pictureBoxGraph.TabStop = false;
            this.pictureBoxGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxGraph_Paint);
            this.pictureBoxGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGraph_MouseDown);
            this.pictureBoxGraph.Resize += new System.EventHandler(this.pictureBoxGraph_Resize);
            // 
            // hScrollBar
            // 
            this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar.Location = new System.Drawing.Point(0, 383);
            this.hScrollBar.Name = "hScrollBar";
            this.hScrollBar.Size = new System.Drawing.Size(800, 17);
            this.hScrollBar.TabIndex = 2;
            this.hScrollBar.Visible = false;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // GraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 400);
            this.Controls.Add(this.pictureBoxGraph);
            this.Controls.Add(this.hScrollBar);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Name = "GraphForm";
            this.Text = "グラフ";
            this.Load += new System.EventHandler(this.GraphForm_Load);
            this.Move += new System.EventHandler(this.GraphForm_Move);
            this.Resize += new System.EventHandler(this.GraphForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GraphForm_KeyDown);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraph)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ToolStrip toolStrip1;
        internal System.Windows.Forms.ToolStripButton toolStripButtonStart;
        internal System.Windows.Forms.ToolStripButton toolStripButtonPause;
        internal System.Windows.Forms.ToolStripButton toolStripButtonEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton toolStripButtonManual;
        public System.Windows.Forms.ToolStripButton toolStripButtonDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton toolStripButtonHZoomIn;
        internal System.Windows.Forms.ToolStripButton toolStripButtonHZoomOut;
        internal System.Windows.Forms.ToolStripButton toolStripButtonVZoomIn;
        internal System.Windows.Forms.ToolStripButton toolStripButtonVZoomOut;
        internal System.Windows.Forms.ToolStripButton toolStripButtonReturnScale;
        internal System.Windows.Forms.ToolStripButton toolStripButtonCursor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.ToolStripLabel toolStripLabelXPoint;
        internal System.Windows.Forms.ToolStripComboBox toolStripComboBoxXPoint;
        internal System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSetting;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYAxis;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYAuto;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYFixed;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYDivision;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOverWrite;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemYScaleCh;
        internal System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSub;
        internal System.Windows.Forms.PictureBox pictureBoxGraph;
        internal System.Windows.Forms.HScrollBar hScrollBar;
    }
}
