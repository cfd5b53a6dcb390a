/*
 * Polls a meter through two native HidApi.dll calls and turns each raw response into a ValueInfo
 * holding main and sub readings, function codes and a battery flag. getMeasureValue drives the
 * whole path: it requests a real-time sample for the current Model, copies the response, and hands
 * it to a PC700 or PC7000 analyzer depending on Model. It then scales the decoded readings by
 * their exponents and formats them through getDmmMainData, getPC7000MainData or getDmmSubData. The
 * retryCounter and tempFunc fields carry state between calls on one instance: two failed reads in
 * a row make it try the other model, and the last temperature unit seen is reused for temperature
 * functions that carry no unit.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using DMMDataAnalysis;

namespace PCLink7
{
    /// <summary>
    /// Keeps Model at GMH_MODEL_7 or GMH_MODEL_8 and may switch between the two on its own when
    /// reads keep failing; Handle and Model are inherited from MeasureGetter.
    /// </summary>
    public class PC7x0MeasureGetter : MeasureGetter
    {
        /// <summary>
        /// Pattern used for temperature readings: it rounds to a whole number and pads to at least
        /// three digits, so 25.6 becomes "026".
        /// </summary>
        private const string digitTempStr = "{0:000}";
        /// <summary>
        /// Last temperature unit (the Celsius or Fahrenheit eFunc value) recorded by
        /// changeCommonFunc; it is -1 until a function with an explicit unit has been seen. It
        /// survives across readings, so a later T1/T2 function without a unit inherits it.
        /// </summary>
        private int tempFunc = -1;
        //When getDmmData cant get, we try to change the mode.
        private int retryCounter=0;

        /// <summary>
        /// Asks the device behind hHIDDev to start sending data of the given type for the given
        /// model; a non-_OK return aborts getMeasureValue with that code.
        /// </summary>
        [DllImport(@"HidApi.dll", EntryPoint = "requestDmmData")]
        private static extern int requestDmmData(IntPtr hHIDDev,  int modelId, int typeId);
        /// <summary>
        /// Reads up to rcvLen bytes of the response and hands back a pointer to them through
        /// byInBytes; that pointer, not the caller's buffer, is what the bytes are copied from.
        /// </summary>
        [DllImport(@"HidApi.dll", EntryPoint = "getDmmData")]
        private static extern int getDmmData(IntPtr hHIDDev, int rcvLen, out IntPtr byInBytes);

        /// <summary>
        /// Returns a DMM_RETURN code or the analyzer's code. value is always assigned but is only
        /// filled in once the read and the analysis both get past their error checks. Each call
        /// does one request/read round trip, or two when the other model is tried, and may change
        /// Model.
        /// </summary>
        public override int getMeasureValue(out ValueInfo value)
        {
            // Created before any early return because an out parameter must be assigned on every
            // path, so callers get an empty ValueInfo on failure.
            value = new ValueInfo();
            int ret = (int)DMMCommonInfo.DMM_RETURN._OK;

            bool bIsValid = false;
            string str = null;
            int sure_digit = 0;
            long main_func = 0;
            bool bls_AC_DC = false;
            string str_sub = null;
            long sub_main_func = 0;

            int result, exponent = 0, sub_result = 0, sub_exponent = 0;

            // Any model other than the two supported ones is reset to GMH_MODEL_7, which also
            // decides which analyzer and formatter run below.
            if (this.Model != FormConst.GMH_MODEL_7 && this.Model != FormConst.GMH_MODEL_8)
            {
                this.Model = FormConst.GMH_MODEL_7;
            }

            //Request to start.
            result = requestDmmData(this.Handle, this.Model, DMMCommonInfo.DMM_DEF.SYNC_REAL_DATA);
            // A failed request returns before any unmanaged memory is allocated, so nothing needs
            // freeing on this path.
            if (result != (int)DMMCommonInfo.DMM_RETURN._OK)
            {
                return result;
            }

            //To get the response data.
            IntPtr rcvBuffer = Marshal.AllocHGlobal(FormConst.RESPONCE_SIZE);
            // rcvBytes starts as the allocated buffer but is overwritten by getDmmData's out
            // value, which may point elsewhere.
            IntPtr rcvBytes = rcvBuffer;
            result = getDmmData(this.Handle, FormConst.RESPONCE_SIZE, out rcvBytes);
            if (result != (int)DMMCommonInfo.DMM_RETURN._OK)
            {
                //When getting the data fails twice in succession, 
                //it is supposed that the machine and the model setting differ, 
                //In that case, We try to get the data by the other side of the models. 
                if (retryCounter == 0)
                {
                    // The first failure is only counted; the code falls through, frees the buffer
                    // and returns this failure code below.
                    retryCounter++;
                }
                else
                {
                    // Resetting here means the next pair of consecutive failures triggers another
                    // switch; the other model is tried once, inside this same call.
                    retryCounter = 0;
                    // Model is switched only when both the request and the read for the other
                    // model succeed; otherwise result keeps the failing code and Model stays as it
                    // was.
                    if (this.Model == FormConst.GMH_MODEL_7)
                    {
                        result = requestDmmData(this.Handle, FormConst.GMH_MODEL_8, DMMCommonInfo.DMM_DEF.SYNC_REAL_DATA);
                        if (result == (int)DMMCommonInfo.DMM_RETURN._OK)
                        {
                            result = getDmmData(this.Handle, FormConst.RESPONCE_SIZE, out rcvBytes);
                            if (result == (int)DMMCommonInfo.DMM_RETURN._OK)
                            {
                                this.Model = FormConst.GMH_MODEL_8;
                            }
                        }
                    }
                    else
                    {
                        result = requestDmmData(this.Handle, FormConst.GMH_MODEL_7, DMMCommonInfo.DMM_DEF.SYNC_REAL_DATA);
                        if (result == (int)DMMCommonInfo.DMM_RETURN._OK)
                        {
                            result = getDmmData(this.Handle, FormConst.RESPONCE_SIZE, out rcvBytes);
                            if (result == (int)DMMCommonInfo.DMM_RETURN._OK)
                            {
                                this.Model = FormConst.GMH_MODEL_7;
                            }
                        }
                    }
                }
            }
            else
            {
                // Any successful read clears the count, so only consecutive failures lead to a
                // model switch.
                retryCounter = 0;
            }

            byte[] responseArray = new byte[FormConst.RESPONCE_SIZE];
            // The copy runs before the result check so that the allocated block is freed on both
            // the success path and the failure path.
            Marshal.Copy(rcvBytes, responseArray, 0, FormConst.RESPONCE_SIZE);
            // Only the block allocated above is released here; a different pointer returned by
            // getDmmData is not freed by this method.
            Marshal.FreeHGlobal(rcvBuffer);


            // Reached by a first failure, and by a second failure whose fallback model also
            // failed.
            if (result != (int)DMMCommonInfo.DMM_RETURN._OK)
            {
                return result;
            }

            // value.rawData must hold at least RESPONCE_SIZE bytes for this copy.
            for (int i = 0; i < responseArray.Length; i++)
            {
                value.rawData[i] = responseArray[i];
            }

            // GMH_MODEL_8 responses are decoded by PC7000 and all others by PC700, and both fill
            // the same outputs. From here on, result no longer holds a DMM_RETURN code: it
            // receives the main reading's exponent offset from the analyzer, and sub_result does
            // the same for the sub reading.
            if (this.Model != FormConst.GMH_MODEL_8)
            {
                PC700 pc700 = new PC700();
                ret = pc700.analyzeData(responseArray, out bIsValid,
                                        out sure_digit, out str, out exponent , out main_func, out bls_AC_DC,
                                        out str_sub, out sub_exponent, out sub_main_func, out result, out sub_result);
            }
            else
            {
                PC7000 pc7000 = new PC7000();
                ret = pc7000.analyzeData(responseArray, out bIsValid,
                                        out sure_digit, out str, out exponent, out main_func, out bls_AC_DC,
                                        out str_sub, out sub_exponent, out sub_main_func, out result, out sub_result);
            }

            //Error
            if ((ret == -1) ||
                (ret == 386) ||
                (ret == 387) ||
                (ret == 1167) ||
                (ret == 128) ||
                (ret == -1) ||
                (ret == 258))
            {
                // Only the listed codes abort; any other ret value is treated as usable, the value
                // is filled, and ret is returned at the end.
                return ret;
            }

            //assign the analysed value
            long tMainFunc = main_func & DMMCommonInfo.DMM_DEF.FUNC_MASK;
            // Bits outside FUNC_MASK are stripped so the remainder can be compared against nFunc
            // values; the unmasked main_func is still used later for the battery flag.
            long tSubFunc = sub_main_func & DMMCommonInfo.DMM_DEF.FUNC_MASK;

            double dValue;
            // These receive the pattern the formatter picked; they stay null for functions the
            // formatter has no case for.
            string mainFormat = null;
            string subFormat = null;

            //main value
            if (double.TryParse(str, out dValue))
            {
                // When exponent is 0 the reading is left unscaled and result is ignored. Otherwise
                // the shift is exponent minus result: exponent 3 and result 1 give tExp 2, so
                // "1.234" becomes 123.4, and getDmmMainData's index 2 pattern then prints "123.4".
                int tExp = exponent;
                if (exponent != 0)
                {
                    tExp = exponent - result;
                    dValue = dValue * Math.Pow(10, tExp);
                }
                // The formatter follows the same Model test as the analyzer choice, so only
                // GMH_MODEL_8 gets the digit-count aware patterns.
                if (this.Model != FormConst.GMH_MODEL_8)
                {
                    str = getDmmMainData(tExp, dValue, str, tMainFunc, ref mainFormat);
                }
                else
                {
                    str = getPC7000MainData(tExp, dValue, str, tMainFunc, ref mainFormat);
                }
            }
            else if (str != DMMCommonInfo.DMM_STATUS.OverLoad)
            {
                // An unparsable main reading is kept only when it equals the overload marker;
                // anything else is cleared to null.
                str = null;
            }

            //sub value
            if (double.TryParse(str_sub, out dValue))
            {
                int tExp = sub_exponent;
                if (sub_exponent != 0)
                {
                    // Same shift rule as the main reading, using sub_exponent and sub_result.
                    tExp = sub_exponent - sub_result;
                    dValue = dValue * Math.Pow(10, tExp);
                }
                // The sub reading always goes through getDmmSubData, whichever model is active.
                str_sub = getDmmSubData(tExp, dValue, str_sub, tSubFunc, ref subFormat);
            }
            else
            {
                // Unlike the main reading, an unparsable sub reading is cleared even when it is
                // the overload marker.
                str_sub = null;
            }

            // Main is converted before sub, so when the main function carries a temperature unit,
            // a unit-less sub temperature function in the same reading inherits it through
            // tempFunc.
            value.mainFunc1 = changeCommonFunc((nFunc)(int)tMainFunc);
            value.mainFunc2 = changeCommonFunc2(tMainFunc);
            // ansiExponent stores the analyzer's offset held in result, not the tExp shift applied
            // above.
            value.ansiExponent = result;
            value.mainValue = str;

            value.subFunc1 = changeCommonFunc((nFunc)(int)tSubFunc);
            value.subFunc2 = changeCommonFunc2(tSubFunc);
            value.ansiSubExponent = sub_result;
            value.subValue = str_sub;

            // Uses the unmasked main_func, and the flag is set whenever the FUNC_BATT_OK bit is
            // nonzero.
            value.bIsLowBattery = !(0 == (main_func & DMMCommonInfo.DMM_DEF.FUNC_BATT_OK));
            return ret;
        }

        /// <summary>
        /// Maps a device function code to the shared eFunc value, or -1 for codes it does not list.
        /// Several voltage codes, including DC and AC+DC, map to FUNC_ACV, and all three current
        /// codes map to FUNC_APLUS; changeCommonFunc2 supplies the AC/DC distinction. Temperature
        /// codes that name a unit also record that unit in tempFunc as a side effect.
        /// </summary>
        private int changeCommonFunc(nFunc dwF){
            int tRet;
            switch (dwF)
            {
                case (nFunc.nFunc_AcV):
                case (nFunc.nFunc_AcV6):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_ACV;
                        break;
                    }
                case (nFunc.nFunc_DcV):
                case (nFunc.nFunc_DcV6):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_ACV;
                        break;
                    }
                case (nFunc.nFunc_AcDcV):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_ACV;
                        break;
                    }
                case (nFunc.nFunc_Cx):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_CAP;
                        break;
                    }
                case (nFunc.nFunc_Dx):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_DIODE;
                        break;
                    }
                case (nFunc.nFunc_V):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_ACV;
                        break;
                    }
                case (nFunc.nFunc_TC):
                case (nFunc.nFunc_T2C):
                case (nFunc.nFunc_T1C):
                case (nFunc.nFunc_T1T2C):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_TEMPERATURE;
                        tempFunc = (int)DMMCommonInfo.eFunc.FUNC_TEMPERATURE;
                        break;
                    }
                case (nFunc.nFunc_TF):
                case (nFunc.nFunc_T2F):
                case (nFunc.nFunc_T1F):
                case (nFunc.nFunc_T1T2F):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_TEMPERATURE_F;
                        tempFunc = (int)DMMCommonInfo.eFunc.FUNC_TEMPERATURE_F;
                        break;
                    }
                // Unit-less temperature codes reuse the last recorded unit and fall back to
                // Celsius only when no unit has yet been seen on this instance.
                case (nFunc.nFunc_T2):
                case (nFunc.nFunc_T1):
                case (nFunc.nFunc_T1T2):
                    {
                        if (tempFunc != -1)
                        {
                            tRet = tempFunc;
                        }
                        else
                        {
                            tRet = (int)DMMCommonInfo.eFunc.FUNC_TEMPERATURE;
                        }
                        break;
                    }
                case (nFunc.nFunc_Ohm):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_OHM;
                        break;
                    }
                case (nFunc.nFunc_Beep):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_BEEP;
                        break;
                    }
                case (nFunc.nFunc_S):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_SPEED;
                        break;
                    }
                case (nFunc.nFunc_AcA):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_APLUS;
                        break;
                    }
                case (nFunc.nFunc_DcA):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_APLUS;
                        break;
                    }
                case (nFunc.nFunc_AcDcA):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_APLUS;
                        break;
                    }
                case (nFunc.nFunc_Hz):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_FREQ;
                        break;
                    }
                case (nFunc.nFunc_Duty):
                case (nFunc.nFunc_THD):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_DUTY;
                        break;
                    }
                case (nFunc.nFunc_dB):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_DBM;
                        break;
                    }
                case (nFunc.nFunc_dB_Ohm):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_DBMOHM;
                        break;
                    }
                case (nFunc.nFunc_W):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_DBMOHM;
                        break;
                    }
                case (nFunc.nFunc_VA):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_VA;
                        break;
                    }
                case (nFunc.nFunc_VAR):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_VAR;
                        break;
                    }
                case (nFunc.nFunc_AcPer):
                    {
                        tRet = (int)DMMCommonInfo.eFunc.FUNC_ACPER;
                        break;
                    }
                default:
                    {
                        tRet = -1;
                        break;
                    }
            }
            return tRet;
        }

        /// <summary>
        /// Returns a secondary code: 0 for DC voltage or current, 1 for AC, 2 for AC+DC, and 3, 4
        /// and 5 for the T1, T2 and T1T2 temperature variants regardless of unit. Every other
        /// function gives -1.
        /// </summary>
        private int changeCommonFunc2(long dwFunc)
        {
            int iRet;
            switch ((nFunc)(int)dwFunc)
            {
                case (nFunc.nFunc_DcV):
                case (nFunc.nFunc_DcA):
                case (nFunc.nFunc_DcV6):
                    {
                        iRet = 0;
                        break;
                    }
                case (nFunc.nFunc_AcV):
                case (nFunc.nFunc_AcA):
                case (nFunc.nFunc_AcV6):
                    {
                        iRet = 1;
                        break;
                    }
                case (nFunc.nFunc_AcDcV):
                case (nFunc.nFunc_AcDcA):
                    {
                        iRet = 2;
                        break;
                    }
                case (nFunc.nFunc_T1):
                case (nFunc.nFunc_T1C):
                case (nFunc.nFunc_T1F):
                    {
                        iRet = 3;
                        break;
                    }
                case (nFunc.nFunc_T2):
                case (nFunc.nFunc_T2C):
                case (nFunc.nFunc_T2F):
                    {
                        iRet = 4;
                        break;
                    }
                case (nFunc.nFunc_T1T2):
                case (nFunc.nFunc_T1T2C):
                case (nFunc.nFunc_T1T2F):
                    {
                        iRet = 5;
                        break;
                    }
                default:
                    {
                        iRet = -1;
                        break;
                    }
            }
            return iRet;
        }

        /// <summary>
        /// Formats a scaled reading for the PC700 path. The index 0..3 picks 0.000, 00.00, 000.0 or
        /// 0000, one more digit before the point per step, so 1.5 at index 1 prints "01.50".
        /// Negative exponents are wrapped by adding FormConst.DIGIT first. Functions without a
        /// case, and nFunc_VAauto, return value.ToString() and leave format untouched; ansiReading
        /// is not read here.
        /// </summary>
        public String getDmmMainData(int iExp, double value, string ansiReading, long dwFunc, ref string format)
        {
            if (iExp < 0)
            {
                iExp += FormConst.DIGIT;
            }
            double dispData = value;
            // This default survives when the function has no case, or when a Cx exponent falls
            // outside -2..4.
            string returnData = value.ToString();

            // Any index outside 0..3 that reaches a lookup below throws IndexOutOfRangeException,
            // so each case's wrapping must bring iExp into range.
            string[] formatArray = { "{0:0.000}", "{0:00.00}", "{0:000.0}", "{0:0000}" };
            switch ((nFunc)(int)dwFunc)
            {
                case (nFunc.nFunc_AcV):
                case (nFunc.nFunc_AcDcV):
                case (nFunc.nFunc_Dx):
                case (nFunc.nFunc_V):
                case (nFunc.nFunc_dB):
                case (nFunc.nFunc_dB_Ohm):
                case (nFunc.nFunc_DcV):
                case (nFunc.nFunc_AcV6):
                case (nFunc.nFunc_DcV6):
                    {
                        // Repeats the wrap in case iExp is still negative after the first
                        // addition.
                        if (iExp < 0)
                        {
                            iExp += FormConst.DIGIT;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_AcA):
                case (nFunc.nFunc_DcA):
                case (nFunc.nFunc_AcDcA):
                    {
                        if (iExp < 0)
                        {
                            // For a value that is still negative, the remainder is taken first; C#
                            // % keeps the sign of iExp, so (iExp % DIGIT) + DIGIT lands between 1
                            // and DIGIT.
                            iExp = (iExp % FormConst.DIGIT) + FormConst.DIGIT;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_Hz):
                case (nFunc.nFunc_Duty):
                    {
                        // Reduces a non-negative iExp to 0..DIGIT-1; a negative one stays
                        // negative, because C# % keeps the dividend's sign.
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_Cx):
                    {
                        // Only -2..4 are handled, and any other exponent leaves the default text
                        // and format. For 0..4 the index is iExp % DIGIT, and for -1 and -2 it is
                        // (iExp + DIGIT) % DIGIT.
                        switch (iExp)
                        {
                            case 4:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 3:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 2:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 1:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 0:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case -1:
                                {
                                    iExp = (iExp + FormConst.DIGIT) % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case -2:
                                {
                                    iExp = (iExp + FormConst.DIGIT) % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                        }

                        break;
                    }
                case (nFunc.nFunc_S):
                    {
                        // Speed readings use iExp as it stands after the initial wrap, with no
                        // modulo.
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_T2):
                case (nFunc.nFunc_T1):
                case (nFunc.nFunc_T1T2):
                case (nFunc.nFunc_T2C):
                case (nFunc.nFunc_T2F):
                case (nFunc.nFunc_T1C):
                case (nFunc.nFunc_T1F):
                case (nFunc.nFunc_T1T2C):
                case (nFunc.nFunc_T1T2F):
                    {
                        // All temperature variants ignore iExp and use the fixed three-digit
                        // whole-number pattern.
                        returnData = String.Format(digitTempStr, dispData);
                        format = digitTempStr;
                        break;
                    }
                case (nFunc.nFunc_Ohm):
                case (nFunc.nFunc_Beep):
                    {
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                // The result stays value.ToString() and format is left unset; setting iExp has no
                // effect on what is returned.
                case (nFunc.nFunc_VAauto):
                    {
                        iExp = 0;
                        break;
                    }
            }
            return returnData;
        }

        /// <summary>
        /// Formats a scaled reading for the GMH_MODEL_8 path. Unlike getDmmMainData it also reads
        /// ansiReading: the number of digit characters in it chooses a pattern set of 3, 4, 6 or
        /// otherwise 5 digits, and iExp indexes into that set. nFunc_TC and nFunc_TF go through the
        /// voltage branch here, while the per-probe temperature codes have no case and return
        /// value.ToString().
        /// </summary>
        public String getPC7000MainData(int iExp, double value, string ansiReading, long dwFunc, ref string format)
        {
            if (iExp < 0)
            {
                iExp += FormConst.DIGIT;
            }
            double dispData = value;
            string returnData = value.ToString();

            //Decide the display digit
            int digitNumber = 5;
            double ansiData;
            // If ansiReading does not parse, null included, digitNumber stays 5.
            if (Double.TryParse(ansiReading, out ansiData))
            {
                int direc = 0;

                // Counts only the characters '0' to '9' and ignores sign, decimal point and
                // anything else, so "-12.500" counts 5.
                for (int i = 0; i < ansiReading.Length; ++i)
                {
                    if ((ansiReading[i] >= '0') && (ansiReading[i] <= '9'))
                    {
                        direc++;
                    }
                }
                digitNumber = direc;
            }

            string[] formatArray;
            // In each set, entry i has i+1 digits before the point and the total digit count
            // matches the set; for example, the 5-digit set turns 12.5 at index 1 into "12.500".
            // The 4-digit set's last entry pads to five integer digits.
            switch (digitNumber)
            {
                case (4):
                    {
                        formatArray = new string[] { "{0:0.000}", "{0:00.00}", "{0:000.0}", "{0:00000}" };
                        break;
                    }
                case (3):
                    {
                        // The three-digit set reuses the temperature pattern as its whole-number
                        // entry.
                        formatArray = new string[] { "{0:0.00}", "{0:00.0}", digitTempStr };
                        break;
                    }
                case (6):
                    {
                        formatArray = new string[] { "{0:0.00000}", "{0:00.0000}", "{0:000.000}", "{0:0000.00}", "{0:00000.0}" ,  "{0:000000}" };
                        break;
                    }
                default:
                    {
                        formatArray = new string[] { "{0:0.0000}", "{0:00.000}", "{0:000.00}", "{0:0000.0}", "{0:00000}" };
                        break;
                    }
            }
            // The three- and four-digit sets are shorter than the exponent range, so an exponent
            // past the chosen set is clamped to its last entry for every function.
            if (iExp >= formatArray.Length)
            {
                iExp = formatArray.Length - 1;
            }


            switch ((nFunc)(int)dwFunc)
            {
                case (nFunc.nFunc_AcV):
                case (nFunc.nFunc_AcDcV):
                case (nFunc.nFunc_Dx):
                case (nFunc.nFunc_V):
                case (nFunc.nFunc_dB):
                case (nFunc.nFunc_dB_Ohm):
                case (nFunc.nFunc_DcV):
                case (nFunc.nFunc_TC):
                case (nFunc.nFunc_TF):
                case (nFunc.nFunc_AcV6):
                case (nFunc.nFunc_DcV6):
                    {
                        if (iExp < 0)
                        {
                            iExp += FormConst.DIGIT;
                        }
                        // This second clamp catches an index pushed past the set by the negative
                        // wrap just above.
                        if (iExp >= formatArray.Length)
                        {
                            iExp = formatArray.Length-1;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_AcA):
                case (nFunc.nFunc_DcA):
                case (nFunc.nFunc_AcDcA):
                    {
                        // Unlike the voltage branch, this branch has no second clamp, so the
                        // wrapped index must already fit the chosen set.
                        if (iExp < 0)
                        {
                            iExp = (iExp % FormConst.DIGIT) + FormConst.DIGIT;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_Hz):
                case (nFunc.nFunc_Duty):
                    {
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                // Same -2..4 exponent handling as the Cx branch of getDmmMainData, but the index
                // is applied to the digit-count set chosen above.
                case (nFunc.nFunc_Cx):
                    {
                        switch (iExp)
                        {
                            case 4:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 3:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 2:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 1:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case 0:
                                {
                                    iExp = iExp % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case -1:
                                {
                                    iExp = (iExp + FormConst.DIGIT) % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                            case -2:
                                {
                                    iExp = (iExp + FormConst.DIGIT) % FormConst.DIGIT;
                                    returnData = String.Format(formatArray[iExp], dispData);
                                    format = formatArray[iExp];
                                    break;
                                }
                        }

                        break;
                    }
                case (nFunc.nFunc_S):
                    {
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_Ohm):
                case (nFunc.nFunc_Beep):
                    {
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_VAauto):
                    {
                        iExp = 0;
                        break;
                    }
            }
            // Functions without a case return value.ToString() and leave format unchanged.
            return returnData;

        }

        /// <summary>
        /// Formats the scaled sub reading for both models using getDmmMainData's fixed four-entry
        /// pattern set, over a narrower list of functions: AC voltage, nFunc_AcPer, AC current,
        /// frequency, most temperature variants, Ohm and Beep. Anything else, including plain
        /// nFunc_T1 and nFunc_T1T2, returns value.ToString() and leaves format unset.
        /// </summary>
        public String getDmmSubData(int iExp, double value, string ansiReading, long dwFunc, ref string format)
        {
            if (iExp < 0)
            {
                iExp += FormConst.DIGIT;
            }
            double dispData = value;
            string returnData = value.ToString();

            // The same index rules as getDmmMainData apply, so any lookup outside 0..3 throws
            // IndexOutOfRangeException.
            string[] formatArray = { "{0:0.000}", "{0:00.00}", "{0:000.0}", "{0:0000}" };
            switch ((nFunc)(int)dwFunc)
            {
                case (nFunc.nFunc_AcV):
                case (nFunc.nFunc_AcPer):
                    {
                        if (iExp < 0)
                        {
                            iExp += FormConst.DIGIT;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_AcA):
                    {
                        if (iExp < 0)
                        {
                            iExp = (iExp % FormConst.DIGIT) + FormConst.DIGIT;
                        }
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                case (nFunc.nFunc_Hz):
                    {
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
                // The temperature variants ignore iExp and use the fixed three-digit whole-number
                // pattern, as they do for the main reading.
                case (nFunc.nFunc_T2):
                case (nFunc.nFunc_T2C):
                case (nFunc.nFunc_T2F):
                case (nFunc.nFunc_T1C):
                case (nFunc.nFunc_T1F):
                case (nFunc.nFunc_T1T2C):
                case (nFunc.nFunc_T1T2F):
                    {
                        returnData = String.Format(digitTempStr, dispData);
                        format = digitTempStr;
                        break;
                    }
                case (nFunc.nFunc_Ohm):
                case (nFunc.nFunc_Beep):
                    {
                        iExp = iExp % FormConst.DIGIT;
                        returnData = String.Format(formatArray[iExp], dispData);
                        format = formatArray[iExp];
                        break;
                    }
            }

            return returnData;
        }
    }

}
