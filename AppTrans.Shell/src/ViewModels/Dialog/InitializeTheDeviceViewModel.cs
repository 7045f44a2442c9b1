/*
 * Shows a waiting dialog while an iOS device is uninitialized, and closes on whichever comes
 * first: the user's button or the device reporting it has passed. On open, a background thread
 * polls the args' IsPassed flag every 300 ms. The volatile _closed flag is shared by that thread
 * and the command, so each path can tell the other that the dialog is done.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Service.MobileDeviceMonitor.Services.Apple.Events;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Common;
using Prism.Services.Dialogs;
using System.Threading;

namespace AppTrans.Shell.ViewModels.Dialog
{
    public class InitializeTheDeviceViewModel : PopupWindowViewModelBase
    {
        private UninitializedDeviceEventArgs _deviceArgs;

        private volatile bool _closed;

        public DelegateCommand<string> CloseCommand { get; }

        public InitializeTheDeviceViewModel()
        {
            CloseCommand = new DelegateCommand<string>(op =>
            {
                _closed = true;

                if (op == "OK")
                {
                    CloseDialog(true);
                    return;
                }

                // Any button other than OK tells the device workflow not to continue, then closes
                // with false.
                _deviceArgs.IsContinue = false;

                CloseDialog(false);
            });
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            // The args must be passed under this key, since the polling loop dereferences them.
            _deviceArgs = parameters.GetValue<UninitializedDeviceEventArgs>(PopupWindowParameter.iOSUninitialized);

            FunctionInvoke.InvokeByThread(() =>
            {
                while (!_deviceArgs.IsPassed && !_closed)
                {
                    Thread.Sleep(300);

                }

                if (!_closed)
                {
                    _closed = true;
                    CloseDialog(true);
                }
            });
        }
    }
}
