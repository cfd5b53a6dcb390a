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

        /// <summary>
        /// The FUNC1 index that each display rule of ImportForm.changeImportValue serves, as
        /// ImportService.getFunction gives it. The rank of a record places the point after rank + 1
        /// digits, as the meter's display does (a DC V record 0x01, 1234 shows 12.34): V goes to the
        /// DCV rule, which keeps that placing for DC and AC (FUNC2.Max and Min below). The two rules
        /// with the point fixed after the third digit serve the 500.0 mV and 500.0 uA displays.
        /// Period, dBuV and dBV have no FUNC1 entry and getFunction never gives them.
        /// </summary>
        public enum FUNC1
        {
            Non = -1,
            DCV = DMMCommonInfo.FUNC1.V,
            DCA = DMMCommonInfo.FUNC1.A,
            DCB = DMMCommonInfo.FUNC1.mA,
            External_Resistance = DMMCommonInfo.FUNC1.OM,
            Capacitance = DMMCommonInfo.FUNC1.F,
            ACV = DMMCommonInfo.FUNC1.mV,
            ACA = DMMCommonInfo.FUNC1.uA,
            Hz = DMMCommonInfo.FUNC1.Hz,
            Period = DMMCommonInfo.FUNC1.END_INDEX + 1,
            dBuV = DMMCommonInfo.FUNC1.END_INDEX + 2,
            dBm = DMMCommonInfo.FUNC1.dBm,
            dBV = DMMCommonInfo.FUNC1.END_INDEX + 3,
        }

        /// <summary>
        /// The FUNC2 values under which the DC rules (DCV, DCA/DCB) act besides none: getFunction
        /// gives DC or AC for V and A readings, and the meter shows both alike.
        /// </summary>
        public enum FUNC2
        {
            Non = -1,
            Max = DMMCommonInfo.FUNC2.DC,
            Min = DMMCommonInfo.FUNC2.AC,
        }

        /// <summary>
        /// The highest rank at which each rule places a point: the point then stays inside the
        /// four digits with no trailing point, and the k/M (n/u/m) bands above continue the value.
        /// </summary>
        public enum ImportRank
        {
            DCV = 2,
            DCA = 1,
            Resistance = 2,
            HFE = 1,
            ACV = 2,
            ACA = 2,
            Frequency = 1,
            Period = 1,
            dB = 2,
        }
    }
}
