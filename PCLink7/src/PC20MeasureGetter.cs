using System;
using System.Runtime.InteropServices;

namespace PCLink7
{
    ///get data from PC20
    public class PC20MeasureGetter : MeasureGetter
    {
        /// <summary>
        /// Request ids of a live reading and the size of the PC20's frame.
        /// </summary>
        private const int MODEL_ID = 0x20;
        private const int TYPE_ID = 0x01;
        private const int FRAME_SIZE = 15;

        [DllImport("HidApi.dll")]
        extern static int requestDmmData(IntPtr hHIDDev, int modelId, int typeId);

        [DllImport("HidApi.dll")]
        extern static int getDmmData(IntPtr hHIDDev, int rcvLen, out IntPtr byInBytes);

        /// <summary>
        /// Returns -1 without touching the device when no handle is open, a nonzero code of the
        /// request or the read as it is, else 0 with the decoded value (FUNC1/FUNC2 indices,
        /// prefix exponent, low battery) and the raw frame in rawData.
        /// </summary>
        public override int getMeasureValue(out ValueInfo value)
        {
            value = new ValueInfo();
            if (this.Handle == (IntPtr)(-1))
            {
                return -1;
            }

            int result = requestDmmData(this.Handle, MODEL_ID, TYPE_ID);
            if (result != 0)
            {
                return result;
            }

            // The buffer is copied and freed before the result is checked: the read always leaves
            // a readable buffer.
            IntPtr x = Marshal.AllocHGlobal(FRAME_SIZE);
            IntPtr allocated = x;
            result = getDmmData(this.Handle, FRAME_SIZE, out x);
            byte[] buffer = new byte[FRAME_SIZE];
            Marshal.Copy(x, buffer, 0, FRAME_SIZE);
            Marshal.FreeHGlobal(allocated);
            if (result != 0)
            {
                return result;
            }
            Array.Copy(buffer, value.rawData, Math.Min(buffer.Length, value.rawData.Length));

            int status;
            string data;
            int exp;
            long func1;
            long func2;
            int error = new DMMDataAnalysis.PC20().analyzeData(buffer, out status, out data, out exp, out func1, out func2);
            if (error != 0)
            {
                return error;
            }
            value.mainFunc1 = (int)func1;
            value.mainFunc2 = (int)func2;
            value.ansiExponent = exp;
            value.mainValue = data;
            // This model has no sub display, so the sub fields are cleared.
            value.subFunc1 = 0;
            value.ansiSubExponent = 0;
            value.subValue = null;
            value.bIsLowBattery = (status & DMMCommonInfo.DMM_STATUS.BATT) != 0;
            return error;
        }
    }
}
