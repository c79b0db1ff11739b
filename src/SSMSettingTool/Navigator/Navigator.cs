/*
 * Routes the application between views by an ID registered for each view type. Types are
 * registered one at a time or by scanning an assembly for ViewAttribute. Navigate looks up the
 * destination ID and has the control provider create the view. It hands the previous view's
 * SensorManager to the new view, passes parameters and the source ID, activates it, and only then
 * disposes the previous view. The current view and its ID are the shared state each navigation
 * replaces. Exit clears them and raises CloseEvent for the hosting form, and
 * FormClosing_SettingLogWrite writes the closing setting log once per SensorManager.
 */
using SSMSettingTool.ViewControl;
using SSMSettingTool.View;
using System;
using System.Collections.Generic;
using System.Reflection;
using SSMSettingTool.Manager;

namespace SSMSettingTool.Navigator
{
    /// <summary>
    /// コントロールを遷移させる時に利用されるクラス
    /// </summary>
	public class Navigator
    {
        /// <summary>コントロールプロバイダ</summary>
        private readonly IControlProvider provider;

        /// <summary>現在のビュー</summary>
        private object currentView;
        /// <summary>現在のビューID</summary>
        private object currentViewId;

        /// <summary>仮遷移先ビューID</summary>
        private readonly Dictionary<object, Type> ViewIdToViewType = new Dictionary<object, Type>();

        /// <summary>
        /// ナビゲーターのコンストラクタです。
        /// </summary>
        /// <param name="provider">コントロールプロバイダ</param>
        public Navigator(IControlProvider provider)
        {
            // The provider creates, activates and disposes the views, and the navigator decides
            // when each step happens.
            this.provider = provider;
        }

        /// <summary>
        /// 現在のビューを取得するプロパティです。
        /// </summary>
        public object CurrentView
        {
            get
            {
                return this.currentView;
            }
        }

        /// <summary>
        /// 現在のビューのIDを取得するプロパティです。
        /// </summary>
        public object CurrentViewId
        {
            get
            {
                return this.currentViewId;
            }
        }

        /// <summary>
        /// 仮遷移先を追加するメソッドです。
        /// </summary>
        /// <param name="id">仮遷移先のビューID</param>
        /// <param name="type">仮遷移先のタイプ</param>
        public void AddView(object id, Type type)
        {
            // Dictionary.Add throws ArgumentException for an ID that is already registered, so
            // each ID maps to exactly one type, and registering the same ID again fails.
            this.ViewIdToViewType.Add(id, type);
        }

        /// <summary>
        /// 指定アセンブリの全ビューを登録するメソッドです。
        /// </summary>
        /// <param name="assembly">アセンブリ</param>
        public void RegistAllView(Assembly assembly)
        {
            // アセンブリからビューを探す。
            foreach (Type type in assembly.GetTypes())
            {
                // Viewクラスが見つけられない場合はスキップ
                ViewAttribute[] viewAttributes = (ViewAttribute[])Attribute.GetCustomAttributes(type, typeof(ViewAttribute));
                if (viewAttributes == null)
                {
                    continue;
                }
                //Viewクラスが付けられている場合は加える
                foreach (ViewAttribute viewAtt in viewAttributes)
                {
                    // Because ViewAttribute allows multiple use, a class tagged with both
                    // [View("A")] and [View("B")] is added twice, so both "A" and "B" navigate to
                    // that one class.
                    this.AddView(viewAtt.Id, type);
                }
            }
        }

        /// <summary>
        /// ビューを遷移するメソッドです。
        /// </summary>
        /// <param name="id">指定ビュー</param>
        /// <returns>遷移可否</returns>
        public bool Navigate(object id)
        {
            // Passing null for the params argument hands a null array, not an empty one, to
            // NavigateControl, so the new view's SetParameters receives null and no source ID is
            // set.
            return this.NavigateControl(null, id, null);
        }

        /// <summary>
        /// ビューを遷移するメソッドです。
        /// </summary>
        /// <param name="srcid">遷移元ビュー</param>
        /// <param name="destid">遷移先ビュー</param>
        /// <returns>遷移可否</returns>
        public bool Navigate(object srcid, object destid)
        {
            // A call with exactly two arguments binds to this overload rather than the params one,
            // and it also leaves parameters null.
            return this.NavigateControl(srcid, destid, null);
        }

