/*
 * Gives three phone brands the fixed numeric values 0, 1 and 2.
 */
namespace calriVio.Core.Android.ConnectGuide.Enums
{
    public enum UsbDebugBrandType
    {
        /// <summary>
        /// 三星
        /// </summary>
        SAMSUNG = 0,
        /// <summary>
        /// 华为
        /// </summary>
        HUAWEI = 1,
        /// <summary>
        /// 索尼
        /// </summary>
        SONY = 2
    }
}
