using System;

namespace PCLink7
{
    /// <summary>
    /// Codes of the meter-memory import: return codes, record attribute bits, the block's
    /// function indexes and the display ranks that place the decimal point.
    /// </summary>
    public class Def
    {
        public enum Error
        {
            NORMAL_TERMINATION = PCLink7.Error.OK,
        }

        public enum AttributeValue
        {
            Digit = IMP_ATTRIBUTE.LB - 1,
            Over = IMP_ATTRIBUTE.OL,
            Signed = IMP_ATTRIBUTE.SIGN,
        }

        public enum FUNC1
        {
            Non = -1,
            DCV = DMMCommonInfo.FUNC1.V,
            DCA = DMMCommonInfo.FUNC1.A,
            DCB = DMMCommonInfo.FUNC1.mA,
            External_Resistance = DMMCommonInfo.FUNC1.OM,
            Capacitance = DMMCommonInfo.FUNC1.F,
            ACV = 100,
            ACA = 101,
            Hz = DMMCommonInfo.FUNC1.Hz,
            Period = 102,
            dBuV = 103,
            dBm = DMMCommonInfo.FUNC1.dBm,
            dBV = 104,
        }

        public enum FUNC2
        {
            Non = -1,
            Max = 100,
            Min = 101,
        }

        public enum ImportRank
        {
            DCV = 3,
            DCA = 2,
            Resistance = 3,
            HFE = 3,
            ACV = 3,
            ACA = 2,
            Frequency = 3,
            Period = 3,
            dB = 3,
        }
    }
}
