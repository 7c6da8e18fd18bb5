namespace BRIRIVIO.Constant
{
    /// <summary>
    /// アプリケーション共通の設定値
    /// </summary>
    class Define
    {
        /// <summary> 等幅フォント名(機能リスト、セル) </summary>
        public static string FontType = "Courier New";

        /// <summary> プロポーショナルフォント名(画面) </summary>
        public static string PFontType = "Tahoma";

        /// <summary> 二重起動時の読み取り専用フラグ </summary>
        public static bool ReadOnly = false;
    }
}
