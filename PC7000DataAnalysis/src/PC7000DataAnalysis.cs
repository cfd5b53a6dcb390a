/*
 * Decodes a raw display frame from a PC7000 meter into the strings, signs, function codes and
 * decimal exponents of its main and sub readings. analyzeData first copies the frame into a
 * compact segment array and checks the model byte. It then packs scattered annunciator bits into
 * the function words and turns each seven-segment digit code into a character through
 * Lcd7000CodeToASCII. Next it builds and cleans up the reading strings and works out the exponents
 * from decimal-point and prefix bits. AnsiString wraps single characters, and the constant classes
 * and enums hold the numeric codes it returns or compares against.
 */
using System;

namespace DMMDataAnalysis
{
    /// <summary>
    /// Holds no fields, so each analyzeData call depends only on the buffer passed in.
    /// </summary>
    public class PC7000
    {
        /// <summary>
        /// readBuff must hold at least 23 bytes, or indexing throws IndexOutOfRangeException. The
        /// method returns 0 after filling every output, or WINERR.WAIT_TIMEOUT when the model byte
        /// does not match, leaving the outputs at their defaults.
        /// </summary>
        public int analyzeData(byte[] readBuff, out bool bMainNag, out int status, out string ansiData, out int exp, out long dwFunc, out bool bSubNag, out string ansiSubData, out int subExp, out long dwSubFunc, out int mainUnit, out int subUnit)
        {
            // Every out parameter gets a default first, because C# requires it before any return,
            // including the early model-mismatch return.
            bMainNag = false;
            status = 0;
            ansiData = null;
            exp = 0;
            dwFunc = (long)0;
            bSubNag = false;
            ansiSubData = null;
            subExp = 0;
            dwSubFunc = (long)0;
            mainUnit = 0;//ML_UNIT_NONE = 0x00,
            subUnit = 0;
            // Only slots 0 to 15 are filled and read; slots 16 to 19 stay zero.
            byte[] Lcd_bData = new byte[20];

            // readBuff[2..8] go to slots 0..6; readBuff[0], readBuff[1] and readBuff[9] are
            // skipped.
            for (int i = 2; i < 9; i++)
            {
                Lcd_bData[i - 2] = (byte)((readBuff[i]) & 0xFF);
            }
            // readBuff[10..18] go to slots 7..15, so each one lands three positions lower.
            for (int i = 10; i < 19; i++)
            {
                Lcd_bData[i - 3] = (byte)((readBuff[i]) & 0xFF);
            }

            // Overwrites the copy of readBuff[18] in slot 15 with the model byte from
            // readBuff[22].
            Lcd_bData[15] = (byte)((readBuff[22]) & 0xFF);

            // A frame whose model byte is not 134 is rejected before any other bit is read.
            if (Lcd_bData[15] != (int)MODEL.PC7000)//134
            {
                return (int)WINERR.WAIT_TIMEOUT;
            }

            // Builds dwFunc from single bits spread over slots 0, 1, 7, 8, 9, 13 and 14, shifting
            // each one into a fixed position. For example, slot 14 = 0x12 gives 0x20 in byte 1 and
            // 0x80 in byte 0, so dwFunc = 0x2080.
            byte[] tmpbDataArray = new byte[4];
            tmpbDataArray[3] = 0;
            byte temp;
            temp = (byte)(Lcd_bData[8] & 0x80);
            tmpbDataArray[3] = temp;
            tmpbDataArray[2] = 0;
            tmpbDataArray[1] = 0;
            temp = (byte)((Lcd_bData[14] & 0x02) << 4);
            byte ret, temp1, temp2, temp3, temp4, temp5, temp6, temp7, temp8, temp9, temp10;
            ret = temp;
            temp1 = (byte)(Lcd_bData[13] & 0x10);
            temp2 = (byte)((Lcd_bData[14] & 0x80) >> 4);
            temp3 = (byte)((Lcd_bData[14] & 0x01) << 2);
            temp4 = (byte)((Lcd_bData[13] & 0x80) >> 6);
            temp5 = (byte)(Lcd_bData[9] & 0x01);
            temp6 = (byte)((Lcd_bData[1] & 0x02) << 5);
            temp7 = (byte)((Lcd_bData[1] & 0x08) << 4);
            tmpbDataArray[1] = (byte)(ret | temp1 | temp2 | temp3 | temp4 | temp5 | temp6 | temp7);
            tmpbDataArray[0] = 0;
            temp8 = (byte)((Lcd_bData[14] & 0x10) << 3);
            temp9 = (byte)((Lcd_bData[13] & 0x20) >> 2);
            temp10 = (byte)((Lcd_bData[7] & 0x01) << 2);
            byte temp11, temp12;
            temp11 = (byte)((Lcd_bData[0] & 0x10) >> 3);
            temp12 = (byte)(Lcd_bData[1] & 0x01);
            tmpbDataArray[0] = (byte)(temp8 | temp9 | temp10 | temp11 | temp12);
            // Byte 3 holds only slot 8 bit 0x80, so that flag lands in bit 31 of the long; the
            // exponent code below masks it off with 0xFFFF.
            dwFunc = ((long)tmpbDataArray[3] << 24) | ((long)tmpbDataArray[2] << 16) | ((long)tmpbDataArray[1] << 8) | (long)tmpbDataArray[0];

            // dwSubFunc is built the same way from bits of slots 8 and 13. Slot 8 also supplies
            // bit 31 of dwFunc, the sub sign and the sub scale bits, so its other bits must keep
            // these positions.
            tmpbDataArray[3] = 0x00;
            byte ret1, ret2;
            tmpbDataArray[2] = 0x00;
            tmpbDataArray[1] = 0x00;
            ret1 = (byte)(Lcd_bData[8] & 0x40);
            ret2 = (byte)(Lcd_bData[13] & 0x04);
            byte temp13 = (byte)((Lcd_bData[8] & 0x04) >> 1);
            tmpbDataArray[1] = (byte)(ret1 | ret2 | temp13);
            tmpbDataArray[0] = 0x00;

            byte temp14 = (byte)((Lcd_bData[13] & 0x08) >> 1);
            byte temp15 = (byte)((Lcd_bData[8] & 0x20) >> 5);
            byte temp16 = (byte)((Lcd_bData[8] & 0x08) << 1);
            tmpbDataArray[0] = (byte)(temp14 | temp15 | temp16);
            dwSubFunc = ((long)tmpbDataArray[3] << 24) | ((long)tmpbDataArray[2] << 16) | ((long)tmpbDataArray[1] << 8) | (long)tmpbDataArray[0];

            byte LCDcode1, LCDcode2, LCDcode3, LCDcode4, LCDcode5, LCDcode6;

            // Bit 0 of each digit byte is cleared because it is not a segment. The bit 0 values of
            // slots 3 to 6 and 10 to 12 are read later for the decimal position.
            LCDcode1 = (byte)(Lcd_bData[2] & 0xFE);
            LCDcode2 = (byte)(Lcd_bData[3] & 0xFE);
            LCDcode3 = (byte)(Lcd_bData[4] & 0xFE);
            LCDcode4 = (byte)(Lcd_bData[5] & 0xFE);
            LCDcode5 = (byte)(Lcd_bData[6] & 0xFE);
            LCDcode6 = (byte)(Lcd_bData[7] & 0xFE);

            char Digit0, Digit1, Digit2, Digit3, Digit4, Digit5;
            // Slots 2 to 7 hold the six main digits, left to right, as Digit0 to Digit5.
            Lcd7000CodeToASCII(LCDcode1, out Digit0);
            Lcd7000CodeToASCII(LCDcode2, out Digit1);
            Lcd7000CodeToASCII(LCDcode3, out Digit2);
            Lcd7000CodeToASCII(LCDcode4, out Digit3);
            Lcd7000CodeToASCII(LCDcode5, out Digit4);
            Lcd7000CodeToASCII(LCDcode6, out Digit5);

            byte subLCDcode1, subLCDcode2, subLCDcode3, subLCDcode4;
            subLCDcode1 = (byte)(Lcd_bData[9] & 0xFE);
            subLCDcode2 = (byte)(Lcd_bData[10] & 0xFE);
            subLCDcode3 = (byte)(Lcd_bData[11] & 0xFE);
            subLCDcode4 = (byte)(Lcd_bData[12] & 0xFE);
            char SubDigit0, SubDigit1, SubDigit2, SubDigit3;
            // Slots 9 to 12 hold the four sub-display digits.
            Lcd7000CodeToASCII(subLCDcode1, out SubDigit0);
            Lcd7000CodeToASCII(subLCDcode2, out SubDigit1);
            Lcd7000CodeToASCII(subLCDcode3, out SubDigit2);
            Lcd7000CodeToASCII(subLCDcode4, out SubDigit3);


            // When the sub display spells "diod", dwFunc is replaced outright by 20, the numeric
            // value of nFunc_Dx. The C and F checks below can still OR bits onto it.
            if (SubDigit0 == 'd' && SubDigit1 == 'i' && SubDigit2 == 'o' && SubDigit3 == 'd')
            {
                dwFunc = 20;
            }

            // A C or F in the last main digit ORs in 32 or 64, the values of nFunc_TC and
            // nFunc_TF. The ansiData builder below then leaves that letter out.
            if (Digit5 == 'C')
            {
                dwFunc = dwFunc | 32;
            }
            if (Digit5 == 'F')
            {
                dwFunc = dwFunc | 64;
            }
            if (SubDigit3 == 'C')
            {
                dwSubFunc = dwSubFunc | 32;
            }
            if (SubDigit3 == 'F')
            {
                dwSubFunc = dwSubFunc | 64;
            }
            // The dot always follows the first character used; the true decimal position goes into
            // exp. When the leftmost digit code is blank, the string starts at Digit1. For
            // example, digits 1,2,3,4,5,6 with no flags give "1.23456".
            if (LCDcode1 == 0)
            {
                ansiData = (AnsiString(Digit1)) + ("." + (AnsiString(Digit2) + AnsiString(Digit3) + AnsiString(Digit4)));
            }
            else if (((dwFunc & 32) != 0) || ((dwFunc & 64) != 0))
            {
                ansiData = (AnsiString(Digit0)) + ("." + (AnsiString(Digit1) + AnsiString(Digit2) + AnsiString(Digit3) + AnsiString(Digit4)));
            }
            else
            {
                ansiData = (AnsiString(Digit0)) + ("." + (AnsiString(Digit1) + AnsiString(Digit2) + AnsiString(Digit3) + AnsiString(Digit4) + AnsiString(Digit5)));
            }
            double temporaryDouble;
            // Text that does not parse as a number, such as an overload or a word, is rebuilt
            // below so the caller gets readable text.
            if (!double.TryParse(ansiData, out temporaryDouble))
            {
                // A '0' followed by 'L' in Digit2 and Digit3 becomes "OL" no matter what the other
                // digits show.
                if ((Digit2 == '0') && (Digit3 == 'L'))
                {
                    ansiData = "OL";
                }
                else if (dwFunc == 0x2080)
                {
                    // For function word 0x2080, blank digits become zeros so the value parses. For
                    // example, blank,1,blank,5,blank becomes "0.1050".
                    if (Digit0 == ' ')
                    {
                        Digit0 = '0';
                    }
                    if (Digit1 == ' ')
                    {
                        Digit1 = '0';
                    }
                    if (Digit2 == ' ')
                    {
                        Digit2 = '0';
                    }
                    if (Digit3 == ' ')
                    {
                        Digit3 = '0';
                    }
                    if (Digit4 == ' ')
                    {
                        Digit4 = '0';
                    }
                    ansiData = (AnsiString(Digit0)) + ("." + (AnsiString(Digit1) + AnsiString(Digit2) + AnsiString(Digit3) + AnsiString(Digit4)));
                }
                else
                {
                    // Other text is the first five digits with no dot, trimmed, so a word like
                    // "Auto" reaches the check below.
                    ansiData = AnsiString(Digit0) + AnsiString(Digit1) + AnsiString(Digit2) + AnsiString(Digit3) + AnsiString(Digit4);
                    ansiData = ansiData.Trim();
                }

                if (ansiData == " .   ")
                {
                    ansiData = "    ";
                }
                // "Auto" replaces dwFunc with 0x800000, the value of nFunc_VAauto.
                if (ansiData == "Auto")
                {
                    dwFunc = 0x800000;
                }
            }
            bMainNag = false;
            // The minus prefix is added after all text handling, so even "OL" can come out as
            // "-OL".
            if ((Lcd_bData[1] & 0x80) != 0)
            {
                ansiData = AnsiString('-') + ansiData;
                bMainNag = true;
            }
            // The sub reading follows the same dot-after-first-digit pattern, and its exponent is
            // worked out separately as subExp.
            ansiSubData = AnsiString(SubDigit0) + ("." + (AnsiString(SubDigit1) + AnsiString(SubDigit2) + AnsiString(SubDigit3)));
            if (!double.TryParse(ansiSubData, out temporaryDouble))
            {
                // The sub display's "OL" check uses SubDigit1 and SubDigit2, one position left of
                // the main display's check.
                if ((SubDigit1 == '0') && (SubDigit2 == 'L'))
                {
                    ansiSubData = "OL";
                }
                else
                {
                    ansiSubData = AnsiString(SubDigit0) + AnsiString(SubDigit1) + AnsiString(SubDigit2) + AnsiString(SubDigit3);
                    ansiSubData = ansiSubData.Trim();
                }
            }
            bSubNag = false;
            // The sub sign comes from slot 8 bit 0x10.
            if ((Lcd_bData[8] & 0x10) != 0)
            {
                ansiSubData = AnsiString('-') + ansiSubData;
                bSubNag = true;
            }
            //CALC_EXPONENT
            int mainExp = 0;
            int subBase = 0;

            // Packs bit 0 of slots 3 to 6 into a 4-bit code; a single set bit gives the count of
            // digits after the dot. For example, only slot 5 set gives 0x02 and subBase 2. No bit
            // gives 4, and any combination falls back to 0.
            int temp17 = ((Lcd_bData[3] & 0x01) << 3) | ((Lcd_bData[4] & 0x01) << 2) | ((Lcd_bData[5] & 0x01) << 1) | (Lcd_bData[6] & 0x01);
            switch (temp17)
            {
                case 0x08:
                    subBase = 0;
                    break;
                case 0x04:
                    subBase = 1;
                    break;
                case 0x02:
                    subBase = 2;
                    break;
                case 0x01:
                    subBase = 3;
                    break;
                case 0x00:
                    subBase = 4;
                    break;
                default:
                    subBase = 0;
                    break;
            }
            // Because ansiData then starts one digit later, one fewer digit follows the dot; the
            // decrement stops at 0.
            if ((LCDcode1 == 0) && (subBase > 0))
            {
                subBase--;
            }

            // Combines slot 13 bit 0x40, moved to 0x80, with slot 14 bits 0x40, 0x20, 0x08 and
            // 0x04 into a prefix code. Only a single set bit gives a nonzero exponent.
            int temp18 = ((Lcd_bData[13] & 0x40) << 1) | (Lcd_bData[14] & 0x6c);
            switch (temp18)
            {
                case 0x40:
                    mainExp = 3;
                    break;
                case 0x20:
                    mainExp = 6;
                    break;
                case 0x08:
                    mainExp = -6;
                    break;
                case 0x04:
                    // In the two function words 0x2000 and 0x2080, this bit does not change the
                    // exponent, so mainExp stays 0.
                    if (dwFunc != 0x2000 && dwFunc != 0x2080)
                    {
                        mainExp = -3;
                    }
                    break;
                case 0x80:
                    mainExp = -9;
                    break;
                default:
                    mainExp = 0;
                    break;
            }

            // mainUnit takes the prefix exponent before the function adjustments below, which may
            // reset it to 0.
            mainUnit = mainExp;

            exp = mainExp + subBase;

            // Only the low 16 bits are compared, so bit 31 and the 0x800000 Auto value never match
            // these cases.
            long func = ((long)0xFFFF) & dwFunc;

            // For function 0x1000, nine is added. For example, mainExp -6 and subBase 2 give exp
            // 5, with mainUnit 0.
            if (func == 0x1000)
            {
                mainUnit = 0;
                exp = mainExp + subBase + 9;
            }
            else
            {
                if (func == 0x2000)
                {
                    mainUnit = 0;
                    exp = mainExp + subBase;
                }
                else
                {
                    if (func == 0x2080)
                    {
                        exp = mainExp + subBase;
                    }
                }
            }

            // The sub decimal position comes from bit 0 of slots 10 to 12 in the same one-hot way:
            // none set gives 3 and combinations give 0. This reuses subBase, so its main-display
            // value must already be folded into exp.
            int temp19 = ((Lcd_bData[10] & 0x01) << 2) | ((Lcd_bData[11] & 0x01) << 1) | (Lcd_bData[12] & 0x01);
            switch (temp19)
            {
                case 0x04:
                    subBase = 0;
                    break;
                case 0x02:
                    subBase = 1;
                    break;
                case 0x01:
                    subBase = 2;
                    break;
                case 0x00:
                    subBase = 3;
                    break;
                default:
                    subBase = 0;
                    break;
            }

            int subScale = 0;
            // Slot 8's low two bits form bits 0 to 1, and slot 13's low two bits form bits 2 to 3.
            // Only one set bit gives a nonzero scale; 0x03 maps to 0 just like the default.
            int temp20 = (Lcd_bData[8] & 0x03) | ((Lcd_bData[13] & 0x03) << 2);
            switch (temp20)
            {
                case 0x08:
                    subScale = 3;
                    break;
                case 0x04:
                    subScale = 6;
                    break;
                case 0x02:
                    subScale = -3;
                    break;
                case 0x01:
                    subScale = -6;
                    break;
                case 0x03:
                    subScale = 0;
                    break;
                default:
                    subScale = 0;
                    break;
            }
            // subUnit is the prefix exponent alone, while subExp also includes the digits after
            // the dot.
            subUnit = subScale;

            subExp = subScale + subBase;

            return 0;
        }

