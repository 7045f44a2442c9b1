/*
 * Backs a popup login form, whose bound account ID and password feed a command that logs in
 * through IAppStore on a worker thread. If the result asks for a verification code, the two-factor
 * dialog opens on the main thread with the same LoginInfo, and the LoginInfo it returns is saved.
 * A success with a token saves the info, marks the button as verified and publishes a
 * LoginSubEvent. Any other result also publishes the event and shows an error text.
 */
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Enums;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using calriVio.Utilities.ThreadInvoke;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums.PopupWindow;
using Prism.Events;
using calriVio.Utilities.WPF.ResourcesContorler;
using CommonServiceLocator;

namespace AppTrans.Module.Base.ViewModels
{
    public class iCloudLoginViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Only the failure branch of the login command sets this, and a later success does not
        /// clear it.
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                SetProperty(ref errorText, value);
            }
        }
        private string errorText;

        public string AccountID
        {
            get { return _accountID; }
            set
            {
                SetProperty(ref _accountID, value);
            }
        }
        private string _accountID;

        public string Password
        {
            get { return _password; }
            set
            {
                SetProperty(ref _password, value);
            }
        }
        private string _password;

        /// <summary>
        /// Only a successful login that carries an X_Token sets this, to the localized verified
        /// label.
        /// </summary>
        public string VerifyButtonText
        {
            get { return verifyButtonText; }
            set
            {
                SetProperty(ref verifyButtonText, value);
            }
        }
        private string verifyButtonText;

        private IAppStore _appStore;

        public iCloudLoginViewModel(IAppStore appStore)
        {
            _appStore = appStore;
            LoginAppStoreCommand = new DelegateCommand(LoginAppStoreExecute);
        }


        #region command


        /// <summary>
        /// 登录AppStore
        /// </summary>
        public DelegateCommand LoginAppStoreCommand { get; private set; }
        private void LoginAppStoreExecute()
        {
            // If either field is empty, the command ends silently without changing ErrorText.
            if (string.IsNullOrEmpty(AccountID) || string.IsNullOrEmpty(Password))
            {
                return;
            }
            var loginInfo = new LoginInfo(AccountID, Password);
            // The login call runs through InvokeByThread, so it stays off the caller's thread. The
            // dialog is marshalled back with InvokeByMainThread.
            FunctionInvoke.InvokeByThread(() =>
            {
                //登录AppStore并保存登录信息到本地文件
                var loginResult = _appStore.HttpiCloudLogin(loginInfo, false, false);
                if (loginResult == LoginResponseResult.NeedInputVerificationCode)
                {
                    var parameter = new DialogParameters();
                    parameter.Add(PopupWindowParameter._popupWindowResult, loginInfo);
                    FunctionInvoke.InvokeByMainThread(() =>
                    {
                        // The dialog gets the LoginInfo under _popupWindowResult, and its callback
                        // reads a LoginInfo back under the same key. That value replaces the local
                        // one before it is saved.
                        DialogService.ShowDialog(PopupWindowType.TwoFactorAuth, parameter, result =>
                        {
                            loginInfo = result.Parameters.GetValue<LoginInfo>(PopupWindowParameter._popupWindowResult);
                            _appStore.SaveLoginfo(loginInfo);
                        });
                    });
                }
                else if (loginResult == LoginResponseResult.Success)
                {
                    // A success without an X_Token saves nothing, changes no text and publishes no
                    // event.
                    if (loginInfo.X_Token != null)
                    {
                        _appStore.SaveLoginfo(loginInfo);
                        VerifyButtonText = ResourceManager.GetResourceValue("ATP_SystemApp_Choose_Verified");
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(loginInfo);
                    }
                }
                else
                {
                    // A failed login still publishes the LoginInfo, so subscribers also learn of
                    // unsuccessful attempts.
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(loginInfo);
                    ErrorText = ResourceManager.GetResourceValue("Login_Wrong_Tips");
                }
            }, null, true, null);
        }


        #endregion
    }
}
