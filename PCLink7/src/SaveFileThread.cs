/*
 * Runs a background thread that, each time notifySave signals an auto-reset event, takes the
 * stocked measurement text from MeasureData and writes it to TempFile. notifySave sets BIsSaving,
 * and the worker clears it only when no further request is pending, so callers can poll it until
 * the stock has been written. stop sets the stop flag and signals, after which the worker leaves
 * its loop and deletes the temporary file.
 */
using System.Threading;

namespace PCLink7
{
    class SaveFileThread
    {
        /// <summary>
        /// Because this field is static, each new instance's constructor replaces the event that
        /// any earlier instance waits on.
        /// </summary>
        private static AutoResetEvent autoEventSaveFile;
        private bool bIsStop = false;
        private bool bIsSaving;
        private readonly object saveLock = new object();
        public bool BIsSaving
        { get { return bIsSaving; } set { bIsSaving = value; } }

        public SaveFileThread()
        {
            autoEventSaveFile = new AutoResetEvent(false);
        }

        public void start()
        {
            Thread w;
            ThreadStart sender = new ThreadStart(saveFile);
            w = new Thread(sender);
            w.IsBackground = true;
            w.Start();
            return;
        }

        /// <summary>
        /// ƒXƒŒƒbƒh‚ð’âŽ~‚µ‚Ü‚·
        /// </summary>
        public void stop()
        {
            bIsStop = true;
            notifySave();
        }

        public void saveFile()
        {
            while (!bIsStop)
            {
                autoEventSaveFile.WaitOne();

                // Checked again after waking, so a stop signal does not lead to one more write.
                if (bIsStop)
                {
                    break;
                }
                string strStock;
                MeasureData.Instance.getAndClearStock(out strStock);
                if (strStock != null)
                {
                    TempFile.Instance.write(strStock);
                }
                // Cleared here so callers polling BIsSaving know the stock has been written,
                // unless another save was requested meanwhile; that request stays pending.
                lock (saveLock)
                {
                    // WaitOne(0) consumes a request that arrived during the write, and Set
                    // restores it, so the next pass saves again while BIsSaving stays true.
                    if (autoEventSaveFile.WaitOne(0))
                    {
                        autoEventSaveFile.Set();
                    }
                    else
                    {
                        bIsSaving = false;
                    }
                }
            }
            TempFile.Instance.delete();
        }

        /// <summary>
        /// Requests saving the stocked data to the temporary file.
        /// </summary>
        public void notifySave()
        {
            lock (saveLock)
            {
                bIsSaving = true;
                autoEventSaveFile.Set();
            }
        }
    }
}
