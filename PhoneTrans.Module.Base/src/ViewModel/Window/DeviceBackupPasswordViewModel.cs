/*
 * Shows a password dialog for an iOS device backup, in a mode set by the
 * BackupPasswordOperationEnum passed with the dialog parameters. DialogOpened reads the device
 * identity, the operation and any old and new passwords into fields, then sets the title and
 * chooses between the decryption tip and the confirm field. For ChangeHaveOldPassword it fills the
 * fields and confirms at once, with no user input. OnConfirmCommand turns the mode into an old/new
 * password pair, checks it, and runs ChangeDeviceBackupPassword on a worker thread. Success closes
 * the dialog with the pair; failure shows an error and turns input back on.
 */
using calriVio.Analysis.GoogleTracing;
using calriVio.Service.BackupExecutor.Password;
using calriVio.DeviceConnectionManage;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.Log;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums;
using PhoneTrans.Enums.iOS;
using PhoneTrans.Enums.PopupWindow;
using PhoneTrans.Module.Base.Models;
using Prism.Commands;
using Prism.Regions;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoneTrans.Module.Base.ViewModel.Window
{
    public class DeviceBackupPasswordViewModel: PopupWindowViewModelBase
    {
        /// <summary>
        /// Set only in DialogOpened and read again in OnConfirmCommand to look up the device, so a
        /// confirm only works after the dialog has opened.
        /// </summary>
        private string _deviceNumber;
        /// <summary>
        /// Drives both the layout chosen in DialogOpened and the password pair chosen in
        /// OnConfirmCommand.
        /// </summary>
        private BackupPasswordOperationEnum _iosOperation;
        /// <summary>
        /// Filled from the dialog parameters; only the ChangeHaveOldPassword path reads these two
        /// values.
        /// </summary>
        private string _oldPassword;
        private string _newPassword;
        private string _confirmTitle;
        public string ConfirmTitle
        {
            get { return _confirmTitle; }
            set
            {
                SetProperty(ref _confirmTitle, value);
            }
        }

        private string _password;
        public string Password
        {
            get { return _password; }
            set {
                // Any edit clears the previous error, so a stale message disappears once the user
                // types again.
                ErrorTip = "";
                SetProperty(ref _password, value);
            }
        }
        private string _confirmPassword;
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set { 
                ErrorTip = "";
                SetProperty(ref _confirmPassword, value); 
            }
        }
        private Visibility _confirmPasswordVisibility;
        public Visibility ConfirmPasswordVisibility
        {
            get { return _confirmPasswordVisibility; }
            set
            {
                SetProperty(ref _confirmPasswordVisibility, value);
            }
        }

        private string _errorTip;
        public string ErrorTip
        {
            get { return _errorTip; }
            set { SetProperty(ref _errorTip, value); }
        }

        /// <summary>
        /// Starts enabled; OnConfirmCommand turns it off while the change runs, and every result
        /// path turns it back on.
        /// </summary>
        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetProperty(ref _isEnabled, value); }
        }

        /// <summary>
        /// True for the two modes that show the decryption tip, false for the two that show the
        /// confirm field.
        /// </summary>
        private bool _isDecrypt;
        public bool IsDecrypt
        {
            get { return _isDecrypt; }
            set
            {
                SetProperty(ref _isDecrypt, value);
            }
        }

        /// <summary>
        /// Built in code rather than markup, and only in the ChangeWithPassword and
        /// ChangeNoPassword modes; the other modes leave it null.
        /// </summary>
        private TextBlock _backupDecryptionTip;
        public TextBlock BackupDecryptionTip
        {
            get { return _backupDecryptionTip; }
            set  { SetProperty(ref _backupDecryptionTip, value); }
        }

        public DelegateCommand ConfirmCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public DelegateCommand TryUnlockCommand { get; private set; }


        public DeviceBackupPasswordViewModel():base()
        {
            TryUnlockCommand = new DelegateCommand(OnTryAnyUnlock);
            ConfirmCommand = new DelegateCommand(OnConfirmCommand);
            CancelCommand = new DelegateCommand(OnCancelCommand);
        }

        private void OnTryAnyUnlock()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Anyunlock"));
        }

        public override void DialogClosed()
        {
            base.DialogClosed();
        }

        public override void DialogOpened(Prism.Services.Dialogs.IDialogParameters parameters)
        {
            _deviceNumber = parameters.GetValue<string>(PopupWindowParameter._deviceIdentity);
            _iosOperation = parameters.GetValue<BackupPasswordOperationEnum>(PopupWindowParameter._iOSBackupPasswordOperation);
            _oldPassword = parameters.GetValue<string>(PopupWindowParameter._iOSBackupPasswordOperation_OldPassword);
            _newPassword = parameters.GetValue<string>(PopupWindowParameter._iOSBackupPasswordOperation_NewPassword);
            // The null-conditional gives a null name when no device matches the identity, and that
            // null is what gets formatted into the title.
            var deviceName = DeviceManager.Instance.GetDevice(_deviceNumber)?.DeviceName;

            // Hidden unless a case below shows it; only ChangeHaveOldPassword and
            // ChangeMissCurrentPassword need a second entry.
            ConfirmPasswordVisibility = Visibility.Collapsed;
            switch (_iosOperation)
            {
                case BackupPasswordOperationEnum.ChangeWithPassword:
                    var bsB = GetResourceObject("Brush_Foreground_Disabled") as System.Windows.Media.Brush;
                    BackupDecryptionTip = UITool.CreateClickTextBlock(GetResourceValue("RTP_Backup_Decrypt_Title"), bsB, "XXXX", GetResourceValue("RTP_Backup_Decrypt_try"), this.TryUnlockCommand, "StyleCommonFontButton");
                    BackupDecryptionTip.TextWrapping = TextWrapping.Wrap;
                    BackupDecryptionTip.Margin = new Thickness(0, 0, 0, 6);
                    BackupDecryptionTip.FontSize = 13;
                    
                    ConfirmTitle = GetResourceValue("Social_Device_Encrypted_1").Format(deviceName);
                    IsDecrypt = true;
                    break;
                // Builds the same tip as ChangeWithPassword; the two cases differ only in the
                // title resource key.
                case BackupPasswordOperationEnum.ChangeNoPassword:
                    var bs = GetResourceObject("Brush_Foreground_Disabled") as System.Windows.Media.Brush;
                    BackupDecryptionTip = UITool.CreateClickTextBlock(GetResourceValue("RTP_Backup_Decrypt_Title"),bs, "XXXX", GetResourceValue("RTP_Backup_Decrypt_try"), this.TryUnlockCommand, "StyleCommonFontButton");
                    BackupDecryptionTip.TextWrapping = TextWrapping.Wrap;
                    BackupDecryptionTip.Margin = new Thickness(0, 0, 0, 6);
                    BackupDecryptionTip.FontSize = 13;

                   ConfirmTitle = GetResourceValue("Social_Device_Encrypted").Format(deviceName);
                    IsDecrypt = true;
                    break;
                // Both modes share this layout, but only ChangeMissCurrentPassword compares the
                // two entries in OnConfirmCommand.
                case BackupPasswordOperationEnum.ChangeHaveOldPassword:
                case BackupPasswordOperationEnum.ChangeMissCurrentPassword:
                    ConfirmPasswordVisibility = Visibility.Visible;
                    IsDecrypt = false;
                    ConfirmTitle = GetResourceValue("PT_Encrypted_Alert_Title").Format(deviceName);
                    break;
                default:
                    break;
            }

            base.DialogOpened(parameters);

            // Auto-confirm for this mode: it prefers _oldPassword and falls back to _newPassword
            // when that is empty. OnConfirmCommand takes _oldPassword and _newPassword directly in
            // this mode, so the filled fields only affect what is displayed.
            if(_iosOperation == BackupPasswordOperationEnum.ChangeHaveOldPassword)
            {
                if(!string.IsNullOrEmpty(_oldPassword))
                {
                    Password = ConfirmPassword = _oldPassword;
                }else
                {
                    Password = ConfirmPassword = _newPassword;
                }
                OnConfirmCommand();
            }
        }

        private void OnCancelCommand()
        {
            CloseDialog(false);
        }

        private void OnConfirmCommand()
        {
            var device = DeviceManager.Instance.GetDevice(_deviceNumber);
            if (device == null)
            {
                CloseDialog(false);
                return;
            }
            var pod = device.IPod;

            var op = "";
            var np = "";
            // Example pairs: ChangeNoPassword sends (Password, ""), ChangeWithPassword sends
            // (Password, Password), ChangeMissCurrentPassword sends (Password, ConfirmPassword).
            // Any other value leaves both empty, so the check below rejects it.
            switch (_iosOperation)
            {
                case BackupPasswordOperationEnum.ChangeNoPassword:
                    op = Password;
                    np = "";
                    break;
                case BackupPasswordOperationEnum.ChangeHaveOldPassword:
                    op = _oldPassword;
                    np = _newPassword;
                    break;
                case BackupPasswordOperationEnum.ChangeMissCurrentPassword:
                    op = Password;
                    np = ConfirmPassword;
                    break;
                case BackupPasswordOperationEnum.ChangeWithPassword:
                    op = Password;
                    np = Password;
                    break;
            }

            // The pair is rejected only when both sides are empty; old "abc" with an empty new
            // password still goes on.
            if (op.IsNullOrEmpty() && np.IsNullOrEmpty())
            {
                ErrorTip = GetResourceValue("PT_Encrypted_Alert_EnterError2");
                return;
            }

            // Only this mode compares the entries: "1234" against "1243" shows the error and the
            // dialog stays open.
            if (_iosOperation == BackupPasswordOperationEnum.ChangeMissCurrentPassword && op != np)
            {
                ErrorTip = GetResourceValue("PT_Encrypted_Alert_EnterError1");
                return;
            }
            // Turned off before the worker starts, so a second confirm can't start while the first
            // one runs.
            IsEnabled = false;
            var changePassword = new Action(() => {    
                var cdbp = new ChangeDeviceBackupPassword(pod.iPhoneObject);
                // On iOS 13 or later with password protection, a notice stays visible while the
                // change runs; otherwise any earlier tip is cleared.
                if (pod.iPhoneObject.Device_VERSION.Major >= 13 && pod.iPhoneObject.IsPasswordProtection)
                {
                    ErrorTip = GetResourceValue("Social_Remove_iTunesPWD");
                }else
                {
                    ErrorTip = "";
                }
                // The handler is attached before ChangeBackupPassword is called, so a result
                // raised during that call still reaches it.
                cdbp.PasswordEvent += 
                (object sender, ChangeDeviceBackupPasswordEventArgs args) => {
                    if (args.Result)
                    {
                        // The close is sent to the main thread because the event may arrive on the
                        // worker; the result model carries the pair that was sent.
                        FunctionInvoke.InvokeByMainThread(() =>
                        {
                            CloseDialog(true, new ChangeDeviceBackupResultModel(op, np));
                        });
                    }
                    else
                    {
                        ErrorTip = GetResourceValue("PT_Encrypted_Alert_EnterError1");
                    }
                    IsEnabled = true;
                };
                cdbp.ChangeBackupPassword(op, np);
            });
            // Work runs on a thread named "VerifyDeviceBackupPassword"; the error callback shows
            // the same message as a rejected password and turns input back on.
            FunctionInvoke.InvokeByThread(changePassword,"VerifyDeviceBackupPassword", error =>
            {
                ErrorTip = GetResourceValue("PT_Encrypted_Alert_EnterError1");
                IsEnabled = true;
            });
        }
    }
}
