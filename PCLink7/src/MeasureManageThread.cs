/*
 * Drives periodic data collection: a System.Threading.Timer calls getDataCommon every 100 ms, and
 * while MeasureState is 2 or 3 it gathers each valid channel's newest received value from
 * MeasureData, passes it through AlarmManage.satisfyEvent and posts a snapshot of all eight
 * channels with one timestamp to the main form through getDataUiDelegate. Per-channel receive
 * dates decide what is new, bIsUpdates tracks which channels changed since the last post, and
 * getTime advances in interval steps to pace the posts. A channel without a value for five seconds
 * is reported through notifyInvalidData, and every ten counted intervals the overlap rate is
 * computed. start() must run before setIntervalValue(), which uses the timer.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PCLink7
{
    class MeasureManageThread
    {
        /// <summary>
        /// Timer period in milliseconds.
        /// </summary>
        private const long DEFAULT_INTERVAL = 100;
        private const int MAX_MEAS_COUNT = 10; // オーバーラップの確認は10回通信毎に行う
        private MainForm uiObject;
        private System.Threading.Timer timer;
        private GetDataUiDelegate getDataUiDelegate;
        private NotifyInvalidDataUiDelegate notifyInvalidData;
        private DateTime getTime;
        /// <summary>
        /// True until the first post; that post aligns getTime to a whole second.
        /// </summary>
        private bool bIsFirst;

        /// <summary>
        /// ms from setIntervalValue split into seconds and remainder: 2500 gives 2 and 500.
        /// </summary>
        private int intervalMilliSecond;
        private int intervalSecond;

        /// <summary>
        /// Per channel: a new value has been taken since the last post.
        /// </summary>
        bool[] bIsUpdates = new bool[8];
        /// <summary>
        /// Per channel date of the value last used for a post, so the same reading is not posted
        /// twice.
        /// </summary>
        DateTime[] saveTime = new DateTime[8];
        /// <summary>
        /// Per channel receive date last taken from MeasureData; set back to the default to force a
        /// re-read next tick.
        /// </summary>
        DateTime[] dateArray = new DateTime[8];

        private float overlapRate; // オーバーラップ確認に使用
        private int measCount;     // オーバーラップ確認に使用
        private int overlapCount;  // オーバーラップ確認に使用

        // データ取得不能のエラー処理用
        private DateTime[] gotDataTimes = new DateTime[8];
        /// <summary>
        /// Timestamp of the last post; later posts must carry a later time.
        /// </summary>
        private DateTime preTime;
        public MainForm UiObject
        {
            get { return uiObject; }
            set { uiObject = value; }
        }

        /// <summary>
        /// Restarts the timer with a 200 ms first delay and 100 ms period, and resets the pacing
        /// and per-channel state, so the next update is treated as the first.
        /// </summary>
        public void setIntervalValue(long ms)
        {
            long setInterval = DEFAULT_INTERVAL * 2;
            timer.Change(setInterval, MeasureManageThread.DEFAULT_INTERVAL);
            intervalSecond = (int)(ms / 1000);
            intervalMilliSecond = (int)(ms % 1000);
            bIsFirst = true;
            getTime = System.DateTime.Now;
            preTime = System.DateTime.Now;
            for (int i = 0; i < 8; i++)
            {
                bIsUpdates[i] = false;
                // データ取得不能のエラー処理用
                gotDataTimes[i] = System.DateTime.Now;
            }
        }
        public void timerStop()
        {
            // Halts ticks without disposing the timer; setIntervalValue starts it again.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
        public MeasureManageThread(GetDataUiDelegate dlg, NotifyInvalidDataUiDelegate invalidDlg, MainForm frm)
        {
            uiObject = frm;
            getDataUiDelegate = dlg;
            notifyInvalidData = invalidDlg;
        }
        /// <summary>
        /// 実行
        /// </summary>
        public void start()
        {
            TimerCallback callback = intervalManageData;
            // First tick at once. System.Threading.Timer runs callbacks on pool threads without
            // waiting for a previous callback to end.
            timer = new System.Threading.Timer(callback, null, 0, MeasureManageThread.DEFAULT_INTERVAL);
        }
        /// <summary>
        /// オブジェクトを全部内部的にディープコピーします。
        /// </summary>
        /// <param name="source">コピーしたいオブジェクト</param>
        /// <returns>コピー完了されたオブジェクト</returns>
        public static object DeepClone(object source)
        {
            // Round-trips through BinaryFormatter, so source and everything it references must be
            // serializable.
            object target = null;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter sFormatter = new BinaryFormatter();
                sFormatter.Serialize(ms, source);
                ms.Position = 0;
                target = sFormatter.Deserialize(ms);
            }
            return target;
        }

        /// <summary>
        /// オーバーラップ率を見る
        /// </summary>
        public float OverlapRate
        {
            get { return overlapRate; }
        }

        public void getDataCommon()
        {
            // Any other state resets the overlap counters in the else branch.
            if (MeasureState.Instance.State == 2 || MeasureState.Instance.State == 3)
            {
                ValueInfo[] vInfo = new ValueInfo[8];
                bool bIsUpdate = false;
                int validChCount = 0;
                for (int i = 0; i < 8; i++)
                {
                    if (SettingData.Instance.isValidCh(i))
                    {
                        // 取得データがない場合、今まで通りのやり方だとそれ以降取れなくなってしまうので何秒か意図的に解放
                        DateTime getValueTime = MeasureData.Instance.getRcvDate(i);
                        // Take the value when its receive date changed, or again when the channel
                        // already updated and either MultiChMethod is 2 or the first post is still
                        // pending.
                        if (dateArray[i] != getValueTime || (bIsUpdates[i] == true && (SettingData.Instance.MultiChMethod == 2 || bIsFirst == true)))
                        {
                            ValueInfo value = MeasureData.Instance.getRcvValue(i);

                            // Both parts null counts as no data.
                            if (value.mainValue == null && value.subValue == null)
                            {
                                // データが正常にとれていない場合
                                TimeSpan span = System.DateTime.Now - gotDataTimes[i];
                                // とれない時間が5秒以下の場合はエラー通知しない
                                if (span.Seconds < 5) { continue; }

                                // Reported with the channel number, not the slot index.
                                uiObject.BeginInvoke(notifyInvalidData, SettingData.Instance.DeviceArray[i].chNumber);

                                // 再度、データが取れない場合さくさくエラー通知が出ると将来的にいやなので
                                // リセット（通知してから5秒経っている可能性があるため）
                                gotDataTimes[i] = System.DateTime.Now;

                                if (bIsFirst == true) 
                                {
                                    // 「測定失敗です。測定を中断します」を表示するために最初の処理として
                                    // データが取得できた最初の時間を使用するのですが、データ取得が失敗したため
                                    // 次のデータが取れるまで待機
                                    bIsFirst = false;
                                } 

                                // 次のデータを処理する
                                continue;
                            }
                            else
                            {
                                // データ取得エラーしていた場合は正しく取得できたので解除
                                gotDataTimes[i] = System.DateTime.Now;
                            }

                            // A channel counts as valid from its first good value on; validChCount
                            // and the wait-for-all check below rely on this flag.
                            if (MeasureData.Instance.BIsValidChs[i] == false) { MeasureData.Instance.BIsValidChs[i] = true; }
                            // データが動かせないもの（アラームに鳴らない場合）を除外するために保存してから最初の実行と判定するためにここ。
                            if (AlarmManage.Instance.satisfyEvent(value, i) == false)
                            {
                                // リミットを超えたか判定して超えなかった場合は最初が変更されていないものも確認
                                bIsFirst = false;
                                // An update that AlarmManage rejects clears the channel's UI and
                                // data list values and is left out of the post.
                                MeasureData.Instance.setUiValue(null, i);
                                MeasureData.Instance.setDataListValue(null, i);
                                continue;
                            }
                            vInfo[i] = new ValueInfo(MeasureData.Instance.getRcvValue(i));
                            // Remembering the date keeps the same reading from being taken again
                            // next tick.
                            dateArray[i] = getValueTime;

                            bIsUpdate = true;
                            bIsUpdates[i] = true;
                        }
                        // Counts channels that have produced data; exactly one enables the
                        // per-value posting path below.
                        if (MeasureData.Instance.BIsValidChs[i] == true) { validChCount++; } 
                    }
                }
                bool bIsUpdateInterval = false;
                if (bIsUpdate == true)
                {
                    if (SettingData.Instance.MultiChMethod == 2 || bIsFirst == true)
                    {
                        // True when each channel's valid flag equals its updated flag, i.e. every
                        // channel that has produced data has updated since the last post: valid 0
                        // and 1 with only 0 updated gives false.
                        bool bWaitNext = MeasureData.Instance.BIsValidChs[0] == bIsUpdates[0] &
                                         MeasureData.Instance.BIsValidChs[1] == bIsUpdates[1] & 
                                         MeasureData.Instance.BIsValidChs[2] == bIsUpdates[2] &
                                         MeasureData.Instance.BIsValidChs[3] == bIsUpdates[3] &
                                         MeasureData.Instance.BIsValidChs[4] == bIsUpdates[4] &
                                         MeasureData.Instance.BIsValidChs[5] == bIsUpdates[5] &
                                         MeasureData.Instance.BIsValidChs[6] == bIsUpdates[6] &
                                         MeasureData.Instance.BIsValidChs[7] == bIsUpdates[7];
                        // Still waiting for other channels: if the interval has passed, getTime
                        // moves one step so the schedule does not fall behind, and nothing is
                        // posted this tick.
                        if (bWaitNext == false)
                        {
                            TimeSpan intervalTime1 = new TimeSpan(0, 0, 0, intervalSecond, intervalMilliSecond); // getTimeはnowTimeに届かないので、もう一回実行できるように、intervalTimeを最新のガメンに応じて見直す
                            if (System.DateTime.Now - getTime >= intervalTime1)
                            {
                                getTime += intervalTime1;
                            }
                            return;
                        }
                        // All channels are in, so the post may go ahead and the flags start over.
                        bIsUpdateInterval = true;
                        for (int i = 0; i < 8; i++)
                        {
                            bIsUpdates[i] = false;
                        }
                    }
                    
                    // First post: getTime is cut to the whole second, e.g. 10:00:03.420 becomes
                    // 10:00:03.000, and the thread sleeps 580 ms so this tick ends at the next
                    // second boundary.
                    if (bIsFirst == true)
                    {
                        bIsFirst = false;
                        getTime = System.DateTime.Now;
                        int milliSecond = getTime.Millisecond;
                        getTime = new DateTime(getTime.Year, getTime.Month, getTime.Day, getTime.Hour, getTime.Minute, getTime.Second, 0);
                        // With IntervalUnit 0 the first pass only aligns the time; nothing is
                        // posted.
                        if (SettingData.Instance.IntervalUnit != 0)
                        {
                            uiObject.BeginInvoke(getDataUiDelegate, vInfo, getTime);
                            preTime = getTime;
                            for (int i = 0; i < 8; i++)
                            {
                                bIsUpdates[i] = false;
                            }
                        }
                        // 次のplusOneをミリ秒を揃えるためのsleepです
                        Thread.Sleep(1000 - milliSecond);

                    }
                    else if (SettingData.Instance.IntervalUnit == 0 && validChCount == 1)
                    {
                        // IntervalUnit 0 with one valid channel: each new reading is posted at its
                        // own date as soon as it arrives, without interval pacing.
                        getTime = System.DateTime.Now;

                        DateTime min = new DateTime();
                        for (int i = 0; i < vInfo.Length; i++)
                        {
                            // Takes the first channel whose date is new and later than the last
                            // post.
                            if (vInfo[i] != null && saveTime[i] != vInfo[i].date && preTime < vInfo[i].date)
                            {
                                bIsUpdateInterval = true;
                                min = vInfo[i].date;
                                saveTime[i] = min;
                                break;
                            }
                        }

                        //オーバーラップチェック用
                        measCount++;

                        if (bIsUpdateInterval == true)
                        {
                            // While the main form is still busy with a post, this one is dropped
                            // and counted as overlap.
                            if (FormsInfo.Instance.MainForm.BIsDoing == false)
                            {
                                uiObject.BeginInvoke(getDataUiDelegate, vInfo, min);
                                preTime = min;
                                for (int i = 0; i < 8; i++)
                                {
                                    bIsUpdates[i] = false;
                                }
                            }
                            else
                            {
                                //オーバーラップチェック用
                                overlapCount++;
                            }

                        }
                    }
                    else
                    {
                        TimeSpan intervalTime = new TimeSpan(0, 0, 0, intervalSecond, intervalMilliSecond);
                        // getTime moves by exactly one interval rather than to now, keeping posts
                        // on a fixed grid: getTime 10:00:03.000, interval 1 s, now 10:00:04.050
                        // gives 10:00:04.000.
                        if (System.DateTime.Now - getTime >= intervalTime)
                        {
                            //差分をたして最新のＮｏｗへ
                            getTime += intervalTime;
                            DateTime min = getTime;

                            // With IntervalUnit 0 the post time is the earliest new reading date
                            // among channels, but no later than getTime.
                            if (SettingData.Instance.IntervalUnit == 0)
                            {
                                for (int i = 0; i < vInfo.Length; i++)
                                {
                                    if (vInfo[i] != null && saveTime[i] != vInfo[i].date && preTime < vInfo[i].date)
                                    {
                                        bIsUpdateInterval = true;
                                        saveTime[i] = vInfo[i].date;
                                        if (min > saveTime[i])
                                        {
                                            min = saveTime[i];
                                        }
                                    }
                                }
                            }

                            //オーバーラップチェック用
                            measCount++;

                            // preTime < min keeps post timestamps strictly rising.
                            if ((bIsUpdateInterval == true || SettingData.Instance.IntervalUnit != 0) && preTime < min)
                            {
                                if (FormsInfo.Instance.MainForm.BIsDoing == false)
                                {
                                    uiObject.BeginInvoke(getDataUiDelegate, vInfo, min);
                                    preTime = min;
                                    for (int i = 0; i < 8; i++)
                                    {
                                        bIsUpdates[i] = false;
                                    }
                                }
                                else
                                {
                                    //オーバーラップチェック用
                                    overlapCount++;
                                }
                            }
                        }
                        else
                        {
                            // Interval not reached: clearing the dates makes updated channels
                            // (every channel with MultiChMethod 2) be read again next tick, so the
                            // newest value is used when the interval comes due.
                            for (int i = 0; i < 8; i++)
                            {
                                if (bIsUpdates[i] == true || SettingData.Instance.MultiChMethod == 2)
                                {
                                    dateArray[i] = new DateTime();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // No new data: getTime still advances when due, so a gap does not delay later
                    // posts.
                    TimeSpan intervalTime1 = new TimeSpan(0, 0, 0, intervalSecond, intervalMilliSecond); // getTimeはnowTimeに届かないので、もう一回実行できるように、intervalTimeを最新のガメンに応じて見直す
                    if (System.DateTime.Now - getTime >= intervalTime1)
                    {
                        getTime += intervalTime1;
                    }
                }
            }
            else
            {
                //停止中なので、オーバーラップ観測用の値をリセット
                measCount = 0;
                overlapCount = 0;
                overlapRate = 0;
            }

            // オーバーラップ率の計算
            if (measCount >= MAX_MEAS_COUNT)
            {
                // e.g. 3 skipped of 10 gives 0.3; the counters then start over.
                overlapRate = (float)overlapCount / (float)measCount;
                measCount = 0;
                overlapCount = 0;
            }
        }

        /// <summary>
        /// 実行の本体
        /// </summary>
        public void intervalManageData(object o)
        {
            // Timer callback; the state object is not used.
            getDataCommon();
            return;
        }
    }
}
