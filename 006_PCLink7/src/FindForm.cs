using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class FindForm : Form
    {
        public FindForm() { throw new NotImplementedException(); }
    }
}
