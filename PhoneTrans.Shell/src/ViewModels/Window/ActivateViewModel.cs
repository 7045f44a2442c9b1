/*
 * Sign-in dialog: takes an e-mail and code, checks them locally, then logs in on a worker thread
 * through RegisterTool. Opening parameters can prefill both fields, pass a screen point on to the
 * account-info dialog, and ask for an error to be shown at once. A click counter keeps one login
 * running at a time, and every path that ends an attempt resets it and the waiting flag. The
 * create-account and forgot-password links open in the browser and, like the sign-in button, are
 * logged to the analytics tracker.
 */
using calriVio.MsgModel;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Shell.Utilities.Update;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Windows;
using System.Windows.Input;
using calriVio.Analysis.GoogleTracing;
using Prism.Events;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class ActivateViewModel : PopupWindowViewModelBase
    {
        private string _activateEmail;
        public string ActivateEmail
        {
            get { return _activateEmail; }
            set
            {
                // Editing either field clears the shown error.
                ActivateError = "";
                SetProperty(ref _activateEmail, value);
            }
        }
        private string _activateCode;
        public string ActivateCode
        {
            get { return _activateCode; }
            set
            {
                ActivateError = "";
                SetProperty(ref _activateCode, value);
            }
        }

        private bool _isWaitting;
        /// <summary>
        /// True while the background login runs.
        /// </summary>
        public bool IsWaitting
        {
            get { return _isWaitting; }
            set { SetProperty(ref _isWaitting, value); }
        }

        private string _activateError;
        public string ActivateError
        {
            get { return _activateError; }
            set { SetProperty(ref _activateError, value); }
        }

        public ICommand ActivateCommand { get; }
        public ICommand CreateAccountCommand { get; }
        public ICommand ForgotPasswordCommand { get; }
        public DelegateCommand<KeyEventArgs> PreviewKeyDownCommand { get; set; }

        public ActivateViewModel()
        {
            ActivateCommand = new DelegateCommand(OnActivateCommand);
            CreateAccountCommand = new DelegateCommand(OnCreateAccountCommand);
            ForgotPasswordCommand = new DelegateCommand(OnForgotPasswordCommand);
            PreviewKeyDownCommand = new DelegateCommand<KeyEventArgs>(OnPreviewKeyDown);
        }

        private void OnPreviewKeyDown(KeyEventArgs obj)
        {
            // Enter goes through OnActivateCommand, so it shares the click guard with the button.
            if (obj.Key == Key.Enter)
            {
                OnActivateCommand();
            }
        }

        private readonly string _createAccount = "https://account.example/auth#/signup";
        private readonly string _forgotPassword = "https://account.example/auth#/forgot";
        private void OnForgotPasswordCommand()
        {
            //埋点 - login
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Login, EventAction.Trace_04, "By: Click");
            WebTool.OpenWebPage(_forgotPassword);
        }
        /// <summary>
        /// Point from the opening parameters, handed unchanged to the AccountInfo dialog after a
        /// successful login.
        /// </summary>
        private Point _point;
        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            _point = parameters.GetValue<Point>(PopupWindowParameter.AccountInfo_Point);
            ActivateEmail = parameters?.GetValue<string>(PopupWindowParameter.ActivateWindow_Email);
            ActivateCode = parameters?.GetValue<string>(PopupWindowParameter.ActivateWindow_Code);
            // Nullable result; only an explicit true shows an error. This runs after the field
            // assignments above because their setters clear ActivateError and would wipe the
            // message.
            var loginFaled = parameters?.GetValue<bool>(PopupWindowParameter.ActivateWindow_LoginFailed);
            if (loginFaled == true)
            {
                LoginError();
            }
        }
        private void OnCreateAccountCommand()
        {
            //埋点 - login
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Login, EventAction.Trace_02, "By: Click");
            WebTool.OpenWebPage(_createAccount);
        }
        /// <summary>
        /// Re-entry guard: the first click raises it to 1 and proceeds, and a second click during
        /// the login raises it to 2 and returns. Validation failures, completion and the error
        /// callback all reset it to 0.
        /// </summary>
        private int clickCount;
        private void OnActivateCommand()
        {
            if (++clickCount > 1) return;

            //埋点 - login
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Login, EventAction.Trace_03, "By: Click");
                       

            ActivateError = "";
            // Checks run in order (empty e-mail, empty code, then missing @), and only the first
            // failure is shown.
            if (ActivateEmail.IsNullOrEmpty())
            {
                ActivateError = GetResourceValue("FeedBackControl_ThemeTitle");
                clickCount = 0;
                return;
            }
            else if (ActivateCode.IsNullOrEmpty())
            {
                ActivateError = GetResourceValue("AccountLoginError_EnterPassword");
                clickCount = 0;
                return;
            }
            else if (!ActivateEmail.Contains("@"))
            {
                ActivateError = GetResourceValue("FeedBack_EmailValidTips");
                clickCount = 0;
                return;
            }
            IsWaitting = true;
            // The error callback resets the counter and the waiting flag, so a thrown exception
            // does not leave the dialog unable to retry.
            FunctionInvoke.InvokeByThread(() =>
            {
                if (RegisterTool.Instance.VerifyInternetConnected())
                {
                    // Login uses the backing fields, which hold the values last set through the
                    // properties.
                    if (RegisterTool.Instance.Login(_activateEmail, _activateCode, true))
                    {
                        CloseDialog(true);

                        // When isVerifyWidthAccount is set, the account-info dialog opens with
                        // sign-out turned off, at the saved point.
                        if (RegisterTool.isVerifyWidthAccount)
                        {
                            AddDialogWindowParameter(PopupWindowParameter.AccountInfo_CanSignOut, false);
                            AddDialogWindowParameter(PopupWindowParameter.AccountInfo_Point, _point);
                            OpenDialogWindow(PopupWindowType.AccountInfo);
                        }
                    }
                    else
                    {
                        LoginError();
                    }
                }
                else
                {
                    ActivateError = GetResourceValue("AccountLoginError_NoInternet");
                }
                clickCount = 0;
                IsWaitting = false;
            }, "Activate", (error) =>
            {
                ActivateError = GetResourceValue("Registered_HasError_Failed_Tip");
                clickCount = 0;
                IsWaitting = false;
            });
        }
        /// <summary>
        /// Chooses the message in order: the first auth error on the current account info, else the
        /// last error from AccountManage when there is no account info, else the generic failure
        /// text. Example: if account info is present but has no auth errors, GetLoginEror does
        /// nothing, so the error cleared earlier stays empty and falls through to
        /// Registered_HasError_Failed_Tip.
        /// </summary>
        private void LoginError()
        {
            var errors = calriVio.Account.UserCenter.Account.AccountManage.Instance.AccountInfo?.errors;
            if (errors?.auth != null && errors.auth.Count > 0)
            {
                ActivateError = errors.auth[0];
            }
            else
            {
                GetLoginEror();
            }
            if (string.IsNullOrEmpty(ActivateError))
            {
                ActivateError = GetResourceValue("Registered_HasError_Failed_Tip");
            }
        }
        void GetLoginEror()
        {
            var Info = calriVio.Account.UserCenter.Account.AccountManage.Instance.AccountInfo;
            if(Info==null)
            {
                ActivateError = calriVio.Account.UserCenter.Account.AccountManage.GetLastErrorMessage();
            }
        }
    }
}
