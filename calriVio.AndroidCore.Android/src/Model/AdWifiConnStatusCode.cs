/*
 * Status codes for the Wi-Fi link, with explicit integer values. The 800 range holds handshake and
 * reconnect answers sent by the phone, and the 900 range holds app and screen states. Keep-alive,
 * disconnect, connection error and connecting complete the set.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public enum AdWifiConnStatusCode
    {
        // android 发起端返回的消息
        WIFIHandshake = 800, //首次wifi握手成功应答
        ADBHandshake = 801, // android 发送的ADB 握手应答
        ReWIFIHandshake = 802,//android 发送的WIFI 断线重连
        ReADBHandshake = 803,//android发送的ADB 断线重连

        KeepAlive = 1,// 连接成功后保活状态反馈
        Disconnect = 300,//主动 + 被动断开服务调用

        // 服务端发起的消息集合
        //连接错误
        ConnError = -1,
        WIFIConnecting = 222,

        AppFG = 900,
        AppBG = 901, //退到后台的APP
        ScreenLighten=902, //点亮屏幕
        ScreenShut = 903,  //关闭屏幕
        Unknown = 904, //未知状态

        // The PC's replies, as the other monitor (calriVio.Service.MobileDeviceMonitor) sends them: the handshake and keep-alive
        // are confirmed with 1, and a close is announced with 300.
        Confirmation = 1,
        Close = 300,

        // The Wi-Fi monitor's names for the states the socket reports.
        WifiConnSuccess = WIFIHandshake,
        AppIsActive = AppFG,
        AppIsBackgroud = AppBG,
        AppUserPresent = ScreenLighten,
        AppAppointActovity = 905
    }
}
