/*
 * The program's app install service (IAppInstall), written from its callers (calriVio.Service.iTunesBackup.AppDataTransfer's transfers and
 * installs, calriVio.Service.WhatsAppTransfer's WhatsApp install); the start registers it. APKs go to the Android phone through
 * the phone app's upload (calriVio.Core.AndroidSupport's HttpApp, at the address the Android monitor holds for the serial
 * number); IPAs go onto the iPhone through its app installer (calriVio.Core.iTunesSupport's AppManager, on the phone the
 * Apple monitor holds for the device pointer).
 */
using AppTrans.Interactive.EventMessage;
using calriVio.Core.AndroidSupport.Communicate.App;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesSupport.Application;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Utilities.ThreadOperation;
using CommonServiceLocator;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace calriVio.Service.AppInstall
{
    public class AppInstallService : ThreadControl, IAppInstall
    {
        private HttpApp _httpApp;
        private AppManager _appManager;

        public event TransferProgressEvent.TransferErrorHandle ErrorEvent;

        public event TransferProgressEvent.TransferFileMessageHandle FileMessageEvent;

        public event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;

        /// <summary>
        /// Uploads each APK to the phone app, which installs it at once when single; otherwise the
        /// packages wait in the batch folder tempFile until NotifyBatchInstall. Each package that
        /// fails, or every one when the phone app is out of reach, raises ErrorEvent; false when
        /// none was sent.
        /// </summary>
        public bool InstallAndroidApp(string deviceID, List<string> packagePaths, string tempFile, bool single)
        {
            string ip = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>().GetPhoneIP(deviceID);
            if (string.IsNullOrEmpty(ip))
            {
                Trace.TraceError("Install apk failed, no phone app connection for " + deviceID);
                packagePaths.ForEach(p => ErrorEvent?.Invoke(Path.GetFileName(p), "MSG_App_Install_Error"));
                return false;
            }
            _httpApp = new HttpApp(ip);
            int installed = 0;
            for (int i = 0; i < packagePaths.Count && !IsSkip; i++)
            {
                CheckThread();
                string name = Path.GetFileName(packagePaths[i]);
                FileMessageEvent?.Invoke(name);
                long length = File.Exists(packagePaths[i]) ? new FileInfo(packagePaths[i]).Length : 0;
                double sent = 0;
                int index = i;
                string result = _httpApp.InstallApk(packagePaths[i], (task, read) =>
                {
                    sent += read;
                    ProgressValueEvent?.Invoke((index + (length > 0 ? sent / length : 1)) * 100 / packagePaths.Count);
                }, string.IsNullOrEmpty(tempFile) ? null : Path.Combine(tempFile, name), single);
                if (string.IsNullOrEmpty(result))
                {
                    installed++;
                }
                else
                {
                    ErrorEvent?.Invoke(name, result);
                }
            }
            return installed > 0;
        }

        /// <summary>
        /// Installs each IPA through the device's app installer; each one that fails raises
        /// ErrorEvent with the installer's message.
        /// </summary>
        public void InstalliOSApp(string deviceID, List<string> packagePaths, bool single)
        {
            IPhone phone = ServiceLocator.Current.GetInstance<IAppleDeviceMonitor>().GetPhone(deviceID);
            if (phone == null)
            {
                packagePaths.ForEach(p => ErrorEvent?.Invoke(Path.GetFileName(p), "MSG_App_Install_Error"));
                return;
            }
            _appManager = new AppManager(phone);
            // The installed apps, for the installer's same, newer or older version check.
            _appManager.GetAppInfos();
            string message = null;
            int index = 0;
            AppManager.AppMessageHandle onMessage = (id, parms) => message = id;
            AppManager.TransSingleProgValueHanlder onCopy = (value, item) => ProgressValueEvent?.Invoke((index + value) * 100 / packagePaths.Count);
            _appManager.AppMessageEvent += onMessage;
            _appManager.TransSingleProgValueEvent += onCopy;
            for (; index < packagePaths.Count && !IsSkip; index++)
            {
                CheckThread();
                string name = Path.GetFileName(packagePaths[index]);
                FileMessageEvent?.Invoke(name);
                message = null;
                var app = new AppModel()
                {
                    AppName = Path.GetFileNameWithoutExtension(name),
                    LocationPath = packagePaths[index],
                    tokenSource = new CancellationTokenSource()
                };
                if (!_appManager.InstallApplication(ArchiveTypeEnum.ApplicationOnly, app))
                {
                    ErrorEvent?.Invoke(name, message ?? "MSG_App_Install_Error");
                }
            }
            _appManager.AppMessageEvent -= onMessage;
            _appManager.TransSingleProgValueEvent -= onCopy;
        }

        /// <summary>
        /// Tells the phone app to install the packages sent to the batch folder path.
        /// </summary>
        public void NotifyBatchInstall(string deviceID, string path)
        {
            new HttpApp(ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>().GetPhoneIP(deviceID)).NotifyBatchInstall(path);
        }

        public override void OnThreadPaused()
        {
            _httpApp?.PauseThread();
            _appManager?.PauseThread();
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            _httpApp?.SkipThread(handle);
            _appManager?.SkipThread(handle);
        }
    }
}
