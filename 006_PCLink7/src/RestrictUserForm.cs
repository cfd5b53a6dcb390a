using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class RestrictUserForm : Form
    {
        public RestrictUserForm() { throw new NotImplementedException(); }
    }
}
