/*
 * Collects the application's fixed values: Win32 message and system-command codes, USB vendor and
 * product IDs and model strings, measurement intervals, graph, screen-layout and file limits,
 * alarm, user-permission and color defaults, and per-unit relative ranges. Most are const ints in
 * small holder classes, so their values are copied into callers at compile time. COLOR and
 * RELATIVE instead hold static fields, which any code can reassign at run time. Several small
 * classes and enums reuse these constants as their own values, so two naming schemes map to the
 * same numbers. DeviceInfo is the only class with instance state: a per-device record of handle,
 * path, serial number and model.
 */
using System;
using System.Drawing;

namespace PCLink7 {
    class APP {
        public const String NAME = "PCLink7"; // C#ではConstは暗黙的にstatic
        public const String VERSION = "1.43";
    }

    class SETTING_DEF {
        /// <summary>
        /// Holds the same value as SYS_DEF.DEV_MAX, but the two are separate constants, so changing
        /// one does not change the other.
        /// </summary>
        public const int DEV_MAX = 10;
    }

    class WINDOWS_FORM {
        public const int LINE_WIDTH = 3;
    }

    class WINDOWS_DEF {
        /// <summary>
        /// These are the Windows-defined message and system-command codes, so each value must match
        /// the Windows headers exactly to compare equal to what the system sends.
        /// </summary>
        public const int SC_CLOSE = 0xF060;
        public const int MF_BYCOMMAND = 0x00000000;
        public const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Windows uses the low four bits of a WM_SYSCOMMAND wParam internally, so wParam must be
        /// ANDed with SC_MASK before comparing it to SC_MINIMIZE, SC_MAXIMIZE or SC_RESTORE; for
        /// example 0xF032 &amp; 0xFFF0 = 0xF030, which matches SC_MAXIMIZE.
        /// </summary>
        public const int SC_MASK = 0xFFF0;
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_RESTORE = 0xF120;
        public const int WM_MOUSEWHEEL = 0x020A;
        /// <summary>
        /// Windows sends this message for a left double-click on the non-client area, such as the
        /// title bar.
        /// </summary>
        public const int WM_NCLBUTTONDBLCLK = 0x00A3; // 最大化はここで修正
    }


    class SYS_DEF       /* for dynamic browse project */
    {
        /// <summary>
        /// DeviceInfo.CH.DEVICE_NUM and DeviceCounts.GENERALMAX both take this value, so changing
        /// it changes both of them.
        /// </summary>
        public const int CH_MAX = 8;
        public const int SUB_CH = 8;
        public const int DEV_MAX = 10;
        public const int ID_COUNT_MAX = 10;
        public const int ROW_LEN = 30;
        public const int INPUT_DIGIT_MAX = 8;
    }

    class InvalidCode {
        /// <summary>
        /// The value -1 matches the Win32 INVALID_HANDLE_VALUE; DeviceInfo casts it to IntPtr to
        /// mark a record that holds no handle.
        /// </summary>
        public const int INVALID_HANDLE_VALUE = -1;
    }

    class MODEL {
        public const String DEFAULT = "";
        public const String PC7x0 = "PC700/710/720M/7000";
        public const String PC7x0Ver110 = "PC700/710/720M";
        public const String PC773 = "PC773";
        public const String PC20 = "PC20";
    }

    class VID {
        /// <summary>
        /// All three models share one vendor ID (0x11cd and 0x11CD are the same number), so only
        /// the PID values below tell the models apart.
        /// </summary>
        public const int PC773 = 0x11cd;
        public const int PC700 = 0x11CD;
        public const int PC20 = 0x11CD;
    }

    class PID {
        public const int PC773 = 0x0773;
        public const int PC700 = 0x0700;
        public const int PC20 = 0x0020;
    }

    class BM_MODEL {
        public const int PC7x0 = 130;
        public const int PC7000 = 134;
    }

    class INTERVAL {
        /// <summary>
        /// These are selection indices, not durations; INTERVAL_VALUE gives the milliseconds for
        /// the first four, and MANUAL has no millisecond counterpart.
        /// </summary>
        public const int FAST = 0;
        public const int SEC = 1;
        public const int MIN = 2;
        public const int HOUR = 3;
        public const int MANUAL = 4;

    }

