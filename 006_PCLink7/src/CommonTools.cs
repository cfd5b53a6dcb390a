using System;

namespace PCLink7
{
    public class CommonTools
    {
        public const int CHANNEL_COUNT = SYS_DEF.CH_MAX;
        private static CommonTools _instance = null;
        public static CommonTools Instance { get { if (_instance == null) { _instance = new CommonTools(); } return _instance; } }
        public static bool compareArray(bool[] a, bool[] b) { throw new NotImplementedException(); }
        public string getStringTime(DateTime t) { throw new NotImplementedException(); }
        public void convertValueUnit(double value, string unit, out double outValue, out string outUnit) { throw new NotImplementedException(); }
        public void PopBeforeSMPTSendCom(string serverName, string userName, string password, int portNumber) { throw new NotImplementedException(); }
        public string getPrintFormat(string dmmModel) { throw new NotImplementedException(); }
        public int getStringCount(string text, string find) { throw new NotImplementedException(); }
        public string getExcelFormat(string value) { throw new NotImplementedException(); }
        public bool isSubChModel(int ch) { throw new NotImplementedException(); }
        public int getExponent(string unit) { throw new NotImplementedException(); }
        public string convertUnit(string unit) { throw new NotImplementedException(); }
        public int getDoubleDigit(double value) { throw new NotImplementedException(); }
        public void getValueRatio(double value, string fromUnit, string toUnit, out double ratio) { throw new NotImplementedException(); }
        public string makeMeasValueString(double value, int numDigit) { throw new NotImplementedException(); }
        public int getDigit(string value) { throw new NotImplementedException(); }
        public int getDecimalDigit(string value) { throw new NotImplementedException(); }
        public double convertOhmToTemp(double ohm) { throw new NotImplementedException(); }
        public double cnvertCToF(double celsius) { throw new NotImplementedException(); }
        public void changeStrPosition(ref string value, string find, int pos) { throw new NotImplementedException(); }
        public bool isNumeric(int value) { throw new NotImplementedException(); }
        public void sendMail(string text) { throw new NotImplementedException(); }
    }
}
