using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model.FSocket
{
    /// <summary>
    /// The connect mode SocketFactory records for a phone.
    /// </summary>
    public class SocketModel
    {
        public ConnectModel ConnectModel { get; set; }

        public ConnectedType ConnectType { get; set; }
    }
}
