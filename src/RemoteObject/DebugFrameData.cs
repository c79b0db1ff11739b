using System;

namespace RemoteObject
{
    /// <summary>受信データハンドラ用クラス
    /// </summary>
    public class DebugFrameData : MarshalByRefObject
    {
        /// <summary>RemoteObject設定
        /// </summary>
        /// <returns>null</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps this remoted object alive for the life of the application domain
            // instead of expiring under the default lease.
            return null;
        }
 
        /// <summary>ハンドラデリゲート
        /// </summary>
        /// <param name="e">通信データ</param>
        /// <returns>受信データ</returns>
        public delegate string FrameEventHandler(DebugFrameDataEventArg e);

        /// <summary>ハンドラ
        /// </summary>
        public event FrameEventHandler handler;
 
        /// <summary>ハンドラデータ実行
        /// </summary>
        /// <param name="datas">通信データ</param>
        /// <returns>受信データ</returns>
        public string ExecTranceFrameData(string datas)
        {
            // Returned as is when nothing is subscribed; with several subscribers only the last
            // handler's return value comes back.
            string received = string.Empty;
            // イベントハンドラの呼び出し
            if (this.handler != null) {
                received = this.handler(new DebugFrameDataEventArg(datas)); // イベント発生 引数に変更の旨を格納
            } 
            return received;
        }
    }

    /// <summary>デリゲート用の引数
    /// </summary>
    public class DebugFrameDataEventArg : EventArgs
    {
        /// <summary>通信データ受信引数作成
        /// </summary>
        /// <param name="datas">通信データ</param>
        public DebugFrameDataEventArg(string datas)
        {
            Datas = datas;
        }

        /// <summary>通信データ受信設定
        /// </summary>
        public string Datas { get; set; }
 
    }

}
