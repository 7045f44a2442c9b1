/*
 * Uses the same close-on-state-change pattern for the password prompt. The dialog stays open while
 * the device's ConnectResultType is WaitPassword, then closes itself with true. CommandCancle
 * closes it with true for "OK" and with false for any other parameter, including null.
 */
using calriVio.DeviceInfrastructure.Events;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Threading;

namespace PhoneTrans.Shell.ViewModels.Window
{
     public class InputPasswordViewModel : PopupWindowViewModelBase
    {
        public InputPasswordViewModel()
        {
            CommandCancle = new DelegateCommand<string>(CommandExcute);
        }

        private void CommandExcute(string op)
        {
            // Marks the dialog closed first so the waiting loop does not close it a second time.
            _closed = true;
            if (op == "OK")
            {
                CloseDialog(true);
            }
            else
            {
                CloseDialog(false);
            }
        }

        public DelegateCommand<string> CommandCancle { get; }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            _deviceArgs = parameters.GetValue<DeviceEventArgs>("DeviceEventArgs");
            FunctionInvoke.InvokeByThread(() =>
            {
                // Polls every 300 ms; _closed is volatile so the loop sees the write made by
                // CommandExcute.
                while (_deviceArgs.ConnectResultType == ConnectResultType.WaitPassword && !_closed)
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
