/*
 * Edits the graph display colors: eight channel colors, a SUB channel color, two background
 * colors, and the scale-line and date-line colors. Each color is held as the BackColor of a small
 * label beside its button. Clicking a button opens a color dialog seeded with that label's color
 * and writes the choice back to the label. On load, buildGui creates the eight channel button and
 * label pairs, setStrings localizes texts, and setInfoGui copies the SettingData colors into the
 * labels. Only OK copies the label colors back to SettingData and redraws the graph; Cancel
 * discards them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


namespace PCLink7
{
	/// <summary>
	/// 表示色動的設定フォーム。
	/// </summary>
	public class SettingColorForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelBKRead;
        private System.Windows.Forms.Button buttonBackRead;
        private System.Windows.Forms.Label labelBKNormal;
        private System.Windows.Forms.Button buttonBackNormal;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Filled by buildGui; element ct is channel ct + 1 and matches SettingData color index ct.
        /// </summary>
        private Button[] settingButtons = new Button[8]; //色設定のためのボタン.
        /// <summary>
        /// Each label's BackColor is the working color for its channel until OK stores it.
        /// </summary>
        private Label[] colorLabels = new Label[8]; //現在設定色表示用のラベル.
        private System.Windows.Forms.Label labelScaleLine;
        private System.Windows.Forms.Button buttonScaleLine;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Label labelSubCh;
        private System.Windows.Forms.Button buttonSubCH;
        private System.Windows.Forms.Label labelDateLine;
        private System.Windows.Forms.Button buttonDateLine;
		/// <summary>
		/// SettingColorFormのコンストラクタ.
		/// </summary>
		public SettingColorForm()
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

		#region Windows フォーム デザイナ生成コード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingColorForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSubCh = new System.Windows.Forms.Label();
            this.buttonSubCH = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelDateLine = new System.Windows.Forms.Label();
            this.buttonDateLine = new System.Windows.Forms.Button();
            this.labelScaleLine = new System.Windows.Forms.Label();
            this.buttonScaleLine = new System.Windows.Forms.Button();
            this.labelBKRead = new System.Windows.Forms.Label();
            this.buttonBackRead = new System.Windows.Forms.Button();
            this.labelBKNormal = new System.Windows.Forms.Label();
            this.buttonBackNormal = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSubCh);
            this.groupBox1.Controls.Add(this.buttonSubCH);
            this.groupBox1.Location = new System.Drawing.Point(14, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(269, 169);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CH";
            // 
            // labelSubCh
            // 
            this.labelSubCh.AutoSize = true;
            this.labelSubCh.BackColor = System.Drawing.Color.Blue;
            this.labelSubCh.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSubCh.Location = new System.Drawing.Point(231, 139);
            this.labelSubCh.Name = "labelSubCh";
            this.labelSubCh.Size = new System.Drawing.Size(19, 14);
            this.labelSubCh.TabIndex = 18;
            this.labelSubCh.Text = "   ";
            // 
            // buttonSubCH
            // 
            this.buttonSubCH.Location = new System.Drawing.Point(150, 134);
            this.buttonSubCH.Name = "buttonSubCH";
            this.buttonSubCH.Size = new System.Drawing.Size(75, 23);
            this.buttonSubCH.TabIndex = 17;
            this.buttonSubCH.Text = "SUB";
            this.buttonSubCH.UseVisualStyleBackColor = true;
            this.buttonSubCH.Click += new System.EventHandler(this.buttonSubCH_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelDateLine);
            this.groupBox2.Controls.Add(this.buttonDateLine);
            this.groupBox2.Controls.Add(this.labelScaleLine);
            this.groupBox2.Controls.Add(this.buttonScaleLine);
            this.groupBox2.Controls.Add(this.labelBKRead);
            this.groupBox2.Controls.Add(this.buttonBackRead);
            this.groupBox2.Controls.Add(this.labelBKNormal);
            this.groupBox2.Controls.Add(this.buttonBackNormal);
            this.groupBox2.Location = new System.Drawing.Point(14, 183);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(269, 81);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "背景";
            // 
            // labelDateLine
            // 
            this.labelDateLine.AutoSize = true;
            this.labelDateLine.BackColor = System.Drawing.Color.Blue;
            this.labelDateLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDateLine.Location = new System.Drawing.Point(231, 52);
            this.labelDateLine.Name = "labelDateLine";
            this.labelDateLine.Size = new System.Drawing.Size(19, 14);
            this.labelDateLine.TabIndex = 20;
            this.labelDateLine.Text = "   ";
            // 
            // buttonDateLine
            // 
            this.buttonDateLine.Location = new System.Drawing.Point(150, 47);
            this.buttonDateLine.Name = "buttonDateLine";
            this.buttonDateLine.Size = new System.Drawing.Size(75, 23);
            this.buttonDateLine.TabIndex = 19;
            this.buttonDateLine.Text = "時刻線";
            this.buttonDateLine.UseVisualStyleBackColor = true;
            this.buttonDateLine.Click += new System.EventHandler(this.buttonDateLine_Click);
            // 
            // labelScaleLine
            // 
            this.labelScaleLine.AutoSize = true;
            this.labelScaleLine.BackColor = System.Drawing.Color.Blue;
            this.labelScaleLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelScaleLine.Location = new System.Drawing.Point(96, 52);
            this.labelScaleLine.Name = "labelScaleLine";
            this.labelScaleLine.Size = new System.Drawing.Size(19, 14);
            this.labelScaleLine.TabIndex = 18;
            this.labelScaleLine.Text = "   ";
            // 
            // buttonScaleLine
            // 
            this.buttonScaleLine.Location = new System.Drawing.Point(15, 47);
            this.buttonScaleLine.Name = "buttonScaleLine";
            this.buttonScaleLine.Size = new System.Drawing.Size(75, 23);
            this.buttonScaleLine.TabIndex = 17;
            this.buttonScaleLine.Text = "罫線";
            this.buttonScaleLine.UseVisualStyleBackColor = true;
            this.buttonScaleLine.Click += new System.EventHandler(this.buttonScaleLine_Click);
            // 
            // labelBKRead
            // 
            this.labelBKRead.AutoSize = true;
            this.labelBKRead.BackColor = System.Drawing.Color.Blue;
            this.labelBKRead.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBKRead.Location = new System.Drawing.Point(231, 23);
            this.labelBKRead.Name = "labelBKRead";
            this.labelBKRead.Size = new System.Drawing.Size(19, 14);
            this.labelBKRead.TabIndex = 16;
            this.labelBKRead.Text = "   ";
            // 
            // buttonBackRead
            // 
            this.buttonBackRead.Location = new System.Drawing.Point(150, 18);
            this.buttonBackRead.Name = "buttonBackRead";
            this.buttonBackRead.Size = new System.Drawing.Size(75, 23);
            this.buttonBackRead.TabIndex = 15;
            this.buttonBackRead.Text = "ファイル読出";
            this.buttonBackRead.UseVisualStyleBackColor = true;
            this.buttonBackRead.Click += new System.EventHandler(this.buttonBackRead_Click);
            // 
            // labelBKNormal
            // 
            this.labelBKNormal.AutoSize = true;
            this.labelBKNormal.BackColor = System.Drawing.Color.Blue;
            this.labelBKNormal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelBKNormal.Location = new System.Drawing.Point(96, 23);
            this.labelBKNormal.Name = "labelBKNormal";
            this.labelBKNormal.Size = new System.Drawing.Size(19, 14);
            this.labelBKNormal.TabIndex = 14;
            this.labelBKNormal.Text = "   ";
            // 
            // buttonBackNormal
            // 
            this.buttonBackNormal.Location = new System.Drawing.Point(15, 18);
            this.buttonBackNormal.Name = "buttonBackNormal";
            this.buttonBackNormal.Size = new System.Drawing.Size(75, 23);
            this.buttonBackNormal.TabIndex = 13;
            this.buttonBackNormal.Text = "通常";
            this.buttonBackNormal.UseVisualStyleBackColor = true;
            this.buttonBackNormal.Click += new System.EventHandler(this.buttonBackNormal_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(214, 282);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 30;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(128, 282);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 29;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Location = new System.Drawing.Point(14, 282);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(75, 23);
            this.buttonDefault.TabIndex = 31;
            this.buttonDefault.Text = "初期設定";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // SettingColorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(301, 317);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SettingColorForm";
            this.Text = "SettingColorForm";
            this.Load += new System.EventHandler(this.SettingColorForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		#region フォームロード時
		/// <summary>フォームロード時</summary>
		private void SettingColorForm_Load(object sender, System.EventArgs e)
		{
            FormsInfo.Instance.MainForm.setWholeDisp();

            // Same centering as the other settings forms: a whole width of 1000 and this form's
            // width of 301 give X = WholeLocation.X + 349.
            this.Location = new Point(
                FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // Must run before setInfoGui, which reads colorLabels elements that stay null until
            // buildGui creates them.
            buildGui();

            setStrings();

            setInfoGui();

            this.CancelButton = this.buttonCancel;
            this.AcceptButton = this.buttonOk;
		}
		#endregion

        #region インターフェース画面の構築
        /// <summary>
        /// Lays out channels 1-4 in a left column and channels 5-8 in a right column of groupBox1,
        /// in four rows 29 pixels apart. For ct 5 (CH6), x = 150 and y = 18 + 29 * (5 - 4) = 47,
        /// and its label goes at x 231, y 52. The designer's SUB button sits on the next row down,
        /// at y 134 = 18 + 29 * 4.
        /// </summary>
        private void buildGui()
        {
            int index = 0;
            int nameLeft = 15;
            int loc = 0;
            for (int ct = 0; ct < this.settingButtons.Length; ct++)
            {
                if (ct > 3)
                {
                    nameLeft = 150;
                    loc = 4;
                }
                this.settingButtons[ct] = new Button();
                // The text ends in the channel number, which button_Click parses back into an
                // array index.
                this.settingButtons[ct].Text = ResourceMng.Instance.resMgr.GetString("CH") + (ct + 1).ToString();
                this.settingButtons[ct].Location = new Point(nameLeft, 18 + 29 * ((int)ct - loc));
                this.settingButtons[ct].Size = new Size(75, 23);
                // The shared counter gives the buttons tab indexes 0-7 and the labels 8-15.
                this.settingButtons[ct].TabIndex = index++;
                this.settingButtons[ct].Click += new EventHandler(button_Click);
                this.groupBox1.Controls.Add(this.settingButtons[ct]);
            }

            nameLeft = 96;
            loc = 0;
            // Each label sits 81 pixels right of its button and 5 pixels lower, matching the
            // designer's label positions.
            for (int ct = 0; ct < this.settingButtons.Length; ct++)
            {
                if (ct > 3)
                {
                    nameLeft = 231;
                    loc = 4;
                }
                this.colorLabels[ct] = new Label();
                this.colorLabels[ct].Text = ResourceMng.Instance.resMgr.GetString("   ");
                this.colorLabels[ct].Location = new Point(nameLeft, 23 + 29 * ((int)ct - loc));
                this.colorLabels[ct].Size = new Size(19, 14);
                this.colorLabels[ct].TabIndex = index++;
                this.colorLabels[ct].BorderStyle = BorderStyle.Fixed3D;
                this.groupBox1.Controls.Add(this.colorLabels[ct]);
            }
        }
        #endregion

        #region “OK”ボタン押下時
        /// <summary>
        /// Channel labels go to color indexes 0-7 and SUB goes to 8. setGraphBackColor takes true
        /// for the normal background and false for the read background, the same flags setInfoGui
        /// reads.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            for (int ct = 0; ct < this.colorLabels.Length; ct++)
            {
                SettingData.Instance.setColor(ct, this.colorLabels[ct].BackColor);
            }
            SettingData.Instance.setColor(8, this.labelSubCh.BackColor);
            SettingData.Instance.setGraphBackColor(true, this.labelBKNormal.BackColor);
            SettingData.Instance.setGraphBackColor(false, this.labelBKRead.BackColor);
            SettingData.Instance.setGraphScaleLineColor(this.labelScaleLine.BackColor);
            SettingData.Instance.setGraphDateLineColor(this.labelDateLine.BackColor);

            this.Close();
            this.Dispose();

            // The graph is redrawn after the new colors are stored, with both flags true.
            FormsInfo.Instance.GraphForm.drawGraphSet(true,true);
        }
        #endregion

        #region “キャンセル”ボタン押下時
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The label colors are dropped, and SettingData keeps its earlier values.
            this.Close();
            this.Dispose();
        }
        #endregion

        #region 文字列置換
        public void setStrings()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("SettingGraphColor");
            this.groupBox2.Text = ResourceMng.Instance.resMgr.GetString("BackGround");
            this.buttonBackNormal.Text = ResourceMng.Instance.resMgr.GetString("BKNormalColor");
            this.buttonBackRead.Text = ResourceMng.Instance.resMgr.GetString("BKReadOnly");
            this.buttonScaleLine.Text = ResourceMng.Instance.resMgr.GetString("ScaleLine");
            this.buttonDateLine.Text = ResourceMng.Instance.resMgr.GetString("DateLine");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
            this.buttonDefault.Text = ResourceMng.Instance.resMgr.GetString("DefaultSet");

        }
        #endregion

        #region フォーム要素に現在値をセット
        /// <summary>
        /// フォーム要素に現在値をセットする.
        /// </summary>
        private void setInfoGui()
        {
            // Reverses buttonOk_Click's mapping: indexes 0-7 go to the channel labels, 8 to SUB,
            // and true/false to the normal/read backgrounds.
            for (int ct = 0; ct < this.colorLabels.Length; ct++)
            {
                this.colorLabels[ct].BackColor = SettingData.Instance.getColor(ct);
            }
            this.labelSubCh.BackColor = SettingData.Instance.getColor(8);
            this.labelBKNormal.BackColor = (Color)SettingData.Instance.getGraphBackColor(true);
            this.labelBKRead.BackColor = (Color)SettingData.Instance.getGraphBackColor(false);
            this.labelScaleLine.BackColor = SettingData.Instance.getGraphScaleLineColor();
            this.labelDateLine.BackColor = SettingData.Instance.getGraphDateLineColor();
        }
        #endregion

        #region “色設定”ボタン押下時
        /// <summary>
        /// Example: the text "CH3" gives last "3", converted 3 and index 2. A non-digit last
        /// character or "0" returns with no change.
        /// </summary>
        private void button_Click(Object sender, EventArgs e)
        {
            //ボタン表示文字に“x”(「ch」とかの末尾)が追加されたと仮定して
            //末尾一文字を取り出す.
            string name = ((Button)sender).Text;
            string last = name.Substring(name.Length - 1, 1);

            int converted; //変換用.
            if (!int.TryParse(last, out converted))
            {   //末尾が数字でない.
                return;
            }
            if (converted <= 0)
            {   //有り得ない数字.
                return;
            }
            // Channel numbers start at 1 and array indexes at 0.
            converted--;

            this.colorLabels[converted].BackColor = setColor(this.colorLabels[converted].BackColor);
        }
        #endregion

        #region 色ダイアログ表示
        /// <summary>
        /// 色ダイアログを表示し、OKが押されたらその色、キャンセルで引数と同色を返す.
        /// </summary>
        /// <param name="nowColor"></param>
        /// <returns></returns>
        private Color setColor(Color nowColor)
        {
            // The dialog starts on the current color, and canceling returns that color, so the
            // caller's assignment leaves it unchanged. CustomColors fills the dialog's custom
            // color slots with fixed values.
            ColorDialog cd = new ColorDialog();
            cd.Color = nowColor;
            cd.AllowFullOpen = true;
            cd.SolidColorOnly = false;
            cd.CustomColors = new int[] {
                51 , 102 , 153 , 204 ,
                13056 , 13107 , 13158 , 13209 , 13260 ,
                26112 , 26163 , 26214 , 26265 , 26316 ,
                39168 , 39219 };

            if (cd.ShowDialog() == DialogResult.OK)
            {
                return cd.Color;
            }
            return nowColor;
        }
        #endregion

        #region “通常”押下時
        /// <summary>
        /// Every single-color button follows this pattern: the label next to it holds the working
        /// color.
        /// </summary>
        private void buttonBackNormal_Click(object sender, System.EventArgs e)
        {
            this.labelBKNormal.BackColor = setColor(this.labelBKNormal.BackColor);
        }
        #endregion

        #region “読出”押下時
        private void buttonBackRead_Click(object sender, System.EventArgs e)
        {
            this.labelBKRead.BackColor = setColor(this.labelBKRead.BackColor);
        }
        #endregion

        #region “罫線”押下時
        private void buttonScaleLine_Click(object sender, System.EventArgs e)
        {
            this.labelScaleLine.BackColor = setColor(this.labelScaleLine.BackColor);
        }
        #endregion

        #region “初期設定”ボタン押下時
        /// <summary>
        /// Resets only the labels; the defaults reach SettingData only if OK is pressed afterwards.
        /// </summary>
        private void buttonDefault_Click(object sender, System.EventArgs e)
        {
            int count = 0;
            this.colorLabels[count++].BackColor = COLOR.CH1_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH2_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH3_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH4_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH5_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH6_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH7_DEFAULT;
            this.colorLabels[count++].BackColor = COLOR.CH8_DEFAULT;
            this.labelSubCh.BackColor = COLOR.CHSUB_DEFAULT;
            this.labelBKNormal.BackColor = COLOR.BACK_NORMAL_DEFAULT;
            this.labelBKRead.BackColor = COLOR.BACK_READ_DEFAULT;
            this.labelDateLine.BackColor = COLOR.DATE_LINE_DEFAULT;
            this.labelScaleLine.BackColor = COLOR.SCALE_LINE_DEFAULT;
        }
        #endregion

        #region SUB色“色設定”ボタン押下時
        private void buttonSubCH_Click(object sender, System.EventArgs e)
        {
            this.labelSubCh.BackColor = setColor(this.labelSubCh.BackColor);
        }
        #endregion

        #region “時刻線”ボタン押下時
        private void buttonDateLine_Click(object sender, System.EventArgs e)
        {
            this.labelDateLine.BackColor = setColor(this.labelDateLine.BackColor);
        }
        #endregion

    }
}
