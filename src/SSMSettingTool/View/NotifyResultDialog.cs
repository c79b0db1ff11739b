/*
 * Fills a one-button notice panel that sits inside a CommonDialog host. The constructor copies the
 * extra parameters, writes a caption chosen by notice type onto the host's title, then sets the
 * message text and draws an information or error icon for that type. All texts are looked up in
 * application settings by key. The button calls the host's Exit. For five sensor and settings-file
 * error types it also ends the whole application when the AppExitFlag setting is exactly "true".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using SSMSettingTool.Utility;
using SSMSettingTool.Navigator;

namespace SSMSettingTool.View
{
    /// <summary>
    /// システム情報通知ダイアログです。
    /// </summary>
    public partial class NotifyResultDialog : UserControl
    {
        private const string KeyRegistResultMenu = "RegistResultMenu";
        private const string KeyRegistSuccessDescription = "RegistSuccessDescription";
        private const string KeyRegistFailureDescription = "RegistFailureDescription";
        private const string KeySensorIdErrorDescription = "SensorIdErrorDescription";
        
        private const string KeySensorStatusErrorDescription1 = "SensorStatusErrorDescription1";
        private const string KeySensorStatusErrorDescription2 = "SensorStatusErrorDescription2";
        
        private const string KeyFWFileUnselectDescription = "FWFileUnselectDescription";
        private const string KeyFWFileNoExistDescription = "FWFileNoExistDescription";
        private const string KeyFWFileErrorDescription = "FWFileErrorDescription";
        private const string KeyIniFileErrorDescription = "IniFileErrorDescription";
        
        private const string KeySensorStatusErrorDescription3 = "SensorStatusErrorDescription3";
        private const string KeySensorStatusErrorDescription4 = "SensorStatusErrorDescription4";
        
        private const string KeyInitializeSuccessDescription = "InitializeSuccessDescription";
        private const string KeyInitializeFailureDescription = "InitializeFailureDescription";
        
        private const string KeyOtherErrorDescription = "OtherErrorDescription";
        private const string KeySensorIdErrorCaption = "SensorIdErrorCaption";
        private const string KeySensorStatusErrorCaption = "SensorStatusErrorCaption";
        private const string KeyFWFileCaption = "FWFileCaption";
        private const string KeyIniFileErrorCaption = "IniFileErrorCaption";
        private const string KeyCloseMessage = "CloseMessage";

        private const string KeyDoubleProcessDescription = "DoubleProcessDescription";      //ツール二重起動時メッセージ

        private const string KeyServerIPDescription = "ServerIPDescription";                   // サーバーIPエラー通知ダイアログ

        /// <summary>
        /// Host form. Its Text receives the caption, and its Exit is called when the button is
        /// pressed.
        /// </summary>
        private CommonDialog parent;
        /// <summary>
        /// Notice type. It selects the caption, the message, the icon and whether the button may
        /// end the application.
        /// </summary>
        private NotifyResultTypes type;
        /// <summary>
        /// Copy of the constructor's params. Only SonsorStatusError reads it, and only its first
        /// item.
        /// </summary>
        private List<object> parameterList;

        /// <summary>
        /// システム情報通知ダイアログの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="parent">コモンダイアログ</param>
        /// <param name="type">通知タイプ</param>
        /// <param name="parameters">パラメーター</param>
        public NotifyResultDialog(CommonDialog parent, NotifyResultTypes type, params object[] parameters)
        {
            // Controls must exist before the caption and message are set below.
            InitializeComponent();

            this.parent = parent;
            this.type = type;
            this.parameterList = new List<object>();
            foreach (object item in parameters)
            {
                parameterList.Add(item);
            }

            // 画面名設定
            this.parent.Text = GetCaption();
            // 画面初期化
            SetCtrlView();
        }

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        private void SetCtrlView()
        {
            // Each type checked here reads one settings key. Any type not listed falls to the
            // final branch and shows the OtherErrorDescription text. A missing key leaves the
            // label with null text, which shows as empty.
            if (type.Equals(NotifyResultTypes.RegistSuccess))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyRegistSuccessDescription];
            }
            else if (type.Equals(NotifyResultTypes.RegistFailure))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyRegistFailureDescription];
            }
            else if (type.Equals(NotifyResultTypes.SensorIdError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeySensorIdErrorDescription];

                // SensorIdError is the only type whose button label is replaced, here by the
                // CloseMessage setting.
                YesButton.Text = ConfigurationSettings.AppSettings[KeyCloseMessage];
            }
            else if (type.Equals(NotifyResultTypes.SonsorStatusError))
            {
                // The first parameter is placed between two settings fragments. For example, with
                // parameter 3 the label reads Description1 + "3" + Description2. With no
                // parameters the middle part is empty.
                OperationLabel.Text = string.Format("{0}{1}{2}", ConfigurationSettings.AppSettings[KeySensorStatusErrorDescription1], parameterList.Count > 0 ? parameterList[0].ToString() : string.Empty, ConfigurationSettings.AppSettings[KeySensorStatusErrorDescription2]);
            }
            else if (type.Equals(NotifyResultTypes.FWFileUnselect))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyFWFileUnselectDescription];
            }
            else if (type.Equals(NotifyResultTypes.FWFileNoExist))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyFWFileNoExistDescription];
            }
            else if (type.Equals(NotifyResultTypes.FWFileError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyFWFileErrorDescription];
            }
            else if (type.Equals(NotifyResultTypes.InitialFileError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyIniFileErrorDescription];
            }
            else if (type.Equals(NotifyResultTypes.SensorError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeySensorStatusErrorDescription3];
            }
            else if (type.Equals(NotifyResultTypes.SensorDataError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeySensorStatusErrorDescription4];
            }
            else if (type.Equals(NotifyResultTypes.InitializeSuccess))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyInitializeSuccessDescription];
            }
            else if (type.Equals(NotifyResultTypes.InitializeFailure))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyInitializeFailureDescription];
            }
            else if (type.Equals(NotifyResultTypes.DoubleStart))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyDoubleProcessDescription];
            }
            else if (type.Equals(NotifyResultTypes.ServerIPError))
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyServerIPDescription];
            }
            else
            {
                OperationLabel.Text = ConfigurationSettings.AppSettings[KeyOtherErrorDescription];
            }

            // The icon is drawn after the text so both follow the same type.
            CreateIcon();
        }

        /// <summary>
        /// Returns the host title for the current type. Registration and initialization results
        /// share RegistResultMenu. SensorIdError, SonsorStatusError and InitialFileError each have
        /// their own key, and the three firmware-file types share FWFileCaption.
        /// </summary>
        private string GetCaption()
        {
            string caption = string.Empty;
            if (type.Equals(NotifyResultTypes.RegistSuccess) || type.Equals(NotifyResultTypes.RegistFailure) || 
                type.Equals(NotifyResultTypes.InitializeSuccess) || type.Equals(NotifyResultTypes.InitializeFailure))
            {
                caption = ConfigurationSettings.AppSettings[KeyRegistResultMenu];
            }
            else
            {
                if (type.Equals(NotifyResultTypes.SensorIdError))
                {
                    caption = ConfigurationSettings.AppSettings[KeySensorIdErrorCaption];
                }
                else if (type.Equals(NotifyResultTypes.SonsorStatusError))
                {
                    caption = ConfigurationSettings.AppSettings[KeySensorStatusErrorCaption];
                }
                else if (type.Equals(NotifyResultTypes.InitialFileError))
                {
                    caption = ConfigurationSettings.AppSettings[KeyIniFileErrorCaption];
                }
                else if (type.Equals(NotifyResultTypes.FWFileUnselect) || type.Equals(NotifyResultTypes.FWFileNoExist) || type.Equals(NotifyResultTypes.FWFileError))
                {
                    caption = ConfigurationSettings.AppSettings[KeyFWFileCaption];
                }
                else
                {
                    // Every other type, such as SensorError, SensorDataError, DoubleStart or
                    // ServerIPError, reuses the sensor status error caption.
                    caption = ConfigurationSettings.AppSettings[KeySensorStatusErrorCaption];
                }
            }

            return caption;
        }

        /// <summary>
        /// Draws a 40x40 system icon and stretches it into the 50x50 picture box.
        /// </summary>
        private void CreateIcon()
        {
            Bitmap map = new Bitmap(40, 40);
            Graphics g = Graphics.FromImage(map);
            // Only RegistSuccess and InitializeSuccess get the information icon. Every other type,
            // RegistFailure and InitializeFailure included, gets the error icon.
            if (type.Equals(NotifyResultTypes.RegistSuccess) || type.Equals(NotifyResultTypes.InitializeSuccess))
            {
                g.DrawIcon(SystemIcons.Information, 0, 0);
            }
            else
            {
                g.DrawIcon(SystemIcons.Error, 0, 0);
            }
            g.Dispose();
            iconPictureBox.Image = map;
            iconPictureBox.Image = map;
            iconPictureBox.Update();
        }

        #region イベントハンドラ

        /// <summary>
        /// YesButton(OK)のボタン押下ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YesButton_Click(object sender, EventArgs e)
        {
            // The host is exited first, so it is closed even when the application then keeps
            // running.
            parent.Exit();

            // Only these five error types can end the program. Firmware, registration,
            // initialization and other notices just close the dialog.
            if (type.Equals(NotifyResultTypes.InitialFileError) || type.Equals(NotifyResultTypes.SensorError) ||
                type.Equals(NotifyResultTypes.SensorIdError) || type.Equals(NotifyResultTypes.SonsorStatusError) ||
                type.Equals(NotifyResultTypes.SensorDataError))
            {
                // The comparison is exact and case-sensitive. "True" or a missing key leaves the
                // application running.
                if (ConfigurationSettings.AppSettings["AppExitFlag"] == "true")
                {
                    // アプリケーションを閉じる
                    Application.Exit();
                }
            }
        }

        #endregion
    }
}
