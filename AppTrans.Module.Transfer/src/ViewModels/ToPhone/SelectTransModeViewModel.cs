/*
 * Lets the user choose between moving WhatsApp and moving other apps to a phone, checks that both
 * devices are ready, and moves on. WhatsAppTransCommand and AppTransCommand only record the choice
 * in appMode, which Next reads when NextCommand fires. OtherApp goes straight to the app data
 * list. WhatsApp first passes a count check, then runs the iOS and Android checks on a worker
 * thread and navigates on the main thread. The TransferParameter read in OnNavigatedTo is shared
 * by every check, updated with the mode, limit flag and WhatsApp presence, and passed to the next
 * page. Disconnect notifications and OnLoaded send the user back when a device is gone.
 */
using AppTrans.Interactive.Enums;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.PopupWindow;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base;
using AppTrans.Module.Base.DeviceInfo;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Transfer.Enums;
using AppTrans.Module.Transfer.Model;
using AppTrans.Theme.Default.Controls;
using CommonServiceLocator;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Service.AppQuery;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities;
using PTApplication = calriVio.Utilities.PTApplication;
using calriVio.Utilities.ThreadInvoke;
using ThreadInvoke = calriVio.Utilities.ThreadInvoke;
using Prism.Commands;
using Prism.Regions;
using Prism.Services.Dialogs;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;

namespace AppTrans.Module.Transfer.ViewModels.ToPhone
{
    public class SelectTransModeViewModel : StepModuleBase
    {
        /// <summary>
        /// Set by the two mode commands and read by Next. Only WhatsApp and OtherApp lead to a
        /// page; any other value stops Next after it is stored in the parameter.
        /// </summary>
        private Enums.AppMode appMode;
        private TransferParameter _transferParameter;
        private readonly IQueryApp _queryApp = ServiceLocator.Current.GetInstance<IQueryApp>();

        /// <summary>
        /// Bound busy flag that Next sets to false on every path where it stops or navigates.
        /// </summary>
        public bool IsChecking
        {
            get { return _isChecking; }
            set { SetProperty(ref _isChecking, value); }
        }

        private bool _isChecking;

        private string _SelectModelTitel;
        public string SelectModelTitel
        {
            get { return _SelectModelTitel; }
            set { SetProperty(ref _SelectModelTitel, value); }
        }

        private string _OtherTip;
        public string OtherTip
        {
            get { return _OtherTip; }
            set { SetProperty(ref _OtherTip, value); }
        }

        public DelegateCommand NextCommand { get; }

        public DelegateCommand WhatsAppTransCommand { get; }

        public DelegateCommand AppTransCommand { get; }

        public override void OnHome()
        {
            base.OnHome();
            base.ToNextPage("Main_Transfer_Home", null, false);
        }

