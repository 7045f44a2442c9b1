/*
 * Labels backup sources with codes grouped by hundreds. The default value 0 is iTunes, not
 * Unknown.
 */
namespace PhoneTrans.Enums.Backup
{
	public enum BackupEnum
	{
		Unknown = -1,

		iTunes = 0,

		ATIF = 101,

		ATII = 102,

		ATIA = 103,

		PTI = 201,

		PTA = 202,

		PTF = 203,

		/// <summary>
		/// The program's own backup of single categories (calriVio.Core.BackupExecutor BackupSignleCategory).
		/// </summary>
		SingleData = 204,

		SAWhatsApp = 301,

		SALine = 302,

		SAViber = 303,

		// The iOS backup query's names (PhoneTrans.Query.iOS.Data): its full backup and its backup of single
		// categories, which it unpacks before reading.
		UnKnown = Unknown,
		Fully = PTF,
		Customizable = SingleData,

		// The app query's name (calriVio.Service.AppQuery): the backup of apps that calriVio.Service.iTunesBackup.AppDataTransfer writes ("Backup Type" 204).
		AppTrans = SingleData,
	}
}
