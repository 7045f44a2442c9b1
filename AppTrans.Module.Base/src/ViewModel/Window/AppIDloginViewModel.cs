/*
 * Shows a popup where the user verifies one or more Apple ID logins, and returns the user names
 * that received a token. DialogOpened stores the account names passed under the Descrption key.
 * When the view loads, each name becomes an AppleIDLoginModel row with an empty password.
 * LoginCommand and OKCommand start verification through a row's Login method and disable pressing
 * until that row's isVerityComplelte event fires. Cancel, or OK once every row is verified, closes
 * the dialog with the UsrName of each row whose X_Token is non-empty.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.View.Window;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace AppTrans.Module.Base.ViewModel.Window
{
    public class AppIDloginViewModel : PopupWindowViewModelBase
    {
        private AppIDloginView _loginAppleIDView;
        public DelegateCommand<AppleIDLoginModel> LoginCommand { get; private set; }
        public ObservableCollection<AppleIDLoginModel> LoginInfoList { get; } = new ObservableCollection<AppleIDLoginModel>();
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand OKCommand { get; private set; }
        public DelegateCommand<RoutedEventArgs> LoadedCommand{ get; private set; }
        /// <summary>
        /// False while a verification started from this dialog is pending; the completion handlers
        /// set it back to true whatever the outcome.
        /// </summary>
        private bool _isPressEnable = true;

        public bool IsPressEnable
        {
            get { return _isPressEnable; }
            set { SetProperty(ref _isPressEnable, value); }
        }

        /// <summary>
        /// Account names received in DialogOpened; OnLoaded reads them, so DialogOpened must run
        /// before the view's Loaded event.
        /// </summary>
        private List<string> LoginInfos;

        public AppIDloginViewModel()
        {
            CancelCommand = new DelegateCommand(OnClose);
            OKCommand = new DelegateCommand(OnOK);
            LoginCommand = new DelegateCommand<AppleIDLoginModel>(OnLogin);
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
        }
        private void OnLoaded(RoutedEventArgs obj)
        {
            // The cast assumes the Loaded event was raised by an AppIDloginView; any other source
            // throws InvalidCastException.
            _loginAppleIDView = (AppIDloginView)obj.OriginalSource;
            // Writes the field directly, so no change notification is raised here.
            _isPressEnable = true;
            // Adds one row per name without clearing LoginInfoList first, so two names give two
            // rows, each with a blank password.
            for (int i = 0; i < LoginInfos.Count; i++)
            {
                LoginInfoList.Add(new AppleIDLoginModel() { LoginInfo = new LoginInfo(LoginInfos[i], "") });
            }


        }
        public override void DialogOpened(IDialogParameters parameters)
        {
            LoginInfos = parameters.GetValue<List<string>>(ConfirmationWindowTextType.Descrption);

        }
        private void OnLogin(AppleIDLoginModel loginModel)
        {
            // A row that is already verified is left alone and pressing stays enabled.
            if (loginModel.VerifyOK)
            {
                return;
            }
            IsPressEnable = false;
            // With no Apple ID, the row shows the login title resource as its error, pressing is
            // enabled again and no login starts.
            if (string.IsNullOrEmpty(loginModel.AppleID))
            {
                loginModel.ErrorTip = GetResourceValue("AppStore_LoginIn_Title");
                IsPressEnable = true;
                return;
            }
            loginModel.Login();
            loginModel.isVerityComplelte += Obj_isVerityComplelte;


        }

        private void Obj_isVerityComplelte(bool obj)
        {
            IsPressEnable = true;

        }

        private void OnClose()
        {
            CloseWindow(false);
        }
        private void OnOK()
        {
            // Closes with true only when every row is verified; an empty list also passes, because
            // 0 equals 0.
            if (LoginInfoList.Count((j) => j.VerifyOK) == LoginInfoList.Count)
            {
                CloseWindow(true);
            }
            else
            {
                // Otherwise every row that is neither verified nor verifying is retried: rows with
                // a password start Login, rows without one show the verify tip.
                if (LoginInfoList.Count((j) => !j.Verifing) > 0)
                {
                    foreach (var item in LoginInfoList.Where((j) => !j.VerifyOK && !j.Verifing))
                    {
                        if (!string.IsNullOrEmpty(item.Password))
                        {
                            IsPressEnable = false;
                            item.Login();
                            // Each started row gets its own handler, so the first completion to
                            // arrive re-enables pressing.
                            item.isVerityComplelte += ((s) =>
                            {
                                IsPressEnable = true;
                            });
                        }
                        else
                        {
                            item.ErrorVisibility = Visibility.Visible;
                            item.ErrorTip = GetResourceValue("AppleID_Verify_Tip");
                        }
                    }
                }
            }
        }
        private void CloseWindow(bool isOk)
        {
            DialogParameters p = new DialogParameters();
            var LoginResult = new List<string>();
            // A row counts as signed in when its LoginInfo holds a non-empty X_Token, whether the
            // dialog closes by OK or by Cancel.
            var signedInRows = LoginInfoList?.Where((J) => !string.IsNullOrEmpty(J.LoginInfo.X_Token))?.ToList();

            if (signedInRows.Count >= 0)
            {
                LoginResult = new List<string>();

                signedInRows.ForEach((j) => { LoginResult.Add(j.LoginInfo.UsrName); });


                p.Add(PopupWindowParameter._popupWindowResult, LoginResult);

            }

            // The list of signed-in user names goes to CloseDialog as the result parameter.
            this.CloseDialog(isOk, LoginResult);
        }
    }
}
