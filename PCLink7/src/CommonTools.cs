using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

using DMMCommonInfo;

namespace PCLink7
{
    /// <summary>
    /// The value, unit and text rules of the measuring path: unit conversions between the
    /// FUNC.ArrayWithPrefix spellings, the texts of rows, times and serial numbers, the digit rules
    /// of the accessories, and the Pt100 conversion.
    /// </summary>
    public class CommonTools
    {
        public const int CHANNEL_COUNT = SYS_DEF.CH_MAX;
        private static CommonTools _instance = null;
        public static CommonTools Instance { get { if (_instance == null) { _instance = new CommonTools(); } return _instance; } }

        // Pt100 (IEC 60751): R(t) = R0 (1 + A t + B t^2) from 0 degC, plus C (t - 100) t^3 below.
        private const double PT_R0 = 100.0;
        private const double PT_A = 3.9083e-3;
        private const double PT_B = -5.775e-7;
        private const double PT_C = -4.183e-12;

        /// <summary>
        /// True when the two arrays differ (MainForm refreshes the accessory titles then).
        /// </summary>
        public static bool compareArray(bool[] a, bool[] b)
        {
            if (a == null || b == null)
            {
                return a != b;
            }
            if (a.Length != b.Length)
            {
                return true;
            }
            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The time text of data rows, footers and alarm lines: "HH:mm:ss", with milliseconds
        /// ("HH:mm:ss.fff") at the fast interval, whose rows come five a second. With the date
        /// option on it is "yyyy/MM/dd,HH:mm:ss": two fields, as MainForm.openFile reads it back.
        /// </summary>
        public string getStringTime(DateTime t)
        {
            string time = t.ToString(SettingData.Instance.IntervalUnit == INTERVAL.FAST ? "HH:mm:ss.fff" : "HH:mm:ss",
                CultureInfo.InvariantCulture);
            if (SettingData.Instance.IsAddInfDate)
            {
                return t.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + "," + time;
            }
            return time;
        }

        /// <summary>
        /// Brings a value into the base unit of its unit, so that readings and limits in mV and V
        /// (kOM and MOM, uA, mA and A, nF and uF, kHz) compare: 250 mV gives 0.25 V. A unit outside
        /// FUNC.ArrayWithPrefix (a scaling unit) and a unit without a base (oC, dBm, %mA) stay as
        /// they are.
        /// </summary>
        public void convertValueUnit(double value, string unit, out double outValue, out string outUnit)
        {
            outValue = value;
            outUnit = unit;
            int index = indexOfUnit(unit);
            if (index < 0)
            {
                return;
            }
            int baseIndex = baseIndexOf(index);
            outValue = scale(value, FUNC.exponents[index] - FUNC.exponents[baseIndex]);
            outUnit = FUNC.ArrayWithPrefix[baseIndex];
        }

        /// <summary>
        /// POP before SMTP: logs in to the POP3 server (USER, PASS, QUIT) so that the SMTP server
        /// that follows accepts the mail. A failed connection or a refused login is shown as
        /// POPServerConnectionError; the callers send the SMTP mail afterwards all the same.
        /// </summary>
        public void PopBeforeSMPTSendCom(string serverName, string userName, string password, int portNumber)
        {
            bool bIsLogin = false;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.SendTimeout = 10000;
                    client.ReceiveTimeout = 10000;
                    client.Connect(serverName, portNumber);
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    StreamWriter writer = new StreamWriter(stream, Encoding.ASCII);
                    writer.NewLine = "\r\n";
                    writer.AutoFlush = true;
                    // Each POP3 reply starts with "+OK" on success and "-ERR" on failure.
                    if (isPopOk(reader.ReadLine()))
                    {
                        writer.WriteLine("USER " + userName);
                        if (isPopOk(reader.ReadLine()))
                        {
                            writer.WriteLine("PASS " + password);
                            bIsLogin = isPopOk(reader.ReadLine());
                        }
                    }
                    writer.WriteLine("QUIT");
                    reader.ReadLine();
                }
            }
            catch (Exception)
            {
                // A lost connection after a good login (at QUIT) keeps the login.
            }
            if (!bIsLogin)
            {
                MessageBox.Show(ResourceMng.Instance.resMgr.GetString("POPServerConnectionError"), "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static bool isPopOk(string reply)
        {
            return reply != null && reply.StartsWith("+OK");
        }

        /// <summary>
        /// The number format of a meter's serial number: five digits ("00001") for the PC700/710/
        /// 720M/7000 and PC773 cables; the PC20, the one model that differs, prints it as it is.
        /// </summary>
        public string getPrintFormat(string dmmModel)
        {
            return dmmModel == MODEL.PC20 ? "0" : "00000";
        }

        /// <summary>
        /// How often find occurs in text (without overlaps).
        /// </summary>
        public int getStringCount(string text, string find)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(find))
            {
                return 0;
            }
            int count = 0;
            for (int i = text.IndexOf(find, StringComparison.Ordinal); i >= 0;
                i = text.IndexOf(find, i + find.Length, StringComparison.Ordinal))
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// The number pattern of the "Excel" display: exponent notation with as many significant
        /// digits as the meter showed, "12.34" gives "0.000E+00" (1.234E+01). A text that is no
        /// number gives a pattern that writes the text itself ("OL" stays "OL"), no text gives "#"
        /// (nothing).
        /// </summary>
        public string getExcelFormat(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "#";
            }
            double number;
            if (!double.TryParse(value, out number))
            {
                string literal = null;
                foreach (char c in value)
                {
                    literal += "\\" + c;
                }
                return literal;
            }
            int allDigits = 0;
            int significant = 0;
            foreach (char c in value)
            {
                if (c == 'e' || c == 'E')
                {
                    break;
                }
                if (char.IsDigit(c))
                {
                    allDigits++;
                    if (c != '0' || significant > 0)
                    {
                        significant++;
                    }
                }
            }
            if (significant == 0)
            {
                significant = allDigits;
            }
            return significant <= 1 ? "0E+00" : "0." + new string('0', significant - 1) + "E+00";
        }

