namespace PCLink7
{
    partial class AlarmSoundForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmSoundForm));
            this.tempReferLabel = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.ReferLabel = new System.Windows.Forms.Label();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.ReferButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.NGTextBox = new System.Windows.Forms.TextBox();
            this.SecRadioButton = new System.Windows.Forms.RadioButton();
            this.DuringRadioButton = new System.Windows.Forms.RadioButton();
            this.AuditionButton = new System.Windows.Forms.Button();
            this.checkBoxNotAlarm = new System.Windows.Forms.CheckBox();
            this.OKAuditionButton = new System.Windows.Forms.Button();
            this.ReferLabel2 = new System.Windows.Forms.Label();
            this.OKTextBox = new System.Windows.Forms.TextBox();
            this.richTextBoxOK = new System.Windows.Forms.RichTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.OKReferButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tempReferLabel
            // 
            this.tempReferLabel.AutoSize = true;
            this.tempReferLabel.Location = new System.Drawing.Point(325, -67);
            this.tempReferLabel.Name = "tempReferLabel";
            this.tempReferLabel.Size = new System.Drawing.Size(29, 12);
            this.tempReferLabel.TabIndex = 85;
            this.tempReferLabel.Text = "参照";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(309, 256);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 100;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(397, 256);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // ReferLabel
            // 
            this.ReferLabel.AutoSize = true;
            this.ReferLabel.Location = new System.Drawing.Point(420, 13);
            this.ReferLabel.Name = "ReferLabel";
            this.ReferLabel.Size = new System.Drawing.Size(29, 12);
            this.ReferLabel.TabIndex = 87;
            this.ReferLabel.Text = "参照";
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new System.Drawing.Point(25, 30);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(385, 41);
            this.richTextBox.TabIndex = 86;
            this.richTextBox.Text = " ";
            // 
            // ReferButton
            // 
            this.ReferButton.Image = ((System.Drawing.Image)(resources.GetObject("ReferButton.Image")));
            this.ReferButton.Location = new System.Drawing.Point(416, 30);
            this.ReferButton.Name = "ReferButton";
            this.ReferButton.Size = new System.Drawing.Size(38, 23);
            this.ReferButton.TabIndex = 55;
            this.ReferButton.UseVisualStyleBackColor = true;
            this.ReferButton.Click += new System.EventHandler(this.ReferButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(241, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 62;
            this.label1.Text = "秒鳴らす";
            // 
            // NGTextBox
            // 
            this.NGTextBox.Location = new System.Drawing.Point(187, 85);
            this.NGTextBox.Name = "NGTextBox";
            this.NGTextBox.Size = new System.Drawing.Size(53, 19);
            this.NGTextBox.TabIndex = 61;
            this.NGTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SecRadioButton
            // 
            this.SecRadioButton.AutoSize = true;
            this.SecRadioButton.Location = new System.Drawing.Point(166, 89);
            this.SecRadioButton.Name = "SecRadioButton";
            this.SecRadioButton.Size = new System.Drawing.Size(14, 13);
            this.SecRadioButton.TabIndex = 60;
            this.SecRadioButton.TabStop = true;
            this.SecRadioButton.UseVisualStyleBackColor = true;
            // 
            // DuringRadioButton
            // 
            this.DuringRadioButton.AutoSize = true;
            this.DuringRadioButton.Location = new System.Drawing.Point(43, 86);
            this.DuringRadioButton.Name = "DuringRadioButton";
            this.DuringRadioButton.Size = new System.Drawing.Size(102, 16);
            this.DuringRadioButton.TabIndex = 59;
            this.DuringRadioButton.TabStop = true;
            this.DuringRadioButton.Text = "アラーム中鳴らす";
            this.DuringRadioButton.UseVisualStyleBackColor = true;
            // 
            // AuditionButton
            // 
            this.AuditionButton.Location = new System.Drawing.Point(379, 83);
            this.AuditionButton.Name = "AuditionButton";
            this.AuditionButton.Size = new System.Drawing.Size(75, 23);
            this.AuditionButton.TabIndex = 63;
            this.AuditionButton.Text = "視聴";
            this.AuditionButton.UseVisualStyleBackColor = true;
            this.AuditionButton.Click += new System.EventHandler(this.AuditionButton_Click);
            // 
            // checkBoxNotAlarm
            // 
            this.checkBoxNotAlarm.AutoSize = true;
            this.checkBoxNotAlarm.Location = new System.Drawing.Point(25, 130);
            this.checkBoxNotAlarm.Name = "checkBoxNotAlarm";
            this.checkBoxNotAlarm.Size = new System.Drawing.Size(142, 16);
            this.checkBoxNotAlarm.TabIndex = 102;
            this.checkBoxNotAlarm.Text = "データ取込OK時に鳴らす";
            this.checkBoxNotAlarm.UseVisualStyleBackColor = true;
            this.checkBoxNotAlarm.CheckedChanged += new System.EventHandler(this.checkBoxNotAlarm_CheckedChanged);
            // 
            // OKAuditionButton
            // 
            this.OKAuditionButton.Location = new System.Drawing.Point(379, 205);
            this.OKAuditionButton.Name = "OKAuditionButton";
            this.OKAuditionButton.Size = new System.Drawing.Size(75, 23);
            this.OKAuditionButton.TabIndex = 108;
            this.OKAuditionButton.Text = "視聴";
            this.OKAuditionButton.UseVisualStyleBackColor = true;
            this.OKAuditionButton.Click += new System.EventHandler(this.OKAuditionButton_Click);
            // 
            // ReferLabel2
            // 
            this.ReferLabel2.AutoSize = true;
            this.ReferLabel2.Location = new System.Drawing.Point(420, 135);
            this.ReferLabel2.Name = "ReferLabel2";
            this.ReferLabel2.Size = new System.Drawing.Size(29, 12);
            this.ReferLabel2.TabIndex = 110;
            this.ReferLabel2.Text = "参照";
            // 
            // OKTextBox
            // 
            this.OKTextBox.Location = new System.Drawing.Point(187, 207);
            this.OKTextBox.Name = "OKTextBox";
            this.OKTextBox.Size = new System.Drawing.Size(53, 19);
            this.OKTextBox.TabIndex = 106;
            this.OKTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // richTextBoxOK
            // 
            this.richTextBoxOK.Location = new System.Drawing.Point(25, 152);
            this.richTextBoxOK.Name = "richTextBoxOK";
            this.richTextBoxOK.Size = new System.Drawing.Size(385, 41);
            this.richTextBoxOK.TabIndex = 109;
            this.richTextBoxOK.Text = " ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(241, 211);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 107;
            this.label3.Text = "秒鳴らす";
            // 
            // OKReferButton
            // 
            this.OKReferButton.Image = ((System.Drawing.Image)(resources.GetObject("OKReferButton.Image")));
            this.OKReferButton.Location = new System.Drawing.Point(416, 152);
            this.OKReferButton.Name = "OKReferButton";
            this.OKReferButton.Size = new System.Drawing.Size(38, 23);
            this.OKReferButton.TabIndex = 103;
            this.OKReferButton.UseVisualStyleBackColor = true;
            this.OKReferButton.Click += new System.EventHandler(this.OKReferButton_Click);
            // 
            // AlarmSoundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 291);
            this.Controls.Add(this.OKAuditionButton);
            this.Controls.Add(this.ReferLabel2);
            this.Controls.Add(this.OKTextBox);
            this.Controls.Add(this.richTextBoxOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.OKReferButton);
            this.Controls.Add(this.checkBoxNotAlarm);
            this.Controls.Add(this.AuditionButton);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.DuringRadioButton);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.SecRadioButton);
            this.Controls.Add(this.ReferLabel);
            this.Controls.Add(this.NGTextBox);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ReferButton);
            this.Controls.Add(this.tempReferLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlarmSoundForm";
            this.Text = "AlarmSoundForm";
            this.Load += new System.EventHandler(this.AlarmSoundForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlarmSoundForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label tempReferLabel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label ReferLabel;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Button ReferButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NGTextBox;
        private System.Windows.Forms.RadioButton SecRadioButton;
        private System.Windows.Forms.RadioButton DuringRadioButton;
        private System.Windows.Forms.Button AuditionButton;
        private System.Windows.Forms.CheckBox checkBoxNotAlarm;
        private System.Windows.Forms.Button OKAuditionButton;
        private System.Windows.Forms.Label ReferLabel2;
        private System.Windows.Forms.TextBox OKTextBox;
        private System.Windows.Forms.RichTextBox richTextBoxOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button OKReferButton;
    }
}
