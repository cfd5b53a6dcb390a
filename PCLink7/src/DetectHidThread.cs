/*
 * Polls a device scanner once a second on a background thread and, whenever the scanner reports a
 * change, posts the filled DeviceInfo array to the main form through BeginInvoke. setDeviceScanner
 * picks and initializes the scanner; until one is set the loop only sleeps.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PCLink7
{
    class DetectHidThread
    {
        private MainForm mainForm;
        private NotifyDeviceChangedDelegate notifyDeviceChangedDelegate;
        private DeviceScanner scanner;

        public DetectHidThread(NotifyDeviceChangedDelegate dgt, MainForm frm)
        {
            notifyDeviceChangedDelegate = dgt;
            mainForm = frm;
        }

        /// <summary>
        /// 実行
        /// </summary>
        public void start()
        {
            Thread th = new Thread(detectDevice);
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// false when the factory or the model's scanner is missing; a missing scanner also clears
        /// the current one, while a missing factory keeps it.
        /// </summary>
        public Boolean setDeviceScanner(String factoryName, String modelName)
        {
            Boolean ret;
            ret = true;
            CommunicationFactory factory = CommunicationFactory.GetFactory(factoryName);
            if (factory != null)
            {
                scanner = factory.createDeviceScanner(modelName);
                if (scanner == null)
                {
                    ret = false;
                }
                else
                {
                    scanner.initilize();
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// 実行の本体
        /// </summary>
        public void detectDevice()
        {
            while (true)
            {
                if (scanner != null)
                {
                    // A fresh ten-entry array each pass, so the array handed to the UI thread is
                    // never refilled by the next scan.
                    DeviceInfo[] info = new DeviceInfo[10];
                    for (int i = 0; i < info.Length; i++)
                    {
                        info[i] = new DeviceInfo();
                    }
                    if (scanner.detectDevice(ref info))
                    {
                        mainForm.BeginInvoke(notifyDeviceChangedDelegate, (Object)info);
                    }
                }
                Thread.Sleep(1000);
            }
        }
    }
}