        /// <summary>
        /// Moves bit 4 of the segment code into bit 0 and keeps bits 1 to 3 and 5 to 7. Callers
        /// have already cleared bit 0, so no information is lost. For example, 0xBE becomes 0xAF
        /// (175), which maps to '0'.
        /// </summary>
        private int Lcd7000CodeToASCII(byte byLcdCode, out char asciiCode)
        {
            byte temp;
            temp = (byte)((0x0010 & byLcdCode) >> 4);
            temp = (byte)(temp | (0x00EE & byLcdCode));
            byte byTempCode = (byte)temp;

            // Codes not listed map to '?', so the TryParse calls in analyzeData fail on any
            // unrecognised digit.
            switch (byTempCode)
            {
                case 0: asciiCode = ' '; break;
                case 15: asciiCode = 'C'; break;
                case 175: asciiCode = ('0'); break;
                case 160: asciiCode = ('1'); break;
                case 109: asciiCode = ('5'); break;
                case 111: asciiCode = ('6'); break;
                case 167: asciiCode = ('U'); break;
                case 168: asciiCode = ('7'); break;
                case 103: asciiCode = ('b'); break;
                case 98: asciiCode = ('n'); break;
                case 99: asciiCode = ('o'); break;
                case 66: asciiCode = ('r'); break;
                case 71: asciiCode = ('t'); break;
                case 32: asciiCode = ('i'); break;
                case 78: asciiCode = ('F'); break;
                case 79: asciiCode = ('E'); break;
                case 7: asciiCode = ('L'); break;
                case 35: asciiCode = ('u'); break;
                case 203: asciiCode = ('2'); break;
                case 238: asciiCode = ('A'); break;
                case 233: asciiCode = ('3'); break;
                case 206: asciiCode = ('P'); break;
                case 64: asciiCode = ('-'); break;
                case 228: asciiCode = ('4'); break;
                case 65: asciiCode = ('?'); break;
                case 229: asciiCode = ('y'); break;
                case 237: asciiCode = ('9'); break;
                case 231: asciiCode = ('?'); break;
                case 227: asciiCode = ('d'); break;
                case 239: asciiCode = ('8'); break;
                case 230: asciiCode = ('H'); break;
                case 236: asciiCode = ('g'); break;
                case 232: asciiCode = ('?'); break;
                case 235: asciiCode = ('?'); break;
                case 234: asciiCode = ('?'); break;
                default: asciiCode = ('?'); break;
            }
            // Always returns 1, and analyzeData ignores the value.
            return 1;

        }

