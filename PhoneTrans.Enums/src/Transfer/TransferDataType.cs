/*
 * Names transfer sources numbered 0 to 7; the default value 0 is Android.
 */
namespace PhoneTrans.Enums.Transfer
{
	public enum TransferDataType
	{
		Android,

		iOS,

		iCloud ,

		Google,

		Computer ,

		iOSBackup,

		AndroidBackup ,

		iTunesLibrary,

		// The converters' names (DataConvertAdapter) for the same sources; the Google data query
		// (PhoneTrans.Query.Google.Data) hands Google's contacts and calendars on as BackupToComputer.
		PC = Computer,
		iTunes = iTunesLibrary,
		BackupToComputer = Google,

		// The data queries' names: the Android query (PhoneTrans.Query.Android) hands the phone app's data on as Backup,
		// the iOS query (PhoneTrans.Query.iOS.Data) a connected iPhone's records as Device, and the media files that a
		// backup keeps of it, paths on this computer, as iOSDevice.
		Backup = Android,
		Device = iOS,
		iOSDevice = Computer,

		// The transfer's names (PhoneTrans.Transmission): an iOS source and target (IOS), the iPhone's own records as
		// the iOS converter makes them (ITunes, Phone), and the Android phone app's records (File).
		IOS = iOS,
		ITunes = iOS,
		Phone = iOS,
		File = Android
	}
}
