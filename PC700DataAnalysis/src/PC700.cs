/*
 * Decodes one raw frame of display data into main and sub readings. PC700.analyzeData first packs
 * the frame into a 20-byte buffer and rejects it unless a status byte is one of a fixed set. It
 * then rebuilds the function codes from scattered bits and turns eight segment-coded bytes into
 * characters through Lcd82xCodeToASCII and AnsiString. Finally it works out the sign, decimal
 * position and unit exponent for each display. The nFunc values are bit flags compared against the
 * rebuilt codes, and WINERR.WAIT_TIMEOUT is the code returned for a rejected frame.
 */
using System;

namespace DMMDataAnalysis
{
    public class WINERR
    {
        /// <summary>
        /// Returned by analyzeData when the status byte check fails; all outputs then keep their
        /// defaults.
        /// </summary>
        public const int WAIT_TIMEOUT = 258;
    }

    /// <summary>
    /// Members combine by OR, e.g. nFunc_T1C = nFunc_T1 | nFunc_TC = 32768 + 32 = 32800, and
    /// analyzeData compares its rebuilt codes against these exact values.
    /// </summary>
    public enum nFunc
    {
        nFunc_VAauto = 8388608,
        nFunc_AcVTHD = 67589,
        nFunc_AcV = 5,
        nFunc_AcV6 = 16777221,		//TX-6000
        nFunc_DcV = 6,
        nFunc_DcV6 = 16777222,		//TX-6000
        nFunc_AcDcV = 7,
        nFunc_Cx = 8,
        nFunc_Dx = 20,
        nFunc_V = 4,
        nFunc_TC = 32,
        nFunc_TF = 64,
        nFunc_T1 = 32768,
        nFunc_T2 = 16384,
        nFunc_T1T2 = 49152,
        nFunc_T1C = 32800,
        nFunc_T1F = 32832,
        nFunc_T2C = 16416,
        nFunc_T2F = 16448,
        nFunc_T1T2C = 49184,
        nFunc_T1T2F = 49216,
        nFunc_Ohm = 128,
        /// <summary>
        /// 0x0100 | 128 gives 384.
        /// </summary>
        nFunc_Beep = (0x0100 | nFunc_Ohm),
        nFunc_S = 4096,
        nFunc_AcA = 513,
        nFunc_AcATHD = 68097,
        nFunc_DcA = 514,
        nFunc_AcDcA = 515,
        nFunc_Duty = 2048,
        nFunc_dB = 8192,
        nFunc_dB_Ohm = 8320,
        nFunc_THD = 67584,
        nFunc_W = 262145,
        nFunc_WHr = 1310721,
        nFunc_VA = 517,
        nFunc_VAR = 131589,
        nFunc_3W = 786432,
        nFunc_3WHr = 1835008,
        nFunc_3VA = 524804,
        nFunc_3VAR = 655876,
        nFunc_Hz = 1024
    }

