namespace AppTrans.Interactive.EventMessage.Enums
{
    /// <summary>
    /// 当前账户状态
    /// </summary>
    public enum AccountStatusEnum
    {
        /// <summary>
        /// NotSet is first, so the default value means no account status has been assigned.
        /// Reordering the members changes their numeric values if they are ever cast to int.
        /// </summary>
        NotSet,
        /// <summary>
        /// 退出
        /// </summary>
        SignOut,

        /// <summary>
        /// 未订阅登录
        /// </summary>
        SignInWidthFree,

        /// <summary>
        /// 已订阅但达到设备上限
        /// </summary>
        SignInButOverDevice,

        /// <summary>
        /// 已订阅但达到电脑上限
        /// </summary>
        SignInButOverPC,

        /// <summary>
        /// 订阅平台不匹配
        /// </summary>
        SignInButPlatformNotMatch,

        /// <summary>
        /// 订阅过期
        /// </summary>
        SignInButExpired,
        /// <summary>
        /// 产品不匹配
        /// </summary>
        SignInButProductNotMatch,
    }
}
