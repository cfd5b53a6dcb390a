using System;
using System.Drawing;
using System.Windows.Forms;

namespace PCLink7
{
    public class ScalingForm : Form
    {
        public ScalingForm() { throw new NotImplementedException(); }
        public void setLinearValue() { throw new NotImplementedException(); }
    }
}
