/*
 * Static connection settings: a PC-side port that can be reassigned, fixed phone-side port
 * numbers, the Android package and launch activity names, and the file name of the phone service
 * APK.
 */
namespace Core.AndroidConnect.USB.Info
{
    public class DeviceConfig
    {
        /// <summary>
        /// 电脑端口号
        /// </summary>
        public static int port = 50000;

        /// <summary>
        /// 手机端口号
        /// </summary>
        public readonly static int phonePort = 9908;

        public readonly static int phoneSocket = 9988;

        public readonly static string packageName = "com.calrivio.phonetrans";

        public readonly static string activity = ".view.activity.LaunchActivity";

        /// <summary>
        /// 手机服务
        /// </summary>
        public readonly static string appPath = "imobieservice.apk";
    }
}
