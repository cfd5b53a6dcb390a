/*
 * Dialog for editing the memo enable flag and memo text of eight channels. On load it centres
 * itself over the main window, fills checkBox1–8 and textBox1–8 from SettingData.MemoValids and
 * MemoEdits at indexes 0–7, and applies localized captions. On OK it writes the controls back to
 * SettingData only when MeasureOperate.Instance.delete() returns true, and sets IsAddInfMemo to
 * whether any channel has an enabled, non-empty memo. Cancel discards the edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PCLink7
{
	public class MemoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label labelValid;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.CheckBox checkBox2;
		/// <summary>
		/// label3 through label9 caption CH2 through CH8; there is no label2, and label1 captions
		/// CH1.
		/// </summary>
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox4;
		private System.Windows.Forms.CheckBox checkBox4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBox5;
		private System.Windows.Forms.CheckBox checkBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBox6;
		private System.Windows.Forms.CheckBox checkBox6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBox7;
		private System.Windows.Forms.CheckBox checkBox7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox textBox8;
		private System.Windows.Forms.CheckBox checkBox8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelEditing;
		private System.Windows.Forms.Button clearButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MemoForm()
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemoForm));
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelValid = new System.Windows.Forms.Label();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox4 = new System.Windows.Forms.TextBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox5 = new System.Windows.Forms.TextBox();
			this.checkBox5 = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox6 = new System.Windows.Forms.TextBox();
			this.checkBox6 = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox7 = new System.Windows.Forms.TextBox();
			this.checkBox7 = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBox8 = new System.Windows.Forms.TextBox();
			this.checkBox8 = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelEditing = new System.Windows.Forms.Label();
			this.clearButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(27, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "CH1";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(45, 31);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(28, 16);
			this.checkBox1.TabIndex = 1;
			this.checkBox1.Text = " ";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(68, 29);
			this.textBox1.MaxLength = 32;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(204, 19);
			this.textBox1.TabIndex = 2;
			// 
			// labelValid
			// 
			this.labelValid.AutoSize = true;
			this.labelValid.Location = new System.Drawing.Point(37, 9);
			this.labelValid.Name = "labelValid";
			this.labelValid.Size = new System.Drawing.Size(29, 12);
			this.labelValid.TabIndex = 3;
			this.labelValid.Text = "有効";
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(68, 54);
			this.textBox2.MaxLength = 32;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(204, 19);
			this.textBox2.TabIndex = 6;
			// 
			// checkBox2
			// 
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(45, 56);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(28, 16);
			this.checkBox2.TabIndex = 5;
			this.checkBox2.Text = " ";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(27, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "CH2";
			// 
			// textBox3
			// 
			this.textBox3.Location = new System.Drawing.Point(68, 79);
			this.textBox3.MaxLength = 32;
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(204, 19);
			this.textBox3.TabIndex = 9;
			// 
			// checkBox3
			// 
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(45, 81);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(28, 16);
			this.checkBox3.TabIndex = 8;
			this.checkBox3.Text = " ";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(27, 12);
			this.label4.TabIndex = 7;
			this.label4.Text = "CH3";
			// 
			// textBox4
			// 
			this.textBox4.Location = new System.Drawing.Point(68, 104);
			this.textBox4.MaxLength = 32;
			this.textBox4.Name = "textBox4";
			this.textBox4.Size = new System.Drawing.Size(204, 19);
			this.textBox4.TabIndex = 12;
			// 
			// checkBox4
			// 
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new System.Drawing.Point(45, 106);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(28, 16);
			this.checkBox4.TabIndex = 11;
			this.checkBox4.Text = " ";
			this.checkBox4.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 107);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(27, 12);
			this.label5.TabIndex = 10;
			this.label5.Text = "CH4";
			// 
			// textBox5
			// 
			this.textBox5.Location = new System.Drawing.Point(68, 129);
			this.textBox5.MaxLength = 32;
			this.textBox5.Name = "textBox5";
			this.textBox5.Size = new System.Drawing.Size(204, 19);
			this.textBox5.TabIndex = 15;
			// 
			// checkBox5
			// 
			this.checkBox5.AutoSize = true;
			this.checkBox5.Location = new System.Drawing.Point(45, 131);
			this.checkBox5.Name = "checkBox5";
			this.checkBox5.Size = new System.Drawing.Size(28, 16);
			this.checkBox5.TabIndex = 14;
			this.checkBox5.Text = " ";
			this.checkBox5.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(12, 132);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(27, 12);
			this.label6.TabIndex = 13;
			this.label6.Text = "CH5";
			// 
			// textBox6
			// 
			this.textBox6.Location = new System.Drawing.Point(68, 154);
			this.textBox6.MaxLength = 32;
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(204, 19);
			this.textBox6.TabIndex = 18;
			// 
			// checkBox6
			// 
			this.checkBox6.AutoSize = true;
			this.checkBox6.Location = new System.Drawing.Point(45, 156);
			this.checkBox6.Name = "checkBox6";
			this.checkBox6.Size = new System.Drawing.Size(28, 16);
			this.checkBox6.TabIndex = 17;
			this.checkBox6.Text = " ";
			this.checkBox6.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 157);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(27, 12);
			this.label7.TabIndex = 16;
			this.label7.Text = "CH6";
			// 
			// textBox7
			// 
			this.textBox7.Location = new System.Drawing.Point(68, 179);
			this.textBox7.MaxLength = 32;
			this.textBox7.Name = "textBox7";
			this.textBox7.Size = new System.Drawing.Size(204, 19);
			this.textBox7.TabIndex = 21;
			// 
			// checkBox7
			// 
			this.checkBox7.AutoSize = true;
			this.checkBox7.Location = new System.Drawing.Point(45, 181);
			this.checkBox7.Name = "checkBox7";
			this.checkBox7.Size = new System.Drawing.Size(28, 16);
			this.checkBox7.TabIndex = 20;
			this.checkBox7.Text = " ";
			this.checkBox7.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(12, 182);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(27, 12);
			this.label8.TabIndex = 19;
			this.label8.Text = "CH7";
			// 
			// textBox8
			// 
			this.textBox8.Location = new System.Drawing.Point(68, 204);
			this.textBox8.MaxLength = 32;
			this.textBox8.Name = "textBox8";
			this.textBox8.Size = new System.Drawing.Size(204, 19);
			this.textBox8.TabIndex = 24;
			// 
			// checkBox8
			// 
			this.checkBox8.AutoSize = true;
			this.checkBox8.Location = new System.Drawing.Point(45, 206);
			this.checkBox8.Name = "checkBox8";
			this.checkBox8.Size = new System.Drawing.Size(28, 16);
			this.checkBox8.TabIndex = 23;
			this.checkBox8.Text = " ";
			this.checkBox8.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(12, 207);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(27, 12);
			this.label9.TabIndex = 22;
			this.label9.Text = "CH8";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(206, 243);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 28;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(120, 243);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 27;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelEditing
			// 
			this.labelEditing.AutoSize = true;
			this.labelEditing.Location = new System.Drawing.Point(142, 9);
			this.labelEditing.Name = "labelEditing";
			this.labelEditing.Size = new System.Drawing.Size(46, 12);
			this.labelEditing.TabIndex = 29;
			this.labelEditing.Text = "メモ内容";
			// 
			// clearButton
			// 
			this.clearButton.Location = new System.Drawing.Point(12, 243);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(75, 23);
			this.clearButton.TabIndex = 30;
			this.clearButton.Text = "全クリア";
			this.clearButton.UseVisualStyleBackColor = true;
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// MemoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(293, 276);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.labelEditing);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.textBox8);
			this.Controls.Add(this.checkBox8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.textBox7);
			this.Controls.Add(this.checkBox7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.textBox6);
			this.Controls.Add(this.checkBox6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBox5);
			this.Controls.Add(this.checkBox5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBox4);
			this.Controls.Add(this.checkBox4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.checkBox3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.checkBox2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.labelValid);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.checkBox1);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MemoForm";
			this.Text = "メモの編集";
			this.Load += new System.EventHandler(this.MemoForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void MemoForm_Load(object sender, System.EventArgs e)
		{
			// Called before the centring below, which reads WholeLocation and WholeSize from
			// FormsInfo. Example: main window at X 100 with width 800 and a dialog width of 300
			// gives X = 100 + (800 - 300) / 2 = 350.
			FormsInfo.Instance.MainForm.setWholeDisp();

			//自身の位置を本体ウィンドウの中央に設定する。
			this.Location = new Point
				(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2
					, FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

			//リサイズを抑止。
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// Checkbox N and text box N show the stored settings at index N-1.
			updateMemoDisp();

			//リソースから文字列を取り出し一括設定。
			setStrings();

			//キャンセル・ボタン。
			this.CancelButton = this.buttonCancel;

			//OKボタン。
			this.AcceptButton = this.buttonOk;

		}

		private void updateMemoDisp()
		{
			int i = 0;
			//メモ有効表示。
			checkBox1.Checked = SettingData.Instance.MemoValids[i++];
			checkBox2.Checked = SettingData.Instance.MemoValids[i++];
			checkBox3.Checked = SettingData.Instance.MemoValids[i++];
			checkBox4.Checked = SettingData.Instance.MemoValids[i++];
			checkBox5.Checked = SettingData.Instance.MemoValids[i++];
			checkBox6.Checked = SettingData.Instance.MemoValids[i++];
			checkBox7.Checked = SettingData.Instance.MemoValids[i++];
			checkBox8.Checked = SettingData.Instance.MemoValids[i++];

			i = 0;
			//メモ内容表示。
			textBox1.Text = SettingData.Instance.MemoEdits[i++];
			textBox2.Text = SettingData.Instance.MemoEdits[i++];
			textBox3.Text = SettingData.Instance.MemoEdits[i++];
			textBox4.Text = SettingData.Instance.MemoEdits[i++];
			textBox5.Text = SettingData.Instance.MemoEdits[i++];
			textBox6.Text = SettingData.Instance.MemoEdits[i++];
			textBox7.Text = SettingData.Instance.MemoEdits[i++];
			textBox8.Text = SettingData.Instance.MemoEdits[i++];


		}

		//リソースから文字列を取り出し一括設定。
		public void setStrings()
		{
			// The OK button keeps its designer text; the title, labels, clear and cancel captions
			// come from the resource manager.
			this.Text = ResourceMng.Instance.resMgr.GetString("MemoTitle");
			this.labelEditing.Text = ResourceMng.Instance.resMgr.GetString("MemoText");
			this.labelValid.Text = ResourceMng.Instance.resMgr.GetString("Valid");
			this.clearButton.Text = ResourceMng.Instance.resMgr.GetString("ClearAll");
			this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
		}

		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			// Example: channel 3 checked with text "abc" takes the first branch and ends with
			// IsAddInfMemo true; all channels unchecked or empty take the second branch, which
			// writes anything only if IsAddInfMemo was already true.
			if(checkBox1.Checked && textBox1.Text.Length != 0
				|| checkBox2.Checked && textBox2.Text.Length != 0
				|| checkBox3.Checked && textBox3.Text.Length != 0
				|| checkBox4.Checked && textBox4.Text.Length != 0
				|| checkBox5.Checked && textBox5.Text.Length != 0
				|| checkBox6.Checked && textBox6.Text.Length != 0
				|| checkBox7.Checked && textBox7.Text.Length != 0
				|| checkBox8.Checked && textBox8.Text.Length != 0
				)
			{
				// Edits are stored only when delete returns true; on false the method returns
				// before Close, so the dialog stays open with the edits still in the controls.
				if(MeasureOperate.Instance.delete()){
					setEditedMemo();
					SettingData.Instance.IsAddInfMemo=true;   //追加情報を反映のするかしないかのフラグ
				}else{
					return;
				}
			}
			else 
			{
				// With no effective memo and the flag already false, nothing is written back, so
				// unchecked text or cleared boxes are discarded when the form closes.
				if(SettingData.Instance.IsAddInfMemo)
				{
					if(MeasureOperate.Instance.delete()){
						setEditedMemo();
						SettingData.Instance.IsAddInfMemo=false;   //追加情報を反映のするかしないかのフラグ
					}else{
						return;					
					}
					
				}
				
			}

			// The form is closed and disposed here, so a new MemoForm is needed to open the dialog
			// again.
			Close();
			Dispose();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			Dispose();
		}

		private void clearButton_Click(object sender, System.EventArgs e)
		{
			// Resets only the controls; nothing reaches SettingData until OK. Setting Text to null
			// leaves an empty string, so the Length checks in buttonOk see zero.
			checkBox1.Checked= false;
			checkBox2.Checked= false;
			checkBox3.Checked= false;
			checkBox4.Checked= false;
			checkBox5.Checked= false;
			checkBox6.Checked= false;
			checkBox7.Checked= false;
			checkBox8.Checked= false;
			textBox1.Text = null;
			textBox2.Text = null;
			textBox3.Text = null;
			textBox4.Text = null;
			textBox5.Text = null;
			textBox6.Text = null;
			textBox7.Text = null;
			textBox8.Text = null;
		}

		private void setEditedMemo()
		{
			// Writes checkbox N and text box N to index N-1, mirroring updateMemoDisp; these are
			// the values the header's Memo list in makeSystemInfoOfFile tests.
			int i = 0;
			//メモ有効設定。
			SettingData.Instance.MemoValids[i++] = checkBox1.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox2.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox3.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox4.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox5.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox6.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox7.Checked;
			SettingData.Instance.MemoValids[i++] = checkBox8.Checked;

			i = 0;
			//メモ内容設定。
			SettingData.Instance.MemoEdits[i++] = textBox1.Text;
			SettingData.Instance.MemoEdits[i++] = textBox2.Text;
			SettingData.Instance.MemoEdits[i++] = textBox3.Text;
			SettingData.Instance.MemoEdits[i++] = textBox4.Text;
			SettingData.Instance.MemoEdits[i++] = textBox5.Text;
			SettingData.Instance.MemoEdits[i++] = textBox6.Text;
			SettingData.Instance.MemoEdits[i++] = textBox7.Text;
			SettingData.Instance.MemoEdits[i++] = textBox8.Text;

		}
	}
}
