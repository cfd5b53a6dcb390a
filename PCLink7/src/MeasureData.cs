/*
 * Holds the program-wide measurement data in one lazily created instance. It keeps the latest
 * per-device readings in three separate slots (received, shown on screen, listed), a text buffer
 * of measured rows waiting to be saved, a running row count, and per-device maximum, minimum,
 * function and unit strings. Receiving code calls setRcvValue and stockData, and stockData reports
 * when the buffer has grown enough that a save is due. The saver then takes the buffer with
 * getAndClearStock under the same lock. makeSystemInfoOfFile combines the max/min values with
 * SettingData's channel order, models, memo and scaling settings into header text.
 */
using System;
using System.Collections.Generic;

namespace PCLink7
{
    class MeasureData
    {
        public const int DATA_NUM = SYS_DEF.CH_MAX;

        private const Int32 INTERVAL_TIME = 10000;//10秒。
        private const Int32 RESPONSE_TIME = 100;    //0.1秒。

        /// <summary>
        /// Row count at which stockData starts returning false to ask for a save; rows are still
        /// accepted beyond it.
        /// </summary>
        private const Int32 SAVE_DATA_NUM_MAX = 300;

        private static MeasureData _instance = null;

        /// <summary>
        /// Static lock shared by stockData and getAndClearStock, so a row appended during a save
        /// lands either in the taken text or in the fresh buffer, not between the read and the
        /// clear.
        /// </summary>
        private static Object syncstockDataObject = new Object();

        /// <summary>
        /// One ValueInfo per device slot for each of three views. The objects are created once in
        /// the constructor and the set methods update them in place, so references returned by the
        /// get methods stay the same objects.
        /// </summary>
        private ValueInfo[] rcvValueArray		= new ValueInfo[(Int32)DeviceInfo.CH.DEVICE_NUM];
        private ValueInfo[] uiValueArray		= new ValueInfo[(Int32)DeviceInfo.CH.DEVICE_NUM];
        private ValueInfo[] dataListValueArray	= new ValueInfo[(Int32)DeviceInfo.CH.DEVICE_NUM];

        /// <summary>
        /// Accumulated row text, null after clearStock; += on a null string starts from empty, so
        /// the first stocked row needs no special case.
        /// </summary>
        private String dataStock = null;

        private int stockNum = 0;

        /// <summary>
        /// Counts every stocked row since the last clear; unlike stockNum it is not reset by
        /// clearStock, so it survives a save.
        /// </summary>
        private Int64 totalDataNum = 0;

        /// <summary>
        /// Per-device summary arrays, one entry longer than the device count; makeSystemInfoOfFile
        /// indexes them by SettingData.getDeviceNumber.
        /// </summary>
        private String[] valueMax = new String[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];
        private String[] valueMin = new String[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];
        private String[] funcStr = new String[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];
        private String[] unitStr = new String[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];
        private DateTime[] maxTimeStr = new DateTime[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];
        private DateTime[] minTimeStr = new DateTime[(Int32)DeviceInfo.CH.DEVICE_NUM + 1];

        private bool[] bIsLowBattery = new bool[(Int32)DeviceInfo.CH.DEVICE_NUM];
        
        private DateTime startTime;

        private String[] funcSubStr = new String[(Int32)DeviceInfo.CH.DEVICE_NUM];
        private String[] unitSubStr = new String[(Int32)DeviceInfo.CH.DEVICE_NUM];


        private bool[] bIsValidChs = new bool[(Int32)DeviceInfo.CH.DEVICE_NUM];


        /// <summary>
        /// Created on first read; the setter can replace the instance, and a read after setting
        /// null creates a fresh one.
        /// </summary>
        public static MeasureData Instance
        {
            set { MeasureData._instance = value; }
            get
            {
                if (MeasureData._instance == null)
                {
                    MeasureData._instance = new MeasureData();
                }
                return MeasureData._instance;
            }
        }

        public int StockNum
        {
            set { this.stockNum = value; }
            get { return this.stockNum;  }
        }

        public Int64 TotalDataNum
        {
            set { this.totalDataNum = value; }
            get { return this.totalDataNum; }
        }

        public String[] ValueMax
        {
            set { this.valueMax = value; }
            get { return this.valueMax; }
        }
        public String[] ValueMin
        {
            set { this.valueMin = value; }
            get { return this.valueMin; }
        }

