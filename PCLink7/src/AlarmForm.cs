/*
 * Provides a modal dialog for editing alarm and event settings on eight channels, one tab each.
 * Load centers the form, builds every per-channel control in code, copies the stored values from
 * the SettingData singleton into them and then derives which controls are enabled. Checkbox clicks
 * recompute those enabled states for the visible tab through updateCheckBoxEnable. OK validates
 * the numbers, units and ranges of every channel and the mail settings, writes everything back to
 * SettingData, and reinitializes alarm handling and the graph and info displays. A static field
 * carries the last selected tab from one instance of the dialog to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace PCLink7
{
	public class AlarmForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared by every AlarmForm instance. FormClosing stores the selected tab here and
		/// buildGuiControls restores it, so the dialog reopens on the channel last viewed, for as
		/// long as the process runs.
		/// </summary>
		private static int index = 0;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.TabControl tabControl;
		/// <summary>
		/// All these parallel arrays are indexed by channel: element i belongs to tab i, which is
		/// labelled "CH" + (i + 1). The loops hard-code 8, so the array sizes and loop bounds must
		/// change together.
		/// </summary>
		private TabPage[] tabPages = new TabPage[8];
		private GroupBox[] upperGroupBoxes = new GroupBox[8];
		private GroupBox[] lowerGroupBoxes = new GroupBox[8];
		private TextBox[] upperTextBoxes = new TextBox[8];
		private TextBox[] lowerTextBoxes = new TextBox[8];
		private ComboBox[] upperComboBoxes = new ComboBox[8];
		private ComboBox[] lowerComboBoxes = new ComboBox[8];
		private CheckBox[] upperCheckBoxes = new CheckBox[8];
		private CheckBox[] lowerCheckBoxes = new CheckBox[8];
		private Label[] upperLabels = new Label[8];
		private Label[] lowerLabels = new Label[8];
		private Label[] unitUpperLabels = new Label[8];
		private Label[] unitLowerLabels = new Label[8];
		private RadioButton[] upperOutRadioButtons = new RadioButton[8];
		private RadioButton[] upperInRadioButtons = new RadioButton[8];
		private RadioButton[] lowerOutRadioButtons = new RadioButton[8];
		private RadioButton[] lowerInRadioButtons = new RadioButton[8];
		private CheckBox[] drawLineCheckBoxes = new CheckBox[8];
		private CheckBox[] alarmDispCheckBoxes = new CheckBox[8];
		private CheckBox[] alarmSaveCheckBoxes = new CheckBox[8];
		private CheckBox[] alarmMailCheckBoxes = new CheckBox[8];
		private CheckBox[] eventCheckBoxes = new CheckBox[8];
		private CheckBox[] alarmSoundCheckBoxes = new CheckBox[8];
		private Button[] saveButtons = new Button[8];
		private Button[] mailButtons = new Button[8];
		private Button[] soundButtons = new Button[8];
		private bool[] upperValids = new bool[8];
		private bool[] lowerValids = new bool[8];

		/// <summary>
		/// Only the fixed OK and Cancel buttons and the empty tab control exist after construction.
		/// The per-channel arrays stay full of nulls until Load runs buildGuiControls, so no method
		/// that indexes them may run earlier.
		/// </summary>
		public AlarmForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The order matters. setWholeDisp runs before WholeLocation and WholeSize are read.
		/// Controls are built before setSettingInfo indexes them. For example, with WholeLocation.X
		/// 100, WholeSize.Width 800 and form Width 360, X = 100 + (800 - 360) / 2 = 320, using
		/// integer division.
		/// </summary>
		private void AlarmForm_Load(object sender, System.EventArgs e)
		{
			FormsInfo.Instance.MainForm.setWholeDisp();
			this.Location = new Point(FormsInfo.Instance.WholeLocation.X + (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
				FormsInfo.Instance.WholeLocation.Y + (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);
			// Every child control is placed at a fixed pixel position, so the window is given a
			// fixed size with no maximize or minimize box.
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			buildGuiControls();

			setSettingInfo();

			// Pressing Esc runs buttonCancel_Click and pressing Enter runs buttonOk_Click,
			// including the OK validation.
			this.CancelButton = this.buttonCancel;
			this.AcceptButton = this.buttonOk;
		}

		/// <summary>
		/// Creates one tab per channel. The upper limit group sits at y -1 and the lower group, 66
		/// high, sits directly below it at y 66. The action checkboxes follow at y 141 to 263, with
		/// their dialog buttons to the right. Localized texts come from ResourceMng.
		/// </summary>
		private void buildGuiControls()
		{
			this.Text = ResourceMng.Instance.resMgr.GetString("SetAlarmEvent");

			for (int i = 0; i < 8; i++)
			{
				this.tabPages[i] = new TabPage();
				this.tabPages[i].Text = "CH" + (i + 1).ToString();
				this.tabPages[i].Size = new Size(348, 235);
				this.tabControl.Controls.Add(this.tabPages[i]);

				//upper
				this.upperGroupBoxes[i] = new GroupBox();
				this.upperGroupBoxes[i].Size = new Size(333, 66);
				this.upperGroupBoxes[i].Location = new Point(6, -1);
				this.tabPages[i].Controls.Add(this.upperGroupBoxes[i]);

				this.upperTextBoxes[i] = new TextBox();
				this.upperTextBoxes[i].Location = new Point(33, 27);
				this.upperTextBoxes[i].Size = new Size(100, 19);
				this.upperTextBoxes[i].TextAlign = HorizontalAlignment.Center;
				this.upperTextBoxes[i].MaxLength = 8;
				this.upperGroupBoxes[i].Controls.Add(this.upperTextBoxes[i]);

				this.upperComboBoxes[i] = new ComboBox();
				this.upperComboBoxes[i].Location = new Point(137, 26);
				this.upperComboBoxes[i].Size = new Size(71, 20);
				this.upperComboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
				this.upperGroupBoxes[i].Controls.Add(this.upperComboBoxes[i]);
				// A unit's position in this list is the SelectedIndex stored in
				// SettingData.AlarmUpperUnits and AlarmLowerUnits. Reordering ArrayWithPrefix
				// therefore changes the meaning of stored settings.
				foreach (string unit in DMMCommonInfo.FUNC.ArrayWithPrefix)
					this.upperComboBoxes[i].Items.Add(unit);
				// The localized scaling entry is appended last, so its index equals
				// ArrayWithPrefix.Length. buttonOk_Click treats indexes past the unit table
				// separately.
				string newUnit = ResourceMng.Instance.resMgr.GetString("ScalingSmall");
				this.upperComboBoxes[i].Items.Add(newUnit);


				this.upperCheckBoxes[i] = new CheckBox();
				this.upperCheckBoxes[i].Location = new Point(12, (30));
				this.upperCheckBoxes[i].Size = new Size(15, 14);
				// Click is raised only by user interaction. Setting Checked in code does not raise
				// it, which is why setSettingInfo sets the enabled states itself.
				this.upperCheckBoxes[i].Click += new System.EventHandler(this.UpperCheck_Click);
				this.upperGroupBoxes[i].Controls.Add(this.upperCheckBoxes[i]);

				this.upperLabels[i] = new Label();
				this.upperLabels[i].Location = new Point(53, 12);
				this.upperLabels[i].Size = new Size(41, 12);
				this.upperLabels[i].Text = ResourceMng.Instance.resMgr.GetString("UpperLimit");
				this.upperGroupBoxes[i].Controls.Add(this.upperLabels[i]);
				this.unitUpperLabels[i] = new Label();
				this.unitUpperLabels[i].Location = new Point(151, 12);
				this.unitUpperLabels[i].Size = new Size(29, 12);
				this.unitUpperLabels[i].Text = ResourceMng.Instance.resMgr.GetString("Unit");
				this.upperGroupBoxes[i].Controls.Add(this.unitUpperLabels[i]);

				// The captions of the Out and In radio buttons are set later by
				// updateCheckBoxEnable, because they depend on the event checkbox. Each pair
				// shares a group box, so the upper and lower choices are exclusive only within
				// their own group.
				this.upperOutRadioButtons[i] = new RadioButton();
				this.upperOutRadioButtons[i].Location = new Point(227, 22);
				this.upperOutRadioButtons[i].Size = new Size(94, 16);
				this.upperGroupBoxes[i].Controls.Add(this.upperOutRadioButtons[i]);
				this.upperInRadioButtons[i] = new RadioButton();
				this.upperInRadioButtons[i].Location = new Point(227, 44);
				this.upperInRadioButtons[i].Size = new Size(94, 16);
				this.upperGroupBoxes[i].Controls.Add(this.upperInRadioButtons[i]);

				//lower
				this.lowerGroupBoxes[i] = new GroupBox();
				this.lowerGroupBoxes[i].Size = new Size(333, 66);
				this.lowerGroupBoxes[i].Location = new Point(6, 66);
				this.tabPages[i].Controls.Add(this.lowerGroupBoxes[i]);

				this.lowerTextBoxes[i] = new TextBox();
				this.lowerTextBoxes[i].Location = new Point(33, 27);
				this.lowerTextBoxes[i].Size = new Size(100, 19);
				this.lowerTextBoxes[i].TextAlign = HorizontalAlignment.Center;
				this.lowerTextBoxes[i].MaxLength = 8;
				this.lowerGroupBoxes[i].Controls.Add(this.lowerTextBoxes[i]);

				this.lowerComboBoxes[i] = new ComboBox();
				this.lowerComboBoxes[i].Location = new Point(137, 26);
				this.lowerComboBoxes[i].Size = new Size(71, 20);
				this.lowerComboBoxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
				this.lowerGroupBoxes[i].Controls.Add(this.lowerComboBoxes[i]);
				foreach (string unit in DMMCommonInfo.FUNC.ArrayWithPrefix)
					this.lowerComboBoxes[i].Items.Add(unit);
				newUnit = ResourceMng.Instance.resMgr.GetString("ScalingSmall");
				this.lowerComboBoxes[i].Items.Add(newUnit);
				this.lowerCheckBoxes[i] = new CheckBox();
				this.lowerCheckBoxes[i].Location = new Point(12, 30);
				this.lowerCheckBoxes[i].Size = new Size(15, 14);
				this.lowerCheckBoxes[i].Click += new System.EventHandler(this.LowerCheck_Click);
				this.lowerGroupBoxes[i].Controls.Add(this.lowerCheckBoxes[i]);

				this.lowerLabels[i] = new Label();
				this.lowerLabels[i].Location = new Point(53, 12);
				this.lowerLabels[i].Size = new Size(41, 12);
				this.lowerLabels[i].Text = ResourceMng.Instance.resMgr.GetString("LowerLimit");
				this.lowerGroupBoxes[i].Controls.Add(this.lowerLabels[i]);
				this.unitLowerLabels[i] = new Label();
				this.unitLowerLabels[i].Location = new Point(151, 12);
				this.unitLowerLabels[i].Size = new Size(29, 12);
				this.unitLowerLabels[i].Text = ResourceMng.Instance.resMgr.GetString("Unit");
				this.lowerGroupBoxes[i].Controls.Add(this.unitLowerLabels[i]);

				this.lowerOutRadioButtons[i] = new RadioButton();
				this.lowerOutRadioButtons[i].Location = new Point(227, 22);
				this.lowerOutRadioButtons[i].Size = new Size(94, 16);
				this.lowerGroupBoxes[i].Controls.Add(this.lowerOutRadioButtons[i]);
				this.lowerInRadioButtons[i] = new RadioButton();
				this.lowerInRadioButtons[i].Location = new Point(227, 44);
				this.lowerInRadioButtons[i].Size = new Size(94, 16);
				this.lowerGroupBoxes[i].Controls.Add(this.lowerInRadioButtons[i]);

				this.drawLineCheckBoxes[i] = new CheckBox();
				this.drawLineCheckBoxes[i].Location = new Point(18, 141);
				this.drawLineCheckBoxes[i].Size = new Size(240, 16);
				this.drawLineCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("AlarmSetLine");
				this.tabPages[i].Controls.Add(this.drawLineCheckBoxes[i]);

				this.alarmDispCheckBoxes[i] = new CheckBox();
				this.alarmDispCheckBoxes[i].Location = new Point(18, 164);
				this.alarmDispCheckBoxes[i].Size = new Size(240, 16);
				this.alarmDispCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("AlarmSetDisp");
				this.tabPages[i].Controls.Add(this.alarmDispCheckBoxes[i]);

				this.alarmSaveCheckBoxes[i] = new CheckBox();
				this.alarmSaveCheckBoxes[i].Location = new Point(18, 189);
				this.alarmSaveCheckBoxes[i].Size = new Size(240, 16);
				this.alarmSaveCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("AlarmSetSave");
				this.tabPages[i].Controls.Add(this.alarmSaveCheckBoxes[i]);

				this.alarmMailCheckBoxes[i] = new CheckBox();
				this.alarmMailCheckBoxes[i].Location = new Point(18, 213);
				this.alarmMailCheckBoxes[i].Size = new Size(240, 16);
				this.alarmMailCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("AlarmSetMail");
				this.tabPages[i].Controls.Add(this.alarmMailCheckBoxes[i]);

				this.alarmSoundCheckBoxes[i] = new CheckBox();
				this.alarmSoundCheckBoxes[i].Location = new Point(18, 237);
				this.alarmSoundCheckBoxes[i].Size = new Size(240, 16);
				this.alarmSoundCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("SetTheSoundOfAlarm");
				this.tabPages[i].Controls.Add(this.alarmSoundCheckBoxes[i]);

				this.eventCheckBoxes[i] = new CheckBox();
				this.eventCheckBoxes[i].Location = new Point(18, 263);
				this.eventCheckBoxes[i].Size = new Size(240, 16);
				this.eventCheckBoxes[i].Text = ResourceMng.Instance.resMgr.GetString("EventComment");
				this.eventCheckBoxes[i].Font = new Font("MS UI Gothic", 9, FontStyle.Bold);
				// Toggling event mode changes both the enabled states and the radio captions, so
				// it routes through the same recompute as the limit checkboxes.
				this.eventCheckBoxes[i].Click += new System.EventHandler(this.Event_Click);
				this.tabPages[i].Controls.Add(this.eventCheckBoxes[i]);

				this.saveButtons[i] = new Button();
				this.saveButtons[i].Location = new Point(264, 185);
				this.saveButtons[i].Size = new Size(75, 23);
				this.saveButtons[i].Text = ResourceMng.Instance.resMgr.GetString("SettingSave");
				this.tabPages[i].Controls.Add(this.saveButtons[i]);
				// Every channel's save button shares this handler, and the handler ignores sender,
				// so the same dialog opens whichever tab it is clicked on.
				this.saveButtons[i].Click += new System.EventHandler(this.AlarmForm_Click);

				this.mailButtons[i] = new Button();
				this.mailButtons[i].Location = new Point(264, 209);
				this.mailButtons[i].Size = new Size(75, 23);
				this.mailButtons[i].Text = ResourceMng.Instance.resMgr.GetString("SettingMail");
				this.tabPages[i].Controls.Add(this.mailButtons[i]);
				this.mailButtons[i].Click += new System.EventHandler(this.AlarmMailForm_Click);

				this.soundButtons[i] = new Button();
				this.soundButtons[i].Location = new Point(264, 233);
				this.soundButtons[i].Size = new Size(75, 23);
				this.soundButtons[i].Text = ResourceMng.Instance.resMgr.GetString("SoundSetting");
				// The sound checkbox has only just been created here, so this value is
				// provisional. setSettingInfo later overwrites it through updateCheckBoxEnable.
				this.soundButtons[i].Enabled = alarmSoundCheckBoxes[i].Checked;
				this.tabPages[i].Controls.Add(this.soundButtons[i]);
				this.soundButtons[i].Click += new System.EventHandler(this.soundButton_Click);
			}
			// Restores the tab that was selected when a previous instance closed. The initial
			// value is 0, which selects CH1.
			this.tabControl.SelectedIndex = index;
			// Only Cancel gets a localized caption. OK keeps the text set in InitializeComponent.
			this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
		}

		/// <summary>
		/// Rule for channel i, with any = upper or lower limit checked. The line-drawing and event
		/// checkboxes are enabled when any is true. The display, save, mail and sound checkboxes
		/// and the save, mail and sound buttons need any to be true and event to be unchecked. For
		/// example, with only the upper limit checked and event checked, line and event stay
		/// enabled and all the others are disabled.
		/// </summary>
		private void updateCheckBoxEnable(int i)
		{
			this.drawLineCheckBoxes[i].Enabled
				= this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked;
			this.alarmDispCheckBoxes[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.alarmSaveCheckBoxes[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.alarmMailCheckBoxes[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.saveButtons[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.mailButtons[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.soundButtons[i].Enabled
				= (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.alarmSoundCheckBoxes[i].Enabled = (this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked) & !this.eventCheckBoxes[i].Checked;
			this.eventCheckBoxes[i].Enabled = this.upperCheckBoxes[i].Checked | this.lowerCheckBoxes[i].Checked;

			// The same over and below captions are applied to both the upper and lower groups.
			// Event wording replaces alarm wording whenever the event checkbox is checked.
			string outString = this.eventCheckBoxes[i].Checked ? ResourceMng.Instance.resMgr.GetString("EventOver") : ResourceMng.Instance.resMgr.GetString("AlarmOver");
			string inString = this.eventCheckBoxes[i].Checked ? ResourceMng.Instance.resMgr.GetString("EventBelow") : ResourceMng.Instance.resMgr.GetString("AlarmBelow");
			this.upperOutRadioButtons[i].Text = outString;
			this.upperInRadioButtons[i].Text = inString;
			this.lowerOutRadioButtons[i].Text = outString;
			this.lowerInRadioButtons[i].Text = inString;
		}

		/// <summary>
		/// The clicked checkbox is on the visible tab, so SelectedIndex identifies its channel. The
		/// local variable hides the static field of the same name, so the static field is not
		/// changed here.
		/// </summary>
		private void Event_Click(object sender, System.EventArgs e)
		{
			int index = tabControl.SelectedIndex;
			updateCheckBoxEnable(index);
		}

		/// <summary>
		/// Enables the upper value, unit and direction inputs to match the checkbox, then applies
		/// the rule shared with the lower limit.
		/// </summary>
		private void UpperCheck_Click(object sender, System.EventArgs e)
		{
			int index = this.tabControl.SelectedIndex;
			this.upperTextBoxes[index].Enabled = upperCheckBoxes[index].Checked;
			this.upperComboBoxes[index].Enabled = upperCheckBoxes[index].Checked;
			this.upperOutRadioButtons[index].Enabled = upperCheckBoxes[index].Checked;
			this.upperInRadioButtons[index].Enabled = upperCheckBoxes[index].Checked;

			updateCheckBoxEnable(index);
		}

		private void LowerCheck_Click(object sender, System.EventArgs e)
		{
			int index = this.tabControl.SelectedIndex;
			this.lowerTextBoxes[index].Enabled = this.lowerCheckBoxes[index].Checked;
			this.lowerComboBoxes[index].Enabled = this.lowerCheckBoxes[index].Checked;
			this.lowerOutRadioButtons[index].Enabled = lowerCheckBoxes[index].Checked;
			this.lowerInRadioButtons[index].Enabled = lowerCheckBoxes[index].Checked;

			updateCheckBoxEnable(index);
		}

		private void AlarmForm_Click(object sender, System.EventArgs e)
		{
			// The dialog is modal and receives no channel, and this form waits until it closes.
			SaveAlarmInfoForm saveForm = new SaveAlarmInfoForm();
			saveForm.ShowDialog();
		}

		private void AlarmMailForm_Click(object sender, System.EventArgs e)
		{
			AlarmMailForm alarmMailForm = new AlarmMailForm();
			alarmMailForm.ShowDialog();
		}

		private void soundButton_Click(object sender, System.EventArgs e)
		{
			AlarmSoundForm soundForm = new AlarmSoundForm();
			soundForm.ShowDialog();
		}

		/// <summary>
		/// Copies the stored settings of channels 0 to 7 into the controls. If a stored unit index
		/// is outside the range -1 to the combo's item count minus 1, the SelectedIndex setter
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		private void setSettingInfo()
		{
			for (int i = 0; i < 8; i++)
			{
				this.upperTextBoxes[i].Text = SettingData.Instance.UpperAlarmValues[i].ToString();
				this.lowerTextBoxes[i].Text = SettingData.Instance.LowerAlarmValues[i].ToString();

				this.upperComboBoxes[i].SelectedIndex = SettingData.Instance.AlarmUpperUnits[i];
				this.lowerComboBoxes[i].SelectedIndex = SettingData.Instance.AlarmLowerUnits[i];

				this.upperCheckBoxes[i].Checked = SettingData.Instance.UpperAlarmValids[i];
				this.lowerCheckBoxes[i].Checked = SettingData.Instance.LowerAlarmValids[i];

				// Needed because setting Checked above raises no Click, so UpperCheck_Click and
				// LowerCheck_Click do not run during loading.
				this.upperTextBoxes[i].Enabled = upperCheckBoxes[i].Checked;
				this.upperComboBoxes[i].Enabled = upperCheckBoxes[i].Checked;
				this.lowerTextBoxes[i].Enabled = this.lowerCheckBoxes[i].Checked;
				this.lowerComboBoxes[i].Enabled = this.lowerCheckBoxes[i].Checked;
				this.upperOutRadioButtons[i].Enabled = upperCheckBoxes[i].Checked;
				this.upperInRadioButtons[i].Enabled = upperCheckBoxes[i].Checked;
				this.lowerOutRadioButtons[i].Enabled = lowerCheckBoxes[i].Checked;
				this.lowerInRadioButtons[i].Enabled = lowerCheckBoxes[i].Checked;

				this.upperOutRadioButtons[i].Checked = SettingData.Instance.UpperAlarmOverValids[i];
				this.upperInRadioButtons[i].Checked = SettingData.Instance.UpperAlarmBelowValids[i];
				this.lowerOutRadioButtons[i].Checked = SettingData.Instance.LowerAlarmOverValids[i];
				this.lowerInRadioButtons[i].Checked = SettingData.Instance.LowerAlarmBelowValids[i];

				this.drawLineCheckBoxes[i].Checked = SettingData.Instance.BIsDrawAlarmLines[i];
				this.alarmDispCheckBoxes[i].Checked = SettingData.Instance.BIsDispAlarmInfo[i];
				this.alarmSaveCheckBoxes[i].Checked = SettingData.Instance.BIsSaveAlarmInfo[i];
				this.alarmMailCheckBoxes[i].Checked = SettingData.Instance.BIsNotifyAlarmByMail[i];
				this.eventCheckBoxes[i].Checked = SettingData.Instance.BIsEvent[i];
				this.alarmSoundCheckBoxes[i].Checked = SettingData.Instance.BIsAlarmSound[i];

				// Runs last for each channel, so the enabled states and captions reflect the event
				// flag that was just loaded.
				updateCheckBoxEnable(i);
			}
		}

		/// <summary>
		/// Checks the channels in order and stops at the first failure, so only one validation
		/// message appears. The mail check runs even after a failure, and nothing is saved unless
		/// every check passes.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			bool isValid = true;
			bool[] isUpperValids = new bool[8];
			bool[] isLowerValids = new bool[8];
			for (int i = 0; i < 8; i++)
			{
				double upperValue = 0;
				// Both boxes are parsed whether or not their limit is enabled. A parse failure
				// counts only when the limit is checked. A failed parse leaves the value at 0, for
				// example for "abc".
				isUpperValids[i] = double.TryParse(this.upperTextBoxes[i].Text, out upperValue);
				if (!isUpperValids[i] && upperCheckBoxes[i].Checked)
				{
					isValid = false;
					MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UpperLimitIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}

				double lowerValue = 0;
				isLowerValids[i] = double.TryParse(this.lowerTextBoxes[i].Text, out lowerValue);
				if (!isLowerValids[i] && lowerCheckBoxes[i].Checked)
				{
					isValid = false;
					MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("LowerLimitIsInvalid"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				}
				// Only a channel with both limits on is compared. If both unit indexes fall inside
				// FUNC.Array, the values are compared after convertValueUnit, and the upper must
				// be strictly greater. For example, 5 and 5 in the same unit are rejected.
				// Otherwise the two indexes only have to be identical, with no numeric comparison.
				if (upperCheckBoxes[i].Checked && lowerCheckBoxes[i].Checked)
				{
					double upperRefValue = upperValue;
					double lowerRefValue = lowerValue;

					if (upperComboBoxes[i].SelectedIndex < DMMCommonInfo.FUNC.Array.Length && lowerComboBoxes[i].SelectedIndex < DMMCommonInfo.FUNC.Array.Length)
					{
						string upperUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[upperComboBoxes[i].SelectedIndex];
						string lowerUnit = DMMCommonInfo.FUNC.ArrayWithPrefix[lowerComboBoxes[i].SelectedIndex];

						// Each value and unit pair is passed through convertValueUnit. The value
						// and unit it writes back replace the originals for both comparisons
						// below.
						CommonTools.Instance.convertValueUnit(lowerRefValue, lowerUnit, out lowerRefValue, out lowerUnit);
						CommonTools.Instance.convertValueUnit(upperRefValue, upperUnit, out upperRefValue, out upperUnit);

						// The magnitude check comes before the unit check. When both tests fail,
						// the "upper smaller than lower" message is the one shown.
						if (upperRefValue <= lowerRefValue)
						{
							isValid = false;
							MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UpperLimitIsSmallerThanLowerLimit")
								+ "\n" + ResourceMng.Instance.resMgr.GetString("UpperLimitMustIsLargerThanLowerLimit"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						}
						else if (upperUnit == null || lowerUnit == null || upperUnit != lowerUnit)
						{
							isValid = false;
							MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UnitOfUpperIsDifferentFromLower")
								+ "\n" + ResourceMng.Instance.resMgr.GetString("UnitOfUpperMustIsTheSameLower"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
						}
					}
					else if (upperComboBoxes[i].SelectedIndex != lowerComboBoxes[i].SelectedIndex)
					{
						isValid = false;
						MessageBox.Show("CH" + (i + 1).ToString() + ResourceMng.Instance.resMgr.GetString("UnitOfUpperIsDifferentFromLower")
							+ "\n" + ResourceMng.Instance.resMgr.GetString("UnitOfUpperMustIsTheSameLower"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					}
				}

				// The upper limit is checked only against twice the maxArray entry. For example,
				// an entry of 50 allows up to 100: 120 fails and 100 passes. The message shows
				// twice the min and max entries as the valid range.
				if (upperCheckBoxes[i].Checked && upperComboBoxes[i].SelectedIndex < RELATIVE.maxArray.Length)
				{
					if (RELATIVE.maxArray[upperComboBoxes[i].SelectedIndex] * 2 < upperValue)
					{
						string outOfRageString = ResourceMng.Instance.resMgr.GetString("IsOutrangeValue");
						string validRangeString = ResourceMng.Instance.resMgr.GetString("ValidRangeIs");
						string endSentence = ResourceMng.Instance.resMgr.GetString("EndSentence");
						string middleString = ResourceMng.Instance.resMgr.GetString("RangeMark");

						MessageBox.Show("CH" + (i + 1).ToString() + outOfRageString
							+ "\n" + validRangeString
							+ RELATIVE.minArray[upperComboBoxes[i].SelectedIndex] * 2 + middleString + RELATIVE.maxArray[upperComboBoxes[i].SelectedIndex] * 2
							+ endSentence, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
						isValid = false;
						break;
					}
				}
				// Mirrors the upper check, but the lower limit is tested only against twice the
				// minArray entry for its unit.
				if (lowerCheckBoxes[i].Checked && lowerComboBoxes[i].SelectedIndex < RELATIVE.maxArray.Length)
				{
					if (RELATIVE.minArray[lowerComboBoxes[i].SelectedIndex] * 2 > lowerValue)
					{
						string outOfRageString = ResourceMng.Instance.resMgr.GetString("IsOutrangeValue");
						string validRangeString = ResourceMng.Instance.resMgr.GetString("ValidRangeIs");
						string endSentence = ResourceMng.Instance.resMgr.GetString("EndSentence");
						string middleString = ResourceMng.Instance.resMgr.GetString("RangeMark");

						MessageBox.Show("CH" + (i + 1).ToString() + outOfRageString
							+ "\n" + validRangeString
							+ RELATIVE.minArray[lowerComboBoxes[i].SelectedIndex] * 2 + middleString + RELATIVE.maxArray[lowerComboBoxes[i].SelectedIndex] * 2
							+ endSentence, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
						isValid = false;
						break;
					}
				}

			}


			// A checked mail box counts even when it is disabled, for example on an event channel
			// or a channel with both limits off.
			bool isCheck = false;
			for (int i = 0; i < 8; i++)
			{
				if (this.alarmMailCheckBoxes[i].Checked)
				{
					isCheck = true;
					break;
				}
			}
			if (isCheck)
			{
				// At least one of the five address slots must be non-empty. Null and "" are both
				// treated as unset.
				if ((SettingData.Instance.MailAddresses[0] == "" || SettingData.Instance.MailAddresses[0] == null)
					&& (SettingData.Instance.MailAddresses[1] == "" || SettingData.Instance.MailAddresses[1] == null)
					&& (SettingData.Instance.MailAddresses[2] == "" || SettingData.Instance.MailAddresses[2] == null)
					&& (SettingData.Instance.MailAddresses[3] == "" || SettingData.Instance.MailAddresses[3] == null)
					&& (SettingData.Instance.MailAddresses[4] == "" || SettingData.Instance.MailAddresses[4] == null))
				{
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("MailAddress") + ResourceMng.Instance.resMgr.GetString("IsntSet"),
						"PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
					// Returns without saving, even when every channel's values passed validation.
					return;
				}

				if (SettingData.Instance.SendAddress == "" || SettingData.Instance.SendAddress == null)
				{
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SendAddress") + ResourceMng.Instance.resMgr.GetString("IsntSet"),
						"PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				if (SettingData.Instance.MailSendServer == "" || SettingData.Instance.MailSendServer == null)
				{
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SendMailServer") + ResourceMng.Instance.resMgr.GetString("IsntSet"),
						"PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// Validation messages have already been shown, so this just abandons the save and
			// leaves the dialog open.
			if (!isValid) return;


				for (int i = 0; i < 8; i++)
				{
					// A value is written only if its text parsed. An unchecked limit with
					// unparsable text keeps its previously stored value, while the checkboxes,
					// units and flags are copied unconditionally.
					if(isUpperValids[i]) SettingData.Instance.UpperAlarmValues[i] = double.Parse(this.upperTextBoxes[i].Text);
					if(isLowerValids[i]) SettingData.Instance.LowerAlarmValues[i] = double.Parse(this.lowerTextBoxes[i].Text);

					SettingData.Instance.AlarmUpperUnits[i] = this.upperComboBoxes[i].SelectedIndex;
					SettingData.Instance.AlarmLowerUnits[i] = this.lowerComboBoxes[i].SelectedIndex;
					
					SettingData.Instance.UpperAlarmValids[i] = this.upperCheckBoxes[i].Checked;
					SettingData.Instance.LowerAlarmValids[i] = this.lowerCheckBoxes[i].Checked;

					SettingData.Instance.UpperAlarmOverValids[i] = this.upperOutRadioButtons[i].Checked;
					SettingData.Instance.UpperAlarmBelowValids[i] = this.upperInRadioButtons[i].Checked;
					SettingData.Instance.LowerAlarmOverValids[i] = this.lowerOutRadioButtons[i].Checked;
					SettingData.Instance.LowerAlarmBelowValids[i] = this.lowerInRadioButtons[i].Checked;

					SettingData.Instance.BIsDrawAlarmLines[i] = this.drawLineCheckBoxes[i].Checked;
					SettingData.Instance.BIsDispAlarmInfo[i] = this.alarmDispCheckBoxes[i].Checked;
					SettingData.Instance.BIsSaveAlarmInfo[i] = this.alarmSaveCheckBoxes[i].Checked;
					SettingData.Instance.BIsNotifyAlarmByMail[i] = this.alarmMailCheckBoxes[i].Checked;
					SettingData.Instance.BIsEvent[i] = this.eventCheckBoxes[i].Checked;
					SettingData.Instance.BIsAlarmSound[i] = this.alarmSoundCheckBoxes[i].Checked;
				}

				//add for initialize alarm
				MeasureOperate.Instance.IsFirtStart = true;
				// Runs after the IsFirtStart flag is set. It reinitializes alarm handling from the
				// new SettingData, redraws the graph and refreshes the info display so the changes
				// take effect before the dialog closes.
				AlarmManage.Instance.initialize();
				FormsInfo.Instance.GraphForm.drawGraphSet(true, false);
				FormsInfo.Instance.InfoDispForm.dispInfo();
				// Close raises FormClosing, which records the selected tab in the static index
				// before the form is disposed.
				Close();
				base.Dispose();
		}

		/// <summary>
		/// Nothing is written to SettingData, and the next dialog reloads from it, so all edits are
		/// discarded. Esc also ends up here.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
			base.Dispose();
		}

		/// <summary>
		/// Runs on every close path, including the title-bar close button, so the selected tab is
		/// always remembered.
		/// </summary>
		private void AlarmForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			index = tabControl.SelectedIndex;
		}

		/// <summary>
		/// Disposes the components container when disposing is true. Controls created in
		/// buildGuiControls belong to the tab pages and are disposed with the form's control tree.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates only the OK and Cancel buttons and the empty tab control, and wires the Load and
		/// FormClosing handlers. The window title set here is replaced with a localized string in
		/// buildGuiControls.
		/// </summary>
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmForm));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(265, 319);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 34;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.Location = new System.Drawing.Point(177, 319);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 33;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = true;
			this.buttonOk.Click += new System.EventHandler(buttonOk_Click);
			// 
			// tabControl
			// 
			this.tabControl.Location = new System.Drawing.Point(1, -1);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(352, 310);
			this.tabControl.TabIndex = 35;
			// 
			// AlarmForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(352, 354);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "AlarmForm";
			this.Text = "アラーム設定";
			this.Load += new System.EventHandler(this.AlarmForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlarmForm_FormClosing);
			this.ResumeLayout(false);

		}

	}
}
