namespace calriVio.AndroidCore.Android.AdbTool
{
    /// <summary>
    /// adb argument templates; {0} is the device's serial number. The same commands stand in the
    /// other monitor's ADBTool (calriVio.Service.MobileDeviceMonitor).
    /// </summary>
    public static class AdbCode
    {
        public const string Adb_KillServer = "-s {0} kill-server";
        public const string Adb_KillServerNoSerialNumber = "kill-server";
        public const string Adb_StartServer = "-s {0} start-server";
        public const string Adb_StartServerNoSerialNumber = "start-server";
        public const string Adb_WaitForDevice = "-s {0} wait-for-device";

        /// <summary>
        /// {1} package name.
        /// </summary>
        public const string Shell_StopApp = "-s {0} shell am force-stop {1}";

        /// <summary>
        /// {1} package name, {2} launch activity, {3} the port the app's server is to listen on.
        /// </summary>
        public const string Shell_Startapp = "-s {0} shell am start -n {1}/{2} --ei port {3}";
    }
}
