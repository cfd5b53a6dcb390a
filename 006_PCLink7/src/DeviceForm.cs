using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class DeviceForm : Form
    {
        public DeviceForm() { throw new NotImplementedException(); }
    }
}