    class INTERVAL_VALUE {
        /// <summary>
        /// Values are in milliseconds: MIN is 60 * 1000 = 60,000 and HOUR is 60 * 60 * 1000 =
        /// 3,600,000.
        /// </summary>
        public const Int64 FAST = 200;
        public const Int64 SEC = 1000;
        public const Int64 MIN = 60 * 1000;
        public const Int64 HOUR = 60 * 60 * 1000;
    }

    class LANGUAGE {
        /// <summary>
        /// LanguageType.English reuses ENGLISH, so the two always share the same code, 2.
        /// </summary>
        public const int DEFAULT = 0;
        public const int JAPANESE = 1;
        public const int ENGLISH = 2;
        public const int CHINESE = 3;
    }

    public class FILE {
        public const Int64 MAX_LINE_NUM = 65000; // Excel 1つのWorksheetに書き込める行数の最大
        /// <summary>
        /// This works out to 65,000 × 16 = 1,040,000 rows.
        /// </summary>
        public const Int64 MAX_FULL_LINE_NUM = MAX_LINE_NUM * 16; // 最大でWindows環境のExcelに書き込める行数
        public const int RCV_COUNT_MAX = 50;
    }

    public class CODE {
        /// <summary>
        /// Windows line terminator, a carriage return followed by a line feed.
        /// </summary>
        public const String CRLF = "\r\n";
    }

    public class DISP {
        public const int DMM = 0;
        public const int EXCEL = 1;
    }

    public class DATA_LIST {
        /// <summary>
        /// These data-list bounds are separate from FILE.MAX_LINE_NUM, which caps rows per
        /// worksheet.
        /// </summary>
        public const int MAX_LINE_NUM = 3000;
        public const int DELETE_LINE_NUM = 200;
    }

    public class GRAPH {
        /// <summary>
        /// Graph display mode: 0 draws the channels over each other, 1 splits them into divisions.
        /// </summary>
        public const int OVER_WRITE = 0;
        public const int DIVISION = 1;

        // for prepare window
        public const int MAX_POINT = 90000;
        public const int DATE_MAX = 100;
        public const int DIVISION_1 = 6; // default
        public const int DIVISION_2 = 8; // 縦軸目盛
        public const int DIVISION_3 = 10; // 縦軸目盛
        /// <summary>
        /// Zoom levels are indices 0 to 12, running from ZOOM_OUT6 up to ZOOM_IN6, with the default
        /// ZOOM_IN0 = 6 in the middle; each step in or out moves the index by one.
        /// </summary>
        public const int ZOOM_OUT6 = 0;
        public const int ZOOM_OUT5 = 1;
        public const int ZOOM_OUT4 = 2;
        public const int ZOOM_OUT3 = 3;
        public const int ZOOM_OUT2 = 4;
        public const int ZOOM_OUT1 = 5;
        public const int ZOOM_IN0 = 6; // default
        public const int ZOOM_IN1 = 7;
        public const int ZOOM_IN2 = 8;
        public const int ZOOM_IN3 = 9;
        public const int ZOOM_IN4 = 10;
        public const int ZOOM_IN5 = 11;
        public const int ZOOM_IN6 = 12;
        public const int ZOOM_COUNT = 15; // ZOOM の種類
        public const int VERTICAL_DIVISION_NUM = 20; // 縦幅変更の間隔
        public const int CURSOR_RIGHT_POSITION = 10; // 縦軸目盛
        public const int CURSOR_LEFT_POSITION = 5;
        /// <summary>
        /// The x-axis width may range from 20 to 81,920 and starts at 800.
        /// </summary>
        public const int XAXIS_MAX = 81920;
        public const int XAXIS_MIN = 20;
        public const int XAXIS_DEF = 800;
        public const int SCROLL_INIT_VALUE = 1;
    }

    public class TEXT {
        public const int MIN_HEIGHT = 12;
        public const int MIN_WIDTH = 6;
    }

    public class CODE_FORMAT {
        //   https://msdn.microsoft.com/ja-jp/library/system.text.encoding.getencoding(v=vs.110).aspx より
        public const String ASCII = "us-ascii";
        /// <summary>
        /// These are encoding names in the form that System.Text.Encoding.GetEncoding accepts.
        /// </summary>
        public const String UTF8 = "utf-8";
        public const String UTF16 = "utf-16";
        public const String SHIFT_JIS = "Shift_JIS";
        public const String JIS = "iso-2022-jp";
    }

