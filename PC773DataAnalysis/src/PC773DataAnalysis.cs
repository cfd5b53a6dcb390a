/*
 * Decodes one frame from a PC773 meter into a display string, a decimal exponent, a status code
 * and two function codes. analyzeData reads fixed byte offsets from PC773DEF and builds the digit
 * string from the status, option and digit bytes. It then matches the function byte against
 * PC773FUNC and the option byte against the PC773SUB_FUNC masks to choose the codes, the decimal
 * point position and the exponent. A last pass inserts the point and trims leading zeros. No state
 * is kept between calls.
 */
using System;
using DMMCommonInfo;
/// <summary>
/// PC773 データ解析部分
/// </summary>
namespace DMMDataAnalysis
{
	/// <summary>
	/// PC773 固有の情報を格納する構造
	/// </summary>
	public class PC773DEF
	{
		/// <summary>
		/// Byte offsets within a frame. analyzeData reads only offsets 1 through 9, so readBuff
		/// needs at least ten bytes.
		/// </summary>
		public const int RCV_REPORT_ID = 0;
		public const int RCV_RANGE		= 1;
		public const int RCV_DIGIT4		= 2;
		public const int RCV_DIGIT3		= 3;
		public const int RCV_DIGIT2		= 4;
		public const int RCV_DIGIT1		= 5;
		public const int RCV_FUNCTION	= 6;
		public const int RCV_STATUS		= 7;
		public const int RCV_OPTION1	= 8;
		public const int RCV_OPTION2	= 9;
		public const int RCV_CR 		= 10;
		public const int RCV_LF 		= 11;
	}

	// Function
	public class PC773FUNC
	{
		/// <summary>
		/// Raw values of the function byte. Values other than V, DIO, A, mA, uA, OHM, BUZ, Hz and F
		/// fall to the default case and leave dwFunc1 at -1.
		/// </summary>
		public const int V		= 59;
		public const int uA		= 61;
		public const int mA		= 63;
		public const int A		= 48;
		public const int MamualA= 57;
		public const int OHM	= 51;
		public const int BUZ	= 53;
		public const int DIO	= 49;
		public const int Hz		= 50;
		public const int F		= 54;
		public const int TMP	= 52;
		public const int ADP	= 62;
	}

	// SubFunction
	public class PC773SUB_FUNC
	{
		/// <summary>
		/// Masks for the RCV_OPTION2 byte. DC is tested first, so a byte with both bits set reports
		/// DC.
		/// </summary>
		public const int DC		= 8;
		public const int AC		= 4;
	}
	
