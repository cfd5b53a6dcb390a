using System;
using DMMCommonInfo;

namespace PCLink7
{
    public delegate int GetRawDataDelegate(ValueInfo valueArray, int ch);
    public delegate void NotifyInvalidDataUiDelegate(int ch);
    public delegate int GetDataUiDelegate(ValueInfo[] valueArray, DateTime date);
    public delegate void NotifyErrorDelegate(ErrorInfo error);
	/// <summary>
	/// index is passed by reference, so the callee can move the caller's read position.
	/// </summary>
	public delegate void readFileCallBack(string str,ref int index);
    public delegate void NotifyDeviceChangedDelegate(DeviceInfo[] devInfo);

    public struct ColorRGB
    {
        public int R;		// Red color(0~255)
        public int G;		// Green color(0~255)
        public int B;		// Blue color(0~255)
    }

	/// <summary>
	/// Values are implicit and sequential from zero, so inserting or reordering a member renumbers
	/// every member after it.
	/// </summary>
	public enum nSFUNC		// 副機能
	{
		nSFUNC_NULL = 0,		// 機能無し(補助値無し)
		nSFUNC_AC_V,			// ACV			７１３，７２３の副機能 
		nSFUNC_DC_V,			// DCV
		nSFUNC_ACDC_V,			// ACDCV
		nSFUNC_AC_mV,			// ACmV
		nSFUNC_DC_mV,			// DCmV
		nSFUNC_ACDC_mV,			// ACDCmV
		nSFUNC_HZ,				// Hz
		nSFUNC_DUTY,			// Duty
		nSFUNC_OHM,				// ohm
		nSFUNC_CNTI,			// 導通
		nSFUNC_nS,				// nS			７１３，７２３のみ
		nSFUNC_Cx,				// Cx 静電容量
		nSFUNC_Dx,				// Dx 損失
		nSFUNC_AC_A,			// ACA
		nSFUNC_DC_A,			// DCA
		nSFUNC_ACDC_A,			// ACDCA
		nSFUNC_AC_mA,			// ACmA
		nSFUNC_DC_mA,			// DCmA
		nSFUNC_ACDC_mA,			// ACDCmA
		nSFUNC_AC_uA,			// ACuA
		nSFUNC_DC_uA,			// DCuA
		nSFUNC_ACDC_uA,			// ACDCuA
		nSFUNC_Temp,			// 温度
	}

	/// <summary>
	/// Several members are bitwise ORs of others, so changing one bit value silently changes the
	/// combined codes too.
	/// </summary>
	public enum nFunc
	{
		nFunc_VAauto = 0x800000,	// V Auto Detect
        /// <summary>
        /// Equals nFunc_THD (0x10800) ORed with nFunc_AcV (0x5).
        /// </summary>
        nFunc_AcVTHD = 0x10805,			// ACV　高調波解析許可
        nFunc_AcV = 0x5,			// ACV
        /// <summary>
        /// The 0x1000000 bit added to nFunc_AcV (0x5) marks the 6000-count variant. nFunc_DcV6
        /// follows the same pattern.
        /// </summary>
        nFunc_AcV6 = 0x1000005,		// ACV 6000count
        nFunc_DcV = 0x6,			// DCV
        nFunc_DcV6 = 0x1000006,		// DCV 6000count
        nFunc_AcDcV = 0x7,			// AC/DCV

        nFunc_AcPer = 0x10,			// AC%
        index_u_A = DMMCommonInfo.FUNC1.A,	// FUNC.Array index of A
        nFunc_Cx = 0x8,				// 静電容量測定
        nFunc_Dx = 0x14,			// 損失係数

        nFunc_V = 0x4,				// V

        nFunc_TC = 0x20,			// ℃
        nFunc_TF = 0x40,			// ℉

