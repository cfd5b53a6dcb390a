using System;

namespace PCLink7
{
    /// <summary>
    /// One reading of a meter: the raw frame, the main and sub values with their function codes
    /// and exponents, the low-battery flag and the time it was taken.
    /// </summary>
    public class ValueInfo
    {
        public string mainValue;
        public string subValue;
        public int mainFunc1;
        public int mainFunc2;
        public int subFunc1;
        public int subFunc2;
        public int ansiExponent;
        public int ansiSubExponent;
        public bool bIsLowBattery;
        public byte[] rawData = new byte[FormConst.RESPONCE_SIZE];
        public DateTime date;

        public ValueInfo()
        {
            clear();
        }

        public ValueInfo(ValueInfo src)
        {
            copyTo(src);
        }

        /// <summary>
        /// No value: empty texts, no functions, a zeroed frame.
        /// </summary>
        public void clear()
        {
            mainValue = null;
            subValue = null;
            mainFunc1 = -1;
            mainFunc2 = -1;
            subFunc1 = -1;
            subFunc2 = -1;
            ansiExponent = 0;
            ansiSubExponent = 0;
            bIsLowBattery = false;
            Array.Clear(rawData, 0, rawData.Length);
            date = default(DateTime);
        }

        /// <summary>
        /// Copies src into this object; a null src clears it.
        /// </summary>
        public void copyTo(ValueInfo src)
        {
            if (src == null)
            {
                clear();
                return;
            }
            mainValue = src.mainValue;
            subValue = src.subValue;
            mainFunc1 = src.mainFunc1;
            mainFunc2 = src.mainFunc2;
            subFunc1 = src.subFunc1;
            subFunc2 = src.subFunc2;
            ansiExponent = src.ansiExponent;
            ansiSubExponent = src.ansiSubExponent;
            bIsLowBattery = src.bIsLowBattery;
            Array.Copy(src.rawData, rawData, Math.Min(src.rawData.Length, rawData.Length));
            date = src.date;
        }
    }
}
