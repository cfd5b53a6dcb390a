/*
 * Maps numeric status and error codes to localized messages and decides which codes are grave.
 * Messages come from the shared resource manager, so ResourceMng must have its manager set before
 * getErrorString runs.
 */
using System;
using System.Text;

namespace PCLink7
{
    class Error
    {
         // ---error status code---
        public const int REPORT1_LOSS = 386;
        public const int REPORT23_LOSS = 387;

        // ---error code---
        public const int ERROR_DEVICE_NOT_CONNECTED = 1167;
        public const int WAIT_ABANDONED = 128;
        public const int WAIT_TIMEOUT = 258;
        public const int WAIT_FAILED = -1;
        public const int OK = 0;

        public enum ErrorOrder
        {
            /// <summary>
            /// The enum member reuses the device-not-connected code, so casting 1167 gives
            /// DEVICE_ABNORMALITY.
            /// </summary>
            DEVICE_ABNORMALITY = ERROR_DEVICE_NOT_CONNECTED,
        }

        //---erロール回数最大値---
        public const int ERR_CNT_MAX = 2;


        public String getErrorString(int error)
        {
            String sErrString = null;

            // Both report-loss codes give the same message. Every code not listed, including the
            // wait codes and OK, falls to the generic cannot-continue message.
            switch  (error)
            {
            case REPORT1_LOSS:
                sErrString = ResourceMng.Instance.resMgr.GetString("MeasuringDataIsNotAbleToGotten");
                break;
            case REPORT23_LOSS:
                sErrString = ResourceMng.Instance.resMgr.GetString("MeasuringDataIsNotAbleToGotten");
                break;

            case ERROR_DEVICE_NOT_CONNECTED:        
                sErrString = ResourceMng.Instance.resMgr.GetString("DeviceIsNotAbleToBeFound");
                break;
            default:
                sErrString = ResourceMng.Instance.resMgr.GetString("MeasuringIsNotAbleToBeContinued");
                break;
            }

            return sErrString;
        }

        public bool isGraveError(int error)
        {
            // Only these four codes count as grave, so WAIT_TIMEOUT, WAIT_ABANDONED and OK return
            // false.
            if (error == REPORT1_LOSS || error == REPORT23_LOSS || error == ERROR_DEVICE_NOT_CONNECTED
                    || error == WAIT_FAILED)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


    }
}
