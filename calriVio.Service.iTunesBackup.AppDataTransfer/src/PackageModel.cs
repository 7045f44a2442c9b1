using System;

namespace calriVio.Service.iTunesBackup.AppDataTransfer
{
    /// <summary>
    /// Plain data holder describing one app package; it carries no behaviour, so every value is
    /// whatever the caller assigned.
    /// </summary>
    public class PackageModel
    {
        /// <summary>
        /// 包名
        /// </summary>
        public string IndentifyName { get; set; }

        /// <summary>
        /// 判断目标设备是否已安装(一个设备运行的),包名和版本一致
        /// </summary>
        public bool isTargetExist { get; set; }


        /// <summary>
        /// 包版本（旧包的版本）
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// package name
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// package size
        /// </summary>
        public Int64 PackageSize { get; set; }


    }
}
