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
		// (090) hands Google's contacts and calendars on as BackupToComputer.
		PC = Computer,
		iTunes = iTunesLibrary,
		BackupToComputer = Google
	}
}
