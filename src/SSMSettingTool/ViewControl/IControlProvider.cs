using System;

namespace SSMSettingTool.ViewControl
{
    /// <summary>
    /// Navigator がビューの生成、表示、破棄を依頼するインターフェースです。
    /// </summary>
    public interface IControlProvider
    {
        /// <summary>
        /// 指定タイプのビューを生成します。
        /// </summary>
        /// <param name="type">ビューのタイプ</param>
        /// <returns>生成したビュー</returns>
        object CreateView(Type type);

        /// <summary>
        /// ビューを表示します。
        /// </summary>
        /// <param name="view">ビュー</param>
        void ActiveView(object view);

        /// <summary>
        /// ビューを非表示にします。
        /// </summary>
        /// <param name="view">ビュー</param>
        void DeactiveView(object view);

        /// <summary>
        /// ビューを破棄します。
        /// </summary>
        /// <param name="view">ビュー</param>
        void DisposeView(object view);
    }
}
