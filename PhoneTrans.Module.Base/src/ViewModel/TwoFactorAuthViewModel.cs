/*
 * Collects a six-digit verification code for two-factor cloud sign-in, with one digit per text box
 * bound to Number1 through Number6. DialogOpened decides the mode. With no LoginInfo in the
 * parameters, the dialog only hands the typed code back to its caller. With a LoginInfo, it signs
 * in itself through the App Store service (IAppStore.HttpiCloudLogin) and returns the LoginInfo on
 * success. The key, text-input and text-changed handlers keep each box to one digit and move
 * focus between boxes, with a Tag of "0" or "1" stopping the backward or forward move. Network
 * calls run on a worker thread and report back through ErrorVisibility or the dialog result.
 */
using CommonServiceLocator;
using calriVio.Service.AppStore;
using calriVio.Service.AppStore.Enums;
using calriVio.Business.AppToiPhone.Models;
using calriVio.Core.iCloudManage.Login;
using calriVio.Utilities;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PhoneTrans.Module.Base.ViewModel
{
    public class TwoFactorAuthViewModel : PopupWindowViewModelBase
    {
        /// <summary>
        /// Each number starts empty rather than null, so the six values concatenate cleanly; a box
        /// left empty simply makes the code shorter.
        /// </summary>
        private string number1="";

        public string Number1
        {
            get { return number1; }
            set { SetProperty(ref number1 , value); }
        }

        private string number2="";

        public string Number2
        {
            get { return number2; }
            set { SetProperty(ref number2 , value); }
        }

        private string number3="";

        public string Number3
        {
            get { return number3; }
            set { SetProperty(ref number3 , value); }
        }

        private string number4="";

        public string Number4
        {
            get { return number4; }
            set { SetProperty(ref number4 , value); }
        }

        private string number5="";

        public string Number5
        {
            get { return number5; }
            set { SetProperty(ref number5 , value); }
        }

        private string number6="";

        public string Number6
        {
            get { return number6; }
            set { SetProperty(ref number6 , value); }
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
        /// True only when no LoginInfo was passed, so the text-message option appears only in
        /// code-return mode.
        /// </summary>
        private bool sendTxtVisibility;

        public bool SendTxtVisibility
        {
            get { return sendTxtVisibility; }
            set { SetProperty(ref sendTxtVisibility , value); }
        }

        private bool twoFactorVerifing;

        public bool TwoFactorVerifing
        {
            get { return twoFactorVerifing; }
            set { SetProperty(ref twoFactorVerifing , value); }
        }
        /// <summary>
        /// Holds the box's text as it was when the key went down, so OnTextChanged can restore it
        /// when the new text is not a single digit.
        /// </summary>
        private string oldText;
        private bool _errorVisibility;

        private LoginInfo loginInfo;
        public TwoFactorAuthViewModel()
        {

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
            // Asks iCloudLogin for a text-message code away from the UI thread; a false result
            // shows the error line.
            FunctionInvoke.InvokeByThread(()=>
            {
                bool result = iCloudLogin.Getinstance().SendMessageSecurityCode();
                ErrorVisibility = !result;
            });
        }

        private void OnResend()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                bool result = false;
                // Without LoginInfo, the resend goes through the iCloudLogin singleton. With it,
                // the whole sign-in is repeated, and only a Login2FA reply counts as success.
                if (null == loginInfo)
                {
                    result = iCloudLogin.Getinstance().AgainSendSecurityCode();
                }
                else
                {
                    result = ServiceLocator.Current.GetInstance<IAppStore>().HttpiCloudLogin(loginInfo,true,true) == LoginResponseResult.Login2FA;
                }
                ErrorVisibility = !result;
            });
        }

        private void OnCancel()
        {
            CloseDialog(false);
        }

        private void OnOK()
        {
            // Set on the UI thread before the worker starts, so the busy state shows at once. The
            // sign-in path clears it again on the main thread; the code-return path closes the
            // dialog instead.
            TwoFactorVerifing = true;
            FunctionInvoke.InvokeByThread(() =>
            {
                // Digits 1,2,3,4,5,6 give "123456". Empty boxes drop out, so 1,2,empty,4,5,6 gives
                // "12456".
                string code = $"{Number1}{Number2}{Number3}{Number4}{Number5}{Number6}";
                if (null == loginInfo)
                {
                    FunctionInvoke.InvokeByMainThread(()=>
                    {
                        CloseDialog(true,code);
                    });
                    return;
                }
                // The code is stored on the LoginInfo passed in, so on success the caller gets
                // back that same object carrying the accepted code.
                loginInfo.SecuritCodeStr = code;
                LoginResponseResult resultEnum = ServiceLocator.Current.GetInstance<IAppStore>().HttpiCloudLogin(loginInfo,true, true);
                FunctionInvoke.InvokeByMainThread(()=>
                {
                    TwoFactorVerifing = false;
                    if (LoginResponseResult.successful==resultEnum)
                    {
                        CloseDialog(true,loginInfo);
                    }
                    else
                    {
                        // On failure the dialog stays open with the typed digits kept, so the user
                        // can correct them or use Resend.
                        ErrorVisibility = true;
                    }

                });


            });
        }

        private void OnLoad()
        {
            TwoFactorVerifing = false;
        }

        public bool ErrorVisibility
        {
            get { return _errorVisibility; }
            set { SetProperty(ref _errorVisibility , value); }
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            if (null!=parameters)
            {
                // A count of one or more shows the error line as soon as the dialog opens.
                loginInfo = parameters.GetValue<LoginInfo>( PopupWindowParameter._popupWindowResult);
                int securityLoginCount = parameters.GetValue<int>( PopupWindowParameter.securityLoginCount);
                ErrorVisibility = securityLoginCount >= 1;
            }
            // Set outside the null check. When parameters is null, loginInfo is not read here and
            // the dialog keeps the code-return mode if it was never given one.
            SendTxtVisibility = (null == loginInfo);
        }

        /// <summary>
        /// 限制输入内容数字
        /// 粘贴内容时 无法角度“PreviewKeyDown”事件 只能通过该事件限制为非数字图标
        /// </summary>
        /// <param name="e"></param>
        private void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Cancels any input that contains a non-digit, so typed or pasted letters never reach
            // the box. "5" passes, but "5a" is rejected whole.
            Regex re = new Regex("[^0-9]");
            e.Handled = re.IsMatch(e.Text);
        }

        /// <summary>
        /// 限制输入内容数字
        /// 粘贴内容时 无法角度“PreviewKeyDown”事件 只能通过该事件限制为非数字图标
        /// </summary>
        /// <param name="e"></param>
        private void OnTextChanged(TextChangedEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                string text = textBox.Text;
                if (string.IsNullOrEmpty(text))
                {
                    return;
                }
                // Accepts exactly one digit. If a second keystroke turns "4" into "47", the text
                // reverts to "4", the oldText captured in OnKeyDown.
                Regex re = new Regex("^[0-9]{1}$");
                if (!re.IsMatch(text))
                {
                    textBox.Text = oldText;
                    return;
                }
                // A box tagged "1" keeps focus after its digit; every other box passes focus to
                // the next one.
                if (textBox.Tag == null || textBox.Tag.ToString() != "1")
                {
                    textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        private void OnKeyDown(KeyEventArgs e)
        {
            TextBox textBox = e.OriginalSource as TextBox;
            // Captured for every key, not just digits, so OnTextChanged always has the text from
            // before this keystroke.
            oldText = textBox.Text;
            switch (e.Key)
            {
                // Backspace in a box with content clears it and stays put. In an empty box it
                // moves to the previous box, unless the box is tagged "0".
                case Key.Back:
                    {
                        //删除按钮为 back操作
                        if (string.IsNullOrEmpty(oldText))
                        {
                            //前一个TextBox 为空时 聚焦前一个textbox
                            if (textBox.Tag == null || textBox.Tag.ToString() != "0")
                            {
                                textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                            }
                        }
                        else
                        {
                            //当前textBox有内容时 先清空当前textbox
                            textBox.Text = "";
                        }
                        break;
                    }
                // The arrow keys move between boxes whatever the box holds or its Tag says.
                case Key.Left:
                    {
                        textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                        break;
                    }
                case Key.Right:
                    {
                        textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        break;
                    }
            }
        }
    }
}
