/*
 * Merges alarm entries from a source backup's alarm property list into the parsed target list,
 * then refreshes the backup manifests. AlarmDAL parses both lists when it is constructed and picks
 * the root key from each side's major OS version. InsertDataBaseTables moves sleep alarms first
 * and regular alarms second into the target tree. When the two sides share a layout, a node is
 * copied as is; otherwise each entry is read into an AlarmModel and rebuilt with the target's key
 * names. AlarmRecoverDetail then updates the manifest entries in both backups. TRACE is defined so
 * that the Trace call in the manifest step is compiled in.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.IO;
using Claunia.PropertyList;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.Model;
using calriVio.Core.BackupDecryption;
using calriVio.DB.iOSModel;
using calriVio.Utilities;
using PhoneTrans;
using PhoneTrans.Enums;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Alarm
{
	internal class AlarmDAL : DALBase
	{
		/// <summary>
		/// Source alarm container read from the root under MTAlarms (major 12 and up) or Alarms
		/// (older). It is used as a dictionary for newer sources and as an array for older ones.
		/// </summary>
		private Claunia.PropertyList.NSObject MTAlarms;

		private Claunia.PropertyList.NSDictionary rootDict;

		private string _sourceAlarmPath;

		/// <summary>
		/// Source major OS version: 12 and up selects the MT key layout, and 14 and up appends "s"
		/// to the sleep-alarm key.
		/// </summary>
		private int _sourceMajor;

		/// <summary>
		/// Target container that converted or copied entries are removed from and appended to, in
		/// memory.
		/// </summary>
		private Claunia.PropertyList.NSObject TargetMTAlarms;

		private Claunia.PropertyList.NSDictionary TargetRootDict;

		private string _targetAlarmPath;

		private int _targetMajor;

		/// <summary>
		/// Both majors must be assigned before the Init calls, because those calls use them to
		/// choose the root key. A parse failure in either file propagates out of the constructor.
		/// </summary>
		internal AlarmDAL(calriVio.Db.iOSDeviceDbService.IAlarm targetAlarmPath, calriVio.Db.iOSDeviceDbService.IAlarm sourceAlarmPath, int sourceMajor, int targetMajor)
		{
			this._sourceMajor = sourceMajor;
			this._targetMajor = targetMajor;
			this.InitTargetNSObject(targetAlarmPath.GetPath());
			this.InitSourceNSObject(sourceAlarmPath.GetPath());
		}

		private void InitTargetNSObject(string targetAlarmPath)
		{
			try
			{
				this.TargetRootDict = (Claunia.PropertyList.NSDictionary)Claunia.PropertyList.PropertyListParser.Parse(new FileInfo(targetAlarmPath));
				// For a target below 12 the Alarms value is the alarm array itself, not a
				// dictionary of arrays.
				this.TargetMTAlarms = ((_targetMajor >= 12) ? this.TargetRootDict.ObjectForKey("MTAlarms") : this.TargetRootDict.ObjectForKey("Alarms"));
			}
			catch (Exception)
			{
				// Rethrows unchanged, so an unreadable or non-dictionary plist stops construction.
				throw;
			}
		}

		private void InitSourceNSObject(string sourceAlarmPath)
		{
			try
			{
				_sourceAlarmPath = sourceAlarmPath;
				rootDict = (Claunia.PropertyList.NSDictionary)Claunia.PropertyList.PropertyListParser.Parse(new FileInfo(sourceAlarmPath));
				MTAlarms = ((_sourceMajor >= 12) ? rootDict.ObjectForKey("MTAlarms") : rootDict.ObjectForKey("Alarms"));
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Empties the target container before refilling it, so only source alarms remain
		/// afterwards.
		/// </summary>
		internal override bool CloneDataBaseTables()
		{
			if (_targetMajor >= 12)
			{
				foreach (NSObject value in ((NSDictionary)TargetMTAlarms).Values)
				{
					(value as NSArray)?.Clear();
				}
			}
			else
			{
				((NSArray)TargetMTAlarms).Clear();
			}
			InsertDataBaseTables();
			return true;
		}

		/// <summary>
		/// Sleep alarms go first, then regular alarms. Processing stops at the first false result,
		/// and anything already added to the target tree stays there.
		/// </summary>
		internal override bool InsertDataBaseTables()
		{
			if (!InsertSleepAlarm("MTSleepAlarm"))
			{
				return false;
			}
			if (!InsertAlarm("MTAlarms"))
			{
				return false;
			}
			return true;
		}

		private bool InsertSleepAlarm(string objectKey)
		{
			try
			{
				// Older sources have no separate sleep-alarm entry; their alarms are all read by
				// InsertAlarm.
				if (_sourceMajor < 12)
				{
					return true;
				}
				// Builds the key name from the source version, e.g. major 13 reads "MTSleepAlarm"
				// and major 14 reads "MTSleepAlarms".
				NSObject sleepAlarm = ((NSDictionary)MTAlarms).ObjectForKey(objectKey + ((_sourceMajor >= 14) ? "s" : ""));
				// The node can be copied verbatim when both sides use the same layout. For
				// example, source 13 and target 15 are both at least 12, so the source node is
				// stored under the target's "MTSleepAlarms" key.
				if (_sourceMajor == _targetMajor || (_sourceMajor >= 12 && _targetMajor >= 12))
				{
					((NSDictionary)TargetMTAlarms).Remove(objectKey + ((_targetMajor >= 14) ? "s" : ""));
					// If the source has no sleep alarm, the target's entry is removed and not
					// replaced.
					if (sleepAlarm != null)
					{
						((NSDictionary)TargetMTAlarms).Add(objectKey + ((_targetMajor >= 14) ? "s" : ""), sleepAlarm);
					}
				}
				else
				{
					// Layouts differ (one side below 12), so the entry is rebuilt field by field
					// through the model.
					AlarmModel alarmModel = new AlarmModel();
					sleepAlarm = ((NSDictionary)MTAlarms).ObjectForKey(objectKey + ((_sourceMajor >= 14) ? "s" : ""));
					if (sleepAlarm != null)
					{
						DictionaryToAlarmModel(in alarmModel, (NSDictionary)sleepAlarm);
						if (alarmModel != null)
						{
							AlarmModelToDictionary(alarmModel, objectKey + ((_targetMajor >= 14) ? "s" : ""));
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				// Any exception, including a failed cast, reports failure to InsertDataBaseTables
				// instead of propagating.
				return false;
			}
		}

		private bool InsertAlarm(string objectKey)
		{
			try
			{
				NSArray alarms = null;
				// Newer sources keep regular alarms in an array under objectKey; older sources use
				// the root Alarms array directly.
				if (_sourceMajor >= 12)
				{
					alarms = (NSArray)((NSDictionary)MTAlarms).ObjectForKey(objectKey);
				}
				else
				{
					alarms = (NSArray)MTAlarms;
				}
				if (alarms != null)
				{
					// Each element is cast to NSDictionary. A throw ends the loop with false, and
					// entries appended before it remain in the target.
					foreach (NSDictionary current in alarms)
					{
						AlarmModel alarmModel = new AlarmModel();
						// Newer entries wrap their fields in a "$MTAlarm" dictionary;
						// AlarmModelToDictionary recreates that wrapper for newer targets.
						NSDictionary alarmDict = (_sourceMajor >= 12) ? (NSDictionary)current.ObjectForKey("$MTAlarm") : current;
						DictionaryToAlarmModel(in alarmModel, alarmDict);
						if (alarmModel != null)
						{
							AlarmModelToDictionary(alarmModel, objectKey);
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Copies recognised keys onto the model and ignores unknown ones. Fields whose key is
		/// absent keep whatever value the model already holds. The in modifier only makes the
		/// reference read-only, so the object is still filled. Keys shared by both layouts are read
		/// first, then either the flat old keys or the MT keys, depending on the source version.
		/// </summary>
		private void DictionaryToAlarmModel(in AlarmModel sourceAlarm, NSDictionary mtAlarms)
		{
			foreach (string item in mtAlarms.Keys)
			{
				if (item == "MTAlarmAllowsSnooze")
				{
					sourceAlarm.MTAlarmAllowsSnooze = (bool)mtAlarms.ObjectForKey(item).ToObject();
				}
				if (item == "MTAlarmBedtimeHour")
				{
					sourceAlarm.MTAlarmBedtimeHour = (int)mtAlarms.ObjectForKey(item).ToObject();
				}
				if (item == "MTAlarmBedtimeMinute")
				{
					sourceAlarm.MTAlarmBedtimeMinute = (int)mtAlarms.ObjectForKey(item).ToObject();
				}
				if (item == "MTAlarmID")
				{
					sourceAlarm.MTAlarmID = mtAlarms.ObjectForKey(item).ToString();
				}
				if (item == "MTAlarmLastModifiedDate")
				{
					sourceAlarm.MTAlarmLastModifiedDate = ((NSDate)mtAlarms.ObjectForKey(item)).Date;
				}
				if (item == "MTAlarmMinute")
				{
					sourceAlarm.MTAlarmMinute = (int)mtAlarms.ObjectForKey(item).ToObject();
				}
				if (item == "MTAlarmHour")
				{
					sourceAlarm.MTAlarmHour = (int)mtAlarms.ObjectForKey(item).ToObject();
				}
				if (_sourceMajor < 12)
				{
					if (item == "sound")
					{
						sourceAlarm.sound = mtAlarms.ObjectForKey(item).ToString();
					}
					if (item == "title")
					{
						sourceAlarm.title = mtAlarms.ObjectForKey(item).ToString();
					}
					if (item == "isSleepAlarm")
					{
						sourceAlarm.isSleepAlarm = (bool)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "daySetting")
					{
						sourceAlarm.daySetting = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "vibe")
					{
						sourceAlarm.vibe = mtAlarms.ObjectForKey(item).ToString();
					}
					if (item == "revision")
					{
						sourceAlarm.revision = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTSoundType")
					{
						sourceAlarm.MTSoundType = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
				}
				else
				{
					if (item == "MTAlarmSound")
					{
						// Sound settings sit one level deeper, under MTAlarmSound and then
						// "$MTSound".
						NSDictionary soundDict = (NSDictionary)((NSDictionary)mtAlarms.ObjectForKey(item)).ObjectForKey("$MTSound");
						foreach (string soundKey in soundDict.Keys)
						{
							if (soundKey == "MTSoundType")
							{
								sourceAlarm.MTSoundType = (int)soundDict.ObjectForKey(soundKey).ToObject();
							}
							if (soundKey == "MTSoundVolume")
							{
								// The MTSoundVolume value is kept in MTSoundToneID and written
								// back under MTSoundVolume when rebuilding.
								sourceAlarm.MTSoundToneID = soundDict.ObjectForKey(soundKey).ToString();
							}
							if (soundKey == "MTSoundVibrationID")
							{
								sourceAlarm.MTSoundVibrationID = soundDict.ObjectForKey(soundKey).ToString();
							}
						}
						sourceAlarm.MTAlarmSound = soundDict.Count;
					}
					if (item == "MTAlarmDismissDate")
					{
						sourceAlarm.MTAlarmDismissDate = ((NSDate)mtAlarms.ObjectForKey(item)).Date;
					}
					if (item == "MTAlarmBedtimeDoNotDisturb")
					{
						sourceAlarm.MTAlarmBedtimeDoNotDisturb = (bool)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmActive")
					{
						sourceAlarm.MTAlarmActive = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmIsSleep")
					{
						sourceAlarm.MTAlarmIsSleep = (bool)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmBedtimeReminderMinutes")
					{
						sourceAlarm.MTAlarmBedtimeReminderMinutes = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmEnabled")
					{
						sourceAlarm.MTAlarmEnabled = (bool)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmDataVersion")
					{
						sourceAlarm.MTAlarmDataVersion = (double)mtAlarms.ObjectForKey(item).ToObject();
					}
					if (item == "MTAlarmRepeatSchedule")
					{
						sourceAlarm.MTAlarmRepeatSchedule = (int)mtAlarms.ObjectForKey(item).ToObject();
					}
				}
			}
		}

		/// <summary>
		/// Builds one alarm dictionary in the target's layout and appends it to the target array
		/// named by objectKey.
		/// </summary>
		private void AlarmModelToDictionary(AlarmModel sourceAlarm, string objectKey)
		{
			NSDictionary alarmDict = new NSDictionary();
			// Shared keys are spelled per target. For example, "MTA" + "larmHour" gives
			// "MTAlarmHour" for 12 and up, and "a" + "larmHour" gives "alarmHour" below 12.
			string keyPrefix = ((_targetMajor >= 12) ? "MTA" : "a");
			if (objectKey == "MTSleepAlarms")
			{
				_ = (NSArray)((NSDictionary)TargetMTAlarms).ObjectForKey(objectKey);
				alarmDict.Add("MTAlarmDismissDate", (object)sourceAlarm.MTAlarmDismissDate);
			}
			alarmDict.Add(keyPrefix + "larmAllowsSnooze", sourceAlarm.MTAlarmAllowsSnooze);
			// A value of -1 means the model has no value, so the key is omitted rather than
			// written as -1. The same rule applies to the integer and double fields below.
			if (sourceAlarm.MTAlarmBedtimeHour != -1)
			{
				alarmDict.Add(keyPrefix + "larmBedtimeHour", (long)sourceAlarm.MTAlarmBedtimeHour);
			}
			if (sourceAlarm.MTAlarmBedtimeMinute != -1)
			{
				alarmDict.Add(keyPrefix + "larmBedtimeMinute", (long)sourceAlarm.MTAlarmBedtimeMinute);
			}
			if (sourceAlarm.MTAlarmID != null)
			{
				alarmDict.Add(keyPrefix + "larmID", (object)sourceAlarm.MTAlarmID);
			}
			// Dates and booleans have no absent marker and are always written.
			alarmDict.Add(keyPrefix + "larmLastModifiedDate", (object)sourceAlarm.MTAlarmLastModifiedDate);
			if (sourceAlarm.MTAlarmHour != -1)
			{
				alarmDict.Add(keyPrefix + "larmHour", (long)sourceAlarm.MTAlarmHour);
			}
			if (sourceAlarm.MTAlarmMinute != -1)
			{
				alarmDict.Add(keyPrefix + "larmMinute", (long)sourceAlarm.MTAlarmMinute);
			}
			// Older targets take the flat keys, and the sound type sits directly in the alarm
			// dictionary.
			if (_targetMajor < 12)
			{
				if (sourceAlarm.sound != null)
				{
					alarmDict.Add("sound", (object)sourceAlarm.sound);
				}
				if (sourceAlarm.title != null)
				{
					alarmDict.Add("title", (object)sourceAlarm.title);
				}
				alarmDict.Add("isSleepAlarm", sourceAlarm.isSleepAlarm);
				if (sourceAlarm.daySetting != -1)
				{
					alarmDict.Add("daySetting", (long)sourceAlarm.daySetting);
				}
				if (sourceAlarm.vibe != null)
				{
					alarmDict.Add("vibe", (object)sourceAlarm.vibe);
				}
				if (sourceAlarm.revision != -1)
				{
					alarmDict.Add("revision", (long)sourceAlarm.revision);
				}
				if (sourceAlarm.MTSoundType != -1)
				{
					alarmDict.Add("MTSoundType", (long)sourceAlarm.MTSoundType);
				}
			}
			else
			{
				// Newer targets get a nested sound dictionary, and only when MTAlarmSound is not
				// -1.
				if (sourceAlarm.MTAlarmSound != -1)
				{
					NSDictionary soundDict = new NSDictionary();
					soundDict.Add("MTSoundType", (long)sourceAlarm.MTSoundType);
					if (sourceAlarm.MTSoundToneID != null)
					{
						soundDict.Add("MTSoundVolume", (object)sourceAlarm.MTSoundToneID);
					}
					if (sourceAlarm.MTSoundVibrationID != null)
					{
						soundDict.Add("MTSoundVibrationID", (object)sourceAlarm.MTSoundVibrationID);
					}
					alarmDict.Add("MTAlarmSound", (NSObject)soundDict);
				}
				alarmDict.Add("MTAlarmDismissDate", (object)sourceAlarm.MTAlarmDismissDate);
				if (sourceAlarm.MTAlarmActive != -1)
				{
					alarmDict.Add("MTAlarmActive", (long)sourceAlarm.MTAlarmActive);
				}
				alarmDict.Add("MTAlarmBedtimeDoNotDisturb", sourceAlarm.MTAlarmBedtimeDoNotDisturb);
				alarmDict.Add("MTAlarmIsSleep", sourceAlarm.MTAlarmIsSleep);
				if (sourceAlarm.MTAlarmBedtimeReminderMinutes != -1)
				{
					alarmDict.Add("MTAlarmBedtimeReminderMinutes", (long)sourceAlarm.MTAlarmBedtimeReminderMinutes);
				}
				alarmDict.Add("MTAlarmEnabled", sourceAlarm.MTAlarmEnabled);
				if (sourceAlarm.MTAlarmDataVersion != -1.0)
				{
					alarmDict.Add("MTAlarmDataVersion", sourceAlarm.MTAlarmDataVersion);
				}
				if (sourceAlarm.MTAlarmRepeatSchedule != -1)
				{
					alarmDict.Add("MTAlarmRepeatSchedule", (long)sourceAlarm.MTAlarmRepeatSchedule);
				}
			}
			// Newer targets expect each array element to be a wrapper holding the fields under
			// "$MTAlarm".
			if (_targetMajor >= 12)
			{
				NSArray alarmArray = (NSArray)((NSDictionary)TargetMTAlarms).ObjectForKey(objectKey);
				NSDictionary wrapper = new NSDictionary();
				wrapper.Add("$MTAlarm", (NSObject)alarmDict);
				alarmArray.Add((NSObject)wrapper);
			}
			else
			{
				// Older targets store the field dictionary directly as the array element.
				NSArray alarmArray = (NSArray)TargetMTAlarms;
				alarmArray.Add((NSObject)alarmDict);
			}
		}

		internal override bool InsertUniversalToDataBase(List<object> datas)
		{
			return true;
		}
	}
	/// <summary>
	/// Drives the alarm transfer step. It has no attachments to move, so only the manifest update
	/// does any work.
	/// </summary>
	internal class AlarmRecoverDetail : RecoverDetailBase
	{
		public AlarmRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb)
			: base(false)
		{
			_targetDeviceDb = targetDeviceDb;
			_sourceDeviceDb = sourceDeviceDb;
		}

		/// <summary>
		/// Supplies the DAL whose insertions this step relies on; the other constructor leaves
		/// _dataDal to the base class.
		/// </summary>
		public AlarmRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase)
			: base(false)
		{
			_targetDeviceDb = targetDeviceDb;
			_sourceDeviceDb = sourceDeviceDb;
			_dataDal = dALBase;
		}

		protected override void TransferAttachmentFiles()
		{
		}

		protected override void TransferAttachmentHightToHight()
		{
		}

		protected override void TransferAttachmentHightToLow()
		{
		}

		protected override void TransferAttachmentLowToHight()
		{
		}

		/// <summary>
		/// Refreshes the manifest entry for the changed plist in the source and target backups.
		/// Failures are logged and not rethrown.
		/// </summary>
		protected override void UpdateDataManifest()
		{
			try
			{
				// Without a target backup path there is nothing to register, so the method returns
				// early.
				if (string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
				{
					return;
				}
				string targetDir = "";
				// Backups for major 12 and up keep each file in a subfolder named by the first two
				// characters of its identifier. The folder and the identifier passed below must
				// therefore stay in step.
				if (_targetDeviceDb.iOSVersion.Major >= 12)
				{
					string folderName = "cc723e4537a6d5120fb720dda7dd18b10f3f4a97".Substring(0, 2);
					targetDir = Path.Combine(_targetDeviceDb.QueryBackupPath, folderName);
				}
				else
				{
					targetDir = _targetDeviceDb.QueryBackupPath;
				}
				// The source manifest is refreshed too, but only when the source version is known.
				if (_sourceDeviceDb != null && _sourceDeviceDb.iOSVersion != null)
				{
					string sourceDir = "";
					if (_sourceDeviceDb.iOSVersion.Major >= 12)
					{
						string sourceFolderName = "cc723e4537a6d5120fb720dda7dd18b10f3f4a97".Substring(0, 2);
						sourceDir = Path.Combine(_sourceDeviceDb.QueryBackupPath, sourceFolderName);
					}
					else
					{
						sourceDir = _sourceDeviceDb.QueryBackupPath;
					}
					if (_sourceDeviceDb.iOSVersion.Major >= 12)
					{
						// The pair read from the file folder is passed straight into
						// UpdateManifestDB for the same identifier.
						var (data, inputBuffer) = ManifestManage.Instence.UpdateManifestDBFile(sourceDir, "cc723e4537a6d5120fb720dda7dd18b10f3f4a97");
						ManifestManage.Instence.UpdateManifestDB(_sourceDeviceDb.QueryBackupPath, "cc723e4537a6d5120fb720dda7dd18b10f3f4a97", data, inputBuffer);
					}
					else
					{
						// Older backups are registered through the MBDB file under a different
						// identifier.
						UpdateTargetBackupItemMBDBFile(sourceDir, "f30d6ef41c65177e0d949cbbefa7e114bb39a212");
					}
				}
				// The target uses the same version split as the source: the manifest database for
				// 12 and up, the MBDB file below it.
				if (_targetDeviceDb != null && _targetDeviceDb.iOSVersion.Major >= 12)
				{
					var (data2, inputBuffer2) = ManifestManage.Instence.UpdateManifestDBFile(targetDir, "cc723e4537a6d5120fb720dda7dd18b10f3f4a97");
					ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, "cc723e4537a6d5120fb720dda7dd18b10f3f4a97", data2, inputBuffer2);
				}
				else
				{
					UpdateTargetBackupItemMBDBFile(targetDir, "f30d6ef41c65177e0d949cbbefa7e114bb39a212");
				}
			}
			catch (Exception ex)
			{
				// The exception is only traced, so the recovery continues even if the manifest was
				// not updated.
				global::System.Diagnostics.Trace.TraceInformation("InsertDeletedDataToDataBase method.Update MBDB failed: " + ex.Message);
			}
		}
	}
}
