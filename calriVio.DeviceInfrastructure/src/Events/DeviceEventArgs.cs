using System;

namespace calriVio.DeviceInfrastructure.Events
{
    /// <summary>
    /// Where a device's connection stands while the shell's prompts wait on it: the prompt windows
    /// stay open while the state they were opened for lasts.
    /// </summary>
    public enum ConnectResultType
    {
        Connecting,
        WaitPassword,
        TrustComputer,
        Need_Input_Password,
        Pair_Claimed,
        Need_TrustDevice,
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
