/*
 * Defines integer codes for the overall communication and measurement state and for per-device
 * status. It keeps the last known values of both in a lazily created shared instance that callers
 * read and overwrite directly.
 */
using System;

namespace PCLink7
{
    class MeasureState
    {
        //通信・計測状態
        public const int INIT_SCAN = 0;    //接続環境調査中
        public const int IDOLE = 1;    //待機中
        public const int START = 2;    //計測中
        public const int SUSPEND = 3;    //休止中
        public const int END = 4;    //通信終了
        public const int READ_DATA = 5; //接続中

        /// <summary>
        /// Names of the measuring states used by the windows.
        /// </summary>
        public static class STATE
        {
            /// <summary>
            /// Aliases onto the codes above: IDLE equals INIT_SCAN (0), not IDOLE, and LOADED,
            /// FILE_LOAD and READING all equal READ_DATA (5), so comparisons cannot tell those
            /// three apart.
            /// </summary>
            public const int IDLE = INIT_SCAN;
            public const int MEASURING = START;
            public const int SCHEDULE_WAIT = SUSPEND;
            public const int STOP = END;
            public const int LOADED = READ_DATA;
            public const int FILE_LOAD = READ_DATA;
            public const int READING = READ_DATA;
        }

        public const int DEV_OK = 0;    //正常
        public const int DEV_NOT_REPLY = 1;    //応答がない
        public const int DEV_NOT_CONNECT = 2;    //未接続
        public const int DEV_OTHER_ERROR = -1 ;    //CheckSum以外のエラー
        public const int CHECK_SUM_ERROR = -2;    //CheckSumエラー

        private static MeasureState _instance = null;

        int state = INIT_SCAN;   //前回取得した通信・計測状態
        /// <summary>
        /// Two entries longer than the device count; clearDeviceState resets only indexes 0 to
        /// DEVICE_NUM - 1 to DEV_OK and leaves the last two as they were.
        /// </summary>
        private int[] deviceState = new int[(Int32)DeviceInfo.CH.DEVICE_NUM+2];   //前回取得した通信・計測状態(端末別)
        

        public static MeasureState Instance
        {
            set { MeasureState._instance = value; }
            get
            {
                if (MeasureState._instance == null)
                {
                    MeasureState._instance = new MeasureState();
                }
                return MeasureState._instance;
            }
        }

        public int State
        {
            set { this.state = value; }
            get { return this.state; }
        }

        public int[] DeviceState
        {
            set { this.deviceState = value; }
            get { return this.deviceState; }
        }


        public void clearDeviceState()
        {
            for (int i = 0; i < (int)DeviceInfo.CH.DEVICE_NUM; i++)
            {
                this.DeviceState[i] = MeasureState.DEV_OK;
            }
        }

        /// <summary>
        /// Public, so separate instances can also be built; state starts as INIT_SCAN and device
        /// entries as 0, which equals DEV_OK.
        /// </summary>
        public MeasureState()
        {
            
        }
    }
}
