/*
 * Mails the measurement rows recorded since the last send, either on a periodic timer
 * (TransMailUnit 0 or 1) or on demand through requestMail, with a background thread handling the
 * demand case (unit 2). mailSendPoint tracks how many rows have already gone out. Each send asks
 * MainForm to flush the stocked data to the temporary file, waits for that, reads the new rows
 * back through TempFile into readStr, and passes the text to CommonTools.sendMail.
 */
using System;
using System.Threading;

namespace PCLink7
{
    class SendDataMail
    {
        private Timer timer;
        /// <summary>
        /// Period in milliseconds: an interval of 5 gives 300000 with unit 0 and 18000000 with unit
        /// 1. It stays 0 for unit 2, where no timer is created.
        /// </summary>
        private long time;
        Thread thread;
        bool bIsStop;
        private static AutoResetEvent autoEventRequestMail;
        private int mailSendPoint;
        /// <summary>
        /// Because this field is static, sends that overlap across timer callbacks or instances are
        /// skipped rather than run twice.
        /// </summary>
        private static bool bIsRunning;
        private string readStr;

        public SendDataMail(int startPoint)
        {
            mailSendPoint = startPoint;
            time = 0;
            if (SettingData.Instance.TransMailUnit == 0)
            {
                time = SettingData.Instance.TransMailInterval * 60 * 1000;
            }
            else if (SettingData.Instance.TransMailUnit == 1)
            {
                time = SettingData.Instance.TransMailInterval * 60 * 60 * 1000;
            }
        }

        private void startThread()
        {
            autoEventRequestMail = new AutoResetEvent(false);
            thread = new Thread(waitRequest);
            thread.IsBackground = true;
            thread.Start();
            return;
        }

        private void stopThread()
        {
            bIsStop = true;
            requestMail();
            // The Set in requestMail wakes the worker, which runs mailSend once more before it
            // sees bIsStop, so Join returns after a final send.
            thread.Join();
        }

        private void waitRequest()
        {
            bIsStop = false;
            while (!bIsStop)
            {
                autoEventRequestMail.WaitOne();
                mailSend();
            }
        }

        public void stop()
        {
            if (SettingData.Instance.TransMailUnit == 2)
            {
                stopThread();
            }
            else
            {
                timer.Change(Timeout.Infinite, Timeout.Infinite);
                // On the timer path, further callbacks are stopped first, and then any remaining
                // rows are sent once on the calling thread.
                mailSend();
            }
        }

        public void start()
        {
            if (SettingData.Instance.TransMailUnit == 2)
            {
                startThread();
            }
            else
            {
                TimerCallback callback = new TimerCallback(mailSend);
                // A due time of 0 fires the first callback immediately; later callbacks follow
                // every time milliseconds.
                timer = new Timer(callback, null, 0, time);
            }
        }

        private void mailSend(Object o)
        {
            mailSend();
        }

        private void mailSend()
        {
            // This snapshot of the row count bounds the send. For example, with mailSendPoint 10
            // and 25 rows, 15 rows starting at row 11 are read, and mailSendPoint becomes 25;
            // nothing is sent when there are no new rows.
            int endPoint = (int)MeasureData.Instance.TotalDataNum;
            if (mailSendPoint >= endPoint)
            {
                return;
            }
            //If an email is being sent, subsequent emails will be ignored.
            if (bIsRunning)
            {
                return;
            }
            bIsRunning = true;

            FormsInfo.Instance.MainForm.requestSaveFileData();
            // Polls every 100 ms until the save thread has written the stock, so the temporary
            // file already holds the rows about to be read.
            while (FormsInfo.Instance.MainForm.isSavingData())
            {
                System.Threading.Thread.Sleep(100);
            }
            int dataNum = endPoint - mailSendPoint;
            readStr = null;
            readFileCallBack call =new readFileCallBack(readDataList);
            TempFile.Instance.readFileCaller(call,mailSendPoint+1, dataNum);
            
            CommonTools.Instance.sendMail(readStr);

            mailSendPoint = endPoint;
            bIsRunning = false;
        }

        private void readDataList(string str, ref int index)
        {
            readStr += str + "\r\n";
            // readFileCaller stops at the requested count only when the callee counts the rows.
            index++;
        }

        public void requestMail()
        {
            autoEventRequestMail.Set();
        }

    }
}
