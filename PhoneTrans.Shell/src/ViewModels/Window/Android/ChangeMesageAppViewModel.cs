/*
 * Backs a popup about the phone's default SMS app. When it opens, it reads one boolean dialog
 * parameter and picks a matching title, subtitle and image from resources. Its two commands only
 * close the dialog. The parameter is negated, so false selects the recovery texts and the reset
 * image, and true selects the set-default texts and image.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Windows.Media;

namespace PhoneTrans.Shell.ViewModels.Window.Android
{
    public class ChangeMesageAppViewModel : PopupWindowViewModelBase
    {
        private string changeAppTitle;

        public string ChangeAppTitle
        {
            get
            {
                return changeAppTitle;
            }

            set
            {
                SetProperty(ref changeAppTitle, value);
            }
        }

        private string changeAppTip;

        public string ChangeAppTip
        {
            get
            {
                return changeAppTip;
            }

            set
            {
                SetProperty(ref changeAppTip, value);
            }
        }

        private ImageSource changeAppIMG;

        public ImageSource ChangeAppIMG
        {
            get
            {
                return changeAppIMG;
            }

            set
            {
                SetProperty(ref changeAppIMG, value);
            }
        }

        public DelegateCommand OkCommand { get; set; }
        public DelegateCommand CancelCommand { get; set; }

        /// <summary>
        /// Both commands close the dialog, and the caller can tell OK from Cancel only by the
        /// boolean passed to CloseDialog.
        /// </summary>
        public ChangeMesageAppViewModel()
        {
            OkCommand = new DelegateCommand(OnOkCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        private void OnCancelCommand()
        {
            CloseDialog(false);
        }

        private void OnOkCommand()
        {
            CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            // Example: a true parameter makes isInstall false, so the three properties get the
            // Alert_DefaultSMS entries and IMG_SetMessageApp.
            var isInstall=!parameters.GetValue<bool>(PopupWindowParameter.AndroidChangeMessageApp_IsReplaceSystemApp);
            ChangeAppTitle   =GetResourceValue(isInstall ? "Alert_RecoveryDefaultSMS_Tip" : "Alert_DefaultSMS_Tip");
            ChangeAppTip     = GetResourceValue(isInstall ? "Alert_RecoveryDefaultSMS_SubTip" : "Alert_DefaultSMS_SubTip");
            ChangeAppIMG     = GetImageSourceValue(isInstall ? "IMG_ResetMessageApp" : "IMG_SetMessageApp");
        }
    }
}
