/*
 * Asks for the password of an encrypted backup and checks it with a callback supplied by whoever
 * opened the dialog. DialogOpened stores that Func<string, bool> and a module name. OnConfirm runs
 * the callback with ConfirmPassword on a worker thread. It closes the dialog with the password
 * when the callback returns true, and otherwise sets IsError. While a check runs, IsConfirm is
 * true and the button caption is empty, then the caption is restored from resources. The tip text
 * carries a clickable link bound to TryUnlockCommand, which records a usage event and opens a web
 * page whose address comes from resources.
 */
using GoogleTracing = calriVio.Analysis.GoogleTracing;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using PhoneTrans.Enums.PopupWindow;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace PhoneTrans.Module.Base.ViewModel.Window
{
    public class BackupDecryptionViewModel : PopupWindowViewModelBase
    {
        private TextBlock _backupDecryptionTip;
        private string _confirmPassword;
        private string __Confirm_btn;
        private Func<string, bool> _func;
        private bool _isError;
        private bool _isConfirm;
        /// <summary>
        /// The two module names compared in the click handlers choose which usage event is
        /// recorded; any other value records none.
        /// </summary>
        private string SelectModule;

        public BackupDecryptionViewModel()
        {
            Confirm_btn = GetResourceValue("RTP_Backup_Decrypt_Btn");
            Brush foreground = GetResourceObject("Brush_Foreground_Explian") as Brush;
            TryUnlockCommand = new DelegateCommand(OnTryAnyUnlock);
            ConfirmCommand = new DelegateCommand(OnConfirm);
            CancelCommand = new DelegateCommand(OnCancel);
            //Tips 中添加帮助点击链接
            BackupDecryptionTip = UITool.CreateClickTextBlock(GetResourceValue("RTP_Backup_Decrypt_Title"), foreground, "XXXX", GetResourceValue("RTP_Backup_Decrypt_try"), TryUnlockCommand, "StyleCommonFontButton");
            // Wrapping at a fixed width of 400 keeps long localized tips on several lines instead
            // of one.
            BackupDecryptionTip.TextWrapping = System.Windows.TextWrapping.Wrap;
            BackupDecryptionTip.Width = 400.0;
            BackupDecryptionTip.FontSize = 13.0;
        }

        private void OnCancel()
        {
            CloseDialog(false);
        }

        public TextBlock BackupDecryptionTip
        {
            get { return _backupDecryptionTip; }
            set { SetProperty(ref _backupDecryptionTip, value); }
        }

        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set { SetProperty(ref _confirmPassword, value); }
        }

        public string Confirm_btn
        {
            get { return __Confirm_btn; }
            set { SetProperty(ref __Confirm_btn, value); }
        }

        public bool IsError
        {
            get { return _isError; }
            set { SetProperty(ref _isError, value); }
        }

        public bool IsConfirm
        {
            get { return _isConfirm; }
            set { SetProperty(ref _isConfirm, value); }
        }

        public DelegateCommand TryUnlockCommand { get; }
        public DelegateCommand ConfirmCommand { get; }
        public DelegateCommand CancelCommand { get; }

        private void OnTryAnyUnlock()
        {
            // Which event is tracked depends on the module that opened the dialog; the web page
            // opens in every case.
            if (this.SelectModule == "Backup")
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.RestoreToDevice_Main, GoogleTracing.EventAction.RestoreToDevice_Main_BackupDataBox_TryAnyunlock, "By:Click");
            }
            else if (this.SelectModule == "iTunes_Backup")
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.BackupManager_Main, GoogleTracing.EventAction.BackupManager_Main_BackupDataBox_TryAnyunlock, "By:Click");
            }
            WebTool.OpenWebPage(GetResourceValue("URL_Anyunlock"));
        }

        private void OnConfirm()
        {
            if (this.SelectModule == "Backup")
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.RestoreToDevice_Main, GoogleTracing.EventAction.RestoreToDevice_Main_BackupDataBox_Continue, "By:Click");
            }
            else if (this.SelectModule == "iTunes_Backup")
            {
                GoogleTracing.TracingUserAction.getInstence().CreateActionToAnayticsLibrary(GoogleTracing.CategoryEnum.BackupManager_Main, GoogleTracing.EventAction.BackupManager_Main_BackupDataBox_Continue, "By:Click");
            }
            FunctionInvoke.InvokeByThread(() =>
            {
                // IsConfirm and the emptied caption mark the check as running until the callback
                // returns.
                IsConfirm = true;
                Confirm_btn = "";
                // The callback's answer alone decides the outcome. If it throws, the error handler
                // clears IsConfirm and sets IsError.
                bool result = _func.Invoke(ConfirmPassword);
                IsError = !result;
                Confirm_btn = GetResourceValue("RTP_Backup_Decrypt_Btn");
                if (result)
                {
                    // On success the password itself becomes the dialog result; on failure the
                    // dialog stays open for another try.
                    CloseDialog(result, ConfirmPassword);
                }
                IsConfirm = false;
            }, (string error) =>
            {
                Confirm_btn = GetResourceValue("RTP_Backup_Decrypt_Btn");
                IsConfirm = false;
                IsError = true;
            });
        }

        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            // Both values are read again on every open, replacing any left from an earlier one.
            _func = parameters.GetValue<Func<string, bool>>(PopupWindowParameter._backupUnlockCallBack);
            SelectModule = parameters.GetValue<string>(PopupWindowParameter.Catelog);
        }
    }
}