    /// <summary>
    /// Members are numbered consecutively from nSFUNC_NULL = 0 up to nSFUNC_Temp = 23.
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
        nSFUNC_Cx,
        nSFUNC_Dx,
        nSFUNC_AC_A,
        nSFUNC_DC_A,
        nSFUNC_ACDC_A,
        nSFUNC_AC_mA,
        nSFUNC_DC_mA,
        nSFUNC_ACDC_mA,
        nSFUNC_AC_uA,
        nSFUNC_DC_uA,
        nSFUNC_ACDC_uA,
        nSFUNC_Temp
    }

    public class PC700
    {
        /// <summary>
        /// Returns 0 on success or WINERR.WAIT_TIMEOUT on a rejected frame. readBuff must hold at
        /// least 24 bytes, because indices up to 23 are read. Every out value is set to a default
        /// first, so it stays defined on the early return.
        /// </summary>
        public int analyzeData(byte[] readBuff, out bool bMainNag, out int status, out string ansiData, out int exp, out long dwFunc, out bool bSubNag, out string ansiSubData, out int subExp, out long dwSubFunc, out int mainUnit, out int subUnit)
        {
            bMainNag = false;      //主显示快符号
            status = 0;                 //面板测量状态映射
            ansiData = null;            //ASCII 码格式数据
            exp = 0;               //小数点位数
            dwFunc = 0;		        //主显示功能
            bSubNag = false;       //副显示快符号
            ansiSubData = null;         //ASCII 码格式数据
            subExp = 0;            //小数点位数
            dwSubFunc = 0;	        //副显示功能
            mainUnit = 0;          //主显示单位
            subUnit = 0;           //副显示单位

            // Bytes 0, 1, 9 and 18 of readBuff are skipped. readBuff[2..8] becomes readData[0..6],
            // [10..17] becomes [7..14] and [19..23] becomes [15..19].
            byte[] readData = new byte[20];
            for (int t = 2; t < 9; t++)
            {
                readData[t - 2] = (byte)(readBuff[t] & 0x00ff);
            }

            for (int t = 10; t < 18; t++)
            {
                readData[t - 3] = (byte)(readBuff[t] & 0x00ff);
            }

            for (int t = 19; t < 24; t++)
            {
                readData[t - 4] = (byte)(readBuff[t] & 0x00ff);
            }

            // readData[18] comes from readBuff[22], and any value outside this list rejects the
            // whole frame before any decoding is done.
            if (readData[18] != 0x82 && readData[18] != 0x52 && readData[18] != 0xff
                && readData[18] != 0xf7 && readData[18] != 0xf3
                && readData[18] != 0xf1 && readData[18] != 0xf0
                && readData[18] != 0xe0 && readData[18] != 0xc0
                && readData[18] != 0x80 && readData[18] != 0x00)
            {
                return WINERR.WAIT_TIMEOUT;
            }

            #region 获取主副表功能数据
			//获取主副表功能数据--------------------------------------
			byte[] bData=new byte[4];
			bData[3]=0x00;
			// Bit 3 of readData[6] is moved to bit 7 of the top byte, which becomes bit 31 of
			// dwFunc.
			byte b1=(byte)((readData[6] & 0x08) << 4);
			bData[3]=b1;
			bData[2]=0x00;
			bData[1]=0x00;
			b1=(byte)((readData[5] & 0x10) << 1);
			byte b2=(byte)((readData[13] & 0x02) << 3);
			byte b3=(byte)((readData[13] & 0x04) << 1);
			byte b4=(byte)((readData[12] & 0x10) >> 2);
			byte b5=(byte)((readData[13] & 0x10) >> 3);
			byte b6=(byte)(readData[6] & 0x01);
			byte b7=(byte)((readData[1] & 0x01) << 7);
			byte b8=(byte)((readData[1] & 0x08) << 3);
			// Example: if only readData[1] bit 0 is set, b7 = 0x80, so bData[1] = 0x80 and dwFunc
			// = 0x8000 = 32768, which is nFunc_T1.
			bData[1]=(byte)(b1|b2|b3|b4|b5|b6|b7|b8);
			bData[0]=0x00;
			b1=(byte)((readData[12] & 0x20) << 2);
			b2=(byte)((readData[13] & 0x01) << 3);
			b3=(byte)((readData[13] & 0x20) >> 3);
			b4=(byte)((readData[0] & 0x30) >> 4);
			bData[0]=(byte)(b1|b2|b3|b4);

			// bData[2] stays zero, so the frame can only set bits 0–15 and 31 here. Bit 24 can be
			// added just below.
			dwFunc=(((long)bData[3])<<24)|(((long)bData[2])<<16)|(((long)bData[1])<<8)|((long)bData[0]);

			// The exact match means only a plain nFunc_AcV (5) becomes 0x01000005 = nFunc_AcV6.
			// The same rule turns DcV into nFunc_DcV6.
			if(dwFunc==(long)nFunc.nFunc_AcV && (readData[14] & 0x08)!=0)
				dwFunc|= 0x01000000;			//Voltage 600V for AC - TX-6000
			if(dwFunc==(long)nFunc.nFunc_DcV && (readData[14] & 0x08)!=0)
				dwFunc|= 0x01000000;			//Voltage 600V for DC - TX-6000

   
			bData[3]=0x00;
			bData[2]=0x00;
			bData[1]=0x00;
			b1=(byte)((readData[6] & 0x06) << 5);
			b2=(byte)((readData[11] & 0x02) << 3);
			b3=(byte)((readData[12] & 0x01) << 2);
			b4=(byte)((readData[11] & 0x20) >> 4);
			bData[1]=(byte)(b1|b2|b3|b4);
			bData[0]=0x00;
			b1=(byte)((readData[12] & 0x02) << 6);
			b2=(byte)((readData[11] & 0x01) << 3);
			b3=(byte)((readData[11] & 0x10) >> 2);
			b4=(byte)((readData[6] & 0xc0) >> 6);
			bData[0]=(byte)(b1|b2|b3|b4);

			dwSubFunc=0;
			// The sub function uses only the two low bytes, built from readData[6], [11] and [12].
			dwSubFunc=(((long)bData[3])<<24)|(((long)bData[2])<<16)|(((long)bData[1])<<8)|((long)bData[0]);
			#endregion 获取主副表功能数据

            #region 识别“C”or “F”

//			识别“C”or “F”--------------------------
			byte g1=(byte)((readData[2] & 0xef));
			// Masking with 0xef clears bit 4 before the table lookup, because bit 4 of these bytes
			// carries the decimal point flags decoded later. Without the mask the lookup would see
			// a different code.
			byte g2=(byte)((readData[3] & 0xef));
			byte g3=(byte)((readData[4] & 0xef));
			byte g4=(byte)((readData[5] & 0xef));
			char c1;
			char c2;
			char c3;
			char c4;
			Lcd82xCodeToASCII(g1,out c1);
			Lcd82xCodeToASCII(g2,out c2);
			Lcd82xCodeToASCII(g3,out c3);
			Lcd82xCodeToASCII(g4,out c4);
			byte g5=(byte)((readData[7] & 0xef));
			byte g6=(byte)((readData[8] & 0xef));
			byte g7=(byte)((readData[9] & 0xef));
			byte g8=(byte)((readData[10] & 0xef));

			char c5;
			char c6;
			char c7;
			char c8;
			Lcd82xCodeToASCII(g5,out c5);
			Lcd82xCodeToASCII(g6,out c6);
			Lcd82xCodeToASCII(g7, out c7);
			Lcd82xCodeToASCII(g8, out c8);
			// The sub display reading "diod" replaces the whole main function with nFunc_Dx (20).
			// The C/F checks below then apply to that value.
			if(c5=='d' && c6=='i' && c7=='o' && c8=='d')
				dwFunc=(byte)nFunc.nFunc_Dx;
			// A 'C' or 'F' in the last main digit position adds the temperature flag, so the
			// reading itself comes from the first three characters.
			if(c4=='C')
				dwFunc|=(long)nFunc.nFunc_TC;
			if(c4=='F')
				dwFunc|=(long)nFunc.nFunc_TF;

			if(c8=='C')
				dwSubFunc|=(long)nFunc.nFunc_TC;
			if(c8=='F')
				dwSubFunc|=(long)nFunc.nFunc_TF;

            #endregion 识别“C”or “F

            //Main Display 获取读值-------------------
			double fData;
			// Temperature reads as "0" plus c1..c3, e.g. "0235". Any other function inserts a
			// point after the first digit, e.g. "1.234". Codes missing from the table become '?'
			// and make the parse fail.
			if((dwFunc & (long)nFunc.nFunc_TC)==(long)nFunc.nFunc_TC ||(dwFunc & (long)nFunc.nFunc_TF)==(long)nFunc.nFunc_TF)
			{
				ansiData = AnsiString('0') + AnsiString(c1) + AnsiString(c2) + AnsiString(c3);				
			}
			else
			{
				ansiData = AnsiString(c1) + AnsiString('.') + AnsiString(c2) + AnsiString(c3) + AnsiString(c4);	
			}
			if(double.TryParse(ansiData,out fData)==false)
            {
                // When the text does not parse, "?0L?"-style patterns with '0','L' in the middle
                // positions become "OL". nFunc_dB_Ohm blanks are padded with zeros so the value
                // stays numeric, and anything else is joined without a point and trimmed.
                if (c2 == '0' && c3 == 'L')
                    ansiData = "OL";
                else if (dwFunc == (long)nFunc.nFunc_dB_Ohm)
                {
                    if (c1 == ' ')
                        c1 = '0';
                    if (c2 == ' ')
                        c2 = '0';
                    if (c3 == ' ')
                        c3 = '0';
                    if (c4 == ' ')
                        c4 = '0';
                    ansiData = AnsiString(c1) + AnsiString('.') + AnsiString(c2) + AnsiString(c3) + AnsiString(c4);
                }
                else
                {
                    ansiData = AnsiString(c1) + AnsiString(c2) + AnsiString(c3) + AnsiString(c4);
                    ansiData = ansiData.Trim();
                }
                if (ansiData == " .   ")
                    ansiData = "    ";

                // "Auto" shown on the main digits replaces the function with nFunc_VAauto.
                if (ansiData == "Auto")
                    dwFunc = (long)nFunc.nFunc_VAauto;
            }


			bMainNag=false;
			// Bit 7 of readData[1] is the main minus sign. It is prefixed after the text is built,
			// so "OL" can become "-OL".
			if((readData[1] & 0x80)!=0)
			{
				ansiData = AnsiString('-') + ansiData;
				bMainNag=true;
			}


			//Sub Display 获取读值-------------------
			if((dwSubFunc & (long)nFunc.nFunc_TC)==(long)nFunc.nFunc_TC ||(dwSubFunc & (long)nFunc.nFunc_TF)==(long)nFunc.nFunc_TF)
			{
				ansiSubData = AnsiString('0') + AnsiString(c5) + AnsiString(c6) + AnsiString(c7);	
			}
			else
			{
				ansiSubData = AnsiString(c5) + AnsiString('.') + AnsiString(c6) + AnsiString(c7) + AnsiString(c8);	
			}

			if(double.TryParse(ansiSubData,out fData)==false)
            {
                if (c6 == '0' && c7 == 'L')
                    ansiSubData = "OL";
                else
                {
                    ansiSubData = AnsiString(c5) + AnsiString(c6) + AnsiString(c7) + AnsiString(c8);	
                    ansiSubData = ansiSubData.Trim();
                }
            }

			bSubNag=false;
			// Bit 5 of readData[6] is the sub display minus sign.
			if((readData[6] & 0x20)!=0)
			{
				ansiSubData = AnsiString('-') + ansiSubData;
				bSubNag=true;
			}

			int iExp=0;
			int iExt=0;
			// Bit 4 of the first three main digit bytes gives a 3-bit value. Exactly one set bit
			// picks iExt 0–2, no bits give 3, and several bits fall to the default of 0. Example:
			// only readData[3] bit 4 set gives 0x02, so iExt = 1.
			int iFlags = ((readData[2] & 0x10) >> 2) | ((readData[3] & 0x10) >> 3) | ((readData[4] & 0x10) >> 4);
			switch(iFlags)
			{
				case 0x04:
					iExt=0;
					break;
				case 0x02:
					iExt=1;
					break;
				case 0x01:
					iExt=2;
					break;
				case 0x00:
					iExt=3;
					break;
				default:
					iExt=0;
				break;
			}
			// readData[12] bits 7 and 6 stay in place, while readData[13] bits 7, 6 and 3 move to
			// bits 4, 3 and 0. A single set bit picks the exponent, and any combination falls to
			// 0.
			int pattern = ((readData[12] & 0xc0) | ((readData[13] & 0xc8)>> 3));
			switch(pattern)
			{
				case 0x80:
					iExp=+3;
					break;
				case 0x40:
					iExp=+6;
					break;
				case 0x10:
					iExp=-6;
					break;
				case 0x8:
					// In dB mode this indicator is ignored, so iExp stays 0.
					if (dwFunc != (long)nFunc.nFunc_dB)
						iExp=-3;
					break;
				case 0x1:
					iExp=-9;
					break;
				default:
					iExp=0;		
					break;
			}
			mainUnit = iExp;

			// mainUnit keeps only the unit exponent, while exp also adds the decimal position.
			// Example: pattern 0x80 with iFlags 0x02 gives mainUnit 3 and exp 4.
			exp = iExp + iExt;
          
            //自动量程的处理
            long gFunc = 0xFFFF & dwFunc;
            // These low-16-bit values are the six nFunc T1/T2 °C/°F combinations, whose exponent
            // is forced to 0. A plain nFunc_TC or nFunc_TF keeps the computed exp.
            if (gFunc == 0x8020 || gFunc == 0x8040 || gFunc == 0x4020
                || gFunc == 0x4040 || gFunc == 0xc020 || gFunc == 0xc040)		//包括了温度
			{
				exp = 0;
			}

			// Conductance clears the unit and adds 9 to exp. dB clears the unit and keeps exp, and
			// dB_Ohm adds 3 while keeping mainUnit.
			if(gFunc==(long)nFunc.nFunc_S)
			{
				mainUnit = 0;
				exp = iExp + iExt + 9;
			}

			if(gFunc==(long)nFunc.nFunc_dB)
			{
				mainUnit = 0;
				exp = iExp + iExt;
			}

			if(gFunc==(long)nFunc.nFunc_dB_Ohm)
			{
				exp = iExp + iExt + 3;
			}


			// This repeats the decimal decoding for the sub display, using bit 4 of readData[7],
			// [8] and [9].
			iFlags=((readData[7] & 0x10) >> 2) | ((readData[8] & 0x10) >> 3) | ((readData[9] & 0x10) >> 4);
			switch(iFlags)
			{
				case 0x04:
					iExt=0;
					break;
				case 0x02:
					iExt=1;
					break;
				case 0x01:
					iExt=2;
					break;
				case 0x00:
					iExt=3;
					break;
				default:
					iExt=0;
				break;
			}
			// readData[11] bits 7, 6 and 2 stay in place, and readData[12] bits 3 and 2 become
			// bits 1 and 0. When both readData[12] bits are set, the value is 0x03, which maps to
			// exponent 0.
			pattern = ((readData[11] & 0xc4) | ((readData[12] & 0xc) >> 2));
			switch(pattern)
			{
				case 0x40:
					iExp=-6;
					break;
				case 0x04:
					iExp=-9;
					break;
				case 0x02:
					iExp=+6;
					break;
				case 0x01:
					iExp=+3;
					break;
				case 0x03:
					iExp=0;
					break;
				case 0x80:
					iExp=-3;
					break;
				default:
					iExp=0;		
					break;
			}
			subUnit = iExp;
			subExp = iExp+iExt;

			// Unlike the main check, this compares the full dwSubFunc against the T1/T2
			// temperature values, and a match zeroes subExp.
			if(dwSubFunc==(long)nFunc.nFunc_T1C ||dwSubFunc==(long)nFunc.nFunc_T1F ||dwSubFunc==(long)nFunc.nFunc_T2C ||dwSubFunc==(long)nFunc.nFunc_T2F
				||dwSubFunc==(long)nFunc.nFunc_T1T2C ||dwSubFunc==(long)nFunc.nFunc_T1T2F)
			{
				subExp = 0;
			}
			return 0;
		}
		
		
		/// <summary>
		/// Looks up one masked segment byte and writes its character. Any code not listed gives
		/// '?', and the method always returns 1.
		/// </summary>
		private 	int	Lcd82xCodeToASCII(byte byLcdCode, out char asciiCode)
		{
			switch(byLcdCode)
			{
				case 0x00:		// space char
					asciiCode=' ';
					break;
				case 0xaf:		// 0x30
					asciiCode='0';
					break;
				case 0xa0:		// 0x31
					asciiCode='1';
					break;
				case 0xcb:		// 0x32
					asciiCode='2';
					break;
				case 0xe9:		// 0x33
					asciiCode='3';
					break;
				case 0xe4:		// 0x34
					asciiCode='4';
					break;
				case 0x6d:		// 0x35
					asciiCode='5';
					break;
				case 0x6f:		// 0x36
					asciiCode='6';
					break;
				case 0xa8:		// 0x37
					asciiCode='7';
					break;
				case 0xef:		// 0x38
					asciiCode='8';
					break;
				case 0xed:		// 0x39
					asciiCode='9';
					break;
				case 0xee:		// 0x41
					asciiCode='A';
					break;
				case 0x67:		// 0x62
					asciiCode='b';
					break;
				case 0x0f:		// 0x43
					asciiCode='C';
					break;
				case 0xe3:		// 0x64
					asciiCode='d';
					break;
				case 0x4f:		// 0x45
					asciiCode='E';
					break;
				case 0x4e:		// 0x46
					asciiCode='F';
					break;
				case 0xec:		// 0x67
					asciiCode='g';
					break;
				case 0x20:		// 0x69
					asciiCode='i';
					break;
				case 0x07:		// 0x4C
					asciiCode='L';
					break;
				case 0xe6:		// 0x48
					asciiCode='H';
					break;
				case 0x62:		// 0x6e
					asciiCode='n';
					break;
				case 0x63:		// 0x6f
					asciiCode='o';
					break;
				case 0xce:		// 0x50
					asciiCode='P';
					break;
				case 0x42:		// 0x72
					asciiCode='r';
					break;
				case 0x47:		// 0x74
					asciiCode='t';
					break;
				case 0xa7:		// 0x55
					asciiCode='U';
					break;
				case 0xe5:		// 0x79
					asciiCode='y';
					break;
				case 0x23:		// 0x75
					asciiCode='u';
					break;
				case 0x40:		// 0x2D
					asciiCode='-';
					break;
				default:
					asciiCode='?';
					break;
			}
			return 1;
		}

		
		public string AnsiString(char asciiCode)
		{
			// Produces a one-character string. The inputs here are ASCII characters from the table
			// or literals.
			return Char.ConvertFromUtf32(asciiCode);
		}

    }
}
