namespace AppTrans.Interactive.Enums.PopupWindow
{
    /// <summary>
    /// The combined choices, OKCancel and YesNo, are their own members and not flags, so they
    /// cannot be ORed from single buttons. With Custom, the window's own button text applies.
    /// </summary>
    public enum ConfirmationWindowButtonType
    {
        /// <summary>
        /// OK按键
        /// </summary>
        Ok,

        /// <summary>
        /// Cancel按键
        /// </summary>
        Cancel,

        /// <summary>
        /// OK Cancel按键
        /// </summary>
        OKCancel,

        /// <summary>
        /// Yes按键
        /// </summary>
        Yes,

        /// <summary>
        /// No按键
        /// </summary>
        No,

        /// <summary>
        /// Yes,No按键
        /// </summary>
        YesNo,

        /// <summary>
        /// 自定义
        /// </summary>
        Custom,

        /// <summary>
        /// 更新 取消
        /// </summary>
        UpdateCancel,

        /// <summary>
        /// 知道了 (AppTrans.Module.Base's ConfirmationViewModel: a "got it" button; with cancel before or after it)
        /// </summary>
        GotIt,

        CancelGotIt,

        GotItAndCancel,

        /// <summary>
        /// AppTrans.Module.Base's WhatsApp guide: the prompts to grant full disk access and the Android permissions
        /// </summary>
        OpenFullDiskAccess,

        OpenAndroidPermission,

        // The install module's names (AppTrans.Module.Install)
        OK = Ok,
        Yes_No = YesNo
    }
}
