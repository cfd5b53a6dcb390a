/*
 * Exposes a fixed set of localized text entries as static read-only string properties, each of
 * which looks up one resource string by key from the embedded resources whose base name is
 * PCLink7.Resource.us. A single ResourceManager is created lazily on the first read of any
 * property and reused by every later read, so all lookups share one instance and the resource sets
 * it has loaded. The static Culture property holds the culture passed to every lookup, and while
 * it is null the ResourceManager resolves strings against the current thread's UI culture. No call
 * order is required: any property may be read first, and assigning Culture affects only reads made
 * after the assignment.
 */
namespace PCLink7 {
    using System;

    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat these accessors as non-user code, so with Just
    /// My Code enabled, stepping into any property here passes straight through it. GeneratedCode
    /// names the strongly typed resource builder tool, which code analysis uses to treat the class
    /// as tool-produced. If that tool rebuilds the class from the resource file, hand edits made
    /// here are replaced, so a new entry belongs in the resource file as well as here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resource_us {
        
        /// <summary>
        /// Null until the ResourceManager getter runs for the first time; after that it holds the
        /// one manager that every string property uses for as long as the class stays loaded.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// The culture handed to every GetString call. It starts null, and null makes the
        /// ResourceManager use the calling thread's current UI culture at the moment of each
        /// lookup. Because the field is static, one assignment changes the culture for reads on
        /// every thread, not just the thread that set it.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The empty internal constructor has no instance state to set up, and nothing here creates
        /// an instance. The attribute silences the code analysis warning that would otherwise
        /// report this constructor as never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource_us() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced lets IntelliSense hide this member from completion lists,
        /// depending on editor settings. The member stays fully callable from code in the assembly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Every string property reaches its text through this getter, so the first read of any
            // of them creates the manager, and all later reads return the same stored object.
            get {
                // object.ReferenceEquals compares references only, bypassing any equality
                // operator, so the test is strictly whether the field has been assigned yet.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The manager looks for the manifest resource named by this base name plus
                    // ".resources" in this assembly, and for culture-specific text in satellite
                    // assemblies beside it. With Culture set to de-DE, a lookup tries de-DE, then
                    // de, then the neutral resources embedded here. The base name is a fixed
                    // string, so renaming the class leaves the lookup unchanged, while renaming or
                    // moving the resource file changes the manifest name and breaks every
                    // property.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PCLink7.Resource.us", typeof(Resource_us).Assembly);
                    // Nothing in this class resets the field afterwards, so once it is assigned,
                    // later reads skip the creation branch.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Controls which culture all string properties resolve against. For example, assigning new
        /// CultureInfo("ja-JP") makes Accessory return the ja-JP entry if one exists, otherwise the
        /// ja entry, otherwise the neutral one. Assigning null returns to following the thread's UI
        /// culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a caller assigns a culture, so a null result means the
                // effective culture is the thread's current UI culture rather than that no culture
                // applies.
                return resourceCulture;
            }
            set {
                // The value is stored without validation, and the existing ResourceManager is
                // kept. No new manager is needed because the culture is passed on each lookup
                // rather than fixed when the manager is built.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Like every string property below, this getter performs a fresh lookup on each read and
        /// keeps no copy of the result in this class. It returns the text stored under the key in
        /// the first culture of the fallback chain that has the key. It returns null when no
        /// culture in the chain, the neutral one included, has an entry with that key.
        /// </summary>
        internal static string Accessory {
            get {
                // resourceCulture is read at call time, not captured when the class loads. Two
                // reads of the same property separated by an assignment to Culture can therefore
                // return text from two different languages.
                return ResourceManager.GetString("Accessory", resourceCulture);
            }
        }

        /// <summary>
        /// The key is a string literal, separate from the property name, so renaming the property
        /// changes nothing at run time. Renaming the key literal, or the entry in the resource
        /// file, without the other makes the property return null.
        /// </summary>
        internal static string AccessoryWarning {
            get {
                return ResourceManager.GetString("AccessoryWarning", resourceCulture);
            }
        }

        /// <summary>
        /// The property only fetches text, and no check of any account name happens here. The
        /// caller decides when the message applies and shows it.
        /// </summary>
        internal static string AccountNameError {
            get {
                return ResourceManager.GetString("AccountNameError", resourceCulture);
            }
        }

        /// <summary>
        /// Keys are matched by their exact characters, so this property finds only a resource entry
        /// spelled exactly as the literal passed to GetString. An entry spelled any other way in
        /// the resource file is a different key.
        /// </summary>
        internal static string AdditinalInfo {
            get {
                return ResourceManager.GetString("AdditinalInfo", resourceCulture);
            }
        }

        internal static string Admin {
            get {
                return ResourceManager.GetString("Admin", resourceCulture);
            }
        }

        internal static string AfterLinearlize {
            get {
                return ResourceManager.GetString("AfterLinearlize", resourceCulture);
            }
        }

        /// <summary>
        /// Alarm and the Alarm-prefixed properties that follow are independent keys. No value is
        /// built by joining shorter entries, so AlarmBelow is its own stored string and not Alarm
        /// followed by other text.
        /// </summary>
        internal static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        internal static string AlarmBelow {
            get {
                return ResourceManager.GetString("AlarmBelow", resourceCulture);
            }
        }
        
        internal static string AlarmEvent {
            get {
                return ResourceManager.GetString("AlarmEvent", resourceCulture);
            }
        }
        
        internal static string AlarmInfoSaving {
            get {
                return ResourceManager.GetString("AlarmInfoSaving", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property sends nothing and touches no mail setting. It returns only the
        /// stored text for the current culture.
        /// </summary>
        internal static string AlarmMailTitle {
            get {
                return ResourceManager.GetString("AlarmMailTitle", resourceCulture);
            }
        }

        internal static string AlarmOver {
            get {
                return ResourceManager.GetString("AlarmOver", resourceCulture);
            }
        }
        
        internal static string AlarmSetDisp {
            get {
                return ResourceManager.GetString("AlarmSetDisp", resourceCulture);
            }
        }
       
        internal static string AlarmSetLine {
            get {
                return ResourceManager.GetString("AlarmSetLine", resourceCulture);
            }
        }
        
        internal static string AlarmSetMail {
            get {
                return ResourceManager.GetString("AlarmSetMail", resourceCulture);
            }
        }
        
        internal static string AlarmSetSave {
            get {
                return ResourceManager.GetString("AlarmSetSave", resourceCulture);
            }
        }
        
        internal static string AlarmSoundTitle {
            get {
                return ResourceManager.GetString("AlarmSoundTitle", resourceCulture);
            }
        }
        
        internal static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lookup is case-sensitive, because the ResourceManager is left with its default
        /// IgnoreCase of false. This lower-case key therefore matches only a resource entry whose
        /// name is also all lower case. The list sorts it among the A entries because the ordering
        /// ignores case.
        /// </summary>
        internal static string audition {
            get {
                return ResourceManager.GetString("audition", resourceCulture);
            }
        }

        internal static string AutoSelect {
            get {
                return ResourceManager.GetString("AutoSelect", resourceCulture);
            }
        }
        
        internal static string AxisSacale {
            get {
                return ResourceManager.GetString("AxisSacale", resourceCulture);
            }
        }
        
        internal static string BackGround {
            get {
                return ResourceManager.GetString("BackGround", resourceCulture);
            }
        }
        
        internal static string BackupData {
            get {
                return ResourceManager.GetString("BackupData", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is passed on exactly as stored. Any separators or patterns inside it
        /// come from the resource file, not from this class.
        /// </summary>
        internal static string BitmapFileAllFile {
            get {
                return ResourceManager.GetString("BitmapFileAllFile", resourceCulture);
            }
        }
        
        internal static string BKNormalColor {
            get {
                return ResourceManager.GetString("BKNormalColor", resourceCulture);
            }
        }

        internal static string BKReadOnly {
            get {
                return ResourceManager.GetString("BKReadOnly", resourceCulture);
            }
        }

        internal static string ByteRead {
            get {
                return ResourceManager.GetString("ByteRead", resourceCulture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string CanNotAccess {
            get {
                return ResourceManager.GetString("CanNotAccess", resourceCulture);
            }
        }

        internal static string CanNotConnectDMM {
            get {
                return ResourceManager.GetString("CanNotConnectDMM", resourceCulture);
            }
        }

        internal static string CanNotDeleteBackupFiles {
            get {
                return ResourceManager.GetString("CanNotDeleteBackupFiles", resourceCulture);
            }
        }
        
        internal static string CanNotDeleteTemporaryFiles {
            get {
                return ResourceManager.GetString("CanNotDeleteTemporaryFiles", resourceCulture);
            }
        }
        
        internal static string CanNotWriteFile {
            get {
                return ResourceManager.GetString("CanNotWriteFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the entry stored under the key CH. With case-sensitive lookup, an entry named Ch
        /// or ch would not match this property.
        /// </summary>
        internal static string CH {
            get {
                return ResourceManager.GetString("CH", resourceCulture);
            }
        }

        internal static string CharacterForm {
            get {
                return ResourceManager.GetString("CharacterForm", resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property returns text in whatever culture Culture currently selects, and
        /// does not switch the culture. For example, with Culture at zh-CN the fallback runs zh-CN,
        /// zh-Hans, zh, then neutral.
        /// </summary>
        internal static string Chinese {
            get {
                return ResourceManager.GetString("Chinese", resourceCulture);
            }
        }
        
        internal static string ChIsRepeatedChMustIsDiffrentFromOne {
            get {
                return ResourceManager.GetString("ChIsRepeatedChMustIsDiffrentFromOne", resourceCulture);
            }
        }

        /// <summary>
        /// The numbered suffixes are part of each key, not an index. There is no indexer or method
        /// that takes a number, so a caller picks each numbered entry through its own property.
        /// Adding another numbered text needs both a resource entry and a new property.
        /// </summary>
        internal static string CL124_CL140_Comment1 {
            get {
                return ResourceManager.GetString("CL124_CL140_Comment1", resourceCulture);
            }
        }

        internal static string CL124_CL140_Comment2 {
            get {
                return ResourceManager.GetString("CL124_CL140_Comment2", resourceCulture);
            }
        }
        
        internal static string CL20D_Comment1 {
            get {
                return ResourceManager.GetString("CL20D_Comment1", resourceCulture);
            }
        }

        internal static string CL20D_Comment2 {
            get {
                return ResourceManager.GetString("CL20D_Comment2", resourceCulture);
            }
        }
        
        internal static string CL20D_Comment3 {
            get {
                return ResourceManager.GetString("CL20D_Comment3", resourceCulture);
            }
        }

        internal static string CL22AD_CL33DC_Comment1 {
            get {
                return ResourceManager.GetString("CL22AD_CL33DC_Comment1", resourceCulture);
            }
        }
        
        internal static string CL22AD_CL33DC_Comment2 {
            get {
                return ResourceManager.GetString("CL22AD_CL33DC_Comment2", resourceCulture);
            }
        }
        
        internal static string CL22AD_CL33DC_Comment3 {
            get {
                return ResourceManager.GetString("CL22AD_CL33DC_Comment3", resourceCulture);
            }
        }
        
        internal static string ClearAll {
            get {
                return ResourceManager.GetString("ClearAll", resourceCulture);
            }
        }
        
        internal static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        internal static string ConfirmPassword {
            get {
                return ResourceManager.GetString("ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string ConfirmProccessOfExcel {
            get {
                return ResourceManager.GetString("ConfirmProccessOfExcel", resourceCulture);
            }
        }
        
        internal static string Contents {
            get {
                return ResourceManager.GetString("Contents", resourceCulture);
            }
        }
        
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }

        internal static string CursorA {
            get {
                return ResourceManager.GetString("CursorA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore belongs to the key itself, so the resource entry must carry the same
        /// underscore for this property to find it.
        /// </summary>
        internal static string CursorA_B {
            get {
                return ResourceManager.GetString("CursorA_B", resourceCulture);
            }
        }
        
        internal static string CursorB {
            get {
                return ResourceManager.GetString("CursorB", resourceCulture);
            }
        }
        
        internal static string CursorDisp {
            get {
                return ResourceManager.GetString("CursorDisp", resourceCulture);
            }
        }
        
        internal static string Data {
            get {
                return ResourceManager.GetString("Data", resourceCulture);
            }
        }
        
        internal static string DataBuffer {
            get {
                return ResourceManager.GetString("DataBuffer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read goes back through the ResourceManager, so code that uses the same text many
        /// times in a loop can read the property once into a local, and the result is the same.
        /// </summary>
        internal static string DataCounts {
            get {
                return ResourceManager.GetString("DataCounts", resourceCulture);
            }
        }
        
        internal static string DataFile {
            get {
                return ResourceManager.GetString("DataFile", resourceCulture);
            }
        }
        
        internal static string DataListName {
            get {
                return ResourceManager.GetString("DataListName", resourceCulture);
            }
        }
        
        internal static string DataNum {
            get {
                return ResourceManager.GetString("DataNum", resourceCulture);
            }
        }
        
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        internal static string DateLine {
            get {
                return ResourceManager.GetString("DateLine", resourceCulture);
            }
        }

        internal static string DayCount {
            get {
                return ResourceManager.GetString("DayCount", resourceCulture);
            }
        }
        
        internal static string DefaultSet {
            get {
                return ResourceManager.GetString("DefaultSet", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        internal static string DetectedDeviceFormText {
            get {
                return ResourceManager.GetString("DetectedDeviceFormText", resourceCulture);
            }
        }
        
        internal static string DetectedNewDevice {
            get {
                return ResourceManager.GetString("DetectedNewDevice", resourceCulture);
            }
        }
        
        internal static string DetectedSerialNo {
            get {
                return ResourceManager.GetString("DetectedSerialNo", resourceCulture);
            }
        }
        
        internal static string DeviceIsNotAbleToBeFound {
            get {
                return ResourceManager.GetString("DeviceIsNotAbleToBeFound", resourceCulture);
            }
        }
        
        internal static string DeviceSet {
            get {
                return ResourceManager.GetString("DeviceSet", resourceCulture);
            }
        }
        
        internal static string DifferentDevice {
            get {
                return ResourceManager.GetString("DifferentDevice", resourceCulture);
            }
        }
        
        internal static string Disp {
            get {
                return ResourceManager.GetString("Disp", resourceCulture);
            }
        }
        
        internal static string Division {
            get {
                return ResourceManager.GetString("Division", resourceCulture);
            }
        }
        
        internal static string DivisionDisp {
            get {
                return ResourceManager.GetString("DivisionDisp", resourceCulture);
            }
        }

        internal static string DMM {
            get {
                return ResourceManager.GetString("DMM", resourceCulture);
            }
        }
        
        internal static string DoResetDevice {
            get {
                return ResourceManager.GetString("DoResetDevice", resourceCulture);
            }
        }
        
        internal static string DoSetDevice {
            get {
                return ResourceManager.GetString("DoSetDevice", resourceCulture);
            }
        }
        
        internal static string DoSetDevices {
            get {
                return ResourceManager.GetString("DoSetDevices", resourceCulture);
            }
        }
        
        internal static string DoSoundWhenGetOKData {
            get {
                return ResourceManager.GetString("DoSoundWhenGetOKData", resourceCulture);
            }
        }
        
        /// <summary>
        /// DoYouExit and DoYouExitAllDataDelete are separate entries with separate keys. Which one
        /// a prompt shows is decided by the caller, not here.
        /// </summary>
        internal static string DoYouExit {
            get {
                return ResourceManager.GetString("DoYouExit", resourceCulture);
            }
        }
        
        internal static string DoYouExitAllDataDelete {
            get {
                return ResourceManager.GetString("DoYouExitAllDataDelete", resourceCulture);
            }
        }
        
        internal static string DPPosition {
            get {
                return ResourceManager.GetString("DPPosition", resourceCulture);
            }
        }
        
        internal static string DrawingGraph {
            get {
                return ResourceManager.GetString("DrawingGraph", resourceCulture);
            }
        }
        
        internal static string DuringRestriction {
            get {
                return ResourceManager.GetString("DuringRestriction", resourceCulture);
            }
        }
        
        internal static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        internal static string EmailTransfer {
            get {
                return ResourceManager.GetString("EmailTransfer", resourceCulture);
            }
        }
        
        internal static string End {
            get {
                return ResourceManager.GetString("End", resourceCulture);
            }
        }
        
        internal static string EndDate {
            get {
                return ResourceManager.GetString("EndDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// When the resource set has no entry for this key, the property returns null. For example,
        /// "x" + EndDateError then yields "x", because C# concatenation treats null as empty, while
        /// EndDateError.Length throws NullReferenceException.
        /// </summary>
        internal static string EndDateError {
            get {
                return ResourceManager.GetString("EndDateError", resourceCulture);
            }
        }
        
        internal static string EndSentence {
            get {
                return ResourceManager.GetString("EndSentence", resourceCulture);
            }
        }
        
        internal static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        internal static string EndTimeError {
            get {
                return ResourceManager.GetString("EndTimeError", resourceCulture);
            }
        }
        
        internal static string Equivalent {
            get {
                return ResourceManager.GetString("Equivalent", resourceCulture);
            }
        }

        internal static string EventBelow {
            get {
                return ResourceManager.GetString("EventBelow", resourceCulture);
            }
        }
        
        internal static string EventComment {
            get {
                return ResourceManager.GetString("EventComment", resourceCulture);
            }
        }

        internal static string EventOver {
            get {
                return ResourceManager.GetString("EventOver", resourceCulture);
            }
        }
        
        internal static string EveryDay {
            get {
                return ResourceManager.GetString("EveryDay", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString throws InvalidOperationException if the entry stored under this key is not a
        /// string, for instance an image. Every key read through this class must therefore hold
        /// text in the resource file.
        /// </summary>
        internal static string Excel {
            get {
                return ResourceManager.GetString("Excel", resourceCulture);
            }
        }
        
        internal static string ExcelIsNotLaunched {
            get {
                return ResourceManager.GetString("ExcelIsNotLaunched", resourceCulture);
            }
        }
        
        internal static string ExcelOut {
            get {
                return ResourceManager.GetString("ExcelOut", resourceCulture);
            }
        }
        
        internal static string FalseImport {
            get {
                return ResourceManager.GetString("FalseImport", resourceCulture);
            }
        }
        
        internal static string Fast {
            get {
                return ResourceManager.GetString("Fast", resourceCulture);
            }
        }
        
        internal static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }

        internal static string FindCharacters {
            get {
                return ResourceManager.GetString("FindCharacters", resourceCulture);
            }
        }

        internal static string FindingDevices {
            get {
                return ResourceManager.GetString("FindingDevices", resourceCulture);
            }
        }
        
        internal static string FindNext {
            get {
                return ResourceManager.GetString("FindNext", resourceCulture);
            }
        }
        
        internal static string FindPosition {
            get {
                return ResourceManager.GetString("FindPosition", resourceCulture);
            }
        }
        
        internal static string FindStrTitle {
            get {
                return ResourceManager.GetString("FindStrTitle", resourceCulture);
            }
        }
        
        internal static string FindUpward {
            get {
                return ResourceManager.GetString("FindUpward", resourceCulture);
            }
        }
        
        internal static string FitLongTermCh {
            get {
                return ResourceManager.GetString("FitLongTermCh", resourceCulture);
            }
        }

        internal static string FromCurrent {
            get {
                return ResourceManager.GetString("FromCurrent", resourceCulture);
            }
        }

        internal static string FromTop {
            get {
                return ResourceManager.GetString("FromTop", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string GettingDataIsStopped {
            get {
                return ResourceManager.GetString("GettingDataIsStopped", resourceCulture);
            }
        }
        
        internal static string GraphAuto {
            get {
                return ResourceManager.GetString("GraphAuto", resourceCulture);
            }
        }
        
        internal static string GraphName {
            get {
                return ResourceManager.GetString("GraphName", resourceCulture);
            }
        }
        
        internal static string GraphRestart {
            get {
                return ResourceManager.GetString("GraphRestart", resourceCulture);
            }
        }
        
        internal static string GraphSetting {
            get {
                return ResourceManager.GetString("GraphSetting", resourceCulture);
            }
        }
        
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }

        internal static string HourRange {
            get {
                return ResourceManager.GetString("HourRange", resourceCulture);
            }
        }
        
        internal static string ImoptCompleted {
            get {
                return ResourceManager.GetString("ImoptCompleted", resourceCulture);
            }
        }
        
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        internal static string ImportFilesAllFiles {
            get {
                return ResourceManager.GetString("ImportFilesAllFiles", resourceCulture);
            }
        }
        
        internal static string Importing {
            get {
                return ResourceManager.GetString("Importing", resourceCulture);
            }
        }
        
        internal static string InfoDispName {
            get {
                return ResourceManager.GetString("InfoDispName", resourceCulture);
            }
        }
        
        internal static string InfoDispSelect {
            get {
                return ResourceManager.GetString("InfoDispSelect", resourceCulture);
            }
        }
        
        internal static string InfoMeasure {
            get {
                return ResourceManager.GetString("InfoMeasure", resourceCulture);
            }
        }
        
        internal static string InfoSettingData {
            get {
                return ResourceManager.GetString("InfoSettingData", resourceCulture);
            }
        }
        
        internal static string InitialSize {
            get {
                return ResourceManager.GetString("InitialSize", resourceCulture);
            }
        }
        
        internal static string InputError {
            get {
                return ResourceManager.GetString("InputError", resourceCulture);
            }
        }
        
        internal static string InputPassword {
            get {
                return ResourceManager.GetString("InputPassword", resourceCulture);
            }
        }
        
        internal static string InterpolationForExample {
            get {
                return ResourceManager.GetString("InterpolationForExample", resourceCulture);
            }
        }
        
        internal static string InterpolationLongTermCh {
            get {
                return ResourceManager.GetString("InterpolationLongTermCh", resourceCulture);
            }
        }
        
        internal static string Interval {
            get {
                return ResourceManager.GetString("Interval", resourceCulture);
            }
        }
        
        internal static string IntervalTitle {
            get {
                return ResourceManager.GetString("IntervalTitle", resourceCulture);
            }
        }
        
        internal static string IntervalUnit {
            get {
                return ResourceManager.GetString("IntervalUnit", resourceCulture);
            }
        }
        
        internal static string IntervalValue {
            get {
                return ResourceManager.GetString("IntervalValue", resourceCulture);
            }
        }
        
        internal static string IsAlreadyStarted {
            get {
                return ResourceManager.GetString("IsAlreadyStarted", resourceCulture);
            }
        }
        
        internal static string IsInvalidValue {
            get {
                return ResourceManager.GetString("IsInvalidValue", resourceCulture);
            }
        }
        
        internal static string IsNotFound {
            get {
                return ResourceManager.GetString("IsNotFound", resourceCulture);
            }
        }
        
        internal static string IsNotHadChAddedInfoCanNotOpened {
            get {
                return ResourceManager.GetString("IsNotHadChAddedInfoCanNotOpened", resourceCulture);
            }
        }
        
        internal static string IsNotHadChInfoCanNotOpened {
            get {
                return ResourceManager.GetString("IsNotHadChInfoCanNotOpened", resourceCulture);
            }
        }
        
        internal static string IsntSet {
            get {
                return ResourceManager.GetString("IsntSet", resourceCulture);
            }
        }
        
        internal static string IsOutrangeValue {
            get {
                return ResourceManager.GetString("IsOutrangeValue", resourceCulture);
            }
        }
        
        internal static string JustMoment {
            get {
                return ResourceManager.GetString("JustMoment", resourceCulture);
            }
        }
        
        internal static string KeepValid {
            get {
                return ResourceManager.GetString("KeepValid", resourceCulture);
            }
        }

        internal static string Linearize {
            get {
                return ResourceManager.GetString("Linearize", resourceCulture);
            }
        }
        
        internal static string LinearizeIntInvalidMsg {
            get {
                return ResourceManager.GetString("LinearizeIntInvalidMsg", resourceCulture);
            }
        }
        
        internal static string LinearizeIsNotSet {
            get {
                return ResourceManager.GetString("LinearizeIsNotSet", resourceCulture);
            }
        }
        
        /// <summary>
        /// If neither a culture-specific resource set nor the neutral one can be found, GetString
        /// throws MissingManifestResourceException instead of returning null. That failure shows up
        /// on the first property read, not when the manager is created.
        /// </summary>
        internal static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        internal static string LoadSetupDefaults {
            get {
                return ResourceManager.GetString("LoadSetupDefaults", resourceCulture);
            }
        }
        
        internal static string LogFilesAllFiles {
            get {
                return ResourceManager.GetString("LogFilesAllFiles", resourceCulture);
            }
        }
        
        internal static string LowerLimit {
            get {
                return ResourceManager.GetString("LowerLimit", resourceCulture);
            }
        }
        
        internal static string LowerLimitIsInvalid {
            get {
                return ResourceManager.GetString("LowerLimitIsInvalid", resourceCulture);
            }
        }
        
        internal static string Mail {
            get {
                return ResourceManager.GetString("Mail", resourceCulture);
            }
        }
        
        internal static string MailAddress {
            get {
                return ResourceManager.GetString("MailAddress", resourceCulture);
            }
        }

        internal static string MailContents {
            get {
                return ResourceManager.GetString("MailContents", resourceCulture);
            }
        }

        internal static string MailText {
            get {
                return ResourceManager.GetString("MailText", resourceCulture);
            }
        }
        
        internal static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        internal static string ManualButton {
            get {
                return ResourceManager.GetString("ManualButton", resourceCulture);
            }
        }

        /// <summary>
        /// Max, MAX65000, MAXFullLines and Maximum are four different keys. Because lookup is
        /// case-sensitive, Max and the entries starting with MAX never share an entry.
        /// </summary>
        internal static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits are part of the key name, not a parameter. The property takes no arguments
        /// and formats nothing into the text. Any placeholder in the stored string has to be filled
        /// by the caller, for example with string.Format.
        /// </summary>
        internal static string MAX65000 {
            get {
                return ResourceManager.GetString("MAX65000", resourceCulture);
            }
        }
        
        internal static string MAXFullLines {
            get {
                return ResourceManager.GetString("MAXFullLines", resourceCulture);
            }
        }

        internal static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        internal static string MaxIsEnlargeThanMin {
            get {
                return ResourceManager.GetString("MaxIsEnlargeThanMin", resourceCulture);
            }
        }
        
        internal static string MaxUnitError {
            get {
                return ResourceManager.GetString("MaxUnitError", resourceCulture);
            }
        }
        
        internal static string MaxValueError {
            get {
                return ResourceManager.GetString("MaxValueError", resourceCulture);
            }
        }
        
        internal static string MaxValueIsInvalid {
            get {
                return ResourceManager.GetString("MaxValueIsInvalid", resourceCulture);
            }
        }

        internal static string Measure {
            get {
                return ResourceManager.GetString("Measure", resourceCulture);
            }
        }
        
        internal static string MeasureFile {
            get {
                return ResourceManager.GetString("MeasureFile", resourceCulture);
            }
        }
        
        internal static string MeasuringDataIsNotAbleToGotten {
            get {
                return ResourceManager.GetString("MeasuringDataIsNotAbleToGotten", resourceCulture);
            }
        }
        
        internal static string MeasuringIsNotAbleToBeContinued {
            get {
                return ResourceManager.GetString("MeasuringIsNotAbleToBeContinued", resourceCulture);
            }
        }
        
        /// <summary>
        /// An entry that exists with empty text returns an empty string, not null. Callers that
        /// must tell an empty entry from an absent one need to compare with null rather than use
        /// string.IsNullOrEmpty.
        /// </summary>
        internal static string Memo {
            get {
                return ResourceManager.GetString("Memo", resourceCulture);
            }
        }
        
        internal static string MemoText {
            get {
                return ResourceManager.GetString("MemoText", resourceCulture);
            }
        }
        
        internal static string MemoTitle {
            get {
                return ResourceManager.GetString("MemoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Menu and the Menu-prefixed properties that follow are independent keys. None is derived
        /// from Menu, so a missing Menu entry does not affect the others.
        /// </summary>
        internal static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }
        
        internal static string MenuCopyGraph {
            get {
                return ResourceManager.GetString("MenuCopyGraph", resourceCulture);
            }
        }
        
        internal static string MenuData {
            get {
                return ResourceManager.GetString("MenuData", resourceCulture);
            }
        }
        
        internal static string MenuDeleteGraph {
            get {
                return ResourceManager.GetString("MenuDeleteGraph", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading MenuEnglish or MenuJapanese changes no culture. To switch languages, Culture or
        /// the thread's UI culture must be set, and only reads made after that return the new
        /// language. A string a caller already holds keeps its old text.
        /// </summary>
        internal static string MenuEnglish {
            get {
                return ResourceManager.GetString("MenuEnglish", resourceCulture);
            }
        }
        
        internal static string MenuExit {
            get {
                return ResourceManager.GetString("MenuExit", resourceCulture);
            }
        }
        
        internal static string MenuFile {
            get {
                return ResourceManager.GetString("MenuFile", resourceCulture);
            }
        }
        
        internal static string MenuFileGraphOpen {
            get {
                return ResourceManager.GetString("MenuFileGraphOpen", resourceCulture);
            }
        }
        
        internal static string MenuFileGraphSave {
            get {
                return ResourceManager.GetString("MenuFileGraphSave", resourceCulture);
            }
        }
        
        internal static string MenuFileOpen {
            get {
                return ResourceManager.GetString("MenuFileOpen", resourceCulture);
            }
        }
        
        internal static string MenuFilePrint {
            get {
                return ResourceManager.GetString("MenuFilePrint", resourceCulture);
            }
        }
        
        internal static string MenuFilePrintPreview {
            get {
                return ResourceManager.GetString("MenuFilePrintPreview", resourceCulture);
            }
        }
        
        internal static string MenuFileSave {
            get {
                return ResourceManager.GetString("MenuFileSave", resourceCulture);
            }
        }
        
        internal static string MenuFind {
            get {
                return ResourceManager.GetString("MenuFind", resourceCulture);
            }
        }
        
        internal static string MenuHelp {
            get {
                return ResourceManager.GetString("MenuHelp", resourceCulture);
            }
        }
        
        internal static string MenuImport {
            get {
                return ResourceManager.GetString("MenuImport", resourceCulture);
            }
        }
        
        internal static string MenuJapanese {
            get {
                return ResourceManager.GetString("MenuJapanese", resourceCulture);
            }
        }
        
        internal static string MenuLanguage {
            get {
                return ResourceManager.GetString("MenuLanguage", resourceCulture);
            }
        }
        
        internal static string MenuMeasure {
            get {
                return ResourceManager.GetString("MenuMeasure", resourceCulture);
            }
        }
        
        internal static string MenuOpenAllFile {
            get {
                return ResourceManager.GetString("MenuOpenAllFile", resourceCulture);
            }
        }
        
        internal static string MenuSetting {
            get {
                return ResourceManager.GetString("MenuSetting", resourceCulture);
            }
        }
        
        internal static string MenuWindow {
            get {
                return ResourceManager.GetString("MenuWindow", resourceCulture);
            }
        }

        /// <summary>
        /// Min, Mini and MinRange are separate keys. One key being a prefix of another has no
        /// effect, because the lookup matches whole keys only.
        /// </summary>
        internal static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }

        internal static string Mini {
            get {
                return ResourceManager.GetString("Mini", resourceCulture);
            }
        }
        
        internal static string MinRange {
            get {
                return ResourceManager.GetString("MinRange", resourceCulture);
            }
        }
        
        internal static string MinValueIsInvalid {
            get {
                return ResourceManager.GetString("MinValueIsInvalid", resourceCulture);
            }
        }

        internal static string Model {
            get {
                return ResourceManager.GetString("Model", resourceCulture);
            }
        }

        internal static string MultiChMethod {
            get {
                return ResourceManager.GetString("MultiChMethod", resourceCulture);
            }
        }
        
        internal static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        internal static string NoSavingData {
            get {
                return ResourceManager.GetString("NoSavingData", resourceCulture);
            }
        }
        
        internal static string NotAdjust {
            get {
                return ResourceManager.GetString("NotAdjust", resourceCulture);
            }
        }
        
        internal static string NotFound {
            get {
                return ResourceManager.GetString("NotFound", resourceCulture);
            }
        }
        
        internal static string NotFoundChForImport {
            get {
                return ResourceManager.GetString("NotFoundChForImport", resourceCulture);
            }
        }

        internal static string NotFoundDevice {
            get {
                return ResourceManager.GetString("NotFoundDevice", resourceCulture);
            }
        }
        
        internal static string NotLinearlize {
            get {
                return ResourceManager.GetString("NotLinearlize", resourceCulture);
            }
        }
        
        internal static string NotWaveFile {
            get {
                return ResourceManager.GetString("NotWaveFile", resourceCulture);
            }
        }
        
        internal static string NowPassword {
            get {
                return ResourceManager.GetString("NowPassword", resourceCulture);
            }
        }
        
        internal static string OKSecondIsInvalid {
            get {
                return ResourceManager.GetString("OKSecondIsInvalid", resourceCulture);
            }
        }
        
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        internal static string OpenAllFiles {
            get {
                return ResourceManager.GetString("OpenAllFiles", resourceCulture);
            }
        }
        
        internal static string OpenAllPages {
            get {
                return ResourceManager.GetString("OpenAllPages", resourceCulture);
            }
        }

        internal static string Operation {
            get {
                return ResourceManager.GetString("Operation", resourceCulture);
            }
        }
        
        internal static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        internal static string Or {
            get {
                return ResourceManager.GetString("Or", resourceCulture);
            }
        }
        
        internal static string OtherApplicationIsUsed {
            get {
                return ResourceManager.GetString("OtherApplicationIsUsed", resourceCulture);
            }
        }
        
        internal static string OverWriteDisp {
            get {
                return ResourceManager.GetString("OverWriteDisp", resourceCulture);
            }
        }
        
        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }

        /// <summary>
        /// Password and the password-related properties only return text. Nothing in this class
        /// stores, compares or checks a password.
        /// </summary>
        internal static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        internal static string PasswordError {
            get {
                return ResourceManager.GetString("PasswordError", resourceCulture);
            }
        }            
        
        internal static string PasswordIsDifference {
            get {
                return ResourceManager.GetString("PasswordIsDifference", resourceCulture);
            }
        }
        
        internal static string PasswordIsWrong {
            get {
                return ResourceManager.GetString("PasswordIsWrong", resourceCulture);
            }
        }
        
        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        internal static string PleaseInputPassword {
            get {
                return ResourceManager.GetString("PleaseInputPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// POP3Port, like SMPTPort and SMTPStandardNum below, includes digits or capitals that must
        /// appear identically in the resource entry name for the lookup to succeed.
        /// </summary>
        internal static string POP3Port {
            get {
                return ResourceManager.GetString("POP3Port", resourceCulture);
            }
        }
        
        internal static string POPBefore {
            get {
                return ResourceManager.GetString("POPBefore", resourceCulture);
            }
        }
        
        internal static string POPServerConnectionError {
            get {
                return ResourceManager.GetString("POPServerConnectionError", resourceCulture);
            }
        }
        
        internal static string PortNumber {
            get {
                return ResourceManager.GetString("PortNumber", resourceCulture);
            }
        }

        internal static string Progress {
            get {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }
        
        internal static string ProgressTime {
            get {
                return ResourceManager.GetString("ProgressTime", resourceCulture);
            }
        }
        
        internal static string RangeMark {
            get {
                return ResourceManager.GetString("RangeMark", resourceCulture);
            }
        }
        
        internal static string ReadSetting {
            get {
                return ResourceManager.GetString("ReadSetting", resourceCulture);
            }
        }

        internal static string Refer {
            get {
                return ResourceManager.GetString("Refer", resourceCulture);
            }
        }

        internal static string Relative {
            get {
                return ResourceManager.GetString("Relative", resourceCulture);
            }
        }
        
        internal static string RelativeComment {
            get {
                return ResourceManager.GetString("RelativeComment", resourceCulture);
            }
        }
        
        internal static string RelativeValidCH {
            get {
                return ResourceManager.GetString("RelativeValidCH", resourceCulture);
            }
        }
        
        internal static string RelativeWarning1 {
            get {
                return ResourceManager.GetString("RelativeWarning1", resourceCulture);
            }
        }
        
        internal static string RelativeWarning2 {
            get {
                return ResourceManager.GetString("RelativeWarning2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like MAX65000, the number is part of the key name only. Reading this property enforces
        /// no limit on anything.
        /// </summary>
        internal static string Restrict65000Lines {
            get {
                return ResourceManager.GetString("Restrict65000Lines", resourceCulture);
            }
        }
        
        internal static string RestrictUser {
            get {
                return ResourceManager.GetString("RestrictUser", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveAlarmAddInfo {
            get {
                return ResourceManager.GetString("SaveAlarmAddInfo", resourceCulture);
            }
        }
        
        internal static string SaveAlarmClearInfo {
            get {
                return ResourceManager.GetString("SaveAlarmClearInfo", resourceCulture);
            }
        }
        
        internal static string SaveAlarmMethod {
            get {
                return ResourceManager.GetString("SaveAlarmMethod", resourceCulture);
            }
        }
        
        internal static string SaveAlarmTerget {
            get {
                return ResourceManager.GetString("SaveAlarmTerget", resourceCulture);
            }
        }
        
        internal static string SaveAlarmTitle {
            get {
                return ResourceManager.GetString("SaveAlarmTitle", resourceCulture);
            }
        }
        
        internal static string SaveFile {
            get {
                return ResourceManager.GetString("SaveFile", resourceCulture);
            }
        }
        
        internal static string SaveSetting {
            get {
                return ResourceManager.GetString("SaveSetting", resourceCulture);
            }
        }

        internal static string ScaleLine {
            get {
                return ResourceManager.GetString("ScaleLine", resourceCulture);
            }
        }

        internal static string Scaling {
            get {
                return ResourceManager.GetString("Scaling", resourceCulture);
            }
        }
        
        internal static string ScalingItem1 {
            get {
                return ResourceManager.GetString("ScalingItem1", resourceCulture);
            }
        }

        internal static string ScalingItem2 {
            get {
                return ResourceManager.GetString("ScalingItem2", resourceCulture);
            }
        }
        
        internal static string ScalingSmall {
            get {
                return ResourceManager.GetString("ScalingSmall", resourceCulture);
            }
        }
        
        internal static string ScalingValidCH {
            get {
                return ResourceManager.GetString("ScalingValidCH", resourceCulture);
            }
        }
        
        internal static string ScalingWarning1 {
            get {
                return ResourceManager.GetString("ScalingWarning1", resourceCulture);
            }
        }
        
        internal static string ScalingWarning2 {
            get {
                return ResourceManager.GetString("ScalingWarning2", resourceCulture);
            }
        }
        
        internal static string ScalingWarning3 {
            get {
                return ResourceManager.GetString("ScalingWarning3", resourceCulture);
            }
        }

        internal static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }

        internal static string ScheduleIn {
            get {
                return ResourceManager.GetString("ScheduleIn", resourceCulture);
            }
        }

        internal static string ScheduleOut {
            get {
                return ResourceManager.GetString("ScheduleOut", resourceCulture);
            }
        }
        
        internal static string ScheduleTerm {
            get {
                return ResourceManager.GetString("ScheduleTerm", resourceCulture);
            }
        }

        internal static string ScheduleTime {
            get {
                return ResourceManager.GetString("ScheduleTime", resourceCulture);
            }
        }

        internal static string ScheduleTitle {
            get {
                return ResourceManager.GetString("ScheduleTitle", resourceCulture);
            }
        }
        
        internal static string ScheduleValid {
            get {
                return ResourceManager.GetString("ScheduleValid", resourceCulture);
            }
        }
        
        internal static string ScreenSize {
            get {
                return ResourceManager.GetString("ScreenSize", resourceCulture);
            }
        }        

        internal static string Sec {
            get {
                return ResourceManager.GetString("Sec", resourceCulture);
            }
        }
        
        internal static string SecRange {
            get {
                return ResourceManager.GetString("SecRange", resourceCulture);
            }
        }

        internal static string SelectAccessory {
            get {
                return ResourceManager.GetString("SelectAccessory", resourceCulture);
            }
        }

        internal static string SelectCH {
            get {
                return ResourceManager.GetString("SelectCH", resourceCulture);
            }
        }
        
        internal static string SelectCHMenu {
            get {
                return ResourceManager.GetString("SelectCHMenu", resourceCulture);
            }
        }

        internal static string SelectImportCH {
            get {
                return ResourceManager.GetString("SelectImportCH", resourceCulture);
            }
        }
        
        internal static string SelectModel {
            get {
                return ResourceManager.GetString("SelectModel", resourceCulture);
            }
        }
        
        internal static string SendAddress {
            get {
                return ResourceManager.GetString("SendAddress", resourceCulture);
            }
        }
        
        internal static string SendMail {
            get {
                return ResourceManager.GetString("SendMail", resourceCulture);
            }
        }
        
        internal static string SendMailServer {
            get {
                return ResourceManager.GetString("SendMailServer", resourceCulture);
            }
        }
        
        internal static string SetAlarmEvent {
            get {
                return ResourceManager.GetString("SetAlarmEvent", resourceCulture);
            }
        }
        
        internal static string SetEmailTransfer {
            get {
                return ResourceManager.GetString("SetEmailTransfer", resourceCulture);
            }
        }
        
        internal static string SetLinearlize {
            get {
                return ResourceManager.GetString("SetLinearlize", resourceCulture);
            }
        }
        
        internal static string SetSecondIsInvalid {
            get {
                return ResourceManager.GetString("SetSecondIsInvalid", resourceCulture);
            }
        }
        
        internal static string SetteingUser {
            get {
                return ResourceManager.GetString("SetteingUser", resourceCulture);
            }
        }

        internal static string SetTheSoundOfAlarm {
            get {
                return ResourceManager.GetString("SetTheSoundOfAlarm", resourceCulture);
            }
        }

        internal static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        internal static string SettingDevice {
            get {
                return ResourceManager.GetString("SettingDevice", resourceCulture);
            }
        }
        
        internal static string SettingFile {
            get {
                return ResourceManager.GetString("SettingFile", resourceCulture);
            }
        }
        
        internal static string SettingGraphColor {
            get {
                return ResourceManager.GetString("SettingGraphColor", resourceCulture);
            }
        }
        
        internal static string SettingMail {
            get {
                return ResourceManager.GetString("SettingMail", resourceCulture);
            }
        }
        
        internal static string SettingPassword {
            get {
                return ResourceManager.GetString("SettingPassword", resourceCulture);
            }
        }
        
        internal static string SettingPrintStr {
            get {
                return ResourceManager.GetString("SettingPrintStr", resourceCulture);
            }
        }
        
        internal static string SettingRestrict {
            get {
                return ResourceManager.GetString("SettingRestrict", resourceCulture);
            }
        }
        
        internal static string SettingSave {
            get {
                return ResourceManager.GetString("SettingSave", resourceCulture);
            }
        }
        
        internal static string SettingTitle {
            get {
                return ResourceManager.GetString("SettingTitle", resourceCulture);
            }
        }
        
        internal static string SettingXAxisComment {
            get {
                return ResourceManager.GetString("SettingXAxisComment", resourceCulture);
            }
        }
        
        internal static string SettingYAxis {
            get {
                return ResourceManager.GetString("SettingYAxis", resourceCulture);
            }
        }
        
        internal static string SetupDefaults {
            get {
                return ResourceManager.GetString("SetupDefaults", resourceCulture);
            }
        }
        
        internal static string ShortestInteval {
            get {
                return ResourceManager.GetString("ShortestInteval", resourceCulture);
            }
        }
        
        internal static string SMPTPort {
            get {
                return ResourceManager.GetString("SMPTPort", resourceCulture);
            }
        }

        internal static string SmtpCertification {
            get {
                return ResourceManager.GetString("SmtpCertification", resourceCulture);
            }
        }
        
        internal static string SMTPStandardNum {
            get {
                return ResourceManager.GetString("SMTPStandardNum", resourceCulture);
            }
        }

        internal static string SoundDuringAlarm {
            get {
                return ResourceManager.GetString("SoundDuringAlarm", resourceCulture);
            }
        }
        
        internal static string SoundPeriodAlarm {
            get {
                return ResourceManager.GetString("SoundPeriodAlarm", resourceCulture);
            }
        }
        
        internal static string SoundSetting {
            get {
                return ResourceManager.GetString("SoundSetting", resourceCulture);
            }
        }
        
        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        internal static string StartDate {
            get {
                return ResourceManager.GetString("StartDate", resourceCulture);
            }
        }
        
        internal static string StartDateError {
            get {
                return ResourceManager.GetString("StartDateError", resourceCulture);
            }
        }
        
        internal static string StartImport {
            get {
                return ResourceManager.GetString("StartImport", resourceCulture);
            }
        }
        
        internal static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        internal static string StartTimeError {
            get {
                return ResourceManager.GetString("StartTimeError", resourceCulture);
            }
        }
        
        internal static string StatError {
            get {
                return ResourceManager.GetString("StatError", resourceCulture);
            }
        }
        
        internal static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        internal static string StopAllCh {
            get {
                return ResourceManager.GetString("StopAllCh", resourceCulture);
            }
        }
        
        internal static string Subject {
            get {
                return ResourceManager.GetString("Subject", resourceCulture);
            }
        }
        
        internal static string Suspend {
            get {
                return ResourceManager.GetString("Suspend", resourceCulture);
            }
        }
        
        internal static string SuspendedImport {
            get {
                return ResourceManager.GetString("SuspendedImport", resourceCulture);
            }
        }
        
        /// <summary>
        /// The T300PC entries are numbered keys like the CL entries above, each fetched by its own
        /// property with no shared lookup.
        /// </summary>
        internal static string T300PC_Comment1 {
            get {
                return ResourceManager.GetString("T300PC_Comment1", resourceCulture);
            }
        }

        internal static string T300PC_Comment2 {
            get {
                return ResourceManager.GetString("T300PC_Comment2", resourceCulture);
            }
        }

        internal static string T300PC_Comment3 {
            get {
                return ResourceManager.GetString("T300PC_Comment3", resourceCulture);
            }
        }
        
        internal static string TabletDisp {
            get {
                return ResourceManager.GetString("TabletDisp", resourceCulture);
            }
        }

        internal static string TextFileAllFile {
            get {
                return ResourceManager.GetString("TextFileAllFile", resourceCulture);
            }
        }
        
        internal static string TheCurrentDataIsDelet {
            get {
                return ResourceManager.GetString("TheCurrentDataIsDelet", resourceCulture);
            }
        }
        
        internal static string TheFile {
            get {
                return ResourceManager.GetString("TheFile", resourceCulture);
            }
        }
        
        internal static string ThereIsNotAnyChForImport {
            get {
                return ResourceManager.GetString("ThereIsNotAnyChForImport", resourceCulture);
            }
        }
        
        internal static string ThisFileCanNotOpen {
            get {
                return ResourceManager.GetString("ThisFileCanNotOpen", resourceCulture);
            }
        }
        
        internal static string ThisIsntDataFormatOfImport {
            get {
                return ResourceManager.GetString("ThisIsntDataFormatOfImport", resourceCulture);
            }
        }
        
        /// <summary>
        /// Within this class, Time, Date, Data, File and Title are string properties. A bare use of
        /// one of these names inside the class means the property, not any type with the same
        /// simple name.
        /// </summary>
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }

        internal static string TimeStamp {
            get {
                return ResourceManager.GetString("TimeStamp", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has only a getter, so the text cannot be changed at run time through this
        /// class. Different text comes from editing the resource entry or adding a culture-specific
        /// one.
        /// </summary>
        internal static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        internal static string TransInterval {
            get {
                return ResourceManager.GetString("TransInterval", resourceCulture);
            }
        }
        
        internal static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        internal static string UnitIsNotSet {
            get {
                return ResourceManager.GetString("UnitIsNotSet", resourceCulture);
            }
        }
        
        internal static string UnitOfGettingDataIsDifferentFromRelative {
            get {
                return ResourceManager.GetString("UnitOfGettingDataIsDifferentFromRelative", resourceCulture);
            }
        }
        
        internal static string UnitOfGettingDataIsDifferentFromYManual {
            get {
                return ResourceManager.GetString("UnitOfGettingDataIsDifferentFromYManual", resourceCulture);
            }
        }
        
        internal static string UnitOfUpperIsDifferentFromLower {
            get {
                return ResourceManager.GetString("UnitOfUpperIsDifferentFromLower", resourceCulture);
            }
        }
        
        internal static string UnitOfUpperMustIsTheSameLower {
            get {
                return ResourceManager.GetString("UnitOfUpperMustIsTheSameLower", resourceCulture);
            }
        }
        
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        internal static string UpperLimit {
            get {
                return ResourceManager.GetString("UpperLimit", resourceCulture);
            }
        }
        
        internal static string UpperLimitIsInvalid {
            get {
                return ResourceManager.GetString("UpperLimitIsInvalid", resourceCulture);
            }
        }
        
        internal static string UpperLimitIsSmallerThanLowerLimit {
            get {
                return ResourceManager.GetString("UpperLimitIsSmallerThanLowerLimit", resourceCulture);
            }
        }

        internal static string UpperLimitMustIsLargerThanLowerLimit {
            get {
                return ResourceManager.GetString("UpperLimitMustIsLargerThanLowerLimit", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }
        
        internal static string Valid {
            get {
                return ResourceManager.GetString("Valid", resourceCulture);
            }
        }
        
        internal static string ValidRangeIs {
            get {
                return ResourceManager.GetString("ValidRangeIs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Inside this class a bare Version resolves to this string property rather than
        /// System.Version, even though using System is in scope, because member lookup in the class
        /// comes before namespace lookup. The class's own references to framework types are written
        /// with global:: full names, which keeps them unaffected by member names like this one.
        /// </summary>
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string VersionInfo {
            get {
                return ResourceManager.GetString("VersionInfo", resourceCulture);
            }
        }
        
        internal static string VirtualDisplay {
            get {
                return ResourceManager.GetString("VirtualDisplay", resourceCulture);
            }
        }

        internal static string WaveFileOfAlarm {
            get {
                return ResourceManager.GetString("WaveFileOfAlarm", resourceCulture);
            }
        }

        internal static string WaveFiles {
            get {
                return ResourceManager.GetString("WaveFiles", resourceCulture);
            }
        }
        
        internal static string Window {
            get {
                return ResourceManager.GetString("Window", resourceCulture);
            }
        }
        
        internal static string WindowFrame {
            get {
                return ResourceManager.GetString("WindowFrame", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text is returned as stored, with no substitution of any kind. Whatever placeholder
        /// convention the stored string uses is left to the caller.
        /// </summary>
        internal static string WritexxDataCounts {
            get {
                return ResourceManager.GetString("WritexxDataCounts", resourceCulture);
            }
        }
        
        /// <summary>
        /// XAxis and YAxis, with their prefixed properties, form two independent groups of keys.
        /// Each property reads one entry and shares nothing with its group except the manager and
        /// the culture.
        /// </summary>
        internal static string XAxis {
            get {
                return ResourceManager.GetString("XAxis", resourceCulture);
            }
        }
        
        internal static string XAxisComment {
            get {
                return ResourceManager.GetString("XAxisComment", resourceCulture);
            }
        }

        internal static string XAxisPointNumber {
            get {
                return ResourceManager.GetString("XAxisPointNumber", resourceCulture);
            }
        }
        
        internal static string XPoint {
            get {
                return ResourceManager.GetString("XPoint", resourceCulture);
            }
        }
        
        internal static string YAxis {
            get {
                return ResourceManager.GetString("YAxis", resourceCulture);
            }
        }
        
        internal static string YAxisAuto {
            get {
                return ResourceManager.GetString("YAxisAuto", resourceCulture);
            }
        }
        
        internal static string YAxisComment {
            get {
                return ResourceManager.GetString("YAxisComment", resourceCulture);
            }
        }

        internal static string YAxisDivision {
            get {
                return ResourceManager.GetString("YAxisDivision", resourceCulture);
            }
        }
        
        internal static string YAxisFixed {
            get {
                return ResourceManager.GetString("YAxisFixed", resourceCulture);
            }
        }
        
        internal static string YAxisFixedComment {
            get {
                return ResourceManager.GetString("YAxisFixedComment", resourceCulture);
            }
        }
        
        internal static string YScale {
            get {
                return ResourceManager.GetString("YScale", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last entry in the sorted list. A new key that sorts after YScrollTip, ignoring case,
        /// goes below it, and any other key goes at its sorted position further up.
        /// </summary>
        internal static string YScrollTip {
            get {
                return ResourceManager.GetString("YScrollTip", resourceCulture);
            }
        }
    }
}