    public class ALARM_METHOD {
        /// <summary>
        /// AlarmFileMethodProvider.Method reuses these two values and names CLEAR as REFRESH.
        /// </summary>
        public const int ADD = 0;
        public const int CLEAR = 1;
    }

    public class ALARM_PATTERN {
        public const int OVER = 0;
        public const int UNDER = 1;
        public const int OVER_UNDER = 2;
        public const int RANGE = 3;
    }

    public class ALARM_PATH {
        /// <summary>
        /// This is a bare file name with no directory part.
        /// </summary>
        public const string FILE = "AlarmInfo.csv";
    }

    public class SCHEDULE_PATH {
        public const string FILE = "ScheduleInfo.csv";
    }

    public class FILE_HADER {
        /// <summary>
        /// A UTF-8 BOM (EF BB BF) is 3 bytes and a UTF-16 BOM (FF FE or FE FF) is 2 bytes; these
        /// are the leading bytes that are a BOM rather than text.
        /// </summary>
        public const int UTF8_BOM = 3; // UTF-8 BOM のバイト数
        public const int UNICODE_BOM = 2; // UTF-16 BOM のバイト数
    }

    public class SCHEDULE {
        public const int OUT = 0;
        public const int IN = 1;
    }

    public class PASSWORD {
        public const String DEFAULT = "pclink";
    }

    public class USER {
        /// <summary>
        /// There are six user slots: index 0 is the administrator (ADMIN_NUM) and 1 to 5 are
        /// ordinary users.
        /// </summary>
        public const int NUM_MAX = 6; // 1 to 5 and ADMIN(0)
        /// <summary>
        /// Permission item indices run from 0 to 8, and ITEM_MAX = 9 is their count, so an array
        /// indexed by item needs length ITEM_MAX.
        /// </summary>
        public const int ITEM_START = 0;
        public const int ITEM_PAUSE = 1;
        public const int ITEM_END = 2;
        public const int ITEM_DELETE = 3;
        public const int ITEM_FILE = 4;
        public const int ITEM_EDIT = 5;
        public const int ITEM_DISP = 6;
        public const int ITEM_MEAS = 7;
        public const int ITEM_SETTING = 8;
        public const int ITEM_MAX = 9; // fixed
        public const int ADMIN_NUM = 0;
    }

    public class COLOR {
        /// <summary>
        /// These are static fields rather than const because Color is a struct and cannot be a
        /// compile-time constant; they are therefore mutable, and any code can overwrite a default.
        /// </summary>
        public static Color CH1_DEFAULT = Color.Blue;
        public static Color CH2_DEFAULT = Color.Green;
        public static Color CH3_DEFAULT = Color.Brown;
        public static Color CH4_DEFAULT = Color.Magenta;
        public static Color CH5_DEFAULT = Color.Red;
        public static Color CH6_DEFAULT = Color.Cyan;
        public static Color CH7_DEFAULT = Color.Orange;
        public static Color CH8_DEFAULT = Color.Black;
        public static Color CHSUB_DEFAULT = Color.DarkMagenta;

        public static Color BACK_NORMAL_DEFAULT = Color.White;
        public static Color BACK_READ_DEFAULT = Color.LightGray;
        public static Color SCALE_LINE_DEFAULT = Color.Gray;
        public static Color DATE_LINE_DEFAULT = Color.Black;
    }

    public class PRINT {
        public const int MAX_WIDTH = 770; // EXCEL表示用の最大発行幅
        public const int MAX_HEIGHT = 1000; // EXCEL表示用の最大発行高さ
    }

