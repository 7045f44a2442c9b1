/*
 * Backs the feedback window that the menu's feedback button, the feedback event and the beta
 * feedback reminder open (keys FeedBack and FeedBackBeta). The opener hands in the current module,
 * whether the copy is registered, the language and the version; they are sent after the user's
 * message, with the name and e-mail, to the vendor's service (ServerManager.SendSuggestion2Server,
 * the CloudServerAddress setting). The e-mail must be given and hold "@", and the message must not
 * be empty; the first failure is shown in ErrorTip. Closing returns whether the feedback was sent.
 */
using System.Text;
using System.Windows.Input;
using calriVio.Core.iCloudManage.Connec2Server;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class FeedBackViewModel : PopupWindowViewModelBase
    {
        private string _details = "";

        public bool SendSuccess { get; set; }

        private string _userName;
        public string UserName
        {
            get { return _userName; }
            set { SetProperty(ref _userName, value); }
        }

        private string _email;
        public string Email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        private string _message;
        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }

        private string _errorTip;
        public string ErrorTip
        {
            get { return _errorTip; }
            set { SetProperty(ref _errorTip, value); }
        }

        private bool _sendSuccessVisual;
        public bool SendSuccessVisual
        {
            get { return _sendSuccessVisual; }
            set { SetProperty(ref _sendSuccessVisual, value); }
        }

        public ICommand SendCommand { get; }
        public ICommand CloseCommand { get; }

        public FeedBackViewModel()
        {
            SendCommand = new DelegateCommand(OnSendCommand);
            CloseCommand = new DelegateCommand(() => CloseDialog(SendSuccess));
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            var details = new StringBuilder();
            details.AppendLine();
            details.AppendLine("Module: " + parameters?.GetValue<string>(PopupWindowParameter.Catelog));
            details.AppendLine("Registered: " + parameters?.GetValue<string>(PopupWindowParameter.IsRegister));
            details.AppendLine("Language: " + parameters?.GetValue<string>(PopupWindowParameter.currentLanguage));
            details.Append("Version: " + parameters?.GetValue<string>(PopupWindowParameter.VersionGA));
            _details = details.ToString();
        }

        private void OnSendCommand()
        {
            ErrorTip = "";
            if (string.IsNullOrEmpty(_email))
            {
                ErrorTip = GetResourceValue("beta_email_empty");
                return;
            }
            if (!_email.Contains("@"))
            {
                ErrorTip = GetResourceValue("beta_email_invalid");
                return;
            }
            if (string.IsNullOrWhiteSpace(_message))
            {
                ErrorTip = GetResourceValue("FeedBack_MessageEmpty");
                return;
            }
            SendSuccess = ServerManager.SendSuggestion2Server(_userName, _email, _message + _details);
            SendSuccessVisual = SendSuccess;
            if (!SendSuccess)
            {
                ErrorTip = GetResourceValue("FeedBack_SendFailed");
            }
        }
    }
}
