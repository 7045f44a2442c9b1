namespace calriVio.Core.iTunesSupport
{
    /// <summary>
    /// 应用模式枚举。
    /// </summary>
    public enum ApplicationMode
    {
        /// <summary>
        /// 安装应用。
        /// </summary>
        Install,
        /// <summary>
        /// 卸载应用。
        /// </summary>
        Uninstall,
        /// <summary>
        /// 备份应用。
        /// </summary>
        Backup
    }
}
