namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// 权限限制 返回 状态
    /// </summary>
    public enum HttpPermissionEnum
    {
        /// <summary>
        /// nfs 访问 
        /// </summary>
        READ_EXTERNAL_STORAGE,
        /// <summary>
        /// nfs写入
        /// </summary>
        WRITE_EXTERNAL_STORAGE,
        /// <summary>
        /// 访问相册
        /// </summary>
        CAMERA,

        /// <summary>
        /// 读取联系人
        /// </summary>
        READ_CONTACTS,
        /// <summary>
        /// 写入联系人
        /// </summary>
        WRITE_CONTACTS,
        /// <summary>
        /// 读取通话历史记录
        /// </summary>
        READ_CALL_LOG,
        /// <summary>
        /// 写入通话历史记录
        /// </summary>
        WRITE_CALL_LOG,

        /// <summary>
        /// 读取短信
        /// </summary>
        READ_SMS,

        /// <summary>
        /// 读取日历
        /// </summary>
        READ_CALENDAR,
        /// <summary>
        /// 写入日历
        /// </summary>
        WRITE_CALENDAR
    }
}
