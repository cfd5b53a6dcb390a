/*
 * Reads measurements for one device slot on a background loop every 50 ms and hands them to
 * MeasureData, MeasureState and the main form. The loop only reads after setMeasGetter has chosen
 * a getter and slot and stratMeasure has given it a handle; endMeasure stops reading and drops the
 * getter. A failed read closes the shared handle in DeviceInfoMng and posts an error, and
 * recover() later adopts a valid handle found there for the same serial number. Because endMeasure
 * can clear getter from another thread, each method works on a local copy, and handle changes
 * happen under the DeviceInfoMng lock.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace PCLink7
{
    class GetMeasureDataThread
    {
        private MeasureGetter getter;
        private CommunicationFactory factory;
        /// <summary>
        /// -1 means no slot selected and keeps the loop idle.
        /// </summary>
        private int devNum = -1;
        private bool bIsRunning;

        private MainForm mainForm;
        private NotifyErrorDelegate notifyErrorDelegate;
        private GetRawDataDelegate notifyRawData;

        public MeasureGetter MeasGetter
        {
            get { return getter; }
            set { getter = value; }
        }
        public int DevNum
        {
            get { return devNum; }
            // Only slots 0 to 7 are kept; e.g. 8 or -3 become -1.
            set { if (0 <= value && value < 8) { devNum = value; } else { devNum = -1; }}
        }
        /// <summary>
        /// i is the device slot. Only the PC7x0 getter gets its model restored from BmModel at the
        /// slot's channel; others start at 0. DevNum is set even when this fails.
        /// </summary>
        public Boolean setMeasGetter(String factoryName, String modelName, int i)
        {
            Boolean ret = true;
            factory = CommunicationFactory.GetFactory(factoryName);
            if (factory != null)
            {
                getter = factory.createMeasureGetter(modelName);
                if (getter == null)
                {
                    ret = false;
                }
                else if (modelName == "PCLink7.PC7x0MeasureGetter")//"PC700/710/720M/7000"  
                {
                    getter.Model = SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[i].chNumber];
                }
                else
                {
                    getter.Model = 0;
                }
            }
            else
            {
                ret = false;
            }
            DevNum = i;
            return ret;
        }

        public GetMeasureDataThread()
        {

        }
        public GetMeasureDataThread(NotifyErrorDelegate dlgt, GetRawDataDelegate vdgt, MainForm frm)
        {
            notifyErrorDelegate = dlgt;
            notifyRawData = vdgt;
            mainForm = frm;
        }
        /// <summary>
        /// 実行
        /// </summary>
        public void start()
        {
            Thread th = new Thread(getMeasureValue);
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// 測定中にするフラグを立てます
        /// </summary>
        public void stratMeasure(IntPtr handle)
        {
            // Without a getter the running flag stays off and the loop stays idle.
            if(getter != null)
            {
                getter.Handle = handle;
                bIsRunning = true;
            }
        }
        /// <summary>
        /// 測定中ではなくするフラグを立てます
        /// </summary>
        public void endMeasure()
        {
            if (getter != null)
            {
                // Saves the getter's current model for this channel so a later setMeasGetter
                // restores it.
                SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[DevNum].chNumber] = getter.Model;
            }
            bIsRunning = false;
            factory = null;
            getter = null;
        }
        /// <summary>
        /// 実行の本体
        /// </summary>
        public void getMeasureValue()
        {
            while (true)
            {

                // Local copy, since endMeasure may null the field during this pass.
                MeasureGetter curGetter = getter;
                if (bIsRunning && devNum != -1 && curGetter != null)
                {
                    //デバイスリストを確認
                    if (curGetter.Handle != new IntPtr(-1))
                    {
                        ValueInfo tempValue;
                        //デバイスハンドルをセット後、測定値を取得 
                        int ret = curGetter.getMeasureValue(out tempValue);
                        // 0 is success; any other value is an error code passed on to
                        // communicationError.
                        if (ret == 0)
                        {
                            MeasureData.Instance.setRcvValue(tempValue, devNum);
                            // Tests the field, not the local copy, so the model is not stored
                            // after endMeasure has already saved it and dropped the getter.
                            if (getter != null)
                            {
                                SettingData.Instance.BmModel[SettingData.Instance.DeviceArray[DevNum].chNumber] = curGetter.Model;
                            }
                        }
                        else
                        {
                            communicationError(ret);
                            recover();//通信途切れたので、PcLinkのMaster通信エラーが発生する場合は一応呼び出してみる
                        }
                        // Last read result per slot, 0 after a good read.
                        MeasureState.Instance.DeviceState[devNum] = ret;
                        // Posted after failures too, with whatever tempValue the getter gave out.
                        mainForm.BeginInvoke(notifyRawData, tempValue, SettingData.Instance.DeviceArray[devNum].chNumber);
                    }
                    else//getter.Handle=-1（無効値）なのでデバイスリストの値から読み込み直してみる
                    {
                        recover();
                    }

                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Scans all eight DeviceInfoMng entries for this slot's serial number and takes a valid
        /// handle; if several match, the last one wins.
        /// </summary>
        public void recover()
        {
            MeasureGetter curGetter = getter;
            for (int i = 0; i < 8; i++)
            {
                if (DeviceInfoMng.Instance.UiDevInfo[i] != null)
                {
                    if (SettingData.Instance.DeviceArray[devNum].serialNumber == DeviceInfoMng.Instance.UiDevInfo[i].serialNumber && curGetter != null)
                    {
                        lock (DeviceInfoMng.Instance.getDeviceAccessObject())// オブジェクトをロック
                        {
                            if (DeviceInfoMng.Instance.UiDevInfo[i].handle != new IntPtr(-1))
                            {
                                curGetter.Handle = DeviceInfoMng.Instance.UiDevInfo[i].handle;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on the entry whose serial number matches this slot and whose handle is valid.
        /// The handle is closed and the error raised only if the getter still uses that same
        /// handle, so a handle reopened meanwhile is left open. The method returns after the first
        /// serial match, whether or not an error was raised.
        /// </summary>
        public void communicationError(int error)
        {
            MeasureGetter curGetter = getter;
            for (int i = 0; i < 8; i++)
            {
                if (DeviceInfoMng.Instance.UiDevInfo[i] != null)
                {
                    if (SettingData.Instance.DeviceArray[devNum].serialNumber == DeviceInfoMng.Instance.UiDevInfo[i].serialNumber)
                    {
                        // シリアル番号が選択内容と合っている場合のみエラーにする。
                        if (DeviceInfoMng.Instance.UiDevInfo[i].handle != new IntPtr(-1))
                        {
                            // With no getter the handle is left open, but the values are still
                            // cleared and the error still posted.
                            if (curGetter != null)
                            {
                                lock (DeviceInfoMng.Instance.getDeviceAccessObject()) // オブジェクトをロック
                                {
                                    if (curGetter.Handle == DeviceInfoMng.Instance.UiDevInfo[i].handle)
                                    {

                                        DeviceInfoMng.closeHandle(ref DeviceInfoMng.Instance.UiDevInfo[i]);
                                        DeviceInfoMng.Instance.UiDevInfo[i].devicePathname = null;
                                        DeviceInfoMng.Instance.UiDevInfo[i].handle = new IntPtr(-1);

                                        curGetter.Handle = new IntPtr(-1);
                                    }
                                    else
                                    {
                                        // The getter's handle is an old one and the meter has been
                                        // found again: no loss to report, recover() adopts the new
                                        // handle (notifyMeasureError would close it).
                                        return;
                                    }
                                }
                            }

                            // Clears the slot's received, display and UI values before the error
                            // goes out.
                            MeasureData.Instance.setRcvValue(null, devNum);
                            FormsInfo.Instance.InfoDispForm.clearValue(devNum);
                            MeasureData.Instance.setUiValue(null, devNum);

                            ErrorInfo newInfo = new ErrorInfo();
                            newInfo.errorNumber = error;
                            newInfo.chNumber = SettingData.Instance.DeviceArray[devNum].chNumber;
                            newInfo.deviceNumber = devNum;
                            // 本当は、このスレッドから呼ぶより、スタートからスレッドを立ち上げた方がわかりやすいように思うがメンドクサイのでここで対策。
                            newInfo.deviceMngNum = i;
                            // Immediate only for a PC773 and an error other than 387: PC773 with
                            // error 5 gives true, with 387 false, any other model false.
                            newInfo.bIsImmediately = SettingData.Instance.DeviceArray[devNum].dmmModel == "PC773" && error != 387;

                            // Posted to the UI thread without waiting for the handler.
                            mainForm.BeginInvoke(notifyErrorDelegate, newInfo);
                        }
                        return;
                    }
                }
            }
        }
    }
}
