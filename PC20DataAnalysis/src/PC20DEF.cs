namespace DMMDataAnalysis
{
    /// <summary>
    /// PC20 解析定義クラス
    /// </summary>
    public class PC20DEF
    {
        /// <summary>
        /// 受信データ:レポートID
        /// </summary>
        public const int RCV_REPORT_ID = 0;
        /// <summary>
        /// 受信データ:マーク
        /// </summary>
        public const int RCV_MARK = 1;
        /// <summary>
        /// 受信データ:数値1-1
        /// </summary>
        public const int RCV_DIGIT1_1 = 2;
        /// <summary>
        /// 受信データ:数値1-2
        /// </summary>
        public const int RCV_DIGIT1_2 = 3;
        /// <summary>
        /// 受信データ:数値2-1
        /// </summary>
        public const int RCV_DIGIT2_1 = 4;
        /// <summary>
        /// 受信データ:数値2-2
        /// </summary>
        public const int RCV_DIGIT2_2 = 5;
        /// <summary>
        /// 受信データ:数値3-1
        /// </summary>
        public const int RCV_DIGIT3_1 = 6;
        /// <summary>
        /// 受信データ:数値3-2
        /// </summary>
        public const int RCV_DIGIT3_2 = 7;
        /// <summary>
        /// 受信データ:数値4-1
        /// </summary>
        public const int RCV_DIGIT4_1 = 8;
        /// <summary>
        /// 受信データ:数値4-2
        /// </summary>
        public const int RCV_DIGIT4_2 = 9;
        /// <summary>
        /// 受信データ:単位
        /// </summary>
        public const int RCV_UNIT1 = 10;
        /// <summary>
        /// 受信データ:単位
        /// </summary>
        public const int RCV_UNIT2 = 11;
        /// <summary>
        /// 受信データ:計測モード
        /// </summary>
        public const int RCV_FUNC1 = 12;
        /// <summary>
        /// 受信データ:計測モード
        /// </summary>
        public const int RCV_FUNC2 = 13;
        /// <summary>
        /// 受信データ:未使用
        /// </summary>
        public const int RCV_NOT_USE = 14;
        /// <summary>
        /// 小数点
        /// </summary>
        public const byte POINT = 8;
        /// <summary>
        /// 符号
        /// </summary>
        public const byte SIGN = 8;
        /// <summary>
        /// AC
        /// </summary>
        public const byte AC = 8;
        /// <summary>
        /// DC
        /// </summary>
        public const byte DC = 4;
        /// <summary>
        /// 10進k
        /// </summary>
        public const byte k = 2;
        /// <summary>
        /// 10進n
        /// </summary>
        public const byte n = 4;
        /// <summary>
        /// 10進u
        /// </summary>
        public const byte u = 8;
        /// <summary>
        /// 10進M
        /// </summary>
        public const byte M = 2;
        /// <summary>
        /// 10進m
        /// </summary>
        public const byte m = 8;
        /// <summary>
        /// DIO
        /// </summary>
        public const byte DIO = 1;
        /// <summary>
        /// Buzzer
        /// </summary>
        public const byte BUZZER = 1;
        /// <summary>
        /// DH
        /// </summary>
        public const byte DH = 1;
        /// <summary>
        /// Rel
        /// </summary>
        public const byte REL = 2;
        /// <summary>
        /// Ω
        /// </summary>
        public const byte OHM = 4;
        /// <summary>
        /// F
        /// </summary>
        public const byte F = 8;
        /// <summary>
        /// Hz
        /// </summary>
        public const byte Hz = 2;
        /// <summary>
        /// V
        /// </summary>
        public const byte V = 4;
        /// <summary>
        /// A
        /// </summary>
        public const byte A = 8;
        /// <summary>
        /// バッテリー
        /// </summary>
        public const byte BATTERY = 1;
        /// <summary>
        /// 正負符号の表示位置オフセット
        /// </summary>
        public const int OFFSET_SIGN = 2;
        /// <summary>
        /// AC/DCの表示位置オフセット
        /// </summary>
        public const int OFFSET_ACDC = 1;
        /// <summary>
        /// Prefixの表示位置オフセット(1バイト目)
        /// </summary>
        public const int OFFSET_PREFIX1 = 10;
        /// <summary>
        /// Prefixの表示位置オフセット(2バイト目)
        /// </summary>
        public const int OFFSET_PREFIX2 = 11;
        /// <summary>
        /// 計測モードの表示位置オフセット(1バイト目)
        /// </summary>
        public const int OFFSET_FUNC1 = 10;
        /// <summary>
        /// 計測モードの表示位置オフセット(2バイト目)
        /// </summary>
        public const int OFFSET_FUNC2 = 11;
        /// <summary>
        /// 計測モードの表示位置オフセット(3バイト目)
        /// </summary>
        public const int OFFSET_FUNC3 = 12;
        /// <summary>
        /// 計測モードの表示位置オフセット(4バイト目)
        /// </summary>
        public const int OFFSET_FUNC4 = 13;
    }
}
