/*
 * Backs the connection-lost dialog: OK closes it with true and Cancel with false, and the caller
 * decides what each result means. DialogOpened is not overridden, so no parameters are read here.
 */
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;

namespace PhoneTrans.Module.Base.ViewModel.Window.Android
{
    public class DeviceConnectionLostViewModel : PopupWindowViewModelBase
    {
        public DelegateCommand OkCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public DeviceConnectionLostViewModel()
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
    }
}
