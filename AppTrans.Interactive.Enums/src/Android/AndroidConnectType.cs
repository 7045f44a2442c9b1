/*
 * Three Android connection kinds; a default value (0) is WIFI.
 */
namespace AppTrans.Interactive.Enums.Android
{
    /// <summary>
    /// Android设备连接方式
    /// </summary>
    public enum AndroidConnectType {
        WIFI, 
        USB, 
        RADAR 
    }
}
