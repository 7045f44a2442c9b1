/*
 * Backs the Apple ID sign-in form: it holds the typed account and password, runs the login request
 * off the UI thread and shows the outcome in bindable state. Login sends the current LoginInfo
 * with the typed password. A two-factor answer opens the verification dialog, and the LoginInfo
 * that dialog returns is assigned back through the LoginInfo setter. A success with a token, or a
 * returned LoginInfo that carries a token, marks the model verified and publishes LoginSubEvent. A
 * failed login also publishes it and shows an error text.
 */
using CommonServiceLocator;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Enums;
using calriVio.Business.AppToiPhone.Models;
using calriVio.CustomControl;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ResourcesContorler;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.PubSubEvent;
using Prism.Events;
using Prism.Mvvm;
using Prism.Services.Dialogs;
using System.Windows.Media;
using static PhoneTrans.Enums.PopupWindow.PopupWindowParameter;
using static PhoneTrans.Enums.PopupWindow.PopupWindowType;

namespace PhoneTrans.Module.Base.Models
{
    /// <summary>
    /// AppleID登录模型
    /// </summary>
    public class AppleIDLoginModel : BindableBase
    {
        private IDialogService DialogService;

        public AppleIDLoginModel()
        {
            DialogService = ServiceLocator.Current.GetInstance<IDialogService>();
            // The button starts with the verify caption and switches to the verified caption once
            // a token is seen.
            VerifyButtonText = ResourceManager.GetResourceValue("ATP_SystemApp_Choose_VerifyBtn");
        }

        /// <summary>
        /// AppleID 
        /// </summary>
        private string appleID;
        public string AppleID
        {
            get { return appleID; }
            set { SetProperty(ref appleID, value); }
        }

        /// <summary>
        /// 密码
        /// </summary>
        private string password;
        public string Password
        {
            get { return password; }
            set 
            {
                // Clearing first means any change to the password, whether typed or loaded from
                // LoginInfo, hides the last login error.
                ErrorText = "";
                SetProperty(ref password, value); 
            }
        }

        /// <summary>
        /// 是否显示密码明文
        /// </summary>
        private bool showPwdText;
        public bool ShowPwdText
        {
            get { return showPwdText; }
            set { SetProperty(ref showPwdText, value); }
        }

        /// <summary>
        /// 验证按钮文案
        /// </summary>
        private string verifyButtonText;
        public string VerifyButtonText
        {
            get { return verifyButtonText; }
            set { SetProperty(ref verifyButtonText, value); }
        }


        /// <summary>
        /// 验证按钮背景
        /// </summary>
        private Brush verifyButtonBackground;
        public Brush VerifyButtonBackground
        {
            get { return verifyButtonBackground; }
            set { SetProperty(ref verifyButtonBackground, value); }
        }       

        /// <summary>
        /// 登录
        /// </summary>
        public void Login()
        {
            // Set before the worker starts and cleared on the main thread when the answer arrives,
            // on every result path.
            Verifing = true;
            FunctionInvoke.InvokeByThread(()=> {
                // LoginInfo must be assigned before Login runs; its stored password is overwritten
                // with the one currently typed.
                LoginInfo.UsrPassword = Password;
                LoginResponseResult resultEnum = ServiceLocator.Current.GetInstance<IAppStore>().HttpiCloudLogin(LoginInfo,false,false);
                FunctionInvoke.InvokeByMainThread(()=> {

                    Verifing = false;
                    if (LoginResponseResult.NeedTwoFactorVerificationCode == resultEnum)
                    {
                        DialogParameters d = new DialogParameters();
                        d.Add(PopupWindowParameter._popupWindowResult, LoginInfo);
                        DialogService.ShowDialog(PopupWindowType.TwoFactorAuth, d, result => {

                            // Goes through the LoginInfo setter, which refreshes the fields and,
                            // if the dialog produced a token, marks the model verified and
                            // publishes.
                            LoginInfo = result.Parameters.GetValue<LoginInfo>(PopupWindowParameter._popupWindowResult);
                        });
                    }
                    else if (LoginResponseResult.Success == resultEnum)
                    {
                        // A success without a token changes nothing visible.
                        if (LoginInfo.X_Token != null)
                        {
                            VerifyOK = true;
                            VerifyButtonText = ResourceManager.GetResourceValue("ATP_SystemApp_Choose_Verified");
                            CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                        }
                    }
                    else
                    {
                        // Published on failure as well, with a LoginInfo that may carry no token.
                        CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                        ErrorText = ResourceManager.GetResourceValue("Login_Wrong_Tips");
                    }
                });
            });            
        }

        /// <summary>
        /// 登录信息
        /// </summary>
        private LoginInfo loginInfo;
        public LoginInfo LoginInfo
        {
            get { return loginInfo; }
            // The value must not be null, because its user name and password are read at once;
            // copying the password also clears ErrorText.
            set
            {
                loginInfo = value;
                AppleID = LoginInfo.UsrName;
                Password = LoginInfo.UsrPassword;
                if (LoginInfo.X_Token != null)
                {
                    VerifyOK = true;
                    VerifyButtonText = ResourceManager.GetResourceValue("ATP_SystemApp_Choose_Verified");
                    CommonServiceLocator.ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                }
            }
        }

        /// <summary>
        /// 验证通过
        /// </summary>
        private bool verifyOK;
        public bool VerifyOK
        {
            get { return verifyOK; }
            set
            {
                // The brush is picked before the value is stored: the switch brush when verified,
                // the main button brush otherwise.
                VerifyButtonBackground = ResourceManager.GetBrushValue(value ? "Brush_Switch" : "Brush_MainButton_Background");
                SetProperty(ref verifyOK, value);
            }
        }

        /// <summary>
        /// 验证中标记
        /// </summary>
        private bool verifing;
        public bool Verifing
        {
            get { return verifing; }
            set { SetProperty(ref verifing, value); }
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        private string errorText;
        public string ErrorText
        {
            get { return errorText; }
            set { SetProperty(ref errorText, value); }
        }
    }
}
