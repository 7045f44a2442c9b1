/*
 * Presents a chooser dialog that routes the user to a platform-specific connection guide. The iOS
 * and Android commands each close this dialog with a true result and then open the matching guide
 * dialog through the dialog service, with no parameters or callback. The Close command ends it
 * with false. Opening the dialog logs a view event to the analytics tracker.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Common;
using Prism.Services.Dialogs;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class DeviceConnectGuideViewModel : PopupWindowViewModelBase
    {
        public DelegateCommand iOSGuideCommand { get; }
        public DelegateCommand AndroidGuideCommand { get; }

        public DelegateCommand CloseCommand { get; }

        public DeviceConnectGuideViewModel()
        {
            iOSGuideCommand = new DelegateCommand(OniOSGuide);
            AndroidGuideCommand = new DelegateCommand(OnAndroidGuide);
            CloseCommand = new DelegateCommand(OnClose);
        }

        private void OnClose()
        {
            CloseDialog(false);
        }

        private void OnAndroidGuide()
        {
            // The true result is reported before the guide dialog is shown.
            CloseDialog(true);

            DialogService.ShowDialog(PopupWindowType.AndroidConnectGuide, null, null);
        }

        private void OniOSGuide()
        {
            CloseDialog(true);

            DialogService.ShowDialog(PopupWindowType.iOSConnectGuide, null, null);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            // The label is the literal prefix plus the shared screen name, so a screen name of
            // Home gives "Page: Home".
            TracingUserAction.getInstence().CreateActionToAnayticsLibrary(CategoryEnum.Dialogs, EventAction.view, "Page: " + CommonInfo.GetInstance().ScreenName, null, false);
        }
    }
}
