namespace PCLink7
{
    partial class PrintForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintForm));
            this.checkBoxTitle = new System.Windows.Forms.CheckBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.textBoxYaxis = new System.Windows.Forms.TextBox();
            this.checkBoxYaxis = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxTitle
            // 
            this.checkBoxTitle.AutoSize = true;
            this.checkBoxTitle.Location = new System.Drawing.Point(12, 12);
            this.checkBoxTitle.Name = "checkBoxTitle";
            this.checkBoxTitle.Size = new System.Drawing.Size(93, 16);
            this.checkBoxTitle.TabIndex = 3;
            this.checkBoxTitle.Text = "タイトルの設定";
            this.checkBoxTitle.UseVisualStyleBackColor = true;
            this.checkBoxTitle.CheckedChanged += new System.EventHandler(this.checkBoxTitle_CheckedChanged);
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(12, 34);
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(302, 19);
            this.textBoxTitle.TabIndex = 4;
            // 
            // textBoxYaxis
            // 
            this.textBoxYaxis.Location = new System.Drawing.Point(12, 93);
            this.textBoxYaxis.Name = "textBoxYaxis";
            this.textBoxYaxis.Size = new System.Drawing.Size(302, 19);
            this.textBoxYaxis.TabIndex = 6;
            // 
            // checkBoxYaxis
            // 
            this.checkBoxYaxis.AutoSize = true;
            this.checkBoxYaxis.Location = new System.Drawing.Point(12, 71);
            this.checkBoxYaxis.Name = "checkBoxYaxis";
            this.checkBoxYaxis.Size = new System.Drawing.Size(111, 16);
            this.checkBoxYaxis.TabIndex = 5;
            this.checkBoxYaxis.Text = "Ｙ軸コメントの設定";
            this.checkBoxYaxis.UseVisualStyleBackColor = true;
            this.checkBoxYaxis.CheckedChanged += new System.EventHandler(this.checkBoxYaxis_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(239, 143);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(153, 143);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 29;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // PrintForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 178);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxYaxis);
            this.Controls.Add(this.checkBoxYaxis);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.checkBoxTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PrintForm";
            this.Text = "印刷文字の設定";
            this.Load += new System.EventHandler(this.PrintForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PrintForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxTitle;
        private System.Windows.Forms.TextBox textBoxTitle;
        private System.Windows.Forms.TextBox textBoxYaxis;
        private System.Windows.Forms.CheckBox checkBoxYaxis;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
    }
}
