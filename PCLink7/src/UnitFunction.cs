using System;

using DMMCommonInfo;

namespace PCLink7
{
    /// <summary>
    /// Unit and function texts of a reading. The function codes are FUNC1 indexes (mainFunc1,
    /// subFunc1) and FUNC2 indexes (mainFunc2, subFunc2) for every meter; the exponent is the
    /// power of ten of the reading's prefix (PC773 -3 for mV, PC700 3 for kOhm...). The unit text
    /// is getPrefixSymbol(TanslateToUnit(func, exponent)) + GetFuncSymbol(func), which gives the
    /// FUNC.ArrayWithPrefix spellings ("mV", "kOM", "uA", "oC"...).
    /// </summary>
    public class UnitFunction
    {
        private static UnitFunction _instance = null;
        public static UnitFunction Instance { get { if (_instance == null) { _instance = new UnitFunction(); } return _instance; } }

        /// <summary>
        /// Prefix symbols and their powers of ten. A prefix is named by its power of ten, so an
        /// exponent can also be passed to getPrefixSymbol as it is (AlarmManage.satisfyEvent does).
        /// </summary>
        private static readonly int[] prefixExponents = { -9, -6, -3, 0, 3, 6 };
        private static readonly string[] prefixSymbols = { "n", "u", "m", "", "k", "M" };

        /// <summary>
        /// The prefix to show before GetFuncSymbol(func) for a reading with this exponent. func is
        /// a FUNC1 index (MainForm casts mainFunc1 to nFunc only to fit the signature). The exponent
        /// is kept when prefix and function symbol form a unit of FUNC.ArrayWithPrefix ("m"+"V",
        /// "k"+"OM", "n"+"F", "k"+"VA"); otherwise the function symbol stands alone, as for units
        /// that take no prefix (BUZ, DIO, oC, dBm) or already carry one (kOM, krpm): 0 is returned.
        /// </summary>
        public int TanslateToUnit(nFunc func, int exponent)
        {
            int func1 = (int)func;
            if (func1 < 0 || func1 >= FUNC.Array.Length || exponent == 0
                || Array.IndexOf(prefixExponents, exponent) < 0)
            {
                return 0;
            }
            string unit = getPrefixSymbol(exponent) + FUNC.Array[func1];
            return Array.IndexOf(FUNC.ArrayWithPrefix, unit) >= 0 ? exponent : 0;
        }

        /// <summary>
        /// "n", "u", "m", "", "k" or "M" for the powers of ten -9, -6, -3, 0, 3, 6; "" for any other.
        /// </summary>
        public string getPrefixSymbol(int prefix)
        {
            int index = Array.IndexOf(prefixExponents, prefix);
            return index < 0 ? "" : prefixSymbols[index];
        }

        /// <summary>
        /// FUNC.Array[func1]: the unit without the prefix the exponent adds. "" for no function
        /// (-1: a code the getter does not know).
        /// </summary>
        public string GetFuncSymbol(int func1)
        {
            if (func1 < 0 || func1 >= FUNC.Array.Length)
            {
                return "";
            }
            return FUNC.Array[func1];
        }

        /// <summary>
        /// FUNC.type[func2] ("DC", "AC", "AD", "T1", "T2", "T1-T2"); null when the reading has
        /// none (-1, e.g. resistance), like the FuncStr that scaling and the RTD accessory clear,
        /// so that such a reading does not count as a change of function.
        /// </summary>
        public string getMainFuncString(int func2)
        {
            if (func2 < 0 || func2 >= FUNC.type.Length)
            {
                return null;
            }
            return FUNC.type[func2];
        }
    }
}
