/*
 * Holds the delegate type used to report whether an Android APK download succeeded, plus a
 * message.
 */
namespace AppTrans.Interactive.EventMessage
{
    public static class DownLoadAndroidAPKEvent
    {
        public delegate void DownLoadCompleteHandle(bool reslut, string msg);
    }
}
