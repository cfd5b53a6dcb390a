using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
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
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly List<string> mails = new List<string>();
        public string User, Password;
        public Pop3Peer Pop;

        public SmtpPeer()
        {
            listener.Start();
            new Thread(() => { try { while (true) using (var c = listener.AcceptTcpClient()) Serve(c); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public List<string> Mails { get { lock (mails) return mails.ToList(); } }

        static string B64(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

        void Serve(TcpClient c)
        {
            var r = new StreamReader(c.GetStream(), Encoding.ASCII);
            var w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
            bool authed = User == null;
            string step = null, user = null;
            StringBuilder data = null;
            w.WriteLine("220 peer");
            for (string line; (line = r.ReadLine()) != null;)
            {
                string cmd = line.ToUpperInvariant();
                if (data != null)
                {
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
            int at = mail.IndexOf("\n\n");
            string head = mail.Substring(0, at), body = mail.Substring(at + 2);
            var cs = Regex.Match(head, "charset=\"?([\\w-]+)");
            var enc = Encoding.GetEncoding(cs.Success ? cs.Groups[1].Value : "us-ascii");
            byte[] bytes;
            if (head.Contains("quoted-printable"))
            {
                body = body.Replace("=\n", "");
                bytes = Regex.Split(body, "(=[0-9A-F]{2})").SelectMany(p => p.Length == 3 && p[0] == '=' ? new[] { Convert.ToByte(p.Substring(1), 16) } : Encoding.ASCII.GetBytes(p)).ToArray();
            }
            else if (head.Contains("base64")) bytes = Convert.FromBase64String(body.Replace("\n", ""));
            else bytes = Encoding.ASCII.GetBytes(body);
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
            s.Pop3Number = pop != null ? pop.Port : 0;
        }

        [Fact]
        public void SendMail_SendsRowsWithAuthAfterPopLogin_AndRefusedPopIsReported()
        {
            var main = AppHost.Main;
            using (var pop = new Pop3Peer { User = "meter", Password = "secret" })
            using (var smtp = new SmtpPeer { User = "meter", Password = "secret", Pop = pop })
            {
                UseTransPeers(smtp, pop);
                CommonTools.Instance.sendMail("1,2026/01/02 03:04:05,1.234,DCV\r\n2,2026/01/02 03:04:06,1.235,DCV\r\n");
                Assert.Equal(1, pop.Logins);
                string mail = Assert.Single(smtp.Mails);
                Assert.Contains("charset=iso-2022-jp", mail);
                Assert.Matches("(?m)^To: .*to1@example.com.*to2@example.com", mail);
                Assert.Contains("Rows follow\n1,2026/01/02 03:04:05,1.234,DCV\n2,2026/01/02 03:04:06,1.235,DCV\n", SmtpPeer.Body(mail));

                // A refused POP login is reported and the server then refuses the mail.
                SettingData.Instance.TransMailPassword = "wrong";
                lock (AppHost.Messages) AppHost.Messages.Clear();
                AppHost.Answer = System.Windows.Forms.DialogResult.OK;
                CommonTools.Instance.sendMail("3,2026/01/02 03:04:07,1.236,DCV\r\n");
                Assert.Single(smtp.Mails);
                lock (AppHost.Messages) Assert.Contains(ResourceMng.Instance.resMgr.GetString("POPServerConnectionError"), AppHost.Messages);
            }
        }
    }
}
