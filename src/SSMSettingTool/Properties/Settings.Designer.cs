namespace SSMSettingTool.Properties
{
    /// <summary>
    /// アプリケーションのユーザー設定です。
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// 既定の設定インスタンスを取得します。
        /// </summary>
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// アプリケーションの起動時刻を取得、設定します。
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime ApplicationStartTime
        {
            get
            {
                return ((global::System.DateTime)(this["ApplicationStartTime"]));
            }
            set
            {
                this["ApplicationStartTime"] = value;
            }
        }
    }
}
