using System;
using System.Globalization;
using System.Linq;
using DMMCommonInfo;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// The value, unit and text rules of CommonTools and UnitFunction, called directly. In the App
    /// collection because the time text reads SettingData.Instance, which the program's tests share.
    /// </summary>
    [Collection("App")]
    public class CommonToolsTests
    {
        static CommonTools T => CommonTools.Instance;

        static (double, string) Base(double v, string unit)
        {
            T.convertValueUnit(v, unit, out double outV, out string outUnit);
            return (outV, outUnit);
        }

        [Fact]
        public void UnitsAndPrefixes_ConvertToTheBaseUnitAndBack()
        {
            Assert.Equal((0.25, "V"), Base(250, "mV"));
            // The code spells ohms "OM": 1.5 kOM is 1500 OM.
            Assert.Equal((1500.0, "OM"), Base(1.5, "kOM"));
            Assert.Equal((2200000.0, "OM"), Base(2.2, "MOM"));
            Assert.Equal((0.000012, "A"), Base(12, "uA"));
            Assert.Equal((0.034, "A"), Base(34, "mA"));
            Assert.Equal((4.7e-9, "F"), Base(4.7, "nF"));
            Assert.Equal((4.7e-6, "F"), Base(4.7, "uF"));
            // units without a base (a scaling unit, %mA, oC) stay as they are
            Assert.Equal((5.0, "ppm"), Base(5, "ppm"));
            Assert.Equal((5.0, "%mA"), Base(5, "%mA"));
            Assert.Equal((5.0, "oC"), Base(5, "oC"));

            Assert.Equal(new[] { "V", "OM", "A", "F", "ppm" },
                new[] { "mV", "MOM", "uA", "nF", "ppm" }.Select(T.convertUnit));
            // These are the prefix exponents: m is -3, M is 6, and a unit without a prefix gives
            // 0.
            Assert.Equal((-3, 6, 0), (T.getExponent("mV"), T.getExponent("MOM"), T.getExponent("ppm")));
            // From V to mV the ratio is 1000, since 1 V = 1000 mV; from uA to mA it is 0.001.
            T.getValueRatio(0, "V", "mV", out double ratio);
            Assert.Equal(1000, ratio);
            T.getValueRatio(0, "uA", "mA", out ratio);
            Assert.Equal(0.001, ratio, 12);
            // The exponent of the leading digit: 250 gives 2, -0.05 gives -2, and 0 gives 0.
            Assert.Equal((2, -2, 0), (T.getDoubleDigit(250), T.getDoubleDigit(-0.05), T.getDoubleDigit(0)));
        }

        static string Unit(int func1, int exponent)
        {
            var u = UnitFunction.Instance;
            return u.getPrefixSymbol(u.TanslateToUnit((nFunc)func1, exponent)) + u.GetFuncSymbol(func1);
        }

        [Fact]
        public void UnitText_FromFunctionCodeAndExponent_IsAnArrayWithPrefixSpelling()
        {
            // as the PC773 decoder reports a kOhm and a mA reading
            var dec = new DMMDataAnalysis.PC773();
            dec.analyzeData(new byte[] { 0, 0x32, 0x35, 0x36, 0x37, 0x38, 0x33, 0x30, 0x30, 0x30, 0x0D, 0x0A }, out _, out _, out int exp, out long f1, out _);
            Assert.Equal("kOM", Unit((int)f1, exp));
            dec.analyzeData(new byte[] { 0, 0x30, 0x31, 0x32, 0x33, 0x34, 0x3F, 0x34, 0x30, 0x38, 0x0D, 0x0A }, out _, out _, out exp, out f1, out _);
            Assert.Equal("mA", Unit((int)f1, exp));

            // An unknown function code gives an empty unit.
            Assert.Equal(new[] { "mV", "V", "MOM", "uA", "A", "nF", "uF", "kHz", "kVA", "oC", "BUZ", "krpm", "" },
                new[] { Unit(FUNC1.V, -3), Unit(FUNC1.V, 0), Unit(FUNC1.OM, 6), Unit(FUNC1.A, -6), Unit(FUNC1.A, 0),
                        Unit(FUNC1.F, -9), Unit(FUNC1.F, -6), Unit(FUNC1.Hz, 3), Unit(FUNC1.VA, 3), Unit(FUNC1.oC, 0),
                        Unit(FUNC1.BUZ, 3), Unit(FUNC1.krpm, 0), Unit(-1, 0) });
            // AlarmManage.satisfyEvent passes the exponent to getPrefixSymbol directly
            Assert.Equal("m", UnitFunction.Instance.getPrefixSymbol(-3));
            // An unknown main function gives null, not an empty string.
            Assert.Equal(("DC", "AC", "T1-T2", null), (UnitFunction.Instance.getMainFuncString(FUNC2.DC),
                UnitFunction.Instance.getMainFuncString(FUNC2.AC), UnitFunction.Instance.getMainFuncString(FUNC2.T1_T2),
                UnitFunction.Instance.getMainFuncString(-1)));
        }

        static string Excel(string text)
        {
            // A failed parse leaves v at 0; only the format made from the text decides what "OL"
            // and null give.
            double.TryParse(text, out double v);
            return v.ToString(T.getExcelFormat(text));
        }

        [Fact]
        public void NumberPatterns_ExcelKeepsTheMetersDigits_DmmDigitRules()
        {
            // The mantissa keeps the meter's digits: "12.34" has four and gives 1.234E+01, while
            // "5" has one and gives 5E+00.
            Assert.Equal(new[] { "1.234E+01", "-1.2345E-01", "1.500E+03", "0.000E+00", "5E+00", "OL", "" },
                new[] { "12.34", "-0.12345", "1500", "0.000", "5", "OL", null }.Select(Excel));

            Assert.Equal(("0.250", "-12", "12.3"), (T.makeMeasValueString(0.25, 3), T.makeMeasValueString(-12.4, 0), T.makeMeasValueString(12.34, 1)));
            // Digits before the point: "0.1385" has 1, "-123.45" has 3, and "OL" has 0.
            Assert.Equal((1, 3, 0), (T.getDigit("0.1385"), T.getDigit("-123.45"), T.getDigit("OL")));
            Assert.Equal((4, 0), (T.getDecimalDigit("0.1234"), T.getDecimalDigit("123")));
            Assert.Equal("00001", 1L.ToString(T.getPrintFormat(MODEL.PC773)));
            string[] moved = { "123.45", "-123.45", "0.1234", "1.2" };
            int[] places = { 2, 1, 3, 3 };
            // The point is put after that many digits, the sign not counted, padding with zeros:
            // "0.1234" with 3 gives "012.34", shown as "12.34", and "1.2" with 3 gives "120".
            for (int i = 0; i < moved.Length; i++) T.changeStrPosition(ref moved[i], ".", places[i]);
            Assert.Equal(new[] { "12.345", "-1.2345", "12.34", "120" }, moved);
        }

        [Fact]
        public void Pt100OhmsToCelsius_AndCelsiusToFahrenheit()
        {
            // A Pt100 has 100 ohms at 0 °C and 138.5055 ohms at 100 °C.
            Assert.Equal(0, T.convertOhmToTemp(100), 6);
            Assert.Equal(100, T.convertOhmToTemp(138.5055), 2);
            Assert.Equal(-50, T.convertOhmToTemp(80.3063), 2);
            Assert.Equal(-200, T.convertOhmToTemp(18.5201), 2);
            Assert.Equal((212.0, -40.0), (T.cnvertCToF(100), T.cnvertCToF(-40)));
        }

        /// <summary>
        /// MainForm.openFile's rule for a footer line: the time is one field, or two rejoined with a
        /// comma when the file says Date:1.
        /// </summary>
        static string ReadTime(string line, bool withDate)
        {
            string[] f = line.Split(',');
            // The date part contains a comma, so with a date the time is split over two fields.
            return withDate ? f[1] + "," + f[2] : f[1];
        }

        [Fact]
        public void RowTimeText_IsReadBackByTheFileReadersRule()
        {
            var s = SettingData.Instance;
            // Kept and brought back in finally, because the program's tests share these settings.
            var keep = (s.IsAddInfDate, s.IntervalUnit);
            var t = new DateTime(2024, 3, 5, 14, 7, 9, 250);
            try
            {
                s.IsAddInfDate = true; s.IntervalUnit = INTERVAL.SEC;
                string text = ReadTime("Max:CH:1," + T.getStringTime(t) + ",1.234,DCV", true);
                // With the SEC interval the text carries no milliseconds, so the 250 ms are lost.
                Assert.Equal(t.AddMilliseconds(-250), DateTime.ParseExact(text, "yyyy/MM/dd,HH:mm:ss", CultureInfo.InvariantCulture));

                s.IsAddInfDate = false; s.IntervalUnit = INTERVAL.FAST;
                text = ReadTime("Max:CH:1," + T.getStringTime(t) + ",1.234,DCV", false);
                // With the FAST interval the milliseconds are kept.
                Assert.Equal("14:07:09.250", text);
            }
            finally
            {
                (s.IsAddInfDate, s.IntervalUnit) = keep;
            }
        }
    }
}
