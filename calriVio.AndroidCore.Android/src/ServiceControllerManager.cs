using System;
using System.ServiceProcess;

namespace calriVio.AndroidCore.Android
{
    /// <summary>
    /// Names of the Windows services the Apple and AirPlay connections need.
    /// </summary>
    public static class ServiceNameMananger
    {
        public const string AppleMobileDeviceService = "Apple Mobile Device Service";
        public const string BonjourServer = "Bonjour Service";
    }

    public enum UNINSTALL_RESULT
    {
        CA_SERVICE_NOT_FIND = 1060
    }

    public static class ServiceControllerManager
    {
        /// <summary>
        /// 0 when the service runs, CA_SERVICE_NOT_FIND when it is not installed, -1 otherwise.
        /// </summary>
        public static int IsStartedServer(string serverName)
        {
            try
            {
                using (ServiceController controller = new ServiceController(serverName))
                {
                    return controller.Status == ServiceControllerStatus.Running ? 0 : -1;
                }
            }
            catch (InvalidOperationException)
            {
                return (int)UNINSTALL_RESULT.CA_SERVICE_NOT_FIND;
            }
        }
    }
}
