/*
 * Connection stages for normal, recovery and DFU modes. None is last, so default(ConnectKind) is
 * Connecting, not None.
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

        None
    }
}