        /// <summary>
        /// True when the meter in this device slot has a sub display (PC700/710/720M/7000), whose
        /// rows carry a sub value and sub unit.
        /// </summary>
        public bool isSubChModel(int ch)
        {
            DeviceChInfo[] devices = SettingData.Instance.DeviceArray;
            return devices != null && ch >= 0 && ch < devices.Length && devices[ch].dmmModel == MODEL.PC7x0;
        }

        /// <summary>
        /// The power of ten of a FUNC.ArrayWithPrefix unit (FUNC.exponents: "mV" -3, "kOM" 3); 0 for
        /// any other unit.
        /// </summary>
        public int getExponent(string unit)
        {
            int index = indexOfUnit(unit);
            return index < 0 ? 0 : FUNC.exponents[index];
        }

        /// <summary>
        /// The base unit of a unit, as convertValueUnit gives it: "mV" gives "V", "MOM" gives "OM".
        /// </summary>
        public string convertUnit(string unit)
        {
            int index = indexOfUnit(unit);
            return index < 0 ? unit : FUNC.ArrayWithPrefix[baseIndexOf(index)];
        }

        /// <summary>
        /// The decimal order of a value, floor(log10(|value|)): 250 gives 2, 0.05 gives -2, 0 gives 0.
        /// </summary>
        public int getDoubleDigit(double value)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return 0;
            }
            return (int)Math.Floor(Math.Log10(Math.Abs(value)));
        }

        /// <summary>
        /// The factor that turns a value in fromUnit into one in toUnit: from "V" to "mV" gives 1000.
        /// </summary>
        public void getValueRatio(double value, string fromUnit, string toUnit, out double ratio)
        {
            ratio = scale(1.0, getExponent(fromUnit) - getExponent(toUnit));
        }

        /// <summary>
        /// The text of a computed reading with numDigit decimals, as the meter showed it.
        /// </summary>
        public string makeMeasValueString(double value, int numDigit)
        {
            return value.ToString("F" + Math.Max(0, numDigit).ToString());
        }

        /// <summary>
        /// The number of digits before the decimal point of a reading text ("0.1385" 1, "-123.45" 3,
        /// "OL" 0).
        /// </summary>
        public int getDigit(string value)
        {
            if (value == null)
            {
                return 0;
            }
            int count = 0;
            foreach (char c in value)
            {
                if (c == '.')
                {
                    break;
                }
                if (char.IsDigit(c))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// The number of digits after the decimal point ("0.1234" 4; 0 without a point).
        /// </summary>
        public int getDecimalDigit(string value)
        {
            if (value == null)
            {
                return 0;
            }
            int point = value.IndexOf('.');
            if (point < 0)
            {
                return 0;
            }
            int count = 0;
            for (int i = point + 1; i < value.Length; i++)
            {
                if (char.IsDigit(value[i]))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Pt100 resistance in ohms to degrees Celsius (IEC 60751), for the RTD accessory: 100 ohm
        /// gives 0, 138.51 ohm gives 100.
        /// </summary>
        public double convertOhmToTemp(double ohm)
        {
            double ratio = ohm / PT_R0;
            double temp = (-PT_A + Math.Sqrt(PT_A * PT_A - 4 * PT_B * (1 - ratio))) / (2 * PT_B);
            if (ratio < 1)
            {
                // Below 0 degC the C term counts: Newton steps from the quadratic solution.
                for (int i = 0; i < 10; i++)
                {
                    double f = 1 + PT_A * temp + PT_B * temp * temp + PT_C * (temp - 100) * temp * temp * temp - ratio;
                    double df = PT_A + 2 * PT_B * temp + PT_C * (4 * temp - 300) * temp * temp;
                    temp -= f / df;
                }
            }
            return temp;
        }

        public double cnvertCToF(double celsius)
        {
            return celsius * 9.0 / 5.0 + 32.0;
        }

        /// <summary>
        /// Moves find (the decimal point) so that pos digits stand before it: "123.45" with 2
        /// gives "12.345", "0.1234" with 3 gives "12.34". A sign stays in front and is not counted;
        /// leading zeros are dropped, keeping one before the point.
        /// </summary>
        public void changeStrPosition(ref string value, string find, int pos)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(find))
            {
                return;
            }
            string sign = "";
            string digits = value;
            if (digits[0] == '-' || digits[0] == '+')
            {
                sign = digits.Substring(0, 1);
                digits = digits.Substring(1);
            }
            digits = digits.Replace(find, "");
            if (pos <= 0)
            {
                digits = "0" + find + digits;
            }
            else if (pos >= digits.Length)
            {
                digits = digits.PadRight(pos, '0');
            }
            else
            {
                digits = digits.Insert(pos, find);
            }
            while (digits.Length > 1 && digits[0] == '0' && char.IsDigit(digits[1]))
            {
                digits = digits.Substring(1);
            }
            value = sign + digits;
        }

        /// <summary>
        /// True for a digit value (0 to 9), as MainForm.openFile gets it from a character minus '0'.
        /// </summary>
        public bool isNumeric(int value)
        {
            return value >= 0 && value <= 9;
        }

        /// <summary>
        /// Mails measured rows by the Trans settings, the way AlarmManage.SmptSend mails alarms:
        /// subject and body (TransMailText, then the rows) encoded in MailStringFormat, the SMTP
        /// port 25 when none is set, credentials with SMTP authentication, and a POP login first
        /// when POP before SMTP is on as well. Nothing is sent without a recipient and a sender;
        /// a failed send is shown as a warning.
        /// </summary>
        public void sendMail(string text)
        {
            SettingData setting = SettingData.Instance;
            bool isAnyValid = false;
            if (setting.TransMailAddresses != null)
            {
                foreach (string str in setting.TransMailAddresses)
                {
                    if (str != null && str.Length > 0)
                    {
                        isAnyValid = true;
                        break;
                    }
                }
            }
            if (!isAnyValid || setting.TransSendAddress == null || setting.TransSendAddress == "")
            {
                return;
            }

            string userName = setting.TransMailUserName ?? "";
            string password = setting.TransMailPassword ?? "";
            if (setting.BIsTransSmtpAuthentication && setting.BIsPopBeforeValid)
            {
                PopBeforeSMPTSendCom(setting.TransMailSendServer, userName, password, setting.Pop3Number == 0 ? 110 : setting.Pop3Number);
            }

            try
            {
                using (MailMessage mailObj = new MailMessage())
                using (SmtpClient client = new SmtpClient())
                {
                    mailObj.From = new MailAddress(setting.TransSendAddress);
                    foreach (string str in setting.TransMailAddresses)
                    {
                        if (str != null && str.Length > 0)
                        {
                            mailObj.To.Add(str);
                        }
                    }
                    mailObj.SubjectEncoding = Encoding.GetEncoding(setting.MailStringFormat);
                    mailObj.Subject = setting.TransSubject;
                    mailObj.BodyEncoding = Encoding.GetEncoding(setting.MailStringFormat);
                    mailObj.Body = setting.TransMailText + "\r\n" + text;

                    client.Host = setting.TransMailSendServer;
                    client.Port = setting.SmptNumber == 0 ? 25 : setting.SmptNumber;
                    if (setting.BIsTransSmtpAuthentication && (userName.Length > 0 || password.Length > 0))
                    {
                        client.Credentials = new NetworkCredential(userName, password);
                    }
                    client.Send(mailObj);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Index of a unit in FUNC.ArrayWithPrefix, -1 for any other text.
        /// </summary>
        private static int indexOfUnit(string unit)
        {
            return unit == null ? -1 : Array.IndexOf(FUNC.ArrayWithPrefix, unit);
        }

        /// <summary>
        /// The index of the base unit (FUNC.indexForCommonFunc) when that is a base itself: %mA maps
        /// to mA, which is not, so it keeps its own.
        /// </summary>
        private static int baseIndexOf(int index)
        {
            int baseIndex = FUNC.indexForCommonFunc[index];
            return FUNC.indexForCommonFunc[baseIndex] == baseIndex ? baseIndex : index;
        }

        /// <summary>
        /// value x 10^exponent, dividing for negative exponents so that 250 mV gives exactly 0.25.
        /// </summary>
        private static double scale(double value, int exponent)
        {
            return exponent >= 0 ? value * Math.Pow(10, exponent) : value / Math.Pow(10, -exponent);
        }
    }
}
