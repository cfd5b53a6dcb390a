namespace DMMDataAnalysis
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// PC20 エラーコード定義クラス
    /// </summary>
    public class WINERR
    {
        /// <summary>
        /// 非同期処理待ちタイムアウト
        /// </summary>
        public const int WAIT_TIMEOUT = 0x102;
    }
}
