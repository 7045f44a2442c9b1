/*
 * Connection status codes with explicit values: handshakes in the 800s, app and screen states in
 * the 900s, Disconnect as 300, KeepAlive as 1 and ConnError as -1.
 */
namespace calriVio.Core.AndroidSupport.Model
{
    public enum AdWifiConnStatusCode
    {
        WIFIHandshake = 800,
        ADBHandshake = 801,
        ReWIFIHandshake = 802,
        ReADBHandshake = 803,
        KeepAlive = 1,
        Disconnect = 300,
        ConnError = -1,
        WIFIConnecting = 222,
        AppFG = 900,
        AppBG = 901,
        ScreenLighten = 902,
        ScreenShut = 903,
        Unknown = 904
    }
}
