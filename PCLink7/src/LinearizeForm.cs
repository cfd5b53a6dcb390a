/*
 * Runs a dialog that edits the 11-point linearizing table of one channel: an X range given by a
 * max box (textBox1) and a min box (textBox2), nine intermediate X points shown as labels, and
 * eleven Y values typed into generated text boxes. The constructor copies the channel's stored
 * table from SettingData, and Apply or OK validates the boxes and writes them back before
 * notifying the ScalingForm. Cancel writes that first copy back. Each edit passes through a
 * TextChanged filter that restores the last accepted text when the input is rejected. Save and
 * Read move the same 13 values through a text file with a header line.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

#endregion

namespace PCLink7
{
    public class LinearizeForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button buttonApply;
        private Label labelCopy;
        private Button buttonCopy;
        private Button buttonRead;
        private Button buttonSave;
        private Label labelAxis1;
        private Label labelAxis2;
        private Label labelAxis3;
        private Label labelAxis4;
        private Label labelAxis5;
        private Label labelAxis6;
        private Label labelAxis7;
        private Label labelAxis8;
        private Label labelAxis9;
        private Label labelAxis10;
        private Label labelAxis11;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label labelYComment;
        private Label label3;
        private Label labelXComment;
        private Label labelXAxis;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Button buttonCancel;
        private Button buttonOk;
        private Label labelYAxis;
        /// <summary>
        /// Nine intermediate X values. labels[0] is the top row and holds the largest one. They are
        /// created in buildGuiControls and filled by udateText.
        /// </summary>
        private Label[] labels = new Label[9];
        /// <summary>
        /// Eleven Y inputs, created in buildGuiControls rather than by the designer. Row 0 sits
        /// level with the max box and row 10 with the min box.
        /// </summary>
        private TextBox[] valueTexts = new TextBox[11];
        /// <summary>
        /// Copy of the channel's stored Y values, taken in the constructor. buttonCancel_Click
        /// writes it back, and Apply never changes it.
        /// </summary>
        private int[] linearizeValues = new int[11];
        /// <summary>
        /// Last accepted text of each value box. LinearizeForm_TextChanged writes it on acceptance
        /// and puts it back into the box when an edit is rejected.
        /// </summary>
        private string[] linearValuesStr = new string[11];
        /// <summary>
        /// Stored max and min of the channel as they were at construction, restored by
        /// buttonCancel_Click.
        /// </summary>
        private int upLinearizeValue;
        private int lowLinearizeValue;
        /// <summary>
        /// Last accepted text of the max and min boxes, used to revert rejected edits.
        /// </summary>
        private string preUpValue;
        private string preLowValue;
        /// <summary>
        /// Row pitch in pixels of the generated rows. LinearizeForm_TextChanged divides by it to
        /// turn a box's Y position back into its array index, so layout and lookup depend on the
        /// same value.
        /// </summary>
        private const int controlYSpace = 22;
        /// <summary>
        /// Zero-based channel index. ch + 1 picks LinearizeValues1 to LinearizeValues8, and ch
        /// itself indexes UpLinearizeValue and LowLinearizeValue.
        /// </summary>
        private int ch;
        /// <summary>
        /// Told through setLinearValue after each write to SettingData, both from setValues and
        /// from Cancel.
        /// </summary>
        private ScalingForm scalingForms;

       /// <summary>
       /// The snapshot is taken before any control exists. If ch + 1 matches no case, the switch
       /// copies nothing and linearizeValues stays all zero.
       /// </summary>
       public LinearizeForm(int num,ScalingForm frm)
        {
            this.scalingForms = frm;
            this.ch = num;

            for (int i = 0; i < this.linearizeValues.Length; i++)
            {
                switch (this.ch + 1)
                {
                    case 1:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues1[i]; break;
                    case 2:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues2[i]; break;
                    case 3:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues3[i]; break;
                    case 4:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues4[i]; break;
                    case 5:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues5[i]; break;
                    case 6:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues6[i]; break;
                    case 7:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues7[i]; break;
                    case 8:
                        this.linearizeValues[i] = SettingData.Instance.LinearizeValues8[i]; break;
                }
            }

            this.upLinearizeValue = SettingData.Instance.UpLinearizeValue[this.ch];
            this.lowLinearizeValue = SettingData.Instance.LowLinearizeValue[this.ch];

            InitializeComponent();
        }

        /// <summary>
        /// Fills the nine labels with evenly spaced values between min and max. It returns false
        /// and leaves the labels untouched if either box does not parse as an integer, for example
        /// when it is empty or holds only "-".
        /// </summary>
        private bool udateText()
        {
            bool result = false;
            int max, min;

            if (Int32.TryParse(this.textBox1.Text, out max) == true &&
                Int32.TryParse(this.textBox2.Text, out min) == true)
            {
                // The step is kept as a double so fractions survive until each point is truncated.
                // With max 25 and min 0 the step is 2.5, and the labels from bottom to top read 2,
                // 5, 7, 10, 12, 15, 17, 20, 22.
                double tmp = (double)(max - min) / (double)10;

                int endPos = this.labels.Length - 1;
                // Nine passes. Pass i writes labels[8 - i] = min + (i + 1) * step, so labels[8] at
                // the bottom gets one step above min and labels[0] gets nine steps above min.
                for (int i = 0; i < 10 - 1; i++)
                {
                    this.labels[endPos - i].Text = (min + (int)(tmp * (i + 1))).ToString();
                }
                result = true;
            }

            return result;
        }
 

        private void LinearizeForm_Load(object sender, EventArgs e)
        {
            // Called before WholeLocation and WholeSize are read to center the dialog over them.
            FormsInfo.Instance.MainForm.setWholeDisp();

            this.Location = new Point(FormsInfo.Instance.WholeLocation.X +
                (FormsInfo.Instance.WholeSize.Width - this.Width) / 2,
                FormsInfo.Instance.WholeLocation.Y +
                (FormsInfo.Instance.WholeSize.Height - this.Height) / 2);

            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            this.MaximizeBox = false;
            this.MinimizeBox = false;

            // This has to run before anything sets textBox1 or textBox2 text, because their
            // TextChanged handlers call udateText, which writes into the labels created here.
            buildGuiControls();
            setSettingInfo();

            //Keyイベントの登録
            this.CancelButton = this.buttonCancel;
            // Enter runs buttonOk_Click with its validation, and Esc runs buttonCancel_Click,
            // which restores the snapshot.
            this.AcceptButton = this.buttonOk;
        }
        private void setSettingInfo()
        {
        }
        private void buildGuiControls()
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("Linearize");

            for (int i = 0; i < 9; i++)
            {
                this.labels[i] = new Label();
                // Uses i + 1 so that the first label sits one row below the max box and the nine
                // labels fill the rows between max and min.
                this.labels[i].Location = new Point(12, 12 + controlYSpace * (i + 1));
                this.labels[i].Size = this.textBox2.Size;
                this.labels[i].Text = "";
                this.labels[i].TextAlign = ContentAlignment.MiddleCenter;
                this.groupBox1.Controls.Add(this.labels[i]);
            }

            for (int i = 0; i < 11; i++)
            {
                this.valueTexts[i] = new TextBox();
                this.valueTexts[i].Location = new Point(13, 12 + controlYSpace * (i));
                this.valueTexts[i].Size = new Size(85, 19);
                this.valueTexts[i].TextAlign = HorizontalAlignment.Center;
                // All eleven boxes share one handler, which finds the box's index from its
                // Location.Y.
                this.valueTexts[i].TextChanged += new EventHandler(LinearizeForm_TextChanged);
                this.groupBox2.Controls.Add(this.valueTexts[i]);
            }

            // A stored max and min that are both zero count as unset, and the two boxes stay
            // empty. Setting Text here fires the box handlers, which record the previous text and
            // recompute the labels.
            if (this.upLinearizeValue != 0 ||
                this.lowLinearizeValue != 0)
            {
                this.textBox1.Text = this.upLinearizeValue.ToString();
                this.textBox2.Text = this.lowLinearizeValue.ToString();
            }

            // The table counts as unset only when all eleven values are zero. If any value is
            // nonzero, all eleven boxes are filled, including the zeros.
            bool isDefaultValue = true;
            for (int i = 0; i < this.linearizeValues.Length; i++)
            {
                if (this.linearizeValues[i] != 0)
                {
                    isDefaultValue = false;
                }
            }
            if (isDefaultValue == false)
            {
                for (int i = 0; i < this.linearizeValues.Length; i++)
                {
                    this.valueTexts[i].Text = this.linearizeValues[i].ToString();
                    // LinearizeForm_TextChanged has already stored this text during the assignment
                    // above. Storing it here keeps the two in step either way.
                    this.linearValuesStr[i] = this.valueTexts[i].Text;
                }
            }

            this.labelXAxis.Text = ResourceMng.Instance.resMgr.GetString("XAxis");
            this.labelYAxis.Text = ResourceMng.Instance.resMgr.GetString("YAxis");
            this.labelXComment.Text = ResourceMng.Instance.resMgr.GetString("XAxisComment");
            this.labelYComment.Text = ResourceMng.Instance.resMgr.GetString("YAxisComment");
            int count = 1;
            this.labelAxis1.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis2.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis3.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis4.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis5.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis6.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis7.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis8.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis9.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis10.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.labelAxis11.Text = ResourceMng.Instance.resMgr.GetString("AxisSacale") + (count++).ToString();
            this.buttonSave.Text = ResourceMng.Instance.resMgr.GetString("SaveSetting");
            this.buttonRead.Text = ResourceMng.Instance.resMgr.GetString("ReadSetting");
            this.buttonApply.Text = ResourceMng.Instance.resMgr.GetString("Apply");
            this.labelCopy.Text = ResourceMng.Instance.resMgr.GetString("Copy");
            this.buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");

            // Recomputes the labels from whatever max and min now show. With empty boxes it
            // returns false and the labels stay blank.
            udateText();

            // Seeds the revert targets with the text now shown, so that a first rejected edit
            // returns to the loaded values or to empty.
            this.preUpValue = this.textBox1.Text;
            this.preLowValue = this.textBox2.Text;
        }

        /// <summary>
        /// Loads a file written by buttonSave_Click into the boxes only. Nothing reaches
        /// SettingData until Apply or OK.
        /// </summary>
        private void buttonRead_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.RestoreDirectory = true;

            dlg.Filter = ResourceMng.Instance.resMgr.GetString("TextFileAllFile");

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SimpleFile file = new SimpleFile(dlg.FileName);
                string buf = file.readData();
                string[] tmp = Regex.Split(buf, "\r\n");
                // Exactly 15 pieces are needed: the header, max, min and 11 values, plus the empty
                // piece after the final "\r\n" that buttonSave_Click writes.
                if (tmp[0] != "PCLink7 Linearizing Data" ||
                    tmp.Length != 15)
                {
                    string message = ResourceMng.Instance.resMgr.GetString("ThisFileCanNotOpen");
                    MessageBox.Show(message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int linecount = 1;
                // Each assignment passes through that box's TextChanged filter. A line the filter
                // rejects leaves the box at its previous accepted text.
                this.textBox1.Text = tmp[linecount++];
                this.textBox2.Text = tmp[linecount++];
                for (int i = 0; i < this.valueTexts.Length; i++)
                {
                    this.valueTexts[i].Text = tmp[linecount++];
                }
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Check-only mode: all 13 boxes must parse as integers. Max is not compared with min,
            // and nothing is written to SettingData.
            if (setValues(true) == false)
            {
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();

            dlg.RestoreDirectory = true;

            dlg.Filter = ResourceMng.Instance.resMgr.GetString("TextFileAllFile");

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Writes one value per line, each ending in "\r\n". For max 100 and min 0 the text
                // starts "PCLink7 Linearizing Data\r\n100\r\n0\r\n", followed by the 11 Y lines.
                // That gives the 15 pieces buttonRead_Click expects.
                string valueString = "PCLink7 Linearizing Data\r\n";
                valueString = valueString + this.textBox1.Text + "\r\n";
                valueString = valueString + this.textBox2.Text + "\r\n";
                for (int i = 0; i < this.valueTexts.Length; i++)
                {
                    valueString = valueString + this.valueTexts[i].Text + "\r\n";
                }
                SimpleFile file = new SimpleFile(dlg.FileName);
                file.saveData(valueString);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Parses max, min and all eleven Y boxes into locals first, so a failure on any box writes
        /// nothing. With bIsOnlyCheck false it then requires max &gt; min, stores the values for
        /// channel ch and notifies the ScalingForm.
        /// </summary>
        private bool setValues(bool bIsOnlyCheck)
        {
            int max = 0,
                min = 0;
            int[] values = new int[11];
            bool result = false;

            if (Int32.TryParse(this.textBox1.Text, out max) == true &&
                Int32.TryParse(this.textBox2.Text, out min) == true)
            {
                result = true;
                for (int i = 0; i < this.valueTexts.Length; i++)
                {
                    // Stops at the first box that fails to parse. One message covers every parse
                    // failure.
                    if (Int32.TryParse(this.valueTexts[i].Text, out values[i]) == false)
                    {
                        result = false;
                        break;
                    }
                }
            }
            if (result == false)
            {
                string message = ResourceMng.Instance.resMgr.GetString("LinearizeIntInvalidMsg");
                MessageBox.Show(message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Returns before the max > min rule, so a table with max <= min can be saved. Read
            // loads it back, but Apply and OK then reject it.
            if (bIsOnlyCheck == true)
            {
                return true;
            }
            // Equal bounds are rejected too. Max 0 with min 0 shows this message.
            if (max <= min)
            {
                string message = ResourceMng.Instance.resMgr.GetString("MaxIsEnlargeThanMin");
                MessageBox.Show(message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Writes straight into the shared SettingData arrays, touching only the array chosen
            // by ch + 1.
            for (int i = 0; i < values.Length; i++)
            {
                switch (this.ch + 1)
                {
                    case 1:
                        SettingData.Instance.LinearizeValues1[i] = values[i]; break;
                    case 2:
                        SettingData.Instance.LinearizeValues2[i] = values[i]; break;
                    case 3:
                        SettingData.Instance.LinearizeValues3[i] = values[i]; break;
                    case 4:
                        SettingData.Instance.LinearizeValues4[i] = values[i]; break;
                    case 5:
                        SettingData.Instance.LinearizeValues5[i] = values[i]; break;
                    case 6:
                        SettingData.Instance.LinearizeValues6[i] = values[i]; break;
                    case 7:
                        SettingData.Instance.LinearizeValues7[i] = values[i]; break;
                    case 8:
                        SettingData.Instance.LinearizeValues8[i] = values[i]; break;
                }
            }
            SettingData.Instance.UpLinearizeValue[this.ch] = max;
            SettingData.Instance.LowLinearizeValue[this.ch] = min;

            this.scalingForms.setLinearValue();

            return true;
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            // The result is ignored and the dialog stays open either way. A later Cancel still
            // restores the constructor snapshot, which undoes the Apply as well.
            setValues(false);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // On failure setValues has already shown its message, and the form stays open for
            // correction.
            if (setValues(false) == false)
            {
                return;
            }
            this.Close();
            this.Dispose();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Restores the snapshot whether or not anything was applied, then notifies the
            // ScalingForm so it sees the restored values.
            for (int i = 0; i < this.linearizeValues.Length; i++)
            {
                switch (this.ch + 1)
                {
                    case 1:
                        SettingData.Instance.LinearizeValues1[i] = this.linearizeValues[i]; break;
                    case 2:
                        SettingData.Instance.LinearizeValues2[i] = this.linearizeValues[i]; break;
                    case 3:
                        SettingData.Instance.LinearizeValues3[i] = this.linearizeValues[i]; break;
                    case 4:
                        SettingData.Instance.LinearizeValues4[i] = this.linearizeValues[i]; break;
                    case 5:
                        SettingData.Instance.LinearizeValues5[i] = this.linearizeValues[i]; break;
                    case 6:
                        SettingData.Instance.LinearizeValues6[i] = this.linearizeValues[i]; break;
                    case 7:
                        SettingData.Instance.LinearizeValues7[i] = this.linearizeValues[i]; break;
                    case 8:
                        SettingData.Instance.LinearizeValues8[i] = this.linearizeValues[i]; break;
                }
            }
            SettingData.Instance.UpLinearizeValue[this.ch] = this.upLinearizeValue;
            SettingData.Instance.LowLinearizeValue[this.ch] = this.lowLinearizeValue;

            this.scalingForms.setLinearValue();

            this.Close();
            this.Dispose();
        }

        private void LinearizeForm_TextChanged(object sender, EventArgs e)
        {
            int pos,
                posIndex,
                tmpInt;
            int cursorPos;

            pos = ((TextBox)sender).Location.Y;
            // Maps the sender back to its row. A box at Y 78 gives (78 - 12) / 22 = 3.
            posIndex = (pos - this.valueTexts[0].Location.Y) / controlYSpace;
           
            // 形式のチェック
            if (Int32.TryParse(this.valueTexts[posIndex].Text, out tmpInt) == true &&
                tmpInt <= 800000 && tmpInt >= -800000)
            {
                // シンボルなし・テキスト数がＭＡＸ以下
                if (this.textBox1.Text.Length <= 6 ||
                    (this.textBox1.Text.Length == 7 && this.textBox1.Text[0] == '-'))
                {
                    this.linearValuesStr[posIndex] = this.valueTexts[posIndex].Text;
                    return;
                }
            }
            else if (this.valueTexts[posIndex].Text == "" ||
                this.valueTexts[posIndex].Text == "-")
            {
                this.linearValuesStr[posIndex] = this.valueTexts[posIndex].Text;
                return;
            }

            // Typing one character leaves the caret one place past it. When the text is longer
            // than 6, the caret steps back one so it stays in place after the revert: typing a 7th
            // digit at the end of "123456" puts the caret at 7, and it is restored to 6 on
            // "123456".
            cursorPos = this.valueTexts[posIndex].SelectionStart;
            if (this.valueTexts[posIndex].Text.Length > 6 && cursorPos > 0)
            {
                cursorPos--;
            }
            // Assigning Text fires this handler again with the previous accepted text, which is
            // accepted and stored again.
            this.valueTexts[posIndex].Text = this.linearValuesStr[posIndex];
            this.valueTexts[posIndex].SelectionStart = cursorPos;
        }
        
        /// <summary>
        /// Filter for the max box. An accepted integer becomes the revert target and immediately
        /// recomputes the intermediate labels, so they follow each keystroke. The partial entries
        /// "" and "-" are accepted, but the labels are left as they were.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            int tmpInt;
            int cursorPos;

            // 形式のチェック
            if (Int32.TryParse(this.textBox1.Text, out tmpInt) == true &&
                tmpInt <= 800000 && tmpInt >= -800000)
            {
                // シンボルなし・テキスト数がＭＡＸ以下
                if (this.textBox1.Text.Length <= 6 ||
                    (this.textBox1.Text.Length == 7 && this.textBox1.Text[0] == '-'))
                {
                    this.preUpValue = this.textBox1.Text;
                    udateText();
                    return;
                }
            }
            else if (this.textBox1.Text == "" ||
                this.textBox1.Text == "-")
            {
                this.preUpValue = this.textBox1.Text;
                return;
            }

            cursorPos = this.textBox1.SelectionStart;
            if (this.textBox1.Text.Length > 6 && cursorPos > 0)
            {
                cursorPos--;
            }
            this.textBox1.Text = this.preUpValue;
            this.textBox1.SelectionStart = cursorPos;
        }

        /// <summary>
        /// Same filter for the min box, using preLowValue as the revert target and recomputing the
        /// labels on each accepted value.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            int tmpInt;
            int cursorPos;

            // 形式のチェック
            if (Int32.TryParse(this.textBox2.Text, out tmpInt) == true &&
                tmpInt <= 800000 && tmpInt >= -800000)
            {
                // シンボルなし・テキスト数がＭＡＸ以下
                if (this.textBox1.Text.Length <= 6 ||
                    (this.textBox1.Text.Length == 7 && this.textBox1.Text[0] == '-'))
                {
                    this.preLowValue = this.textBox2.Text;
                    udateText();
                    return;
                }
            }
            else if (this.textBox2.Text == "" ||
                this.textBox2.Text == "-")
            {
                this.preLowValue = this.textBox2.Text;
                return;
            }

            cursorPos = this.textBox2.SelectionStart;
            if (this.textBox2.Text.Length > 6 && cursorPos > 0)
            {
                cursorPos--;
            }
            this.textBox2.Text = this.preLowValue;
            this.textBox2.SelectionStart = cursorPos;
        }

        /// <summary>
        /// Fills the Y column with the X column: the max text, the nine labels from top to bottom,
        /// then the min text. This gives a straight-line table; with max 100 and min 0 the boxes
        /// read 100, 90, …, 10, 0.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            int max, min;
            if (Int32.TryParse(this.textBox1.Text, out max) == true &&
                Int32.TryParse(this.textBox2.Text, out min) == true)
            {
                int endPos = this.valueTexts.Length - 1;
                // Runs for i from 0 to 9. On the last pass it also writes index 10 with the min
                // text, so all eleven boxes are set. Each assignment goes through the box filter.
                for (int i = 0; i < endPos; i++)
                {
                    if (i == 0)
                    {
                        this.valueTexts[i].Text = this.textBox1.Text;
                    }
                    else
                    {
                        this.valueTexts[i].Text = this.labels[i - 1].Text;
                    }
                    if (i == endPos - 1)
                    {
                        this.valueTexts[i + 1].Text = this.textBox2.Text;
                    }
                }
            }
            else
            {
                // Shows the same message setValues uses when a box does not parse.
                string message = ResourceMng.Instance.resMgr.GetString("LinearizeIntInvalidMsg");
                MessageBox.Show(message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On the disposing path, components are released before the base class disposes the
            // form and its controls.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinearizeForm));
            this.buttonApply = new System.Windows.Forms.Button();
            this.labelCopy = new System.Windows.Forms.Label();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonRead = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.labelAxis1 = new System.Windows.Forms.Label();
            this.labelAxis2 = new System.Windows.Forms.Label();
            this.labelAxis3 = new System.Windows.Forms.Label();
            this.labelAxis4 = new System.Windows.Forms.Label();
            this.labelAxis5 = new System.Windows.Forms.Label();
            this.labelAxis6 = new System.Windows.Forms.Label();
            this.labelAxis7 = new System.Windows.Forms.Label();
            this.labelAxis8 = new System.Windows.Forms.Label();
            this.labelAxis9 = new System.Windows.Forms.Label();
            this.labelAxis10 = new System.Windows.Forms.Label();
            this.labelAxis11 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.labelYComment = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelXComment = new System.Windows.Forms.Label();
            this.labelXAxis = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.labelYAxis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(265, 344);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 83;
            this.buttonApply.Text = "適用";
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // labelCopy
            // 
            this.labelCopy.AutoSize = true;
            this.labelCopy.Location = new System.Drawing.Point(178, 153);
            this.labelCopy.Name = "labelCopy";
            this.labelCopy.Size = new System.Drawing.Size(32, 12);
            this.labelCopy.TabIndex = 80;
            this.labelCopy.Text = "コピー";
            // 
            // buttonCopy
            // 
            this.buttonCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopy.Image")));
            this.buttonCopy.Location = new System.Drawing.Point(177, 168);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(33, 32);
            this.buttonCopy.TabIndex = 51;
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonRead
            // 
            this.buttonRead.Location = new System.Drawing.Point(12, 373);
            this.buttonRead.Name = "buttonRead";
            this.buttonRead.Size = new System.Drawing.Size(75, 23);
            this.buttonRead.TabIndex = 82;
            this.buttonRead.Text = "設定の読出";
            this.buttonRead.UseVisualStyleBackColor = true;
            this.buttonRead.Click += new System.EventHandler(this.buttonRead_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(12, 344);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 81;
            this.buttonSave.Text = "設定の保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // labelAxis1
            // 
            this.labelAxis1.AutoSize = true;
            this.labelAxis1.Location = new System.Drawing.Point(10, 293);
            this.labelAxis1.Name = "labelAxis1";
            this.labelAxis1.Size = new System.Drawing.Size(35, 12);
            this.labelAxis1.TabIndex = 72;
            this.labelAxis1.Text = "目盛1";
            this.labelAxis1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAxis2
            // 
            this.labelAxis2.AutoSize = true;
            this.labelAxis2.Location = new System.Drawing.Point(10, 271);
            this.labelAxis2.Name = "labelAxis2";
            this.labelAxis2.Size = new System.Drawing.Size(35, 12);
            this.labelAxis2.TabIndex = 71;
            this.labelAxis2.Text = "目盛2";
            // 
            // labelAxis3
            // 
            this.labelAxis3.AutoSize = true;
            this.labelAxis3.Location = new System.Drawing.Point(10, 249);
            this.labelAxis3.Name = "labelAxis3";
            this.labelAxis3.Size = new System.Drawing.Size(35, 12);
            this.labelAxis3.TabIndex = 70;
            this.labelAxis3.Text = "目盛3";
            // 
            // labelAxis4
            // 
            this.labelAxis4.AutoSize = true;
            this.labelAxis4.Location = new System.Drawing.Point(10, 228);
            this.labelAxis4.Name = "labelAxis4";
            this.labelAxis4.Size = new System.Drawing.Size(35, 12);
            this.labelAxis4.TabIndex = 69;
            this.labelAxis4.Text = "目盛4";
            // 
            // labelAxis5
            // 
            this.labelAxis5.AutoSize = true;
            this.labelAxis5.Location = new System.Drawing.Point(10, 207);
            this.labelAxis5.Name = "labelAxis5";
            this.labelAxis5.Size = new System.Drawing.Size(35, 12);
            this.labelAxis5.TabIndex = 68;
            this.labelAxis5.Text = "目盛5";
            // 
            // labelAxis6
            // 
            this.labelAxis6.AutoSize = true;
            this.labelAxis6.Location = new System.Drawing.Point(10, 185);
            this.labelAxis6.Name = "labelAxis6";
            this.labelAxis6.Size = new System.Drawing.Size(35, 12);
            this.labelAxis6.TabIndex = 67;
            this.labelAxis6.Text = "目盛6";
            // 
            // labelAxis7
            // 
            this.labelAxis7.AutoSize = true;
            this.labelAxis7.Location = new System.Drawing.Point(10, 163);
            this.labelAxis7.Name = "labelAxis7";
            this.labelAxis7.Size = new System.Drawing.Size(35, 12);
            this.labelAxis7.TabIndex = 66;
            this.labelAxis7.Text = "目盛7";
            // 
            // labelAxis8
            // 
            this.labelAxis8.AutoSize = true;
            this.labelAxis8.Location = new System.Drawing.Point(10, 142);
            this.labelAxis8.Name = "labelAxis8";
            this.labelAxis8.Size = new System.Drawing.Size(35, 12);
            this.labelAxis8.TabIndex = 65;
            this.labelAxis8.Text = "目盛8";
            // 
            // labelAxis9
            // 
            this.labelAxis9.AutoSize = true;
            this.labelAxis9.Location = new System.Drawing.Point(10, 121);
            this.labelAxis9.Name = "labelAxis9";
            this.labelAxis9.Size = new System.Drawing.Size(35, 12);
            this.labelAxis9.TabIndex = 64;
            this.labelAxis9.Text = "目盛9";
            // 
            // labelAxis10
            // 
            this.labelAxis10.AutoSize = true;
            this.labelAxis10.Location = new System.Drawing.Point(10, 99);
            this.labelAxis10.Name = "labelAxis10";
            this.labelAxis10.Size = new System.Drawing.Size(41, 12);
            this.labelAxis10.TabIndex = 63;
            this.labelAxis10.Text = "目盛10";
            // 
            // labelAxis11
            // 
            this.labelAxis11.AutoSize = true;
            this.labelAxis11.Location = new System.Drawing.Point(10, 78);
            this.labelAxis11.Name = "labelAxis11";
            this.labelAxis11.Size = new System.Drawing.Size(41, 12);
            this.labelAxis11.TabIndex = 62;
            this.labelAxis11.Text = "目盛11";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(71, 289);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(85, 19);
            this.textBox2.TabIndex = 50;
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(71, 74);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(85, 19);
            this.textBox1.TabIndex = 49;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // labelYComment
            // 
            this.labelYComment.AutoSize = true;
            this.labelYComment.Location = new System.Drawing.Point(213, 25);
            this.labelYComment.Name = "labelYComment";
            this.labelYComment.Size = new System.Drawing.Size(112, 36);
            this.labelYComment.TabIndex = 47;
            this.labelYComment.Text = "測定値の値に対する\r\nリニアライズ値を整数で\r\n設定します。\r\n";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(57, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 45;
            // 
            // labelXComment
            // 
            this.labelXComment.AutoSize = true;
            this.labelXComment.Location = new System.Drawing.Point(57, 25);
            this.labelXComment.Name = "labelXComment";
            this.labelXComment.Size = new System.Drawing.Size(126, 36);
            this.labelXComment.TabIndex = 44;
            this.labelXComment.Text = "リニアライズする測定値の\r\n範囲を、最大値と最小値\r\nで整数により設定します。";
            // 
            // labelXAxis
            // 
            this.labelXAxis.AutoSize = true;
            this.labelXAxis.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelXAxis.Location = new System.Drawing.Point(98, 9);
            this.labelXAxis.Name = "labelXAxis";
            this.labelXAxis.Size = new System.Drawing.Size(26, 12);
            this.labelXAxis.TabIndex = 43;
            this.labelXAxis.Text = "X軸";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(216, 59);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(110, 260);
            this.groupBox2.TabIndex = 78;
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(59, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(109, 260);
            this.groupBox1.TabIndex = 77;
            this.groupBox1.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(265, 373);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 85;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(179, 373);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 84;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelYAxis
            // 
            this.labelYAxis.AutoSize = true;
            this.labelYAxis.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelYAxis.Location = new System.Drawing.Point(247, 9);
            this.labelYAxis.Name = "labelYAxis";
            this.labelYAxis.Size = new System.Drawing.Size(26, 12);
            this.labelYAxis.TabIndex = 46;
            this.labelYAxis.Text = "Y軸";
            // 
            // LinearizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 408);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.labelCopy);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonRead);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.labelAxis1);
            this.Controls.Add(this.labelAxis2);
            this.Controls.Add(this.labelAxis3);
            this.Controls.Add(this.labelAxis4);
            this.Controls.Add(this.labelAxis5);
            this.Controls.Add(this.labelAxis6);
            this.Controls.Add(this.labelAxis7);
            this.Controls.Add(this.labelAxis8);
            this.Controls.Add(this.labelAxis9);
            this.Controls.Add(this.labelAxis10);
            this.Controls.Add(this.labelAxis11);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelYComment);
            this.Controls.Add(this.labelYAxis);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelXComment);
            this.Controls.Add(this.labelXAxis);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LinearizeForm";
            this.Text = "LinearizeForm";
            this.Load += new System.EventHandler(this.LinearizeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
