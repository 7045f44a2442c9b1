/*
 * Lists the outcomes a login attempt can report, including network failure.
 */
namespace calriVio.Business.AppToiPhone.Models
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
        NetworkError
    }

}
