namespace SSMSettingTool.Manager
{
    /// <summary>
    /// ログ出力タイプです。
    /// </summary>
    public enum LogTypes
    {
        /// <summary>状態</summary>
        Status,
        /// <summary>応答</summary>
        Response,
        /// <summary>コマンド</summary>
        Command,
        /// <summary>USB</summary>
        USB,
        /// <summary>その他</summary>
        Other,
    }
}
