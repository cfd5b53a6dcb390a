using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// SMTP peer on 127.0.0.1 for the tests. It keeps every message it is given. With User set
    /// it offers AUTH LOGIN and PLAIN (Mono's SmtpClient picks LOGIN) and refuses MAIL without a
    /// good login; with Pop set it refuses MAIL until that POP3 peer has seen a good login.
    /// </summary>
    public sealed class SmtpPeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free port and Port reads it back, so several peers can run
        /// side by side.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<string> mails = new List<string>();
        public string User, Password;
        public Pop3Peer Pop;

        public SmtpPeer()
        {
            listener.Start();
            // Clients are served one at a time, each until QUIT or the end of its stream. Stop in
            // Dispose makes AcceptTcpClient throw, which ends this background thread quietly.
            new Thread(() => { try { while (true) using (var c = listener.AcceptTcpClient()) Serve(c); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// A copy taken under the lock, so tests can enumerate it while the accept thread adds
        /// mails.
        /// </summary>
        public List<string> Mails { get { lock (mails) return mails.ToList(); } }

        static string B64(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

        void Serve(TcpClient c)
        {
            var r = new StreamReader(c.GetStream(), Encoding.ASCII);
            // CRLF line ends and AutoFlush, so each reply reaches the client at once. The two-line
            // EHLO reply is written as one string with a CRLF inside.
            var w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            // Without a User no login is asked for, so MAIL is accepted at once.
            bool authed = User == null;
            string step = null, user = null;
            StringBuilder data = null;
            // The greeting has to come first, since the client waits for 220 before it sends EHLO.
            w.WriteLine("220 peer");
            // Order matters: DATA lines and the two AUTH LOGIN answers are raw text or base64, so
            // they are taken before any command match. MAIL gets 530 without a good login and 554
            // while Pop has seen no good login.
            for (string line; (line = r.ReadLine()) != null;)
            {
                // Only command matching is upper-cased; base64 is case-sensitive, so credentials
                // are read from the line as sent.
                string cmd = line.ToUpperInvariant();
                if (data != null)
                {
                    // ReadLine drops the CRLF, so the kept text has '\n' line ends; a lone "."
                    // ends the message.
                    if (line != ".") { data.Append(line).Append('\n'); continue; }
                    lock (mails) mails.Add(data.ToString());
                    data = null;
                    w.WriteLine("250 queued");
                }
                else if (step == "user") { user = B64(line); step = "pass"; w.WriteLine("334 UGFzc3dvcmQ6"); }
                else if (step == "pass") { step = null; authed = user == User && B64(line) == Password; w.WriteLine(authed ? "235 ok" : "535 bad login"); }
                else if (cmd.StartsWith("EHLO")) w.WriteLine(User == null ? "250 peer" : "250-peer\r\n250 AUTH LOGIN PLAIN");
                else if (cmd == "AUTH LOGIN") { step = "user"; w.WriteLine("334 VXNlcm5hbWU6"); }
                else if (cmd.StartsWith("AUTH PLAIN ")) { var p = B64(line.Substring(11)).Split('\0'); authed = p[1] == User && p[2] == Password; w.WriteLine(authed ? "235 ok" : "535 bad login"); }
                else if (cmd.StartsWith("MAIL")) w.WriteLine(!authed ? "530 login first" : Pop != null && Pop.Logins == 0 ? "554 POP first" : "250 ok");
                else if (cmd == "DATA") { data = new StringBuilder(); w.WriteLine("354 go on"); }
                else if (cmd == "QUIT") { w.WriteLine("221 bye"); return; }
                else w.WriteLine("250 ok");
            }
        }

        /// <summary>
        /// The text of a kept message: its body decoded by its transfer encoding and charset.
        /// </summary>
        public static string Body(string mail)
        {
            // The header ends at the first blank line. Substring throws
            // ArgumentOutOfRangeException if the message has none.
            int at = mail.IndexOf("\n\n");
            string head = mail.Substring(0, at), body = mail.Substring(at + 2);
            // The charset may be quoted or bare; with none, us-ascii is used. For example
            // charset=iso-2022-jp gives Encoding.GetEncoding("iso-2022-jp").
            var cs = Regex.Match(head, "charset=\"?([\\w-]+)");
            var enc = Encoding.GetEncoding(cs.Success ? cs.Groups[1].Value : "us-ascii");
            byte[] bytes;
            if (head.Contains("quoted-printable"))
            {
                // Soft line breaks ("=" at a line end) are removed first, so text broken across
                // lines joins up again.
                body = body.Replace("=\n", "");
                // The capture group makes Regex.Split keep the "=XX" pieces: "a=1Bb" splits to
                // "a", "=1B", "b", giving bytes 0x61, 0x1B, 0x62. Only upper-case hex digits are
                // taken as escapes.
                bytes = Regex.Split(body, "(=[0-9A-F]{2})").SelectMany(p => p.Length == 3 && p[0] == '=' ? new[] { Convert.ToByte(p.Substring(1), 16) } : Encoding.ASCII.GetBytes(p)).ToArray();
            }
            else if (head.Contains("base64")) bytes = Convert.FromBase64String(body.Replace("\n", ""));
            else bytes = Encoding.ASCII.GetBytes(body);
            // Lines in the decoded text end in '\n', so tests compare against '\n' only.
            return enc.GetString(bytes).Replace("\r\n", "\n");
        }

        public void Dispose() { listener.Stop(); }
    }

    /// <summary>
    /// POP3 peer on 127.0.0.1: answers USER and PASS, counting the good logins.
    /// </summary>
    public sealed class Pop3Peer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public string User, Password;
        /// <summary>
        /// Incremented on the accept thread with Interlocked; SmtpPeer and the tests read it from
        /// other threads.
        /// </summary>
        public int Logins;

        public Pop3Peer()
        {
            listener.Start();
            new Thread(() => { try { while (true) using (var c = listener.AcceptTcpClient()) Serve(c); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        void Serve(TcpClient c)
        {
            var r = new StreamReader(c.GetStream(), Encoding.ASCII);
            var w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            string user = null;
            w.WriteLine("+OK POP3 peer");
            for (string line; (line = r.ReadLine()) != null;)
            {
                // USER is remembered per connection. Only a PASS matching both User and Password
                // counts; a wrong PASS gets -ERR.
                if (line.StartsWith("USER ")) { user = line.Substring(5); w.WriteLine("+OK"); }
                else if (line.StartsWith("PASS ") && user == User && line.Substring(5) == Password) { Interlocked.Increment(ref Logins); w.WriteLine("+OK logged in"); }
                else if (line == "QUIT") { w.WriteLine("+OK bye"); return; }
                else w.WriteLine("-ERR");
            }
        }

        public void Dispose() { listener.Stop(); }
    }

    [Collection("App")]
    public class MailTests
    {
        /// <summary>
        /// Points the Trans settings at smtp (and pop when given), with authentication when the
        /// peer asks for a login.
        /// </summary>
        internal static void UseTransPeers(SmtpPeer smtp, Pop3Peer pop = null)
        {
            var s = SettingData.Instance;
            // Empty slots are left between the two addresses; the To header should hold only the
            // two filled ones.
            s.TransMailAddresses = new[] { "", "to1@example.com", "", "to2@example.com", "" };
            s.TransSendAddress = "pclink@example.com";
            s.TransSubject = "PCLink7 Measuring data";
            s.TransMailText = "Rows follow";
            s.TransMailSendServer = "127.0.0.1";
            s.SmptNumber = smtp.Port;
            s.BIsTransSmtpAuthentication = smtp.User != null;
            s.TransMailUserName = smtp.User ?? "";
            s.TransMailPassword = smtp.Password ?? "";
            s.BIsPopBeforeValid = pop != null;
            // 0 when POP before SMTP is off.
            s.Pop3Number = pop != null ? pop.Port : 0;
        }

        /// <summary>
        /// The same serial goes into the meter file and into the device slot, so getHandle finds
        /// the meter.
        /// </summary>
        internal const long Serial = 10701;
        // 1.000 V, 5.000 V and 0.500 V DC from a PC773
        internal const string OneVolt = "live 00 31 31 30 30 30 3B 30 30 38 0D 0A\n";
        internal const string FiveVolt = "live 00 31 35 30 30 30 3B 30 30 38 0D 0A\n";
        internal const string HalfVolt = "live 00 31 30 35 30 30 3B 30 30 38 0D 0A\n";

        /// <summary>
        /// Ends a run left by another test, plugs one PC773 on CH1 serving frames, applies
        /// settings (on the UI thread) and presses the graph's Start.
        /// </summary>
        internal static void Start(string frames, Action settings)
        {
            // The reply given to any message box raised while the previous run is ended and
            // deleted.
            AppHost.Answer = DialogResult.OK;
            AppHost.Ui(() =>
            {
                int state = MeasureState.Instance.State;
                // Only a run that is measuring or waiting on a schedule is ended; delete then
                // drops its data.
                if (state == MeasureState.STATE.MEASURING || state == MeasureState.STATE.SCHEDULE_WAIT)
                {
                    MeasureOperate.Instance.end();
                }
                MeasureOperate.Instance.delete();
                SettingData.Instance.clearDeviceInfo();
                SettingData.Instance.DeviceArray[0].serialNumber = Serial;
                SettingData.Instance.DeviceArray[0].chNumber = 0;
                SettingData.Instance.DeviceArray[0].dmmModel = MODEL.PC773;
                SettingData.Instance.DeviceArray[0].bIsValid = true;
                SettingData.Instance.IntervalUnit = 0;
                // plain readings: no scaling, relative, accessory or schedule left by other tests
                SettingData.Instance.ScalingValids[0] = SettingData.Instance.RelativeValids[0] = SettingData.Instance.BIsAccessoryValids[0] = false;
                SettingData.Instance.BIsScheduleValid = false;
                settings();
                // The meter file is written last, so the meter is detected with the settings
                // already in place.
                File.WriteAllText(AppHost.MeterFile, "meter 0773 " + Serial + "\n" + frames);
            });
            // getHandle gives -1 until the program holds the meter.
            Assert.True(AppHost.WaitFor(() => DeviceInfoMng.Instance.getHandle(Serial) != (IntPtr)(-1)));
            AppHost.Ui(() =>
            {
                // Closes the detection window, if one opened, before Start is pressed.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Name == "DetectedDeviceForm" && f.Visible).ToList())
                {
                    f.Close();
                }
                FormsInfo.Instance.MainForm.updateMeasGui();
                FormsInfo.Instance.GraphForm.toolStripButtonStart.PerformClick();
            });
            Assert.True(AppHost.WaitFor(() => MeasureState.Instance.State == MeasureState.STATE.MEASURING));
        }

        /// <summary>
        /// Serves frames from now on (the stand-in reads the meter file again when it changes).
        /// </summary>
        internal static void Serve(string frames)
        {
            File.WriteAllText(AppHost.MeterFile, "meter 0773 " + Serial + "\n" + frames);
        }

        internal static void End()
        {
            AppHost.Ui(() => FormsInfo.Instance.GraphForm.toolStripButtonEnd.PerformClick());
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name throws NullReferenceException,
        /// because GetField returns null.
        /// </summary>
        internal static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// The numbered rows (IsAddInfDataNum) in the bodies of the mails.
        /// </summary>
        static List<int> Rows(IEnumerable<string> mails)
        {
            // A row is a line starting with digits and a comma, and the number before the comma is
            // its row number: "12,2026/...,1.0" gives 12. The mail text line is skipped.
            return mails.SelectMany(m => SmtpPeer.Body(m).Split('\n')).Where(l => Regex.IsMatch(l, "^\\d+,"))
                .Select(l => int.Parse(l.Split(',')[0])).ToList();
        }

        [Fact]
        public void Measuring_MailsItsRowsAtTheInterval_AndTheRestAtEnd_EachRowOnce()
        {
            using (var smtp = new SmtpPeer())
            {
                Start(OneVolt, () =>
                {
                    UseTransPeers(smtp);
                    SettingData.Instance.BIsTransMailValid = true;
                    SettingData.Instance.TransMailUnit = 0;
                    SettingData.Instance.TransMailInterval = 1;
                    SettingData.Instance.IsAddInfDataNum = true;
                    // Small temp files, so that the rows of one mail come from several files.
                    SettingData.Instance.MaxDataLinesNum = 4;
                });
                // The minute of the interval is shortened to a second.
                AppHost.Ui(() => ((System.Threading.Timer)Field(Field(AppHost.Main, "sendMailer"), "timer")).Change(1000, 1000));
                // Three mails show the interval send repeating; the wait is up to 30000 ms.
                Assert.True(AppHost.WaitFor(() => smtp.Mails.Count >= 3, 30000));
                End();
                int sent = smtp.Mails.Count;
                // Read after End, so the rows sent by the end mail are counted too.
                long total = AppHost.Ui(() => MeasureData.Instance.TotalDataNum);
                Assert.True(AppHost.WaitFor(() => Rows(smtp.Mails).Count >= total));
                // Exactly 1..total in order: no row is lost or repeated across mails or temp file
                // bounds.
                Assert.Equal(Enumerable.Range(1, (int)total), Rows(smtp.Mails));
                Assert.All(smtp.Mails, m => Assert.Contains("Subject: PCLink7 Measuring data", m));
                Assert.Contains("Rows follow\n1,", SmtpPeer.Body(smtp.Mails[0]));
            }
        }

        [Fact]
        public void ByHand_SendButtonMailsTheRowsSoFar_ThroughSmtpAuthAndPopBeforeSmtp_AndEndTheRest()
        {
            using (var pop = new Pop3Peer { User = "meter", Password = "secret" })
            using (var smtp = new SmtpPeer { User = "meter", Password = "secret", Pop = pop })
            {
                Start(OneVolt, () =>
                {
                    UseTransPeers(smtp, pop);
                    SettingData.Instance.BIsTransMailValid = true;
                    // 2 is the by-hand mode, the value the radioButtonManual choice stores.
                    SettingData.Instance.TransMailUnit = 2;
                    SettingData.Instance.IsAddInfDataNum = true;
                    // Shows or hides buttonMail for the new mode.
                    FormsInfo.Instance.MainForm.mailButtonUpdate();
                });
                Button send = AppHost.Ui(() => AppHost.Find<Button>(AppHost.Main, "buttonMail"));
                Assert.True(AppHost.Ui(() => send.Visible));
                Assert.True(AppHost.WaitFor(() => MeasureData.Instance.TotalDataNum >= 3));
                // A second with rows and no click must send nothing.
                AppHost.Pump(1000);
                Assert.Empty(smtp.Mails);
                AppHost.Ui(() => send.PerformClick());
                Assert.True(AppHost.WaitFor(() => smtp.Mails.Count == 1));
                Assert.True(Rows(smtp.Mails).Count >= 3);
                End();
                long total = AppHost.Ui(() => MeasureData.Instance.TotalDataNum);
                // End mails the rows after the click as a second mail.
                Assert.True(AppHost.WaitFor(() => smtp.Mails.Count == 2));
                Assert.Equal(Enumerable.Range(1, (int)total), Rows(smtp.Mails));
                // Each send makes its own POP login.
                Assert.Equal(2, pop.Logins);
            }
        }

        [Fact]
        public void MeasMailForm_RefusesMailOnWithoutAddressSenderOrServer_ThenStoresIt()
        {
            var main = AppHost.Main;
            AppHost.Answer = DialogResult.OK;
            End();
            AppHost.Ui(() =>
            {
                SettingData.Instance.BIsTransMailValid = false;
                SettingData.Instance.TransMailAddresses = new string[5];
                SettingData.Instance.TransSendAddress = SettingData.Instance.TransMailSendServer = null;
            });
            // BeginInvoke, because the menu opens a modal form and a synchronous call would not
            // return until it closed.
            main.BeginInvoke((Action)(() => ((ToolStripMenuItem)Field(main, "EmailToolStripMenuItem")).PerformClick()));
            MeasMailForm form = null;
            Assert.True(AppHost.WaitFor(() => (form = Application.OpenForms.OfType<MeasMailForm>().FirstOrDefault(f => f.Visible)) != null));
            AppHost.Ui(() =>
            {
                AppHost.Find<CheckBox>(form, "checkBoxValid").Checked = true;
                AppHost.Find<RadioButton>(form, "radioButtonManual").Checked = true;
            });
            // The form checks address, sender and server in this order. Each press of OK shows one
            // message for the first unset field, which is then filled.
            string[] missing = { "MailAddress", "SendAddress", "SendMailServer" };
            // textBoxAddress5 is stored as TransMailAddresses[4].
            string[] box = { "textBoxAddress5", "textBoxSend", "textBoxServer" };
            string[] text = { "data@example.com", "pclink@example.com", "127.0.0.1" };
            for (int i = 0; i < missing.Length; i++)
            {
                lock (AppHost.Messages) AppHost.Messages.Clear();
                AppHost.Ui(() => AppHost.Find<Button>(form, "buttonOk").PerformClick());
                lock (AppHost.Messages) Assert.Equal(ResourceMng.Instance.resMgr.GetString(missing[i]) + ResourceMng.Instance.resMgr.GetString("IsntSet"), AppHost.Messages.Single());
                Assert.True(AppHost.Ui(() => form.Visible));
                AppHost.Ui(() => AppHost.Find<TextBox>(form, box[i]).Text = text[i]);
            }
            AppHost.Ui(() => AppHost.Find<Button>(form, "buttonOk").PerformClick());
            Assert.True(AppHost.WaitFor(() => !form.Visible));
            var s = SettingData.Instance;
            Assert.Equal((true, "data@example.com", "pclink@example.com", "127.0.0.1", 2), (s.BIsTransMailValid, s.TransMailAddresses[4], s.TransSendAddress, s.TransMailSendServer, s.TransMailUnit));
            Assert.True(AppHost.Ui(() => AppHost.Find<Button>(main, "buttonMail").Visible));
        }

        [Fact]
        public void SendDataMail_ReadsExactlyTheRowsAskedFor_AcrossTempFiles()
        {
            string text = AppHost.Ui(() =>
            {
                MeasureOperate.Instance.delete();
                TempFile.Instance.delete();
                // Three lines per temp file, so the 8 rows lie in files of 3, 3 and 2.
                SettingData.Instance.MaxDataLinesNum = 3;
                try
                {
                    for (int i = 1; i <= 8; i++)
                    {
                        TempFile.Instance.write(i + ",row\r\n");
                    }
                    var mailer = new SendDataMail(1);
                    // Binds the private readDataList as the read callback; each read appends to
                    // readStr.
                    var read = (readFileCallBack)Delegate.CreateDelegate(typeof(readFileCallBack), mailer, "readDataList");
                    // rows 2 to 5: the end of the first file and the start of the second
                    TempFile.Instance.readFileCaller(read, 2, 4);
                    // rows 6 to 9 of 8: the rows there are, through the last file
                    TempFile.Instance.readFileCaller(read, 6, 4);
                    return (string)Field(mailer, "readStr");
                }
                finally
                {
                    TempFile.Instance.delete();
                    // Puts the limit back to 65000 for the other tests.
                    SettingData.Instance.MaxDataLinesNum = 65000;
                }
            });
            // The second read asks for 4 rows from row 6 but gets the 3 that exist.
            Assert.Equal("2,row\r\n3,row\r\n4,row\r\n5,row\r\n6,row\r\n7,row\r\n8,row\r\n", text);
        }

        [Fact]
        public void SendMail_SendsRowsWithAuthAfterPopLogin_AndRefusedPopIsReported()
        {
            var main = AppHost.Main;
            using (var pop = new Pop3Peer { User = "meter", Password = "secret" })
            using (var smtp = new SmtpPeer { User = "meter", Password = "secret", Pop = pop })
            {
                UseTransPeers(smtp, pop);
                // Rows are given with CRLF; Body turns them into '\n'.
                CommonTools.Instance.sendMail("1,2026/01/02 03:04:05,1.234,DCV\r\n2,2026/01/02 03:04:06,1.235,DCV\r\n");
                Assert.Equal(1, pop.Logins);
                string mail = Assert.Single(smtp.Mails);
                Assert.Contains("charset=iso-2022-jp", mail);
                Assert.Matches("(?m)^To: .*to1@example.com.*to2@example.com", mail);
                Assert.Contains("Rows follow\n1,2026/01/02 03:04:05,1.234,DCV\n2,2026/01/02 03:04:06,1.235,DCV\n", SmtpPeer.Body(mail));

                // A refused POP login is reported and the server then refuses the mail.
                SettingData.Instance.TransMailPassword = "wrong";
                // UseTransPeers gave POP and SMTP the same password, so "wrong" fails both logins.
                // Logins stays 1 and no second mail is kept.
                lock (AppHost.Messages) AppHost.Messages.Clear();
                AppHost.Answer = DialogResult.OK;
                CommonTools.Instance.sendMail("3,2026/01/02 03:04:07,1.236,DCV\r\n");
                Assert.Single(smtp.Mails);
                lock (AppHost.Messages) Assert.Contains(ResourceMng.Instance.resMgr.GetString("POPServerConnectionError"), AppHost.Messages);
            }
        }
    }
}