	/// <summary>
	/// PC773 データ解析
	/// </summary>
	public class PC773
	{
		/// <summary>
		/// PC773 データ解析
		/// </summary>
		/// <param name="readBuff">データ解析候補データ</param>
		/// <param name="status">データ解析に成功した場合, そのData</param>
		/// <param name="ansiData">読みとった値</param>
		/// <param name="exp">表示桁</param>
		/// <param name="dwFunc1">計測に使ったFunction値1 (DC/AC/OL/抵抗/温度...etc)</param>
		/// <param name="dwFunc2">計測に使ったFunction値2 (GUI上の放電モードなどを表現)</param>
		public int analyzeData(byte[] readBuff, out int status, out string ansiData, out int exp, out Int64 dwFunc1, out Int64 dwFunc2)
		{
			// A non-digit in any digit byte returns early with ansiData still null. Every path
			// returns 0, so only ansiData tells a failed frame from a good one.
			exp =0;
			status = 0;
			ansiData = null;
			dwFunc1 = -1;	//まだ設定されていない
			dwFunc2 = -1;	//まだ設定されていない
			string _data = "";
			int value,i;

			// OverLoad?
			if((readBuff[(int)PC773DEF.RCV_STATUS] & 0x01) != 0)
			{
				// On overload, function and range are still decoded below, but the decimal point
				// step is skipped.
				_data += DMM_STATUS.OverLoad;
			}
			else
			{
				if((readBuff[(int)PC773DEF.RCV_STATUS] & 0x04) != 0)
				{
					_data += "-";
				}
				// With a sign and this extra leading 1, the string reaches six characters.
				if((readBuff[(int)PC773DEF.RCV_OPTION1] & 0x01) != 0)
				{
					_data += "1";
				}
				for(i=(int)PC773DEF.RCV_DIGIT4;i<=(int)PC773DEF.RCV_DIGIT1;i++)
				{
					value=readBuff[i] - 0x30;
					if((value < 0)||(0x09 < value))
					{
						return 0;
					}
					_data += value;
				}
			}
			//
			// RANGE (FUNCTIONが判定してないと判定できないからここで)
			int his_alloc = -1;
			// Each case sets his_alloc, the index for the decimal point sized for a five-character
			// string, and exp, a power of ten. An unmatched range leaves his_alloc at -1 and exp
			// at 0.
			switch(readBuff[(int)PC773DEF.RCV_FUNCTION])
			{
				case PC773FUNC.DIO:
				case PC773FUNC.V:
					if(readBuff[(int)PC773DEF.RCV_FUNCTION] == PC773FUNC.DIO)
					{
						dwFunc1 =(Int32)FUNC1.DIO;
					}
					else if(readBuff[(int)PC773DEF.RCV_FUNCTION] == PC773FUNC.V)
					{
						dwFunc1 = (Int32)FUNC1.V;

						if((readBuff[(int)PC773DEF.RCV_OPTION2] & PC773SUB_FUNC.DC) == PC773SUB_FUNC.DC)
						{
							dwFunc2 = (Int32)FUNC2.DC;
						}
						else if((readBuff[(int)PC773DEF.RCV_OPTION2] & PC773SUB_FUNC.AC) == PC773SUB_FUNC.AC)
						{
							dwFunc2 = (Int32)FUNC2.AC;
						}
					}
					switch((char)readBuff[(int)PC773DEF.RCV_RANGE])
					{
						case '0':
							his_alloc = 1;
							break;
						case '1':
							his_alloc = 2;
							break;
						case '2':
							his_alloc = 3;
							break;
						case '3':
							his_alloc = 4;
							break;
						case '4':
							his_alloc = 3;
							exp =-3;
							break;   
					}
					break;
				case PC773FUNC.A:
				case PC773FUNC.uA:
				case PC773FUNC.mA:
					// A, mA and uA all report FUNC1.A. The scale is carried only by exp (0, -3,
					// -6).
					dwFunc1 =(Int32)FUNC1.A;
					if((readBuff[(int)PC773DEF.RCV_OPTION2] & PC773SUB_FUNC.DC)==PC773SUB_FUNC.DC)
					{
						dwFunc2 = (Int32)FUNC2.DC;
					}
					else if((readBuff[(int)PC773DEF.RCV_OPTION2] & PC773SUB_FUNC.AC)==PC773SUB_FUNC.AC)
					{
						dwFunc2 = (Int32)FUNC2.AC;
					}
					switch(readBuff[(int)PC773DEF.RCV_FUNCTION])
					{
						case PC773FUNC.A:
							his_alloc = 2;
							break;
						case PC773FUNC.mA:
							if(readBuff[(int)PC773DEF.RCV_RANGE] == '0')
							{
								his_alloc = 2;
							}
							else
							{
								his_alloc = 3;
							}
							exp = -3;
							break;
						case PC773FUNC.uA:
							if(readBuff[(int)PC773DEF.RCV_RANGE] == '0')
							{
								his_alloc = 3;
							}
							else
							{
								his_alloc = 4;
							}
							exp = -6;
							break;
					}
					break;        
				case PC773FUNC.OHM:
				case PC773FUNC.BUZ:
					if(readBuff[(int)PC773DEF.RCV_FUNCTION] == PC773FUNC.OHM)
					{
						dwFunc1 =(Int32)FUNC1.OM;
					}
					else if(readBuff[(int)PC773DEF.RCV_FUNCTION] == PC773FUNC.BUZ)
					{
						dwFunc1 =(Int32)FUNC1.BUZ;
					}
					switch((char)readBuff[(int)PC773DEF.RCV_RANGE])
					{
						case '0':
							his_alloc = 3;
							break;
						case '1':
							his_alloc = 1;
							exp = 3;
							break;
						case '2':
							his_alloc = 2;
							exp = 3;
							break;
						case '3':
							his_alloc = 3;
							exp = 3;
							break;
						case '4':
							his_alloc = 1;
							exp = 6;
							break;
						case '5':
							his_alloc = 2;
							exp = 6;
							break;
						case '6':
							his_alloc = 3;
							if(_data.Length >= 4 && _data != "OL")
							{
								// For example, digits 2345 become 235. his_alloc is then lowered
								// from 3 to 2 below, which gives 23.5.
								_data = _data.Remove(3, 1);
							}
							exp = 6;
							break;   
					}
					break;
				case PC773FUNC.Hz:
					dwFunc1 =(Int32)FUNC1.Hz;
					switch((char)readBuff[(int)PC773DEF.RCV_RANGE])
					{
						case '0':
							his_alloc = 4;
							break;
						case '2':
							his_alloc = 2;
							exp = 3;
							break;
						case '3':
							his_alloc = 3;
							exp = 3;
							break;
						case '4':
							his_alloc = 1;
							exp = 6;
							break;
						case '5':
							his_alloc = 2;
							exp = 6;
							break;
						case '6':
							his_alloc = 3;
							exp = 6;
							break;
					}
					break;
				case PC773FUNC.F:
					dwFunc1 =(Int32)FUNC1.F;
					switch((char)readBuff[(int)PC773DEF.RCV_RANGE])
					{
						case '0':
							his_alloc = 2;
							exp =-9;
							break;
						case '1':
							his_alloc = 3;
							exp =-9;
							break;
						case '2':
							his_alloc = 1;
							exp =-6;
							break;
						case '3':
							his_alloc = 2;
							exp =-6;
							break;
						case '4':
							his_alloc = 3;
							exp =-6;
							break;
						case '5':
							his_alloc = 1;
							exp =-3;
							break;
						case '6':
							his_alloc = 2;
							exp =-3;
							break;
						case '7':
							his_alloc = 3;
							exp =-3;
							break;
					}
					break;
				default:
					// 不明
					break;
			}
			
			// 少なくとも　x.xxx*10^1 
			if(_data.Length < 5)
			{
				// A four-character string moves the point one place left, and sign plus leading 1
				// moves it one place right. For example, V range 1 with digits 1234 gives 2 - 1 =
				// 1, so the result is 1.234.
				his_alloc--;
			}
			else if( (_data.Length >= 6) && (_data[0] == '-') )
			{
				his_alloc++;
			}
			
			// A negative position from an unmatched function or range skips the insertion, and so
			// does overload.
			if((his_alloc >= 0) && ((readBuff[(int)PC773DEF.RCV_STATUS] & 0x01) == 0))
			{
				_data = _data.Insert(his_alloc, ".");
				// Leading zeros are removed until the point is second. For example, ohm range 3
				// with 0012 gives 00.12, which becomes 0.12. A leading minus stops the loop at
				// once.
				for(i=1;i<_data.Length-1;i++)
				{
					if(_data[0] != '0')
					{
						break;
					}
					if(_data[1] == '.')
					{
						break;
					}
					_data = _data.Remove(0, 1);
				}
			}
			ansiData = _data;
			// Only the low three bits are returned, which include the overload and sign bits
			// tested above.
			status = readBuff[(int)PC773DEF.RCV_STATUS] & 0x07;
			return 0;
		}
	}
}
