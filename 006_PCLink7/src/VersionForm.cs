using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class VersionForm : Form
    {
        public VersionForm() { throw new NotImplementedException(); }
    }
}
