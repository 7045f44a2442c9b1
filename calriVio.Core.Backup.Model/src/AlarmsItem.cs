/*
 * Holds one calendar alert's type, time value, proximity and location-based flag, with no logic.
 */
using System;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class AlarmsItem
	{

		public string messageType { get; set; }

		public string pGuid { get; set; }

		public string guid { get; set; }

		public bool isLocationBased { get; set; }

		public long onDate { get; set; }

		public string proximity { get; set; }
	}
}
