/*
 * Describes one app to download: its URL or the store IDs used to fetch one, its size, target
 * folder and file name, a cancel token and a completion callback, plus outcome fields.
 * AppDownloadService reads the inputs, fills Result, ResultType and SavePath, and then calls
 * Complete.
 */
using System;
using System.Threading;
using AppTrans.Interactive.Enums.AppDownload;

namespace calriVio.Service.AppDownload
{
    public class AppDownloadModel
    {
        /// <summary>
        /// The service invokes this with the model after each download attempt. Apps skipped before
        /// their attempt return early, so it is not called for them.
        /// </summary>
        public Action<AppDownloadModel> Complete;

        /// <summary>
        /// This token is copied into the download request, and skipping the running task cancels
        /// it.
        /// </summary>
        public CancellationTokenSource CancelToken
        {
            get; set;
        }

        public string TaskId
        {
            get;
            set;
        }

        public long PackageSize
        {
            get;
            set;
        }

        /// <summary>
        /// If this is empty, the service asks the store for a URL using AppStoreID and
        /// SalableAdamID.
        /// </summary>
        public string DownloadUrl
        {
            get;
            set;
        }

        public string PackageName
        {
            get;
            set;
        }

        public string DisplayName
        {
            get;
            set;
        }
        /// <summary>
        /// Set to SaveFolder joined with PackageName only after a successful download.
        /// </summary>
        public string SavePath
        {
            get;
            set;
        }

        /// <summary>
        /// true 下载成功
        /// false 下载失败
        /// </summary>
        public bool Result
        {
            get;
            internal set;
        }

        public string AppStoreID
        {
            get;
            set;
        }

        /// <summary>
        /// app 保存的路径
        /// </summary>
        public string SaveFolder
        {
            get;
            set;
        }

        public int AppType
        {
            get;
            internal set;
        }

        public AppDownloadErrorEnum ResultType { get; internal set; }

        public string SalableAdamID
        {
            get;
            set;
        }

        /// <summary>
        /// app 显示名
        /// </summary>
        public string AppDisPlayName
        {
            get;
            set;
        }

        /// <summary>
        /// 判断文件是否已经存在 true: 已存在 false: 不存在
        /// </summary>
        public bool IsTargetExist
        {
            get;
            set;
        }

        public string bundleID
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }
    }
}
