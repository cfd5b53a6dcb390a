using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class AccessoryForm : Form
    {
        public AccessoryForm(bool isImport) { throw new NotImplementedException(); }
    }
}