    public class RELATIVE {
        /// <summary>
        /// maxArray and minArray are index-aligned by the unit labels: entry i of each gives the
        /// upper and lower bound for the same unit. Both are mutable static arrays.
        /// </summary>
        public static int[] maxArray = {
        1000, //mV
        1000, //V
        1000, //OM
        1000, //BUZ
        100, //MOM
        1000, //mA
        60, //DIO
        1000, //A
        1000, //F
        1000, //mF
        1000, //uF
        1000, //nF
        1000, //Hz
        60, //kHz
        1000, //MHz
        9000, //uA
        1000, //krpm
        500, //kOM
        1000, //dt
        2000, //oF
        100, //oC
        200, //mAdt
        100, //dBm
        100000, //ETC
        100000, //nS
        100000,
        100000,
        100 //ppm
      };
        public static int[] minArray = {
          -1000, //mV
          -1000, //V
          -1000, //OM
          -1000, //BUZ
          -100, //MOM
          -1000, //mA
          -60, //DIO
          -1000, //A
          -1000, //F
          -1000, //mF
          -1000, //uF
          -1000, //nF
          -60, //Hz
          -60, //kHz
          -1000, //MHz
          -9000, //uA
          -1000, //krpm
          -500, //kOM
          -1000, //dt
          -2000, //oF
          -100, //oC
          -200, //mAdt
          -100, //dBm
          -100000, //ETC
          -100000, //nS
          -100000,
          -100000,
          -100 //ppm
      };
        /// <summary>
        /// These named per-unit bounds are separate constants and are not read from maxArray or
        /// minArray, so editing one set leaves the other unchanged.
        /// </summary>
        public const int mV_MAX = 1000;
        public const int mV_MIN = -1000;
        public const int V_MAX = 1000;
        public const int V_MIN = -1000;
        public const int OM_MAX = 1000;
        public const int OM_MIN = -1000;
        public const int BUZ_MAX = 1000;
        public const int BUZ_MIN = -1000;
        public const int krpm_MAX = 1000;
        public const int krpm_MIN = -1000;
        public const int kOM_MAX = 1000; // kΩ
        public const int kOM_MIN = -1000;
        public const int MOM_MAX = 100;
        public const int MOM_MIN = -100;
        public const int DIO_MAX = 60;
        public const int DIO_MIN = -60;
        public const int mA_MAX = 1000; //mA
        public const int mA_MIN = -1000;
        public const int uA_MAX = 9000; // uA
        public const int uA_MIN = -9000;
        public const int A_MAX = 500;
        public const int A_MIN = -500;
        public const int F_MAX = 1000;
        public const int F_MIN = -1000;
        public const int mF_MAX = 1000;
        public const int mF_MIN = -1000;
        public const int uF_MAX = 1000;
        public const int uF_MIN = -1000;
        public const int nF_MAX = 1000; // nF
        public const int nF_MIN = -1000;
        public const int Hz_MAX = 1000; // Hz
        public const int Hz_MIN = -1000;
        public const int kHz_MAX = 1000;
        public const int kHz_MIN = -1000;
        public const int MHz_MAX = 60;
        public const int MHz_MIN = -60;
        public const int dt_MAX = 100;
        public const int dt_MIN = -100;
        public const int mAdt_MAX = 200;
        public const int mAdt_MIN = -200;
        public const int oF_MAX = 2000;
        public const int oF_MIN = -2000;
        public const int oC_MAX = 1000;
        public const int oC_MIN = -1000;
        public const int dBm_MAX = 100;
        public const int dBm_MIN = -100;
        public const int nS_MAX = 100; // nS
        public const int nS_MIN = -100;
        public const int ETC_MAX = 100000;
        public const int ETC_MIN = -100000;
    }

    public class SCALING {
        public const int UNIT_POINT = 0;
        public const int UNIT_POINT_LINEAR = 1;
        public const int POINT_NONE = 5;
    }

    public class LINEARIZE {
        /// <summary>
        /// Linearizing values are limited to ±800,000 and to six digits.
        /// </summary>
        public const int COUNT_MAX = 11;
        public const String UNIT = "ppm";
        public const String LINEARIZE_TITLE = "PCLink7 Linearizing Data";
        public const int MAX_VALUE = 800000; //DMM_PWR_RANGE_Max
        public const int MIN_VALUE = -800000; //DMM_PWR_RANGE_Min
        public const int MAX_DIGIT = 6;
    }

    public class OPTION {
        /// <summary>
        /// GUI size codes 0 to 2 correspond to the SCREEN sizes SMALL, MIDDLE and LARGE; 3 selects
        /// the size automatically.
        /// </summary>
        public const int GUI_800x600 = 0;
        public const int GUI_1024x768 = 1;
        public const int GUI_1280x1024 = 2;
        public const int GUI_AUTO = 3;

        /// <summary>
        /// These are the codes for how multi-channel data is combined.
        /// </summary>
        public const int MULTI_CH_NORMAL = 0;
        public const int MULTI_CH_INTERPOLATION = 1;
        public const int MULTI_CH_UNION = 2;
    }

    public class SCREEN {
        public const int SMALL_X = 800;
        public const int SMALL_Y = 600;
        public const int MIDDLE_X = 1024;
        public const int MIDDLE_Y = 768;
        public const int LARGE_X = 1280;
        public const int LARGE_Y = 1024;