        public String[] FuncStr
        {
            set { this.funcStr = value; }
            get { return this.funcStr; }
        }

        public String[] UnitStr
        {
            set { this.unitStr = value; }
            get { return this.unitStr; }
        }
        
        public DateTime[] MaxTimeStr
        {
            set { this.maxTimeStr = value; }
            get { return this.maxTimeStr; }
        }
        public DateTime[] MinTimeStr
        {
            set { this.minTimeStr = value; }
            get { return this.minTimeStr; }
        }
        
        public bool[] BIsLowBattery
        {
            set { this.bIsLowBattery = value; }
            get { return this.bIsLowBattery; }
        }

        public String[] FuncSubStr
        {
            set { this.funcSubStr = value; }
            get { return this.funcSubStr; }
        }

        public String[] UnitSubStr
        {
            set { this.unitSubStr = value; }
            get { return this.unitSubStr; }
        }

        public DateTime StartTime
        {
            set { this.startTime = value; }
            get { return this.startTime; }
        }

        public bool[] BIsValidChs
        {
            set { this.bIsValidChs = value; }
            get { return this.bIsValidChs; }
        }
        

        /// <summary>
        /// Private, so instances come only from Instance; fills every slot of the three ValueInfo
        /// arrays so the set methods can update them without null checks.
        /// </summary>
        private MeasureData()
        {
            for (int i = 0; i < (int)DeviceInfo.CH.DEVICE_NUM; i++)
            {
                this.rcvValueArray[i] = new ValueInfo();
                this.uiValueArray[i] = new ValueInfo();
                this.dataListValueArray[i] = new ValueInfo();
            }
        }

        /// <summary>
        /// Refreshes every device's valid flag from SettingData.isValidCh, indexed by device slot.
        /// </summary>
        public void resetValidChs()
        {
            for (int i = 0; i < (Int32)DeviceInfo.CH.DEVICE_NUM; i++)
            {
                this.bIsValidChs[i] = false;
                this.bIsValidChs[i] = SettingData.Instance.isValidCh(i);
            }
        }

        /// <summary>
        /// Empties only the save buffer and its row count; totalDataNum and the max/min strings
        /// survive, so a measurement can continue after a save.
        /// </summary>
        public void clearStock()
        {
            dataStock = null;
            stockNum = 0;
        }

        /// <summary>
        /// Starts a new measurement by clearing the buffer, zeroing totalDataNum and nulling the
        /// first DEVICE_NUM entries of the value, function and unit string arrays; the time arrays
        /// and the valid and battery flags are left unchanged.
        /// </summary>
        public void clear()
        {
            clearStock();

            totalDataNum = 0;

            for (int i = 0; i < (int)DeviceInfo.CH.DEVICE_NUM; i++)
            {
                this.ValueMax[i] = null;
                this.valueMin[i] = null;
                this.FuncStr[i] = null;
                this.UnitStr[i] = null;
                this.FuncSubStr[i] = null;
                this.UnitSubStr[i] = null;
            }
        }

        //文字列の取得とデータストックのクリアを一括処理。計測に新しいデータを使用することで
        //セーブ処理と競合するのを抑止。
        public void getAndClearStock(out String data)
        {
            // Read and clear run inside one lock so stockData cannot append between them.
            lock (syncstockDataObject)
            {
                // data is null when nothing has been stocked since the last clear.
                data = dataStock;
                clearStock();
            }
        }

        /// <summary>
        /// Returns the buffer as it stands, without taking the lock and without clearing it.
        /// </summary>
        public String getDataStock()
        {
            return dataStock;
        }

        //ストックしたデータ数が条件を満たす場合はfalse:書き込めを促すに返す。
        public bool stockData(String data)
        {
            // Example: after clearStock, calls 1 to 300 see stockNum 0 to 299 and return true;
            // call 301 sees 300, still appends, and returns false, as does every later call until
            // the buffer is taken.
            bool returnValue = true;
            lock (syncstockDataObject)
            {
                if (stockNum < SAVE_DATA_NUM_MAX)
                {
                    dataStock += data;
                    stockNum++;
                }
                else
                {
                    dataStock += data;
                    stockNum++;
                    returnValue = false;
                }

                // Counted on every call, whichever branch ran, and reset only by clear.
                this.totalDataNum++;

            }            
            return returnValue;
        }

