/*
 * Decodes one received PC20 frame of at least 14 bytes into display text, status flags, a decimal
 * exponent and two mode codes. analyzeData first packs the four two-byte digit pairs into single
 * codes and turns each into a character through convertNum. It then adds the decimal point and
 * sign, and reads mode and prefix bits from bytes 10 to 13. The class keeps no state, so calls are
 * independent.
 */
namespace DMMDataAnalysis
{
    using DMMCommonInfo;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// PC20 解析処理クラス
    /// </summary>
    public class PC20
    {
        /// <summary>
        /// Always returns 0. Results go out through the out parameters: status bit 1 means the
        /// overload pattern, bit 4 a minus sign and bit 2 bit 0 of byte 13. dwFunc1 and dwFunc2
        /// stay -1 when no branch sets them.
        /// </summary>
        public int analyzeData(byte[] readBuff, out int status, out string ansiData, out int exp, out long dwFunc1, out long dwFunc2)
        {
            int i;
            exp = 0;
            status = 0;
            ansiData = null;
            dwFunc1 = -1L;
            dwFunc2 = -1L;
            string tmpData = null;
            byte[] data = new byte[4];
            // Each digit code takes its high bits from the low 3 bits of the first byte and its
            // low nibble from the second. For example, 0x0D and 0x07 give (5<<4)|7 = 0x57. Bit 3
            // of the first byte is left out here because it carries the sign or the point.
            data[0] = (byte) (((readBuff[2] & 7) << 4) | (readBuff[3] & 15));
            data[1] = (byte) (((readBuff[4] & 7) << 4) | (readBuff[5] & 15));
            data[2] = (byte) (((readBuff[6] & 7) << 4) | (readBuff[7] & 15));
            data[3] = (byte) (((readBuff[8] & 7) << 4) | (readBuff[9] & 15));
            if ((data[1] == 0x7d) && (data[2] == 0x68))
            {
                tmpData = tmpData + DMM_STATUS.OverLoad;
                status |= 1;
            }
            else
            {
                for (i = 0; i < data.Length; i++)
                {
                    tmpData = tmpData + this.convertNum(data[i]);
                }
            }
            double value = 0.0;
            // The point and sign are inserted only when the digit text parses as a number, so text
            // from the overload pattern or other unparsable text is returned unchanged.
            if (double.TryParse(tmpData, out value))
            {
                // Only the first set point bit counts; for example, "1234" with bit 3 of byte 4
                // set becomes "1.234".
                if ((readBuff[4] & 8) != 0)
                {
                    tmpData = tmpData.Insert(1, ".");
                }
                else if ((readBuff[6] & 8) != 0)
                {
                    tmpData = tmpData.Insert(2, ".");
                }
                else if ((readBuff[8] & 8) != 0)
                {
                    tmpData = tmpData.Insert(3, ".");
                }
                if ((readBuff[2] & 8) != 0)
                {
                    tmpData = tmpData.Insert(0, "-");
                    status |= 4;
                }
            }
            // The first matching branch, checked in this order, picks dwFunc1 and exp, so byte 13
            // bit 2 wins over the byte 12/13 bit 3 checks.
            if ((readBuff[13] & 4) != 0)
            {
                if ((readBuff[10] & 1) != 0)
                {
                    dwFunc1 = 6L;
                }
                else
                {
                    dwFunc1 = 1L;
                }
                if ((readBuff[11] & 8) != 0)
                {
                    exp = -3;
                }
            }
            else if (((readBuff[13] & 8) != 0) || ((readBuff[12] & 8) != 0))
            {
                dwFunc1 = ((readBuff[13] & 8) != 0) ? ((long) 0x11) : ((long) 7);
                if ((readBuff[10] & 4) != 0)
                {
                    exp = -9;
                }
                else if ((readBuff[10] & 8) != 0)
                {
                    exp = -6;
                }
                else if ((readBuff[11] & 8) != 0)
                {
                    exp = -3;
                }
            }
            else if ((readBuff[12] & 4) != 0)
            {
                dwFunc1 = 2L;
                if ((readBuff[10] & 2) != 0)
                {
                    exp = 3;
                }
                else if ((readBuff[11] & 2) != 0)
                {
                    exp = 6;
                }
            }
            // Checked after the chain, so this bit overrides any dwFunc1 chosen above while
            // leaving exp as it was.
            if ((readBuff[11] & 1) != 0)
            {
                dwFunc1 = 5L;
            }
            // dwFunc2 is read only for dwFunc1 values 1 or 0x11, and byte 1 bit 2 takes precedence
            // over bit 3.
            if ((dwFunc1 == 1L) || (dwFunc1 == 0x11L))
            {
                if ((readBuff[1] & 4) != 0)
                {
                    dwFunc2 = 0L;
                }
                else if ((readBuff[1] & 8) != 0)
                {
                    dwFunc2 = 1L;
                }
            }
            if ((readBuff[13] & 1) != 0)
            {
                status |= 2;
            }
            ansiData = tmpData;
            return 0;
        }

        public string AnsiString(char asciiCode)
        {
            return char.ConvertFromUtf32(asciiCode);
        }

        /// <summary>
        /// Maps a packed digit code to its character using only the listed cases; any other code,
        /// including zero, gives a single space.
        /// </summary>
        public string convertNum(byte data)
        {
            string str = " ";
            byte code = data;
            switch (code)
            {
                case 5:
                    return "1";

                case 0x7d:
                    return "0";

                case 0x1f:
                    return "3";

                case 0x27:
                    return "4";

                case 0x3e:
                    return "5";

                case 0x15:
                    return "7";

                case 0x3f:
                    return "9";

                case 0x5b:
                    return "2";

                case 0x7e:
                    return "6";

                case 0x7f:
                    return "8";
            }
            return str;
        }
    }
}
