/*
 * Describes one item for change comparison, with an optional nested MessageList; GetCloneData
 * copies the item and one level of children, skipping children whose DataType is 1.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class IncreasseModel
	{

		public string DataGuid { get; set; }

		public double ModifyData { get; set; }

		public int DataType { get; set; } = -1;

		public string Title { get; set; }

		public int RowID { get; set; }

		public List<IncreasseModel> MessageList { get; set; }

		public bool IsCompared { get; set; }

		public string ChatIdentifier { get; set; }

		public string ServiceName { get; set; }

		public IncreasseModel GetCloneData()
		{
			IncreasseModel increasseModel = new IncreasseModel()
			{
				DataGuid = this.DataGuid,
				DataType = this.DataType,
				ModifyData = this.ModifyData,
				Title = this.Title,
				RowID = this.RowID
			};
			// A null MessageList stays null in the clone, while an empty one yields a new empty
			// list.
			if (this.MessageList != null)
			{
				increasseModel.MessageList = new List<IncreasseModel>();
				for (int i = 0; i < this.MessageList.Count; i++)
				{
					// For children with DataType values {2, 1, 3} the clone gets two entries;
					// copied children keep MessageList null, and IsCompared, ChatIdentifier and
					// ServiceName fall back to defaults at both levels.
					if (this.MessageList[i].DataType != 1)
					{
						IncreasseModel increasseModel2 = new IncreasseModel
						{
							DataGuid = this.MessageList[i].DataGuid,
							DataType = this.MessageList[i].DataType,
							ModifyData = this.MessageList[i].ModifyData,
							Title = this.MessageList[i].Title,
							RowID = this.MessageList[i].RowID
						};
						increasseModel.MessageList.Add(increasseModel2);
					}
				}
			}
			return increasseModel;
		}
	}
}
