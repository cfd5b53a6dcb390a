/*
 * Shared constants and lookup tables for meter readings. FUNC1 numbers the 28 units from 0 to 27,
 * and FUNC's static arrays are parallel tables indexed by those numbers, giving each unit's label,
 * prefixed label, common function and power of ten. FUNC2 numbers the six entries of FUNC.type.
 * eFunc reuses FUNC1 numbers, so its values index the same tables. DMM_STATUS and DMM_DEF hold
 * flag bits and masks.
 */
using System;

namespace DMMCommonInfo
{
    public class DMM_STATUS
    {
        public DMM_STATUS()
        {
        }

        /// <summary>
        /// SIGN, BATT and OL are distinct single bits (4, 2, 1), so they can be combined with OR
        /// and tested one at a time with AND.
        /// </summary>
        public const int SIGN = 4;
        public const int BATT = 2;
        public const int OL = 1;

        public static string OverLoad = "OL";
    }

    public class FUNC
    {
        /// <summary>
        /// All four unit arrays have 28 entries, one per FUNC1 index from 0 to END_INDEX.
        /// </summary>
        private static string[] array;
        private static string[] arrayWithPrefix;
        /// <summary>
        /// Maps each unit to the index of its function's base entry; for example uA (15), mA (16)
        /// and A (17) all map to 17.
        /// </summary>
        public static sbyte[] indexForCommonFunc;
        /// <summary>
        /// Power of ten of each unit's prefix: mF is index 8, so exponents[8] is -3 and
        /// arrayWithPrefix[8] is "mF" while array[8] is plain "F".
        /// </summary>
        public static int[] exponents;
        /// <summary>
        /// Indexed by the FUNC2 constants 0 to 5.
        /// </summary>
        public static string[] type;

        /// <summary>
        /// Arrays are reference types, so writes through this returned array change the shared
        /// static table for every caller.
        /// </summary>
        public static string[] Array
        {
            get
            {
                return array;
            }
        }

        public static string[] ArrayWithPrefix
        {
            get
            {
                return arrayWithPrefix;
            }
        }

        public FUNC()
        {
        }

        /// <summary>
        /// Runs once before FUNC is first used, so the tables are filled before any getter reads
        /// them.
        /// </summary>
        static FUNC()
        {
            array = new string[28] {"V", "V", "OM", "kOM", "MOM", "BUZ", "DIO", "F", "F", "F", "F", "Hz", "kHz", "MHz", "krpm", "A", "A", "A", "oC", "oF", "%dt", "%mA", "dBm", "OM(dBm)", "kVA", "VAR", "VA", "nS"};
            arrayWithPrefix = new string[28] {"mV", "V", "OM", "kOM", "MOM", "BUZ", "DIO", "F", "mF", "uF", "nF", "Hz", "kHz", "MHz", "krpm", "uA", "mA", "A", "oC", "oF", "%dt", "%mA", "dBm", "OM(dBm)", "kVA", "VAR", "VA", "nS"};
            indexForCommonFunc = new sbyte[28] {1, 1, 2, 2, 2, 5, 6, 7, 7, 7, 7, 11, 11, 11, 14, 17, 17, 17, 18, 19, 20, 16, 22, 23, 24, 25, 26, 27};
            exponents = new int[28] {-3, 0, 0, 3, 6, 0, 0, 0, -3, -6, -9, 0, 3, 6, 3, -6, -3, 0, 0, 0, 0, 0, 0, 3, 3, 0, 0, 0};
            type = new string[6] {"DC", "AC", "AD", "T1", "T2", "T1-T2"};
        }

        // Celsius and Fahrenheit indexes, used after a resistance is converted to a temperature.
        public const int index_go_degc_W_H_mo_k_do_mi = FUNC1.oC;
        public const int index_go_degf_W_H_mo_k_do_mi = FUNC1.oF;
    }

    public class FUNC1
    {
        public FUNC1()
        {
        }

        /// <summary>
        /// Indexes are contiguous from 0, and END_INDEX equals the last one (nS), so it is a valid
        /// index itself.
        /// </summary>
        public const int mV = 0;
        public const int V = 1;
        public const int OM = 2;
        public const int kOM = 3;
        public const int MOM = 4;
        public const int BUZ = 5;
        public const int DIO = 6;
        public const int F = 7;
        public const int mF = 8;
        public const int uF = 9;
        public const int nF = 10;
        public const int Hz = 11;
        public const int kHz = 12;
        public const int MHz = 13;
        public const int krpm = 14;
        public const int uA = 15;
        public const int mA = 16;
        public const int A = 17;
        public const int oC = 18;
        public const int oF = 19;
        public const int dt = 20;
        public const int pmA = 21;
        public const int dBm = 22;
        public const int OM_dBm = 23;
        public const int kVA = 24;
        public const int VAR = 25;
        public const int VA = 26;
        public const int nS = 27;
        public const int END_INDEX = 27;
    }

    public class FUNC2
    {
        public FUNC2()
        {
        }

        /// <summary>
        /// END_INDEX2 is the last valid index (T1_T2 = 5) into FUNC.type.
        /// </summary>
        public const int DC = 0;
        public const int AC = 1;
        public const int AD = 2;
        public const int T1 = 3;
        public const int T2 = 4;
        public const int T1_T2 = 5;
        public const int END_INDEX2 = 5;
    }

    /// <summary>
    /// Return codes of the meter driver; 0 is success.
    /// </summary>
    public enum DMM_RETURN
    {
        _OK = 0,
    }

    /// <summary>
    /// Common function ids: each is the FUNC1 index of its unit.
    /// </summary>
    public enum eFunc
    {
        /// <summary>
        /// Casting to int gives a FUNC1 index: FUNC_CAP is 7, which reads "F" from FUNC.Array.
        /// </summary>
        FUNC_ACV = FUNC1.V,
        FUNC_OHM = FUNC1.OM,
        FUNC_BEEP = FUNC1.BUZ,
        FUNC_DIODE = FUNC1.DIO,
        FUNC_CAP = FUNC1.F,
        FUNC_FREQ = FUNC1.Hz,
        FUNC_SPEED = FUNC1.krpm,
        FUNC_APLUS = FUNC1.A,
        FUNC_TEMPERATURE = FUNC1.oC,
        FUNC_TEMPERATURE_F = FUNC1.oF,
        FUNC_DUTY = FUNC1.dt,
        FUNC_ACPER = FUNC1.pmA,
        FUNC_DBM = FUNC1.dBm,
        FUNC_DBMOHM = FUNC1.OM_dBm,
        FUNC_VAR = FUNC1.VAR,
        FUNC_VA = FUNC1.VA,
    }

    /// <summary>
    /// Model names as stored in the device settings.
    /// </summary>
    public class MODEL_NAME
    {
        public const string PC700_710_7000 = "PC700/710/720M/7000";
        public const string PC773 = "PC773";
    }

    /// <summary>
    /// Request type and function-code bits of the PC700/710/720M/7000 meters.
    /// </summary>
    public class DMM_DEF
    {
        /// <summary>
        /// Request type of a live reading.
        /// </summary>
        public const int SYNC_REAL_DATA = 0x01;

        /// <summary>
        /// Bit 31 of the decoders' function code is the low-battery segment; FUNC_MASK clears it.
        /// </summary>
        public const long FUNC_BATT_OK = 0x80000000;
        /// <summary>
        /// These constants are long, so 0x80000000 stays positive. For example, 0x80000012 &amp;
        /// FUNC_MASK gives 0x12.
        /// </summary>
        public const long FUNC_MASK = 0x7FFFFFFF;
    }
}
