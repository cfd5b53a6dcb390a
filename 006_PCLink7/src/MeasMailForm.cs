using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class MeasMailForm : Form
    {
        public MeasMailForm() { throw new NotImplementedException(); }
    }
}
