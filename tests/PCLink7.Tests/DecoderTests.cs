extern alias pc700;
extern alias pc7000;
using System;
using System.Globalization;
using System.Linq;
using DMMCommonInfo;
using Xunit;

namespace PCLink7.Tests
{
    /// <summary>
    /// Decoders fed raw frames with no device. The two extern aliases let both assemblies'
    /// DMMDataAnalysis types, each with its own PC7x0 decoder and WINERR, be named in one file.
    /// </summary>
    public class DecoderTests
    {
        /// <summary>
        /// Takes two-digit hex bytes separated by single spaces. A double, leading or trailing
        /// space gives an empty token, and Convert.ToByte then throws, so frames must be typed
        /// exactly.
        /// </summary>
        static byte[] Hex(string s) => s.Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray();

        [Fact]
        public void PC773_DcVolt_OhmAndMinusMilliAmp()
        {
            var dec = new DMMDataAnalysis.PC773();
            // The reading is text × 10^exp. Here "12.345" × 10^0 is 12.345 V, and status 0 means
            // no flags.
            Assert.Equal(0, dec.analyzeData(Hex("00 31 32 33 34 35 3B 30 31 38 0D 0A"), out int st, out string text, out int exp, out long f1, out long f2));
            Assert.Equal(("12.345", 0, 0, (long)FUNC1.V, (long)FUNC2.DC), (text, exp, st, f1, f2));

            dec.analyzeData(Hex("00 32 35 36 37 38 33 30 30 30 0D 0A"), out st, out text, out exp, out f1, out f2);
            // "5.678" × 10^3 is 5678 ohm. f2 is -1 because this function has no second code. The
            // return value is left unchecked here.
            Assert.Equal(("5.678", 3, (long)FUNC1.OM, -1L), (text, exp, f1, f2));

            dec.analyzeData(Hex("00 30 31 32 33 34 3F 34 30 38 0D 0A"), out st, out text, out exp, out f1, out f2);
            // "-1.234" × 10^-3 is -0.001234 A. The minus shows both in the text and as
            // DMM_STATUS.SIGN.
            Assert.Equal(("-1.234", -3, DMM_STATUS.SIGN, (long)FUNC1.A), (text, exp, st, f1));
        }

        [Fact]
        public void PC773_NonDigitByte_GivesNoValue()
        {
            // A frame with a non-digit byte still returns 0. Only a null text and -1 in both
            // function codes tell that no value was decoded.
            Assert.Equal(0, new DMMDataAnalysis.PC773().analyzeData(Hex("00 31 31 3A 33 34 3B 30 30 38 0D 0A"), out int st, out string text, out int exp, out long f1, out long f2));
            Assert.Null(text);
            Assert.Equal((-1L, -1L), (f1, f2));
        }

        [Fact]
        public void PC700_DcVoltAndMinusMilliAmp()
        {
            var dec = new pc700::DMMDataAnalysis.PC700();
            int ret = dec.analyzeData(Hex("00 00 20 00 A0 DB E9 E4 00 00 00 00 00 00 00 00 20 00 00 00 00 00 82 00 00 00 00"),
                out bool neg, out int st, out string text, out int exp, out long func, out bool subNeg, out string sub, out int subExp, out long subFunc, out int unit, out int subUnit);
            // Unit comes back apart from the exponent. "1.234" × 10^1 is 12.34.
            Assert.Equal((0, "1.234", 1, 0x6L, 0), (ret, text, exp, func, unit));

            dec.analyzeData(Hex("00 00 20 80 A0 DB E9 E4 00 00 00 00 00 00 00 00 50 00 00 00 00 00 82 00 00 00 00"),
                out neg, out st, out text, out exp, out func, out subNeg, out sub, out subExp, out subFunc, out unit, out subUnit);
            // The sign is reported twice: in the neg flag and as a minus in the text.
            Assert.Equal((true, "-1.234", -2, 0x202L, -3), (neg, text, exp, func, unit));
        }

