using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Interactive.EventMessage;
using calriVio.Service.AppDownload;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace calriVio.Service.iTunesBackup.AppDataTransfer
{
    /// <summary>
    /// 定义app数据迁移接口
    /// </summary>
    public interface IAppDataTransfer
    {
        /// <summary>
        /// 安装过程中出错
        /// </summary>
        event TransferProgressEvent.TransferCompleteHandle CompleteEvent;
        /// <summary>
        /// 安装进度事件对外进度出发
        /// </summary>
        event TransferProgressEvent.TransferStepMessageHandle StepEvent;

        /// <summary>
        /// Raised when a transfer reports an error.
        /// </summary>
        event TransferProgressEvent.TransferErrorHandle ErrorEvent;

        /// <summary>
        /// Raised for the backup or restore step of a transfer.
        /// </summary>
        event TransferProgressEvent.TransferBackupOrRestoreHandle TransferBackupOrRestoreHandle;

        /// <summary>
        /// Reports per-file messages during a transfer.
        /// </summary>
        event TransferProgressEvent.TransferFileMessageHandle FileMessageEvent;

        /// <summary>
        /// Reports numeric progress values during a transfer.
        /// </summary>
        event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;

        /// <summary>
        /// Reports the result of checking an app's type.
        /// </summary>
        event TransferProgressEvent.CheckAppTypeValueHandle CheckAppTypeEvent;
        /// <summary>
        /// 恢复app数据
        /// </summary>
        /// <param name="insertAppList"></param>
        /// <param name="appKeyList"></param>
        /// <param name="queryKey"></param>
        /// <param name="devicePtr"></param>
        /// <param name="dataType"></param>
        void RestoreiTunesByQueryKey(List<string> insertAppList, List<string> appKeyList,
            string queryKey, string devicePtr, AppDataType dataType);

        /// <summary>
        /// 恢复app数据
        /// </summary>
        /// <param name="insertAppList"></param>
        /// <param name="appKeyList"></param>
        /// <param name="queryKey"></param>
        /// <param name="devicePtr"></param>
        /// <param name="dataType"></param>
        void RestoreAppTransPackge(List<string> insertAppList, List<string> appKeyList,
            string queryKey, string devicePtr, AppDataType dataType);

        /// <summary>
        /// 没有安装可或不可以安装的应用传输数据
        /// </summary>
        /// <param name="insertAppList"></param>
        /// <param name="appKeyList"></param>
        /// <param name="queryKey"></param>
        /// <param name="devicePtr"></param>
        /// <param name="dataType"></param>
        void RestoreAppTransNoApp(List<string> insertAppList, List<string> appKeyList,
            string queryKey, string devicePtr, AppDataType dataType);
        
        /// <summary>
        /// iOS编写
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="devicePtr"></param>
        /// <param name="appList"></param>
        /// <param name="dataType"></param>
        /// <param name="otherAppleID"></param>
        void BackupFromiOSDevice(string savePath, string devicePtr,
           List<string> appList, AppDataType dataType, string otherAppleID = "");

        /// <summary>
        /// Android
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="devicePtr"></param>
        /// <param name="appList"></param>
        /// <param name="dataType"></param>
        void BackupFromAndroidDevice(string savePath, string devicePtr,
          List<string> appList, AppDataType dataType);

        /// <summary>
        /// 关闭或者进入到bakcup界面设置值
        /// </summary>
        /// <param name="isBackup"></param>
        void SetBackupOrToPC(bool isBackup);

        /// <summary>
        /// iOS to iOS
        /// </summary>
        /// <param name="sDevicePtr"></param>
        /// <param name="tDevicePtr"></param>
        /// <param name="appList"></param>
        /// <param name="dataType"></param>
        string TrasferiOSToiOSDevice(string sDevicePtr, string tDevicePtr, List<PackageModel> appList, AppDataType dataType, string otherAppleID = "");

        /// <summary>
        /// iOS to Android：安装APK，传输GoogleMaps相关的文件
        /// </summary>
        /// <param name="tDevicePtr"></param>
        /// <param name="apklist"></param>
        string TrasferiOSToAndroidDevice(string tDevicePtr, List<AppDownloadModel> apklist);

        /// <summary>
        /// Android to Android
        /// </summary>
        /// <param name="sDevicePtr"></param>
        /// <param name="tDevicePtr"></param>
        /// <param name="apklist"></param>
        string TransferAndroidToAndroidDevice(string sDevicePtr, string tDevicePtr, List<AppDownloadModel> apklist);

        /// <summary>
        /// 安装app到Android
        /// </summary>
        /// <param name="devPtr"></param>
        /// <param name="packsPath"></param>
        void InstallAppToAndroid(string devPtr, List<string> packsPath);

        /// <summary>
        /// 安装app到Ios
        /// </summary>
        /// <param name="devPtr"></param>
        /// <param name="packsPath"></param>
        void InstallAppToiOS(string devPtr, List<string> packsPath);

        /// <param name="step"></param>
        /// <param name="callBack"></param>
        void StopTransfer(TransferStepEnums step, Func<bool> callBack = null);

        //Andriot To iOS
        void AndroidToiOS(List<PackageModel> APKList, Action<string> safariUrlCreated);
        //Google To Whatsapp
        void RestoreGoogleWhatsAppChatToAndroid(string deviceID, List<string> socialChatModels, string Path, ICommand command = null);
        //Google To Whatsapp
        void RestoreGoogleWhatsAppChatToIOS(string deviceID, List<string> socialChatModels, string Path);

        }
    }
