namespace AppTrans.Interactive.Enums.Backup
{
    /// <summary>
    /// App数据类型
    /// </summary>
    public enum AppDataType
    {
        //Android
        /// <summary>
        /// 空
        /// </summary>
        None,

        /// <summary>
        /// App
        /// </summary>
        App = 0,                            //app

        /// <summary>
        /// 数据
        /// </summary>
        AppData,                            //data

        /// <summary>
        /// app+data
        /// </summary>
        All
    }
}