        [Fact]
        public void PC700_ForeignModelByte_Returns258()
        {
            // This frame differs from the first PC700 frame in one byte only. The PC700 decoder
            // refuses it with WAIT_TIMEOUT instead of decoding it.
            int ret = new pc700::DMMDataAnalysis.PC700().analyzeData(Hex("00 00 20 00 A0 DB E9 E4 00 00 00 00 00 00 00 00 20 00 00 00 00 00 86 00 00 00 00"),
                out bool neg, out int st, out string text, out int exp, out long func, out bool subNeg, out string sub, out int subExp, out long subFunc, out int unit, out int subUnit);
            Assert.Equal(pc700::DMMDataAnalysis.WINERR.WAIT_TIMEOUT, ret);
        }

        [Fact]
        public void PC7000_DcVoltAndKiloOhm()
        {
            var dec = new pc7000::DMMDataAnalysis.PC7000();
            int ret = dec.analyzeData(Hex("00 00 10 00 A0 DA F9 E4 7C 00 7F 00 00 00 00 00 00 00 00 00 00 00 86 00 00 00 00"),
                out bool neg, out int st, out string text, out int exp, out long func, out bool subNeg, out string sub, out int subExp, out long subFunc, out int unit, out int subUnit);
            // "1.23456" × 10^1 is 12.3456, with the same function code 0x6 as the PC700 volt
            // reading.
            Assert.Equal((0, "1.23456", 1, 0x6L, 0), (ret, text, exp, func, unit));

            dec.analyzeData(Hex("00 00 00 00 7C 7F A8 FE FC 00 BE 00 00 00 00 00 00 50 00 00 00 00 86 00 00 00 00"),
                out neg, out st, out text, out exp, out func, out subNeg, out sub, out subExp, out subFunc, out unit, out subUnit);
            Assert.Equal(("5.67890", 3, 0x80L, 3), (text, exp, func, unit));
        }

        [Fact]
        public void PC7000_T1Temperature_IsT1_WithoutItsUnitLetterInTheText()
        {
            new pc7000::DMMDataAnalysis.PC7000().analyzeData(Hex("00 00 00 08 BE DA F9 E4 7C 00 1E 00 00 00 00 00 00 00 00 00 00 00 86 00 00 00 00"),
                out bool neg, out int st, out string text, out int exp, out long func, out bool subNeg, out string sub, out int subExp, out long subFunc, out int unit, out int subUnit);
            // The T1 flag 0x8000 is ORed into the function code. The text carries digits only,
            // with no unit letter.
            Assert.Equal(("0.2345", 0x8000L | 32), (text, func));
        }

        [Fact]
        public void PC7000_ForeignModelByte_Returns258()
        {
            int ret = new pc7000::DMMDataAnalysis.PC7000().analyzeData(Hex("00 00 10 00 A0 DA F9 E4 7C 00 7F 00 00 00 00 00 00 00 00 00 00 00 82 00 00 00 00"),
                out bool neg, out int st, out string text, out int exp, out long func, out bool subNeg, out string sub, out int subExp, out long subFunc, out int unit, out int subUnit);
            // The mirror case: the byte the PC700 accepts is refused by the PC7000 decoder.
            Assert.Equal(pc7000::DMMDataAnalysis.WINERR.WAIT_TIMEOUT, ret);
        }

        [Fact]
        public void PC20_DcVoltAndMinusMilliAmp()
        {
            var dec = new DMMDataAnalysis.PC20();
            Assert.Equal(0, dec.analyzeData(Hex("00 04 00 05 05 0B 09 0F 02 07 00 00 00 04 00"), out int st, out string text, out int exp, out long f1, out long f2));
            Assert.Equal(("12.34", 0, 0, 1L, 0L), (text, exp, st, f1, f2));

            dec.analyzeData(Hex("00 04 08 05 05 0B 09 0F 02 07 00 08 00 08 00"), out st, out text, out exp, out f1, out f2);
            // Function 17 is the code the DeviceTests getters also report for their minus-milliamp
            // readings.
            Assert.Equal(("-12.34", -3, DMM_STATUS.SIGN, 17L), (text, exp, st, f1));
        }

        [Fact]
        public void PC20_Overload_GivesOL()
        {
            new DMMDataAnalysis.PC20().analyzeData(Hex("00 00 07 0D 07 0D 06 08 00 00 02 00 04 00 00"), out int st, out string text, out int exp, out long f1, out long f2);
            // An overload gives the text "OL" with OL status, while exponent and function are
            // still filled.
            Assert.Equal(("OL", DMM_STATUS.OL, 3, 2L), (text, st, exp, f1));
        }
    }
}
