/*
 * Asks for the password of an encrypted device and closes once a DeviceInfoModel accepts it.
 * DialogOpened builds that model from the Descrption string, formats the title with the device
 * name from the Title key, and creates an unlock tip with a link. Vertify writes the password into
 * the model, subscribes to its vertifyComplelte and InputPassEvent events, and calls
 * VetifyPassword. Success closes the dialog with true; failure shows an error. Editing the
 * password hides any error through the SetProperty callback.
 */
using AppTrans.Interactive.Enums.PopupWindow;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.WPF.UI;
using calriVio.Utilities.WPF.ViewModelVBase;
using Prism.Commands;
using Prism.Services.Dialogs;
using AppTrans.Module.Base.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace AppTrans.Module.Base.ViewModel.Window
{
    public class EncrytedViewModel : PopupWindowViewModelBase
    {
        string VertifyInfos;
        public DeviceInfoModel DeviceInfo { get; set; }
        /// <summary>
        /// ErrorTip
        /// </summary>
        private string _ErrorTip;
        public string ErrorTip
        {
            get { return _ErrorTip; }
            set { SetProperty(ref _ErrorTip, value); }
        }
        /// <summary>
        /// ConfirmPassword
        /// </summary>
        private string _confirmPassword;
        public string ConfirmPassword
        {
            get
            {
                return _confirmPassword;
            }
            set
            {
                // The callback runs only when the value actually changes, so typing hides an error
                // that is showing.
                SetProperty(ref this._confirmPassword, value, ErrorTipChange);
            }
        }
        private void ErrorTipChange()
        {
            ErrortipVisibility = false;
        }
        private string _encrytTitle;
        public string EncrytTitle
        {
            get { return _encrytTitle; }
            set { SetProperty(ref _encrytTitle, value); }
        }
        private bool _IsOKenable;

        public bool IsOKenable
        {
            get { return _IsOKenable; }
            set { SetProperty(ref _IsOKenable, value); }
        }

        private bool _ErrortipVisibility;

        public bool ErrortipVisibility
        {
            get { return _ErrortipVisibility; }
            set { SetProperty(ref _ErrortipVisibility, value); }
        }

        private TextBlock _UnlockTip;

        public TextBlock UnlockTip
        {
            get { return _UnlockTip; }
            // Any text block assigned here is first set to centre alignment.
            set { if (value != null) value.TextAlignment = TextAlignment.Center;
                SetProperty(ref _UnlockTip, value); }
        }




        public DelegateCommand VertifyCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand OKCommand { get; private set; }

        public DelegateCommand<RoutedEventArgs> LoadedCommand { get; private set; }
        
        



        public EncrytedViewModel()
        {
            CancelCommand = new DelegateCommand(OnClose);
            OKCommand = new DelegateCommand(OnOK);
            VertifyCommand = new DelegateCommand(Vertify);
            LoadedCommand = new DelegateCommand<RoutedEventArgs>(OnLoaded);
        }

        private void OnLoaded(RoutedEventArgs obj)
        {

        }

        private void Vertify()
        {
            ErrortipVisibility = false;
            // An empty password shows the error resource and never reaches the model.
            if (string.IsNullOrEmpty(ConfirmPassword))
            {
                IsOKenable = false;
                ErrortipVisibility = true;
                ErrorTip = GetResourceValue("Social_Remove_iTunesPWD_error");
            }
            else
            {
                this.DeviceInfo.Password = ConfirmPassword;
                this.DeviceInfo.vertifyComplelte += Obj_vertifyComplelte;
                // Removing the handler before adding it keeps a single InputPassEvent handler
                // however often Vertify is pressed.
                this.DeviceInfo.InputPassEvent -= inputPassword;
                this.DeviceInfo.InputPassEvent += inputPassword;
                this.DeviceInfo.VetifyPassword();
            }
        }

        /// <summary>
        /// Messages raised through InputPassEvent are shown as the error text as they arrive.
        /// </summary>
        private void inputPassword(string obj)
        {
            ErrortipVisibility = true;
            ErrorTip = obj;
        }

        /// <summary>
        /// On any completion the error is hidden, OK is disabled and this handler detaches itself;
        /// a failure then shows the generic password error resource, not errorText.
        /// </summary>
        private void Obj_vertifyComplelte(bool verified, string errorText, DeviceInfoModel deviceInfo)
        {
            ErrortipVisibility = false;
            IsOKenable = false;
            deviceInfo.vertifyComplelte -= Obj_vertifyComplelte;
            if (verified)
            {
                this.CloseDialog(true);
                return;
            }
            this.ErrorTip = GetResourceValue("Social_Remove_iTunesPWD_error");
            this.ErrortipVisibility = true;
        }

        private void OnClose()
        {
            CloseWindow(false);
        }

        private void OnOK()
        {
            CloseWindow(true);
        }

        /// <summary>
        /// Both OK and Cancel close with an empty string list as the result; only isOk differs.
        /// </summary>
        private void CloseWindow(bool isOk)
        {
            DialogParameters p = new DialogParameters();
           var ResultDetail = new List<string>();
            p.Add(PopupWindowParameter._popupWindowResult, ResultDetail);

            this.CloseDialog(isOk, ResultDetail);
        }


        public override void DialogOpened(IDialogParameters parameters)
        {
            VertifyInfos = parameters.GetValue<string>(ConfirmationWindowTextType.Descrption);
            var DeviceName = parameters.GetValue<string>(ConfirmationWindowTextType.Title);
            EncrytTitle = GetResourceValue("Social_Device_Encrypted").Format(DeviceName);
            Brush foreInfo = GetResourceObject("Brush_Foreground_Explian") as Brush;

            DeviceInfo = new DeviceInfoModel(VertifyInfos);
            // "XXXX" is appended to the title text and also passed as the marker, so the marker
            // sits at the end of the tip.
            UnlockTip = UITool.CreateClickTextBlock(GetResourceValue("RTP_Backup_Decrypt_Title")+ "XXXX", foreInfo, "XXXX", GetResourceValue("RTP_Backup_Decrypt_try"),
                new DelegateCommand((() =>
                {
                    calriVio.Utilities.TWeb.WebTool.OpenWebPage(GetResourceValue("URL_Anyunlock"));
                })), "StyleCommonFontButton");
            // Set after the UnlockTip setter forced centre alignment, so left alignment is what
            // remains.
            UnlockTip.TextAlignment = TextAlignment.Left;


        }

       
        
    }
}
