/*
 * Base form for channel displays, holding a channel number, a loaded flag and hit-test message
 * constants, with empty virtual hooks for updating from raw bytes, reporting a model and clearing.
 */
using System;
using System.Windows.Forms;

namespace PCLink7
{
    public class VirtualDisplayForm : Form
    {
        protected int chNum;
        protected bool bIsLoadedForm;

        protected const int WM_NCLBUTTONDBLCLK = WINDOWS_DEF.WM_NCLBUTTONDBLCLK;
        protected const int WM_NCHITTEST = 0x0084;
        protected const int HTCLIENT = 1;
        protected const int HTCAPTION = 2;

        public virtual void upate(Byte[] rawData, string model) {
        }

        public virtual int whichIsModel() {
            return 0;
        }

        public virtual void clear() {
        }

    }

}
