using System;

namespace PCLink7
{
    /// <summary>
    /// A communication error of one channel, handed to MainForm.notifyMeasureError.
    /// </summary>
    public class ErrorInfo
    {
        public int errorNumber;
        public int chNumber;
        public int deviceNumber;
        public int deviceMngNum;
        public bool bIsImmediately;
    }
}
