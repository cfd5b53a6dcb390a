using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class ImageForm : Form
    {
        public ImageForm(string fileName) { throw new NotImplementedException(); }
    }
}
