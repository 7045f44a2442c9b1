namespace AppTrans.Interactive.Enums.AppMainInfo
{
    /// <summary>
    /// 版本
    /// </summary>
    public enum VersionKinds
    {
        /// <summary>
        /// 免费备份版
        /// </summary>
        Free,

        /// <summary>
        /// 拷贝版本
        /// </summary>
        Pro,

        /// <summary>
        /// 试用版
        /// </summary>
        Trial,

        /// <summary>
        /// 正式版
        /// </summary>
        Full,
    }
}
