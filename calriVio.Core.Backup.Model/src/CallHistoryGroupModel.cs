/*
 * Groups call records under one name and number; History starts empty so calls can be added at
 * once.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class CallHistoryGroupModel
	{

		public string Name { get; set; }

		public string PhoneNumber { get; set; }

		public List<CallHistoryModel> History { get; set; } = new List<CallHistoryModel>();
	}
}
