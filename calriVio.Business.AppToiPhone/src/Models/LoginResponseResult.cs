/*
 * Lists the outcomes a login attempt can report, including network failure.
 */
namespace calriVio.Service.AppStore.Enums
{
    /// <summary>
    /// 登录返回结果类型
    /// </summary>
    public enum LoginResponseResult
    {
        Error,
        Unknow,
        Commplete,
        Cetifi,
        Lock,
        NotActive,
        NetworkError,
        Success,
        SUCCESS = Success,
        /// <summary>
        /// The account asks for its second-factor code.
        /// </summary>
        FAILED_SECOND,
        NeedInputVerificationCode = FAILED_SECOND,
        /// <summary>
        /// PhoneTrans.Module.Base's names: the sign-in asks for the two-factor code (again, after a resend), and a
        /// sign-in that succeeded.
        /// </summary>
        NeedTwoFactorVerificationCode = FAILED_SECOND,
        Login2FA = FAILED_SECOND,
        successful = Success,
        SecurityCodeError
    }

}