        /// <summary>
        /// ビューを遷移するメソッドです。
        /// </summary>
        /// <param name="srcid">遷移元ビュー</param>
        /// <param name="destid">遷移先ビュー</param>
        /// <param name="parameters">引数</param>
        /// <returns>遷移可否</returns>
        public bool Navigate(object srcid, object destid, params object[] parameters)
        {
            // Extra arguments are collected into the array in order; for example Navigate(src,
            // dest, 1, "x") passes {1, "x"} to SetParameters.
            return this.NavigateControl(srcid, destid, parameters);
        }

        /// <summary>
        /// ビューを遷移するメソッドです。
        /// </summary>
        /// <param name="srcid">遷移元ビュー</param>
        /// <param name="destid">遷移先ビュー</param>
        /// <param name="parameters">引数</param>
        /// <returns>遷移可否</returns>
        private bool NavigateControl(object srcid, object destid, params object[] parameters)
        {
            // An unregistered destination returns false before anything is created, so the current
            // view stays as it is; a null destid makes ContainsKey throw instead.
            if (!this.ViewIdToViewType.ContainsKey(destid))
            {
                return false;
            }

            // 仮遷移先ビューのタイプを取得する
            Type type = this.ViewIdToViewType[destid];

            // 遷移実行する
            this.ExecNavigate(srcid, type, destid, parameters);

            // True only means a registered type was found; failures while building the view
            // surface as exceptions, not as false.
            return true;
        }

