namespace SSMSettingTool.View
{
    /// <summary>
    /// Navigator から操作されるビューのインターフェースです。
    /// </summary>
    public interface IBaseView
    {
        /// <summary>
        /// 画面遷移オブジェクトを設定します。
        /// </summary>
        /// <param name="navigator">画面遷移オブジェクト</param>
        void SetNavigator(SSMSettingTool.Navigator.Navigator navigator);

        /// <summary>
        /// Viewの引数を設定します。
        /// </summary>
        /// <param name="parameters">パラメータ</param>
        void SetParameters(object[] parameters);

        /// <summary>
        /// Viewの引数による初期動作を実行します。
        /// </summary>
        void ReflectionParameters();

        /// <summary>
        /// 遷移元Viewを設定します。
        /// </summary>
        /// <param name="srcid">遷移元ビューID</param>
        void SetSrcViewID(object srcid);

        /// <summary>
        /// USB監視スレッドを開始します。
        /// </summary>
        /// <param name="destid">遷移先ビューID</param>
        void CreatUsbMonitor(object destid);
    }
}
