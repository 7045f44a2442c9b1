/*
 * Lists device kinds numbered 0 to 6; the default value 0 is unknown.
 */
namespace PhoneTrans.Enums.DeviceData
{
	public enum DeviceTypeEnum
	{

		unknown,

		iPhone,

		iPhonex,

		iPodTouch,

		iPod,

		iPad,

		Android,

		none
	}
}
