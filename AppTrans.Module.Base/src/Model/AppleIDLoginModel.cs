/*
 * Backs a login form for an AppleID account: it keeps the typed id and password, runs the login
 * off the UI thread and shows the outcome in button text, brushes and error visibility. Login
 * copies the credentials into the shared LoginInfo object and calls IAppStore.HttpiCloudLogin on a
 * worker thread. It then switches to the main thread to handle the result, opening the two-factor
 * dialog when a second step is asked for. Assigning LoginInfo refills the id and password and,
 * when it carries an X_Token, marks the form verified and publishes LoginSubEvent. LoginInfo must
 * be assigned before Login runs, because the worker writes into it.
 */
using System;
using System.Windows;
using System.Windows.Media;
using CommonServiceLocator;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Events;
using AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums;
using Prism.Services.Dialogs;
using calriVio.Service.AppStore.Enums;

namespace AppTrans.Module.Base.Model
{
    public class AppleIDLoginModel : BindableBase
    {
        #region Constructor

        private readonly IAppStore _appStore;

        public event Action<string> LoginSuccessEvent = d => { };
        /// <summary>
        /// Both events start with an empty handler, so they can be raised with no subscribers.
        /// isVerityComplelte is raised with true from the worker thread after every login call,
        /// whatever the result.
        /// </summary>
        public event Action<bool> isVerityComplelte = d => { };

        private Visibility _loadDataVisibilitys = Visibility.Collapsed;
        private Visibility _ErrorVisibility = Visibility.Collapsed;

        private IDialogService DialogService;

        public AppleIDLoginModel()
        {
            _appStore = ServiceLocator.Current.GetInstance<IAppStore>();
            DialogService = ServiceLocator.Current.GetInstance<IDialogService>();
            VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Authorization");
        }

        #endregion

        #region Properties

        private string appleID;

        public string AppleID
        {
            get => appleID;
            // The callback re-announces AccountVisibility, whose getter is computed from appleID.
            set => SetProperty(ref appleID, value, () => RaisePropertyChanged(nameof(AccountVisibility)));
        }

        private string password;

        public string Password
        {
            get => password;
            set
            {
                // Cleared on every assignment, even when the password is unchanged; the error area
                // is collapsed only when the value actually changes.
                ErrorText = "";
                SetProperty(ref password, value, () => {
                    ErrorVisibility = Visibility.Collapsed;
                });
            }
        }

        private bool _AccountVisibility;
        public bool AccountVisibility
        {
            // Reads true while appleID is null or empty. The setter only stores
            // _AccountVisibility, which the getter ignores.
            get => string.IsNullOrEmpty(appleID);
            set => SetProperty(ref _AccountVisibility, value);
        }

        private bool showPwdText;

        public bool ShowPwdText
        {
            get => showPwdText;
            set => SetProperty(ref showPwdText, value);
        }

        private string verifyButtonText;
        public string VerifyButtonText
        {
            get => verifyButtonText;
            set => SetProperty(ref verifyButtonText, value);
        }

        private Brush verifyButtonBackground;

        public Brush VerifyButtonBackground
        {
            get => verifyButtonBackground;
            set => SetProperty(ref verifyButtonBackground, value);
        }

        public Visibility LoadDataVisibilitys
        {
            get => _loadDataVisibilitys;
            set => SetProperty(ref _loadDataVisibilitys, value);
        }

        public Visibility ErrorVisibility
        {
            get => _ErrorVisibility;
            set => SetProperty(ref _ErrorVisibility, value);
        }

        private string _ErrorTip;
        public string ErrorTip
        {
            get => _ErrorTip;
            set => SetProperty(ref _ErrorTip, value);
        }

        #endregion

        #region Utils

