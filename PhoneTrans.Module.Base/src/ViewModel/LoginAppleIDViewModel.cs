/*
 * Backs the dialog in which users verify the accounts listed for transfer. DialogOpened stores the
 * LoginInfo list passed under the Descrption key and formats the step tip with the Title value.
 * When the view loads, each entry is wrapped in an AppleIDLoginModel and added to the bound list.
 * The per-row commands log in or toggle the password hint text, and OK or Cancel close the dialog
 * with true or false.
 */
using calriVio.Business.AppToiPhone.Models;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Models;
using PhoneTrans.Module.Base.View;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace PhoneTrans.Module.Base.ViewModel
{
    public class LoginAppleIDViewModel:PopupWindowViewModelBase
    {
        private LoginAppleIDView _loginAppleIDView;

        private List<LoginInfo> LoginInfos;
        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; }
        public DelegateCommand<AppleIDLoginModel> LoginCommand { get; }
        public DelegateCommand<AppleIDLoginModel> GotFocusCommand { get; }
        public DelegateCommand<AppleIDLoginModel> LostFocusCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public DelegateCommand OKCommand { get; }
        public ObservableCollection<AppleIDLoginModel> LoginInfoList { get; } = new ObservableCollection<AppleIDLoginModel>();

        public LoginAppleIDViewModel()
        {
            CancelCommand = new DelegateCommand(OnClose);
            OKCommand = new DelegateCommand(OnOK);
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
            LoginCommand = new DelegateCommand<AppleIDLoginModel>(OnLogin);
            GotFocusCommand = new DelegateCommand<AppleIDLoginModel>(OnGotFocus);
            LostFocusCommand = new DelegateCommand<AppleIDLoginModel>(OnLostFocus);
        }

        private void OnOK()
        {
            CloseDialog(true);
        }

        private void OnLostFocus(AppleIDLoginModel obj)
        {
            // ShowPwdText is turned back on only when the password is still empty, while focusing
            // always turns it off.
            obj.ShowPwdText = string.IsNullOrEmpty(obj.Password);
        }

        private void OnGotFocus(AppleIDLoginModel obj)
        {
            obj.ShowPwdText = false;
        }

        private void OnLogin(AppleIDLoginModel obj)
        {
            obj.Login();
        }


        private void OnLoaded(RoutedEventArgs obj)
        {
            // The event source is cast to LoginAppleIDView, so the command must be raised from
            // that view. LoginInfos must already have been set by DialogOpened, because it is read
            // here without a null check.
            _loginAppleIDView = (LoginAppleIDView)obj.OriginalSource;
            for (int i = 0; i < LoginInfos.Count; i++)
            {
                // Rows are appended to the existing collection, so a second Loaded adds every
                // account again.
                LoginInfoList.Add(new AppleIDLoginModel() { LoginInfo = LoginInfos[i] });
            }
        }

        /// <summary>
        /// 开发注入
        /// </summary>
        /// <param name="parameters"></param>
        public override void DialogOpened(IDialogParameters parameters)
        {
            LoginInfos = parameters.GetValue<List<LoginInfo>>(ConfirmationWindowTextType.Descrption);
            StepTip1 = string.Format(GetResourceValue("ATP_SystemApp_Verify_Step1"),parameters.GetValue<string>(ConfirmationWindowTextType.Title));
        }

        private void OnClose()
        {
            CloseDialog(false);
        }

        /// <summary>
        /// 步骤1描述
        /// </summary>
        private string stepTip1;

        /// <summary>
        /// 步骤1描述
        /// </summary>
        public string StepTip1
        {
            get { return stepTip1; }
            set { SetProperty(ref stepTip1, value); }
        }
    }
}
