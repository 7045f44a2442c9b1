/*
 * Handles the companion app closing on a device. DialogOpened stores the device identity without
 * calling base.DialogOpened. Disconnect uses that identity to disconnect the device and then
 * closes with false; OK closes with true.
 */
using calriVio.DeviceConnectionManage;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using PhoneTrans.Enums.PopupWindow;

namespace PhoneTrans.Module.Base.ViewModel.Window.Android
{
    public class AppClosedViewModel : PopupWindowViewModelBase
    {

        public DelegateCommand OkCommand { get; }
        public DelegateCommand DisConnectCommand { get; }

        private string deviceId;
        public AppClosedViewModel()
        {
            OkCommand = new DelegateCommand(OnOkCommand);
            DisConnectCommand = new DelegateCommand(OnDisConnectCommand);
        }

        private void OnDisConnectCommand()
        {
            // The disconnect runs before the dialog closes and uses the identity stored by
            // DialogOpened, so it depends on the dialog having opened.
            DeviceManager.Instance.DisConnectDevice(DeviceId);
            CloseDialog(false);
        }

        private void OnOkCommand()
        {
            CloseDialog(true);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            this.DeviceId = parameters.GetValue<string>(PopupWindowParameter._deviceIdentity);
        }

        public string DeviceId { get => deviceId; set => deviceId = value; }
    }
}
