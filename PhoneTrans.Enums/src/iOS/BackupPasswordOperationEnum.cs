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

		Verify,

		// The backup password dialog's names (PhoneTrans.Module.Base DeviceBackupPasswordViewModel): the current
		// password to none, none to a new one typed twice, the given old one to the given new one
		// without asking, and the current password checked (kept as it is).
		ChangeNoPassword = Remove,
		ChangeMissCurrentPassword = Set,
		ChangeHaveOldPassword = AutoSet,
		ChangeWithPassword = Verify
	}
}
