using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class SettingPasswordForm : Form
    {
        public SettingPasswordForm() { throw new NotImplementedException(); }
    }
}
