/*
 * Runs the Android permission check for one device while this dialog is open, then closes the
 * dialog with the outcome. DialogOpened reads the device identity, whether to also check the
 * messaging app, and the needed MessagePermissionType, then starts CheckPermission on a worker
 * thread. DeviceManager.CheckDevicePermission reports problems through PermissionCallBack, which
 * opens a follow-up dialog for each status code. If that pass ends normally and the message check
 * was requested, CheckIsNeedReplaceMessageApp drives CheckPermissionsTool and answers its events
 * through Instance_CheckMessagePermissionEvent. Those two methods share _currentPermissionType and
 * _isOperationCanceled, which decide the final result.
 */
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Util;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System.Windows;

namespace PhoneTrans.Module.Base.ViewModel.Window
{
    public class CheckPermissionsViewModel:PopupWindowViewModelBase
    {
        private string _deviceNumber;
        private System.Windows.Window _window;

        public DelegateCommand<RoutedEventArgs> ControlLoadedCommand { get; }

        /// <summary>
        /// 处理默认应用过程中，该标志已经为真，不应再播放消息App更改提示
        /// </summary>
        private bool _isCheckMessagePermission;
        private MessagePermissionType _needPermissionType;
        private MessagePermissionType _currentPermissionType;
        private bool _isOperationCanceled;

        public CheckPermissionsViewModel()
        {
            ControlLoadedCommand = new DelegateCommand<RoutedEventArgs>(OnControlLoadedCommand);
        }

        private void OnControlLoadedCommand(RoutedEventArgs obj)
        {
            FrameworkElement element = obj.Source as FrameworkElement;
            if (element != null)
            {
                _window = System.Windows.Window.GetWindow(element);
            }
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);

            // The device identity is read first because the IP lookup below and PermissionCallBack
            // both rely on it.
            _deviceNumber = parameters.GetValue<string>(PopupWindowParameter._deviceIdentity);
            _isCheckMessagePermission = parameters.GetValue<bool>(PopupWindowParameter.AndroidCheckPermission_IsCheckMessageApp);
            _needPermissionType = parameters.GetValue<MessagePermissionType>(PopupWindowParameter.AndroidCheckPermission_NeedPermissionType);

            string ip = DeviceManager.Instance.GetAndroidIpAdress(_deviceNumber);
            CheckPermission(ip);
        }

        private void CheckPermission(string ip)
        {
            // 启动线程调用校验权限方法
            FunctionInvoke.InvokeByThread(() =>
            {
                // The result is true only for a normal finish; otherwise the message-app check is
                // skipped and the dialog closes with false.
                bool isNormalClose = DeviceManager.Instance.CheckDevicePermission(ip, PermissionCallBack);
                // 权限部分校验完成后校验是否需要更改消息应用
                if (isNormalClose && _isCheckMessagePermission)
                {
                    isNormalClose = CheckIsNeedReplaceMessageApp();
                }
                CloseDialog(isNormalClose);
            }, "CheckAndroidPermission", (error) =>
            {
                // Any exception inside the check ends up here and closes the dialog with false.
                CloseDialog(false);
            });
        }

