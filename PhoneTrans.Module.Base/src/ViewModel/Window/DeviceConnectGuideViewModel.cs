/*
 * Lets the user choose an iOS or Android connection guide. Each choice closes this dialog with
 * true, logs a page-view analytics event tagged "By:Click", then opens the matching guide dialog.
 * Close returns false. DialogOpened is overridden with an empty body, so base.DialogOpened is
 * never called and the parameters are ignored.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace PhoneTrans.Module.Base.ViewModel.Window
{
    public class DeviceConnectGuideViewModel:PopupWindowViewModelBase
    {
        public DelegateCommand iOSGuideCommand { get; }
        public DelegateCommand AndroidGuideCommand { get; }
        public DelegateCommand CloseCommand { get; }
        public DeviceConnectGuideViewModel():base()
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
            // This dialog closes before the event is logged and the Android guide opens.
            CloseDialog(true);
            //By_click
            TracingUserAction.getInstence().
                CreateActionToAnayticsLibrary(CategoryEnum.PageView, EventAction.pv_ConnectAndroidPhone,
                "By:Click", null, false);
            DialogService.ShowDialog(PopupWindowType.AndroidConnectGuide, null, null);
          
        }

        private void OniOSGuide()
        {
            CloseDialog(true);
            //By_click
            TracingUserAction.getInstence().
                CreateActionToAnayticsLibrary(CategoryEnum.PageView, EventAction.pv_ConnectiOSPhone,
                "By:Click", null, false);
            DialogService.ShowDialog(PopupWindowType.iOSConnectGuide, null, null);
          
        }

        /// <summary>
        /// Leaving this empty skips the base class's open handling.
        /// </summary>
        public override void DialogOpened(IDialogParameters parameters)
        {
        }
    }
}
