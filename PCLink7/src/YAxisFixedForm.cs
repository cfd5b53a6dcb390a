/*
 * Builds a dialog of eight per-channel boxes, each with a maximum and minimum value text box and a
 * unit combo box, filled from SettingData's fixed Y-axis values and unit indices. The OK handler
 * checks the channels in order. Both texts must parse as doubles. The unit pair must agree, and
 * the raw inputs must stay within twice the RELATIVE limits for the chosen unit. The first failure
 * shows a message, stops checking and leaves the dialog open with SettingData untouched. Only when
 * all eight channels pass are the values and unit indices written back.
 */
using DMMCommonInfo;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PCLink7
{
    public partial class YAxisFixedForm : Form
    {
        /// <summary>
        /// Per-channel controls, indexed by channel number minus one; created in buildGuiControls
        /// and read back by buttonOk_Click.
        /// </summary>
        private GroupBox[] groupBoxes = new GroupBox[8];
        private TextBox []maxTextBoxes = new TextBox[8];
        private TextBox []minTextBoxes = new TextBox[8];
        private ComboBox []maxComboBoxes = new ComboBox[16];
        private ComboBox []minComboBoxes = new ComboBox[16];
        private Label []maxLabels = new Label[8];
        private Label []minLabels = new Label[8];

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public YAxisFixedForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Yフィックス設定フォームロード時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YAxisFixedForm_Load(object sender, EventArgs e)
        {
            // Called before the centring below reads FormsInfo's WholeLocation and WholeSize.
            FormsInfo.Instance.MainForm.setWholeDisp();

            //フォームの中央配置
            Location = new Point(FormsInfo.Instance.WholeLocation.X +
                                 (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                                 FormsInfo.Instance.WholeLocation.Y +
                                 (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            // A fixed border stops resizing, which keeps the absolute pixel layout of the channel
            // boxes built below intact.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;     //最大化ボタンを無効
            this.MinimizeBox = false;     //最小化ボタンを無効

            //GUI作成
            buildGuiControls();
            //各種設定情報の設定
            setSettingInfo();

            // Escape now triggers Cancel and Enter triggers OK, so keyboard dismissal runs the
            // same click handlers.
            CancelButton = this.buttonCancel;
            AcceptButton = this.buttonOk;
        }

        /// <summary>
        /// 各種設定情報を表示する。
        /// </summary>
        private void setSettingInfo()
        {
        }

        /// <summary>
        /// GUI作成
        /// </summary>
        private void buildGuiControls()
        {
            //テキスト設定
            this.Text = ResourceMng.Instance.resMgr.GetString("YAxisFixed");
            // Replaces the designer's fixed label text with the localized comment.
            this.label1.Text = ResourceMng.Instance.resMgr.GetString("YAxisFixedComment");

            //GUI作成
            for (int i = 0; i < 8; i++)
            {
                groupBoxes[i] = new GroupBox();
                groupBoxes[i].Size = new System.Drawing.Size(205, 70);
                groupBoxes[i].Text = "CH" + (i + 1).ToString();
                // Channels 0–3 fill the left column at x=12 and channels 4–7 the right column at
                // x=234; rows are 75 px apart for 70 px high boxes. For example, i=5 gives
                // y=7+1*75=82, x=234.
                int x = 12;
                int y = 7;
                if (i >= 4)
                {
                    y += (i - 4) * 75;
                    x += 222;
                }
                else
                {
                    y += i * 75;
                }
                groupBoxes[i].Location = new System.Drawing.Point(x, y);
                this.Controls.Add(groupBoxes[i]);

                //GroupBox《最大値ラベル
                maxLabels[i] = new Label();
                maxLabels[i].Size = new System.Drawing.Size(30, 12);
                maxLabels[i].Text = ResourceMng.Instance.resMgr.GetString("Max");
                maxLabels[i].Location = new System.Drawing.Point(15, 19);
                groupBoxes[i].Controls.Add(maxLabels[i]);
                //GroupBox《最小値ラベル
                minLabels[i] = new Label();
                minLabels[i].Size = new System.Drawing.Size(30, 12);
                minLabels[i].Text = ResourceMng.Instance.resMgr.GetString("Mini");
                minLabels[i].Location = new System.Drawing.Point(15, 43);
                groupBoxes[i].Controls.Add(minLabels[i]);

                //GroupBox《最大値テキスト
                maxTextBoxes[i] = new TextBox();
                maxTextBoxes[i].Size = new Size(67, 19);
                maxTextBoxes[i].Location = new Point(50, 16);
                maxTextBoxes[i].TextAlign = HorizontalAlignment.Center;
                // The stored double is shown with ToString in the current culture, the same
                // culture TryParse uses when OK checks it; MaxLength caps typed input at 8
                // characters.
                maxTextBoxes[i].Text = SettingData.Instance.MaxYFixedValues[i].ToString();
                maxTextBoxes[i].MaxLength = 8;
                groupBoxes[i].Controls.Add(maxTextBoxes[i]);
                //GroupBox《最小値テキスト
                minTextBoxes[i] = new TextBox();
                minTextBoxes[i].Size = new Size(67, 19);
                minTextBoxes[i].Location = new Point(50, 40);
                minTextBoxes[i].TextAlign = HorizontalAlignment.Center;
                minTextBoxes[i].Text = SettingData.Instance.MinYFixedValues[i].ToString();
                minTextBoxes[i].MaxLength = 8;
                groupBoxes[i].Controls.Add(minTextBoxes[i]);

                //GroupBox《最大値コンボボックス
                maxComboBoxes[i] = new ComboBox();
                maxComboBoxes[i].Size = new Size(71, 20);
                maxComboBoxes[i].Location = new System.Drawing.Point(124, 15);
                maxComboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                groupBoxes[i].Controls.Add(maxComboBoxes[i]);
                // Items are every FUNC.ArrayWithPrefix entry followed by one extra unitless
                // scaling entry, so the scaling choice sits at index ArrayWithPrefix.Length.
                foreach (string s in FUNC.ArrayWithPrefix)
                {
                    maxComboBoxes[i].Items.Add(s);                 //（  選択リストへ格納 
                }
                //Continue同様、単位無しの選択肢も追加
                string scaling = ResourceMng.Instance.resMgr.GetString("ScalingSmall");
                maxComboBoxes[i].Items.Add(scaling);

                // The stored unit index must be -1 or below the item count, otherwise setting
                // SelectedIndex throws ArgumentOutOfRangeException.
                maxComboBoxes[i].SelectedIndex = SettingData.Instance.MaxYFixedUnits[i];

                minComboBoxes[i] = new ComboBox();
                minComboBoxes[i].Size = new Size(71, 20);
                minComboBoxes[i].Location = new System.Drawing.Point(124, 39);
                minComboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                groupBoxes[i].Controls.Add(minComboBoxes[i]);

                // The minimum combo gets the same item list in the same order, so equal indices on
                // both combos mean the same unit.
                foreach (string s in FUNC.ArrayWithPrefix)
                {
                    minComboBoxes[i].Items.Add(s);                 //（  選択リストへ格納 
                }
                //Continue同様、単位無しの選択肢も追加
                minComboBoxes[i].Items.Add(scaling);

                minComboBoxes[i].SelectedIndex = SettingData.Instance.MinYFixedUnits[i];
            }

            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// OKボタンが押された際の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            bool ret = true;
            // Checks run channel by channel; each break leaves the loop on the first failing
            // channel, so only one error message appears per click.
            for (int i = 0; i < 8; i++)
            {
                double maxInput = 0;
                if (!double.TryParse(maxTextBoxes[i].Text, out maxInput))
                {
                    ret = false;
                    MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("MaxValueIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                double minInput = 0;
                if (!double.TryParse(minTextBoxes[i].Text, out minInput))
                {
                    ret = false;
                    MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("MinValueIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }
                // Indices below FUNC.Array.Length are unit choices that are normalized and
                // compared; any other pair, such as the scaling entry, must simply be the same
                // index on both combos.
                if (maxComboBoxes[i].SelectedIndex < FUNC.Array.Length && minComboBoxes[i].SelectedIndex < FUNC.Array.Length)
                {
                    double maxValue = maxInput;
                    double minValue = minInput;
                    string maxUnit = FUNC.ArrayWithPrefix[maxComboBoxes[i].SelectedIndex];
                    string minUnit = FUNC.ArrayWithPrefix[minComboBoxes[i].SelectedIndex];
                    // convertValueUnit overwrites both value and unit, so the max/min comparison
                    // and the unit check below act on the converted pair, not on the typed text.
                    CommonTools.Instance.convertValueUnit(minValue, minUnit, out minValue, out minUnit);
                    CommonTools.Instance.convertValueUnit(maxValue, maxUnit, out maxValue, out maxUnit);
                    if (maxValue <= minValue)
                    {
                        ret = false;
                        MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("MaxValueError"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                    // A null converted unit is rejected, and both sides must end up in the
                    // identical unit string.
                    if (maxUnit == null || minUnit == null || maxUnit != minUnit)
                    {
                        ret = false;
                        MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("MaxUnitError"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }else if (maxComboBoxes[i].SelectedIndex != minComboBoxes[i].SelectedIndex)
                {
                    ret = false;
                    MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("MaxUnitError"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                }

                // Compares the raw typed maximum, not the converted one, with twice the
                // RELATIVE.maxArray entry at the combo index; indices past that array skip the
                // check. For example, an entry of 6 allows up to 12, so typing 15 fails.
                if(maxComboBoxes[i].SelectedIndex < RELATIVE.maxArray.Length && RELATIVE.maxArray[maxComboBoxes[i].SelectedIndex] * 2 < maxInput)
                {
                    //クリッピング範囲外エラーメッセージ
                    string errMsg1 = ResourceMng.Instance.resMgr.GetString("IsOutrangeValue");
                    string errMsg2 = ResourceMng.Instance.resMgr.GetString("ValidRangeIs");
                    string errMsg3 = ResourceMng.Instance.resMgr.GetString("EndSentence");
                    string errMsg4 = ResourceMng.Instance.resMgr.GetString("RangeMark");

                    MessageBox.Show("CH" + (i + 1).ToString() + errMsg1 + "\n" + errMsg2 +
                        (RELATIVE.maxArray[maxComboBoxes[i].SelectedIndex] * 2).ToString()
                        + errMsg4 + (RELATIVE.maxArray[maxComboBoxes[i].SelectedIndex] * 2).ToString()
                        + errMsg3, "PCLink7", MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
                    ret = false;
                    break;
                }

                // Fails when the raw typed minimum is below twice the RELATIVE.minArray entry at
                // the minimum combo's index.
                if (minComboBoxes[i].SelectedIndex < RELATIVE.maxArray.Length && RELATIVE.minArray[minComboBoxes[i].SelectedIndex] * 2 > minInput)
                {
                    //クリッピング範囲外エラーメッセージ
                    string errMsg1 = ResourceMng.Instance.resMgr.GetString("IsOutrangeValue");
                    string errMsg2 = ResourceMng.Instance.resMgr.GetString("ValidRangeIs");
                    string errMsg3 = ResourceMng.Instance.resMgr.GetString("EndSentence");
                    string errMsg4 = ResourceMng.Instance.resMgr.GetString("RangeMark");

                    MessageBox.Show("CH" + (i + 1).ToString() + errMsg1 + "\n" + errMsg2 + 
                        (RELATIVE.minArray[minComboBoxes[i].SelectedIndex] * 2).ToString() 
                        + errMsg4 +(RELATIVE.minArray[minComboBoxes[i].SelectedIndex] * 2).ToString() 
                        + errMsg3, "PCLink7", MessageBoxButtons.OK,
                             MessageBoxIcon.Error);
                    ret = false;
                    break;
                }
            }

            // Any failure returns with the dialog still open and nothing saved, including channels
            // that passed before the failing one.
            if (!ret)
            {
                return;
            }
            // Every text already passed TryParse above, so double.Parse yields the same values
            // that were checked.
            for (int i = 0; i < 8; i++)
            {
                SettingData.Instance.MaxYFixedValues[i] = double.Parse(maxTextBoxes[i].Text);
                SettingData.Instance.MinYFixedValues[i] = double.Parse(minTextBoxes[i].Text);
                // Unit choices are stored as combo indices, which buildGuiControls later feeds
                // straight back into SelectedIndex.
                SettingData.Instance.MaxYFixedUnits[i] = maxComboBoxes[i].SelectedIndex;
                SettingData.Instance.MinYFixedUnits[i] = minComboBoxes[i].SelectedIndex;
            }
            Close();
            base.Dispose();
            this.DialogResult = DialogResult.OK;
        }
        
        /// <summary>
        /// Cancel closes the dialog without writing anything back to SettingData.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
            base.Dispose();
        }
    }
}
