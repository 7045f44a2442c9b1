/*
 * Contract for the app download service: progress, file and error events, a batch download call
 * and thread setup, with thread control inherited from IThreadControl.
 */
using AppTrans.Interactive.EventMessage;
using calriVio.Utilities.ThreadOperation;
using System.Collections.Generic;

namespace calriVio.Service.AppDownload
{
    public interface IAppDownload : IThreadControl
    {
        event TransferProgressEvent.TransferErrorHandle ErrorEvent;

        event TransferProgressEvent.TransferFileMessageHandle FileMessageEvent;

        event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;

        void DownloadApp(List<AppDownloadModel> apps);

        void InitializationThread();
    }
}
