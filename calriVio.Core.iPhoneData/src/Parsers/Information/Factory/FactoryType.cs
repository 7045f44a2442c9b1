namespace calriVio.Core.iPhoneData.Parsers.Information.Factory
{
    /// <summary>
    /// iPhone类型(Backup文件，Service服务)
    /// </summary>
    public enum FactoryType
    {
        /// iTunes Backup [Backup]
        Backup = 0,

        /// Web Service [Service]
        Service = 1
    }
}
