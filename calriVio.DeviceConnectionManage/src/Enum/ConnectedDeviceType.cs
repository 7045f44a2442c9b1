/*
 * Tags events and DeviceBox entries as Android or iOS; Android is the zero default.
 */
namespace calriVio.DeviceConnectionManage.Enum
{
    public enum ConnectedDeviceType
    {
        Android,
        iOS,

        // The restore's name (PhoneTrans.RestoreiOS) for the iPhone it waits to reconnect.
        iPhone = iOS
    }
}
