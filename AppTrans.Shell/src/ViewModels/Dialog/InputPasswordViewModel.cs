/*
 * Shows a password-prompt dialog for an iOS device and waits until the user cancels or the device
 * reports it has passed. DialogOpened reads the event args from the parameters and starts a
 * background thread that polls IsPassed every 300 ms, closing with true once it is set. On OK the
 * command closes with true. Any other argument marks the args as not continuing, sets _cancelled
 * so the poll exits without closing, and closes with false.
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
    public class InputPasswordViewModel : PopupWindowViewModelBase
    {
        private NeedPasswordEventArgs _deviceArgs;

        private volatile bool _cancelled;

        public DelegateCommand<string> CommandCancle { get; }

        public InputPasswordViewModel()
        {
            CommandCancle = new DelegateCommand<string>(CommandExcute);
        }

        private void CommandExcute(string op)
        {
            if (op == "OK")
            {
                CloseDialog(true);
                return;
            }
            _deviceArgs.IsContinue = false;
            _cancelled = true;

            CloseDialog(false);
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            _deviceArgs = parameters.GetValue<NeedPasswordEventArgs>(PopupWindowParameter.iOSPasswordArg);

            FunctionInvoke.InvokeByThread(() =>
            {
                while (!_deviceArgs.IsPassed && !_cancelled)
                {
                    Thread.Sleep(300);

                }

                if (!_cancelled)
                    CloseDialog(true);
            });
        }
    }
}
