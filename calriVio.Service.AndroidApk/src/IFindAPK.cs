/*
 * Contract for looking up an Android package by name and reporting results through an event.
 */
using calriVio.Service.AndroidApk.Model;
using AppTrans.Interactive.EventMessage;

namespace calriVio.Service.AndroidApk
{
    public interface IFindAPK
    {
        string GetAndroidAPK(string appName);
        event DownLoadAndroidAPKEvent.DownLoadCompleteHandle DownloadCompleteEvent;
    }
}
