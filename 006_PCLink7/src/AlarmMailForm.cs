using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class AlarmMailForm : Form
    {
        public AlarmMailForm() { throw new NotImplementedException(); }
    }
}
