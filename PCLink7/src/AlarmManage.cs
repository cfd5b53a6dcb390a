/*
 * Tracks limit alarms for each measurement channel. analizeAlarmPattern turns each channel's upper
 * and lower alarm settings into one comparison method with a threshold pair, and analize runs
 * every reading through it. analize flips the per-channel alarm flag and calls notifyStartAlarm or
 * notifyStopAlarm at each transition. Those calls update the info display, count starts, play or
 * stop a looping wave sound cut off by Windows Forms timers, and build AlarmInfo records that are
 * mailed at once or queued under syncObject. start runs a one-minute System.Threading.Timer whose
 * tick writes queued records to a mail file and a save file and sends batched mail; end stops that
 * timer and flushes both files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Media;
using System.Threading;

using DMMCommonInfo;
using System.Net.Mail;
using System.Net;

namespace PCLink7
{
    class AlarmManage
    {
        /// <summary>
        /// Guards alarmMailList and alarmSaveList. mailAndSaveProc fills them, and mailAlarm and
        /// saveAlarm drain them, possibly on the thread-pool thread that runs the
        /// System.Threading.Timer callback.
        /// </summary>
        private static readonly object syncObject = new object();

        private static AlarmManage _instance;

        /// <summary>
        /// The single object is built on first access; the constructor is private, so initialize
        /// runs once as part of that creation.
        /// </summary>
        public static AlarmManage Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AlarmManage();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Null until the first start call that finds saving or mail enabled. Later start calls
        /// reuse it through Change, and end parks it with Change(-1, -1).
        /// </summary>
        private System.Threading.Timer timer;
        /// <summary>
        /// True while the channel is in alarm. It is set on the start transition and cleared on
        /// every stop path. It is also scanned across all channels to choose the alarm icon and to
        /// decide whether the shared sound may stop.
        /// </summary>
        private bool[] bIsAlarms = new bool[CommonTools.CHANNEL_COUNT];
        /// <summary>
        /// Used only for RANGE_IN while bIsAlarms is true: true means the alarm began at the upper
        /// threshold, false means the lower one. analize and stopForce use it to know which side
        /// ends the alarm.
        /// </summary>
        private bool[] bIsOver = new bool[CommonTools.CHANNEL_COUNT];

        /// <summary>
        /// Start counters, incremented only in notifyStartAlarm: RANGE_OUT starts go to
        /// alarmCounts, the other methods to the upper or lower counter by side. initialize is the
        /// only place they return to zero.
        /// </summary>
        private long[] upperAlarmCounts = new long[CommonTools.CHANNEL_COUNT];
        private long[] lowerAlarmCounts = new long[CommonTools.CHANNEL_COUNT];
        private long[] alarmCounts = new long[CommonTools.CHANNEL_COUNT];

        /// <summary>
        /// The plain arrays serve RANGE_OUT, while the upper and lower pairs serve LESS_THAN,
        /// MORE_THAN and RANGE_IN. Each holds a string from getStringTime.
        /// </summary>
        private string[] alarmStartTimes = new string[CommonTools.CHANNEL_COUNT]; // 警報開始時間
        private string[] upperAlarmStartTimes = new string[CommonTools.CHANNEL_COUNT]; // 上限警報開始時間
        private string[] lowerAlarmStartTimes = new string[CommonTools.CHANNEL_COUNT]; // 下限警報開始時間

        private string[] alarmEndTimes = new string[CommonTools.CHANNEL_COUNT]; // 警報終了時間
        private string[] upperAlarmEndTimes = new string[CommonTools.CHANNEL_COUNT]; // 上限警報終了時間
        private string[] lowerAlarmEndTimes = new string[CommonTools.CHANNEL_COUNT]; // 下限警報終了時間

        /// <summary>
        /// Each alarm start stores the reading and unit as received, before convertValueUnit.
        /// </summary>
        private double[] alarmValues = new double[CommonTools.CHANNEL_COUNT]; // 警報値
        private double[] upperAlarmValues = new double[CommonTools.CHANNEL_COUNT]; // 上限警報値
        private double[] lowerAlarmValues = new double[CommonTools.CHANNEL_COUNT]; // 下限警報値

        private string[] alarmUnits = new string[CommonTools.CHANNEL_COUNT]; //警報単位
        private string[] upperAlarmUnits = new string[CommonTools.CHANNEL_COUNT]; //警報単位
        private string[] lowerAlarmUnits = new string[CommonTools.CHANNEL_COUNT]; //警報単位

        /// <summary>
        /// Used as one-shot cutoffs: each Tick handler stops its player and disables its timer. The
        /// 1000 ms set in initialize is replaced by the configured seconds before the timer is
        /// enabled.
        /// </summary>
        System.Windows.Forms.Timer tempAlarmTimer = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer tempOKTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// alarmMailList holds records for the next mail batch and is filled only when MailInterval
        /// is not NONE. alarmSaveList holds records for the save file.
        /// </summary>
        List<AlarmInfo> alarmMailList = new List<AlarmInfo>();
        List<AlarmInfo> alarmSaveList = new List<AlarmInfo>();

        /// <summary>
        /// Period of the tick timer in milliseconds; 60000 ms is one minute, so timerCount counts
        /// minutes.
        /// </summary>
        const long minuteValue = 60000;

        /// <summary>
        /// tempPlayer plays the alarm sound and tempOKPlayer the OK sound. Each is null when idle
        /// and is stopped and disposed before it is dropped.
        /// </summary>
        System.Media.SoundPlayer tempPlayer;
        System.Media.SoundPlayer tempOKPlayer;

        /// <summary>
        /// Created together with alarmSaveFile by the first start call that enables logging, so it
        /// stays null until then; end and delete check for that.
        /// </summary>
        AlarmMailFile alarmMailFile;

        AlarmSaveFile alarmSaveFile;

        /// <summary>
        /// Holds an AlarmMethodProvider.Method value per channel, stored as int; INVALID means the
        /// channel raises no alarm. The Method property returns this same array, so writes through
        /// it change live state.
        /// </summary>
        int[] method = new int[CommonTools.CHANNEL_COUNT]; // アラーム条件

        public int[] Method
        {
            get { return method; }
        }

        /// <summary>
        /// overValue and overUnit hold the level at or above which LESS_THAN and RANGE_IN alarm;
        /// for RANGE_OUT they are the upper edge of the alarming band. analizeAlarmPattern fills
        /// them from whichever setting suits the method.
        /// </summary>
        double[] overValue = new double[CommonTools.CHANNEL_COUNT]; // オーバー警報値
        string[] overUnit = new string[CommonTools.CHANNEL_COUNT]; // オーバー警報単位

        /// <summary>
        /// Like the other array properties here, it returns the array itself rather than a copy.
        /// </summary>
        public double[] OverValue
        {
            get { return overValue; }
        }
        public string[] OverUnit
        {
            get { return overUnit; }
        }
        /// <summary>
        /// underValue and underUnit hold the level at or below which MORE_THAN and RANGE_IN alarm;
        /// for RANGE_OUT they are the lower edge of the band.
        /// </summary>
        double[] underValue = new double[CommonTools.CHANNEL_COUNT]; // アンダー警報値
        string[] underUnit = new string[CommonTools.CHANNEL_COUNT]; // アンダー警報単位

        public double[] UnderValue
        {
            get { return underValue; }
        }

        public string[] UnderUnit
        {
            get { return underUnit; }
        }
        /// <summary>
        /// Channel marks that tell getSerialInfo which serial numbers to print. writeToFile sets a
        /// mark for each written record. chMailArray is cleared after each mail send so a mail
        /// lists only the channels in its own batch.
        /// </summary>
        bool[] chMailArray = new bool[CommonTools.CHANNEL_COUNT]; // 異常検出チャネル
        bool[] chSaveArray = new bool[CommonTools.CHANNEL_COUNT]; // 異常検出チャネル

        #region コンストラクタ

        private AlarmManage()
        {
            initialize();
        }
        #endregion // コンストラクタ

        #region 初期化関係関数

        /// <summary>
        /// Resets flags, counters and the upper and lower times for every channel, then lets
        /// analizeAlarmPattern choose each channel's method from the settings. It also wires both
        /// sound cutoff timers and silences any alarm sound.
        /// </summary>
        public void initialize()
        {
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                bIsOver[i] = false;
                bIsAlarms[i] = false;
                upperAlarmCounts[i] = 0;
                lowerAlarmCounts[i] = 0;
                alarmCounts[i] = 0;

                upperAlarmStartTimes[i] = null;
                upperAlarmEndTimes[i] = null;
                lowerAlarmStartTimes[i] = null;
                lowerAlarmEndTimes[i] = null;

                // INVALID must be written first. analizeAlarmPattern returns without touching
                // method[ch] when both limits are disabled, and leaves it unchanged when both are
                // enabled but no flag combination matches.
                method[i] = (int)AlarmMethodProvider.Method.INVALID;
                analizeAlarmPattern(i);
            }

            // One second is only a starting value; alarmSoundStart and startOKSound set the real
            // interval in seconds times 1000.
            tempAlarmTimer.Interval = 1000;
            tempAlarmTimer.Tick += new EventHandler(tempAlarmTimer_Tick);

            tempOKTimer.Interval = 1000;
            tempOKTimer.Tick += new EventHandler(tempOKTimer_Tick);

            stopSound();
        }

        /// <summary>
        /// Each limit's unit is taken from FUNC.ArrayWithPrefix when its index is in range,
        /// otherwise from the channel's scaling unit. Value and unit then pass through
        /// convertValueUnit, the same conversion analize applies to readings, so the unit strings
        /// can be compared directly. The direction flags then choose the method and fill
        /// overValue/overUnit, underValue/underUnit or both.
        /// </summary>
        public void analizeAlarmPattern(int ch)
        {
            // When neither limit is enabled, method[ch] keeps whatever value it already had.
            if (!SettingData.Instance.UpperAlarmValids[ch] && !SettingData.Instance.LowerAlarmValids[ch])
            {
                return;
            }

            double upperAlarmValue = SettingData.Instance.UpperAlarmValues[ch];
            string upperAlarmUnit;
            // Any index at or past the end of FUNC.ArrayWithPrefix selects the channel's scaling
            // unit instead of a listed one.
            if (SettingData.Instance.AlarmUpperUnits[ch] < FUNC.ArrayWithPrefix.Length)
            {
                upperAlarmUnit = FUNC.ArrayWithPrefix[SettingData.Instance.AlarmUpperUnits[ch]];
            }
            else
            {
                upperAlarmUnit = SettingData.Instance.ScalingUnits[ch];
            }
            CommonTools.Instance.convertValueUnit(upperAlarmValue, upperAlarmUnit, out upperAlarmValue, out upperAlarmUnit);


            double lowerAlarmValue = SettingData.Instance.LowerAlarmValues[ch];
            string lowerAlarmUnit;
            if (SettingData.Instance.AlarmLowerUnits[ch] < FUNC.ArrayWithPrefix.Length)
            {
                lowerAlarmUnit = FUNC.ArrayWithPrefix[SettingData.Instance.AlarmLowerUnits[ch]];

            }
            else
            {
                lowerAlarmUnit = SettingData.Instance.ScalingUnits[ch];
            }
            CommonTools.Instance.convertValueUnit(lowerAlarmValue, lowerAlarmUnit, out lowerAlarmValue, out lowerAlarmUnit);

            // Example: upper 10 with UpperAlarmOverValids and lower 2 with LowerAlarmBelowValids
            // give RANGE_IN with overValue 10 and underValue 2, which alarms at 10 or more and at
            // 2 or less. Upper-below with lower-over instead gives RANGE_OUT, which alarms for any
            // reading from 2 through 10.
            if (SettingData.Instance.UpperAlarmValids[ch] && SettingData.Instance.LowerAlarmValids[ch])
            {
                if (SettingData.Instance.UpperAlarmBelowValids[ch]
                 && SettingData.Instance.LowerAlarmOverValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.RANGE_OUT;
                    overValue[ch] = upperAlarmValue;
                    overUnit[ch] = upperAlarmUnit;
                    underValue[ch] = lowerAlarmValue;
                    underUnit[ch] = lowerAlarmUnit;
                }
                else if (SettingData.Instance.UpperAlarmOverValids[ch]
                    && SettingData.Instance.LowerAlarmBelowValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.RANGE_IN;
                    overValue[ch] = upperAlarmValue;
                    overUnit[ch] = upperAlarmUnit;
                    underValue[ch] = lowerAlarmValue;
                    underUnit[ch] = lowerAlarmUnit;
                }
                else if (SettingData.Instance.UpperAlarmBelowValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.MORE_THAN;
                    underValue[ch] = upperAlarmValue;
                    underUnit[ch] = upperAlarmUnit;
                }
                else if (SettingData.Instance.LowerAlarmOverValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.LESS_THAN;
                    overValue[ch] = lowerAlarmValue;
                    overUnit[ch] = lowerAlarmUnit;
                }
                // Returning here stops the single-limit branches below from overwriting the choice
                // made for two limits.
                return;
            }
            // A single enabled limit becomes MORE_THAN when its "below" flag is set and LESS_THAN
            // otherwise, whichever side it sits on. For example, an upper limit of 50 alone with
            // no below flag gives LESS_THAN with overValue 50.
            if (SettingData.Instance.UpperAlarmValids[ch])
            {
                if (SettingData.Instance.UpperAlarmBelowValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.MORE_THAN;
                    underValue[ch] = upperAlarmValue;
                    underUnit[ch] = upperAlarmUnit;
                }
                else
                {
                    method[ch] = (int)AlarmMethodProvider.Method.LESS_THAN;
                    overValue[ch] = upperAlarmValue;
                    overUnit[ch] = upperAlarmUnit;
                }
            }
            else if (SettingData.Instance.LowerAlarmValids[ch])
            {

                if (SettingData.Instance.LowerAlarmBelowValids[ch])
                {
                    method[ch] = (int)AlarmMethodProvider.Method.MORE_THAN;
                    underValue[ch] = lowerAlarmValue;
                    underUnit[ch] = lowerAlarmUnit;
                }
                else
                {
                    method[ch] = (int)AlarmMethodProvider.Method.LESS_THAN;
                    overValue[ch] = lowerAlarmValue;
                    overUnit[ch] = lowerAlarmUnit;
                }
            }
        }

        #endregion

        #region 外部向けアクセス関数

        /// <summary>
        /// Evaluates one reading and handles a start or stop transition. The reading is converted
        /// with convertValueUnit and compared only when the resulting unit equals the stored
        /// threshold unit. During an alarm, a reading in any other non-null unit ends the alarm,
        /// while a null unit changes nothing. date becomes the start or end time, valueStr and unit
        /// reach the notifications unchanged, and bIsRequest controls the sounds.
        /// </summary>
        public void analize(int ch, double data, string valueStr, string unit, DateTime date, bool bIsRequest)
        {
            if (!SettingData.Instance.UpperAlarmValids[ch] && !SettingData.Instance.LowerAlarmValids[ch])
            {
                return;
            }

            // Channels set up as events are judged by satisfyEvent instead of here.
            if ( SettingData.Instance.BIsEvent[ch])
            {
                return;
            }
            double val = data;
            string cmptUnit = unit;
            CommonTools.Instance.convertValueUnit(data, unit, out val, out cmptUnit);
            // In Request interval mode each requested reading clears the flag first. A reading
            // still past the limit therefore takes the start path again and is counted, displayed,
            // logged and sounded once more, instead of being treated as a continuing alarm.
            if (SettingData.Instance.IntervalUnit == (int)IntervalUnitProvider.Unit.Request)
            {
                if (bIsRequest)
                {
                    bIsAlarms[ch] = false;
                }
            }

            switch (method[ch])
            {
                // LESS_THAN starts an alarm when the reading reaches overValue and ends it when
                // the reading drops below. With overValue 50, a reading of 50 starts an alarm and
                // 49.9 ends it.
                case (int)AlarmMethodProvider.Method.LESS_THAN:
                    {
                        if (bIsAlarms[ch])
                        {
                            if (cmptUnit == overUnit[ch])
                            {
                                if (val < overValue[ch])
                                {
                                    upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    bIsAlarms[ch] = false;

                                    notifyStopAlarm(ch, true, valueStr, unit, upperAlarmEndTimes[ch]);
                                }
                                else
                                {
                                    // A requested reading that is still in alarm restarts the
                                    // timed sound. When BIsSoundDuringAlarm is set, the sound
                                    // begun at the start loops without a cutoff, so it is not
                                    // restarted here.
                                    if (bIsRequest)
                                    {
                                        if (!SettingData.Instance.BIsSoundDuringAlarm)
                                        {
                                            alarmSoundStart(ch);
                                        }
                                    }
                                }
                            }
                            else if(cmptUnit != null)
                            {
                                upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                bIsAlarms[ch] = false;

                                notifyStopAlarm(ch, true, valueStr, unit, upperAlarmEndTimes[ch]);
                            }

                        }
                        else
                        {
                            if (cmptUnit == overUnit[ch])
                            {
                                if (val >= overValue[ch])
                                {
                                    upperAlarmStartTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    upperAlarmValues[ch] = data;
                                    upperAlarmUnits[ch] = unit;
                                    bIsAlarms[ch] = true;

                                    notifyStartAlarm(ch, true, valueStr, unit, upperAlarmStartTimes[ch], bIsRequest);
                                }
                            }
                        }
                        break;

                    }
                // MORE_THAN mirrors LESS_THAN on the low side. With underValue 2, a reading of 2
                // starts an alarm and 2.1 ends it.
                case (int)AlarmMethodProvider.Method.MORE_THAN:
                    {
                        if (bIsAlarms[ch])
                        {
                            if (cmptUnit == underUnit[ch])
                            {
                                if (val > underValue[ch])
                                {
                                    lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    bIsAlarms[ch] = false;
                                    notifyStopAlarm(ch, false, valueStr, unit, lowerAlarmEndTimes[ch]);
                                }
                                else
                                {
                                    if (bIsRequest)
                                    {
                                        if (!SettingData.Instance.BIsSoundDuringAlarm)
                                        {
                                            alarmSoundStart(ch);
                                        }
                                    }
                                }
                            }
                            else if (cmptUnit != null)
                            {
                                lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                bIsAlarms[ch] = false;

                                notifyStopAlarm(ch, false, valueStr, unit, lowerAlarmEndTimes[ch]);
                            }

                        }
                        else
                        {
                            if (cmptUnit == underUnit[ch])
                            {
                                if (val <= underValue[ch])
                                {
                                    lowerAlarmStartTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    lowerAlarmValues[ch] = data;
                                    lowerAlarmUnits[ch] = unit;
                                    bIsAlarms[ch] = true;

                                    notifyStartAlarm(ch, false, valueStr, unit, lowerAlarmStartTimes[ch], bIsRequest);
                                }
                            }
                        }
                        break;
                    }
                // RANGE_IN watches both sides. bIsOver names the side that started the alarm, and
                // only that side's threshold and unit can end it.
                case (int)AlarmMethodProvider.Method.RANGE_IN:
                    {
                        if (bIsAlarms[ch])
                        {
                            if (bIsOver[ch])
                            {
                                if (cmptUnit == overUnit[ch])
                                {
                                    if (val < overValue[ch])
                                    {
                                        upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                        bIsAlarms[ch] = false;
                                        notifyStopAlarm(ch, true, valueStr, unit, upperAlarmEndTimes[ch]);
                                    }
                                    else
                                    {
                                        if (bIsRequest)
                                        {
                                            if (!SettingData.Instance.BIsSoundDuringAlarm)
                                            {
                                                alarmSoundStart(ch);
                                            }
                                        }
                                    }
                                }
                                else if (cmptUnit != null)
                                {
                                    upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    bIsAlarms[ch] = false;
                                    notifyStopAlarm(ch, true, valueStr, unit, upperAlarmEndTimes[ch]);
                                }

                            }
                            else
                            {
                                if (cmptUnit == underUnit[ch])
                                {
                                    if (val > underValue[ch])
                                    {
                                        lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                        bIsAlarms[ch] = false;

                                        notifyStopAlarm(ch, false, valueStr, unit, lowerAlarmEndTimes[ch]);
                                    }
                                    else
                                    {
                                        if (bIsRequest)
                                        {
                                            if (!SettingData.Instance.BIsSoundDuringAlarm)
                                            {
                                                alarmSoundStart(ch);
                                            }
                                        }
                                    }
                                }
                                else if (cmptUnit != null)
                                {
                                    lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    bIsAlarms[ch] = false;
                                    notifyStopAlarm(ch, false, valueStr, unit, lowerAlarmEndTimes[ch]);
                                }
                            }
                        }
                        // This is tested again after the stop logic, so a single reading can end
                        // an alarm on one side and start one on the other. Example with overValue
                        // 10 and underValue 2: during an upper alarm, a reading of 1 stops it (1 <
                        // 10) and then starts a lower alarm (1 <= 2) in the same call.
                        if (!bIsAlarms[ch])
                        {

                            // The value is tested before the unit. A reading at or past overValue
                            // in a different unit therefore never reaches the underValue test.
                            if (val >= overValue[ch])
                            {
                                if (cmptUnit == overUnit[ch])
                                {
                                    upperAlarmStartTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    upperAlarmValues[ch] = data;
                                    upperAlarmUnits[ch] = unit;
                                    bIsAlarms[ch] = true;
                                    bIsOver[ch] = true;
                                    notifyStartAlarm(ch, true, valueStr, unit, upperAlarmStartTimes[ch], bIsRequest);
                                }
                            }
                            else if (val <= underValue[ch])
                            {
                                if (cmptUnit == underUnit[ch])
                                {
                                    lowerAlarmStartTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    lowerAlarmValues[ch] = data;
                                    lowerAlarmUnits[ch] = unit;
                                    bIsAlarms[ch] = true;
                                    bIsOver[ch] = false;
                                    notifyStartAlarm(ch, false, valueStr, unit, lowerAlarmStartTimes[ch], bIsRequest);
                                }

                            }
                        }

                        break;
                    }

                // RANGE_OUT alarms while the reading lies inside the band, with both ends
                // included. The converted unit must match both stored units. With underValue 2 and
                // overValue 10, a reading of 5 starts an alarm, 10 keeps it, and 10.5 or 1.5 ends
                // it.
                case (int)AlarmMethodProvider.Method.RANGE_OUT:
                    {
                        if ((cmptUnit == overUnit[ch]) && (cmptUnit == underUnit[ch]))
                        {

                            if (bIsAlarms[ch])
                            {

                                if ((val > overValue[ch]) || (val < underValue[ch]))
                                {
                                    alarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    bIsAlarms[ch] = false;
                                    notifyStopAlarm(ch, true, valueStr, unit, alarmEndTimes[ch]);
                                }
                                else
                                {
                                    if (bIsRequest)
                                    {
                                        if (!SettingData.Instance.BIsSoundDuringAlarm)
                                        {
                                            alarmSoundStart(ch);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((val <= overValue[ch]) && (val >= underValue[ch]))
                                {
                                    alarmStartTimes[ch] = CommonTools.Instance.getStringTime(date);
                                    alarmValues[ch] = data;
                                    alarmUnits[ch] = unit;
                                    bIsAlarms[ch] = true;

                                    notifyStartAlarm(ch, true, valueStr, unit, alarmStartTimes[ch], bIsRequest);
                                }

                            }
                        }
                        else if (cmptUnit != null)
                        {
                            if (bIsAlarms[ch])
                            {
                                alarmEndTimes[ch] = CommonTools.Instance.getStringTime(date);
                                bIsAlarms[ch] = false;
                                notifyStopAlarm(ch, true, valueStr, unit, alarmEndTimes[ch]);
                            }
                        }
                        break;
                    }
            }

            // A channel not in alarm plays the OK sound on a requested reading only when both its
            // alarm sound and the OK sound are enabled.
            if (!bIsAlarms[ch])
            {
                if (SettingData.Instance.BIsAlarmSound[ch])
                {
                    if (SettingData.Instance.BIsOKSound)
                    {
                        if (bIsRequest)
                        {
                            startOKSound(ch);
                        }
                    }
                }
            }

            // The icon reflects every channel, so it stays on while any other channel remains in
            // alarm.
            bool bIsAlarmExists = false;
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (bIsAlarms[i])
                {
                    bIsAlarmExists = true;
                    break;
                }
            }
            FormsInfo.Instance.InfoDispForm.dispAlarmImage(bIsAlarmExists);
        }

        /// <summary>
        /// Decides whether a reading on an event channel meets its alarm condition; index picks the
        /// device, and that device's chNumber picks the channel. Channels that are not events, or
        /// that have no enabled limit, return true. Otherwise the value must parse as a double, and
        /// its converted unit must equal each threshold unit that the enabled flags refer to, or
        /// the result is false. The remaining tests are the alarm-start tests of analize, and any
        /// other method returns true.
        /// </summary>
        public bool satisfyEvent(ValueInfo valueInfo, int index)
        {
            int ch = SettingData.Instance.DeviceArray[index].chNumber;
            if (!SettingData.Instance.BIsEvent[ch] || !SettingData.Instance.UpperAlarmValids[ch] && !SettingData.Instance.LowerAlarmValids[ch])
            {
                return true;
            }
            double value;

            if (!double.TryParse(valueInfo.mainValue, out value))
            {
                return false;
            }

            // The unit string is the prefix symbol followed by the function symbol. It is
            // converted the same way the thresholds were in analizeAlarmPattern.
            string unitStr = UnitFunction.Instance.getPrefixSymbol(valueInfo.ansiExponent);
            unitStr += UnitFunction.Instance.GetFuncSymbol(valueInfo.mainFunc1);
            double val = value;
            string cmptUnit = unitStr;
            CommonTools.Instance.convertValueUnit(value, unitStr, out val, out cmptUnit);
            // Each "below" flag is checked against underUnit and each "over" flag against
            // overUnit. These are the slots analizeAlarmPattern fills from those flags.
            if (SettingData.Instance.UpperAlarmValids[ch])
            {
                if (SettingData.Instance.UpperAlarmBelowValids[ch])
                {
                    if (underUnit[ch] != cmptUnit)
                    {
                        return false;
                    }
                }
                if (SettingData.Instance.UpperAlarmOverValids[ch])
                {
                    if (overUnit[ch] != cmptUnit)
                    {
                        return false;
                    }
                }
            }
            if (SettingData.Instance.LowerAlarmValids[ch])
            {
                if (SettingData.Instance.LowerAlarmBelowValids[ch])
                {
                    if (underUnit[ch] != cmptUnit)
                    {
                        return false;
                    }

                }

                if (SettingData.Instance.LowerAlarmOverValids[ch])
                {
                    if (overUnit[ch] != cmptUnit)
                    {
                        return false;
                    }
                }
            }
            bool satisfy = false;
            // These conditions repeat the start conditions in analize. For RANGE_IN with overValue
            // 10 and underValue 2, readings of 10 or 2 satisfy the condition and 5 does not.
            switch (method[ch])
            {
                case (int)AlarmMethodProvider.Method.LESS_THAN:
                     if (val >= overValue[ch])
                     {
                         satisfy = true;
                     }
                    break;
                case (int)AlarmMethodProvider.Method.MORE_THAN:
                     if (val <= underValue[ch])
                     {
                         satisfy = true;
                     }
                    break;
                case (int)AlarmMethodProvider.Method.RANGE_IN:
                    if (val >= overValue[ch])
                    {
                        satisfy = true;
                    }
                    else if(val <= underValue[ch])
                    {
                        satisfy = true;
                    }
                    break;

                case (int)AlarmMethodProvider.Method.RANGE_OUT:
                     if ((val <= overValue[ch]) && (val >= underValue[ch]))
                     {
                         satisfy = true;
                     }
                    break;
                default:
                    satisfy = true;
                    break;
            }
            return satisfy;
        }



        /// <summary>
        /// One alarm start or stop record. state is an AlarmInfoState.Value, date is the formatted
        /// time, and value and unit are as shown to the user. stopForce sends null for value and
        /// unit.
        /// </summary>
        public struct AlarmInfo
        {
            public int ch;
            public int state;
            public string value;
            public string unit;
            public string date;
            public bool bIsStart;
        };

        /// <summary>
        /// Builds one record and routes it. With MailInterval NONE the record is mailed
        /// immediately; otherwise it waits in alarmMailList for the next batch. Separately, it is
        /// queued for the save file when saving is on for the channel. The queues are touched only
        /// under syncObject because the timer callback drains them.
        /// </summary>
        void mailAndSaveProc(int ch, bool bIsUpper, string value, string unit, string date, bool bIsStart)
        {
            AlarmInfo alarmInfo = new AlarmInfo();
            alarmInfo.ch = ch;
            alarmInfo.value = value;
            alarmInfo.unit = unit;
            alarmInfo.date = date;
            alarmInfo.bIsStart = bIsStart;
            int state = (int)AlarmInfoState.Value.AND;
            // A RANGE_OUT alarm is not tied to one side, so its state stays AND, which
            // makeAlarmInfo prints as RANGE.
            if (method[ch] != (int)AlarmMethodProvider.Method.RANGE_OUT)
            {
                if (bIsUpper)
                {
                    state = (int)AlarmInfoState.Value.OVER;
                }
                else
                {
                    state = (int)AlarmInfoState.Value.UNDER;
                }
            }
            alarmInfo.state = state;

            if (SettingData.Instance.BIsNotifyAlarmByMail[ch])
            {
                if (SettingData.Instance.MailInterval == (int)MailIntervalProvider.Interval.NONE)
                {
                    string text = makeAlarmInfo(alarmInfo);
                    if (text != null)
                    {
                        // Every mark is cleared before this channel is set, so an immediate mail's
                        // serial line lists only the channel that triggered it.
                        for (int i = 0; i < chMailArray.Length; ++i)
                        {
                            chMailArray[i] = false;
                        }
                        chMailArray[alarmInfo.ch] = true;
                        sendMail(text);
                    }
                }
                else
                {
                    lock (syncObject)
                    {
                        alarmMailList.Add(alarmInfo);
                    }
                }
            }

            if (SettingData.Instance.BIsSaveAlarmInfo[ch])
            {
                lock (syncObject)
                {
                    alarmSaveList.Add(alarmInfo);
                }
            }
        }

        /// <summary>
        /// Shows and logs the stop according to the channel's settings, then hands the shared sound
        /// to alarmSoundStop. That method keeps the sound going while another channel with sound
        /// enabled is still in alarm.
        /// </summary>
        public void notifyStopAlarm(int ch, bool bIsUpper, string value, string unit, string date)
        {
            if (SettingData.Instance.BIsDispAlarmInfo[ch])
            {
                FormsInfo.Instance.InfoDispForm.dispStopAlarmInfo(ch, method[ch], bIsUpper, value, unit, date);
            }
            if (SettingData.Instance.BIsNotifyAlarmByMail[ch] || SettingData.Instance.BIsSaveAlarmInfo[ch])
            {
                mailAndSaveProc(ch, bIsUpper, value, unit, date, false);
            }

            alarmSoundStop(ch);
        }

        /// <summary>
        /// Adds the start to the counter for its method and side, then displays, mails or saves it
        /// according to the channel's settings. The sound starts only for requested readings, so
        /// other readings start an alarm silently.
        /// </summary>
        public void notifyStartAlarm(int ch, bool bIsUpper, string value, string unit, string date, bool bIsRequst)
        {
            if (method[ch] == (int)AlarmMethodProvider.Method.RANGE_OUT)
            {
                alarmCounts[ch]++;
            }
            else if (bIsUpper)
            {
                upperAlarmCounts[ch]++;
            }
            else
            {
                lowerAlarmCounts[ch]++;
            }

            if (SettingData.Instance.BIsDispAlarmInfo[ch])
            {
                FormsInfo.Instance.InfoDispForm.dispStartAlarmInfo(ch, method[ch], bIsUpper, value, unit, date);
            }
            if (SettingData.Instance.BIsNotifyAlarmByMail[ch] || SettingData.Instance.BIsSaveAlarmInfo[ch])
            {
                mailAndSaveProc(ch, bIsUpper, value, unit, date, true);
            }

            if (bIsRequst)
            {
                alarmSoundStart(ch);
            }
        }

        #endregion

        #region 警報時発生音

        /// <summary>
        /// Loops the configured wave file when this channel has sound enabled and the file exists.
        /// A playing OK sound is stopped first so it does not run under the alarm. In modes other
        /// than Request, a player whose cutoff timer is still running is left alone, so repeat
        /// calls do not restart a timed sound.
        /// </summary>
        private void alarmSoundStart(int ch)
        {
            if (SettingData.Instance.BIsAlarmSound[ch])
            {
                if (System.IO.File.Exists(SettingData.Instance.AlarmSoundPath))
                {
                    // The OK player is dropped and its cutoff disabled, so a late OK tick cannot
                    // act on a newer OK player.
                    if (tempOKPlayer != null)
                    {

                        tempOKPlayer.Stop();
                        tempOKPlayer.Dispose();
                        tempOKPlayer = null;
                        if (tempOKTimer != null)
                        {
                            tempOKTimer.Enabled = false;
                        }
                    }
                    if (tempPlayer != null)
                    {

                        if (SettingData.Instance.IntervalUnit != (int)IntervalUnitProvider.Unit.Request)
                        {
                            if (tempAlarmTimer != null)
                            {
                                if (tempAlarmTimer.Enabled)
                                {
                                    return;
                                }
                            }
                        }

                        tempPlayer.Stop();

                        tempPlayer.Dispose();

                        if (tempAlarmTimer != null)
                        {
                            tempAlarmTimer.Enabled = false;
                        }

                        tempPlayer = null;
                    }
                    tempPlayer = new System.Media.SoundPlayer(SettingData.Instance.AlarmSoundPath);
                    if (tempPlayer != null)
                    {
                        // A file that is not a wave file plays nothing; the alarm goes on.
                        try
                        {
                            tempPlayer.PlayLooping();
                        }
                        catch (Exception)
                        {
                            tempPlayer.Dispose();
                            tempPlayer = null;
                            return;
                        }

                        // Without BIsSoundDuringAlarm, a positive SoundSecond arms the cutoff. For
                        // example, 5 gives 5000 ms, after which tempAlarmTimer_Tick stops the
                        // sound. With SoundSecond 0 the sound loops until stopSound.
                        if (!SettingData.Instance.BIsSoundDuringAlarm)
                        {
                            if (SettingData.Instance.SoundSecond > 0)
                            {
                                tempAlarmTimer.Enabled = true;
                                tempAlarmTimer.Interval = SettingData.Instance.SoundSecond * 1000;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Loops the OK wave file when it exists. A file that cannot be played is disposed and
        /// ignored.
        /// </summary>
        private void startOKSound(int ch)
        {
            if (System.IO.File.Exists(SettingData.Instance.OKSoundPath))
            {
                if (tempOKPlayer != null)
                {

                    if (SettingData.Instance.IntervalUnit != (int)IntervalUnitProvider.Unit.Request)
                    {
                        if (tempOKTimer != null)
                        {
                            return;
                        }
                    }


                    tempOKPlayer.Stop();
                    tempOKPlayer.Dispose();
                    tempOKPlayer = null;
                    if (tempOKTimer != null)
                    {
                        tempOKTimer.Enabled = false;
                    }
                }
                tempOKPlayer = new System.Media.SoundPlayer(SettingData.Instance.OKSoundPath);
                if (tempOKPlayer != null)
                {
                    
                        try
                        {
                            tempOKPlayer.PlayLooping();
                        }
                        catch (Exception)
                        {
                            tempOKPlayer.Dispose();
                            tempOKPlayer = null;
                            return;
                        }
                        // For example, an OKSoundSecond of 3 gives 3000 ms, after which
                        // tempOKTimer_Tick stops the OK sound. With 0 the OK sound loops until
                        // alarmSoundStart replaces it.
                        if (SettingData.Instance.OKSoundSecond > 0)
                        {
                            tempOKTimer.Enabled = true;
                            tempOKTimer.Interval = SettingData.Instance.OKSoundSecond * 1000;

                    }
                }
            }
        }

        /// <summary>
        /// All channels share the alarm player, so ending one channel's alarm silences it only when
        /// no other channel with sound enabled is still in alarm. With CH1 and CH3 both sounding,
        /// stopping CH1 keeps the sound, and stopping CH3 afterwards ends it.
        /// </summary>
        public void alarmSoundStop(int ch)
        {
            // ８チャンネルあるため
            bool bIsAlarmStart = false;
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (ch != i)
                {
                    if (bIsAlarms[i])
                    {
                        if (SettingData.Instance.BIsAlarmSound[i])
                        {
                            bIsAlarmStart = true;
                            break;
                        }
                    }
                }
            }
            if(!bIsAlarmStart)
            {
                stopSound();
            }
        }

        /// <summary>
        /// Stops only the alarm player and does nothing when none exists; the OK sound is left to
        /// its own timer.
        /// </summary>
        public void stopSound()
        {
            if (tempPlayer != null)
            {
                tempPlayer.Stop();
                tempPlayer.Dispose();
                tempPlayer = null;
            }
        }

        /// <summary>
        /// Windows Forms timers raise Tick on the thread that runs the form message loop. Disabling
        /// the timer here makes each cutoff fire once.
        /// </summary>
        private void tempAlarmTimer_Tick(object sender, EventArgs e)
        {
            stopSound();
            tempAlarmTimer.Enabled = false;

        }
        private void tempOKTimer_Tick(object sender, EventArgs e)
        {
            if (tempOKPlayer != null)
            {
                tempOKPlayer.Stop();
                tempOKPlayer.Dispose();
                tempOKPlayer = null;
            }
            tempOKTimer.Enabled = false;
        }

        #endregion

        #region アラーム回数関数
        /// <summary>
        /// The counts run from initialize. ch is a zero-based channel index; an index outside the
        /// arrays throws IndexOutOfRangeException.
        /// </summary>
        public long getUpperAlarmCount(int ch)
        {
            return upperAlarmCounts[ch];
        }

        public long getLowerAlarmCount(int ch)
        {
            return lowerAlarmCounts[ch];
        }

        public long getAlarmCount(int ch)
        {
            return alarmCounts[ch];
        }
        #endregion アラーム回数関数

        #region その他の趣旨関数
        /// <summary>
        /// True when at least one device slot with a positive serial number and its valid flag set
        /// maps, through chNumber, to a channel whose method is not INVALID. end uses this to
        /// decide whether there is anything to flush.
        /// </summary>
        public bool isAlarmValid()
        {
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (SettingData.Instance.DeviceArray[i].serialNumber > 0 && SettingData.Instance.DeviceArray[i].bIsValid)
                {
                    if (method[SettingData.Instance.DeviceArray[i].chNumber] != (int)AlarmMethodProvider.Method.INVALID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same scan as isAlarmValid but also requires BIsDispAlarmInfo for the mapped
        /// channel.
        /// </summary>
        public bool isAlarmDispToInfo()
        {
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (SettingData.Instance.DeviceArray[i].serialNumber > 0 && SettingData.Instance.DeviceArray[i].bIsValid)
                {
                    if (method[SettingData.Instance.DeviceArray[i].chNumber] != (int)AlarmMethodProvider.Method.INVALID)
                    {
                        if (SettingData.Instance.BIsDispAlarmInfo[SettingData.Instance.DeviceArray[i].chNumber])
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The range check lets start loop over chMailArray's length without an index fault.
        /// </summary>
        public bool isAlarmValid(int ch)
        {
            if (ch >= CommonTools.CHANNEL_COUNT || ch < 0)
            {
                return false;
            }
            if (method[ch] == (int)AlarmMethodProvider.Method.INVALID)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts logging only when some channel with an active method has saving or mail enabled.
        /// The first such call builds the minute timer and both files; later calls restart the
        /// existing timer.
        /// </summary>
        public void start()
        {
            bool bIsLog = false;
            for (int ch = 0; ch < chMailArray.Length; ++ch)
            {
                if (isAlarmValid(ch))
                {
                    if (SettingData.Instance.BIsSaveAlarmInfo[ch] || SettingData.Instance.BIsNotifyAlarmByMail[ch])
                    {
                        bIsLog = true;
                        break;
                    }
                }
                chMailArray[ch] = false;
            }
            if (bIsLog)
            {
                // With a due time of 0, either path fires the first tick at once, which brings
                // timerCount to 1. The batching test in mailAlarm counts from that tick.
                timerCount = 0;
                if (timer == null)
                {
                    startThread();
                    alarmMailFile = new AlarmMailFile();
                    alarmMailFile.create();
                    alarmSaveFile = new AlarmSaveFile();
                    alarmSaveFile.create();
                }
                else
                {
                    timer.Change(0, minuteValue);
                }
                // With the REFRESH file method, the save file is deleted and recreated so each run
                // starts empty.
                if (SettingData.Instance.AlarmInfoFileMethod == (int)AlarmFileMethodProvider.Method.REFRESH)
                {
                    alarmSaveFile.delete();
                    alarmSaveFile.create();
                }
            }
            stockCount = 0;

        }

        /// <summary>
        /// Does anything only when some alarm is configured. Change(-1, -1) stops callbacks (-1 is
        /// Timeout.Infinite) without disposing the timer, so start can resume it with Change.
        /// mailAlarm(false) then sends pending mail whatever the interval, and writeSavedFile moves
        /// the save records to their destination.
        /// </summary>
        public void end()
        {
            if (isAlarmValid())
            {
                if (timer != null)
                {
                    timer.Change(-1, -1);
                }
                mailAlarm(false);
                if (alarmMailFile != null)
                {
                    alarmMailFile.refreshFile();
                    writeSavedFile();
                }

            }
        }

        /// <summary>
        /// Removes both files, when they have been created, and drops every queued record.
        /// </summary>
        public void delete()
        {
            if (alarmMailFile != null)
            {
                alarmMailFile.delete();
            }
            alarmMailList.Clear();

            if (alarmSaveFile != null)
            {
                alarmSaveFile.delete();
            }
            alarmSaveList.Clear();
        }

        /// <summary>
        /// The callback runs on a thread-pool thread, first immediately and then every 60000 ms.
        /// </summary>
        public void startThread()
        {
            System.Threading.TimerCallback tc = new System.Threading.TimerCallback(tick);
            timer = new System.Threading.Timer(tc, null, 0, minuteValue);
        }

        /// <summary>
        /// Mail runs before save, and each step drains only its own queue.
        /// </summary>
        void tick(Object state)
        {
            timerCount++;

            mailAlarm(true);
            saveAlarm(true);
        }

        /// <summary>
        /// The number of mail records written to the mail file since the last send. mailAlarm
        /// passes it to readFromEnd to build the mail body, then resets it to 0.
        /// </summary>
        long stockCount;

        /// <summary>
        /// The number of ticks since the last start call, which resets it to 0.
        /// </summary>
        int timerCount;

        /// <summary>
        /// Builds one CSV line: date, channel, action with state, value, unit. Channel 0 starting
        /// an OVER alarm with value "12.3" and unit "V" gives "&lt;date&gt;,CH1,Start OVER,12.3,V"
        /// plus CRLF. A stopForce record has null value and unit and ends in ",," plus CRLF,
        /// because C# concatenates null as an empty string.
        /// </summary>
        private string makeAlarmInfo(AlarmInfo info)
        {
            string text = info.date + ",";
            text += "CH" + (info.ch + 1).ToString() + ",";
            if (info.bIsStart)
            {
                text += "Start ";
            }
            else
            {
                // "Stop  " is padded to six characters like "Start ", so the state word lines up
                // in both kinds of line.
                text += "Stop  ";
            }
            switch (info.state)
            {
                case (int)AlarmInfoState.Value.OVER:
                    text += "OVER,";
                    break;
                case (int)AlarmInfoState.Value.UNDER:
                    text += "UNDER,";
                    break;
                default:
                    text += "RANGE,";
                    break;
            }

            if (info.value != null)
            {
                text += info.value.ToString() + ",";
            }
            else
            {
                text += ",";
            }
            text += info.unit + "\r\n";

            return text;
        }



        /// <summary>
        /// Marks each record's channel so the later serial line lists it, writes the records in
        /// queue order, and then empties the copy.
        /// </summary>
        private void writeToFile(List<AlarmInfo> alarmCopyList, AlarmFile filer, ref bool[] chArray)
        {
            string text;
            foreach (AlarmInfo info in alarmCopyList)
            {
                chArray[info.ch] = true;
                text = makeAlarmInfo(info);
                filer.write(text);
            }
            alarmCopyList.Clear();
        }

        /// <summary>
        /// The queue is swapped out under syncObject and written outside the lock, so threads
        /// adding records wait only for the copy, not for file output.
        /// </summary>
        private void saveAlarm(bool bIsTimre)
        {
            if (alarmSaveList.Count == 0)
            {
                return;
            }
            List<AlarmInfo> alarmCopyList;
            lock (syncObject)
            {
                alarmCopyList = new List<AlarmInfo>(alarmSaveList);
                alarmSaveList.Clear();
            }
            writeToFile(alarmCopyList, alarmSaveFile, ref chSaveArray);

        }

        /// <summary>
        /// Flushes the queued save records, then delivers the temporary file when a destination
        /// path is set and that file exists. REFRESH copies it, replacing the destination; the
        /// other method appends to it. Either way the serial line for every channel marked in
        /// chSaveArray is attached.
        /// </summary>
        private void writeSavedFile()
        {
            saveAlarm(false);
            if (SettingData.Instance.AlarmSavePath != null && SettingData.Instance.AlarmSavePath.Length > 0)
            {
                if (alarmSaveFile.existTemporaryFile())
                {
                    string serialInfo = getSerialInfo(ref chSaveArray);
                    if (SettingData.Instance.AlarmInfoFileMethod == (int)AlarmFileMethodProvider.Method.REFRESH)
                    {
                        alarmSaveFile.copy(SettingData.Instance.AlarmSavePath, serialInfo);
                    }
                    else
                    {
                        alarmSaveFile.additonalWrite(SettingData.Instance.AlarmSavePath, serialInfo);
                    }
                    alarmSaveFile.refreshFile();
                }
            }
        }


        /// <summary>
        /// Moves queued mail records into the mail file and adds their count to stockCount. It
        /// mails them on a batch tick or on the final call from end.
        /// </summary>
        private void mailAlarm(bool bIsTimre)
        {
            if (alarmMailList.Count > 0)
            {
                // Counted before the copy, so stockCount matches the number of lines writeToFile
                // appends here.
                stockCount += alarmMailList.Count;
                List<AlarmInfo> alarmCopyList;
                lock (syncObject)
                {
                    alarmCopyList = new List<AlarmInfo>(alarmMailList);
                    alarmMailList.Clear();
                }
                writeToFile(alarmCopyList, alarmMailFile, ref chMailArray);
            }

            if (SettingData.Instance.MailInterval == (int)MailIntervalProvider.Interval.NONE)
            {
                return;
            }
            // timerCount counts one-minute ticks since start, the tick at start being 1, so
            // MailInterval is a number of minutes. With 5, batches go out on ticks 6, 11, 16 and so
            // on, 5, 10 and 15 minutes after start. The NONE check above
            // comes first, so the modulus runs only for a batching interval. A call from end()
            // (bIsTimre false) sends whatever is pending regardless of the interval.
            if ((timerCount > 1 && (timerCount - 1) % SettingData.Instance.MailInterval == 0) || !bIsTimre)
            {
                if (stockCount > 0)
                {
                    // stockCount tells readFromEnd how many records to take. For example, three
                    // alarms within one interval give stockCount 3 and a three-line body.
                    string text = alarmMailFile.readFromEnd(stockCount);
                    sendMail(text);
                    stockCount = 0;
                    // The marks are cleared after sending so the next batch's serial line starts
                    // empty.
                    for (int i = 0; i < chMailArray.Length; ++i)
                    {
                        chMailArray[i] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends nothing, silently, unless at least one recipient address is non-empty and a sender
        /// address is set. When SMTP authentication and POP-before-SMTP are both on, the POP3 login
        /// runs first and the SMTP send follows.
        /// </summary>
        private void sendMail(string infoStr)
        {
            bool isAnyValid = false;
            {
                string[] addr = SettingData.Instance.MailAddresses;
                foreach (string str in addr)
                {
                    if (str != null && str.Length > 0)
                    {
                        isAnyValid = true;
                        break;
                    }
                }
            }

            if (!isAnyValid)
                return;

            if (SettingData.Instance.SendAddress == null || SettingData.Instance.SendAddress == "")
                return;

            if (SettingData.Instance.BIsSmtpAuthentication && SettingData.Instance.BIsPopBeforeValidAlm)
            {
                PopBeforeSMPTSend(infoStr);
                SmptSend(infoStr, false);
            }
            else
            {
                SmptSend(infoStr, true);
            }
        }

        /// <summary>
        /// Sends one message to every non-empty address. Subject and body use the encoding named by
        /// MailStringFormat. The body is MailText, CRLF, the alarm lines, and then the serial line,
        /// which adds nothing when getSerialInfo returns null.
        /// </summary>
        public void SmptSend(String text, bool bIsAuthentication)
        {
            try
            {

                MailMessage mailObj = new MailMessage();

                mailObj.From = new MailAddress(SettingData.Instance.SendAddress);

                string[] addr = SettingData.Instance.MailAddresses;
                foreach (string str in addr)
                {
                    if (str != null && str.Length > 0)
                    {
                        mailObj.To.Add(str);
                    }
                }

                mailObj.SubjectEncoding = System.Text.Encoding.GetEncoding(SettingData.Instance.MailStringFormat);
                mailObj.Subject = SettingData.Instance.Subject;

                mailObj.BodyEncoding = System.Text.Encoding.GetEncoding(SettingData.Instance.MailStringFormat);
                string serialInfo = getSerialInfo(ref chMailArray);
                mailObj.Body = SettingData.Instance.MailText + "\r\n" + text + serialInfo;


                SmtpClient client = new SmtpClient();


                client.Host = SettingData.Instance.MailSendServer;

                client.Port = SettingData.Instance.SmptNumberAlm;
                // A port setting of 0 means the standard SMTP port 25.
                if (client.Port == 0)
                {
                    client.Port = 25;
                }
                if (SettingData.Instance.BIsSmtpAuthentication)
                {
                    // Credentials are attached only when SMTP authentication is on and either the
                    // user name or the password is non-empty.
                    if ((SettingData.Instance.MailUserName.Length > 0) || (SettingData.Instance.MailPassword.Length > 0))
                    {
                        client.Credentials = new NetworkCredential(SettingData.Instance.MailUserName, SettingData.Instance.MailPassword);
                    }
                }
                client.Send(mailObj);
                mailObj.Dispose();
            }
            catch (Exception e)
            {
                // Any failure, such as an unknown encoding name or a refused connection, is shown
                // in a warning box and swallowed. mailAlarm therefore still resets stockCount and
                // the marks after a failed send.
                System.Windows.Forms.MessageBox.Show(e.Message, "PCLink7", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Logs in over POP3 to the same server and account used for SMTP; a port setting of 0
        /// means the standard POP3 port 110.
        /// </summary>
        public void PopBeforeSMPTSend(string text)
        {
            string serverName = SettingData.Instance.MailSendServer;
            int portNumber = SettingData.Instance.Pop3NumberAlm;
            if (portNumber == 0)
            {
                portNumber = 110;
            }
            string userName = SettingData.Instance.MailUserName;
            string password = SettingData.Instance.MailPassword;

            CommonTools.Instance.PopBeforeSMPTSendCom(serverName, userName, password, portNumber);
        }

        /// <summary>
        /// Builds "Serial No. CH1:&lt;serial&gt;,CH3:&lt;serial&gt;" plus CRLF from the marked
        /// channels. Each serial number is formatted with getPrintFormat for its model. Channels
        /// with a serial number of 0 or less are skipped, and the result is null when none remain.
        /// </summary>
        public string getSerialInfo(ref bool[] chArray)
        {
            string text = "Serial No. ";
            bool bIsValid = false;
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (chArray[i])
                {
                    DeviceChInfo info = SettingData.Instance.getDeviceInfo(i);
                    if (info.serialNumber > 0)
                    {
                        if (bIsValid)
                        {
                            text += ",";
                        }
                        text += "CH" + (i + 1).ToString() + ":" + info.serialNumber.ToString(CommonTools.Instance.getPrintFormat(info.dmmModel));
                        bIsValid = true;
                    }
                }
            }
            if (bIsValid)
            {
                text += "\r\n";
            }
            else
            {
                text = null;
            }

            return text;
        }

        /// <summary>
        /// Ends any active alarm on ch without a reading, using the current time and a null value
        /// and unit. It has the same early exits as analize. No OK sound plays, but the alarm icon
        /// is refreshed for all channels.
        /// </summary>
        public void stopForce(int ch)
        {
            if (!SettingData.Instance.UpperAlarmValids[ch] && !SettingData.Instance.LowerAlarmValids[ch])
            {
                return;
            }

            if (SettingData.Instance.BIsEvent[ch])
            {
                return;
            }

            switch (method[ch])
            {
                case (int)AlarmMethodProvider.Method.LESS_THAN:
                    {
                        if (bIsAlarms[ch])
                        {
                            upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(System.DateTime.Now);
                            bIsAlarms[ch] = false;

                            notifyStopAlarm(ch, true, null, null, upperAlarmEndTimes[ch]);
                        }

                        break;
                    }
                case (int)AlarmMethodProvider.Method.MORE_THAN:
                    {
                        if (bIsAlarms[ch])
                        {
                            lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(System.DateTime.Now);
                            bIsAlarms[ch] = false;

                            notifyStopAlarm(ch, false, null, null, lowerAlarmEndTimes[ch]);
                        }

                        break;
                    }
                case (int)AlarmMethodProvider.Method.RANGE_IN:
                    {
                        if (bIsAlarms[ch])
                        {
                            // For RANGE_IN, bIsOver decides whether the forced stop is reported as
                            // the upper or the lower side.
                            if (bIsOver[ch])
                            {
                                upperAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(System.DateTime.Now);
                                bIsAlarms[ch] = false;
                                notifyStopAlarm(ch, true, null, null, upperAlarmEndTimes[ch]);
                            }
                            else
                            {
                                lowerAlarmEndTimes[ch] = CommonTools.Instance.getStringTime(System.DateTime.Now);
                                bIsAlarms[ch] = false;

                                notifyStopAlarm(ch, false, null, null, lowerAlarmEndTimes[ch]);
                            }
                        }

                        break;
                    }

                case (int)AlarmMethodProvider.Method.RANGE_OUT:
                    {
                        if (bIsAlarms[ch])
                        {
                            alarmEndTimes[ch] = CommonTools.Instance.getStringTime(System.DateTime.Now);
                            bIsAlarms[ch] = false;
                            notifyStopAlarm(ch, true, null, null, alarmEndTimes[ch]);

                        }

                        break;
                    }
            }

            bool bIsAlarmExists = false;
            for (int i = 0; i < CommonTools.CHANNEL_COUNT; ++i)
            {
                if (bIsAlarms[i])
                {
                    bIsAlarmExists = true;
                    break;
                }
            }
            FormsInfo.Instance.InfoDispForm.dispAlarmImage(bIsAlarmExists);
        }
        #endregion  その他の趣旨関数
    }
}
