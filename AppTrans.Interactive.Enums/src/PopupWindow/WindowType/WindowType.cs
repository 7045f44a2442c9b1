namespace AppTrans.Interactive.Enums.PopupWindow.WindowType
{
    /// <summary>
    /// 窗口
    /// </summary>
    public enum PopupWindow
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        ReturnResult,

        /// <summary>
        /// This member has the same name as the enum declared below, and in this namespace the
        /// unqualified name refers to the enum type.
        /// </summary>
        iOSBackupPassword,
    }

    public enum iOSBackupPassword
    {
        /// <summary>
        /// ConfirmType is the only key, with the value 0.
        /// </summary>
        ConfirmType
    }
}
