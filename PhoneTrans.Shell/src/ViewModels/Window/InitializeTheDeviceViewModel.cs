/*
 * Backs a popup shown while a device connects. A polling loop watches the ConnectResultType of the
 * DeviceEventArgs passed in and closes the dialog with true once it leaves Connecting, unless the
 * user has already closed it through CloseCommand.
 */
using calriVio.DeviceInfrastructure.Events;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Threading;

namespace PhoneTrans.Shell.ViewModels.Window
{
    public class InitializeTheDeviceViewModel : PopupWindowViewModelBase
    {
        public InitializeTheDeviceViewModel()
        {
            CloseCommand = new DelegateCommand<string>((op) =>
                {
                    // Set before closing so the polling loop in DialogOpened sees it and skips its
                    // own CloseDialog call.
                    _closed = true;
                    if (op == "OK")
                    {
                        CloseDialog(true);
                    }
                    else
                    {
                        CloseDialog(false);
                    }
                });
        }
        public DelegateCommand<string> CloseCommand { get; }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            _deviceArgs = parameters.GetValue<DeviceEventArgs>("DeviceEventArgs");

            FunctionInvoke.InvokeByThread(() =>
            {
                // Checks every 300 ms and ends only when the state of that same DeviceEventArgs
                // instance is changed elsewhere, or when the dialog is closed.
                while (_deviceArgs.ConnectResultType == ConnectResultType.Connecting && !_closed)
                {
                    Thread.Sleep(300);
                }

                if (!_closed)
                    CloseDialog(true);
            });
        }

        DeviceEventArgs _deviceArgs;
        volatile bool _closed;
    }
}
