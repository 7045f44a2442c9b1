/*
 * The program's app install service, as the modules resolve it
 * (ServiceLocator.Current.GetInstance<IAppInstall>()): APKs onto an Android phone, IPAs onto an
 * iPhone, with the thread control of the download service. No part declares this namespace, so
 * the interface stands here in calriVio.Service.WhatsAppTransfer, which calriVio.Service.iTunesBackup.AppDataTransfer, AppTrans.Module.Base and AppTrans.Module.Restore reference; AppInstallService beside it
 * implements it.
 */
using AppTrans.Interactive.EventMessage;
using calriVio.Utilities.ThreadOperation;
using System.Collections.Generic;

namespace calriVio.Service.AppInstall
{
    public interface IAppInstall : IThreadControl
    {
        event TransferProgressEvent.TransferErrorHandle ErrorEvent;

        event TransferProgressEvent.TransferFileMessageHandle FileMessageEvent;

        event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;

        /// <summary>
        /// Installs the packages on the phone with this serial number; tempFile names the batch,
        /// single tells that only one app is installed. False when the install fails.
        /// </summary>
        bool InstallAndroidApp(string deviceID, List<string> packagePaths, string tempFile, bool single);

        void InstalliOSApp(string deviceID, List<string> packagePaths, bool single);

        /// <summary>
        /// Tells the phone app that a batch of packages was installed from this path.
        /// </summary>
        void NotifyBatchInstall(string deviceID, string path);

        void InitializationThread();
    }
}
