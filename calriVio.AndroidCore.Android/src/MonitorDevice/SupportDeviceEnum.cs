/*
 * Supported phone makers, with ALL first so the enum's default value stands for every maker.
 */
namespace calriVio.AndroidCore.Android.MonitorDevice
{
    /// <summary>
    /// Android 支持的设备厂家
    /// </summary>
    public enum SupportDeviceEnum
    {
        ALL,
        SAMSUNG,   //三星
        HUAWEI,    //华为
        HTC,   //HTC
        GOOGLE, //谷歌
        Sony    //索尼

    }
}
