/*
 * Runs a popup where a verification code is typed into six single-digit boxes bound to Number1 to
 * Number6. The key and text handlers keep each box to one digit and move focus between the boxes.
 * OK joins the boxes into one code. DialogOpened may receive a LoginInfo: with one, the code is
 * sent through IAppStore.HttpiCloudLogin and the dialog returns the LoginInfo only on Success;
 * without one, it returns the raw code string. Store calls run inside InvokeByThread, and the OK
 * result is handed back through InvokeByMainThread before the dialog closes.
 */
using calriVio.Business.AppToiPhone.Models;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Models;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;
using Event = AppTrans.Interactive.EventMessage;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums;

namespace AppTrans.Module.Base.ViewModel.Window
{
   public class TwoFactorAuthViewModel : PopupWindowViewModelBase
    {
        public TwoFactorAuthViewModel(IAppStore appStore)
        {
            _appStore = appStore;
            LoadedCommand = new DelegateCommand(OnLoad);
            OKCommand = new DelegateCommand(OnOK);
            CancelCommand = new DelegateCommand(OnCancel);
            ResendCommand = new DelegateCommand(OnResend);
            SendTxtMessageCommand = new DelegateCommand(OnSendTxtMessage);
            PreviewKeyDownCommand = new DelegateCommand<KeyEventArgs>(OnKeyDown);
            TextChangedCommand = new DelegateCommand<TextChangedEventArgs>(OnTextChanged);
            PreviewTextInputCommand = new DelegateCommand<TextCompositionEventArgs>(OnPreviewTextInput);
        }
       