        /// <summary>
        /// Maps each arg1 status to a follow-up dialog and returns that dialog's result to
        /// DeviceManager. A code that is not listed returns false without opening a dialog.
        /// </summary>
        private bool PermissionCallBack(int arg1, string arg2)
        {
            bool result = false;
            switch (arg1)
            {
                case -10:
                {
                    // The version is null when the device or its AndroidDevice cannot be found;
                    // the parameter is added anyway.
                    string version = DeviceManager.Instance.GetDevice(_deviceNumber)?.AndroidDevice?.AndroidVersion;
                    AddDialogWindowParameter(PopupWindowParameter._androidVersion, version);
                    string ip = DeviceManager.Instance.GetAndroidIpAdress(_deviceNumber);
                    AddDialogWindowParameter(PopupWindowParameter._androidIp, ip);

                    result = OpenDialogWindow(PopupWindowType.AndroidPermissionRequest);
                    break;
                }
                case -3:
                case -1:
                case -2:
                {
                    result = OpenDialogWindow(PopupWindowType.AndroidConnectionLost);
                    break;
                }
                case 0:
                {
                    // Uses a fresh DialogParameters that carries only the device identity, instead
                    // of AddDialogWindowParameter.
                    DialogParameters parameters = new DialogParameters();
                    parameters.Add(PopupWindowParameter._deviceIdentity, _deviceNumber);
                    result = OpenDialogWindow(PopupWindowType.AndroidAppClosed, parameters);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 校验是否需要更改消息应用
        /// </summary>
        /// <returns></returns>
        private bool CheckIsNeedReplaceMessageApp()
        {
            // Removing the handler before adding it stops a repeated call from stacking a second
            // subscription. It is removed again once the check call returns.
            CheckPermissionsTool.Instance.CheckMessagePermissionEvent -= Instance_CheckMessagePermissionEvent;
            CheckPermissionsTool.Instance.CheckMessagePermissionEvent += Instance_CheckMessagePermissionEvent;

            // The second argument is true exactly when NotSystemApp is the needed type.
            CheckPermissionsTool.Instance.CheckMessageDefaultApp(_deviceNumber, _needPermissionType == MessagePermissionType.NotSystemApp);
            CheckPermissionsTool.Instance.CheckMessagePermissionEvent -= Instance_CheckMessagePermissionEvent;

            // Example: SystemApp is needed, and the events report NotSystemApp, then SystemApp. If
            // the user accepts the change dialog on NotSystemApp, the SystemApp report is recorded
            // and the result is true. If the user declines it, _isOperationCanceled becomes true
            // and the result is false.
            return _currentPermissionType == _needPermissionType && !_isOperationCanceled;
        }

        /// <returns>处理中断或者关闭成功返回true</returns>
        private bool Instance_CheckMessagePermissionEvent(MessagePermissionType arg)
        {
            bool result = false;
            // When the reported type already equals the needed one and nothing was cancelled, the
            // type is recorded and false is returned without a dialog.
            if (!_isOperationCanceled && _needPermissionType == arg)
            {
                _currentPermissionType = arg;
                return false;
            }

            switch (arg)
            {
                case MessagePermissionType.SystemApp:
                {
                    _currentPermissionType = arg;
                    // With NotSystemApp needed, a SystemApp report opens the change dialog flagged
                    // IsReplaceSystemApp true.
                    if (!_isOperationCanceled && _needPermissionType == MessagePermissionType.NotSystemApp)
                    {
                        AddDialogWindowParameter(PopupWindowParameter.AndroidChangeMessageApp_IsReplaceSystemApp, true);
                        result = OpenDialogWindow(PopupWindowType.AndroidChangeMessageApp);
                    }
                    // Declining the dialog, or arriving here already cancelled, leaves
                    // _isOperationCanceled true, which makes CheckIsNeedReplaceMessageApp return
                    // false.
                    if (!result)
                        _isOperationCanceled = true;
                    break;
                }
                case MessagePermissionType.NotSystemApp:
                {
                    _currentPermissionType = arg;
                    // After a cancel, NotSystemApp reopens the dialog only when it is the needed
                    // type; without a cancel, the dialog always opens.
                    if (_isOperationCanceled)
                    {
                        if (_needPermissionType == MessagePermissionType.NotSystemApp)
                        {
                            AddDialogWindowParameter(PopupWindowParameter.AndroidChangeMessageApp_IsReplaceSystemApp, false);
                            result = OpenDialogWindow(PopupWindowType.AndroidChangeMessageApp);
                        }
                    }
                    else
                    {
                        AddDialogWindowParameter(PopupWindowParameter.AndroidChangeMessageApp_IsReplaceSystemApp, false);
                        result = OpenDialogWindow(PopupWindowType.AndroidChangeMessageApp);
                    }

                    if (!result)
                        _isOperationCanceled = true;
                    break;
                }
            }
            return result;
        }
    }
}
