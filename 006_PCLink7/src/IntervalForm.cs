using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class IntervalForm : Form
    {
        public IntervalForm() { throw new NotImplementedException(); }
    }
}
