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
        None = -1,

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
        All,

        /// <summary>
        /// Kinds of a backup record that AppTrans.Module.Restore's confirmation list asks for (the apps' own account,
        /// a third party's); no backup is written with them.
        /// </summary>
        Self,
        Third,

        // The install module's names (AppTrans.Module.Install) for what the app data service (calriVio.Service.iTunesBackup.AppDataTransfer) reports of a
        // package: 1 an app alone, 2 app data alone, 3 an app with its data.
        IPAData = App,
        IPAData_ReBuy = AppData,
        IPAData_Update = All
    }
}