        nFunc_T1 = 0x8000,			// T1 CH1
        nFunc_T2 = 0x4000,			// T2 CH1
        /// <summary>
        /// Equals nFunc_T1 | nFunc_T2. The °C and °F members below add 0x20 or 0x40 to these.
        /// </summary>
        nFunc_T1T2 = 0xC000,		// T1,T2 CH1
        nFunc_T1C = 0x8020,			// T1℃　CH1
        nFunc_T1F = 0x8040,			// T1℉　CH1
        nFunc_T2C = 0x4020,			// T2℃　CH1
        nFunc_T2F = 0x4040,			// T2℉　CH1
        nFunc_T1T2C = 0xC020,		// T1,T2℃　CH1
        nFunc_T1T2F = 0xC040,		// T1,T2℉　CH1

        nFunc_Ohm = 0x80,			// Ω
        /// <summary>
        /// Equals 0x100 ORed with nFunc_Ohm (0x80).
        /// </summary>
        nFunc_Beep = 0x180,			// ビープ 発音許可=0x100 or Ω機能中
        
        nFunc_S = 0x1000,			// nS

        nFunc_AcA = 0x201,			// ACA
        /// <summary>
        /// Equals nFunc_THD (0x10800) ORed with nFunc_AcA (0x201).
        /// </summary>
        nFunc_AcATHD = 0x10A01,		// ACA　高調波解析許可
        nFunc_DcA = 0x202,			// DCA
        nFunc_AcDcA = 0x203,		// AC/DCA
        
        nFunc_Duty = 0x800,			// DUTY

        nFunc_dB = 0x2000,			// dB(1mW)
        /// <summary>
        /// Equals nFunc_dB | nFunc_Ohm.
        /// </summary>
        nFunc_dB_Ohm = 0x2080,		// dB(1mW),Ω

        nFunc_THD = 0x10800,		// THD(V)

        nFunc_W = 0x40001,			// W
        /// <summary>
        /// Equals nFunc_W (0x40001) plus the 0x100000 bit. nFunc_3WHr adds the same bit to
        /// nFunc_3W.
        /// </summary>
        nFunc_WHr = 0x140001,		// Wh(FP7700/7754/7755シリーズのみ)
        nFunc_VA = 0x205,			// VA
        nFunc_VAR = 0x20205,		// VAR

        nFunc_3W = 0xC0000,			// 3P2W
        nFunc_3WHr = 0x1C0000,		// 3P2Wh(FP7700/7754/7755シリーズのみ)
        nFunc_3VA = 0x80204,		// 3P2VA
        nFunc_3VAR = 0xA0204,	// 3P2VAr

        nFunc_Hz = 0x400,			// Hz
	}

	public struct DeviceChInfo
	{
		public long serialNumber;
		public int chNumber;
		public string dmmModel;
		public bool bIsValid;
		public string deviceInfo;

		public enum DMM
		{
			PC7x0 = BM_MODEL.PC7x0,
			PC7000 = BM_MODEL.PC7000,
		}
	}

    public struct graphData
    {
        public graphValue[] valueArray;
        public System.DateTime date;
		public System.String dateCount;
    }

    public struct graphValue
    {
        public float mainValue;
        public float subValue;
        public sbyte mainFunc1;
        public sbyte mainFunc2;
        public sbyte subFunc1;
        public sbyte subFunc2;
        public sbyte mainExponent;
        public sbyte subExponent;
        public bool bIsValid;
        public bool bIsSubValid;
    }

	public struct ImportValue
	{
		public byte attribute;
		public UInt16 value;
	}

	/// <summary>
	/// prevPage and nextPage hold page numbers that link one block to its neighbours.
	/// </summary>
	public struct ImortBlock
	{
		public int prevPage;
		public int nextPage;

		public sbyte mainFunc1;
		public sbyte mainFunc2;
		public sbyte subFunc1;
		public sbyte subFunc2;
		public sbyte mainExponent;
		public sbyte subExponent;
		public int loggingInterval;

		public int pageLength;
		public int dataCount;
		public int receivedCount;
		public ImportValue[] mainValue;
		public ImportValue[] subValue;
	}
}
