/*
 * Names backup password operations numbered 0 to 3; an unset value reads as Remove.
 */
namespace PhoneTrans.Enums.iOS
{
	public enum BackupPasswordOperationEnum
	{

		Remove,

		Set,

		AutoSet,

		Verify
	}
}
