/*
 * Connection stages for normal, recovery and DFU modes. Connecting is first, so
 * default(ConnectKind) is Connecting, not None.
 */
namespace calriVio.MsgModel
{
    /// <summary>
    /// 设备连接追踪
    /// </summary>
    public enum ConnectKind
    {
        Connecting, 

        NormalConnect, 

        NormalDisConnect, 

        RecoverConnect, 

        RecoverDisConnect, 

        DFUConnect, 

        DFUDisConnect, 

        MoreThanOneDeviceConnected, 

        None,

        /// <summary>
        /// The shell's device messages (PhoneTrans.Shell MainWindowViewModel): a device connected, a device
        /// removed; the data cache (PhoneTrans.Module.Base DataCacheManager) drops a removed device's data (Cancel).
        /// </summary>
        Connected,

        UnConnect,

        Cancel = UnConnect
    }
}
