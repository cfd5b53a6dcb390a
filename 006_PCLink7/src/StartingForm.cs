using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class StartingForm : Form
    {
        public StartingForm() { throw new NotImplementedException(); }
        public void update(int percent, string message) { throw new NotImplementedException(); }
    }
}