        /// <summary>
        /// For WhatsApp, the remaining-count check is skipped only when the free version copies
        /// between two phones of the same device type. Otherwise the count must be available and
        /// IsLimit is set to true. Any later device-check failure sets IsLimit back to false.
        /// </summary>
        private void Next()
        {
            if (appMode == Enums.AppMode.WhatsApp)
            {
                var c1 = (PTApplication.SoftwareInfo.VersionKind == Interactive.Enums.AppMainInfo.VersionKinds.Free);
                var c2 = (_transferParameter.SourceDeviceType == _transferParameter.TargetDeviceType);
                if (!(c1 && c2))
                {
                    if (!CheckIsHasAvailableCount(_transferParameter.TargetNumber, true, Theme.Default.Enum.HarassFreeType.WhatSAPP))
                    {
                        IsChecking = false;
                        return;
                    }
                    _transferParameter.IsLimit = true;
                }
            }
            Trace.TraceInformation(string.Format("Select {0} Continues To Transfer", appMode));
            _transferParameter.appMode = appMode;
            var p = new NavigationParameters
            {
                { "TransferParameter", _transferParameter }
            };

            if (appMode == Enums.AppMode.OtherApp)
            {
                IsChecking = false;

                base.ToNextPage("TransferToPhone_TransAppDataList", p, true);
                return;
            }
            if (appMode == Enums.AppMode.WhatsApp)
            {
                // The device checks run on a worker thread: iOS first, then the Android source,
                // then the Android target. Any failure clears IsChecking and IsLimit and stops
                // before navigation, which is done back on the main thread.
                ThreadInvoke.FunctionInvoke.InvokeByThread(() =>
                {
                    if (_transferParameter.SourceType == TransferDataType.iOS || _transferParameter.TargetType == TransferDataType.iOS)
                    {
                        if (!CheckIOSContinue())
                        {
                            IsChecking = false;
                            _transferParameter.IsLimit = false;
                            return;

                        }
                    }

                    if (_transferParameter.SourceType == TransferDataType.Android)
                    {
                        if (!CheckAndroidContinue(_transferParameter.SourceDeviceID))
                        {
                            IsChecking = false;
                            _transferParameter.IsLimit = false;
                            return;

                        }
                    }
                    if (_transferParameter.TargetType == TransferDataType.Android)
                    {
                        if (!CheckAndroidContinue(_transferParameter.TargetDeviceID))
                        {
                            IsChecking = false;
                            _transferParameter.IsLimit = false;
                            return;

                        }
                    }

                    IsChecking = false;
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                    {
                        // A pairing with an Android phone goes through the WhatsApp guide page
                        // (it prepares the Android side); iPhone to iPhone needs none and goes
                        // straight to the transfer page.
                        if (_transferParameter.STDeiveType != SourceToTargerType.IOSToIOS)
                        {
                            base.ToNextPage("TransferToPhone_TransApp_WhatAppGuider", p, true);
                            return;
                        }
                        base.ToNextPage("TransferToPhone_TransAppTransfering", p, true);
                    });
                });
            }
        }

        private void WhatsAppTrans()
        {
            appMode = Enums.AppMode.WhatsApp;
        }

        private void AppTrans()
        {
            appMode = Enums.AppMode.OtherApp;
        }

