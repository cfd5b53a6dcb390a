using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class ScheduleForm : Form
    {
        public ScheduleForm() { throw new NotImplementedException(); }
    }
}
