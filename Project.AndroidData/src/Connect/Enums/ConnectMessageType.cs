/*
 * Names the connection steps reported to the user, from APK install and app start to ADB driver
 * setup.
 */
namespace Project.AndroidData.Connect.Enums
{
    /// <summary>
    /// Implicit values run 0 to 4 in declaration order, so inserting a member renumbers those after
    /// it.
    /// </summary>
    public enum ConnectMessageType
    {
        /// <summary>
        /// 正在安装APK
        /// </summary>
        InstallingApk,
        /// <summary>
        /// 正在启动APP
        /// </summary>
        StartupApp,
        /// <summary>
        /// 允许USB安装
        /// </summary>
        Radar_Allow,
        /// <summary>
        /// 安装ADB驱动
        /// </summary>
        InstallADBDriver,
        /// <summary>
        /// 安装ADB驱动完成
        /// </summary>
        InstallADBDriverSuccessfully,
    }
}