        //登录
        public void Login()
        {
            // An empty password only shows the error area: ErrorTip is not set on this path and no
            // request is made.
            if (string.IsNullOrEmpty(password))
            {
                ErrorVisibility = Visibility.Visible;
                return;
            }
            // Verifing, the loader and the blank button text stay in place until the main-thread
            // callback below resets them.
            Verifing = true;
            ErrorVisibility = Visibility.Collapsed;
            LoadDataVisibilitys = Visibility.Visible;
            VerifyButtonText = "";
            FunctionInvoke.InvokeByThread(() =>
            {
                // Writes into the current LoginInfo instance, so that instance must be non-null
                // here.
                LoginInfo.UsrName = appleID;
                LoginInfo.UsrPassword = Password;
                LoginResponseResult resultEnum = _appStore.HttpiCloudLogin(LoginInfo, false, false);
                // Raised on the worker thread, before the result is handled.
                isVerityComplelte?.Invoke(true);
                FunctionInvoke.InvokeByMainThread(() =>
                {
                    LoadDataVisibilitys = Visibility.Collapsed;
                    Verifing = false;
                    VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Authorization");
                    // A request for a second step opens the TwoFactorAuth dialog with the current
                    // LoginInfo. Only an OK result replaces LoginInfo through its setter and saves
                    // it, and the return skips the success and failure branches.
                    if (LoginResponseResult.FAILED_SECOND == resultEnum)
                    {
                        DialogParameters dialogParameters = new DialogParameters();
                        dialogParameters.Add(PopupWindowParameter._popupWindowResult, LoginInfo);
                        DialogService.ShowDialog(PopupWindowType.TwoFactorAuth, dialogParameters, result =>
                        {
                            if (result.Result == ButtonResult.OK)
                            {
                                // Going through the property refills AppleID and Password. If the
                                // returned info holds an X_Token, it also marks the form verified
                                // and publishes LoginSubEvent.
                                LoginInfo = result.Parameters.GetValue<LoginInfo>(PopupWindowParameter._popupWindowResult);
                                _appStore.SaveLoginfo(loginInfo);
                            }
                        });
                        return;
                    }
                    if (LoginResponseResult.SUCCESS == resultEnum)
                    {
                        // A SUCCESS result without an X_Token changes nothing beyond the reset
                        // above.
                        if (LoginInfo.X_Token != null)
                        {
                            ErrorVisibility = Visibility.Collapsed;
                            // VerifyOK's setter assigns its own background first, and the success
                            // brush set two lines later replaces it.
                            VerifyOK = true;
                            _appStore.SaveLoginfo(loginInfo);
                            VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Success");
                            // Assigned through the property, so the change notice is raised for this brush.
                            VerifyButtonBackground = ResourcesContorler.ResourceManager.GetBrushValue("Brush_Foreground_Success");
                            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                        }
                    }
                    else
                    {
                        // Every result other than SUCCESS or FAILED_SECOND lands here.
                        // LoginSubEvent is published on failure too, carrying the same LoginInfo.
                        ErrorVisibility = Visibility.Visible;
                        ErrorTip = ResourcesContorler.ResourceManager.GetResourceValue("Login_Wrong_Tips");
                        ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                        VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Authorization");
                        VerifyButtonBackground = ResourcesContorler.ResourceManager.GetBrushValue("Brush_Foreground_Wrong");
                    }
                });
            });
        }

        #endregion

        #region LoginInfo 存储数据

        /// <summary>
        /// Shared by Login, the dialog callback and the save calls; the field and the property
        /// refer to the same object.
        /// </summary>
        private LoginInfo loginInfo;
        public LoginInfo LoginInfo
        {
            get => loginInfo;
            set
            {
                // The value must not be null, because the next lines read its members.
                loginInfo = value;
                AppleID = LoginInfo.UsrName;
                Password = LoginInfo.UsrPassword;
                // Without an X_Token only the button text is reset, and VerifyOK keeps its
                // previous value.
                if (LoginInfo.X_Token != null)
                {
                    VerifyOK = true;
                    VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Success");
                    ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<LoginSubEvent>().Publish(LoginInfo);
                }
                else
                {
                    VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("AppStore_LoginIn_Authorization");
                }
            }
        }

        private bool verifyOK;
        public bool VerifyOK
        {
            get => verifyOK;
            set
            {
                // The background follows the new value before SetProperty runs, so it is
                // reassigned even when VerifyOK does not change.
                VerifyButtonBackground = ResourcesContorler.ResourceManager.GetBrushValue(value ? "Brush_Switch" : "Brush_MainButton_Background");
                SetProperty(ref verifyOK, value);
            }
        }

        private bool verifing;
        public bool Verifing
        {
            get => verifing;
            set => SetProperty(ref verifing, value);
        }

        private string errorText;
        public string ErrorText
        {
            get => errorText;
            set => SetProperty(ref errorText, value);
        }
        #endregion
    }
}
