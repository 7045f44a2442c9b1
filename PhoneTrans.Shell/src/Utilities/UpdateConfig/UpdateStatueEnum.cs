/*
 * Outcome codes for an update download or query; UpdateInfo.UpdateState holds one and defaults to
 * None (0).
 */
namespace PhoneTrans.Shell.Utilities.UpdateConfig
{
    public enum UpdateStatueEnum
    {
        None = 0,       // initial value
        Success = 1,    //  download success
        Failed = 2,     //  download failed
        NoNetwork = 3,
        ServerRespondError = 4,
        NetworkNotAllowAccess = 5,
        BadRequest = 6,
        MaximumRetries = 7,
        ServiceUnavailable = 8,
        ConnectionFailed = 9,
        Exception = 10,
        ParseJsonDataFailed = 11,
        ServiceDataError = 12
    }
}
