/*
 * Moves parsed source data onto an Android device in two phases. AnalysisData turns each
 * category's items into protobuf records, kept per category in _toDeviceInfoData, or into files
 * whose RelativePath places them on the phone, kept together in _toDeviceData. TransferInfoData
 * then runs one importer per record category, and TransferMediaData runs a single file importer.
 * Progress from both phases is scaled into one 0–100 bar. Disconnect, skip and pause all act on
 * whichever importer is currently stored in import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;

using Shared.BasicData;

using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;

using Google.Protobuf.Collections;

using calriVio.AndroidCore.Backup.Utils;
using calriVio.AndroidCore.Restore.Transfer;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;

using calriVio.Utilities;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Converts;
using calriVio.Utilities.ThreadOperation;
using calriVio.AndroidCore.Backup.Utils;

namespace PhoneTrans.Transmission.Transfer
{
    internal class TransferToAndroid : TransferBase
    {
        #region Member

        /// <summary>
        /// Holds the importer that is currently running, so the disconnect handler,
        /// OnCurretnThreadSkiped and OnThreadPaused reach the active one.
        /// </summary>
        private ImportBase import;

        private bool infoResult = false;

        private bool MediaResult = false;

        private volatile bool _disconnected = false;

        /// <summary>
        /// Either null or a non-empty List&lt;UniversalFileBase&gt;; null makes TransferMediaData
        /// return at once.
        /// </summary>
        private object _toDeviceData = null;

        /// <summary>
        /// Maps each record category to its RepeatedField, which is handed to that category's
        /// importer as it stands.
        /// </summary>
        private Dictionary<MenuItemCategory,object> _toDeviceInfoData = null;

        /// <summary>
        /// 设备基本数据转移的进度占比
        /// </summary>
        private double _transfeerInfoProportion = 0.2;

        #endregion

        /// <summary>
        /// The disconnect subscription made here is removed either by TransferMediaData or by the
        /// handler itself.
        /// </summary>
        public TransferToAndroid(string sourceNumber, string targetNumber,bool isClone)
            : base(sourceNumber, targetNumber, isClone)
        {
            _toDeviceInfoData = new Dictionary<MenuItemCategory, object>();
            DeviceManager.Instance.DisconnectEvent += Instance_DisconnectEvent;
        }

        private void Instance_DisconnectEvent(ConnectedDeviceType deviceType, string deviceId)
        {
            // Only a disconnect of the Android target matching _targetNumber counts; other devices
            // are ignored.
            if(deviceType==ConnectedDeviceType.Android && deviceId == _targetNumber)
            {
                _disconnected = true;
                import?.SkipThreadWithoutRequest();
                DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
                OnTransferCompleteEvent(false);
            }
        }

        #region 迁移相关
        /// <summary>
        /// Parses first, because the share split depends on what parsing found, and only then runs
        /// records before files. The reported result is true if either phase set its flag.
        /// </summary>
        public override void StartTransfer(Dictionary<MenuItemCategory, List<object>> dic, TransferDataType from)
		{
			//解析相应的数据
			AnalysisData(dic, from);

            // Record categories take the first 20% of the bar when any exist. With no files, they
            // take all of it instead.
            _transfeerInfoProportion = _toDeviceInfoData.Count > 0 ? 0.2 : 0;

            if (_toDeviceData == null)
            {
                _transfeerInfoProportion = 1;
            }

            //转移时，根据目标设备的情况再进行处理
            TransferInfoData();

            if (_disconnected)
                return;

            TransferMediaData();

            if (_disconnected)
                return;

            //转移结果
            OnTransferCompleteEvent(this.infoResult || this.MediaResult);
		}

		/// <summary>
		/// 解析数据
		/// </summary>
		/// <param name="dic"></param>
		/// <param name="from"></param>
		private void AnalysisData(Dictionary<MenuItemCategory, List<object>> dic,TransferDataType from)
		{
			#region MyRegion

			List<UniversalFileBase> files = new List<UniversalFileBase>();

			foreach (var pair in dic)
			{
				WriteInfo(string.Format("analysis <{0}> count({1})", pair.Key, pair.Value?.Count));

				// Contacts, calendars, messages and call history become records; every other
				// category falls through to AnalysisMedia and ends up in the shared list files.
				DataCategory category = MatchTranferCategory(pair.Key);
				
				switch (category)
				{
					case DataCategory.Contacts:
						AnalysisContact(pair.Value);
						break;

                    case DataCategory.Calendars:
                        AnalysisCalendar(pair.Value);
                        break;

                    case DataCategory.Messages:
						AnalysisMessage(pair.Value);
						break;
					case DataCategory.CallHistory:
						AnalysisCallHistory(pair.Value);
						break;
                    default:
						AnalysisMedia(pair.Value,files, category,from);
						break;
				}
			}

			if (files.Any())
				_toDeviceData = files;

			WriteInfo(string.Format("analysis total file count({0})", files.Count));

			// TotalCount has been added to by each Analysis method, so it covers records and files
			// together.
			ResultDataManager.Instance.AddTotalCount(TotalCount);
			#endregion
		}
		/// <summary>
		/// 解析通话记录
		/// </summary>
		private void AnalysisCallHistory(List<object> data)
		{
			if (data == null || data.Count == 0)
				return;

            RepeatedField<SELLEVEXCallContact> vCallList = new RepeatedField<SELLEVEXCallContact>();
            foreach (var item in data)
			{
                // Each item is cast with as, so an item of another type reaches the converter as
                // null.
                SELLEVEXCallContact itemCall = ConvertUniversalToData<SELLEVEXCallContact, UniversalCallHistory>
					(item as UniversalCallHistory, TransferDataType.File, DataCategory.CallHistory);
                vCallList.Add(itemCall);
            }
            TotalCount += vCallList.Count;
            _toDeviceInfoData.Add(MenuItemCategory.CallHistory, vCallList);
        }

        /// <summary>
        /// 解析所有联系人
        /// </summary>
        private void AnalysisContact(List<object> data)
		{
			if (data == null || data.Count == 0)
				return;

            RepeatedField<SELLEVEXContact> conList = new RepeatedField<SELLEVEXContact>();

            foreach (var item in data)
			{
				var itemCon = ConvertUniversalToData<SELLEVEXContact, UniversalContact>(item as UniversalContact, TransferDataType.File, DataCategory.Contacts);
                conList?.Add(itemCon);
            }

			TotalCount += conList.Count;
            _toDeviceInfoData.Add(MenuItemCategory.Contact, conList);
        }

		/// <summary>
		/// Items that already carry a serialized SELLEVEXCalendarAccount are merged by account name and
		/// type. Any other item is converted from UniversalCalendar.
		/// </summary>
		private void AnalysisCalendar(List<object> data)
		{
			if (data == null || !data.Any())
				return;

            RepeatedField<SELLEVEXCalendarAccount> calendars = new RepeatedField<SELLEVEXCalendarAccount>();

			foreach (var item in data)
			{
				if (item is UniversalBase base_ && (base_.RiginalDataSerialized as SELLEVEXCalendarAccount) is SELLEVEXCalendarAccount itemCa)
				{
                    if (calendars.FirstOrDefault(p => p.CaAccountName == itemCa.CaAccountName && p.CaAccountType == itemCa.CaAccountType) == null)
                    {
						calendars.Add(itemCa);
                    }
					else
                    {
						#region 去除重复日历数据
						// Example: if the stored account has an event "Meeting" 9:00–10:00 and the
						// incoming copy has the same name, description, start and end under id 7,
						// then id 7 is recorded here and that event is not appended.
						var calendar = calendars.FirstOrDefault(p => p.CaAccountName == itemCa.CaAccountName && p.CaAccountType == itemCa.CaAccountType);
						List<int> _ignoreIds = new List<int>();
						calendar.Event.ToList().ForEach(q => { 
							itemCa.Event.ToList().ForEach(p => {
								if(p.EName==q.EName && p.EDescription == q.EDescription && p.EStartTime == q.EStartTime && p.EEndTime == q.EEndTime)
								{
									_ignoreIds.Add(p.EId);
								}
							});
						});
						itemCa.Event.ToList().ForEach(p =>
						{
							// An event whose id is not in the ignore list is new.
							if (!_ignoreIds.Contains(p.EId))
                            {
								calendar.Event.Add(p);
                            }
						});
                        #endregion
					}
					continue;
                }

				var itemCalendar = ConvertUniversalToData<SELLEVEXCalendarAccount, UniversalCalendar>(item as UniversalCalendar, TransferDataType.File, DataCategory.Calendars);
				calendars?.Add(itemCalendar);
			}

			// Progress totals count events, not accounts, so merging duplicates lowers the total.
			TotalCount += calendars.Sum(p=>p.Event.Count);

			_toDeviceInfoData.Add(MenuItemCategory.Calendar, calendars);
        }

		private void AnalysisMessage(List<object> data)
		{
			if (data == null || data.Count == 0)
				return;

            RepeatedField<IMBSMSChat> vSMSChats = new RepeatedField<IMBSMSChat>();
            foreach (var item in data)
            {
                // For already-serialized chats, each attachment path from the UniversalMessage
                // chats is copied onto the protobuf attachment whose APartId equals its PartID, so
                // the importer gets local file paths.
                if (item is UniversalBase base_ && (base_.RiginalDataSerialized as IMBSMSChat) is IMBSMSChat itemSMSChat)
                {
					(item as UniversalMessage).Chat.ForEach(ct =>
					{
						ct.attachments.ForEach(att =>
						{
							itemSMSChat.SmsMessage.ToList().ForEach(sms =>
							{
								sms.Attachment.ToList().ForEach(atts =>
								{
									if (atts.APartId == att.PartID)
										atts.APath = att.Path;
								});
							});
						});
					});
					vSMSChats.Add(itemSMSChat);
                    continue;
                }
				//短信数据转化,由于SMS安卓模块只导入短信和彩信类型,所以彩信也只导入这种
				var itemSMS = this.ConvertUniversalToData<IMBSMSChat, UniversalMessage>(item as UniversalMessage, TransferDataType.File, DataCategory.Messages);
				vSMSChats?.Add(itemSMS);
            }

			// Counted per message rather than per chat.
			TotalCount += vSMSChats.Sum(p => p.SmsMessage.Count);

			_toDeviceInfoData.Add(MenuItemCategory.Message, vSMSChats);
        }

		/// <summary>
		/// Sets RelativePath on every file item and appends it to files. Playlists and albums are
		/// flattened into their individual tracks and photos.
		/// </summary>
		private void AnalysisMedia(List<object> data, List<UniversalFileBase> files,DataCategory category, TransferDataType from)
		{
            //相对路径要根据iOS设备中图片的路径，还原到目标安卓设备的相应位置
            string folderName = GetSaveFolderRootName(category);

            foreach (var item in data)
			{
				// A titled playlist becomes a folder named after its title; an untitled one uses
				// the category root, e.g. "PhoneTrans/Music/song.mp3".
				if(item is UniversalPlaylist up)
                {
					TotalCount +=  up.Musics.Count;
					up.Musics.ForEach(p=> { 
						if(up.Title.IsNullOrEmpty())
							p.RelativePath = Path.Combine(folderName,
                               Path.GetFileNameWithoutExtension(p.FileName.CorrectFileName())+p.Extension);
						else
                            p.RelativePath = Path.Combine(up.Title.CutAndroidPath(),
                                Path.GetFileNameWithoutExtension(p.FileName.CorrectFileName())+p.Extension);
						files.Add(p);
                    });
                }
				else if(item is UniversalPhotoAlbum pa)
                {
					TotalCount += pa.Photos.Count;

                    pa.Photos.ForEach(p =>
                    {
                        // An extension that is only a trailing dot, such as ".", is replaced with
                        // ".JPG" before the path is built.
                        if (!string.IsNullOrEmpty(p.Extension) && p.Extension.EndsWith("."))
                            p.Extension = ".JPG";

                        if (pa.Title.IsNullOrEmpty())
                            p.RelativePath = Path.Combine(folderName,
                               Path.GetFileNameWithoutExtension(p.FileName.CorrectFileName()) + p.Extension);
                        else
                            p.RelativePath = Path.Combine(pa.Title.CutAndroidPath(),
                                Path.GetFileNameWithoutExtension(p.FileName.CorrectFileName()) + p.Extension);
						// The converted copy is written under the application cache at the
						// rewritten relative path. Path and RelativePath change only when
						// ConvertToJPG reports success; otherwise the original HEIC file is sent.
						if (p.Extension.ToLower().EndsWith(".heic"))
                        {
							//转换HEIC格式成jpg 只有照片需要转换
							string imgRelativePath = p.RelativePath.Substring(0, p.RelativePath.LastIndexOf('.')) + ".HEIC";// os3.0 bug 强制转换成大写的 HEIC；
							string imgPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), imgRelativePath);
							if (HEICTool.ConvertToJPG(p.Path, imgPath))
                            {
								p.Path = imgPath;
								p.RelativePath = imgRelativePath;
                            }
                        }
						files.Add(p);
                    });
                }
				else if(item is UniversalFileBase file)
                {
					TotalCount++;

					// Applications coming from a file source always get an ".apk" name under
					// "PhoneTrans/App". This holds whatever extension the item had.
					if (from == TransferDataType.File && category == DataCategory.Applications)
                    {
						file.RelativePath = Path.Combine(folderName,Path.GetFileNameWithoutExtension(file.FileName.CorrectFileName()) +".apk");
					}
					else
					{
                        // Other files keep their device folder when PathInDevice gives one. An
                        // empty PathInDevice or an empty derived folder falls back to the category
                        // root.
                        string folder = string.IsNullOrWhiteSpace(file.PathInDevice) ? folderName : file.PathInDevice.GetAndroidFolder();

						if (string.IsNullOrWhiteSpace(folder))
							folder = folderName;

                        if (string.IsNullOrEmpty(file.FileName) && !string.IsNullOrEmpty(file.Path))	//SRC_FILENAME没保存文件名时，取Path路径中的文件名
						{
							file.FileName = Path.GetFileName(file.Path);
                        }
						file.RelativePath = Path.Combine(folder, Path.GetFileNameWithoutExtension(file.FileName.CorrectFileName()) + file.Extension);
                    }

					files.Add(file);
                }
				else
				{
					// Unknown item types are only logged; they are neither counted nor
					// transferred.
					Trace.TraceError(string.Format("analysis <{0}> for android media is not match", category));
				}
			}
		}

		/// <summary>
		/// 安装选定的设备类型返回在安装包中的路径
		/// </summary>
		/// <param name="from"></param>
		/// <returns></returns>
		private string GetSaveFolderRootName(DataCategory from)
		{
			string androidPhotoFolder = "Other";
			switch (from)
			{
				case DataCategory.Photos:
					androidPhotoFolder = "Photo";
					break;
				case DataCategory.Music:
				case DataCategory.Audiobooks:
				case DataCategory.Lectures:
				case DataCategory.Podcasts:
					androidPhotoFolder = "Music";
					break;
				case DataCategory.Videos:
					androidPhotoFolder = "Video";
					break;
				case DataCategory.Ringtones:
					androidPhotoFolder = "Ringtone";
					break;
				case DataCategory.Books:
				case DataCategory.BookmarkL:
				case DataCategory.Notes:
				case DataCategory.VoiceMemos:
					androidPhotoFolder = "Document";
					break;
				case DataCategory.Applications:
				case DataCategory.AppData:
					androidPhotoFolder = "App";
					break;
			}

			return $"{"PhoneTrans"}/{androidPhotoFolder}";
		}


		/// <summary>
		/// 传输基本数据之类的
		/// </summary>
		private void TransferInfoData()
		{
			if(_toDeviceInfoData.Count == 0)
				return;

			// The number of record categories becomes the progress denominator, and
			// _transferedDictionaryCount counts the ones finished.
			_transferDictionaryCount = _toDeviceInfoData.Count;

			foreach (var item in _toDeviceInfoData)
			{
				if (_disconnected)
					break;
				switch (item.Key)
				{
					case MenuItemCategory.Contact:
                        this.import = new ImportContact();
                        break;
					case MenuItemCategory.Message:
                        this.import = new ImportMessage();
                        break;
					case MenuItemCategory.CallHistory:
                        this.import = new ImportCallHistory();
                        break;
					case MenuItemCategory.Calendar:
                        this.import = new ImportCalendar();
                        break;
					default:
						WriteError($"the category <{item.Key}> is not support to importing ");
						break;
				}
				OnTransferCategoryEvent(item.Key);

                // The IP address is looked up again for every category, just before that import
                // starts.
                string iPAddress = DeviceManager.Instance.GetAndroidIpAdress(_targetNumber);   //获取Android设备IP地址

                //传输消息记录到安卓设备
                import.TransferProgressEvent += Import_TransferProgressEvent;
                // The progress handler is attached only around this call, so progress is always
                // measured against the category that is running. The inverted _isClone flag is
                // passed to the importer.
                this.import.StartImport(iPAddress, !this._isClone, item.Value);
                import.TransferProgressEvent -= Import_TransferProgressEvent;

                _transferedDictionaryCount++;

                // SuccessCount accumulates over all categories, so infoResult becomes true once
                // any record in any category succeeds.
                SuccessCount += this.import.SuccessCount;

				infoResult = SuccessCount > 0;
            }
		}

        private void Import_TransferProgressEvent(string fileName, double progress)
        {
            // Example: share 0.2, four categories, one finished, current at 50% gives ((1 + 0.5) /
            // 4 × 100) × 0.2 = 7.5. With no files the share is 1, so this phase spans the whole
            // bar.
            double result = ((_transferedDictionaryCount + (progress / 100)) / _transferDictionaryCount * 100) * _transfeerInfoProportion;
            OnTransferProgressEvent(Math.Round(result, 1));
        }


		/// <summary>
		/// 传输媒体之类的数据（文件系统的数据）
		/// </summary>
		private void TransferMediaData()
		{
			if (_toDeviceData == null)
            {
				// With no files the disconnect subscription ends here, since no further import can
				// be interrupted.
				DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
				return;
			}
            this.import = new ImportFile();
            import.TransferProgressEvent += Import_TransferFileProgressEvent;
            import.TransferFileNameEvent += this.OnTransferFileNameEvent;
            string iPAddress = DeviceManager.Instance.GetAndroidIpAdress(_targetNumber);
            // The whole file list goes to a single ImportFile run, which also raises file-name
            // events for display.
            this.import.StartImport(iPAddress, !this._isClone, _toDeviceData);
            // SuccessCount already includes record successes from TransferInfoData, so MediaResult
            // reflects successes from both phases.
            SuccessCount += import.SuccessCount;
			MediaResult = SuccessCount > 0;

			DeviceManager.Instance.DisconnectEvent -= Instance_DisconnectEvent;
		}

        private void Import_TransferFileProgressEvent(string fileName, double progress)
        {
			// Files fill the remainder of the bar above the record share. Example: share 0.2 and
			// file progress 50 gives 20 + 50 × 0.8 = 60; progress 100 gives exactly 100.
			double result = _transfeerInfoProportion * 100 + (progress * (1 - _transfeerInfoProportion));
            OnTransferProgressEvent(Math.Round(result, 1));
        }

        #endregion

        #region 设备插拔，中断相关

        /// <summary>
        /// Skips are forwarded to the current importer; when no import has started, nothing
        /// happens.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            import?.SkipThread(handle);
        }

        /// <summary>
        /// Pausing likewise reaches only the current importer, never one from an earlier category.
        /// </summary>
        public override void OnThreadPaused()
        {
            import?.PauseThread();
        }

        #endregion
    }
}
