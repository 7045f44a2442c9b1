/*
 * Downloads the package of each app in the fetched data into Card/Apps under the backup folder and
 * then saves the list of apps that downloaded. Downloads run on worker threads, each started after
 * SemaphoreWaitOne. A completion callback adds its app to the saved list only when the download
 * succeeded, so failed apps are left out of the backup. A skip request stops queuing further
 * downloads.
 */
using System;
using System.IO;
using System.Linq;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;


using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertApp : IConvert
    {
        public ConvertApp(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {

        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedAppList = new SELLEVEXDevice();
            // When the app list is empty, nothing is downloaded or saved.
            _totalSize = _selleVexDevice.App.Sum(I => I.ASize);
            totalDownloadCount = _selleVexDevice.App.Count;
            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var app in _selleVexDevice.App)
            {
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var iMBapp = app;
                var task = Guid.NewGuid().ToString("N");

                FunctionInvoke.InvokeByThread(() =>
                {
                    var selleVexApkUrl = string.Format("http://{0}{1}", _ip, iMBapp.ADownloadUrl);
                    GetSavePath(iMBapp, out var fileName, out var fileFullPath);
                    DownloadFile(task, selleVexApkUrl, fileFullPath);
                    // APath is stored relative, with forward slashes and no leading slash. For
                    // example, an app named Maps with package com.example.maps gives
                    // Card/Apps/Maps_com.example.maps.apk.
                    iMBapp.APath = Path.Combine("Card", "Apps", fileName).Replace("\\", "/");
                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedAppList.App) { savedAppList.App.Add(iMBapp); }
                    }

                    OnCompleted(task, r);
                });

            }

            WaitTaskFinished();

             // This runs after WaitTaskFinished, so it writes the list the callbacks have filled.
             lock (savedAppList.App)
             {
                 SaveBak(savedAppList, MenuItemCategory.App);
             }
            return true;
        }

        /// <summary>
        /// Every app goes into one flat folder as AName_APackageName.apk. The joined path is
        /// checked to stay inside the backup folder, so a name whose .. segments lead outside it
        /// throws.
        /// </summary>
        void GetSavePath(SELLEVEXApp app, out string fileName, out string savePath )
        {
            var folderName = Path.Combine(_backupPath, "Card", "Apps");
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            fileName = $"{app.AName}_{app.APackageName}.apk";
            savePath = GetPathInBackupFolder(Path.Combine(folderName, fileName));
        }

        /// <summary>
        /// Compares the resolved path with the resolved root plus a trailing separator, ignoring
        /// case, and returns the path unchanged.
        /// </summary>
        private string GetPathInBackupFolder(string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(_backupPath) ? "." : _backupPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Path is outside the backup folder.");
            }
            return path;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }
}
