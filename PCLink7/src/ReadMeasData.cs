/*
 * Holds, as one shared instance, the state used when reading measurement data: channel and model
 * lists, flags for which extra information to add, per-slot max/min strings, and scaling settings.
 * Properties hand out and take the backing references directly. A caller that sets an array or
 * list shares it with this object, and later edits through either reference are seen by both.
 * clear resets only the channel list and the scaling settings; the other values stay until they
 * are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

using DMMCommonInfo;

using Microsoft.Office.Interop.Excel;

namespace PCLink7
{
    class ReadMeasData
    {
        #region ---変数宣言---
        List<int> chList = new List<int>();
        public List<int> ChList
        {
            get { return chList; }
            set { chList = value; }
        }
        List<String> modelList = new List<String>();
        public List<String> ModelList
        {
            get { return modelList; }
            set { modelList = value; }
        }

        private Boolean isAddInfDate;
        public Boolean IsAddInfDate
        {
            get { return isAddInfDate; }
            set { isAddInfDate = value; }
        }

        private Boolean isAddInfDataNum;
        public Boolean IsAddInfDataNum
        {
            get { return isAddInfDataNum; }
            set { isAddInfDataNum = value; }
        }

        private Boolean isAddInfChNum;
        public Boolean IsAddInfChNum
        {
            get { return isAddInfChNum; }
            set { isAddInfChNum = value; }
        }

        /// <summary>
        /// Eight memo flags. ScalingValids and ScalingUnits also use eight slots, while the max/min
        /// arrays below use nine.
        /// </summary>
        Boolean[] memoValids = new bool[8];
        public bool[] MemoValids
        {
            get { return memoValids; }
            set { memoValids = value; }
        }

        Boolean msecValid;
        public Boolean MsecValid
        {
            get { return msecValid; }
            set { msecValid = value; }
        }

        String fileName;
        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        //Max,Minのデータ
        String[] valueMax = new String[9];
        String[] valueMin = new String[9];
        /// <summary>
        /// The max and min value, function and time arrays each have nine entries, one more than
        /// the flag arrays, so valid indexes are 0 to 8.
        /// </summary>
        public String[] ValueMax
        {
            get { return valueMax; }
            set { valueMax = value; }
        }
        public String[] ValueMin
        {
            get { return valueMin; }
            set { valueMin = value; }
        }

        String[] maxFuncStr = new String[9];
        String[] minFuncStr = new String[9];
        public String[] MaxFuncStr
        {
            get { return maxFuncStr; }
            set { maxFuncStr = value; }
        }
        public String[] MinFuncStr
        {
            get { return minFuncStr; }
            set { minFuncStr = value; }
        }

        String[] maxTimeStr = new String[9];
        String[] minTimeStr = new String[9];
        public String[] MaxTimeStr
        {
            get { return maxTimeStr; }
            set { maxTimeStr = value; }
        }
        public String[] MinTimeStr
        {
            get { return minTimeStr; }
            set { minTimeStr = value; }
        }

        Boolean[] scalingValids = new Boolean[8];
        public Boolean[] ScalingValids
        {
            get { return scalingValids; }
            set { scalingValids = value; }
        }

        String[] scalingUnits = new String[8];
        public String[] ScalingUnits
        {
            get { return scalingUnits; }
            set { scalingUnits = value; }
        }
        #endregion

        #region ---Instance生成---
        static ReadMeasData _instance = null;
        /// <summary>
        /// Created lazily on the first get, with no locking. The setter can replace the shared
        /// instance or set it to null, and a null makes the next get build a fresh one with default
        /// values.
        /// </summary>
        public static ReadMeasData Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ReadMeasData();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        #endregion

        #region ---Clear---
        public void clear()
        {
            chList.Clear();
            // The loop bound is taken from ScalingValids and the same index is used into
            // ScalingUnits, so both arrays are expected to have equal length (eight by default).
            for (int i = 0; i < ScalingValids.Length; i++)
            {
                ScalingValids[i] = false;
                ScalingUnits[i] = null;
            }
        }
        #endregion
 

    }
}