        public const int MAIN_FORM_Y = 55;
        public const int DATA_LIST_SMALL_X = 480;
        public const int INF_DISP_SMALL_X = 320;
        public const int DATA_LIST_SMALL_Y = 140;
        public const int INF_DISP_SMALL_Y = 140;
        /// <summary>
        /// The graph gets whatever height is left on the 600-pixel small screen after the main
        /// strip and the data list.
        /// </summary>
        public const int GRAPH_SMALL_Y = SMALL_Y - MAIN_FORM_Y - DATA_LIST_SMALL_Y; // 405

        public const int MAIN_FORM_HEIGHT = 60;
        public const int DATA_LIST_HEIGHT = 140;
        /// <summary>
        /// 800 - 320 = 480, the same as DATA_LIST_SMALL_X, so the data list and the info window
        /// side by side fill the 800-pixel width.
        /// </summary>
        public const int DATA_LIST_WIDTH = SMALL_X - INF_DISP_SMALL_X;
        public const int INF_DISP_HEIGHT = 140;
        public const int INF_DISP_WIDTH = INF_DISP_SMALL_X;
        public const int GRAPH_HEIGHT = 400;
        public const int GRAPH_WIDTH = SMALL_X;

        /// <summary>
        /// Window indices run from 0 to 3, and WIN_COUNT = 4 is their count; FormsInfo.FormOrder
        /// and PCLinkFormsType reuse these values.
        /// </summary>
        public const int WIN_MAIN = 0;
        public const int WIN_DATA = 1;
        public const int WIN_INFO = 2;
        public const int WIN_GRAPH = 3;
        public const int WIN_COUNT = 4;
    }

    public class READ_FILE {
        public const int DATE_INDEX = 1;
    }

    public class ACCESSORY {
        /// <summary>
        /// Accessory range indices run from 0 to 6, and MAX_COUNT = 7 is their count.
        /// </summary>
        public const int T_300PC_RANGE_C = 0;
        public const int T_300PC_RANGE_F = 1;
        public const int CL_22AD_RANGE_SMALL = 2;
        public const int CL_22AD_RANGE_LARGE = 3;
        public const int CL_20D_RANGE_20A = 4;
        public const int CL_20D_RANGE_200A = 5;
        public const int CL124_140 = 6;
        public const int MAX_COUNT = 7;
    }

    public class MAIL_TIME {
        public const int MIN = 0;
        public const int HOUR = 1;
        public const int MANUAL = 2;
    }

    public class BIT {
        /// <summary>
        /// Each constant is a one-bit mask; test a bit with (value &amp; BIT.Bn) != 0.
        /// </summary>
        public const byte B0 = 0x01;
        public const byte B1 = 0x02;
        public const byte B2 = 0x04;
        public const byte B3 = 0x08;
        public const byte B4 = 0x10;
        public const byte B5 = 0x20;
        public const byte B6 = 0x40;
        public const byte B7 = 0x80;
    }

    public class IMP_INTERVAL {
        /// <summary>
        /// Interval selection indices 0 to 15, ordered from the shortest duration (50 ms) to the
        /// longest (10 min).
        /// </summary>
        public const int millsec50 = 0;
        public const int millsec100 = 1;
        public const int millsec500 = 2;
        public const int sec1 = 3;
        public const int sec2 = 4;
        public const int sec3 = 5;
        public const int sec4 = 6;
        public const int sec5 = 7;
        public const int sec10 = 8;
        public const int sec15 = 9;
        public const int sec30 = 10;
        public const int min1 = 11;
        public const int min2 = 12;
        public const int min3 = 13;
        public const int min5 = 14;
        public const int min10 = 15;
    }

    public class LIMIT_DEF {
        public const int VALID_DATA_NONE_TIME = 5; // 5 second
    }
    public class TCPIP_PORT {
        /// <summary>
        /// These are the standard well-known ports for SMTP and POP3.
        /// </summary>
        public const int SMTP_STD = 25;
        public const int POP3_STD = 110;
    }

    public class ALARM_DEF {
        public const int SOUND_TIME = 3; // 3 second
    }

    public class OK_DEF {
        public const int SOUND_TIME = 1; // 1 second
    }


    public class DeviceInfo {
        public enum CH {
            /// <summary>
            /// DEVICE_NUM is SYS_DEF.CH_MAX, which is 8.
            /// </summary>
            DEVICE_NUM = SYS_DEF.CH_MAX,
        }

