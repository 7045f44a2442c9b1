/*
 * Writes each selected call group to a plain-text file of fixed-width columns. For each group, it
 * builds a list of call type names from the enum and writes a title line and a divider line. Then
 * come a header row and one row for each call whose IsChecked is true. A failure while writing one
 * group is caught, and the loop moves on to the next group.
 */
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace AppTrans.Module.Base.Tools
{
	public class CallHistoryToTxt : HistoryExport
	{
		/// <summary>
		/// Enum names in Enum.GetValues order, rebuilt for every group.
		/// </summary>
		private List<string> _callType;
		public override void HistoryToExport()
		{
			base.HistoryToExport();
			if (this._savePath == null)
			{
				this._savePath = ApplicationTool.GetExportDocPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Calls");
			}
			// The progress total counts every group the loop writes, including groups
			// whose IsChecked is null.
			this._count = Enumerable.Count(
                this.socialDetailModel.CallCollection, (SocialCallGroupModel prop) => prop.IsChecked != new bool?(false));
			foreach (SocialCallGroupModel callGroup in this.socialDetailModel.CallCollection)
			{
                bool? isChecked = callGroup.IsChecked;
                // Skips only groups whose IsChecked is exactly false; null counts as selected.
                if (!(isChecked.GetValueOrDefault() == false & isChecked.HasValue))
				{
					if (this.stopFlag)
					{
						break;
					}
					try
					{
						string newSavePath = base.GetNewSavePath(Path.Combine(this._savePath, callGroup.CallTitle ?? "Calls"), ".txt");
						this._callType = new List<string>();
						Array values = Enum.GetValues(typeof(AppTrans.Interactive.Enums.SocialApp.CallEnum));
						foreach (var value in values)
						{
							this._callType.Add(value.ToString());
						}
						using (FileStream fileStream = new FileStream(newSavePath, FileMode.OpenOrCreate))
						{
							StreamWriter streamWriter = new StreamWriter(fileStream);
							streamWriter.WriteLine(callGroup.CallTitle);
							streamWriter.WriteLine("-------------------------------------------------------------------------------------------------------------------");
							string rowFormat = "{0}{1}{2}";
							streamWriter.WriteLine(string.Format(rowFormat, new object[]
							{
								"type".PadRight(50),
								"PhoneNumber".PadRight(50),
								"Date".PadRight(50)
							}));
                            // A null CallList throws here after the header lines are written, and
                            // the catch below handles it.
                            foreach (SocialCallModel call in callGroup.CallList)
							{
                                isChecked = call.IsChecked;
                                if (isChecked.GetValueOrDefault() == true & isChecked.HasValue)
                                {
                                    // The type name is looked up by the call type's numeric value
                                    // as a position in _callType, and each column is padded to 50
                                    // characters.
                                    streamWriter.WriteLine(string.Format(rowFormat, new object[]
									{
										this._callType[(int)call.CallType].PadRight(50),
										(call.PhoneNumber ?? string.Empty).PadRight(50),
										(call.DatetimeStr ?? string.Empty).PadRight(50)
									}));
								}
							}
							streamWriter.Close();
						}
						// _index advances whether the group succeeded or threw, so it always
						// matches the number of groups attempted.
						this._index++;
					}
					catch (Exception)
					{
						this._index++;
					}
				}
			}
		}
	}
}
