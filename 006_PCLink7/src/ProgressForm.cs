using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class ProgressForm : Form
    {
        public ProgressForm(string title) { throw new NotImplementedException(); }
        public int ProgressMaxValue { get { throw new NotImplementedException(); } }
        public bool BIsSuspended { get { throw new NotImplementedException(); } }
        public void changeValue(int v) { throw new NotImplementedException(); }
        public void setText(string s) { throw new NotImplementedException(); }
        public void create2ndText(string s) { throw new NotImplementedException(); }
        public void setSuspendButton(string s) { throw new NotImplementedException(); }
    }
}