        public void setRcvValue(ValueInfo value, int i)
        {

            // Out-of-range indexes are ignored without error.
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM )
            {
                //データ受信時のみコピー。
                if (value != null)
                {
                    // The slot keeps its object and is updated through copyTo; the date written
                    // next is the local time of this call, so it marks when the reading arrived
                    // here.
                    this.rcvValueArray[i].copyTo(value);

                    //ここでタイムを取ることで、取得データのタイムを正確に記録できる。
                    this.rcvValueArray[i].date = DateTime.Now;
                }
                //切断時値0クリア。nullだと再設定が必要な箇所が他にもあるので統合してここで処理。
                else if (this.rcvValueArray[i] != null && value == null)
                {
                    // A null value clears the slot instead of copying, leaving the same object in
                    // place.
                    this.rcvValueArray[i].clear();
                }
            }
        }


        /// <summary>
        /// Unlike the other getters this has no range check, so the index must lie in 0 to
        /// DEVICE_NUM - 1 or the array access throws.
        /// </summary>
        public DateTime getRcvDate(int i)
        {
            if (this.rcvValueArray[i] != null)
            {
                return this.rcvValueArray[i].date;
            }
            else
            {
                return default(DateTime);
            }

        }

        /// <summary>
        /// Returns the live stored object, not a copy, so a caller's later reads see updates from
        /// setRcvValue; null only for an out-of-range index.
        /// </summary>
        public ValueInfo getRcvValue(int i)
        {
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM)
            {
                return this.rcvValueArray[i];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clears the received and UI slots of every device; the data-list slots keep their values.
        /// </summary>
        public void clearCurrentValue()
        {
            for (int i = 0; i < (int)DeviceInfo.CH.DEVICE_NUM; i++)
            {
                this.rcvValueArray[i].clear();
                this.uiValueArray[i].clear();
            }
        }

        /// <summary>
        /// Updates the UI slot in place; unlike setRcvValue it stamps no date and has no separate
        /// null branch.
        /// </summary>
        public void setUiValue(ValueInfo value, int i)
        {
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM )
            {
                this.uiValueArray[i].copyTo(value);
            }    
        }

