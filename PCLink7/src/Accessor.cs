/*
 * Exposes the first ten entries of SettingData.Instance.DeviceArray through five small indexer
 * classes, one per field: serial number, channel number, DMM model, info string and validity flag.
 * None of these classes stores data; every get and set goes straight to the shared DeviceArray, so
 * a write through one accessor is seen by the others and by SettingData. Each class, like Accessor
 * itself, is a lazily created singleton whose Instance can also be replaced by assignment. Indexes
 * outside 0 to 9 are ignored on set and answered with a sentinel on get.
 */
namespace PCLink7
{
    class Accessor
    {
        static private Accessor _instance = null;
        /// <summary>
        /// Creates the instance on first read; assigning null makes the next read build a fresh
        /// one.
        /// </summary>
        public static Accessor Instance { set { _instance = value; } get { if (_instance == null) { _instance = new Accessor(); } return _instance; } } 
        public  Accessor() { }

        //デバイス情報
        public class DeviceSerialNum
        {
            static private DeviceSerialNum _instance = null;
            public static DeviceSerialNum Instance { set { _instance = value; } get { if (_instance == null) { _instance = new DeviceSerialNum(); } return _instance; } } 
            /// <summary>
            /// Assumes DeviceArray holds at least ten entries, since indexes 0 to 9 go straight
            /// into it.
            /// </summary>
            public long this[int i]
            {
                set
                {
                    if(i >= 0 && i < 10)
                    { 
                        SettingData.Instance.DeviceArray[i].serialNumber = value;
                    }
                }
                get
                {
                    if (i >= 0 && i < 10)
                    {
                        return SettingData.Instance.DeviceArray[i].serialNumber;
                    }
                    // -1 marks an out-of-range index, e.g. this[10] returns -1 and this[10] = 5
                    // changes nothing.
                    return -1;
                }
            }
        }
        public class DeviceChNumber
        {
            static private DeviceChNumber _instance = null;
            public static DeviceChNumber Instance { set { _instance = value; } get { if (_instance == null) { _instance = new DeviceChNumber(); } return _instance; } } 
            public int this[int i]
            {
                set
                {
                    if (i >= 0 && i < 10)
                    {
                        SettingData.Instance.DeviceArray[i].chNumber = value;
                    }
                }
                get
                {
                    if (i >= 0 && i < 10)
                    {
                        return SettingData.Instance.DeviceArray[i].chNumber;
                    }
                    // -1 for an out-of-range index, the same sentinel the serial number accessor
                    // uses.
                    return -1;
                }
            }
        }
        public class DeviceDmmModel
        {
            static private DeviceDmmModel _instance = null;
            public static DeviceDmmModel Instance { set { _instance = value; } get { if (_instance == null) { _instance = new DeviceDmmModel(); } return _instance; } } 
            public string this[int i]
            {
                set
                {
                    if (i >= 0 && i < 10)
                    {
                        SettingData.Instance.DeviceArray[i].dmmModel = value;
                    }
                }
                get
                {
                    if (i >= 0 && i < 10)
                    {
                        return SettingData.Instance.DeviceArray[i].dmmModel;
                    }
                    // null for an out-of-range index, so a caller comparing model strings gets no
                    // match.
                    return null;
                }
            }
        }
        public class DeviceInfoString
        {
            static private DeviceInfoString _instance = null;
            public static DeviceInfoString Instance { set { _instance = value; } get { if (_instance == null) { _instance = new DeviceInfoString(); } return _instance; } } 
            public string this[int i]
            {
                set
                {
                    if (i >= 0 && i < 10)
                    {
                        SettingData.Instance.DeviceArray[i].deviceInfo= value;
                    }
                }
                get
                {
                    if (i >= 0 && i < 10)
                    {
                        return SettingData.Instance.DeviceArray[i].deviceInfo;
                    }
                    return null;
                }
            }
        }
        public class DeviceIsValid
        {
            static private DeviceIsValid _instance = null;
            public static DeviceIsValid Instance { set { _instance = value; } get { if (_instance == null) { _instance = new DeviceIsValid(); } return _instance; } } 
            public bool this[int i]
            {
                set
                {
                    if (i >= 0 && i < 10)
                    {
                        SettingData.Instance.DeviceArray[i].bIsValid = value;
                    }
                }
                get
                {
                    if (i >= 0 && i < 10)
                    {
                        return SettingData.Instance.DeviceArray[i].bIsValid;
                    }
                    // An out-of-range index reads as not valid.
                    return false;
                }
            }
        }
    }
}
