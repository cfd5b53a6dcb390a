using System;

namespace PCLink7
{
    public class DeviceInfoMng
    {
        private static DeviceInfoMng _instance = null;
        public static DeviceInfoMng Instance { get { if (_instance == null) { _instance = new DeviceInfoMng(); } return _instance; } }
        public const int MaxDeviceNumber = SETTING_DEF.DEV_MAX;
        public DeviceInfo[] UiDevInfo = new DeviceInfo[MaxDeviceNumber];
        public int[] SettingArrayNum = new int[SettingData.DeviceMax];
        public static void closeHandle(ref DeviceInfo info) { throw new NotImplementedException(); }
        public object getDeviceAccessObject() { throw new NotImplementedException(); }
        public IntPtr getHandle(long serialNumber) { throw new NotImplementedException(); }
        public bool isValidDevice() { throw new NotImplementedException(); }
        public void setSettingArrayNum() { throw new NotImplementedException(); }
        public void updateDeviceInfo(DeviceInfo[] deviceArray) { throw new NotImplementedException(); }
    }
}
