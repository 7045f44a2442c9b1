/*
 * Backs a password check for one device's backup: it shows the device name, takes a typed password
 * and verifies it on a worker thread through ChangeDeviceBackupPassword. The constructor treats
 * the AppleID argument as the device id and refreshes an AppleDeviceInfo with it to get
 * DeviceName. VetifyPassword gets the IPhone on the calling thread and runs the check on a worker
 * thread. It reports back on the main thread through vertifyComplelte, passing the result, the
 * error text and this model. InputPassEvent fires first when the device is at version 13.0 or
 * later with IsPasswordProtection set.
 */
using System;
using System.Windows;
using System.Windows.Media;
using calriVio.Service.BackupExecutor.Password;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.WPF;
using ResourcesContorler = calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Mvvm;
using CommonServiceLocator;
using AppTrans.Module.Base.DeviceInfo;
using calriVio.Core.iTunesSupport;
using calriVio.Core.iPhoneConnector;

namespace AppTrans.Module.Base.Model
{
    public class DeviceInfoModel : BindableBase
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no subscriber.
        /// </summary>
        public event Action<bool, string, DeviceInfoModel> vertifyComplelte = (d,e,i) => { };
        public event Action<string>InputPassEvent = d => { };
        #region Constructor

        private Visibility _loadDataVisibilitys = Visibility.Collapsed;
        private Visibility _ErrorVisibility = Visibility.Collapsed;
        private bool _isVertify;
        private string _deviceName;
        private readonly IAppleDeviceMonitor _AppleDevice;

        public DeviceInfoModel(string AppleID)
        {
            this.AppleID = AppleID;
            _AppleDevice = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            VerifyButtonText = ResourcesContorler.ResourceManager.GetResourceValue("T_Authorization");
            AppleDeviceInfo appleDeviceInfo = new AppleDeviceInfo();
            // Runs synchronously in the constructor. If Refresh returns false, DeviceName is taken
            // from the unfilled instance and stays null.
            appleDeviceInfo.Refresh(AppleID);
            DeviceName = appleDeviceInfo.DeviceName;
        }
        #endregion

        #region Properties

        public bool IsVertify
        {
            get => _isVertify;
            set => SetProperty(ref _isVertify, value);
        }

        public string DeviceName
        {
            get => _deviceName;
            set => SetProperty(ref _deviceName, value);
        }

        private string appleID;

        public string AppleID
        {
            get => appleID;
            set => SetProperty(ref appleID, value);
        }

        private string password;

        public string Password
        {
            get => password;
            set
            {
                // Cleared on every assignment, so typing removes the previous message.
                ErrorText = "";
                SetProperty(ref password, value);
            }
        }

        private string errorText;

        public string ErrorText
        {
            get => errorText;
            set => SetProperty(ref errorText, value);
        }

        private string verifyButtonText;

        public string VerifyButtonText
        {
            get => verifyButtonText;
            set => SetProperty(ref verifyButtonText, value);
        }

        private Brush verifyButtonBackground;

        public Brush VerifyButtonBackground
        {
            get => verifyButtonBackground;
            set => SetProperty(ref verifyButtonBackground, value);
        }

        public Visibility LoadDataVisibilitys
        {
            get => _loadDataVisibilitys;
            set => SetProperty(ref _loadDataVisibilitys, value);
        }

        public Visibility ErrorVisibility
        {
            get => _ErrorVisibility;
            set => SetProperty(ref _ErrorVisibility, value);
        }

        private bool showPwdText;

        public bool ShowPwdText
        {
            get => showPwdText;
            set => SetProperty(ref showPwdText, value);
        }

        #endregion
        
        #region Utils

        public void VetifyPassword()
        {
            // The busy indicator is shown only after the empty check passes.
            if (string.IsNullOrEmpty(password))
            {
                ErrorVisibility = Visibility.Visible;
                // Set through the property so the change notice is raised for this text.
                ErrorText = ResourcesContorler.ResourceManager.GetResourceValue("PT_Encrypted_Alert_EnterError2");
                return;
            }
            // The button text is blanked here and is not restored by this method.
            LoadDataVisibilitys = Visibility.Visible;
            VerifyButtonText = "";
            IAppleDeviceMonitor deviceMonitorUtil = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();
            // Looked up on the calling thread, before the worker starts.
            IPhone phone = deviceMonitorUtil.GetPhone(AppleID);
            FunctionInvoke.InvokeByThread(() =>
            {
                var changeBackupPasswordEntity = new ChangeDeviceBackupPassword(phone);
                //验证设备是否加密
                phone.IsCheckInputPass();
                // For example, Device_VERSION 14.2 with IsPasswordProtection set puts the resource
                // text in ErrorText and raises InputPassEvent with it, while 12.4 clears the text.
                // The else branch writes the field directly, so no change notice is raised.
                Version sourceVersion = new Version("13.0");
                if (phone.Device_VERSION >= sourceVersion && phone.IsPasswordProtection)
                    InputPassEvent?.Invoke(ErrorText = ResourcesContorler.ResourceManager.GetResourceValue("Social_Remove_iTunesPWD"));
                else
                    errorText = "";
                // The handler is attached before ChangeBackupPassword is called, so a result
                // raised during that call still reaches it.
                changeBackupPasswordEntity.PasswordEvent += (sender, args) =>
                {
                    FunctionInvoke.InvokeByMainThread(() =>
                    {                
                        LoadDataVisibilitys = Visibility.Collapsed;
                        if (args.Result)
                        {
                            vertifyComplelte?.Invoke(true, "", this);
                            return;
                        }

                        ErrorVisibility = Visibility.Visible;
                        // errorText is whatever the version check left, either the protection text
                        // or empty.
                        vertifyComplelte?.Invoke(false, errorText, this);
                    });
                };

                changeBackupPasswordEntity.ChangeBackupPassword(Password, "");
            }, "VerifyDeviceBackupPassword", error => FunctionInvoke.InvokeByMainThread(() =>
            {
                // The error callback replaces any earlier text with the
                // PT_Encrypted_Alert_EnterError1 resource and reports failure the same way as a
                // rejected password.
                ErrorText = ResourcesContorler.ResourceManager.GetResourceValue("PT_Encrypted_Alert_EnterError1");
                LoadDataVisibilitys = Visibility.Collapsed;
                ErrorVisibility = Visibility.Visible;
                vertifyComplelte?.Invoke(false, errorText, this);
            }));
        }


        #endregion
    }
}