        /// <summary>
        /// Turns one character into a one-character string. char.ConvertFromUtf32 throws for
        /// surrogate values 0xD800 to 0xDFFF, but the characters passed in here come from the table
        /// above or are fixed literals.
        /// </summary>
        public string AnsiString(char asciiCode)
        {
            string ansiCode = char.ConvertFromUtf32((int)asciiCode);
            return ansiCode;
        }

        public PC7000()
        {
        }
    }

    /// <summary>
    /// 258 is the Win32 WAIT_TIMEOUT code, which analyzeData returns for a frame from the wrong
    /// model.
    /// </summary>
    public class WINERR//winapi.h
    {
        public const int WAIT_TIMEOUT = 258; //258  0x00000102
    }

    /// <summary>
    /// Compared with readBuff[22] to accept a frame.
    /// </summary>
    public class MODEL //PM7000_dll.h 
    {
        public const int PC7000 = 134;
    }



    /// <summary>
    /// Bit-flag function codes, where combined entries are ORs of simpler ones; for example,
    /// nFunc_T1C = T1 0x8000 | TC 0x0020. analyzeData writes and compares the same numbers as plain
    /// literals, so changing a value here does not change its behaviour.
    /// </summary>
    public enum nFunc
    {
        nFunc_VAauto = 0x800000,           	/* Auto Range					*/
        nFunc_AcVTHD = 0x10805,            	/* AC+DC V + THD				*/
        nFunc_AcV = 0x0005,                	/* AC	V						*/
        nFunc_AcV6 = 0x1000005,            	/* AC	V(6000)					*/
        nFunc_DcV = 0x0006,                	/* DC	V						*/
        nFunc_DcV6 = 0x1000006,            	/* DC	V(6000)					*/
        nFunc_AcDcV = 0x0007,              	/* AC+DC V						*/
        nFunc_Cx = 0x0008,                	/* Capacitance					*/
        nFunc_Dx = 0x0014,                  /* Diode/Continuity				*/
        nFunc_V = 0x0004,                 	/* V							*/
        nFunc_TC = 0x0020,                 	/* Temperature in C				*/
        nFunc_TF = 0x0040,                 	/* Temperature in F				*/
        nFunc_T1 = 0x8000,                 	/* T1 Temperature				*/
        nFunc_T2 = 0x4000,                 	/* T2 Temperature				*/
        nFunc_T1T2 = 0xC000,               	/* T1-T2 Temperature			*/
        nFunc_T1C = 0x8020,                	/* T1 Temperature in C			*/
        nFunc_T1F = 0x8040,                	/* T1 Temperature in F			*/
        nFunc_T2C = 0x4020,                	/* T2 Temperature in C			*/
        nFunc_T2F = 0x4040,                	/* T2 Temperature in F			*/
        nFunc_T1T2C = 0xC020,               /* T1-T2 Temperature in C		*/
        nFunc_T1T2F = 0xC040,              	/* T1-T2	  Temperature in F		*/
        nFunc_Ohm = 0x0080,                	/* Resistance					*/
        nFunc_Beep = 0x0180,               	/* Beep Mode(With Ohm Mode)		*/
        nFunc_S = 0x1000,                  	/* nanoF=nF = 1/nSiemens(nS)	*/
        nFunc_AcA = 0x0201,                	/* AC	Current					*/
        nFunc_AcATHD = 0x10A01,            	/* AC+DC Current + THD			*/
        nFunc_DcA = 0x0202,                	/* DC	Current					*/
        nFunc_AcDcA = 0x0203,              	/* AC+DC Current				*/
        nFunc_Duty = 0x0800,               	/* Duty							*/
        nFunc_dB = 0x2000,                 	/* dB at 600Ohmn				*/
        nFunc_dB_Ohm = 0x2080,             	/* dB at Any Ohmn				*/
        nFunc_THD = 0x10800,               	/* THD							*/
        nFunc_W = 0x40001,                 	/* (AC)							*/
        nFunc_WHr = 0x140001,             	/* (AC)							*/
        nFunc_VA = 0x000205,               	/* Volt Ampere					*/
        nFunc_VAR = 0x020205,             	/* Volt Ampere Reactive			*/
        nFunc_3W = 0xC0000,                	/* (AC)							*/
        nFunc_3WHr = 0x1C0000,           	/* (AC)							*/
        nFunc_3VA = 0x080204,              	/* Volt Ampere					*/
        nFunc_3VAR = 0x0A0204,             	/* Volt Ampere Reactive			*/
        nFunc_Hz = 0x0400,                 	/* Hz							*/
    };

    /// <summary>
    /// Values run in order from 0 to 23, so inserting a member shifts every later value.
    /// </summary>
    public enum nSFUNC
    {
        nSFUNC_NULL = 0,
        nSFUNC_AC_V,
        nSFUNC_DC_V,
        nSFUNC_ACDC_V,
        nSFUNC_AC_mV,
        nSFUNC_DC_mV,
        nSFUNC_ACDC_mV,
        nSFUNC_HZ,
        nSFUNC_DUTY,
        nSFUNC_OHM,

        nSFUNC_CNTI,


        nSFUNC_nS,

        nSFUNC_Cx,			// Capacitanse
        nSFUNC_Dx,			// Diode/Continuity

        nSFUNC_AC_A,
        nSFUNC_DC_A,
        nSFUNC_ACDC_A,
        nSFUNC_AC_mA,
        nSFUNC_DC_mA,
        nSFUNC_ACDC_mA,
        nSFUNC_AC_uA,
        nSFUNC_DC_uA,
        nSFUNC_ACDC_uA,
        nSFUNC_Temp,
    };

}
