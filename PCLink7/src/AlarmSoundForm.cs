/*
 * Edits the alarm-sound settings held in the shared SettingData singleton: one WAV file path that
 * plays on alarm, and a second one that plays when OK data is received. On load, setInfoGui copies
 * the stored values into the controls. Each audition button starts a looping SoundPlayer on its
 * path, and a second click stops and frees it. The reference buttons pick a .wav path through a
 * file dialog. Nothing goes back to SettingData until buttonOk_Click validates the second counts,
 * and FormClosed stops any player still running.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Media;
using System.IO;
using DMMCommonInfo;

namespace PCLink7
{
    public partial class AlarmSoundForm : Form
    {
        /// <summary>
        /// Start folder for the file dialogs, used only when the matching path box is empty.
        /// </summary>
        private string defaultPath = "c:\\Windows\\Media\\";

        public AlarmSoundForm()
        {
            InitializeComponent();
        }

        #region フォームのイベント
        /// <summary>
        /// ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AlarmSoundForm_Load(object sender, EventArgs e)
        {
            // 親ウィンドウを最大化する
            FormsInfo.Instance.MainForm.setWholeDisp();

            // Centres the dialog on the area that FormsInfo reports, using integer division; with
            // X=0, width 1000 and a 500-wide form, the left edge lands at 250.
            this.Location = new System.Drawing.Point(FormsInfo.Instance.WholeLocation.X +
                (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y +
                (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // 多言語設定
            setStrings();

            // setStrings runs first, so the audition buttons show the localised "audition" text
            // before any player is started.
            setInfoGui();

            // Lets Esc trigger cancel and Enter trigger OK, which is the same as clicking those
            // buttons.
            this.CancelButton = buttonCancel;
            this.AcceptButton = buttonOk;
        }

        /// <summary>
        /// Fills the controls from SettingData; it assumes setStrings has already run and that no
        /// player is active yet.
        /// </summary>
        private void setInfoGui()
        {
            // An empty or missing stored path clears the box, and the audition and OK handlers
            // treat a cleared box as "no file".
            if (SettingData.Instance.AlarmSoundPath != null &&
                SettingData.Instance.AlarmSoundPath.Length > 0)
            {
                richTextBox.Text = SettingData.Instance.AlarmSoundPath;
            }
            else
            {
                richTextBox.Text = null;
            }

            // Exactly one of the two radio buttons is checked, so the alarm either plays for the
            // whole alarm or for the number of seconds in NGTextBox.
            if (SettingData.Instance.BIsSoundDuringAlarm)
            {
                DuringRadioButton.Checked = true;
            }
            else
            {
                SecRadioButton.Checked = true;
            }

            // A stored count of zero or less is replaced with 3 and written back into SettingData,
            // so the change persists even if the dialog is later cancelled.
            if (SettingData.Instance.SoundSecond <= 0)
            {
                SettingData.Instance.SoundSecond = 3;
            }
            NGTextBox.Text = SettingData.Instance.SoundSecond.ToString();

            if (SettingData.Instance.OKSoundPath != null &&
                SettingData.Instance.OKSoundPath.Length > 0)
            {
                richTextBoxOK.Text = SettingData.Instance.OKSoundPath;
            }
            else
            {
                richTextBoxOK.Text = null;
            }

            // Same defaulting for the OK sound, but the fallback is 1 second.
            if (SettingData.Instance.OKSoundSecond <= 0)
            {
                SettingData.Instance.OKSoundSecond = 1;
            }
            OKTextBox.Text = SettingData.Instance.OKSoundSecond.ToString();

            // The OK sound's path box, seconds box and audition button are enabled only while the
            // checkbox is ticked; checkBoxNotAlarm_CheckedChanged repeats this rule whenever the
            // checkbox changes.
            checkBoxNotAlarm.Checked = SettingData.Instance.BIsOKSound;
            richTextBoxOK.Enabled = checkBoxNotAlarm.Checked;
            OKTextBox.Enabled = checkBoxNotAlarm.Checked;
            OKAuditionButton.Enabled = checkBoxNotAlarm.Checked; 
        }
        #endregion

        #region 外部公開パブリック

        /// <summary>
        /// 各ウインドウのテキスト等を言語に応じて変更
        /// </summary>
        public void setStrings()
        {
            // フォームのテキストを変更
            this.Text = ResourceMng.Instance.resMgr.GetString("AlarmSoundTitle");
            // Both seconds labels use the same resource key.
            this.DuringRadioButton.Text = ResourceMng.Instance.resMgr.GetString("SoundDuringAlarm");
            this.label1.Text = ResourceMng.Instance.resMgr.GetString("SoundPeriodAlarm");
            this.label3.Text = ResourceMng.Instance.resMgr.GetString("SoundPeriodAlarm");

            this.ReferLabel.Text = ResourceMng.Instance.resMgr.GetString("Refer");
            this.AuditionButton.Text = ResourceMng.Instance.resMgr.GetString("audition");

            this.checkBoxNotAlarm.Text = ResourceMng.Instance.resMgr.GetString("DoSoundWhenGetOKData");
            this.ReferLabel2.Text = ResourceMng.Instance.resMgr.GetString("Refer");
            this.OKAuditionButton.Text = ResourceMng.Instance.resMgr.GetString("audition");
        }
        #endregion


        #region private GUI
        /// <summary>
        /// Toggles a preview of the alarm file: the first click starts looping playback and sets
        /// the button text to "Stop", and the next click stops it and restores "audition".
        /// </summary>
        private void AuditionButton_Click(object sender, EventArgs e)
        {
            // With no path there is nothing to play, and the button label is left unchanged.
            if (richTextBox.Text == null || richTextBox.Text.Length == 0)
            {
                return;
            }

            // A non-null alarmPlayer means a preview is playing, so this click should stop it.
            if (alarmPlayer == null)
            {
                alarmPlayer = new SoundPlayer(richTextBox.Text);
                if (alarmPlayer != null)
                {
                    try
                    {
                        alarmPlayer.PlayLooping();
                    }
                    catch (Exception ex)
                    {
                        // If the file cannot be played (for example a missing or non-WAV file),
                        // the player is released and set back to null so the next click tries
                        // again instead of trying to stop it.
                        alarmPlayer.Dispose();
                        alarmPlayer = null;
                        MessageBox.Show(ex.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    AuditionButton.Text = ResourceMng.Instance.resMgr.GetString("Stop");
                }
            }
            else
            {
                // Stop is called before Dispose so the looping sound ends; clearing the field
                // returns the button to its start state.
                alarmPlayer.Stop();
                alarmPlayer.Dispose();
                alarmPlayer = null;
                AuditionButton.Text = ResourceMng.Instance.resMgr.GetString("audition");
            }
        }
        #endregion

        /// <summary>
        /// Audition players; each is non-null only while its preview is looping. The matching click
        /// handler and FormClosed are the places that end playback and clear them.
        /// </summary>
        private SoundPlayer alarmPlayer = null;
        private SoundPlayer okPlayer = null;

        /// <summary>
        /// Stops any preview still looping, so sound does not continue after the dialog closes,
        /// including after OK or Cancel.
        /// </summary>
        private void AlarmSoundForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (alarmPlayer != null)
            {
                alarmPlayer.Stop();
                alarmPlayer.Dispose();
                alarmPlayer = null;
            }
            if (okPlayer != null)
            {
                okPlayer.Stop();
                okPlayer.Dispose();
                okPlayer = null;
            }
        }

        /// <summary>
        /// Checks the two seconds fields and saves the alarm settings and then the OK-sound
        /// settings into SettingData before closing.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // When parsing fails, TryParse sets sec to 0. If the alarm plays for the whole alarm,
            // bad seconds text is allowed, and 0 then skips the update.
            int sec = -1;
            if (!int.TryParse(NGTextBox.Text, out sec))
            {
                if (DuringRadioButton.Checked == false)
                {
                    MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SetSecondIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Zero or negative counts are not stored; for example, "0" or "-2" keeps the previous
            // SoundSecond.
            if (sec > 0)
            {
                SettingData.Instance.SoundSecond = sec;
            }
            // The alarm settings are already written at this point, so if the OK-seconds check
            // below fails, these stay applied while the OK settings remain unchanged.
            SettingData.Instance.AlarmSoundPath = richTextBox.Text;
            SettingData.Instance.BIsSoundDuringAlarm = DuringRadioButton.Checked;

            // The OK seconds must parse even when the OK-sound checkbox is unticked.
            if (!int.TryParse(OKTextBox.Text, out sec))
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("OKSecondIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (sec > 0)
            {
                SettingData.Instance.OKSoundSecond = sec;
            }
            SettingData.Instance.OKSoundPath = richTextBoxOK.Text;
            SettingData.Instance.BIsOKSound = checkBoxNotAlarm.Checked;

            // Close raises FormClosed, which stops the players, before the form is disposed.
            this.Close();
            this.Dispose();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Chooses the alarm WAV file. The box changes only when the user confirms a name ending in
        /// ".wav".
        /// </summary>
        private void ReferButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = ResourceMng.Instance.resMgr.GetString("WaveFileOfAlarm");
            openFileDialog1.Filter = ResourceMng.Instance.resMgr.GetString("WaveFiles");

            // If a path is already set, the dialog opens with that full path as both the start
            // directory and the preselected file name.
            if (richTextBox.Text == null || richTextBox.Text.Length == 0)
            {
                openFileDialog1.InitialDirectory = defaultPath;
            }
            else
            {
                openFileDialog1.InitialDirectory = richTextBox.Text;
                openFileDialog1.FileName = richTextBox.Text;
            }
            // Names of files that do not exist are accepted by the dialog, so the extension test
            // below is the only check made.
            openFileDialog1.CheckFileExists = false;

            try
            {

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string extension = Path.GetExtension(openFileDialog1.FileName);
                    // The comparison is case-sensitive: "C:\a\b.WAV" gives ".WAV", so it shows
                    // NotWaveFile and leaves the box unchanged.
                    if (extension == ".wav")
                    {
                        richTextBox.Text = openFileDialog1.FileName;
                    }
                    else
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NotWaveFile"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog is shown as a warning, and the path box is left as
                // it was.
                MessageBox.Show(ex.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void checkBoxNotAlarm_CheckedChanged(object sender, EventArgs e)
        {
            richTextBoxOK.Enabled = checkBoxNotAlarm.Checked;
            OKTextBox.Enabled = checkBoxNotAlarm.Checked;
            OKAuditionButton.Enabled = checkBoxNotAlarm.Checked; 
        }

        /// <summary>
        /// Same start/stop toggle as AuditionButton_Click, using okPlayer and the OK-sound path. It
        /// can run only while checkBoxNotAlarm keeps the button enabled.
        /// </summary>
        private void OKAuditionButton_Click(object sender, EventArgs e)
        {
            if (richTextBoxOK.Text == null || richTextBoxOK.Text.Length == 0)
            {
                return;
            }

            if (okPlayer == null)
            {
                okPlayer = new SoundPlayer(richTextBoxOK.Text);
                if (okPlayer != null)
                {
                    try
                    {
                        okPlayer.PlayLooping();
                    }
                    catch (Exception ex)
                    {
                        okPlayer.Dispose();
                        okPlayer = null;
                        MessageBox.Show(ex.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    OKAuditionButton.Text = ResourceMng.Instance.resMgr.GetString("Stop");
                }
            }
            else
            {
                okPlayer.Stop();
                okPlayer.Dispose();
                okPlayer = null;
                OKAuditionButton.Text = ResourceMng.Instance.resMgr.GetString("audition");
            }
        }

        /// <summary>
        /// Same selection flow as ReferButton_Click, but it fills richTextBoxOK; the dialog reuses
        /// the alarm's title resource.
        /// </summary>
        private void OKReferButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Title = ResourceMng.Instance.resMgr.GetString("WaveFileOfAlarm");
            openFileDialog1.Filter = ResourceMng.Instance.resMgr.GetString("WaveFiles");

            if (richTextBoxOK.Text == null || richTextBoxOK.Text.Length == 0)
            {
                openFileDialog1.InitialDirectory = defaultPath;
            }
            else
            {
                openFileDialog1.InitialDirectory = richTextBoxOK.Text;
                openFileDialog1.FileName = richTextBoxOK.Text;
            }
            openFileDialog1.CheckFileExists = false;

            try
            {

                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string extension = Path.GetExtension(openFileDialog1.FileName);
                    if (extension == ".wav")
                    {
                        richTextBoxOK.Text = openFileDialog1.FileName;
                    }
                    else
                    {
                        MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NotWaveFile"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
