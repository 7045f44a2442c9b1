/*
 * Runs an account activation dialog in which the user enters an email and a code, either typed or
 * pre-filled from the dialog parameters. The activate command checks both values locally, then
 * runs the server check on a worker thread. ActivateError is the single message shown to the user.
 * Editing either field clears it, and each failure path writes one resource string or the cloud
 * manager's last error into it. IsWaitting is raised while the background check runs and lowered
 * when it ends. A successful activation closes the dialog with true, and the other two commands
 * open web pages.
 */
using System.Windows;
using System.Windows.Input;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Resources;
using AppTrans.Shell.Utilities.Update;
using CloudManagerment;
using calriVio.Account.UserCenter.Account;
using calriVio.Utilities;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.Dialog
{
    //激活账号界面
    public class RegisterViewModel : PopupWindowViewModelBase
    {
        private readonly string _createAccount = "https://account.vendor.example/auth#/signup";
        private readonly string _forgotPassword = "https://account.vendor.example/auth#/forgot";

        public ICommand ActivateCommand
        {
            get;
        }

        public ICommand CreateAccountCommand
        {
            get;
        }

        public ICommand ForgotPasswordCommand
        {
            get;
        }

        private string _activateEmail;
        public string ActivateEmail
        {
            get
            {
                return _activateEmail;
            }
            set
            {
                // Clearing the message before storing the value means any edit dismisses the stale
                // error from the previous attempt.
                ActivateError = "";
                SetProperty(ref _activateEmail, value);
            }
        }

        private string _activateCode;
        public string ActivateCode
        {
            get
            {
                return _activateCode;
            }
            set
            {
                ActivateError = "";
                SetProperty(ref _activateCode, value);
            }
        }

        /// <summary>
        /// Set true only after local validation passes, and reset when the background work
        /// completes or fails.
        /// </summary>
        private bool _isWaitting;
        public bool IsWaitting
        {
            get
            {
                return _isWaitting;
            }
            set
            {
                SetProperty(ref _isWaitting, value);
            }
        }

        private string _activateError;
        public string ActivateError
        {
            get
            {
                return _activateError;
            }
            set
            {
                SetProperty(ref _activateError, value);
            }
        }

        public DelegateCommand<KeyEventArgs> PreviewKeyDownCommand
        {
            get;
            set;
        }

        public DelegateCommand<MouseButtonEventArgs> MouseDownCommand
        {
            get;
        }

        public RegisterViewModel() : base()
        {
            ActivateCommand = new DelegateCommand(OnActivateCommand);
            CreateAccountCommand = new DelegateCommand(OnCreateAccountCommand);
            ForgotPasswordCommand = new DelegateCommand(OnForgotPasswordCommand);
            PreviewKeyDownCommand = new DelegateCommand<KeyEventArgs>(OnPreviewKeyDown);
            MouseDownCommand = new DelegateCommand<MouseButtonEventArgs>(OnMouseDown);

        }

        private void OnMouseDown(MouseButtonEventArgs args)
        {

        }

        /// <summary>
        /// Pressing Return runs the same path as the activate button, including all local
        /// validation.
        /// </summary>
        private void OnPreviewKeyDown(KeyEventArgs obj)
        {
            if (obj.Key == Key.Return)
            {
                OnActivateCommand();
            }
        }

        private void OnForgotPasswordCommand()
        {
            WebTool.OpenWebPage(_forgotPassword);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            // Assigning through the properties rather than the fields also clears any earlier
            // error message.
            if (parameters != null)
            {
                ActivateEmail = parameters?.GetValue<string>(PopupWindowParameter.ActivateWindow_Email);

                ActivateCode = parameters?.GetValue<string>(PopupWindowParameter.ActivateWindow_Code);

                // The null-conditional call lifts the result to bool?, so only an explicit true
                // shows the failure message as the dialog opens.
                bool? _LoginError = parameters?.GetValue<bool>(PopupWindowParameter.ActivateWindow_LoginFailed);
                if (_LoginError == true)
                {
                    LoginError();
                }
            }

        }

        private void OnCreateAccountCommand()
        {
            WebTool.OpenWebPage(_createAccount);
        }

        /// <summary>
        /// The checks run in order (empty email, empty code, missing "@"), and the first failure
        /// sets its message and stops. For example, email "a.b" with code "123" passes the first
        /// two and stops at the "@" check.
        /// </summary>
        private void OnActivateCommand()
        {
            ActivateError = "";
            if (string.IsNullOrEmpty(ActivateEmail))
            {
                ActivateError = GetResourceValue(StringResources.FeedBackControl_ThemeTitle);
                IsWaitting = false;
                return;
            }
            else if (string.IsNullOrEmpty(ActivateCode))
            {
                ActivateError = GetResourceValue(StringResources.AccountLoginError_EnterPassword);
                IsWaitting = false;
                return;
            }
            else if (!ActivateEmail.Contains("@"))
            {
                ActivateError = GetResourceValue(StringResources.FeedBack_EmailValidTips);
                return;
            }
            // Raised before starting the worker thread so the waiting state is visible while
            // activation is in progress.
            IsWaitting = true;
            FunctionInvoke.InvokeByThread(() =>
            {
                // Connectivity is checked first so a missing connection yields its own message
                // instead of the generic failure.
                if (RegisterTool.Instance.VerifyInternetConnected())
                {
                    // On success the dialog closes with true. A false result shows the server's
                    // error through LoginError.
                    if (RegisterTool.Instance.ActiveCode(_activateEmail, _activateCode, true))
                    {
                        CloseDialog(true);
                    }
                    else
                    {
                        LoginError();
                    }
                }
                else
                {
                    ActivateError = GetResourceValue(StringResources.AccountLoginError_NoInternet);
                }
                IsWaitting = false;
            }, "Activate", error =>
            {
                ActivateError = GetResourceValue(StringResources.Registered_HasError_Failed_Tip);
                IsWaitting = false;
            });
        }

        /// <summary>
        /// Prefers the cloud manager's last error text and falls back to the generic failure tip
        /// when that text is null or empty.
        /// </summary>
        private void LoginError()
        {
            ActivateError = CloudManager.LastErrors;
            if (string.IsNullOrEmpty(ActivateError))
            {
                ActivateError = GetResourceValue(StringResources.Registered_HasError_Failed_Tip);
            }
        }
    }
}
