namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model.FSocket
{
    /// <summary>
    /// A local port that PortManager hands out for an adb forward.
    /// </summary>
    public class PortModel
    {
        public int Port { get; set; }

        public int BindPort { get; set; }

        /// <summary>
        /// False while a caller holds the port; ReleasePort sets it back.
        /// </summary>
        public bool IsAvailiable { get; set; }
    }
}
