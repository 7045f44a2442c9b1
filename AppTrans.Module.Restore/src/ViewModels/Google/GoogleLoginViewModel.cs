/*
 * Signs in to a Google account to fetch the list of backups stored there, then moves on to the
 * backup list page. OnNavigatedTo takes the RestoreParameter from navigation and prefills the last
 * saved email. The Email, PhoneNumber and Password setters re-run VerifyIsEnableSignIn, which
 * gates SignInCommand through IsEnableSignIn. OnSignIn creates a backup client, subscribes to its
 * two result events, stores the client and account in _restoreParameter, and starts GetInfo.
 * Client_InfoResultEvent then saves the email and navigates, while Client_ErrorResultEvent shows a
 * message or opens the unlock page.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Base;
using AppTrans.Module.Restore.Models;
using AppTrans.Module.Restore.Parameter;
using AppTrans.Theme.Default.Controls;
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.BackupQuery;
using calriVio.Service.BackupQuery.Services.Google.Model;
using calriVio.Utilities.Config;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.TWeb;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using calriVio.Utilities.ThreadInvoke;

namespace AppTrans.Module.Restore.ViewModels.Google
{
    public class GoogleLoginViewModel : StepModuleBase
    {
        private readonly IBackupQuery _backupQuery;
        /// <summary>
        /// The constructor puts this instance into NavigationParameters. OnNavigatedTo replaces the
        /// field with the instance passed in, and the later methods rebuild NavigationParameters
        /// around that one.
        /// </summary>
        private RestoreParameter _restoreParameter = new RestoreParameter();

        public GoogleLoginViewModel(IBackupQuery backupQuery)
        {
            _backupQuery = backupQuery;
            NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
            // The command is enabled while IsEnableSignIn is true. The IsEnableSignIn setter
            // raises the refresh, so the button follows every change to it.
            SignInCommand = new DelegateCommand(OnSignIn, () =>
            {
                return IsEnableSignIn;
            });
            ViewListCommand = new DelegateCommand(OnViewList);
            EnterKeyCommand = new DelegateCommand<KeyEventArgs>(EnterLogin);
            GotFocusCommand = new DelegateCommand<RoutedEventArgs>(OnGotFocus);
            HomeTitle = "R_Main_Google_Title";
        }
        private void EnterLogin(KeyEventArgs e)
        {

        }
        public override void OnHome()
        {
            base.OnHome();
            ToNextPage("Main_Restore_Home", NavigationParameters);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            _restoreParameter = navigationContext.Parameters.GetValue<RestoreParameter>("RestoreParameter");
            // The saved account setting is a dictionary keyed by email, and its first key prefills
            // Email. Clearing Password runs VerifyIsEnableSignIn, so sign-in stays disabled until
            // a password is typed.
            var dic = ConfigTool.Instance.GetValveOfRoot<Dictionary<string, object>>(CRootKey.WhatsApp_GoogleBackupAccount);
            if (dic != null)
            {
                Email = dic.First().Key;
                Password = "";
            }
            CommonInfo.GetInstance().ScreenName = "WhatsApp Google Drive Backup Restore";
        }
        /// <summary>
        /// Selects all the text in the focused text box or password box, so typing replaces it.
        /// </summary>
        private void OnGotFocus(RoutedEventArgs obj)
        {
            if (obj.OriginalSource is CustomTextBox tbx)
            {
                tbx.SelectAll();
            }
            else if (obj.OriginalSource is PasswordBox boxx)
            {
                boxx.SelectAll();
            }
        }
        /// <summary>
        /// Clears the account and the backup list from the shared parameter before going to the
        /// backup list page, so neither a previous account nor its list is passed on.
        /// </summary>
        private void OnViewList()
        {
            _restoreParameter.WhatsAppAccount = null;
            _restoreParameter.GoogleBackupList = null;
            NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
            IsShowLogin = true;

            OnNext();
            ToNextPage("Main_Restore_Google_BackList", NavigationParameters);
        }

        public bool IsEnableSignIn
        {
            get => _isEnableSignIn;
            set
            {
                SetProperty(ref _isEnableSignIn, value);
                SignInCommand?.RaiseCanExecuteChanged();
            }
        }

        public bool IsChecking
        {
            get => _isChecking;
            set
            {
                SetProperty(ref _isChecking, value);
            }
        }

        public bool IsShowPopup
        {
            get => _isShowPopup;
            set
            {
                SetProperty(ref _isShowPopup, value);
            }
        }

        /// <summary>
        /// Setting true also clears IsChecking, ending the busy state.
        /// </summary>
        public bool IsShowLogin
        {
            get => _isShowLogin;
            set
            {
                if (value)
                    IsChecking = false;
                SetProperty(ref _isShowLogin, value);
            }
        }

        public string ErrorInfo
        {
            get => _errorInfo;
            set
            {
                SetProperty(ref _errorInfo, value);
            }
        }

        /// <summary>
        /// Ignores null. Saves the country code without its first character to the config, for
        /// example "+1" is saved as "1", then closes the popup.
        /// </summary>
        public Country SelectItem
        {
            get => _selectItem;
            set
            {
                if (value == null)
                {
                    return;
                }
                ConfigTool.Instance.SetValueOfSecondNode(CRootKey.Theme_AncillarySetting, CSecondNodeKey.Theme_AncillarySetting_Country, value.Code.Substring(1));
                IsShowPopup = false;
                SetProperty(ref _selectItem, value);
            }
        }
        /// <summary>
        /// Clears any error and enables sign-in only when both Email and Password are non-blank.
        /// PhoneNumber takes no part in the check, even though its setter calls this method.
        /// </summary>
        private void VerifyIsEnableSignIn()
        {
            ErrorInfo = "";
            if (string.IsNullOrWhiteSpace(Email))
            {
                IsEnableSignIn = false;
                return;
            }
            if (string.IsNullOrWhiteSpace(Password))
            {
                IsEnableSignIn = false;
                return;
            }
            IsEnableSignIn = true;
        }

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                VerifyIsEnableSignIn();
            }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);
                VerifyIsEnableSignIn();
            }
        }


        public string Password
        {
            get => _password;
            set
            {
                SetProperty(ref _password, value);
                VerifyIsEnableSignIn();
            }
        }

        public DelegateCommand<TextChangedEventArgs> TextChangedCommand { get; }
        public DelegateCommand<RoutedEventArgs> GotFocusCommand { get; }
        public DelegateCommand SignInCommand { get; }
        public DelegateCommand ViewListCommand { get; }
        public DelegateCommand<KeyEventArgs> EnterKeyCommand { get; }

        public ObservableCollection<Country> Countrys { get; } = new ObservableCollection<Country>();
        private bool _isShowLogin = true;
        private string _email = "";
        private string _phoneNumber = "";
        private string _password = "";
        private bool _isEnableSignIn;
        private bool _isChecking;
        private string _errorInfo;
        private bool _isShowPopup;
        private Country _selectItem;
        private string homeTitle;

        /// <summary>
        /// The "@" check is the only email validation here. A failing address sets ErrorInfo and
        /// returns before the button is disabled, so it stays usable.
        /// </summary>
        private void OnSignIn()
        {
            if (!Email.Contains("@"))
            {
                ErrorInfo = GetResourceValue("email_error_alert");
                return;
            }

            // Shows progress and disables the button until a result event arrives.
            IsChecking = true;
            IsEnableSignIn = false;
            // A new client is made for each attempt. Its handlers are removed in the success
            // handler and in the unlock branch of the error handler.
            var client = _backupQuery.InitGoogleBackupClient();
            client.ErrorResultEvent += Client_ErrorResultEvent;
            client.InfoResultEvent += Client_InfoResultEvent;
            _restoreParameter.WhatsAppGoogleBackupClient = client;
            var whatsAppAccount = new WhatsAppAccount
            {
                Email = Email,
                Password = Password,
            };
            _restoreParameter.WhatsAppAccount = whatsAppAccount;
            NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };

            // GetInfo reports its outcome through the two events, not through a return value.
            client.GetInfo(whatsAppAccount);
        }

        /// <summary>
        /// Logs success and detaches both handlers. Then, on the main thread, it stores the backup
        /// list, remembers the account's email with an empty value, and navigates to the backup
        /// list page.
        /// </summary>
        private void Client_InfoResultEvent(List<InfoModel> backupInfos)
        {
            IsChecking = false;
            IsShowLogin = true;
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AndroidWhatsappTransfer, EventAction.WhatsappRestore, "Result:Success");
            _restoreParameter.WhatsAppGoogleBackupClient.ErrorResultEvent -= Client_ErrorResultEvent;
            _restoreParameter.WhatsAppGoogleBackupClient.InfoResultEvent -= Client_InfoResultEvent;
            FunctionInvoke.InvokeByMainThread(new Action(() =>
            {
                _restoreParameter.GoogleBackupList = backupInfos;
                NavigationParameters = new NavigationParameters() { { "RestoreParameter", _restoreParameter } };
                IsShowLogin = true;
                //save login
                var dic = new Dictionary<string, object>();
                dic.Add(_restoreParameter.WhatsAppAccount.Email, ""); //方便后续迭代，添加了多账户--目前先存一个账户信息
                // Overwrites any earlier saved dictionary, so OnNavigatedTo prefills this email on
                // the next visit.
                ConfigTool.Instance.SetValueOfRoot(CRootKey.WhatsApp_GoogleBackupAccount, dic);

                OnNext();
                ToNextPage("Main_Restore_Google_BackList", NavigationParameters);
            }));
        }

        /// <summary>
        /// Every result ends the busy state and is logged with its code. Codes without a case, and
        /// the empty cases, change nothing else on screen.
        /// </summary>
        private void Client_ErrorResultEvent(WhatsAppResultCodeEnum resultCode)
        {
            IsChecking = false;
            IsShowLogin = true;
            switch (resultCode)
            {
                //Google开启了禁止其他应用登录，需要请求google解锁
                case WhatsAppResultCodeEnum.GOOGLE_PROHIBITS_OTHER_APPS_LOGGING_IN:
                    // Opens the account unlock page through WebTool and then moves to the auth
                    // page on the main thread.
                    WebTool.OpenWebPage("https://accounts.google.com/b/0/DisplayUnlockCaptcha");
                    _restoreParameter.WhatsAppGoogleBackupClient.ErrorResultEvent -= Client_ErrorResultEvent;
                    _restoreParameter.WhatsAppGoogleBackupClient.InfoResultEvent -= Client_InfoResultEvent;
                    FunctionInvoke.InvokeByMainThread(new Action(() =>
                    {
                        ToNextPage("Main_Restore_Google_Auth", NavigationParameters);
                    }));
                    break;
                //账户密码错误
                case WhatsAppResultCodeEnum.ACCOUNT_PASSWORD_ERROR:
                    ErrorInfo = GetResourceValue("Login_Wrong_Tips");
                    break;
                //该账户下，没有备份文件
                case WhatsAppResultCodeEnum.MISSING_BACKUP_FILE:
                    // The no-backup message is filled in with the entered email.
                    ErrorInfo = GetResourceValue("AndroidWhatspp_NoBackup_AlertTitle").Format(Email);
                    break;
                //两步验证
                case WhatsAppResultCodeEnum.TWO_STEP_VERIFICATION:
                    break;

                case WhatsAppResultCodeEnum.NETWORK_NOT_AVAILABLE:
                    break;

                case WhatsAppResultCodeEnum.INSIDE_ERROR:
                    break;
            }

            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.AndroidWhatsappTransfer, EventAction.WhatsappRestore, "Result:Failure," + resultCode.ToString());
        }

        public override string HomeTitle
        {
            get => homeTitle;
            set
            {
                SetProperty(ref homeTitle, value);
            }
        }
        public override Step CurrentStep { get; }
        /// <summary>
        /// Resets the title and the busy state on each load. Email and the other fields keep what
        /// OnNavigatedTo set.
        /// </summary>
        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
            HomeTitle = "R_Main_Google_Title";
            IsChecking = false;
            IsShowLogin = true;
        }
    }
}
