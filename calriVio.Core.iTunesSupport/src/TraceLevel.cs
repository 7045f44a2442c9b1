namespace calriVio.Core.iTunesSupport
{
    /// <summary>
    /// 需要使用iMobieTrace日志库来跟踪记录信息是详细还是普通的枚举
    /// </summary>
    public enum TraceLevel
    {
        /// <summary>
        /// 普通级信息日志
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 详细级信息日志
        /// </summary>
        All = 1
    }
}