        public const int invalidHandleValue = InvalidCode.INVALID_HANDLE_VALUE;

        /// <summary>
        /// The handle holds -1 until a real handle is assigned.
        /// </summary>
        private IntPtr _handle;
        private String _devicePathname;
        private Int64 _serialNumber;
        private String _dmmModel;

        /// <summary>
        /// A new record holds handle -1 as a marker for "no handle", a null path and serial 0;
        /// _dmmModel is not assigned, so it stays null.
        /// </summary>
        public DeviceInfo() {
            _handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
            _devicePathname = null;
            _serialNumber = 0;
            // Model はPC20の場合しか特殊でない
        }

        /// <summary>
        /// Passes dmmModel, which may still be null, to CommonTools.Instance.getPrintFormat and
        /// returns that result.
        /// </summary>
        public String getPrintFormat() {
            return CommonTools.Instance.getPrintFormat(dmmModel);
        }

        /// <summary>
        /// Copies this record's fields into dest, so the direction runs from this object to the
        /// argument; dest must not be null. The two strings are shared by reference, which is
        /// harmless because strings are immutable.
        /// </summary>
        public void copy(DeviceInfo dest) {
            dest.handle = handle;
            dest.devicePathname = devicePathname;
            dest.serialNumber = serialNumber;
            dest.dmmModel = dmmModel;
        }

        public IntPtr handle {
            get {
                return _handle;
            }
            set {
                _handle = value;
            }
        }
        public String devicePathname {
            get {
                return _devicePathname;
            }
            set {
                _devicePathname = value;
            }
        }
        public Int64 serialNumber {
            get {
                return _serialNumber;
            }
            set {
                _serialNumber = value;
            }
        }

        public String dmmModel {
            get {
                return _dmmModel;
            }
            set {
                _dmmModel = value;
            }
        }
    }
    public class DeviceCounts {
        /// <summary>
        /// GENERALMAX is the same value as SYS_DEF.CH_MAX, which is 8.
        /// </summary>
        public const int GENERALMAX = SYS_DEF.CH_MAX;
    }

    public class AlarmFileMethodProvider {
        public enum Method {
            /// <summary>
            /// REFRESH takes the value of ALARM_METHOD.CLEAR, which is 1.
            /// </summary>
            ADD = ALARM_METHOD.ADD,
            REFRESH = ALARM_METHOD.CLEAR,
        }
    }

    public class AlarmInfoState {
        public enum Value {
            AND = 0,
            OVER = 1,
            UNDER = 2,
        }
    }

    /// <summary>
    /// RANGE_OUT is 3, the combined-count "Range" case of the information window.
    /// </summary>
    public class AlarmMethodProvider {
        /// <summary>
        /// INVALID = 0 is also the value of an enum field that has never been set.
        /// </summary>
        public enum Method {
            INVALID = 0,
            LESS_THAN = 1,
            MORE_THAN = 2,
            RANGE_OUT = 3,
            RANGE_IN = 4,
        }
    }

    public class IntervalUnitProvider {
        public enum Unit {
            /// <summary>
            /// Request is INTERVAL.MANUAL, which is 4.
            /// </summary>
            Request = INTERVAL.MANUAL,
        }
    }

    /// <summary>
    /// NONE: an alarm mail goes out at once instead of every MailInterval minutes.
    /// </summary>
    public class MailIntervalProvider {
        public enum Interval {
            NONE = 0,
        }
    }

    public enum IntervalType {
        /// <summary>
        /// Second is INTERVAL.SEC, which is 1.
        /// </summary>
        Second = INTERVAL.SEC,
    }

    public class LanguageType {
        public const int English = LANGUAGE.ENGLISH;
    }

    public enum PCLinkFormsType {
        /// <summary>
        /// DatalistForm is SCREEN.WIN_DATA, which is 1.
        /// </summary>
        DatalistForm = SCREEN.WIN_DATA,
    }

    /// <summary>
    /// Measuring states as the data list names them; Measuring is the state of a file being shown.
    /// </summary>
    public enum State {
        /// <summary>
        /// Each member takes its number from the matching MeasureState constant, so casts between
        /// the two keep the same meaning.
        /// </summary>
        Measure = MeasureState.START,
        Suspend = MeasureState.SUSPEND,
        Measuring = MeasureState.READ_DATA,
    }
}
