/*
 * Downloads each chosen app to the computer, writes its store metadata into the package, checks
 * that the target device's family and OS version fit, then installs it, raising InstallProgress
 * throughout. StartTransfer drives the loop and reads the shared Skip flag between steps. The
 * download singleton's ProgressEvent and the installer's TransSingleProgValueEvent feed two
 * handlers that map per-app progress onto one overall percentage. PrepareTransApps extracts the
 * package to a timestamped cache folder and runs CheckDeviceSupportApp and CheckAppAvailable on
 * its Info.plist. SuccessCount, FailedCount and SkipedCount change as apps finish or the run stops
 * early.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.IO;

using calriVio.Core.iPhoneData.Applications;

using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.Application;
using calriVio.Business.AppToiPhone.Models;

namespace calriVio.Business.AppToiPhone.Transfer
{
    public class AppTransfer
    {
        private string _sourceNumber;
        /// <summary>
        /// Serial of the target device; every device lookup in StartTransfer goes through it, so a
        /// disconnect is noticed when the next app starts.
        /// </summary>
        private string _targetNumber;
        /// <summary>
        /// Arguments are the overall percent, a per-item value, true while downloading and false
        /// while installing or after a failed check, and the app name.
        /// </summary>
        public event Action<double,double,bool,string> InstallProgress;
        private bool skip;
        public bool Skip
        {
            get
            {
                return skip;
            }
            // Every assignment, false as well as true, also calls Skip on the download singleton
            // before the flag is stored.
            set
            {
                DownloadApp.getInstence().Skip();
                skip = value;
            }
        }
        /// <summary>
        /// Download share of the overall percent for the current app, taken from the last download
        /// progress event; the install handler adds it so install progress continues from where the
        /// download left off.
        /// </summary>
        private float currentDownloadPren;
        public AppTransfer(string sourceNumber, string targetNumber)
        {
            _sourceNumber = sourceNumber;
            _targetNumber = targetNumber;
        }
        /// <summary>
        /// Counts are doubles so the progress handlers divide them without integer truncation.
        /// </summary>
        public double SuccessCount { get; set; }
        public double FailedCount { get; set; }
        public double SkipedCount { get; set; }
        public double TotalCount { get; set; }
        public bool StartTransfer(List<ApplicationItemModel> applicationItemModels)
        {
            // Only TotalCount is set here; the other counters keep whatever earlier runs left in
            // them.
            TotalCount = (float)applicationItemModels.Count;
            var manager = calriVio.DeviceConnectionManage.DeviceManager.Instance.GetDevice(_targetNumber).IPod.AppObject;
            foreach (var appitem in applicationItemModels)
            {
                // The device is looked up again for each app. If it no longer has an IPod, every
                // app not yet successful, earlier failures included, is counted as failed and the
                // run stops.
                if (calriVio.DeviceConnectionManage.DeviceManager.Instance.GetDevice(_targetNumber).IPod == null)
                {
                    FailedCount = TotalCount - SuccessCount;
                    return false;
                }
                // Skip is checked before the download, after it and before the install; each early
                // stop counts all apps neither successful nor failed as skipped and returns false.
                if (Skip)
                {
                    SkipedCount = TotalCount - SuccessCount - FailedCount;
                    return false;
                }
                // Handlers are attached per app and removed once the metadata is written, so on
                // the normal path they do not pile up on the shared download instance.
                DownloadApp.getInstence().ProgressEvent += AppTransfer_ProgressEvent;
                DownloadApp.getInstence().Error += AppTransfer_Error;
                PlistInfo plistInfo;
                // The request yields the plist info whose metadata and Sinf UpdateIpa writes into
                // the file at AppUpgradePath after DownlodToPC has saved it there.
                DownloadApp.getInstence().DouwnloadRequest(appitem, out plistInfo, false);
                DownloadApp.getInstence().DownlodToPC(appitem.LoginInfo, appitem.AppUpgradePath, appitem);


                if (Skip)
                {
                    DownloadApp.getInstence().ProgressEvent -= AppTransfer_ProgressEvent;
                    DownloadApp.getInstence().Error -= AppTransfer_Error;
                    SkipedCount = TotalCount - SuccessCount - FailedCount;
                    return false;
                }
                UpdateIpa(appitem, plistInfo);

                DownloadApp.getInstence().ProgressEvent -= AppTransfer_ProgressEvent;
                DownloadApp.getInstence().Error -= AppTransfer_Error;
                // Reads the package back to build the install model; null means extraction,
                // parsing or the device check rejected it.
                AppModel app = PrepareTransApps(calriVio.DeviceConnectionManage.DeviceManager.Instance.GetDevice(_targetNumber).IPod, appitem.AppUpgradePath);
                if (app == null)
                {
                    appitem.FailedInstall = true;

                    FailedCount++;
                    // A failure is reported with the finished share: 2 successes of 4 gives
                    // 50, with 100 as the per-item value and the download flag false.
                    if (InstallProgress != null) InstallProgress((SuccessCount / TotalCount) * 100f, 100f, false, appitem.AppName);

                    continue;
                }
                if (Skip)
                {
                    SkipedCount = TotalCount - SuccessCount - FailedCount;
                    return false;
                }
                var type = calriVio.Core.iPhoneConnector.ArchiveTypeEnum.AppStore;
                // The install progress handler is attached only around this single call.
                manager.TransSingleProgValueEvent += AppManager_TransSingleProgValueEvent;
                if (manager.InstallApplication(type, app, true))
                    SuccessCount++;
                else
                    FailedCount++;
                manager.TransSingleProgValueEvent -= AppManager_TransSingleProgValueEvent;
            }
            // True means the list was walked to the end, not that every app installed; the
            // counters tell the outcome.
            return true;
        }

        void AppTransfer_Error(calriVio.Core.ErrorCode.OperationErrorCode obj)
        {

        }

        /// <summary>
        /// Finished apps fill 100/Total each and the current download fills up to 50/Total. With
        /// Total 4, SuccessCount 1 and prent 0.5: 25 + 0.5/4*50 = 25 + 6.25 = 31.25 overall, and 50
        /// as the per-item value.
        /// </summary>
        void AppTransfer_ProgressEvent(float prent, string appname)
        {
            double doneProgress = ((float)SuccessCount / TotalCount) * 100f;
            float progress = ((float)prent / (int)TotalCount * 50f);
            currentDownloadPren = progress;
            if (InstallProgress != null) InstallProgress(doneProgress + progress, prent * 100, true, appname);
        }

        /// <summary>
        /// Adds the install share to the stored download share. With Total 4, SuccessCount 1,
        /// currentDownloadPren 12.5 and transValue 0.5: 25 + 6.25 + 12.5 = 43.75; transValue is
        /// passed on unscaled, unlike prent * 100 in the download handler.
        /// </summary>
        void AppManager_TransSingleProgValueEvent(float transValue, AppModel item)
        {
            double doneProgress = ((float)SuccessCount / TotalCount) * 100f;

            float progress = ((float)transValue / (int)TotalCount * 50f);
            progress += currentDownloadPren;
            if (InstallProgress != null) InstallProgress(doneProgress + progress, transValue, false, item.AppName);
        }

        /// <summary>
        /// Serialises the metadata dictionary to a binary plist and writes it with the Sinf into
        /// the downloaded package. Any exception, including one from a null plistInfo, is only
        /// traced, so the app still goes on to PrepareTransApps.
        /// </summary>
        private void UpdateIpa(ApplicationItemModel appitem, PlistInfo plistInfo)
        {
            try
            {
                byte[] metadataBuffer = Utilities.Plist.PListReadWrite.writeBinary(plistInfo.MetaData);
                AppHelperManager.WritePlist(appitem.AppUpgradePath, metadataBuffer, plistInfo.Sinf);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceInformation("Library DownloadCompleteEvent Exception:" + ex.Message + " Of: " + appitem.AppKey);
            }
        }

        /// <summary>
        /// Each call extracts into a cache folder named by the current time to the second, so two
        /// calls within the same second share a folder.
        /// </summary>
        private AppModel PrepareTransApps(IPod TargetPod, string filePath)
        {
            string unzipFolderPath = Path.Combine(Utilities.PTApplication.ApplicationTool.GetApplicationCachePath(), "IPATEMP");
            string dateTimePath = DateTime.Now.ToString("yyyyMMddHHmmss");
            unzipFolderPath = Path.Combine(unzipFolderPath, dateTimePath);
            if (!Directory.Exists(unzipFolderPath))
            {
                Directory.CreateDirectory(unzipFolderPath);
            }

            // LocationPath is the package itself, and AppName is its file name without extension,
            // so Foo.ipa gives Foo.
            AppModel app = new AppModel();
            app.LocationPath = filePath;
            app.AppName = Path.GetFileNameWithoutExtension(filePath);
            Utilities.ZIP.ZipClass.GetAppSyncFile(filePath, unzipFolderPath, "");
            // Both plists are looked for directly in the extraction folder, not in a subfolder.
            string infoPlistPath = Path.Combine(unzipFolderPath, "Info.plist");
            string iTunesMetadataPlistPath = Path.Combine(unzipFolderPath, "iTunesMetadata.plist");

            // If Info.plist is absent the method returns null and leaves the extraction folder in
            // place.
            if (!string.IsNullOrEmpty(infoPlistPath) && File.Exists(infoPlistPath))
            {
                object obj_AppInfo = null;
                try
                {
                    obj_AppInfo = Utilities.Plist.PListReadWrite.readPlist(infoPlistPath);
                }
                catch
                {
                    // An unreadable plist is handled like a non-dictionary one: the folder
                    // contents are deleted and null is returned.
                    obj_AppInfo = null;
                }


                if (obj_AppInfo != null && obj_AppInfo is Dictionary<string, object>)
                {
                    Dictionary<string, object> appInfo = obj_AppInfo as Dictionary<string, object>;

                    if (appInfo.ContainsKey("CFBundleIdentifier"))
                    {
                        app.AppKey = appInfo["CFBundleIdentifier"] != null ? appInfo["CFBundleIdentifier"].ToString() : "";
                    }
                    if (CheckDeviceSupportApp(TargetPod, appInfo, iTunesMetadataPlistPath))
                    {
                        // On acceptance the extracted files are kept; only the rejected path
                        // cleans up.
                        return app;
                    }
                }
                // With the default argument DeleteFolder empties the timestamped folder but keeps
                // the folder itself.
                DeleteFolder(unzipFolderPath);
            }

            return null;
        }

        /// <summary>
        /// Both MinimumOSVersion and UIDeviceFamily must be present and the family list non-empty,
        /// otherwise the app is rejected. isIdiomNotValid holds CheckAppAvailable's result and is
        /// true when the family fits.
        /// </summary>
        private bool CheckDeviceSupportApp(IPod TargetPod, Dictionary<string, object> InfoDicts, string metaDataPath)
        {
            string appRequestiOSVerson = "";
            bool isIdiomNotValid = false;
            if (InfoDicts.ContainsKey("MinimumOSVersion") && InfoDicts.ContainsKey("UIDeviceFamily"))
            {
                appRequestiOSVerson = InfoDicts["MinimumOSVersion"] != null ? InfoDicts["MinimumOSVersion"].ToString() : "";

                List<object> appRequestObjectList = InfoDicts["UIDeviceFamily"] != null ? InfoDicts["UIDeviceFamily"] as List<object> : null;
                if (appRequestObjectList != null && appRequestObjectList.Count > 0)
                {
                    // Entries are converted before the try, so only exceptions from
                    // CheckAppAvailable are caught below.
                    var appRequestDeviceFamilyList = appRequestObjectList.Select(i => Convert.ToInt32(i)).ToList();
                    try
                    {
                        isIdiomNotValid = CheckAppAvailable(TargetPod, appRequestDeviceFamilyList);
                    }
                    catch
                    {
                        isIdiomNotValid = false;
                    }
                }
            }
            if (isIdiomNotValid)
            {
                bool isVersionSupport = false;
                try
                {
                    // An empty minimum version passes; otherwise it must not exceed the device
                    // version, so 9.0 against 12.4 passes.
                    if (!string.IsNullOrEmpty(appRequestiOSVerson))
                    {
                        isVersionSupport = new Version(appRequestiOSVerson) <= new Version(TargetPod.DeviceInfo.Version);
                    }
                    else
                    {
                        isVersionSupport = true;
                    }
                }
                catch (Exception ex)
                {
                    // Version needs at least major and minor, so a value such as 12 on either side
                    // throws here and the app is rejected.
                    System.Diagnostics.Trace.TraceInformation("CheckDeviceAllowInstall version compare exception:" + ex.ToString());
                }
                return isVersionSupport;
            }
            return false;
        }

        /// <summary>
        /// Family value 1 sets both isContaintPad and isContaintiPod, values 2 to 4 only
        /// isContaintPad, others nothing. The device type then picks one flag, so [2] fails on an
        /// iphone while [1] passes on an iPad, and any other device type fails.
        /// </summary>
        private bool CheckAppAvailable(IPod TargetPod, List<int> DeviceFamilyList)
        {
            bool result = false;
            bool isContaintPad = false;
            bool isContaintiPod = false;
            // A null or empty list allows every device type; CheckDeviceSupportApp never passes
            // one.
            if (DeviceFamilyList == null || DeviceFamilyList.Count() <= 0)
            {
                isContaintPad = true;
                isContaintiPod = true;
                result = true;
            }
            else
            {
                foreach (var device in DeviceFamilyList)
                {
                    if (device == 1)
                    {
                        isContaintPad = true;
                        isContaintiPod = true;
                    }
                    else if (device == 2 || device == 3 || device == 4)
                    {
                        isContaintPad = true;
                    }
                }
            }
            if (TargetPod.DeviceInfo.DeviceType == PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iphone || TargetPod.DeviceInfo.DeviceType == PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iTouch)
            {
                result = isContaintiPod;

            }
            else if (TargetPod.DeviceInfo.DeviceType == PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iPad)
            {
                result = isContaintPad;
            }
            else
            { result = false; }
            return result;
        }


        /// <summary>
        /// Deletes every file and subfolder inside deleteDirectory but keeps the directory itself.
        /// The directory is removed only when it is already empty or cannot be listed and
        /// isNextDirectory is true. Failures are traced, not thrown.
        /// </summary>
        public static void DeleteFolder(string deleteDirectory, bool isNextDirectory = false)
        {
            if (Directory.Exists(deleteDirectory))
            {
                String[] files = null;
                try
                {
                    files = Directory.GetFileSystemEntries(deleteDirectory);
                }
                catch (Exception ex)
                {
                    files = null;
                    System.Diagnostics.Trace.TraceInformation(String.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
                if (files != null && files.Length > 0)
                {
                    foreach (string element in files)
                    {
                        if (File.Exists(element))
                        {
                            TryDeleteFile(element);
                        }
                        else if (Directory.Exists(element))
                        {
                            TryDeleteFolder(element);
                        }
                    }
                }
                else
                {
                    if (isNextDirectory)
                        TryDeleteFolder(deleteDirectory);
                }
            }
        }
        /// <summary>
        /// Deletes recursively. A missing path counts as success, and only an exception gives
        /// false, after it is traced.
        /// </summary>
        public static bool TryDeleteFolder(string path)
        {
            bool result = true;

            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
            }
            catch (Exception ex)
            {
                result = false;
                System.Diagnostics.Trace.TraceInformation(string.Format("delete [{0}] failed.", path));
                System.Diagnostics.Trace.TraceInformation("StackTrace:" + ex.StackTrace);
                System.Diagnostics.Trace.TraceInformation("Message:" + ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Same contract as TryDeleteFolder, for a single file.
        /// </summary>
        public static bool TryDeleteFile(string path)
        {
            bool result = true;

            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception ex)
            {
                result = false;
                System.Diagnostics.Trace.TraceInformation(string.Format("delete [{0}] failed.", path));
                System.Diagnostics.Trace.TraceInformation("StackTrace:" + ex.StackTrace);
                System.Diagnostics.Trace.TraceInformation("Message:" + ex.Message);
            }

            return result;
        }
    }
}
