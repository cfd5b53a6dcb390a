using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;
using Xunit.Sdk;

[assembly: PCLink7.Tests.RestoreApp]

namespace PCLink7.Tests
{
    /// <summary>
    /// Starts PCLink7 once per test run through its own entry point (Program.Main) on a UI thread,
    /// with its documents folder in a fresh temporary folder, and lets tests run code on that
    /// thread. Modal windows that open meanwhile are handed to OnDialog; message boxes are
    /// answered with Answer and their texts kept in Messages.
    /// </summary>
    public static class AppHost
    {
        static readonly object gate = new object();
        static Thread ui;
        static MainForm main;
        static System.Windows.Forms.Timer dialogTimer;
        static string startSettings;

        static string home;

        /// <summary>
        /// The temporary folder of this run (documents folder, meter file); starts the program.
        /// </summary>
        public static string Home
        {
            get { return Main != null ? home : null; }
        }
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;
        public static Func<Form, bool> OnDialog;

        /// <summary>
        /// The running program's menu window; starts the program on first use.
        /// </summary>
        public static MainForm Main
        {
            get
            {
                lock (gate)
                {
                    if (main == null) Start();
                    return main;
                }
            }
        }

        static void Start()
        {
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(MainForm).Assembly.Location));
            home = Path.Combine(Path.GetTempPath(), "pclink7-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            UseDocuments(home);
            Environment.SetEnvironmentVariable("HIDAPI_METERS", MeterFile);
            File.WriteAllText(MeterFile, "");

            var started = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Application.Idle += (s, e) =>
                {
                    if (main == null && FormsInfo.Instance.MainForm != null && FormsInfo.Instance.GraphForm != null)
                    {
                        main = FormsInfo.Instance.MainForm;
                        var xml = new StringWriter();
                        new XmlSerializer(typeof(SettingData)).Serialize(xml, SettingData.Instance);
                        startSettings = xml.ToString();
                        dialogTimer = new System.Windows.Forms.Timer { Interval = 100 };
                        dialogTimer.Tick += (o, a) => HandleDialogs();
                        dialogTimer.Start();
                        started.Set();
                    }
                };
                typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            if (!started.WaitOne(60000)) throw new TimeoutException("PCLink7 did not start");
        }

        /// <summary>
        /// After each test: ends a measurement, closes the windows the test opened, unplugs the
        /// meters and brings the state and the settings back to those the program started with.
        /// </summary>
        internal static void Restore()
        {
            if (main == null) return;
            OnDialog = null;
            Answer = DialogResult.Yes;
            Ui(() =>
            {
                if (MeasureState.Instance.State == MeasureState.STATE.MEASURING || MeasureState.Instance.State == MeasureState.SUSPEND)
                {
                    MeasureOperate.Instance.end();
                }
                MeasureState.Instance.State = MeasureState.STATE.IDLE;
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!(f is MainForm || f is DataListForm || f is GraphForm || f is InfoDispForm || f is VirtualDisplayForm))
                    {
                        f.Close();
                    }
                }
                File.WriteAllText(MeterFile, "");
                SettingData.Instance = (SettingData)new XmlSerializer(typeof(SettingData)).Deserialize(new StringReader(startSettings));
                AlarmManage.Instance.initialize();
                ScheduleManage.Instance.initialize();
                UserManage.Instance.update();
                FormsInfo.Instance.GraphForm.drawGraphSet(true, true);
            });
        }

        /// <summary>
        /// Points the program's documents folder (settings, temp files, alarm and schedule files)
        /// at dir.
        /// </summary>
        public static void UseDocuments(string dir)
        {
            SettingData.MyDocument = Path.Combine(dir, "PCLink7");
            SettingData.AlarmPath = SettingData.MyDocument + "\\AlarmInfo.csv";
            SettingData.SchedulePath = SettingData.MyDocument + "\\ScheduleInfo.csv";
        }

        /// <summary>
        /// The meter file the HidApi stand-in reads (HIDAPI_METERS).
        /// </summary>
        public static string MeterFile
        {
            get { return Path.Combine(home, "meters.txt"); }
        }

        static void HandleDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || f.IsDisposed) continue;
                if (OnDialog != null && OnDialog(f)) continue;
                if (f.GetType().Name.Contains("MessageBox"))
                {
                    string text = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(x => x.FieldType == typeof(string))
                        .Select(x => (string)x.GetValue(f)).Where(x => x != null)
                        .OrderByDescending(x => x.Length).FirstOrDefault();
                    lock (Messages) Messages.Add(text);
                    f.DialogResult = Answer;
                }
            }
        }

        /// <summary>
        /// The control of that name inside c, at any depth.
        /// </summary>
        public static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Runs a on the UI thread and waits for it.
        /// </summary>
        public static void Ui(Action a)
        {
            Main.Invoke(a);
        }

        public static T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        /// <summary>
        /// Lets the UI thread work for ms milliseconds.
        /// </summary>
        public static void Pump(int ms)
        {
            Thread.Sleep(ms);
            Ui(() => { });
        }

        /// <summary>
        /// Waits up to ms milliseconds for cond, checked on the UI thread.
        /// </summary>
        public static bool WaitFor(Func<bool> cond, int ms = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (Ui(cond)) return true;
                Thread.Sleep(100);
            }
            return false;
        }
    }

    /// <summary>
    /// Runs AppHost.Restore after every test, so no test sees what another left behind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class RestoreAppAttribute : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            AppHost.Restore();
        }
    }

    /// <summary>
    /// Tests that drive the running program share one instance and run one after another.
    /// </summary>
    [CollectionDefinition("App", DisableParallelization = true)]
    public class AppCollection
    {
    }
}
