/*
 * Edits two optional print strings, a title and a Y-axis comment, together with the flags that
 * turn each one on, all stored in the shared SettingData singleton. On load, the controls are
 * filled from SettingData; each checkbox enables its own text box; and only OK writes the four
 * values back before closing.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PCLink7
{
    public partial class PrintForm : Form
    {
        public PrintForm()
        {
            InitializeComponent();
        }

        #region フォームのイベント
        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintForm_Load(object sender, EventArgs e)
        {
            // 親ウィンドウを最大化する
            FormsInfo.Instance.MainForm.setWholeDisp();

            // Centres the dialog on the area FormsInfo reports, using integer division; for
            // example, X=100, width 800 and a 326-wide form give a left edge at 337.
            this.Location = new System.Drawing.Point(FormsInfo.Instance.WholeLocation.X +
                (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y +
                (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // 多言語設定
            setStrings();

            setInfoGui();

            // Esc runs cancel, which discards edits, and Enter runs OK, which saves them.
            this.CancelButton = buttonCancel;
            this.AcceptButton = buttonOk;

        }
        #endregion

        #region 外部公開パブリック

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            // フォームのテキストを変更
            this.Text = ResourceMng.Instance.resMgr.GetString("SettingPrintStr");
            this.checkBoxTitle.Text = ResourceMng.Instance.resMgr.GetString("SettingTitle");
            this.checkBoxYaxis.Text = ResourceMng.Instance.resMgr.GetString("SettingYAxis");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }
        #endregion

        #region private GUI
        /// <summary>
        /// The flags are applied before the texts. A text box that is disabled still shows its
        /// stored string and is saved again on OK.
        /// </summary>
        private void setInfoGui()
        {
            checkBoxTitle.Checked = SettingData.Instance.BIsPrintTitle;
            checkBoxYaxis.Checked = SettingData.Instance.BIsPrintYStr;
            textBoxTitle.Enabled = checkBoxTitle.Checked;
            textBoxYaxis.Enabled = checkBoxYaxis.Checked;

            textBoxTitle.Text = SettingData.Instance.PrintTitle;
            textBoxYaxis.Text = SettingData.Instance.PrintYStr;
        }
        #endregion

        private void PrintForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// All four values are stored without any checks, so an empty title or comment is saved as
        /// it is.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            SettingData.Instance.BIsPrintTitle = checkBoxTitle.Checked;
            SettingData.Instance.BIsPrintYStr = checkBoxYaxis.Checked;
            SettingData.Instance.PrintTitle = textBoxTitle.Text;
            SettingData.Instance.PrintYStr = textBoxYaxis.Text;
            
            this.Close();
            this.Dispose();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Keeps the title box enabled only while printing of the title is ticked; the Y-axis
        /// handler below does the same for its own box.
        /// </summary>
        private void checkBoxTitle_CheckedChanged(object sender, EventArgs e)
        {
            textBoxTitle.Enabled = checkBoxTitle.Checked;
        }

        private void checkBoxYaxis_CheckedChanged(object sender, EventArgs e)
        {
            textBoxYaxis.Enabled = checkBoxYaxis.Checked;
        }

    }
}