        /// <summary>
        /// Checks an iOS source and then an iOS target, showing a message on the main thread and
        /// returning false at the first failure. The source must have WhatsApp installed and, if
        /// reported encrypted, pass the password step. The target must have WhatsApp installed and
        /// Find My iPhone off, and an encrypted target returns the password result. A side that is
        /// not iOS is skipped, so two Android devices give true.
        /// </summary>
        private bool CheckIOSContinue()
        {
            IAppleDeviceMonitor _monitor = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>();

            if (_transferParameter.SourceType == TransferDataType.iOS)
            {
               
                AppManager manager = new AppManager(_monitor.GetPhone(_transferParameter.SourceDeviceID));
                // The alert is filled with the Source title, the device name and the device type,
                // and is shown only when the app is missing.
                string alert = string.Format(GetResourceValue(ResourceSetting.whatsapp_notInstall_alert), GetResourceValue(ResourceSetting.Connect_Source_Title), _transferParameter.SourceDeviceName, _transferParameter.SourceType);
                if (!manager.IsAppExist("net.whatsapp.WhatsApp"))
                {
                    _transferParameter.TargetIsInCloudWhatsApp = false;

                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(
                        () => base.OpenConfirmationWindow("", alert, ConfirmationWindowButtonType.Ok));
                    return false;
                }

                // FirstOrDefault returns null if the device is not in the list, and the device is
                // then treated as not encrypted.
                if (GetDeviceInfoAll().FirstOrDefault(j => j.DeviceId == _transferParameter.SourceDeviceID)?.IsDeviceEncrpyted == true)
                {
                    bool res = false;
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(
                        () => res = EncrytBackupPassWord(_transferParameter.SourceDeviceID, _transferParameter.SourceDeviceName));
                    // With an encrypted source this stops here only if the password step fails;
                    // otherwise the target-side checks below still run.
                    if (!res) return false;
                }
            }
            if (_transferParameter.TargetType == TransferDataType.iOS)
            {

                AppManager manager = new AppManager(_monitor.GetPhone(_transferParameter.TargetDeviceID));
                string alert = string.Format(GetResourceValue(ResourceSetting.whatsapp_notInstall_alert), GetResourceValue(ResourceSetting.Connect_Target_Title), _transferParameter.TargetDeviceName, _transferParameter.TargetType);
                // TargetIsInCloudWhatsApp ends up true exactly when WhatsApp is on the iOS target.
                // The next check queries again and stops when the app is absent.
                if (manager.IsAppExist("net.whatsapp.WhatsApp"))
                {
                    _transferParameter.TargetIsInCloudWhatsApp = true;
                }
                else
                {
                    _transferParameter.TargetIsInCloudWhatsApp = false;
                }

                if (!manager.IsAppExist("net.whatsapp.WhatsApp"))
                {
                    _transferParameter.TargetIsInCloudWhatsApp = false;
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(
                        () => base.OpenConfirmationWindow("", alert, ConfirmationWindowButtonType.Ok));
                    return false;
                }

                // When Find My iPhone is on for the target, the flow stops with a dialog tied to
                // the target's ID.
                if (base.IsOpenFindMyiPhone(_transferParameter.TargetDeviceID))
                {
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(() =>
                    {
                        AddDialogWindowParameter(PopupWindowParameter._deviceIdentity, _transferParameter.TargetDeviceID);
                        OpenDialogWindow(PopupWindowType.ClosseFindMyiPhone);
                    });

                    return false;
                }

                if (GetDeviceInfoAll().FirstOrDefault(j => j.DeviceId == _transferParameter.TargetDeviceID)?.IsDeviceEncrpyted == true)
                {
                    bool res = false;
                    ThreadInvoke.FunctionInvoke.InvokeByMainThread(
                        () => res = EncrytBackupPassWord(_transferParameter.TargetDeviceID, _transferParameter.TargetDeviceName));

                    // For an encrypted target, the password result decides the outcome; the final
                    // return true is reached only for an unencrypted target.
                    return res;
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the encrypted backup password dialog for one device, titled with its name and
        /// carrying its ID and the app's temp path. Returns false when the dialog gives back a null
        /// or empty list and true otherwise. ret stays false if the callback never runs.
        /// </summary>
        private bool EncrytBackupPassWord(string DeviceID, string CheckDeviceName)
        {
            bool ret = false;
            List<string> LoginResult = new List<string>();
            DialogParameters window = new DialogParameters();
            window.Add(ConfirmationWindowTextType.Title, CheckDeviceName);
            window.Add(ConfirmationWindowTextType.Descrption, DeviceID);
            window.Add(PopupWindowParameter._backupUnlock, PTApplication.ApplicationTool.GetAppDataTempPath());

            DialogService.ShowDialog(PopupWindowType.EncrytedIOSbackupPassword, window, result =>
            {
                LoginResult = result.Parameters.GetValue<List<string>>(PopupWindowParameter._popupWindowResult);
                if (LoginResult == null || LoginResult?.Count == 0)
                {
                    ret = false;
                    return;
                }
                ret = true;
            });
            return ret;
        }

        /// <summary>
        /// Asks the WhatsApp service on the phone, reached through its IP, whether WhatsApp is
        /// installed. Both an installed app and an unsupported version pass. Any other status shows
        /// an alert with the device name, the brand, and Source or Target, chosen by comparing the
        /// ID with the source ID. Any exception is traced and counts as a failure.
        /// </summary>
        private bool CheckAndroidContinue(string DevieID)
        {
            try
            {
                var device = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
                var p = device.GetPhoneIP(DevieID);

                HttpWhatsApp http = new HttpWhatsApp(p);

                var installWhatsAppResult = http.CheckWhatsAppInstall();
                bool judge = (installWhatsAppResult == (int)WhatsAppInstallStatus.WhatsAppIsInstall || installWhatsAppResult == (int)WhatsAppInstallStatus.WhatsAppVersionNumberIsNotSupported);
               
                if (!judge)
                {
                    var deviceName = device.GetDeviceInfo(DevieID)["DeviceName"].ToString();
                    var Brand = device.GetDeviceInfo(DevieID)["ProductBrand"].ToString();

                    var resxh = _transferParameter.SourceDeviceID == DevieID ? GetResourceValue(ResourceSetting.Connect_Source_Title) : GetResourceValue(ResourceSetting.Connect_Target_Title);
                    var alert = string.Format(GetResourceValue(ResourceSetting.whatsapp_notInstall_alert), resxh, deviceName, Brand);
                   
                    base.OpenConfirmationWindow("", alert, ConfirmationWindowButtonType.Ok);
                }
                return judge;
            }
            catch (System.Exception ex)
            {
                Trace.TraceError(string.Format("CheckAndroidContinue failed: {0}", ex));
                return false;
            }
        }

        /// <summary>
        /// Only wires up the commands; no device state is read until OnNavigatedTo.
        /// </summary>
        public SelectTransModeViewModel()
        {
            HomeTitle = "T_Main_Title";
            NextCommand = new DelegateCommand(Next);
            WhatsAppTransCommand = new DelegateCommand(WhatsAppTrans);
            AppTransCommand = new DelegateCommand(AppTrans);
        }

        /// <summary>
        /// Next and every check read the _transferParameter set here, so this must run before them.
        /// The hint for other apps is different for iPhone-to-iPhone pairings.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            _transferParameter = navigationContext.Parameters.GetValue<TransferParameter>("TransferParameter");
            SelectModelTitel = string.Format(GetResourceValue(ResourceSetting.ATP_Connect_Title), _transferParameter.TargetDeviceName);
            calriVio.Analysis.GoogleTracing.CommonInfo.GetInstance().ScreenName = "Transfer to Phone";
            
            if (_transferParameter.STDeiveType == SourceToTargerType.IOSToIOS)
            {
                OtherTip = GetResourceValue(ResourceSetting.ATP_Otherapp_Top_Tip_IOSToIOS);
            }
            else
            {
                OtherTip = GetResourceValue(ResourceSetting.ATP_Otherapp_Top_Tip);
            }
        }

        public override string HomeTitle { get; set; }
        #region 重写父类方法
        public override Step CurrentStep
        {
            get { return Step.SelectData; }
        }

        public override void OnLoaded(RoutedEventArgs routedEventArgs)
        {
                // When the journal can go forward and a device ID is missing, the page goes back,
                // for example after Android_DisConnectionNotification has cleared one.
                if (Journal.CanGoForward && CheckDeviceStatus())
                {
                    OnBack();
                }
        }

        /// <summary>
        /// Returns true when either device ID is null or empty.
        /// </summary>
        private bool CheckDeviceStatus()
        {
            if (string.IsNullOrEmpty(_transferParameter.SourceDeviceID) || string.IsNullOrEmpty(_transferParameter.TargetDeviceID))
                return true;
            return false;
        }
        #endregion
        #region 设备断开连接后退回到连接页
        /// <summary>
        /// Clears whichever ID matches the disconnected device, checking the source first, and goes
        /// back; a device that is neither is ignored. The cleared ID is what CheckDeviceStatus
        /// later finds missing.
        /// </summary>
        protected override void Android_DisConnectionNotification(string devPtr)
        {
            if (_transferParameter.SourceDeviceID == devPtr) _transferParameter.SourceDeviceID = null;
            else if (_transferParameter.TargetDeviceID == devPtr) _transferParameter.TargetDeviceID = null;
            else return;
            OnBack();

        }

        /// <summary>
        /// Goes back when either iOS device disconnects, but leaves both IDs set.
        /// </summary>
        protected override void Apple_DisConnectionNotification(string devPtr)
        {
            if (_transferParameter.SourceDeviceID == devPtr || _transferParameter.TargetDeviceID == devPtr)
                OnBack();
        } 
        #endregion
    }
}
