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

		iTunesLibrary
	}
}
