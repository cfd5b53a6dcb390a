using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class PasswordForm : Form
    {
        public PasswordForm() { throw new NotImplementedException(); }
    }
}