        public ValueInfo getUiValue(int i)
        {
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM)
            {
                return this.uiValueArray[i];
            }
            else
            {
                return null;
            }
        }

        public void setDataListValue(ValueInfo value, int i)
        {
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM )
            {
                this.dataListValueArray[i].copyTo(value);
            }
        }

        /// <summary>
        /// A slot whose mainValue is null counts as empty and yields null, the same as an
        /// out-of-range index, so callers test one result.
        /// </summary>
        public ValueInfo getDataListValue(int i)
        {
            if (i >= 0 && i < (Int32)DeviceInfo.CH.DEVICE_NUM )
            {
                if (this.dataListValueArray[i].mainValue != null)
                {
                    return this.dataListValueArray[i];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        

        

        /// <summary>
        /// True once any row has been stocked since the last clear, even if the buffer has since
        /// been saved and emptied.
        /// </summary>
        public bool isThereMeasuremetData()
        {
            if (this.TotalDataNum == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds header text in this order: model list, No/Date/CH/Memo flags, scaling units,
        /// channel numbers, then a Max and a Min line per channel, all in SettingData.getSortChList
        /// order. Example with sorted channels [0, 2]: the channel line is "CH,1,3" and the summary
        /// lines begin "Max:CH:1," and "Min:CH:1,".
        /// </summary>
        public String makeSystemInfoOfFile()
        {

            //読み込み時に、最後が必ず\r\nになる問題がある。
            //これに対応して保存後は\r\nをカットした状態で扱うようにした。


            string info = "\r\n";

            // Channel indexes in display order; every list below follows this order, and channel
            // numbers are written 1-based.
            List<int> sortChList = SettingData.Instance.getSortChList();

            //Info CH:
            info += "Model:";

            // For each sorted channel, appends the model of each device whose chNumber matches; a
            // comma follows a match except for the last sorted channel.
            for (int i = 0; i < sortChList.Count; i++)
            {
                for (int j = 0; j < (int)DeviceInfo.CH.DEVICE_NUM; j++)
                {
                    if (SettingData.Instance.DeviceArray[j].chNumber == sortChList[i])
                    {
                        info += SettingData.Instance.DeviceArray[j].dmmModel;
                        if (sortChList.Count > i + 1)
                        {
                            info += ",";
                        }
                    }
                }

            }

            info += "\r\n";


            //No
            if (SettingData.Instance.IsAddInfDataNum)
            {
                // Writes IsAddInfDataNum as 1 or 0, e.g. "No:1,"; Date and CH below follow the
                // same pattern.
                info += "No:" + (SettingData.Instance.IsAddInfDataNum ? "1" : "0") + ",";
            }
            else
            {
                info += "No:" + (SettingData.Instance.IsAddInfDataNum ? "1" : "0") + ",";
            }

            //Date
            if (SettingData.Instance.IsAddInfDate)
            {
                info += "Date:" + (SettingData.Instance.IsAddInfDate ? "1" : "0") + ",";
            }
            else
            {
                info += "Date:" + (SettingData.Instance.IsAddInfDate ? "1" : "0") + ",";
            }

            //CH
            if (SettingData.Instance.IsAddInfChNum)
            {
                info += "CH:" + (SettingData.Instance.IsAddInfChNum ? "1" : "0") + ",";
            }
            else
            {
                info += "CH:" + (SettingData.Instance.IsAddInfChNum ? "1" : "0") + ",";
            }


            //Memo
            if (SettingData.Instance.IsAddInfMemo)
            {
                // A channel gets 1 only when its memo is enabled and its text is non-empty; the
                // Length check requires MemoEdits entries to be non-null.
                info += "Memo:";
                for (int i = 0; i < sortChList.Count; i++)
                {
                    if (SettingData.Instance.MemoValids[sortChList[i]]
                        && SettingData.Instance.MemoEdits[sortChList[i]].Length != 0)
                    {
                        info += "1";
                    }
                    else
                    {
                        info += "0";
                    }
                    if (sortChList.Count > i + 1)
                    {
                        info += ",";
                    }
                }

            }
            else
            {
                info += "Memo:";
                for (int i = 0; i < sortChList.Count; i++)
                {
                    if (SettingData.Instance.MemoValids[sortChList[i]]
                        && SettingData.Instance.MemoEdits[sortChList[i]].Length != 0)
                    {
                        info += "1";
                    }
                    else
                    {
                        info += "0";
                    }
                    if (sortChList.Count > i + 1)
                    {
                        info += ",";
                    }
                }
            }
            if (info == "\r\n")
            {
                info = null;
            }

            //Unit Scaling
            info += "\r\nScaling:";
            // A channel whose scaling is off or has no unit leaves an empty field between commas,
            // so positions still line up with the channel line.
            for (int i = 0; i < sortChList.Count; i++)
            {
                if (SettingData.Instance.ScalingValids[sortChList[i]]
                    && SettingData.Instance.ScalingUnits[sortChList[i]].Length != 0)
                {
                    info += SettingData.Instance.ScalingUnits[sortChList[i]];
                }
                if (sortChList.Count > i + 1)
                {
                    info += ",";
                }
            }


            //Ch
            info += "\r\nCH,";
            for (int i = 0; i < sortChList.Count; i++)
            {
                info += (sortChList[i] + 1).ToString();

                if (sortChList.Count > i + 1)
                {
                    info += ",";
                }
            }

            
            //最小値,最大値
            for (int i = 0; i < sortChList.Count; i++)
            {
                info += "\r\nMax:CH:";
                info += (sortChList[i] + 1).ToString() + ",";

                // Maps the channel to the device slot used by the summary arrays; -1 means no
                // device, and then both the Max and the Min line for that channel are omitted.
                int iKlCh = SettingData.Instance.getDeviceNumber(sortChList[i]);

                if (iKlCh != -1)
                {
                    // Line format is "Max:CH:<ch>,<time>,<value>,<function><unit>", with the time
                    // formatted by CommonTools.getStringTime; the Min line uses the same format.
                    info += CommonTools.Instance.getStringTime(this.MaxTimeStr[iKlCh]) + ",";
                    info += this.ValueMax[iKlCh] + ",";
                    info += this.FuncStr[iKlCh] + this.UnitStr[iKlCh];

                    info += "\r\nMin:CH:";
                    info += (sortChList[i] + 1).ToString() + ",";
                    info += CommonTools.Instance.getStringTime(this.MinTimeStr[iKlCh]) + ",";
                    info += this.ValueMin[iKlCh] + ",";
                    info += this.FuncStr[iKlCh] + this.UnitStr[iKlCh];
                }
            }


            return info;
        }

    }

}
