/*
 * Lets the user choose where alarm information is saved, and whether each start appends to the
 * earlier information or clears it. On load the form centers itself over the main window's whole
 * area. It fills the path box from SettingData, falling back to SettingData.AlarmPath, and picks a
 * radio button from AlarmInfoFileMethod. The browse button only edits the path box. Nothing
 * reaches SettingData until OK, which writes the path text and a method of 0 for append or 1 for
 * clear; Cancel closes without writing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;

namespace PCLink7
{
	#region アラーム情報ファイル保存場所
	/// <summary>
	/// アラーム情報ファイル保存場所クラス
	/// </summary>
	public class SaveAlarmInfoForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.RadioButton radioButtonAdd;
        private System.Windows.Forms.RadioButton radioButtonClear;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;

		/// <summary>
		/// SaveAlarmInfoFormのコンストラクタ.
		/// </summary>
		public SaveAlarmInfoForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only when called through Dispose(), not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAlarmInfoForm));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.radioButtonAdd = new System.Windows.Forms.RadioButton();
            this.radioButtonClear = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(368, 151);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(280, 151);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 37;
            this.label1.Text = "アラーム情報の保存先を設定します";
            // 
            // button1
            // 
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(407, 34);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(38, 23);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.Location = new System.Drawing.Point(14, 36);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(385, 41);
            this.richTextBox.TabIndex = 0;
            this.richTextBox.Text = "";
            // 
            // radioButtonAdd
            // 
            this.radioButtonAdd.AutoSize = true;
            this.radioButtonAdd.Location = new System.Drawing.Point(26, 100);
            this.radioButtonAdd.Name = "radioButtonAdd";
            this.radioButtonAdd.Size = new System.Drawing.Size(180, 16);
            this.radioButtonAdd.TabIndex = 3;
            this.radioButtonAdd.TabStop = true;
            this.radioButtonAdd.Text = "以前の情報を残して追記します。";
            this.radioButtonAdd.UseVisualStyleBackColor = true;
            // 
            // radioButtonClear
            // 
            this.radioButtonClear.AutoSize = true;
            this.radioButtonClear.Location = new System.Drawing.Point(26, 121);
            this.radioButtonClear.Name = "radioButtonClear";
            this.radioButtonClear.Size = new System.Drawing.Size(179, 16);
            this.radioButtonClear.TabIndex = 4;
            this.radioButtonClear.TabStop = true;
            this.radioButtonClear.Text = "開始の度に、情報をクリアします。";
            this.radioButtonClear.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(14, 82);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(201, 64);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "アラーム情報の扱い";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(414, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 44;
            this.label2.Text = "参照";
            // 
            // SaveAlarmInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 186);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioButtonClear);
            this.Controls.Add(this.radioButtonAdd);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SaveAlarmInfoForm";
            this.Text = "アラーム情報の保存";
            this.Load += new System.EventHandler(this.SaveAlarmInfoForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region フォームロード時
		/// <summary>
		/// フォームロード時
		/// </summary>
		private void SaveAlarmInfoForm_Load(object sender, System.EventArgs e)
		{	
            // Called before WholeLocation and WholeSize are read for centering below.
            FormsInfo.Instance.MainForm.setWholeDisp();

            // Centers with integer division: a whole width of 1000 and this form's width of 457
            // give X = WholeLocation.X + 271.
            this.Location = new Point(
                FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            // A fixed border with no maximize or minimize box keeps the form at its designer size.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Replaces the designer's Japanese texts with resource strings before the stored
            // values are filled in.
            setStrings();

            string path;
            // A null stored path and an empty one both fall back to SettingData.AlarmPath.
            if (SettingData.Instance.AlarmSavePath == null)
            {
                path = SettingData.AlarmPath;
            }
            else
            {
                path = SettingData.Instance.AlarmSavePath.Length == 0 ?
                    SettingData.AlarmPath : SettingData.Instance.AlarmSavePath;
            }
            this.richTextBox.Text = path;

            // 0 selects append and any other value selects clear; buttonOk_Click writes back only
            // 0 or 1.
            if (SettingData.Instance.AlarmInfoFileMethod == 0)
            {
                this.radioButtonAdd.Checked = true;
            }
            else
            {
                this.radioButtonClear.Checked = true;
            }

            // Only English widens the group box, from the designer's 201 to 280; other languages
            // keep 201.
            if (SettingData.Instance.Language == LanguageType.English)
            {
                this.groupBox1.Width = 280;
            }

            // Enter runs buttonOk_Click and Esc runs buttonCancel_Click.
            this.CancelButton = this.buttonCancel;
            this.AcceptButton = this.buttonOk;
		}
		#endregion

		#region "参照"ボタン押下時
		/// <summary>
		/// "参照"ボタン押下時
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            // The current path seeds both the starting directory and the file name. The path box
            // changes only when the dialog returns OK.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Title = ResourceMng.Instance.resMgr.GetString("AlarmInfoSaving");
            openFileDialog.Filter = ResourceMng.Instance.resMgr.GetString("LogFilesAllFiles");
            openFileDialog.InitialDirectory = this.richTextBox.Text;
            openFileDialog.FileName = this.richTextBox.Text;
            // Turned off so that a file that does not exist yet can be named as the save target.
            openFileDialog.CheckFileExists = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.richTextBox.Text = openFileDialog.FileName;
            }
		}
		#endregion

		#region "OK"ボタン押下時
		/// <summary>
		/// "OK"ボタン押下時
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
            // The path text is stored as typed. If it is empty, the next load shows
            // SettingData.AlarmPath instead.
            SettingData.Instance.AlarmSavePath = this.richTextBox.Text;

            if (this.radioButtonAdd.Checked)
            {
                SettingData.Instance.AlarmInfoFileMethod = 0;
            }
            else
            {
                SettingData.Instance.AlarmInfoFileMethod = 1;
            }

			// Close is followed by an explicit Dispose, so this form instance cannot be shown
			// again.
			this.Close();

            this.Dispose();
		}
		#endregion

		#region “Cancel”ボタン押下時
		/// <summary>
		/// “Cancel”ボタン押下時
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();

            this.Dispose();
		}
		#endregion
        
		#region 文字列置換
		/// <summary>
		/// 文字列置換
		/// </summary>
		public void setStrings()
        {
            // buttonOk keeps its designer text, and button1 shows only an image, so neither is
            // replaced here.
            this.Text = ResourceMng.Instance.resMgr.GetString("SaveAlarmTitle");
            this.label1.Text = ResourceMng.Instance.resMgr.GetString("SaveAlarmTerget");
            this.groupBox1.Text = ResourceMng.Instance.resMgr.GetString("SaveAlarmMethod");
            this.radioButtonAdd.Text = ResourceMng.Instance.resMgr.GetString("SaveAlarmAddInfo");
            this.radioButtonClear.Text = ResourceMng.Instance.resMgr.GetString("SaveAlarmClearInfo");
            this.label2.Text = ResourceMng.Instance.resMgr.GetString("Refer");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }
		#endregion
    }
    #endregion
}
