namespace AppTrans.Interactive.Enums.DeviceData
{
    /// <summary>
    /// 设备类型枚举
    /// </summary>    
    public enum DeviceTypeEnum
    {
        /// <summary>
        /// The implicit numbering starts with unknown = 0, so a default(DeviceTypeEnum) reads as
        /// unknown.
        /// </summary>
        unknown,

        iPhone,

        iPhonex,

        iPodTouch,

        iPod,

        iPad,

        Android,

        /// <summary>
        /// The device panels of the themes (AppTrans.Theme.Default, calriVio.CustomControl) also name these.
        /// </summary>
        iOS,

        Test,

        iPhone4,

        iPhone5,

        iPhone10,

        /// <summary>
        /// The install module's names (AppTrans.Module.Install, its device picture converter).
        /// </summary>
        IPhone4s,
        None = unknown,
        IPhone4 = iPhone4,
        IPhone5 = iPhone5,
        IPad = iPad,
    }
}
