using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// Data > Find (Ctrl+F): finds a text in the data list, from the top or from the last hit,
    /// downward or upward (DataListForm.findStr, changeFindDirection). Its Name is "FindForm",
    /// which DataListForm uses to allow only one.
    /// </summary>
    public class FindForm : Form
    {
        private Label labelText;
        private TextBox textBoxFind;
        private GroupBox groupBoxPosition;
        private RadioButton radioButtonTop;
        private RadioButton radioButtonCurrent;
        private CheckBox checkBoxUp;
        private Button buttonFind;
        private Button buttonCancel;

        public FindForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enter runs Find; Esc closes through the Cancel button's DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelText = new System.Windows.Forms.Label();
            this.textBoxFind = new System.Windows.Forms.TextBox();
            this.groupBoxPosition = new System.Windows.Forms.GroupBox();
            this.radioButtonTop = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrent = new System.Windows.Forms.RadioButton();
            this.checkBoxUp = new System.Windows.Forms.CheckBox();
            this.buttonFind = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelText
            // 
            this.labelText.Location = new System.Drawing.Point(12, 15);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(90, 16);
            // 
            // textBoxFind
            // 
            this.textBoxFind.Location = new System.Drawing.Point(104, 12);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new System.Drawing.Size(180, 19);
            this.textBoxFind.TabIndex = 0;
            // 
            // groupBoxPosition
            // 
            this.groupBoxPosition.Controls.Add(this.radioButtonTop);
            this.groupBoxPosition.Controls.Add(this.radioButtonCurrent);
            this.groupBoxPosition.Location = new System.Drawing.Point(12, 40);
            this.groupBoxPosition.Name = "groupBoxPosition";
            this.groupBoxPosition.Size = new System.Drawing.Size(180, 70);
            this.groupBoxPosition.TabStop = false;
            // 
            // radioButtonTop
            // 
            this.radioButtonTop.Checked = true;
            this.radioButtonTop.Location = new System.Drawing.Point(12, 18);
            this.radioButtonTop.Name = "radioButtonTop";
            this.radioButtonTop.Size = new System.Drawing.Size(160, 20);
            // 
            // radioButtonCurrent
            // 
            this.radioButtonCurrent.Location = new System.Drawing.Point(12, 42);
            this.radioButtonCurrent.Name = "radioButtonCurrent";
            this.radioButtonCurrent.Size = new System.Drawing.Size(160, 20);
            // 
            // checkBoxUp
            // 
            this.checkBoxUp.Location = new System.Drawing.Point(200, 50);
            this.checkBoxUp.Name = "checkBoxUp";
            this.checkBoxUp.Size = new System.Drawing.Size(140, 20);
            this.checkBoxUp.CheckedChanged += new System.EventHandler(this.checkBoxUp_CheckedChanged);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(296, 10);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(90, 23);
            this.buttonFind.TabIndex = 1;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 84);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 23);
            this.buttonCancel.TabIndex = 2;
            // 
            // FindForm
            // 
            this.AcceptButton = this.buttonFind;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(398, 122);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.textBoxFind);
            this.Controls.Add(this.groupBoxPosition);
            this.Controls.Add(this.checkBoxUp);
            this.Controls.Add(this.buttonFind);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FindForm_Load);
            this.groupBoxPosition.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The texts come from resources here; the designer leaves them empty.
        /// </summary>
        private void FindForm_Load(object sender, EventArgs e)
        {
            this.Text = ResourceMng.Instance.resMgr.GetString("FindStrTitle");
            labelText.Text = ResourceMng.Instance.resMgr.GetString("FindCharacters");
            groupBoxPosition.Text = ResourceMng.Instance.resMgr.GetString("FindPosition");
            radioButtonTop.Text = ResourceMng.Instance.resMgr.GetString("FromTop");
            radioButtonCurrent.Text = ResourceMng.Instance.resMgr.GetString("FromCurrent");
            checkBoxUp.Text = ResourceMng.Instance.resMgr.GetString("FindUpward");
            buttonFind.Text = ResourceMng.Instance.resMgr.GetString("FindNext");
            buttonCancel.Text = ResourceMng.Instance.resMgr.GetString("Cancel");
        }

        /// <summary>
        /// Selects the next hit in the data list; after a hit the next search goes on from it.
        /// </summary>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            // An empty text does nothing and shows no message.
            if (textBoxFind.Text.Length == 0)
            {
                return;
            }
            // radioButtonTop is checked when the form opens, so the first search starts at the
            // top.
            if (FormsInfo.Instance.DataListForm.findStr(textBoxFind.Text, radioButtonTop.Checked, checkBoxUp.Checked))
            {
                // Otherwise the next Find would start from the top again and return the same first
                // hit.
                radioButtonCurrent.Checked = true;
            }
            else
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NotFound"), "PCLink7",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        // 方向を変えたとき、次の検索が今のヒットを飛ばすよう開始位置を移す
        private void checkBoxUp_CheckedChanged(object sender, EventArgs e)
        {
            FormsInfo.Instance.DataListForm.changeFindDirection(checkBoxUp.Checked);
        }
    }
}