        private void OnSendTxtMessage()
        {
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                var sendResult = _appStore.SendMessageSecurityCode(this.loginInfo);
                // The error text shows whenever the store reports that the message was not sent.
                ErrorVisibility = sendResult == false;
            });
        }

        private void OnResend()
        {
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                var sendResult = false;
                // With no LoginInfo the store is asked to resend directly. With one, the login is
                // repeated, and this counts as sent only when the answer is SecurityCodeError; any
                // other answer, Success included, shows the error.
                if(this.loginInfo == null)
                { 
                    sendResult = _appStore.AgainSendSecurityCode(this.loginInfo);
                }
                else
                {
                    sendResult = (_appStore.HttpiCloudLogin(this.loginInfo,true, true) == calriVio.Service.AppStore.Enums.LoginResponseResult.SecurityCodeError);
                }
                ErrorVisibility = sendResult == false;
            });
            
        }

        private void OnCancel()
        {
            this.CloseDialog(false);
        }

        private void OnOK()
        {
            // Set before the background work starts; it is cleared only on the LoginInfo path,
            // once the login result is back.
            this.TwoFactorVerifing = true;
            calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
            {
                // Boxes 1 to 6 holding 1, 2, 3, 4, 5 and 6 give "123456". Empty boxes add nothing,
                // so filling only the first three gives "123".
                string code = $"{Number1}{Number2}{Number3}{Number4}{Number5}{Number6}";
                if(this.loginInfo == null)
                {
                    // With no LoginInfo the dialog returns the raw string and leaves verification
                    // to its caller.
                    calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() => this.CloseDialog(true,code));
                    return;
                }
                // The code is stored on the shared LoginInfo, which is the same object the dialog
                // returns on success.
                this.loginInfo.SecuritCodeStr = code;

                var resultEnum = _appStore.HttpiCloudLogin(this.loginInfo, true, true);

                calriVio.Utilities.ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                {
                    this.TwoFactorVerifing = false;
                    if (calriVio.Service.AppStore.Enums.LoginResponseResult.Success == resultEnum)
                    {
                        this.CloseDialog(true, this.loginInfo);
                        return;
                    }
                    // On any result other than Success the dialog stays open, the error shows, and
                    // the boxes keep their digits.
                    ErrorVisibility = true;
                });
            });
        }

        private void OnLoad()
        {
            TwoFactorVerifing = false;
        }
        public override void DialogOpened(IDialogParameters parameters)
        {
            if (parameters != null)
            {
                loginInfo = parameters.GetValue<LoginInfo>(PopupWindowParameter._popupWindowResult);
                var securityLoginCount = parameters.GetValue<int>(PopupWindowParameter.securityLoginCount);
                // A count of 1 or more, as when the dialog is reopened after a failed attempt,
                // shows the error at once; 0 hides it.
                ErrorVisibility = securityLoginCount >= 1;
            }

            // The text-message option is offered only when there is a LoginInfo for
            // OnSendTxtMessage to pass on.
            SendTxtVisibility = loginInfo != null;
        }
        private void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9]");
            // Marking the event handled drops the input, so "a" is discarded while "7" reaches the
            // box.
            e.Handled = re.IsMatch(e.Text);
        }
        private void OnTextChanged(TextChangedEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            // Clearing a box from OnKeyDown also lands here with empty text and is skipped, so
            // clearing never moves focus.
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                var newText = textBox.Text;
                if (string.IsNullOrEmpty(newText))
                {
                    return;
                }
                // After the edit the box must hold exactly one digit. Typing a second digit, which
                // makes "12", restores the oldText captured in OnKeyDown.
                Regex re = new Regex(@"^[0-9]{1}$");
                var result = re.IsMatch(newText);

                if (!result)
                {
                    textBox.Text = oldText;
                    return;
                }
                // A box tagged "1" keeps focus after a valid digit; every other box moves forward.
                if (textBox.Tag == null || textBox.Tag.ToString() != "1")
                {
                    textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        private void OnKeyDown(KeyEventArgs e)
        {
            var textBox = e.OriginalSource as TextBox;
            // Captured before the key takes effect so OnTextChanged can roll back an invalid edit.
            oldText = textBox.Text;
            if (e.Key == Key.Back)
            {
                if (string.IsNullOrEmpty(oldText))
                {
                    if (textBox.Tag == null || textBox.Tag.ToString() != "0")
                    {
                        textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                    }
                }
                else
                {
                    // Backspace on a filled box clears it in place; a second Backspace on the now
                    // empty box moves focus back, except in a box tagged "0".
                    textBox.Text = "";
                }
            }
            else if (e.Key == Key.Left)
            {
                textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            }
            else if (e.Key == Key.Right)
            {
                textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }
        public DelegateCommand LoadedCommand { get; }
        public DelegateCommand OKCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public DelegateCommand ResendCommand { get; }
       
        public DelegateCommand SendTxtMessageCommand { get; }
        public DelegateCommand<KeyEventArgs> PreviewKeyDownCommand { get; }
        public DelegateCommand<TextChangedEventArgs> TextChangedCommand { get; }
        public DelegateCommand<TextCompositionEventArgs> PreviewTextInputCommand { get; }

        /// <summary>
        /// Shared by OnKeyDown and OnTextChanged, so it relies on a key-down coming before each
        /// text change.
        /// </summary>
        private string oldText = "";
        private bool sendTxtVisibility = false;
        public bool SendTxtVisibility { get => sendTxtVisibility; set => SetProperty(ref sendTxtVisibility, value); }
        public bool ErrorVisibility { get => _errorVisibility; set => SetProperty(ref _errorVisibility, value); }

        private bool twoFactorVerifing = false;
        public bool TwoFactorVerifing { get => twoFactorVerifing; set => SetProperty(ref twoFactorVerifing, value); }
       
        private LoginInfo loginInfo;
        private IAppStore _appStore;
        private bool _errorVisibility;

        /// <summary>
        /// Each digit starts empty so an untouched box adds nothing to the joined code.
        /// </summary>
        private string number1 = "";
        public string Number1 { get => number1; set => SetProperty(ref number1, value); }
        
        private string number2 = "";
        public string Number2 { get => number2; set => SetProperty(ref number2, value); }

        private string number3 = "";
        public string Number3 { get => number3; set => SetProperty(ref number3, value); }

        private string number4 = "";
        public string Number4 { get => number4; set => SetProperty(ref number4, value); }

        private string number5 = "";
        public string Number5 { get => number5; set => SetProperty(ref number5, value); }

        private string number6 = "";
        public string Number6 { get => number6; set => SetProperty(ref number6, value); }
    }
}
