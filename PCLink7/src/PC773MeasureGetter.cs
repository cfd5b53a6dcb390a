/*
 * Asks a HID multimeter, reached through the inherited Handle, for one reading via native HidApi
 * calls, then fetches the 12-byte reply and copies it into the result's rawData.
 * DMMDataAnalysis.PC773 decodes those bytes into a main value string, a decimal exponent, two
 * function codes and a status word, which are copied into ValueInfo with the sub-value fields
 * cleared. requestDmmData must succeed before getDmmData is called, and any nonzero result from
 * either native call is returned at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices; 

namespace PCLink7
{
    ///get data from 773
    public class PC773MeasureGetter : MeasureGetter
    {
        /// <summary>
        /// Bit masks over the Status word that analyzeData returns, matching the layout noted on
        /// Status; only BATT is tested in this class.
        /// </summary>
        public const int BATT = 0x02;
        public const int OL = 0x01;
        public const int SIGN = 0x04;

        [DllImport("HidApi.dll", CallingConvention = CallingConvention.StdCall)]
        extern static int requestDmmData(IntPtr hHIDDev, int modelId, int typeId);

        [DllImport("HidApi.dll", CallingConvention = CallingConvention.StdCall)]
        extern static int getDmmData(IntPtr hHIDDev, int rcvLen, out IntPtr byInBytes);

        public override int getMeasureValue(out ValueInfo value)
        {
            value = new ValueInfo();
            int error = 0;
            // A handle of -1 means no device is open, so the call returns -1 before any native
            // call, leaving value as a fresh ValueInfo.
            if (this.Handle == (IntPtr)(-1))
            {
                return -1;
            }
            String strMeasureMainDAT;
            int decimalMainDAT;
            long UnitMainFunc;
            long UnitMainFunc2;
            int Status; // bit0 OL = 1, bit1 BATT = 1, bit2 sign exist = 1

            int result = requestDmmData(this.Handle, 0x73, 0x01);
            if (result != 0)
            {
                return result;
            }

            IntPtr x = System.Runtime.InteropServices.Marshal.AllocHGlobal(12);
            IntPtr allocated = x;
            // The allocated block is kept in allocated because the out parameter replaces x with
            // the pointer to the reply data.
            result = getDmmData(this.Handle, 12, out x);
            byte[] buffer = new byte[12];
            System.Runtime.InteropServices.Marshal.Copy(x, buffer, 0, 12);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(allocated);

            // The native result is checked only after the copy and free, so the unmanaged block is
            // released on both paths.
            if (result != 0)
            {
                return result;
            }
            for (int i = 0; i < buffer.Length; i++)
            {
                value.rawData[i] = buffer[i];
            }

            DMMDataAnalysis.PC773 analysis = new DMMDataAnalysis.PC773();
            error = analysis.analyzeData(buffer,out Status,out strMeasureMainDAT,out decimalMainDAT,out UnitMainFunc, out UnitMainFunc2);

            // For these codes from analyzeData the call stops and returns the code, leaving only
            // rawData filled; any other code, including 0, falls through and is returned after the
            // fields are set.
            if (error == -1 || error == 386 || error == 387 ||
                error == 1167 || error == 128 || error == -1 || error == 258)
            {
                return error;
            }
            // 関数取り出し
            value.mainFunc1 = (int)UnitMainFunc;
            value.mainFunc2 = (int)UnitMainFunc2;
            value.ansiExponent = decimalMainDAT;
            value.mainValue = strMeasureMainDAT;
            value.subFunc1 = 0;
            value.ansiSubExponent = 0;
            value.subValue = null;
            // Example: Status 0x03 gives 0x03 & 0x02 = 2, which is nonzero, so the low-battery
            // flag is true.
            value.bIsLowBattery = ((Status & BATT) == 0) ? false : true;

            return error;
        }
    }
}
