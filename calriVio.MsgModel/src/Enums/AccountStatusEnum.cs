/*
 * Account status codes with explicit numbers, so values that are stored or compared stay stable
 * even if members are reordered; zero means not set.
 */
namespace calriVio.MsgModel.Enums
{
    public enum AccountStatusEnum
    {
        /// <summary>
        /// 未初始化
        /// </summary>
        NotSet=0,
        /// <summary>
        /// 注销
        /// </summary>
        SignOut = 1,
        /// <summary>
        /// 已登录但是为未注册的账号
        /// </summary>
        SignInWidthFree = 2,
        /// <summary>
        /// 已登录但是为认领的账号并且账号绑定数已超出
        /// </summary>
        SignInButOverDevice = 3,
        /// <summary>
        /// These members carry no description, so their meaning rests on the names alone.
        /// </summary>
        SignInButOverPC = 4,
        SignInButPlatformNotMatch=5,
        /// <summary>
        /// 已登录, 正式账号且校验成功包含该授权,但是效期已到
        /// </summary>
        SignInButExpired = 6,
        SignInButProductNotMatch = 7,
    }
}
