using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PCLink7
{
    /// <summary>
    /// Lists the meters on the USB HID cable through HidApi.dll: every PC773, PC700/710/720M/7000
    /// and PC20, in this order and, within a model, in the order HidApi reports them, so the list
    /// stays the same from scan to scan. Each entry gets its own freshly opened handle, which then
    /// belongs to the receiver of the list (MainForm keeps it through DeviceInfoMng or closes it).
    /// </summary>
    public class CommonDeviceScanner : DeviceScanner
    {
        private const int PATH_SIZE = 256;

        [DllImport("HidApi.dll")]
        private static extern int findDmmDevice(int vendorId, int productId, int index, StringBuilder path, int pathSize, out long serialNumber);

        [DllImport("HidApi.dll")]
        private static extern IntPtr openDmmDevice(string path);

        /// <summary>
        /// Vendor id, product id and model name of each kind of meter. PC700/710/720M and PC7000
        /// share one product id; the getter tells them apart.
        /// </summary>
        private static readonly int[] vendorIds = { VID.PC773, VID.PC700, VID.PC20 };
        private static readonly int[] productIds = { PID.PC773, PID.PC700, PID.PC20 };
        private static readonly string[] models = { MODEL.PC773, MODEL.PC7x0, MODEL.PC20 };

        public CommonDeviceScanner()
        {
        }

        /// <summary>
        /// Nothing to prepare: HidApi looks for the meters afresh at each scan.
        /// </summary>
        public override void initilize()
        {
        }

        /// <summary>
        /// Fills info from index 0 with the connected meters (serial number above 0, device path,
        /// open handle, model) and leaves the other entries as they are. Returns true on every
        /// scan, also when nothing is connected, since MainForm counts the scans a meter is missing.
        /// </summary>
        public override bool detectDevice(ref DeviceInfo[] info)
        {
            int count = 0;
            for (int kind = 0; kind < productIds.Length; kind++)
            {
                for (int index = 0; count < info.Length; index++)
                {
                    StringBuilder path = new StringBuilder(PATH_SIZE);
                    long serialNumber;
                    if (findDmmDevice(vendorIds[kind], productIds[kind], index, path, PATH_SIZE, out serialNumber) != 0)
                    {
                        break;
                    }
                    if (serialNumber <= 0)
                    {
                        continue;
                    }
                    IntPtr handle = openDmmDevice(path.ToString());
                    if (handle == (IntPtr)DeviceInfo.invalidHandleValue)
                    {
                        continue;
                    }
                    if (info[count] == null)
                    {
                        info[count] = new DeviceInfo();
                    }
                    info[count].handle = handle;
                    info[count].devicePathname = path.ToString();
                    info[count].serialNumber = serialNumber;
                    info[count].dmmModel = models[kind];
                    count++;
                }
            }
            return true;
        }
    }
}
