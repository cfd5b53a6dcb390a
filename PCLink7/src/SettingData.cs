/*
 * Holds the program's settings in one shared object and moves them to and from XML, either in a
 * file or in a registry value. The static Instance property creates an empty object on first use.
 * Each load method replaces Instance with a newly deserialized object, and each save method
 * serializes whatever Instance holds at that moment. When no saved file exists, setDefault fills
 * the object and the result is written out as a new file. The channel helpers at the end read
 * DeviceArray to decide which of its eight slots are valid and how they rank by channel number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace PCLink7
{
    /// <summary>
    /// XmlSerializer writes each public property that has both a getter and a setter, so each such
    /// property below becomes an element of the saved XML, named after the property rather than its
    /// field. Renaming a property changes its element name. A file written before the rename then
    /// leaves that property at its constructed value, because unknown elements are skipped on load.
    /// </summary>
    [Serializable]
    public class SettingData
    {
        /// <summary>
        /// The arrays below are sized with literals such as 8, 9 and 11, and the loops in this
        /// class count to those literals. Neither loops nor arrays use DeviceMax or
        /// ScalingPointMax.
        /// </summary>
        public const int DeviceMax = SYS_DEF.CH_MAX;
        public const int ScalingPointMax = LINEARIZE.COUNT_MAX - 1;

        /// <summary>
        /// Names a value that can be stored in ScalingSelections. Code in this class only writes
        /// that array, and setDefault writes 0 to each of its slots.
        /// </summary>
        public static class ScalingSelection
        {
            public const int POINTS = SCALING.UNIT_POINT_LINEAR;
        }

        /// <summary>
        /// FIXED repeats a channel's last value in a row that has no new reading for it.
        /// </summary>
        public static class MultiChoice
        {
            public const int FIXED = OPTION.MULTI_CH_INTERPOLATION;
        }

        /// <summary>
        /// Each member takes its number from the matching LANGUAGE constant. Casting the int
        /// Language property to eLanguage therefore yields a named member only when the stored
        /// number equals one of those constants. setDefault stores 1.
        /// </summary>
        public enum eLanguage
        {
            JAPANESE = LANGUAGE.JAPANESE,
            ENGLISH = LANGUAGE.ENGLISH,
            CHINESE = LANGUAGE.CHINESE,
        }

        /// <summary>
        /// Set to 0 by the constructor and not read or written elsewhere in this class. As a public
        /// property it is still written to and read from the XML.
        /// </summary>
        private int _number;
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        private int _language;
        public int Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Eight channel slots. A slot's index is not its channel number, which each entry keeps in
        /// chNumber, so lookups by channel scan every slot. A slot counts as valid only when
        /// bIsValid is set and serialNumber is above zero.
        /// </summary>
        private DeviceChInfo[] deviceArray = new DeviceChInfo[8];
        public DeviceChInfo[] DeviceArray
        {
            get { return deviceArray; }
            set { deviceArray = value; }
        }

        /// <summary>
        /// Nine entries: setDefault gives indexes 0 to 7 the per-channel defaults and index 8 the
        /// sub-channel default. getColor and setColor index this array directly, so an index
        /// outside 0 to 8 throws IndexOutOfRangeException.
        /// </summary>
        private ColorRGB[] rgbColor = new ColorRGB[9];
        public ColorRGB[] RgbColor
        {
            get { return rgbColor; }
            set { rgbColor = value; }
        }

        /// <summary>
        /// setDefault sets IntervalUnit to 0 and IntervalValue to 1. The two are separate
        /// properties, so each is saved and loaded independently.
        /// </summary>
        private int intervalUnit;
        public int IntervalUnit
        {
            get { return intervalUnit; }
            set { intervalUnit = value; }
        }

        private int intervalValue;
        public int IntervalValue
        {
            get { return intervalValue; }
            set { intervalValue = value; }
        }

        /// <summary>
        /// Measuring background color
        /// </summary>
        private ColorRGB graphMeasBackColor;
        /// <summary>
        /// Measuring background color
        /// </summary>
        public ColorRGB GraphMeasBackColor
        {
            get { return graphMeasBackColor; }
            set { graphMeasBackColor = value; }
        }

        /// <summary>
        /// Read background color
        /// </summary>
        private ColorRGB graphReadBackColor;
        /// <summary>
        /// Read background color
        /// </summary>
        public ColorRGB GraphReadBackColor
        {
            get { return graphReadBackColor; }
            set { graphReadBackColor = value; }
        }

        /// <summary>
        /// Scale line color
        /// </summary>
        private ColorRGB graphScaleLineColor;
        /// <summary>
        /// Scale line color
        /// </summary>
        public ColorRGB GraphScaleLineColor
        {
            get { return graphScaleLineColor; }
            set { graphScaleLineColor = value; }
        }

        /// <summary>
        /// Date line color
        /// </summary>
        private ColorRGB graphDateLineColor;
        /// <summary>
        /// Date line color
        /// </summary>
        public ColorRGB GraphDateLineColor
        {
            get { return graphDateLineColor; }
            set { graphDateLineColor = value; }
        }

        /// <summary>
        /// setDefault stores -1 in HZoomIndex, VZoomIndex and SubSelectCh, while VZoomSelectCh
        /// starts at 0. A value of -1 is outside any array index, so code that indexes with these
        /// values must test for it first.
        /// </summary>
        private int hZoomIndex;
        public int HZoomIndex
        {
            get { return hZoomIndex; }
            set { hZoomIndex = value; }
        }

        private int vZoomIndex;
        public int VZoomIndex
        {
            get { return vZoomIndex; }
            set { vZoomIndex = value; }
        }

        private int vZoomSelectCh;
        public int VZoomSelectCh
        {
            get { return vZoomSelectCh; }
            set { vZoomSelectCh = value; }
        }

        private int subSelectCh;
        public int SubSelectCh
        {
            get { return subSelectCh; }
            set { subSelectCh = value; }
        }

        /// <summary>
        /// setDefault stores -1 here. A freshly constructed object holds 0 until setDefault runs.
        /// </summary>
        private int importCh;
        public int ImportCh
        {
            get { return importCh; }
            set { importCh = value; }
        }
        /// <summary>
        /// Builds a new Color on each call from the stored red, green and blue bytes.
        /// Color.FromArgb with three arguments sets alpha to 255, so the result is always opaque.
        /// For example, stored values 0, 128 and 255 give an opaque color with exactly those
        /// components.
        /// </summary>
        public System.Drawing.Color getColor(int ch)
        {
            return Color.FromArgb(rgbColor[ch].R, rgbColor[ch].G, rgbColor[ch].B);
        }

        /// <summary>
        /// Copies the three components into the existing entry instead of replacing it. Any alpha
        /// in the given color is dropped, so getColor returns it fully opaque.
        /// </summary>
        public void setColor(int ch, Color color)
        {
            rgbColor[ch].R = color.R;
            rgbColor[ch].G = color.G;
            rgbColor[ch].B = color.B;
        }

        /// <summary>
        /// true selects the measuring background and false selects the read background. setDefault
        /// gives each its own default color.
        /// </summary>
        public System.Drawing.Color getGraphBackColor(bool bIsMeas)
        {
            if (bIsMeas)
            {
                return Color.FromArgb(graphMeasBackColor.R, graphMeasBackColor.G, graphMeasBackColor.B);
            }
            else
            {
                return Color.FromArgb(graphReadBackColor.R, graphReadBackColor.G, graphReadBackColor.B);
            }
        }

        /// <summary>
        /// The flag picks which of the two stored colors is overwritten. Only red, green and blue
        /// are copied, as in setColor.
        /// </summary>
        public void setGraphBackColor(bool bIsMeas, Color color)
        {
            if (bIsMeas)
            {
                graphMeasBackColor.R = color.R;
                graphMeasBackColor.G = color.G;
                graphMeasBackColor.B = color.B;
            }
            else
            {
                graphReadBackColor.R = color.R;
                graphReadBackColor.G = color.G;
                graphReadBackColor.B = color.B;
            }
        }

        /// <summary>
        /// Builds an opaque Color from the stored scale-line components on each call.
        /// </summary>
        public System.Drawing.Color getGraphScaleLineColor()
        {
            return Color.FromArgb(graphScaleLineColor.R, graphScaleLineColor.G, graphScaleLineColor.B);
        }

        /// <summary>
        /// Copies only the red, green and blue bytes into the stored scale-line color.
        /// </summary>
        public void setGraphScaleLineColor(Color color)
        {
            graphScaleLineColor.R = color.R;
            graphScaleLineColor.G = color.G;
            graphScaleLineColor.B = color.B;
        }

        /// <summary>
        /// Builds an opaque Color from the stored date-line components on each call.
        /// </summary>
        public System.Drawing.Color getGraphDateLineColor()
        {
            return Color.FromArgb(graphDateLineColor.R, graphDateLineColor.G, graphDateLineColor.B);
        }

        /// <summary>
        /// Copies only the red, green and blue bytes into the stored date-line color.
        /// </summary>
        public void setGraphDateLineColor(Color color)
        {
            graphDateLineColor.R = color.R;
            graphDateLineColor.G = color.G;
            graphDateLineColor.B = color.B;
        }

        private int graphStyle;
        public int GraphStyle
        {
            get { return graphStyle; }
            set { graphStyle = value; }
        }

        /// <summary>
        /// Saved under the property name GraphDivision, not under the field's name. setDefault sets
        /// it to 8.
        /// </summary>
        private int graphDivisionNum;
        public int GraphDivision
        {
            get { return graphDivisionNum; }
            set { graphDivisionNum = value; }
        }

        /// <summary>
        /// setDefault sets the four IsAddInf flags and IsTimeStamp to false.
        /// </summary>
        private bool isAddInfDate;
        public bool IsAddInfDate
        {
            get { return isAddInfDate; }
            set { isAddInfDate = value; }
        }

        private bool isAddInfDataNum;
        public bool IsAddInfDataNum
        {
            get { return isAddInfDataNum; }
            set { isAddInfDataNum = value; }
        }

        private bool isAddInfChNum;
        public bool IsAddInfChNum
        {
            get { return isAddInfChNum; }
            set { isAddInfChNum = value; }
        }

        private bool isAddInfMemo;
        public bool IsAddInfMemo
        {
            get { return isAddInfMemo; }
            set { isAddInfMemo = value; }
        }

        /// <summary>
        /// Eight entries, paired by index with MemoEdits. setDefault resets both: false here, null
        /// there.
        /// </summary>
        private bool[] memoValids = new bool[8];
        public bool[] MemoValids
        {
            get { return memoValids; }
            set { memoValids = value; }
        }

        private string[] memoEdits = new string[8];
        public string[] MemoEdits
        {
            get { return memoEdits; }
            set { memoEdits = value; }
        }

        private bool isTimeStamp;
        public bool IsTimeStamp
        {
            get { return isTimeStamp; }
            set { isTimeStamp = value; }
        }

        private int valueDispType;
        public int ValueDispType
        {
            get { return valueDispType; }
            set { valueDispType = value; }
        }

        /// <summary>
        /// Upper and lower alarms are kept as parallel per-channel arrays of eight. For example,
        /// index 2 of UpperAlarmValids, UpperAlarmValues and AlarmUpperUnits all describe the same
        /// channel's upper limit. setDefault turns every limit off, with value 0.0 and unit 1.
        /// </summary>
        private bool[] upperAlarmValids = new bool[8];
        public bool[] UpperAlarmValids
        {
            get { return upperAlarmValids; }
            set { upperAlarmValids = value; }
        }

        private bool[] lowerAlarmValids = new bool[8];
        public bool[] LowerAlarmValids
        {
            get { return lowerAlarmValids; }
            set { lowerAlarmValids = value; }
        }

        private double[] upperAlarmValues = new double[8];
        public double[] UpperAlarmValues
        {
            get { return upperAlarmValues; }
            set { upperAlarmValues = value; }
        }

        private double[] lowerAlarmValues = new double[8];
        public double[] LowerAlarmValues
        {
            get { return lowerAlarmValues; }
            set { lowerAlarmValues = value; }
        }

        /// <summary>
        /// setDefault sets UpperAlarmOverValids and LowerAlarmBelowValids to true. It never touches
        /// UpperAlarmBelowValids or LowerAlarmOverValids, so those two keep whatever the object
        /// already held: false on a new object, or the loaded values otherwise.
        /// </summary>
        private bool[] upperAlarmOverValids = new bool[8];
        public bool[] UpperAlarmOverValids
        {
            get { return upperAlarmOverValids; }
            set { upperAlarmOverValids = value; }
        }

        private bool[] upperAlarmBelowValids = new bool[8];
        public bool[] UpperAlarmBelowValids
        {
            get { return upperAlarmBelowValids; }
            set { upperAlarmBelowValids = value; }
        }

        private bool[] lowerAlarmOverValids = new bool[8];
        public bool[] LowerAlarmOverValids
        {
            get { return lowerAlarmOverValids; }
            set { lowerAlarmOverValids = value; }
        }

        private bool[] lowerAlarmBelowValids = new bool[8];
        public bool[] LowerAlarmBelowValids
        {
            get { return lowerAlarmBelowValids; }
            set { lowerAlarmBelowValids = value; }
        }

        /// <summary>
        /// setDefault clears every per-channel alarm action flag: line drawing, info display, info
        /// saving, mail and event.
        /// </summary>
        private bool[] bIsDrawAlarmLines = new bool[8];
        public bool[] BIsDrawAlarmLines
        {
            get { return bIsDrawAlarmLines; }
            set { bIsDrawAlarmLines = value; }
        }

        private bool[] bIsDispAlarmInfo = new bool[8];
        public bool[] BIsDispAlarmInfo
        {
            get { return bIsDispAlarmInfo; }
            set { bIsDispAlarmInfo = value; }
        }

        private bool[] bIsSaveAlarmInfo = new bool[8];
        public bool[] BIsSaveAlarmInfo
        {
            get { return bIsSaveAlarmInfo; }
            set { bIsSaveAlarmInfo = value; }
        }

        private bool[] bIsNotifyAlarmByMail = new bool[8];
        public bool[] BIsNotifyAlarmByMail
        {
            get { return bIsNotifyAlarmByMail; }
            set { bIsNotifyAlarmByMail = value; }
        }

        private bool[] bIsEvent = new bool[8];
        public bool[] BIsEvent
        {
            get { return bIsEvent; }
            set { bIsEvent = value; }
        }

        /// <summary>
        /// setDefault stores unit 1 in every slot of both unit arrays.
        /// </summary>
        private int[] alarmUpperUnits = new int[8];
        public int[] AlarmUpperUnits
        {
            get { return alarmUpperUnits; }
            set { alarmUpperUnits = value; }
        }

        private int[] alarmLowerUnits = new int[8];
        public int[] AlarmLowerUnits
        {
            get { return alarmLowerUnits; }
            set { alarmLowerUnits = value; }
        }

        /// <summary>
        /// setDefault points this at AlarmPath in the documents folder. loadDefault fills it the
        /// same way when the loaded text is empty.
        /// </summary>
        private string alarmSavePath;
        public string AlarmSavePath
        {
            get { return alarmSavePath; }
            set { alarmSavePath = value; }
        }

        /// <summary>
        /// setDefault stores 0. No other code in this class reads the value.
        /// </summary>
        private int alarmInfoFileMethod;

        public int AlarmInfoFileMethod
        {
            get { return alarmInfoFileMethod; }
            set { alarmInfoFileMethod = value; }
        }

        /// <summary>
        /// Five recipient slots. The setDefault loop runs to the array's own Length, so every entry
        /// is cleared to null even when a loaded file supplied a different count.
        /// </summary>
        private string[] mailAddresses = new string[5];
        public string[] MailAddresses
        {
            get { return mailAddresses; }
            set { mailAddresses = value; }
        }

        private string sendAddress;
        public string SendAddress
        {
            get { return sendAddress; }
            set { sendAddress = value; }
        }

        private string subject;
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        private string mailText;
        public string MailText
        {
            get { return mailText; }
            set { mailText = value; }
        }

        /// <summary>
        /// setDefault sets the alarm mail server, sender, body, user name and password to null and
        /// turns SMTP authentication off.
        /// </summary>
        private string mailSendServer;
        public string MailSendServer
        {
            get { return mailSendServer; }
            set { mailSendServer = value; }
        }

        private bool bIsSmtpAuthentication;
        public bool BIsSmtpAuthentication
        {
            get { return bIsSmtpAuthentication; }
            set { bIsSmtpAuthentication = value; }
        }

        private string mailUserName;
        public string MailUserName
        {
            get { return mailUserName; }
            set { mailUserName = value; }
        }

        private string mailPassword;
        public string MailPassword
        {
            get { return mailPassword; }
            set { mailPassword = value; }
        }

        /// <summary>
        /// setDefault stores 0.
        /// </summary>
        private int mailInterval;

        /// <summary>
        /// minute
        /// </summary>
        public int MailInterval
        {
            get { return mailInterval; }
            set { mailInterval = value; }
        }

        /// <summary>
        /// setDefault never sets StartTime, EndTime, StartDate or EndDate. On a freshly constructed
        /// object they therefore stay at DateTime.MinValue. setDefault does set Everyday to true
        /// and ScheduleFilePath to SchedulePath.
        /// </summary>
        private bool bIsScheduleValid;
        public bool BIsScheduleValid
        {
            get { return bIsScheduleValid; }
            set { bIsScheduleValid = value; }
        }

        private DateTime startTime;
        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        private DateTime endTime;
        public DateTime EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        private DateTime startDate;
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        private DateTime endDate;
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        private bool everyday;
        public bool Everyday
        {
            get { return everyday; }
            set { everyday = value; }
        }

        /// <summary>
        /// setDefault does not set this flag, so it keeps its constructed or loaded value.
        /// </summary>
        private bool bIsSchduleDataToFile;
        public bool BIsSchduleDataToFile
        {
            get { return bIsSchduleDataToFile; }
            set { bIsSchduleDataToFile = value; }
        }

        private string scheduleFilePath;
        public string ScheduleFilePath
        {
            get { return scheduleFilePath; }
            set { scheduleFilePath = value; }
        }

        /// <summary>
        /// setDefault stores a fixed string here. It is saved to the XML like every other public
        /// property.
        /// </summary>
        private string password;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>
        /// setDefault selects 0. The value range is given by the summary below.
        /// </summary>
        private int selectUser;

        /// <summary>
        /// 0:Administrator 1:USER1 2:USER2 3:USER3 4:USER4 5:USER5
        /// </summary>
        public int SelectUser
        {
            get { return selectUser; }
            set { selectUser = value; }
        }

        /// <summary>
        /// Nine flags per user. setDefault clears all five arrays in one loop of 9, so each array
        /// must hold at least nine entries. There is one array each for USER1 to USER5 of
        /// SelectUser, and none for the Administrator.
        /// </summary>
        private bool[] bIsUser1Disable = new bool[9];
        /// <summary>
        /// User1 setting disenable
        /// </summary>
        public bool[] BIsUser1Disable
        {
            get { return bIsUser1Disable; }
            set { bIsUser1Disable = value; }
        }

        private bool[] bIsUser2Disable = new bool[9];
        /// <summary>
        /// User2 setting disenable
        /// </summary>
        public bool[] BIsUser2Disable
        {
            get { return bIsUser2Disable; }
            set { bIsUser2Disable = value; }
        }

        private bool[] bIsUser3Disable = new bool[9];
        /// <summary>
        /// User3 setting disenable
        /// </summary>
        public bool[] BIsUser3Disable
        {
            get { return bIsUser3Disable; }
            set { bIsUser3Disable = value; }
        }

        private bool[] bIsUser4Disable = new bool[9];
        /// <summary>
        /// User4 setting disenable
        /// </summary>
        public bool[] BIsUser4Disable
        {
            get { return bIsUser4Disable; }
            set { bIsUser4Disable = value; }
        }

        private bool[] bIsUser5Disable = new bool[9];
        /// <summary>
        /// User5 setting disenable
        /// </summary>
        public bool[] BIsUser5Disable
        {
            get { return bIsUser5Disable; }
            set { bIsUser5Disable = value; }
        }

        /// <summary>
        /// setDefault sets none of the four print settings, so they keep their constructed or
        /// loaded values.
        /// </summary>
        private string printTitle;
        public string PrintTitle
        {
            get { return printTitle; }
            set { printTitle = value; }
        }

        private string printYStr;
        public string PrintYStr
        {
            get { return printYStr; }
            set { printYStr = value; }
        }

        private bool bIsPrintTitle;
        public bool BIsPrintTitle
        {
            get { return bIsPrintTitle; }
            set { bIsPrintTitle = value; }
        }

        private bool bIsPrintYStr;
        public bool BIsPrintYStr
        {
            get { return bIsPrintYStr; }
            set { bIsPrintYStr = value; }
        }

        /// <summary>
        /// Per-channel relative settings. setDefault sets every value to 0.0 and every unit to 1,
        /// with the setting switched off.
        /// </summary>
        private double[] relativeValues = new double[8];
        public double[] RelativeValues
        {
            get { return relativeValues; }
            set { relativeValues = value; }
        }

        private int[] relativeUnits = new int[8];
        public int[] RelativeUnits
        {
            get { return relativeUnits; }
            set { relativeUnits = value; }
        }

        private bool[] relativeValids = new bool[8];
        public bool[] RelativeValids
        {
            get { return relativeValids; }
            set { relativeValids = value; }
        }

        /// <summary>
        /// setDefault sets every scaling unit text to the same string, points and selection to 0,
        /// and the valid flag to false. It also sets UpLinearizeValue and LowLinearizeValue to 0.
        /// </summary>
        private bool[] scalingValids = new bool[8];
        public bool[] ScalingValids
        {
            get { return scalingValids; }
            set { scalingValids = value; }
        }

        private int[] scalingSelections = new int[8];
        public int[] ScalingSelections
        {
            get { return scalingSelections; }
            set { scalingSelections = value; }
        }

        private string[] scalingUnits = new string[8];
        public string[] ScalingUnits
        {
            get { return scalingUnits; }
            set { scalingUnits = value; }
        }

        private int[] scalingPoints = new int[8];
        public int[] ScalingPoints
        {
            get { return scalingPoints; }
            set { scalingPoints = value; }
        }

        /// <summary>
        /// One array of 11 per channel, held as eight separate properties. getLinearValues maps a
        /// zero-based channel to one of them, so adding a channel needs both a new property and a
        /// new case there. setDefault zeroes all 88 values.
        /// </summary>
        private int[] linearizeValues1 = new int[11];
        public int[] LinearizeValues1
        {
            get { return linearizeValues1; }
            set { linearizeValues1 = value; }
        }

        private int[] linearizeValues2 = new int[11];
        public int[] LinearizeValues2
        {
            get { return linearizeValues2; }
            set { linearizeValues2 = value; }
        }

        private int[] linearizeValues3 = new int[11];
        public int[] LinearizeValues3
        {
            get { return linearizeValues3; }
            set { linearizeValues3 = value; }
        }

        private int[] linearizeValues4 = new int[11];
        public int[] LinearizeValues4
        {
            get { return linearizeValues4; }
            set { linearizeValues4 = value; }
        }

        private int[] linearizeValues5 = new int[11];
        public int[] LinearizeValues5
        {
            get { return linearizeValues5; }
            set { linearizeValues5 = value; }
        }

        private int[] linearizeValues6 = new int[11];
        public int[] LinearizeValues6
        {
            get { return linearizeValues6; }
            set { linearizeValues6 = value; }
        }

        private int[] linearizeValues7 = new int[11];
        public int[] LinearizeValues7
        {
            get { return linearizeValues7; }
            set { linearizeValues7 = value; }
        }

        private int[] linearizeValues8 = new int[11];
        public int[] LinearizeValues8
        {
            get { return linearizeValues8; }
            set { linearizeValues8 = value; }
        }

        /// <summary>
        /// Per-channel pair with LowLinearizeValue. setDefault sets both to 0.
        /// </summary>
        private int[] upLinearizeValue = new int[8];
        public int[] UpLinearizeValue
        {
            get { return upLinearizeValue; }
            set { upLinearizeValue = value; }
        }

        private int[] lowLinearizeValue = new int[8];
        public int[] LowLinearizeValue
        {
            get { return lowLinearizeValue; }
            set { lowLinearizeValue = value; }
        }

        /// <summary>
        /// setDefault sets this to false.
        /// </summary>
        private bool bIsAllStop;
        public bool BIsAllStop
        {
            get { return bIsAllStop; }
            set { bIsAllStop = value; }
        }

        /// <summary>
        /// setDefault sets this to 0. It is stored as a plain int with no check against
        /// MultiChoice.
        /// </summary>
        private int multiChMethod;
        public int MultiChMethod
        {
            get { return multiChMethod; }
            set { multiChMethod = value; }
        }

        private int guiImageSize;
        public int GuiImageSize
        {
            get { return guiImageSize; }
            set { guiImageSize = value; }
        }

        private bool bIsBackupData;
        public bool BIsBackupData
        {
            get { return bIsBackupData; }
            set { bIsBackupData = value; }
        }

        /// <summary>
        /// Held as a long. setDefault sets it to 65000.
        /// </summary>
        private long maxDataLinesNum;
        public long MaxDataLinesNum
        {
            get { return maxDataLinesNum; }
            set { maxDataLinesNum = value; }
        }

        /// <summary>
        /// Encoding names are stored as text. setDefault uses Shift_JIS here and iso-2022-jp for
        /// MailStringFormat; the latter is assigned through the field.
        /// </summary>
        private string measureStringFormat;
        public string MeasureStringFormat
        {
            get { return measureStringFormat; }
            set { measureStringFormat = value; }
        }

        private string mailStringFormat;
        public string MailStringFormat
        {
            get { return mailStringFormat; }
            set { mailStringFormat = value; }
        }

        /// <summary>
        /// Per-channel pairs, a flag and a selection. setDefault clears both, together with the two
        /// import arrays further down.
        /// </summary>
        private bool[] bIsAccessoryValids = new bool[8];
        public bool[] BIsAccessoryValids
        {
            get { return bIsAccessoryValids; }
            set { bIsAccessoryValids = value; }
        }

        private int[] selectionAccessory = new int[8];
        public int[] SelectionAccessory
        {
            get { return selectionAccessory; }
            set { selectionAccessory = value; }
        }

        /// <summary>
        /// A single flag shared by all channels, while its limits are per-channel arrays.
        /// setDefault turns the flag off and gives every channel a range of -1000.0 to 1000.0 with
        /// unit 1.
        /// </summary>
        private bool bIsYFixed;
        public bool BIsYFixed
        {
            get { return bIsYFixed; }
            set { bIsYFixed = value; }
        }

        private double[] maxYFixedValues = new double[8];
        public double[] MaxYFixedValues
        {
            get { return maxYFixedValues; }
            set { maxYFixedValues = value; }
        }

        private double[] minYFixedValues = new double[8];
        public double[] MinYFixedValues
        {
            get { return minYFixedValues; }
            set { minYFixedValues = value; }
        }

        private int[] maxYFixedUnits = new int[8];
        public int[] MaxYFixedUnits
        {
            get { return maxYFixedUnits; }
            set { maxYFixedUnits = value; }
        }

        private int[] minYFixedUnits = new int[8];
        public int[] MinYFixedUnits
        {
            get { return minYFixedUnits; }
            set { minYFixedUnits = value; }
        }

        /// <summary>
        /// A second mail setting set, parallel to the alarm mail fields above. setDefault turns it
        /// off, sets interval 1 and unit 0, stores a fixed subject and sets the addresses, sender,
        /// body, server and credentials to null.
        /// </summary>
        private bool bIsTransMailValid;
        public bool BIsTransMailValid
        {
            get { return bIsTransMailValid; }
            set { bIsTransMailValid = value; }
        }

        private string[] transMailAddresses = new string[5];
        public string[] TransMailAddresses
        {
            get { return transMailAddresses; }
            set { transMailAddresses = value; }
        }

        private string transSendAddress;
        public string TransSendAddress
        {
            get { return transSendAddress; }
            set { transSendAddress = value; }
        }

        private string transSubject;
        public string TransSubject
        {
            get { return transSubject; }
            set { transSubject = value; }
        }

        private string transMailText;
        public string TransMailText
        {
            get { return transMailText; }
            set { transMailText = value; }
        }

        private string transMailSendServer;
        public string TransMailSendServer
        {
            get { return transMailSendServer; }
            set { transMailSendServer = value; }
        }

        private bool bIsTransSmtpAuthentication;
        public bool BIsTransSmtpAuthentication
        {
            get { return bIsTransSmtpAuthentication; }
            set { bIsTransSmtpAuthentication = value; }
        }

        private string transMailUserName;
        public string TransMailUserName
        {
            get { return transMailUserName; }
            set { transMailUserName = value; }
        }

        private string transMailPassword;
        public string TransMailPassword
        {
            get { return transMailPassword; }
            set { transMailPassword = value; }
        }

        private int transMailInterval;

        public int TransMailInterval
        {
            get { return transMailInterval; }
            set { transMailInterval = value; }
        }

        private int transMailUnit;
        public int TransMailUnit
        {
            get { return transMailUnit; }
            set { transMailUnit = value; }
        }

        /// <summary>
        /// setDefault sets the count to 800 and the equal-axis flag to true.
        /// </summary>
        private int xAxisCount;
        public int XAxisCount
        {
            get { return xAxisCount; }
            set { xAxisCount = value; }
        }

        private bool bIsValidXAxisEqual;
        public bool BIsValidXAxisEqual
        {
            get { return bIsValidXAxisEqual; }
            set { bIsValidXAxisEqual = value; }
        }

        /// <summary>
        /// setDefault hides all eight, and separately sets their VirtualDispLocations to (0, 0).
        /// </summary>
        private bool[] bIsVirtualDispValids = new bool[8];
        /// <summary>
        /// True = visible
        /// </summary>
        public bool[] BIsVirtualDispValids
        {
            get { return bIsVirtualDispValids; }
            set { bIsVirtualDispValids = value; }
        }

        private bool bIsWindowFrame;
        public bool BIsWindowFrame
        {
            get { return bIsWindowFrame; }
            set { bIsWindowFrame = value; }
        }

        /// <summary>
        /// setDefault sets the type to 0, turns the day flag off, and clears the two import
        /// accessory arrays.
        /// </summary>
        private int importDataType;
        public int ImportDataType
        {
            get { return importDataType; }
            set { importDataType = value; }
        }

        private bool bIsImportDay;
        public bool BIsImportDay
        {
            get { return bIsImportDay; }
            set { bIsImportDay = value; }
        }

        private bool[] bIsImportAccessoryValids = new bool[8];
        public bool[] BIsImportAccessoryValids
        {
            get { return bIsImportAccessoryValids; }
            set { bIsImportAccessoryValids = value; }
        }

        private int[] selectionImportAccessory = new int[8];
        public int[] SelectionImportAccessory
        {
            get { return selectionImportAccessory; }
            set { selectionImportAccessory = value; }
        }

        /// <summary>
        /// setDefault writes 130 to every slot.
        /// </summary>
        private int[] bmModel = new int[8];
        public int[] BmModel
        {
            get { return bmModel; }
            set { bmModel = value; }
        }

        /// <summary>
        /// setDefault does not reset Locations or Sizes. On a new object they stay at (0, 0);
        /// otherwise they keep their loaded values.
        /// </summary>
        private Point[] locations = new Point[4];
        /// <summary>
        /// Location of each tool
        /// [0]=GRAPH [1]=VALUE [2]= [3]=SWITCH
        /// </summary>
        public Point[] Locations
        {
            get { return locations; }
            set { locations = value; }
        }

        private Point[] sizes = new Point[4];
        /// <summary>
        /// Window size each tool
        /// [0]=GRAPH [1]=VALUE [2]= [3]=SWITCH
        /// </summary>
        public Point[] Sizes
        {
            get { return sizes; }
            set { sizes = value; }
        }

        private Point[] virtualDispLocations = new Point[8];
        public Point[] VirtualDispLocations
        {
            get { return virtualDispLocations; }
            set { virtualDispLocations = value; }
        }

        /// <summary>
        /// Two independent setting trios, one plain and one with the Alm suffix. setDefault gives
        /// both POP-before flags false and ports 25 and 110, the standard SMTP and POP3 port
        /// numbers.
        /// </summary>
        private bool bIsPopBeforeValid;
        public bool BIsPopBeforeValid
        {
            get { return bIsPopBeforeValid; }
            set { bIsPopBeforeValid = value; }
        }

        private int smptNumber;
        public int SmptNumber
        {
            get { return smptNumber; }
            set { smptNumber = value; }
        }

        private int pop3Number;
        public int Pop3Number
        {
            get { return pop3Number; }
            set { pop3Number = value; }
        }

        private bool bIsPopBeforeValidAlm;
        public bool BIsPopBeforeValidAlm
        {
            get { return bIsPopBeforeValidAlm; }
            set { bIsPopBeforeValidAlm = value; }
        }

        private int smptNumberAlm;
        public int SmptNumberAlm
        {
            get { return smptNumberAlm; }
            set { smptNumberAlm = value; }
        }

        private int pop3NumberAlm;
        public int Pop3NumberAlm
        {
            get { return pop3NumberAlm; }
            set { pop3NumberAlm = value; }
        }

        /// <summary>
        /// True = ALARM_SOUND
        /// </summary>
        private bool[] bIsAlarmSound = new bool[8];
        public bool[] BIsAlarmSound
        {
            get { return bIsAlarmSound; }
            set { bIsAlarmSound = value; }
        }

        /// <summary>
        /// setDefault sets the path to null, SoundSecond to 3 and the during-alarm flag to false,
        /// and clears every per-channel sound flag.
        /// </summary>
        private string alarmSoundPath;
        public string AlarmSoundPath
        {
            get { return alarmSoundPath; }
            set { alarmSoundPath = value; }
        }

        private bool bIsSoundDuringAlarm;
        public bool BIsSoundDuringAlarm
        {
            get { return bIsSoundDuringAlarm; }
            set { bIsSoundDuringAlarm = value; }
        }

        private int soundSecond;
        public int SoundSecond
        {
            get { return soundSecond; }
            set { soundSecond = value; }
        }

        /// <summary>
        /// setDefault sets this to false.
        /// </summary>
        private bool bIsExcelOut;
        public bool BIsExcelOut
        {
            get { return bIsExcelOut; }
            set { bIsExcelOut = value; }
        }

        /// <summary>
        /// setDefault turns this off, with 1 second and a null path for the two settings below.
        /// </summary>
        private bool bIsOKSound;

        public bool BIsOKSound
        {
            get { return bIsOKSound; }
            set { bIsOKSound = value; }
        }

        private int oKSoundSecond;

        public int OKSoundSecond
        {
            get { return oKSoundSecond; }
            set { oKSoundSecond = value; }
        }

        private string oKSoundPath;

        public string OKSoundPath
        {
            get { return oKSoundPath; }
            set { oKSoundPath = value; }
        }

        /// <summary>
        /// Static, so XmlSerializer leaves it out of the XML. LoadFromXmlFile resets it to false on
        /// every call; no code in this class sets it to true.
        /// </summary>
        public static bool BIsCopiedConfig = false;
        /// <summary>
        /// Folder that set my document
        /// </summary>
        public static string MyDocument = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\PCLink7";
        /// <summary>
        /// Static initializers run in textual order, so MyDocument is already set when these two
        /// are built. They are computed once, so a later change to MyDocument does not move them.
        /// </summary>
        public static string AlarmPath = MyDocument + "\\AlarmInfo.csv";
        public static string SchedulePath = MyDocument + "\\ScheduleInfo.csv";

        /// <summary>
        /// The single shared object. It is static, so it is never written to the XML.
        /// </summary>
        [NonSerialized]
        private static SettingData _instance;
        /// <summary>
        /// The first read creates an object holding only constructor and initializer values, not
        /// setDefault values. Callers must load from storage or call setDefault to get real
        /// settings. Every loader installs its object through the setter, so a reference obtained
        /// earlier keeps pointing at the old object.
        /// </summary>
        [XmlIgnore]
        public static SettingData Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new SettingData();
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to build the object before
        /// filling properties from the XML. Any property missing from the file keeps the value set
        /// here or by its field initializer.
        /// </summary>
        public SettingData()
        {
            _number = 0;
        }

        /// <summary>
        /// Loads the user's config if present, otherwise the shipped default, and creates a default
        /// file when neither exists. Errors are shown in a message box and not thrown.
        /// </summary>
        public static void LoadFromXmlFile()
        {
            FileStream fileStreamer = null;
            String sSettingPath = GetSettingPath();

            // Despite its name, bDefault is true whenever a readable file was found, whether the
            // user's config or the shipped default.
            Boolean bDefault = false;
            if (File.Exists(sSettingPath))
            {
                bDefault = true;
            }
            else
            {
                // Falls back to the shipped default, found relative to the current directory. If
                // that file is missing too, sSettingPath still names it, so the else branch below
                // creates the defaults file there and not in the documents folder.
                sSettingPath = GetDefaultSettingPath();
                bDefault = File.Exists(sSettingPath);
            }

            BIsCopiedConfig = false;

            if (bDefault)
            {
                try
                {
                    fileStreamer = new FileStream(sSettingPath, FileMode.Open, FileAccess.Read);
                    XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                    // Deserialization builds a new object, and Instance is replaced only after it
                    // succeeds. On any error the previous Instance stays in use and the message is
                    // shown.
                    Object tmp = dsXmlSerializer.Deserialize(XmlReader.Create(fileStreamer));
                    fileStreamer.Close();
                    Instance = (SettingData)tmp;
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (fileStreamer != null)
                    {
                        // Close on an already closed FileStream does nothing, so this call and the
                        // one inside the try can both run without error.
                        fileStreamer.Close();
                    }
                }
            }
            else
            {
                try
                {
                    // Resets the current Instance in place before writing it. The program
                    // therefore continues with defaults even if creating or writing the file
                    // fails.
                    Instance.setDefault();
                    fileStreamer = new FileStream(sSettingPath, FileMode.Create, FileAccess.ReadWrite);
                    XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                    dsXmlSerializer.Serialize(fileStreamer, Instance);
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (fileStreamer != null)
                    {
                        fileStreamer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// FileMode.Create empties an existing config before the XML is written. Errors are shown
        /// in a message box instead of reaching the caller.
        /// </summary>
        public static void SaveToXmlFile()
        {
            String sSettingPath = GetSettingPath();
            FileStream fo = null;

            try
            {
                fo = new FileStream(sSettingPath, FileMode.Create, FileAccess.Write);
                XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                dsXmlSerializer.Serialize(fo, Instance);
                fo.Close();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (fo != null)
                {
                    fo.Close();
                }
            }
        }

        /// <summary>
        /// Follows the same flow as LoadFromXmlFile but uses only the user config path and catches
        /// nothing. A missing file gets defaults written to that path, and any I/O or XML exception
        /// reaches the caller.
        /// </summary>
        public static void LoadFromBinaryFile()
        {
            String sSettingPath = GetSettingPath();
            if (File.Exists(sSettingPath))
            {
                FileStream fo = new FileStream(sSettingPath, FileMode.Open, FileAccess.Read);
                XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                Object tmp = dsXmlSerializer.Deserialize(XmlReader.Create(fo));
                fo.Close();
                Instance = (SettingData)tmp;
            }
            else
            {
                Instance.setDefault();
                FileStream fo = new FileStream(sSettingPath, FileMode.Create, FileAccess.ReadWrite);
                XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                dsXmlSerializer.Serialize(fo, Instance);
                fo.Close();
            }
        }

        /// <summary>
        /// Writes the same XML as SaveToXmlFile to the same path, but any exception reaches the
        /// caller.
        /// </summary>
        public static void SaveToBinaryFile()
        {
            String sSettingPath = GetSettingPath();
            FileStream fo = new FileStream(sSettingPath, FileMode.Create, FileAccess.Write);
            XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
            dsXmlSerializer.Serialize(fo, Instance);
            fo.Close();
        }

        /// <summary>
        /// Reads the whole serialized XML from the unnamed default value of the key that
        /// GetSettingRegistry opens. The value is cast to Byte[], so it must have been stored as a
        /// byte array, as SaveToRegistry does.
        /// </summary>
        public static void LoadFromRegistry()
        {
            XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
            RegistryKey settingKey = GetSettingRegistry();
            Byte[] buf = (Byte[])(settingKey.GetValue(""));
            MemoryStream ms = new MemoryStream(buf, false);
            Instance = (SettingData)dsXmlSerializer.Deserialize(XmlReader.Create(ms));
            ms.Close();
            settingKey.Close();
        }

        public static void SaveToRegistry()
        {
            MemoryStream ms = new MemoryStream();
            XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
            // Serializes into memory first, so the registry receives the complete XML in one
            // SetValue call. A byte array is stored as a binary value.
            dsXmlSerializer.Serialize(ms, Instance);
            RegistryKey settingKey = GetSettingRegistry();
            settingKey.SetValue("", ms.ToArray());
            ms.Close();
            settingKey.Close();
        }

        /// <summary>
        /// Makes sure the documents subfolder exists before returning a path inside it;
        /// Directory.CreateDirectory leaves an existing folder as it is. The file name is the
        /// product name followed by _config.
        /// </summary>
        private static String GetSettingPath()
        {
            if (!File.Exists(MyDocument))
            {
                Directory.CreateDirectory(MyDocument);
            }

            string sSettingPath = MyDocument + "\\" + Application.ProductName + "_config";

            return sSettingPath;
        }

        /// <summary>
        /// A relative path, resolved against the process's current directory when the file is
        /// opened, not against the executable's folder.
        /// </summary>
        private static String GetDefaultSettingPath()
        {
            string sDefaultSettingPath = ".\\" + Application.ProductName + "_default";
      
            return sDefaultSettingPath;
        }

        /// <summary>
        /// CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if missing, so both
        /// registry methods work on a first run. The key name comes from the application's company
        /// and product names.
        /// </summary>
        private static RegistryKey GetSettingRegistry()
        {
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\" + Application.CompanyName + "\\" + Application.ProductName);
            return rk;
        }

        /// <summary>
        /// Resets this object in place without allocating new arrays, so array lengths stay as they
        /// are. The loops index fixed counts, so the arrays must hold at least 8 entries, at least
        /// 9 for the user flags and colors, and at least 11 for the linearize values.
        /// </summary>
        public void setDefault()
        {
            Language = 1;

            setColor(0, COLOR.CH1_DEFAULT);
            setColor(1, COLOR.CH2_DEFAULT);
            setColor(2, COLOR.CH3_DEFAULT);
            setColor(3, COLOR.CH4_DEFAULT);
            setColor(4, COLOR.CH5_DEFAULT);
            setColor(5, COLOR.CH6_DEFAULT);
            setColor(6, COLOR.CH7_DEFAULT);
            setColor(7, COLOR.CH8_DEFAULT);
            setColor(8, COLOR.CHSUB_DEFAULT);

            setGraphBackColor(true, COLOR.BACK_NORMAL_DEFAULT);
            setGraphBackColor(false, COLOR.BACK_READ_DEFAULT);

            setGraphScaleLineColor(COLOR.SCALE_LINE_DEFAULT);
            setGraphDateLineColor(COLOR.DATE_LINE_DEFAULT);
            GraphStyle = 0;
            GraphDivision = 8;
            HZoomIndex = -1;
            VZoomIndex = -1;
            VZoomSelectCh = 0;
            SubSelectCh = -1;
            valueDispType = 0;
            IntervalUnit = 0;
            IntervalValue = 1;

            // Resets the memo and alarm settings of all eight channels in one pass. MemoValids and
            // MemoEdits are cleared again further down.
            for (int i = 0; i < 8; i++)
            {
                MemoValids[i] = false;
                MemoEdits[i] = null;
                UpperAlarmValids[i] = false;
                LowerAlarmValids[i] = false;
                AlarmUpperUnits[i] = 1;
                AlarmLowerUnits[i] = 1;
                UpperAlarmOverValids[i] = true;
                LowerAlarmBelowValids[i] = true;
                UpperAlarmValues[i] = 0.0;
                LowerAlarmValues[i] = 0.0;
                BIsDrawAlarmLines[i] = false;
                BIsDispAlarmInfo[i] = false;
                BIsSaveAlarmInfo[i] = false;
                BIsNotifyAlarmByMail[i] = false;
                BIsEvent[i] = false;
            }

            AlarmInfoFileMethod = 0;

            MailInterval = 0;
            Subject = "Notification of Alarm";
            for (int i = 0; i < MailAddresses.Length; i++)
            {
                MailAddresses[i] = null;
            }
            SendAddress = null;
            MailText = null;
            MailSendServer = null;
            BIsSmtpAuthentication = false;
            MailUserName = null;
            MailPassword = null;
            // The line limit is a long, hence the L suffix.
            MaxDataLinesNum = 65000L;
            AlarmSavePath = SettingData.AlarmPath;

            this.Everyday = true;
            this.ScheduleFilePath = SettingData.SchedulePath;
            this.Password = "pclink";
            this.SelectUser = 0;

            // One loop covers all five user arrays, so each must hold at least nine entries.
            for (int i = 0; i < 9; i++)
            {
                BIsUser1Disable[i] = false;
                BIsUser2Disable[i] = false;
                BIsUser3Disable[i] = false;
                BIsUser4Disable[i] = false;
                BIsUser5Disable[i] = false;
            }

            for (int i = 0; i < 8; i++)
            {
                RelativeValues[i] = 0.0;
                RelativeUnits[i] = 1;
                RelativeValids[i] = false;
            }

            for (int i = 0; i < 8; i++)
            {
                ScalingUnits[i] = "ppm";
                ScalingPoints[i] = 0;
                ScalingSelections[i] = 0;
                ScalingValids[i] = false;
                UpLinearizeValue[i] = 0;
                LowLinearizeValue[i] = 0;
            }

            for (int i = 0; i < 11; i++)
            {
                LinearizeValues1[i] = 0;
                LinearizeValues2[i] = 0;
                LinearizeValues3[i] = 0;
                LinearizeValues4[i] = 0;
                LinearizeValues5[i] = 0;
                LinearizeValues6[i] = 0;
                LinearizeValues7[i] = 0;
                LinearizeValues8[i] = 0;
            }

            BIsAllStop = false;

            MultiChMethod = 0;

            GuiImageSize = 0;

            BIsBackupData = false;

            MeasureStringFormat = "Shift_JIS";

            mailStringFormat = "iso-2022-jp";

            for (int i = 0; i < 8; i++)
            {
                BIsAccessoryValids[i] = false;
                SelectionAccessory[i] = 0;
                BIsImportAccessoryValids[i] = false;
                SelectionImportAccessory[i] = 0;
            }

            BIsYFixed = false;

            for (int i = 0; i < 8; i++)
            {
                MaxYFixedValues[i] = 1000.0;
                MinYFixedValues[i] = -1000.0;
                MaxYFixedUnits[i] = 1;
                MinYFixedUnits[i] = 1;
            }

            // Invalidates every device slot. After setDefault, isValidDevice returns false and
            // getValidChCount returns 0.
            clearDeviceInfo();

            BIsTransMailValid = false;
            TransMailInterval = 1;
            TransMailUnit = 0;
            TransSubject = "PCLink7 Measuring data";
            for (int i = 0; i < TransMailAddresses.Length; i++)
            {
                TransMailAddresses[i] = null;
            }
            TransSendAddress = null;
            TransMailText = null;
            TransMailSendServer = null;
            BIsTransSmtpAuthentication = false;
            TransMailUserName = null;
            TransMailPassword = null;

            BIsValidXAxisEqual = true;
            XAxisCount = 800;

			IsAddInfDate = false;
			IsAddInfDataNum = false;
			IsAddInfChNum = false;
			IsAddInfMemo = false;
			for (int i = 0; i < MemoValids.Length; i++)
			{
				MemoValids[i] = false;
				MemoEdits[i] = null;
			}
			IsTimeStamp = false;

            // These run only after AlarmSavePath and ScheduleFilePath have been reset above.
            AlarmManage.Instance.initialize();
            ScheduleManage.Instance.initialize();

            ImportCh = -1;
            importDataType = 0;
            BIsImportDay = false;

            for (int i = 0; i < 8; i++)
            {
                BIsVirtualDispValids[i] = false;
            }

            BIsWindowFrame = true;

            // Every slot gets the same model number.
            for (int i = 0; i < 8; i++)
            {
                BmModel[i] = 130;
            }

            for (int i = 0; i < 8; i++)
            {
                VirtualDispLocations[i] = new Point(0, 0);
            }

            BIsPopBeforeValid = false;
            // 25 and 110 are the standard SMTP and POP3 ports, set for both the plain and the Alm
            // setting trios.
            SmptNumber = 25;
            Pop3Number = 110;
            BIsPopBeforeValidAlm = false;
            SmptNumberAlm = 25;
            Pop3NumberAlm = 110;

			SoundSecond = 3;
			alarmSoundPath = null;
			bIsSoundDuringAlarm = false;
			BIsExcelOut = false;

			OKSoundSecond = 1;
			OKSoundPath = null;
			BIsOKSound = false;
			// Resets the per-channel alarm sound flags through the field rather than the property.
			for (int i = 0; i < 8; i++)
			{
				bIsAlarmSound[i] = false;
			}
        }

        /// <summary>
        /// Although this is an instance method, it works on the static Instance. On success
        /// Instance is replaced by the file's object, so this object is not updated unless it was
        /// Instance. If reading fails, the message is shown, and the path fill and the two
        /// initialize calls still run on the previous Instance.
        /// </summary>
        public void loadDefault()
        {
            FileStream fileStreamer = null;
            String sDefaultSettingPath = GetDefaultSettingPath();

            if (File.Exists(sDefaultSettingPath))
            {
                try
                {
                    fileStreamer = new FileStream(sDefaultSettingPath, FileMode.Open, FileAccess.Read);
                    XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                    Object tmp = dsXmlSerializer.Deserialize(XmlReader.Create(fileStreamer));
                    fileStreamer.Close();
                    Instance = (SettingData)tmp;
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (fileStreamer != null)
                    {
                        fileStreamer.Close();
                    }
                }

                // The shipped file leaves these two empty: the files go to this user's folder.
                if (string.IsNullOrEmpty(Instance.AlarmSavePath))
                {
                    Instance.AlarmSavePath = AlarmPath;
                }
                if (string.IsNullOrEmpty(Instance.ScheduleFilePath))
                {
                    Instance.ScheduleFilePath = SchedulePath;
                }
                // Run after the paths have been filled in.
                AlarmManage.Instance.initialize();
                ScheduleManage.Instance.initialize();
            }
            else
            {
                try
                {
                    // With no shipped file present, defaults are created and written to the
                    // shipped file path, so the next call reads them back from there.
                    Instance.setDefault();
                    fileStreamer = new FileStream(sDefaultSettingPath, FileMode.Create, FileAccess.ReadWrite);
                    XmlSerializer dsXmlSerializer = new XmlSerializer(typeof(SettingData));
                    dsXmlSerializer.Serialize(fileStreamer, Instance);
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "PCLink7", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    if (fileStreamer != null)
                    {
                        fileStreamer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Clear device info
        /// </summary>
        public void clearDeviceInfo()
        {
            // serialNumber 0 or bIsValid false each make isValidCh false on their own. chNumber -1
            // keeps cleared slots out of lookups for any other channel number.
            for (int i = 0; i < 8; i++)
            {
                DeviceArray[i].bIsValid = false;
                DeviceArray[i].chNumber = -1;
                DeviceArray[i].serialNumber = 0;
                DeviceArray[i].dmmModel = "";
            }
        }

        /// <summary>
        /// Check enable or disable Ch
        /// </summary>
        /// <returns>True:Enable False:Disable</returns>
        public bool isValidCh(int index)
        {
            //数値が有効で、Viewに表示されていれば有効
            return (DeviceArray[index].serialNumber > 0) && DeviceArray[index].bIsValid;
        }

        /// <summary>
        /// Check enable or disable Ch
        /// </summary>
        /// <returns>True:Enable False:Disable</returns>
        public bool isValidByChNum(int ch)
        {
            // Scans every slot because channel numbers are stored per slot. Returns true when any
            // slot with that number passes isValidCh, so an invalid slot sharing the number does
            // not hide a valid one.
            for (int i = 0; i < 8; i++)
            {
                if (DeviceArray[i].chNumber == ch)
                {
                    if (isValidCh(i))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Check enable or disable Device
        /// </summary>
        /// <returns>True:Valid false:Invalid</returns>
        public bool isValidDevice()
        {
            // Stops at the first valid slot. Returns false when all eight fail isValidCh, as after
            // clearDeviceInfo.
            bool flg = false;
            for (int i = 0; i < 8; i++)
            {
                if (isValidCh(i))
                {
                    flg = true;
                    break;
                }
            }
            return flg;
        }

        /// <summary>
        /// available Ch Count
        /// </summary>
        public int getValidChCount()
        {
            // Counts the slots that pass isValidCh, giving a result from 0 to 8.
            int cnt = 0;
            for (int i = 0; i < 8; i++)
            {
                if (isValidCh(i))
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// Get Ch number
        /// </summary>
        /// <returns>Order among valid Ch, -1:Invalid</returns>
        public int getChNum(int ch)
        {
            // Ranks the slot among valid slots in slot order, not channel-number order. Example:
            // with slots 0, 2 and 5 valid, those slots give 0, 1 and 2, and any other slot gives
            // -1.
            int num = 0;
            if (!this.isValidCh(ch))
            {
                return -1;
            }

            for (int i = 0; i < ch; i++)
            {
                if (this.isValidCh(i))
                {
                    num++;
                }
            }
            
            return num;
        }

        /// <summary>
        /// Return sort number according to ChNum
        /// </summary>
        public int getChSortNum(int index)
        {
            if(!this.isValidCh(index))
            {
                return -1;
            }

            // Ranks by chNumber instead of slot position. Example: valid slots 0, 1 and 2 with
            // chNumbers 3, 1 and 2 sort to [1, 2, 3], so index 0 returns 2.
            List<int> sortList = new List<int>();

            for (int i = 0; i < 8; i++)
            {
                if (this.isValidCh(i))
                {
                    sortList.Add(DeviceArray[i].chNumber);
                }
            }

            sortList.Sort();

            // The loop bound is 8, but index passed isValidCh, so its chNumber is in the list and
            // the match returns before the loop goes past the list's end. With duplicate channel
            // numbers, the first equal position wins.
            for (int i = 0; i < 8; i++)
            {
                if (sortList[i] == Instance.DeviceArray[index].chNumber)
                {
                    return i;
                }
            }

            return -1;
        }

        public List<int> getSortChList()
        {
            // Returns the channel numbers of valid slots in ascending order, keeping duplicates.
            // The list is empty when no slot is valid.
            List<int> sortList = new List<int>();

            for (int i = 0; i < 8; i++)
            {
                if (this.isValidCh(i))
                {
                    sortList.Add(DeviceArray[i].chNumber);
                }
            }

            sortList.Sort();

            return sortList;
        }

        /// <summary>
        /// Holds the number that isChanel compares against. getChSortNumByCh sets it just before
        /// FindIndex, so the predicate sees the current request.
        /// </summary>
        private int findChNum;
        public int getChSortNumByCh(int ch)
        {
            List<int> sortList = getSortChList();

            this.findChNum = ch;
            // FindIndex gives the first position of ch in the sorted list, or -1. Example: valid
            // numbers 4 and 2 sort to [2, 4], so ch 4 returns 1 and ch 3 returns -1. Unlike
            // getChSortNum, the argument is a channel number, not a slot index.
            return sortList.FindIndex(this.isChanel);
        }
        private bool isChanel(int ch)
        {
            return ch == this.findChNum;
        }

        public DeviceChInfo getDeviceInfo(int ch)
        {
            // Matches only on chNumber and bIsValid, not serialNumber, so it can return a slot
            // that isValidCh rejects. It reads Instance rather than this object.
            for (int i = 0; i < 8; i++)
            {
                if (Instance.DeviceArray[i].chNumber == ch && Instance.DeviceArray[i].bIsValid)
                {
                    return Instance.DeviceArray[i];
                }
            }

            // When nothing matches, callers get a new entry whose serialNumber of -1 marks the
            // miss.
            return new DeviceChInfo { serialNumber = -1 };
        }

        public int getDeviceNumber(int ch)
        {
            // Returns the slot index of the first entry with that channel number, valid or not.
            // After clearDeviceInfo every chNumber is -1, so asking for -1 returns 0.
            for (int i = 0; i < 8; i++)
            {
                if (Instance.DeviceArray[i].chNumber == ch)
                {
                    return i;
                }
            }
            return -1;
        }

        public int[] getLinearValues(int ch)
        {
            // The channel is zero-based, hence ch + 1 in the switch: 0 gives LinearizeValues1, 7
            // gives LinearizeValues8, and anything else gives null. The returned array is the
            // stored one, so writing to it changes the setting directly.
            switch (ch + 1)
            {
                case 1:

                    return LinearizeValues1;
                case 2:
                    return LinearizeValues2;
                case 3:
                    return LinearizeValues3;
                case 4:
                    return LinearizeValues4;
                case 5:
                    return LinearizeValues5;
                case 6:
                    return LinearizeValues6;
                case 7:
                    return LinearizeValues7;
                case 8:
                    return LinearizeValues8;

                default: return null;

            }
        }
    }
}
