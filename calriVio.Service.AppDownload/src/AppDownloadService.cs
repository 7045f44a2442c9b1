/*
 * Downloads a list of apps one after another. For each app it fetches a missing URL from the
 * store, saves the package, writes its plist and reports combined progress. The thread-control
 * overrides pause, resume or skip the running download through the shared requestEntity. Each
 * model gets its result fields and then its Complete callback.
 */
using AppTrans.Interactive.EventMessage;
using calriVio.Internet.NetworkToolkit;
using calriVio.Service.AppStore;
using calriVio.Utilities.ThreadOperation;
using calriVio.Utilities.PTApplication;
using System.Collections.Generic;
using System.IO;
using CommonServiceLocator;
using calriVio.Utilities.Extensions;
using AppTrans.Interactive.Enums.AppDownload;

namespace calriVio.Service.AppDownload
{
    public class AppDownloadService : ThreadControl, IAppDownload
    {
        private readonly object progressLock = new object();
        /// <summary>
        /// Holds the request for the app that is downloading now. It is replaced for each app and
        /// read by the pause and skip handlers.
        /// </summary>
        private DownloadRequestEntity requestEntity;

        public event TransferProgressEvent.TransferErrorHandle ErrorEvent;

        public event TransferProgressEvent.TransferFileMessageHandle FileMessageEvent;

        public event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;

        public void DownloadApp(List<AppDownloadModel> apps)
        {
            IDownload downloader = ServiceLocator.Current.GetInstance<IDownload>();
            IAppStore appStoreService = ServiceLocator.Current.GetInstance<IAppStore>();

            int totalCount = apps.Count;
            // Sum of the per-app progress changes, divided by totalCount for overall progress.
            // With an empty list no callback runs, so no division happens.
            double totalCurrentProgress = 0;

            apps.ForEach(p =>
            {
                // Once skipping is set, every remaining app is marked TaskSkip and returns before
                // Complete.
                if (this.IsSkip)
                {
                    p.ResultType = AppDownloadErrorEnum.TaskSkip;
                    p.Result = false;
                    return;
                }

                //如果下载URL为空的话，则获取URL
                if (p.DownloadUrl.IsNullOrEmpty())
                {
                    AppDownloadErrorEnum downloadErrorEnum;
                    // ResultType keeps the store's code from this lookup. Result stays false until
                    // a download succeeds.
                    p.DownloadUrl = appStoreService.DouwnloadRequest(appStoreService.GetLoginfo(p.AppStoreID),
                                                                    p.SalableAdamID,
                                                                    out downloadErrorEnum,
                                                                    false);
                    p.ResultType = downloadErrorEnum;
                    p.Result = false;
                }

                if (p.DownloadUrl.IsNullOrEmpty())
                {
                    p.ResultType = AppDownloadErrorEnum.GetURLError;
                    p.Result = false;
                }

                // IsSuspend is carried over from the previous app's request, so a pause made
                // during one download stays in force for the next.
                requestEntity = new DownloadRequestEntity
                {
                    CancelToken = p.CancelToken,
                    FileSize = p.PackageSize,
                    TaskId = p.TaskId,
                    IsSuspend = requestEntity != null && requestEntity.IsSuspend,
                    Url = p.DownloadUrl,
                };

                double dProgress = 0;
                double lastProgress = 0;

                #region 文件传输

                if (downloader.DownloadFile(requestEntity, p.SaveFolder, p.PackageName, (progress, size, speed, act) =>
                {
                    lock (this.progressLock)
                    {
                        // Progress arrives as a running value per app, so only the change since
                        // the last callback is added. With two apps, callbacks of 30 then 50 add
                        // 30 then 20, and the event reports 25 after the second.
                        dProgress = progress - lastProgress;
                        lastProgress = progress;
                        totalCurrentProgress += dProgress;
                    }

                    if (ProgressValueEvent != null)
                    {
                        ProgressValueEvent(totalCurrentProgress / totalCount);
                    }
                }))
                {
                    p.SavePath = Path.Combine(p.SaveFolder, p.PackageName);
                    appStoreService.WritePlist(p.SavePath, p.SalableAdamID);
                    p.Result = true;
                }
                else
                {
                    // Failures are recorded in the shared result manager under the package name.
                    ResultDataManager.Instance.Record(TransmissionType.Download, EnumTransferResult.DownloadError, p.PackageName);
                    p.Result = false;
                }

                #endregion

                if (p.Complete != null)
                {
                    p.Complete(p);
                }
            });
        }

        /// <summary>
        /// Marks the current request as suspended. Later apps inherit this flag until a skip or a
        /// resume clears it.
        /// </summary>
        public override void OnThreadPaused()
        {
            if (requestEntity != null)
            {
                requestEntity.IsSuspend = true;
            }
        }

        /// <summary>
        /// A skip cancels the current request's token and clears suspension. Any other resume only
        /// clears suspension.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            if (handle.IsSkip)
            {
                if (this.requestEntity != null)
                {
                    this.requestEntity.CancelToken.Cancel();
                    this.requestEntity.IsSuspend = false;
                }
            }

            else
            {
                if (this.requestEntity != null)
                {
                    this.requestEntity.IsSuspend = false;
                }
            }
        }

        void IAppDownload.InitializationThread()
        {
            base.InitializationThread();
        }
    }
}
