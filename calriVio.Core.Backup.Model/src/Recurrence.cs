/*
 * Holds one recurrence rule as loose strings, string arrays and numbers with no parsing or checks;
 * interval is nullable, so an unset value stays null rather than 0.
 */
using System;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class Recurrence
	{

		public string[] ByMonth { get; set; }

		public string ByDay { get; set; }

		public string guid { get; set; }

		public string pGuid { get; set; }

		public string freq { get; set; }

		public int? interval { get; set; }

		public string frequencyDays { get; set; }

		public string[] weekDays { get; set; }

		public long recurrenceMasterStartDate { get; set; }

		public string weekStart { get; set; }
	}
}
