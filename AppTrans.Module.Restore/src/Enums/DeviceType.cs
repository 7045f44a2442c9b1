/*
 * Distinguishes the two device platforms, iPhone and Android.
 */
namespace AppTrans.Module.Restore.Enums
{
    public enum DeviceType
    {
        iPhone,
        Android
    }
}
