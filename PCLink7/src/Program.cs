/*
 * Starts the application: it shows a splash form with progress messages while the settings and
 * language resources load, refuses to run a second copy through a named mutex, and then runs
 * MainForm until it closes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Resources;

namespace PCLink7
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            StartingForm StartForm = new StartingForm();
            StartForm.Show();

            StartForm.update(10, "Loading the Setting file.");
            SettingData.LoadFromXmlFile();

            StartForm.update(20, "Setting the language.");
            ResourceMng.Instance.setResourceManager();

            //Check the duplication of starting-up. 
            Mutex tMutex = new Mutex(false, "PCLink7");

            // WaitOne(0) returns at once. If another process already owns the "PCLink7" mutex, a
            // localized message from the resource manager set up above is shown and Main exits.
            if (!tMutex.WaitOne(0, false))
            {
                MessageBox.Show("PCLink7" + ResourceMng.Instance.resMgr.GetString("IsAlreadyStarted"),
                   "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MainForm mainform = new MainForm(StartForm);

            Application.Run(mainform);

            // The mutex is released only after Application.Run returns, so it stays owned for the
            // whole session.
            tMutex.ReleaseMutex();
        }
    }
}
