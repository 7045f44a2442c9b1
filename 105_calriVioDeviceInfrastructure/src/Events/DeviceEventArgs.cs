using System;

namespace calriVio.DeviceInfrastructure.Events
{
    /// <summary>
    /// Where a device's connection stands. A device that waits on the user is asked under the Need_*
    /// name of what it waits for, which is the same state the prompt window then waits on: the
    /// window stays open while the device stays in it.
    /// </summary>
    public enum ConnectResultType
    {
        //等待设备设置完成(未激活的设备)
        Connecting,
        //等待输入锁屏密码
        WaitPassword,
        //等待信任此电脑
        TrustComputer,
        //设备不再等待
        Passed,

        Need_Input_Password = WaitPassword,
        Pair_Claimed = Connecting,
        Need_TrustDevice = TrustComputer,
    }

    /// <summary>
    /// One device's connect, disconnect or prompt notice; DeviceID is the key the device is looked
    /// up by (the Android serial number, the iOS UDID).
    /// </summary>
    public class DeviceEventArgs : EventArgs
    {
        public string DeviceID { get; set; }

        public string DeviceName { get; set; }

        public ConnectResultType ConnectResultType { get; set; }
    }
}
