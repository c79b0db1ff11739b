namespace SSMSettingTool.View
{
    /// <summary>
    /// 結果通知ダイアログで通知する結果の種類です。
    /// </summary>
    public enum NotifyResultTypes
    {
        /// <summary>不明（その他のエラー）</summary>
        UnKnown,
        /// <summary>登録成功</summary>
        RegistSuccess,
        /// <summary>登録失敗</summary>
        RegistFailure,
        /// <summary>センサID異常</summary>
        SensorIdError,
        /// <summary>センサ動作状態異常</summary>
        SonsorStatusError,
        /// <summary>ファームウェアファイル未選択</summary>
        FWFileUnselect,
        /// <summary>ファームウェアファイルなし</summary>
        FWFileNoExist,
        /// <summary>ファームウェアファイル異常</summary>
        FWFileError,
        /// <summary>初期設定ファイル異常</summary>
        InitialFileError,
        /// <summary>センサ通信異常</summary>
        SensorError,
        /// <summary>センサデータ異常</summary>
        SensorDataError,
        /// <summary>初期化成功</summary>
        InitializeSuccess,
        /// <summary>初期化失敗</summary>
        InitializeFailure,
        /// <summary>二重起動</summary>
        DoubleStart,
        /// <summary>サーバIPアドレス異常</summary>
        ServerIPError,
    }
}
