/*
 * Backs the beta sign-up form. The submit command checks the name, then that an email is present,
 * then that it contains "@", and puts the first failure's message in ErrorTip. A form that passes
 * is sent to the server; on success both values are saved in the config's account section and the
 * success view is shown, and on failure an error message is set. Closing returns ApplySuccess as
 * the dialog result, and focusing a field clears the error.
 */
using calriVio.Core.iCloudManage.Connec2Server;
using calriVio.Utilities.Config;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class FeedBackForBetaViewModel : PopupWindowViewModelBase
    {
        public bool ApplySuccess { get; set; } //Whether applications submitted successfully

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

        private string _errorTip;
        public string ErrorTip
        {
            get { return _errorTip; }
            set { SetProperty(ref _errorTip, value); }
        }

        Regex regex_Email = new Regex("^\\w+([-+.]\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*$");

        public FeedBackForBetaViewModel()
        {
            CloseCommand = new DelegateCommand(OnCloseCommand);
            CommitApplyOrderCommand = new DelegateCommand(OnCommitApplyCommand);

            FocusCommand = new DelegateCommand(OnFocus);
        }

        private void OnFocus()
        {
            // Clearing the message when a field gains focus stops an old error from lingering
            // while the user edits.
            ErrorTip = "";
        }

        private void OnCommitApplyCommand()
        {
            bool pass = true;
            // Only emptiness is checked, so a name made only of spaces passes.
            if (string.IsNullOrEmpty(_userName))
            {
                ErrorTip = GetResourceValue("beta_name_empty");
                pass = false;
            }
           
            if (pass)
            {
                if (string.IsNullOrEmpty(_email))
                {
                    ErrorTip = GetResourceValue("beta_email_empty");
                    pass = false;
                }
                else
                {
                    // Only the presence of "@" is checked, so "a@" passes.
                    if (!_email.Contains("@"))
                    {
                        ErrorTip = GetResourceValue("beta_email_invalid");
                        pass = false;
                    }
                }
            }
            if (pass)
            {
                // The server call runs inline in the command, and its result decides both what is
                // saved and what is shown.
                ApplySuccess = ServerManager.SendApply2Server(_userName, _email);
                if (ApplySuccess)
                {
                    // The config is written only after the server has accepted the application.
                    ConfigTool.Instance.SetValueOfSecondNode(CRootKey.AccountInfo, CSecondNodeKey.EmailAddress, _email);
                    ConfigTool.Instance.SetValueOfSecondNode(CRootKey.AccountInfo, CSecondNodeKey.UserName, _userName);
                    SendSuccessVisual = true;
                }
                else
                {
                    ErrorTip = GetResourceValue("betaApply_text_failed");
                }
            }
        }

        private void OnCloseCommand()
        {
            // Passes the server result as the dialog result: false when nothing was sent or the
            // send failed.
            CloseDialog(ApplySuccess);
        }

        private bool _sendSuccessVisual;
        public bool SendSuccessVisual
        {
            get { return _sendSuccessVisual; }
            set { SetProperty(ref _sendSuccessVisual, value); }
        }

        /// <summary>
        /// Nothing is read from the parameters when the dialog opens.
        /// </summary>
        public override void DialogOpened(IDialogParameters parameters)
        {
        }

        public ICommand CloseCommand { get; }
        public ICommand CommitApplyOrderCommand { get; }
        public ICommand FocusCommand { get; }
    }
}
