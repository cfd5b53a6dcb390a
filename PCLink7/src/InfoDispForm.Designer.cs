namespace PCLink7
{
    partial class InfoDispForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDispForm));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.MeasValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonAlrm = new System.Windows.Forms.ToolStripButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(311, 81);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.MouseEnter += new System.EventHandler(this.dataGridView1_MouseEnter);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButtonAlrm});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(311, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MeasValueToolStripMenuItem,
            this.settingInfoToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(54, 22);
            this.toolStripDropDownButton1.Text = "測定値";
            // 
            // MeasValueToolStripMenuItem
            // 
            this.MeasValueToolStripMenuItem.Name = "MeasValueToolStripMenuItem";
            this.MeasValueToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.MeasValueToolStripMenuItem.Text = "測定値";
            this.MeasValueToolStripMenuItem.Click += new System.EventHandler(this.MeasValueToolStripMenuItem_Click);
            // 
            // settingInfoToolStripMenuItem
            // 
            this.settingInfoToolStripMenuItem.Checked = true;
            this.settingInfoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.settingInfoToolStripMenuItem.Name = "settingInfoToolStripMenuItem";
            this.settingInfoToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.settingInfoToolStripMenuItem.Text = "設定情報";
            this.settingInfoToolStripMenuItem.Click += new System.EventHandler(this.SettitngInfoToolStripMenuItem_Click);
            // 
            // toolStripButtonAlrm
            // 
            this.toolStripButtonAlrm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAlrm.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonAlrm.Image")));
            this.toolStripButtonAlrm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAlrm.Name = "toolStripButtonAlrm";
            this.toolStripButtonAlrm.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAlrm.Text = "toolStripButton1";
            this.toolStripButtonAlrm.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(69, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 21);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // InfoDispForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(311, 106);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "InfoDispForm";
            this.Text = "情報表示";
            this.Load += new System.EventHandler(this.InfoDispForm_Load);
            this.Move += new System.EventHandler(this.InfoDispForm_Move);
            this.Resize += new System.EventHandler(this.InfoDispForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InfoDispForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem MeasValueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonAlrm;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
