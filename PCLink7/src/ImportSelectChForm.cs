/*
 * Dialog for choosing the channel to import. It lists every DeviceArray entry whose model is
 * PC700/710/720M/7000 as "CH" plus its one-based channel number, preselects the entry matching
 * SettingData.ImportCh, and on OK parses the number back into a zero-based ImportCh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    public class ImportSelectChForm : Form
    {
        public ImportSelectChForm()
        {
            InitializeComponent();
        }

        #region Windowsフォーム デザイナで生成されたコード
        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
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

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportSelectChForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(148, 83);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 28;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(62, 83);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 27;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(27, 35);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(121, 20);
            this.comboBox.TabIndex = 30;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(25, 9);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(155, 12);
            this.label.TabIndex = 29;
            this.label.Text = "インポートするCHを選択します。";
            // 
            // ImportSelectChForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(235, 118);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportSelectChForm";
            this.Text = "CH選択";
            this.Load += new System.EventHandler(this.ImportSelectChForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label;

        #endregion

        private void ImportSelectChForm_Load(object sender, EventArgs e)
        {
            // Refreshes the main window's area first so the dialog is centered over its current
            // position and size.
            FormsInfo.Instance.MainForm.setWholeDisp();
            //フォームサイズ
            Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2, FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
            // Fixed border and no maximize or minimize keep the designer size.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;

            makeGui();
            setStrings();

            CancelButton = buttonCancel;
            AcceptButton = buttonOk;
        }

        private void makeGui()
        {
            int selectInd = -1;
            foreach(DeviceChInfo chInfo in SettingData.Instance.DeviceArray)
            {
                if (chInfo.dmmModel == "PC700/710/720M/7000")
                {
                    // コンボボックスの初期化
                    comboBox.Items.Add("CH" + (chInfo.chNumber + 1).ToString());

                    if (SettingData.Instance.ImportCh == chInfo.chNumber)
                    {
                        // The item just added is the last one, hence Count - 1.
                        selectInd = comboBox.Items.Count - 1;
                    }
                }
            }
            // With no matching channel nothing is selected, and OK then leaves ImportCh unchanged.
            if(selectInd >= 0)
            {
                comboBox.SelectedIndex = selectInd;
            }
        }

        /// <summary>
        /// Information形式ファイルインポート時の、チャンネル選択ボタンの項目名を設定する
        /// </summary>
        public void setStrings()
        {
            // OK keeps its designer text; only the title, label and Cancel are localized.
            Text = ResourceMng.Instance.resMgr.GetString("SelectCH");
            label.Text = ResourceMng.Instance.resMgr.GetString("SelectImportCH");
            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string strChNum = comboBox.SelectedItem != null ? comboBox.SelectedItem.ToString() : null;

            if ( strChNum != null && strChNum != "" )
            {
                // インポートするチャンネルの指定
                string strNum = strChNum.Remove(0, 2);   // 頭の2文字"CH"削除
                int num = -1;
                // Only 1 to 8 are accepted; anything else leaves ImportCh as it was.
                if (int.TryParse(strNum, out num) && (0 < num && num <= 8))
                {
                    SettingData.Instance.ImportCh = (num - 1);
                }
            }

            //ウィンドウを閉じる
            Close();
            Dispose();
        }
    }
}
