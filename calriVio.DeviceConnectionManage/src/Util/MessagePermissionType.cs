/*
 * Outcomes of the default text-message app check, sent to event subscribers.
 */
namespace calriVio.DeviceConnectionManage.Util
{
    public enum MessagePermissionType
    {
        Unknown,
        SystemApp,
        NotSystemApp,
        Error,
    }
}
