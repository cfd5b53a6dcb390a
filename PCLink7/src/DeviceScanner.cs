using System;

namespace PCLink7
{
    /// <summary>
    /// Finds the connected meters. DetectHidThread calls initilize once, then detectDevice once a
    /// second.
    /// </summary>
    public abstract class DeviceScanner
    {
        public abstract void initilize();

        public abstract bool detectDevice(ref DeviceInfo[] info);
    }
}
