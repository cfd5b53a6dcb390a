using System;
using System.Runtime.InteropServices;

namespace PCLink7
{
    /// <summary>
    /// The meters the program holds open. UiDevInfo mirrors the last device scan while no
    /// measurement runs (updateDeviceInfo); during a measurement MainForm and the measuring threads
    /// close and re-adopt single entries. Entries are never null: an empty DeviceInfo (serial 0,
    /// handle -1) marks a free entry. Every access to the entries and their handles from another
    /// thread holds the lock object of getDeviceAccessObject.
    /// </summary>
    public class DeviceInfoMng
    {
        private static DeviceInfoMng _instance = null;
        public static DeviceInfoMng Instance { get { if (_instance == null) { _instance = new DeviceInfoMng(); } return _instance; } }

        /// <summary>
        /// Entries of a device scan (DetectHidThread) and of UiDevInfo.
        /// </summary>
        public const int MaxDeviceNumber = SETTING_DEF.DEV_MAX;

        public DeviceInfo[] UiDevInfo = new DeviceInfo[MaxDeviceNumber];

        /// <summary>
        /// For each UiDevInfo entry, the SettingData.DeviceArray slot of its meter, or -1. Set when
        /// a measurement starts and kept while the entry is closed and re-adopted.
        /// </summary>
        public int[] SettingArrayNum = new int[SettingData.DeviceMax];

        private readonly object deviceAccessObject = new object();

        [DllImport("HidApi.dll")]
        private static extern int closeDmmDevice(IntPtr handle);

        public DeviceInfoMng()
        {
            for (int i = 0; i < UiDevInfo.Length; i++)
            {
                UiDevInfo[i] = new DeviceInfo();
            }
            for (int i = 0; i < SettingArrayNum.Length; i++)
            {
                SettingArrayNum[i] = -1;
            }
        }

        /// <summary>
        /// Closes the entry's handle (if open) and leaves an empty DeviceInfo in its place, so that
        /// its serial number no longer counts as held and the meter can be adopted again.
        /// </summary>
        public static void closeHandle(ref DeviceInfo info)
        {
            if (info != null && info.handle != (IntPtr)DeviceInfo.invalidHandleValue)
            {
                closeDmmDevice(info.handle);
            }
            info = new DeviceInfo();
        }

        public object getDeviceAccessObject()
        {
            return deviceAccessObject;
        }

        /// <summary>
        /// The handle held for this serial number, or -1.
        /// </summary>
        public IntPtr getHandle(long serialNumber)
        {
            lock (deviceAccessObject)
            {
                foreach (DeviceInfo info in UiDevInfo)
                {
                    if (serialNumber > 0 && info.serialNumber == serialNumber)
                    {
                        return info.handle;
                    }
                }
            }
            return (IntPtr)DeviceInfo.invalidHandleValue;
        }

        /// <summary>
        /// True when a connected meter is one of the meters in SettingData.DeviceArray.
        /// </summary>
        public bool isValidDevice()
        {
            foreach (DeviceInfo info in UiDevInfo)
            {
                if (info.serialNumber <= 0)
                {
                    continue;
                }
                foreach (DeviceChInfo ch in SettingData.Instance.DeviceArray)
                {
                    if (ch.serialNumber == info.serialNumber)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Links each UiDevInfo entry to the DeviceArray slot of its serial number (see
        /// SettingArrayNum).
        /// </summary>
        public void setSettingArrayNum()
        {
            lock (deviceAccessObject)
            {
                for (int i = 0; i < SettingArrayNum.Length; i++)
                {
                    SettingArrayNum[i] = -1;
                    if (UiDevInfo[i].serialNumber <= 0)
                    {
                        continue;
                    }
                    for (int j = 0; j < SettingData.Instance.DeviceArray.Length; j++)
                    {
                        if (SettingData.Instance.DeviceArray[j].serialNumber == UiDevInfo[i].serialNumber)
                        {
                            SettingArrayNum[i] = j;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes UiDevInfo the list of a device scan, entry by entry. For a meter already held, the
        /// handle held is kept (an import may be using it) and the newly scanned duplicate is
        /// closed; a newly found meter is taken with its scanned handle; a meter no longer scanned
        /// has its handle closed.
        /// </summary>
        public void updateDeviceInfo(DeviceInfo[] deviceArray)
        {
            lock (deviceAccessObject)
            {
                DeviceInfo[] next = new DeviceInfo[UiDevInfo.Length];
                bool[] bIsKept = new bool[UiDevInfo.Length];
                for (int i = 0; i < next.Length; i++)
                {
                    next[i] = new DeviceInfo();
                    if (deviceArray == null || i >= deviceArray.Length || deviceArray[i] == null
                        || deviceArray[i].serialNumber <= 0)
                    {
                        continue;
                    }
                    int held = -1;
                    for (int k = 0; k < UiDevInfo.Length; k++)
                    {
                        if (!bIsKept[k] && UiDevInfo[k].serialNumber == deviceArray[i].serialNumber
                            && UiDevInfo[k].handle != (IntPtr)DeviceInfo.invalidHandleValue)
                        {
                            held = k;
                            break;
                        }
                    }
                    if (held >= 0)
                    {
                        bIsKept[held] = true;
                        UiDevInfo[held].copy(next[i]);
                        if (deviceArray[i].handle != UiDevInfo[held].handle
                            && deviceArray[i].handle != (IntPtr)DeviceInfo.invalidHandleValue)
                        {
                            closeDmmDevice(deviceArray[i].handle);
                            deviceArray[i].handle = (IntPtr)DeviceInfo.invalidHandleValue;
                        }
                    }
                    else
                    {
                        deviceArray[i].copy(next[i]);
                    }
                }
                for (int k = 0; k < UiDevInfo.Length; k++)
                {
                    if (!bIsKept[k])
                    {
                        closeHandle(ref UiDevInfo[k]);
                    }
                    UiDevInfo[k] = next[k];
                }
            }
        }
    }
}
