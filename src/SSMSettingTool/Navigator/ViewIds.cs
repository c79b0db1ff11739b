namespace SSMSettingTool.Navigator
{
    /// <summary>
    /// 画面（ビュー）を識別するIDです。
    /// </summary>
    public enum ViewIds
    {
        /// <summary>なし</summary>
        None,
        /// <summary>不明</summary>
        Unknown,
        /// <summary>ビューなし</summary>
        NoView,
        /// <summary>USB検出画面</summary>
        UsbDetecte,
        /// <summary>トップメニュー画面</summary>
        TopMenu,
        /// <summary>センサ情報表示画面</summary>
        SensorInfoDisp,
        /// <summary>センサ情報変更画面</summary>
        SensorInfoChange,
        /// <summary>無線設定画面</summary>
        WirelessMenu,
        /// <summary>ネットワーク設定画面</summary>
        Network,
        /// <summary>SSID選択画面</summary>
        SSID,
        /// <summary>計測設定画面</summary>
        MeasureMenu,
        /// <summary>計測タイプ設定画面</summary>
        MeasureType,
        /// <summary>電流方向設定画面</summary>
        CurrentDirection,
        /// <summary>ソフトウェア更新画面</summary>
        SoftVersionUp,
        /// <summary>ソフトウェア復旧画面</summary>
        SoftRecover,
    }
}
