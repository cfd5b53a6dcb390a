/*
 * Edits per-channel relative settings (value, unit, enabled) for eight channels. Load builds eight
 * group boxes, each with a text box, a unit combo filled from FUNC.ArrayWithPrefix and a check
 * box, then loads them from SettingData. OK checks every channel before writing any setting back,
 * then refreshes the info window and the graph title. Turning relative on for a channel that has
 * scaling enabled asks the user to turn scaling off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using DMMCommonInfo;

namespace PCLink7
{
	public class RelativeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indexed by channel 0–7 and filled in buildGuiControls at load; each slot holds null
		/// until then.
		/// </summary>
		private GroupBox[] groupBoxes = new GroupBox[8];
		private TextBox[] textBoxes = new TextBox[8];
		private ComboBox[] comboBoxes = new ComboBox[8];
		private CheckBox[] checkBoxes = new CheckBox[8];

		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Label labelComment;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public RelativeForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelativeForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.labelComment = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCANCEL
			// 
			this.buttonCancel.Location = new System.Drawing.Point(230, 419);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 36;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOk.Location = new System.Drawing.Point(142, 419);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 35;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// labelComment
			// 
			this.labelComment.AutoSize = true;
			this.labelComment.Location = new System.Drawing.Point(12, 391);
			this.labelComment.Name = "labelComment";
			this.labelComment.Size = new System.Drawing.Size(213, 12);
			this.labelComment.TabIndex = 37;
			this.labelComment.Text = "DMM形式で数値と単位を入力してください。";
			// 
			// RelativeForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(317, 454);
			this.Controls.Add(this.labelComment);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RelativeForm";
			this.Text = "RelativeForm";
			this.Load += new System.EventHandler(this.RelativeForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// CANCELボタンイベントハンドラ
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching SettingData, discarding edits.
            Close();
            Dispose();
			return;
        }

        /// <summary>
        /// OKボタンイベントハンドラ
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            int i;
            double value;

            // 書式チェック
            for (i = 0; i < 8; ++i) {
                // Every channel's text must parse as a double, even when disabled. The first
                // failure shows an error naming the 1-based channel (i=2 gives "CH3") and saves
                // nothing.
                if (!double.TryParse(textBoxes[i].Text, out value)) {
                    MessageBox.Show("CH" + (i + 1) + ResourceMng.Instance.resMgr.GetString("IsInvalidValue"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (checkBoxes[i].Checked == true) {
                    // Only enabled channels are range-checked, against RELATIVE.minArray and
                    // maxArray at the selected unit index; both bounds are inclusive.
                    if (RELATIVE.maxArray[comboBoxes[i].SelectedIndex] < value || RELATIVE.minArray[comboBoxes[i].SelectedIndex] > value) {
                        String message1 = ResourceMng.Instance.resMgr.GetString("IsOutrangeValue");
                        String message2 = ResourceMng.Instance.resMgr.GetString("ValidRangeIs");
                        String message3 = ResourceMng.Instance.resMgr.GetString("EndSentence");
                        String message4 = ResourceMng.Instance.resMgr.GetString("RangeMark");
                        MessageBox.Show("CH" + (i + 1) + message1 + "\n"
                                        + message2 + RELATIVE.minArray[comboBoxes[i].SelectedIndex] + message4 + RELATIVE.maxArray[comboBoxes[i].SelectedIndex] + message3, 
                                         "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }
            }

            // 設定値変更
            for (i = 0; i < 8; ++i) {
                // Reached only when all eight passed. double.Parse reads the same text TryParse
                // accepted, so it succeeds.
                SettingData.Instance.RelativeValids[i] = checkBoxes[i].Checked;
                SettingData.Instance.RelativeValues[i] = double.Parse(textBoxes[i].Text);
                SettingData.Instance.RelativeUnits[i] = comboBoxes[i].SelectedIndex;
            }
			
            // 情報ウインドウ値更新
            FormsInfo.Instance.InfoDispForm.dispInfo();
            // グラフフォーム更新
            FormsInfo.Instance.GraphForm.setTitle();
			
            Close();
            Dispose();
		}

        private void RelativeForm_Load(object sender, EventArgs e)
        {
            FormsInfo.Instance.MainForm.setWholeDisp();
            // Centres the dialog over WholeLocation/WholeSize. Example: X 100, width 1000 and
            // dialog width 333 give X = 100 + 667/2 = 433.
            this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                      FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // The controls must exist before setSettingInfo fills them.
            buildGuiControls();
            setSettingInfo();
			
            this.CancelButton = buttonCancel;
            this.AcceptButton = buttonOk;
        }

        /// <summary>
        /// コントロール生成
        /// </summary>
        private void buildGuiControls()
        {
            //フォーム
            this.Text = ResourceMng.Instance.resMgr.GetString("Relative");

            //グループボックス
            for (int i = 0; i < 8; ++i) {
                groupBoxes[i] = new System.Windows.Forms.GroupBox();
                groupBoxes[i].Size = new System.Drawing.Size(295, 45);
                // Groups stack 47 px apart from y 7, so CH8 sits at 336, above the comment label
                // at 391.
                groupBoxes[i].Location = new System.Drawing.Point(10, 7 + 47 * i);
                groupBoxes[i].Text = "CH" + (i + 1);
                this.Controls.Add(groupBoxes[i]);

                //入力テキストボックス
                textBoxes[i] = new System.Windows.Forms.TextBox();
                textBoxes[i].Location = new System.Drawing.Point(18, 16);
                textBoxes[i].Size = new System.Drawing.Size(80, 19);
                textBoxes[i].TextAlign = HorizontalAlignment.Center;
                textBoxes[i].MaxLength = 8;
                groupBoxes[i].Controls.Add(textBoxes[i]);

                //単位コンボボックス
                comboBoxes[i] = new System.Windows.Forms.ComboBox();
                comboBoxes[i].Location = new System.Drawing.Point(105, 15);
                comboBoxes[i].Size = new System.Drawing.Size(71, 20);
                // DropDownList allows only the listed units, so SelectedIndex stays a valid item
                // once set.
                comboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                groupBoxes[i].Controls.Add(comboBoxes[i]);
                foreach(String str in DMMCommonInfo.FUNC.ArrayWithPrefix) {
                    comboBoxes[i].Items.Add(str);
                }

                //有効チェックボックス
                checkBoxes[i] = new System.Windows.Forms.CheckBox();
                checkBoxes[i].Location = new System.Drawing.Point(196, 19);
                checkBoxes[i].Size = new System.Drawing.Size(95, 16);
                checkBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("KeepValid");
                // One handler serves all eight check boxes.
                checkBoxes[i].Click += new EventHandler(check_Click);
                groupBoxes[i].Controls.Add(checkBoxes[i]);
            }
        }

        /// <summary>
        /// 設定情報の取得
        /// </summary>
        private void setSettingInfo()
        {
            for (int i = 0; i < 8; ++i)
            {
                textBoxes[i].Text = SettingData.Instance.RelativeValues[i].ToString();
                // The stored unit index must lie within the combo's item range.
                comboBoxes[i].SelectedIndex = SettingData.Instance.RelativeUnits[i];
                checkBoxes[i].Checked = SettingData.Instance.RelativeValids[i];
                // Disabled channels still show their values, greyed out.
                textBoxes[i].Enabled = SettingData.Instance.RelativeValids[i];
                comboBoxes[i].Enabled = SettingData.Instance.RelativeValids[i];
            }

            labelComment.Text = ResourceMng.Instance.resMgr.GetString("RelativeComment");
            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        private void check_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < groupBoxes.Length; ++i)
            {
                // The channel is found by matching the sender's parent group box.
                if (((CheckBox)sender).Parent == groupBoxes[i])
                {
                    // Relative and scaling can't both be on for a channel. OK clears scaling in
                    // SettingData at once, even if this dialog is then cancelled; Cancel unchecks
                    // the box and leaves the inputs as they were.
                    if (checkBoxes[i].Checked && SettingData.Instance.ScalingValids[i]) {
                        String warning = ResourceMng.Instance.resMgr.GetString("RelativeWarning1");
                        String comment = ResourceMng.Instance.resMgr.GetString("RelativeWarning2");
                        if(MessageBox.Show("CH" + (i + 1) + warning + "\n" + comment, "PCLink7", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK ) {
                            SettingData.Instance.ScalingValids[i] = false;
                            FormsInfo.Instance.InfoDispForm.dispInfo();
                            FormsInfo.Instance.GraphForm.setTitle();
                        }
                        else {
                            checkBoxes[i].Checked = false;
                            return;
                        }
                    }
                    // The inputs follow the check box state.
                    textBoxes[i].Enabled = checkBoxes[i].Checked;
                    comboBoxes[i].Enabled = checkBoxes[i].Checked;
                    return;
                }
            }
        }
    }
}
