/*
 * Creates, shows, hides and removes screen controls for the navigator, working on a fixed list of
 * four host controls. Index 0 shows the current menu text, index 1 is the container that holds the
 * screens, and indexes 2 and 3 show the model and version. These are filled only when the new
 * screen's menu text equals the configured top-menu text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SSMSettingTool.View;
using System.Configuration;

namespace SSMSettingTool.ViewControl
{
    /// <summary>
    /// コントロールクラスを生成し、Navigator のメソッドで必要となった際に制御する
    /// </summary>
    public class ControlProvider : IControlProvider
    {
        /// <summary>
        /// appSettings key whose value is compared with a new screen's menu text to detect the top
        /// menu.
        /// </summary>
        private const string KeyTopMenu = "TopMenu";

        /// <summary>
        /// 操作コントロール
        /// </summary>
        private readonly List<Control> controls;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="controls">操作表示コントロール、作業コントロール、形式表示ラベル、バージョン表示ラベル</param>
        public ControlProvider(params object[] controls)
        {
            this.controls = new List<Control>();
            foreach (var c in controls)
            {
                // Each argument is cast to Control, so passing anything else throws an
                // InvalidCastException here; order must match the index use below.
                this.controls.Add((Control)c);
            }
        }

        /// <summary>
        /// Control クラスの Type を引数に渡し、コントロールのインスタンスを生成する
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public object CreateView(Type type)
        {
            // The type needs a public parameterless constructor and must derive from BaseView for
            // the cast below.
            Control control = (Control)Activator.CreateInstance(type);
            // The new screen is added to the container before the header labels are updated.
            controls[1].Controls.Add(control);

            BaseView v = (BaseView)control;

            // 操作表示コントロールを更新
            controls[0].Text = v.GetMenuString(v.GetViewIds());

            // トップメニューであれば形式、バージョンを表示する
            if (controls[0].Text == ConfigurationSettings.AppSettings[KeyTopMenu])
            {
                // Model and version are taken from the newly created view.
                controls[2].Text = v.GetModel();
                controls[3].Text = v.GetVersion();
            }
            else
            {
                // Every screen other than the top menu clears both header labels.
                controls[2].Text = "";
                controls[3].Text = "";
            }

            return control;
        }

        /// <summary>
        /// コントロールのインスタンスが渡された際に、 
        /// そのコントロールを表示する処理を実装する
        /// </summary>
        /// <param name="view"></param>
        public void ActiveView(object view)
        {
            Control control = (Control)view;
            control.Visible = true;
            // Focus is requested after the control is made visible.
            control.Focus();
        }

        /// <summary>
        /// コントロールのインスタンスが渡された際に、
        /// そのコントロールを非表示にする処理を実装する
        /// </summary>
        /// <param name="view"></param>
        public void DeactiveView(object view)
        {
            Control control = (Control)view;
            // The control is only hidden, so it stays in the container and keeps its state.
            control.Visible = false;
        }

        /// <summary>
        /// コントロールのインスタンスが渡された際に、
        /// そのコントロールを破棄する
        /// </summary>
        /// <param name="view"></param>
        public void DisposeView(object view)
        {
            Control control = (Control)view;
            controls[1].Controls.Remove(control);
            control.Parent = null;
            // The control is removed from the container and its parent cleared before it is
            // disposed.
            control.Dispose();
        }
    }
}
