using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model
{
    /// <summary>
    /// Why connecting a phone failed, and which phone.
    /// </summary>
    public class ConnectErrorModel
    {
        public ConnectErrorType ErrorType { get; set; }

        public ConnectModel Device { get; set; }
    }
}
