/*
 * Asks for the password of an encrypted iOS backup and checks it before closing. DialogOpened
 * reads the backup path and an optional Func<string, bool> callback. OnConfirm runs the check
 * through FunctionInvoke.InvokeByThread, using the callback when one was supplied and a
 * DecriptionAbove4 verifier on the backup path otherwise. A correct password closes the dialog
 * with true and the password as the parameter. A wrong password, or an exception from either
 * check, sets IsError. The constructor builds the tip text block, whose link opens a resource URL.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Service.iTunesBackup.BackupDecryption;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.TWeb;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AppTrans.Module.Base.ViewModel.Window
{
    public class BackupDecryptionViewModel : PopupWindowViewModelBase
    {
        public BackupDecryptionViewModel()
        {
            Brush foreInfo = GetResourceObject("Brush_Foreground_Explian") as Brush;
            this.TryUnlockCommand = new DelegateCommand(OnTryAnyUnlock);
            this.ConfirmCommand = new DelegateCommand(OnConfirm);
            this.CancelCommand = new DelegateCommand(OnCancel);
            // The tip is built from the title resource, the explanation brush, the "XXXX" marker,
            // the link text resource and TryUnlockCommand; wrapping, a width of 400 and font size
            // 13 are then set on the returned block.
            this.BackupDecryptionTip = UITool.CreateClickTextBlock(GetResourceValue("RTP_Backup_Decrypt_Title"), foreInfo, "XXXX", GetResourceValue("RTP_Backup_Decrypt_try"),
                TryUnlockCommand, "StyleCommonFontButton");
            BackupDecryptionTip.TextWrapping = TextWrapping.Wrap;
            BackupDecryptionTip.Width = 400;
            BackupDecryptionTip.FontSize = 13;
        }

        private void OnCancel()
        {
            this.CloseDialog(false);
        }

        private void OnTryAnyUnlock()
        {
            WebTool.OpenWebPage(GetResourceValue("URL_Anyunlock"));
        }
        private void OnConfirm()
        {
            FunctionInvoke.InvokeByThread(() =>
            {
                // IsConfirm stays true for the whole check and is cleared on both the success path
                // and the error path.
                IsConfirm = true;
                Confirm_btn = "";
                bool isUnlock = false;

                // A supplied callback takes precedence, so the caller decides what the password is
                // checked against; without one, the backup at backupPath is tested.
                if (callack != null)
                {
                    isUnlock = callack(this.ConfirmPassword);
                }
                else
                {
                    //解锁IOS设备备份
                    isUnlock = new DecriptionAbove4(backupPath).VerifyPassword(this.ConfirmPassword);
                }

                // IsError mirrors the result, so a wrong password shows the error and a correct
                // one clears it just before the dialog closes.
                IsError = !isUnlock;
                if (isUnlock)
                {
                    this.CloseDialog(result: isUnlock, parameter: this.ConfirmPassword);

                }
                IsConfirm = false;
            }, error: (error) =>
            {
                IsConfirm = false;
                IsError = true;
            });

        }
        public override void DialogOpened(IDialogParameters parameters)
        {
            base.DialogOpened(parameters);
            // The callback is optional and only read when its key is present; the backup path is
            // read every time.
            if (parameters.ContainsKey(PopupWindowParameter.inputPasswordCallack))
            {
                callack = parameters.GetValue<Func<string, bool>>(PopupWindowParameter.inputPasswordCallack);
            }
            backupPath = parameters.GetValue<string>(PopupWindowParameter._backupUnlock);
        }
        #region Property
        private string backupPath;
        /// <summary>
        /// When set, it replaces the built-in backup password check in OnConfirm.
        /// </summary>
        private Func<string, bool> callack;

        /// <summary>
        /// iTunes备份Tip
        /// </summary>
        private TextBlock _backupDecryptionTip;
        public TextBlock BackupDecryptionTip
        {
            get { return _backupDecryptionTip; }
            set { SetProperty(ref this._backupDecryptionTip, value); }
        }
        /// <summary>
        /// 备份确认密码
        /// </summary>
        private string _confirmPassword;
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set { SetProperty(ref this._confirmPassword, value); }
        }
        private string __Confirm_btn;
        public string Confirm_btn
        {
            get { return __Confirm_btn; }
            set { SetProperty(ref this.__Confirm_btn, value); }
        }
        /// <summary>
        /// 备份解锁提示错误
        /// </summary>
        private bool _isError;
        public bool IsError
        {
            get { return _isError; }
            set { SetProperty(ref this._isError, value); }
        }
        private bool _isConfirm;

        public bool IsConfirm
        {
            get { return _isConfirm; }
            set { SetProperty(ref this._isConfirm, value); }
        }
        #endregion
        #region Command
        public DelegateCommand TryUnlockCommand { get; private set; }
        public DelegateCommand ConfirmCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        #endregion
    }
}
