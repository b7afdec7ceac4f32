namespace CDefinesEtc
{
    /// <summary>
    /// エラーの定義
    /// </summary>
    public enum E_Errors
    {
        /// <summary>
        /// Positive codes are test outcomes such as abort, open or short. Negative codes are device
        /// or communication errors.
        /// </summary>
        NONE = 0, // 問題なし
        ABORT = +1, // ユーザーが中止操作を行った
        OPEN = +2, // 断線検出
        SHORT = +3, // 短絡検出
        COMM = -1001, // 通信エラー
        OVER_SETTING_VOLT = -1002, // 設定電圧超過を検出
        UNDER_SETTING_VOLT = -1003, // 設定電圧未満を検出
        ANOMALY_WAVE = -1004, // 異常波形検出
        ADJUST_RANGE_OVER = -1005, // 調整範囲オーバー
        NO_DATA = -1006, // 応答が無い
        HARDWARE_ERROR = -1007, // ハードウェア異常
        OVERRANGE_ERROR = -1008, // レンジオーバー
        OVERCURRENT_ERROR = -1009, // 過電流
        OTHER_ERROR = -99999, // なにかエラー
    }
}