        /// <summary>
        /// 遷移するメソッドです。
        /// </summary>
        /// <param name="srcid">遷移元ビュー</param>
        /// <param name="type">遷移先ビュータイプ</param>
        /// <param name="destid">遷移先ビュー</param>
        /// <param name="parameters">引数</param>
        private void ExecNavigate(object srcid, Type type, object destid, object[] parameters)
        {
            try
            {
                this.ExecNavigating(srcid, type, destid, parameters);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 遷移メソッドです。
        /// </summary>
        /// <param name="srcid">遷移元ビュー</param>
        /// <param name="type">遷移先ビュータイプ</param>
        /// <param name="destid">遷移先ビュー</param>
        /// <param name="parameters">引数</param>
        private void ExecNavigating(object srcid, Type type, object destid, object[] parameters)
        {
            // 現在のビューを確認する。
            object preViewId = this.currentViewId;
            // The previous view is captured before the fields are overwritten, so it can still
            // give up its manager and be disposed after the new view is live; if CreateView
            // throws, nothing has changed yet.
            object preView = this.currentView;
            object curViewId = null;
            object curView = null;

            // 仮遷移先ビュー作成
            curView = CreateView(type);
            //遷移先ビューIDを確保
            curViewId = destid;
            // 現在のビューにマネージャを移す
            if (preView != null)
            {
                BaseView preBaseView = preView as BaseView;
                BaseView curBaseView = curView as BaseView;

                // The new view reuses the previous view's SensorManager, so state such as the
                // sensor ID and the setting log flag carries across navigation; this requires both
                // views to be BaseView instances whenever a view is already current.
                curBaseView.SetManager(preBaseView.SensorManager);
            }

            // 現在のビューを使えないようにする
            this.ViewClose(preView);

            // 遷移先ビューIDを格納
            this.currentViewId = curViewId;
            // 遷移先ビューを格納
            this.currentView = curView;

            // 遷移先ビューにパラメータを設定
            IBaseView destBaseView = currentView as IBaseView;
            // The fields are updated before this point, so the view is already current while it
            // takes its parameters; every registered type must implement IBaseView, since the cast
            // result is used without a null check.
            destBaseView.SetParameters(parameters);
            destBaseView.ReflectionParameters();
            // 遷移先ビューに遷移元IDを設定
            if (srcid != null) destBaseView.SetSrcViewID(srcid);
            // The monitor is created with the destination ID, after the parameters and source ID
            // are in place.
            destBaseView.CreatUsbMonitor(curViewId);

            // 遷移先のビューを使用可能にする
            this.ViewActive(this.currentView);

            // 後始末
            this.ViewDispose(preView);
        }

        /// <summary>
        /// センサーロガーを閉じる場合の
        /// 設定確認ログ書き込みの処理を行うメソッドです。
        /// </summary>
        public void FormClosing_SettingLogWrite()
        {
            // Nothing is written when no view is current or the current view is not a BaseView.
            BaseView baseView = this.currentView as BaseView;

            // 現在のビューに遷移クラスがセットされている時
            if (baseView != null)
            {
                // The flag makes the write happen once: a second call, or a call from a later view
                // sharing the same SensorManager, finds it set and skips it; nothing is written
                // while the sensor ID is empty.
                if (!baseView.SensorManager.SettingLogOutputFlag &&
                    baseView.SensorManager.SensorID != string.Empty)
                {
                    //------------ログ書き込み（設定確認用）---------------
                    baseView.LogManager.WriteLogSetting(baseView.SensorManager);

                    // 現在のビューに制御ログを記録する
                    baseView.LogManager.WriteControlLog(
                        System.Diagnostics.TraceLevel.Info,
                        LogTypes.Status, "終了");
                    
                    baseView.SensorManager.SettingLogOutputFlag = true;
                }
            }
        }

        /// <summary>
        /// 遷移を終了するメソッドです。
        /// </summary>
        public void Exit()
        {
            // The view is disposed and cleared before CloseEvent is raised, so handlers see
            // CurrentView as null.
            if (this.currentView != null)
            {
                // ユーザーにビューを使用するなという合図を送る
                this.ViewClose(this.currentView);

                // 後始末
                this.ViewDispose(this.currentView);
                this.currentView = null;
            }

            // フォームを閉じる
            if (this.CloseEvent != null)
            {
                // The event is raised even when no view was current, with this navigator as the
                // sender.
                this.CloseEvent(this, new EventArgs());
            }

            // 後始末
            this.currentView = null;
            // The ID is cleared only here, after the handlers have run, so a handler can still
            // read CurrentViewId.
            this.currentViewId = null;
        }

        /// <summary>
        /// ビューを作成するメソッドです。
        /// </summary>
        /// <param name="type">指定ビューのタイプ</param>
        /// <returns>作成完了したビュー</returns>
        private object CreateView(Type type)
        {
            // Any object the provider returns is accepted; only IBaseView instances receive a
            // reference back to this navigator.
            object view = this.provider.CreateView(type);

            // ビューへナビゲータセット
            IBaseView baseView = view as IBaseView;
            if (baseView != null)
            {
                baseView.SetNavigator(this);
            }

            return view;
        }

        /// <summary>
        /// 指定ビューを使用可能にするメソッドです。
        /// </summary>
        /// <param name="view">指定ビュー</param>
        private void ViewActive(object view)
        {
            this.provider.ActiveView(view);
        }

        /// <summary>
        /// 指定ビューを使用不能にするメソッドです。
        /// </summary>
        /// <param name="view">指定ビュー</param>
        private void ViewDeactive(object view)
        {
            if (view == null)
            {
                return;
            }
            this.provider.DeactiveView(view);
        }

        /// <summary>
        /// 指定ビューの使用をユーザーに不許可にするメソッドです。
        /// </summary>
        /// <param name="view">指定ビュー</param>
        private void ViewClose(object view)
        {
            if (view == null)
            {
                return;
            }
        }

        /// <summary>
        /// 指定ビューを後始末するメソッドです。
        /// </summary>
        /// <param name="view">指定ビュー</param>
        private void ViewDispose(object view)
        {
            if (view == null)
            {
                return;
            }

            // Disposing is left to the provider that created the view; a null view, as on the
            // first navigation, is ignored.
            this.provider.DisposeView(view);
        }

        /// <summary>フォームを閉じるイベントハンドラ</summary>
        public event EventHandler<EventArgs> CloseEvent;
    }

    /// <summary>
    /// 仮遷移先のビューに対するプロパティを設定するクラス
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ViewAttribute : Attribute
    {
        /// <summary>
        /// Backing field for Id; because the ID is any object, lookups in the navigator's
        /// dictionary use that object's Equals and GetHashCode.
        /// </summary>
        private object id;
        /// <summary>
        /// ビュー属性のコンストラクタ
        /// </summary>
        /// <param name="id">ビューにセットするID</param>
        public ViewAttribute(object id)
        {
            this.Id = id;
        }

        /// <summary>
        /// ビューIDのプロパティです。
        /// </summary>
        public object Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
    }
}
