/*
 * Reads, counts, adds, edits and deletes phone bookmarks over one shared MobieSyncBase sync
 * helper. Each public operation opens a session on the bookmark domain (query, insert or modify).
 * Write operations then send one SDMessageProcessChanges plist per record, built by
 * PrepareBookmarkPlist, and most operations end the session only when the sync status flag is set.
 * QueryBookmarks turns the reply's record dictionary into flat Bookmark objects, and GroupBookmark
 * links them level by level into a tree under the root folders. QueryBookmarkKeys fills the key
 * list that DeleteAllBookmarks later walks, so it has to run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Utilities.Plist;
using Microsoft.Win32;

namespace calriVio.Core.iPhoneData.Parsers.Information.Service
{
	/// <summary>
	///     Service_Bookmark.Implimation com.apple.device.Bookmark
	/// </summary>
	public class Service_Bookmark : IServiceBookmark
	{
		// define event
		public event AddBoomarkCompleteHandler AddBoomarkCompleteEvent;
		/// <summary>
		/// Raised with isFail false when an item is skipped because isSkip was set. Raised with
		/// true when a non-folder insert gets a null or empty reply.
		/// </summary>
		public event FailOrSkipHandler FailOrSkipEvent;

		public delegate void AddBoomarkCompleteHandler(string bookmarkName);

		public delegate void FailOrSkipHandler(Bookmark item, bool isFail);

		/// <summary>
		/// Filled only by QueryBookmarkKeys; while it is empty, DeleteAllBookmarks returns false
		/// without opening a session.
		/// </summary>
		private List<string> bookmarkKeys = new List<string>();
		/// <summary>
		/// Holds the raw record dictionary, keyed by record key, from the latest QueryBookmarks
		/// call.
		/// </summary>
		private Dictionary<string, object> AllBookmarksDict;
		/// <summary>
		/// Read by InsertBookmarks, which clears it after skipping one item, so each time it is set
		/// exactly one bookmark is skipped.
		/// </summary>
		public bool isSkip;
		private MobieSyncBase mobieSyncInstence;
		private IPod _ipod;

		public Service_Bookmark()
		{
			mobieSyncInstence = new MobieSyncBase();
		}


		/// <summary>
		///     This class extended from IBookmarkBase
		/// </summary>
		/// <returns>true for bookmark service is valid or false otherwise</returns>
		public bool CheckBookmarkValid()
		{
			return mobieSyncInstence.IsICloudOpen(ServiceType.Bookmarks);
		}

		public List<Bookmark> QueryBookmarks()
		{
			List<Bookmark> retData = null;
			try
			{
				// The first reply carries the record dictionary, which GetDictionaryFromReply
				// pulls out.
				List<object> replyMsg = mobieSyncInstence.StartQuerySession(ServiceParameter.BookmarkDomain);
				Dictionary<string, object> dictConverted = mobieSyncInstence.GetDictionaryFromReply(replyMsg);
				AllBookmarksDict = dictConverted;
				// Keeps acknowledging until the device answers that it is ready to receive
				// changes, or the reply is null; only then is the session ended.
				do
				{
					replyMsg = mobieSyncInstence.SendMessageGetReply(mobieSyncInstence.mobieSync.SendMsg, true);
				} while (replyMsg != null && replyMsg[0].ToString().Trim() != "SDMessageDeviceReadyToReceiveChanges");
				if (mobieSyncInstence.mobieSync.MobileSyncStatus)
				{
					mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
				}

				retData = ConvertDictionaryToBookmarks(dictConverted);
			}
			catch (Exception e)
			{
				// On any failure retData stays null, so the method returns null rather than an
				// empty list.
				Trace.TraceError($"QueryBookmarks Failed!Message:{e.Message},Stack:{e.StackTrace}");
			}

			if (retData == null) return null;

			List<Bookmark> rootFolders = new List<Bookmark>();
			// Moves every parentless folder into rootFolders as a root. The i-- after RemoveAt revisits
			// the slot that the next item shifted into; for example, removing index 2 moves index
			// 3 to 2, and index 2 is checked again.
			for (int i = 0; i < retData.Count; i++)
			{
				if (retData[i].IsFolder == true && retData[i].ParentKeys.Count == 0)
				{
					rootFolders.Add(retData[i]);
					retData.RemoveAt(i);
					i--;
				}
			}

			List<Bookmark> otherBookmarks = new List<Bookmark>();
			otherBookmarks.AddRange(retData);
			// The returned list holds the root folders, with all descendants reachable through
			// their Children.
			GroupBookmark(rootFolders, otherBookmarks);
			return rootFolders;
		}

		/// <summary>
		/// Handles one tree level per call. Each item whose first parent key matches a folder in
		/// the current level goes into that folder's Children and leaves data. Folders found this
		/// way form the next level, and recursion stops when a level is empty. For example, an item
		/// whose ParentKeys[0] is "F1" joins the Children of the folder keyed "F1". Items with no
		/// parent keys are appended to the folder list passed in; at the top call that list is the
		/// one QueryBookmarks returns.
		/// </summary>
		private void GroupBookmark(List<Bookmark> folder, List<Bookmark> data)
		{
			if (folder.Count == 0) return;
			List<Bookmark> newfold = new List<Bookmark>();
			for (int i = 0; i < data.Count; ++i)
			{
				Bookmark parent = folder.FirstOrDefault(p => p.Key == data[i].ParentKeys.FirstOrDefault());
				if (parent != null)
				{
					parent.Children.Add(data[i]);
					if (data[i].IsFolder == true)
					{
						newfold.Add(data[i]);
					}
				}
				else
				{
					if (data[i].ParentKeys.Count == 0)
					{
						folder.Add(data[i]);
					}

					continue;
				}

				// Only attached items are removed, and --i keeps the index on the item that
				// shifted into this slot.
				data.RemoveAt(i);
				--i;
			}

			GroupBookmark(newfold, data);
		}

		/// <summary>
		///     The count of bookmarks
		/// </summary>
		/// <returns>BookmarksCount - int</returns>
		public int QueryBookmarksCount()
		{
			// Counts, across all records, the keys that contain "url"; for example, three records
			// of which two carry a url give 2.
			int retCount = 0;
			List<object> replyMsg = mobieSyncInstence.StartQuerySession(ServiceParameter.BookmarkDomain);
			Dictionary<string, object> dictConverted = null;
			if (replyMsg != null)
			{
				foreach (object reply in replyMsg)
				{
					// If the reply holds several dictionaries, the last one wins.
					if (typeof (Dictionary<string, object>).IsAssignableFrom(reply.GetType()))
					{
						dictConverted = (Dictionary<string, object>) reply;
					}
				}
			}

			if (dictConverted != null)
			{
				foreach (object obj in dictConverted.Values)
				{
					foreach (string key in (obj as Dictionary<string, object>).Keys)
					{
						if (key.Contains("url"))
						{
							retCount++;
						}
					}
				}
			}

			if (mobieSyncInstence.mobieSync.MobileSyncStatus)
			{
				mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
			}
			return retCount;
		}

		/// <summary>
		///     Adds Bookmarks
		/// </summary>
		/// <param name="bookmarks">the bookmarks to be added</param>
		/// <returns>true for success or false otherwise</returns>
		public bool InsertBookmarks(List<Bookmark> bookmarks)
		{
			List<object> replyMsg = null;
			// Always returns true, so failures surface only through FailOrSkipEvent. Null items
			// are passed over without any event.
			mobieSyncInstence.InsertSession(ServiceParameter.BookmarkDomain, ServiceParameter.BookmarkAnchor);
			foreach (Bookmark item in bookmarks)
			{
				if (isSkip)
				{
					isSkip = false;
					if (FailOrSkipEvent != null)
						FailOrSkipEvent(item, false);
				}
				else
				{
					if (item != null)
					{
						string _value = PListReadWrite.writeXml(PrepareBookmarkPlist(item,InformationOperationType.Insert));
						replyMsg = mobieSyncInstence.SendMessageGetReply(_value, true);
						// Folders are sent but raise no events. A failed non-folder raises the
						// failure event and then AddBoomarkCompleteEvent as well, so every
						// non-folder item is reported as complete once.
						if (item.IsFolder == false)
						{
							if (replyMsg == null || replyMsg.Count == 0)
							{
								if (FailOrSkipEvent != null)
									FailOrSkipEvent(item, true);
							}

							if (AddBoomarkCompleteEvent != null)
								AddBoomarkCompleteEvent(item.Name);
						}
					}
				}
			}

			if (mobieSyncInstence.mobieSync.MobileSyncStatus)
			{
				mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
			}

			return true;
		}

		/// <summary>
		///     Modify the Bookmarks
		/// </summary>
		/// <param name="bookmarks">the bookmarks to be modified</param>
		/// <returns>true for success or false otherwise</returns>
		public bool ModifyBookmarks(List<Bookmark> bookmarks)
		{
			// Replies are not inspected, so the result is always true.
			mobieSyncInstence.ModifySession(ServiceParameter.BookmarkDomain, ServiceParameter.BookmarkAnchor);
			foreach (Bookmark item in bookmarks)
			{
				string _value = PListReadWrite.writeXml(PrepareBookmarkPlist(item,InformationOperationType.Modify));
				mobieSyncInstence.SendMessageGetReply(_value, true);
			}

			if (mobieSyncInstence.mobieSync.MobileSyncStatus)
			{
				mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
			}

			return true;
		}

		/// <summary>
		///     Deletes Bookmarks
		/// </summary>
		/// <param name="bookmarks">the bookmarks to be deleted</param>
		/// <returns>true for success or false otherwise</returns>
		public bool DeleteBookmarks(List<Bookmark> bookmarks)
		{
			string _value = "";

			// Deletes go through a modify session; each message carries only the record key mapped
			// to the empty-parameter marker.
			mobieSyncInstence.ModifySession(ServiceParameter.BookmarkDomain, ServiceParameter.BookmarkAnchor);
			foreach (Bookmark item in bookmarks)
			{
				_value = PListReadWrite.writeXml(PrepareBookmarkPlist(item, InformationOperationType.Delete));
				mobieSyncInstence.SendMessageGetReply(_value, true);
			}

			if (mobieSyncInstence.mobieSync.MobileSyncStatus)
			{
				mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
			}

			return true;
		}

		/// <summary>
		///     Get Boomkark keys from bookmark infomation
		/// </summary>
		/// <returns>true for success or false otherwise</returns>
		public bool QueryBookmarkKeys()
		{
			bool retBool = false;
			List<object> replyMsg = null;

			try
			{
				// If the reply has no records, bookmarkKeys keeps the keys from any earlier call.
				replyMsg = mobieSyncInstence.StartQuerySession(ServiceParameter.BookmarkDomain);
				Dictionary<string, object> dictConverted = mobieSyncInstence.GetDictionaryFromReply(replyMsg);
				if (dictConverted != null && dictConverted.Any())
				{
					bookmarkKeys = dictConverted.Keys.ToList();
				}

				retBool = true;
			}
			catch (Exception)
			{
				retBool = false;
			}
			finally
			{
				// Unlike the other operations, this ends the session without checking the status
				// flag.
				mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
			}

			return retBool;
		}

		public bool DeleteAllBookmarks()
		{
			bool retBool = false;
			string _value = "";
			if (bookmarkKeys.Any())
			{
				try
				{
					mobieSyncInstence.ModifySession(ServiceParameter.BookmarkDomain, ServiceParameter.BookmarkAnchor);
					foreach (string key in bookmarkKeys)
					{
						// Builds the same message layout that PrepareBookmarkPlist produces for
						// Delete, one message per stored key.
						List<object> message = new List<object>() {"SDMessageProcessChanges", ServiceParameter.BookmarkDomain};
						Dictionary<string, object> records = new Dictionary<string, object>();
						records[key] = "___EmptyParameterString___";
						message.Add(records);
						message.Add(false);
						message.Add("___EmptyParameterString___");
						_value = PListReadWrite.writeXml(message);
						mobieSyncInstence.SendMessageGetReply(_value, true);
					}

					retBool = true;
				}
				catch
				{
					retBool = false;
				}
				finally
				{
					if (mobieSyncInstence.mobieSync.MobileSyncStatus)
					{
						mobieSyncInstence.EndSession(ServiceParameter.BookmarkDomain);
					}
				}
			}

			return retBool;
		}

		#region private methods

		/// <summary>
		/// Builds the five-part message: command name, domain, record dictionary, false, and the
		/// empty-parameter marker. Insert and Modify send the full record, and Delete sends only
		/// the key. Any other operation type sends an empty record dictionary.
		/// </summary>
		private List<object> PrepareBookmarkPlist(Bookmark bookmark, calriVio.Core.iPhoneData.CommonEnum.InformationOperationType operateType)
		{
			List<object> value = new List<object>();
			value.Add("SDMessageProcessChanges");
			value.Add(ServiceParameter.BookmarkDomain);
			Dictionary<string, object> records = new Dictionary<string, object>();
			switch (operateType)
			{
				case InformationOperationType.Insert:
					records = ConvertBookmarksToDictionary(bookmark);
					break;
				case InformationOperationType.Modify:
					records = ConvertBookmarksToDictionary(bookmark);
					break;
				case InformationOperationType.Delete:
					records.Add(bookmark.Key, "___EmptyParameterString___");
					break;
				case InformationOperationType.none:
					break;
				case InformationOperationType.Query:
					break;
				default:
					break;
			}
			value.Add(records);
			value.Add(false);
			value.Add("___EmptyParameterString___");
			return value;
		}

		private List<Bookmark> ConvertDictionaryToBookmarks(Dictionary<string, object> dictConverted)
		{
			List<Bookmark> items = new List<Bookmark>();
			if (dictConverted == null)
			{
				return items;
			}

			foreach (KeyValuePair<string, object> bookmarkItem in dictConverted)
			{
				Bookmark item = new Bookmark();
				item.Key = bookmarkItem.Key;
				var valueDict = new Dictionary<string, object>();
				// Each record value has to be a Dictionary<string, object>; anything else throws,
				// which QueryBookmarks catches and turns into a null result.
				valueDict = (Dictionary<string, object>) bookmarkItem.Value;
				foreach (string key in valueDict.Keys)
				{
					if (key != null)
					{
						switch (key)
						{
							case "name":
								item.Name = (string) valueDict[key] ?? "";
								break;
							case "com.apple.syncservices.RecordEntityName":
								item.RecordEntityName = (string) valueDict[key];
								// Any entity name containing "folder", in any letter case, marks
								// the record as a folder. Keys not listed in this switch are
								// ignored.
								if (item.RecordEntityName.ToLower().Contains("folder"))
								{
									item.IsFolder = true;
								}

								break;
							case "url":
								item.Url = (string) valueDict[key] ?? "";
								break;
							case "parent":
								// Every parent entry is cast to string, in the order the device
								// sent them.
								var keys = (List<object>) valueDict[key];
								if (keys != null)
								{
									foreach (string k in keys)
									{
										item.ParentKeys.Add(k);
									}
								}

								break;
							case "position":
								// The position has to arrive as a boxed long for this cast to
								// work.
								item.Position = (long)valueDict[key];
								break;
						}
					}
				}

				items.Add(item);
			}

			return items;
		}

		/// <summary>
		/// Produces a single-entry dictionary keyed by the bookmark's Key. Name and url are left
		/// out when empty, RecordEntityName is always included, and only the first parent key is
		/// sent.
		/// </summary>
		private Dictionary<string, object> ConvertBookmarksToDictionary(Bookmark item)
		{
			var records = new Dictionary<string, object>();
			Dictionary<string, object> record = new Dictionary<string, object>();
			if (!string.IsNullOrEmpty(item.Name))
			record.Add("name", item.Name);
			record.Add("com.apple.syncservices.RecordEntityName", item.RecordEntityName);

			if (!string.IsNullOrEmpty(item.Url))
			{
				record.Add("url", item.Url);
			}

			if (item.ParentKeys != null && item.ParentKeys.Count > 0)
			{
				List<object> parents = new List<object>();
				parents.Add(item.ParentKeys[0]);
				record.Add("parent", parents);
			}

			// A long always converts to a non-empty string, so position is always included.
			if (!string.IsNullOrEmpty(item.Position.ToString()))
			{
				record.Add("position", item.Position);
			}

			records.Add(item.Key, record);
			return records;
		}

		#endregion

		public IPod devicePod
		{
			set
			{
				_ipod = value;
				// Hands the device to the sync helper as well, so later sessions talk to it.
				this.mobieSyncInstence.ipod = _ipod;
			}
			get
			{
				return _ipod;
			}
		}

		public bool OpenBookmarkService()
		{
			// Passes the current device to the helper again before opening the bookmark sync
			// service.
			this.mobieSyncInstence.ipod = _ipod;
			return mobieSyncInstence.OpenMobileSync(ServiceType.Bookmarks);
		}

		public void CloseBookmarkService()
		{
			mobieSyncInstence.CloseMobileSync();
		}

		public object getBookmarkObject()
		{
			return this;
		}
	}
}
