/*
 * Holds one alarm's settings as public fields on top of the shared DataBaseModel flags, so
 * serialization stores them directly with no accessor logic in between.
 */
using System;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class AlarmModel : DataBaseModel
	{

		public string sound;

		public string title;

		/// <summary>
		/// Every int field and MTAlarmDataVersion start at -1 instead of 0, so a field that is
		/// never assigned stays distinct from an assigned zero; the DateTime fields start at
		/// DateTime.MinValue.
		/// </summary>
		public int daySetting = -1;

		public int revision = -1;

		public int MTAlarmBedtimeHour = -1;

		public int MTAlarmBedtimeMinute = -1;

		public int MTAlarmMinute = -1;

		public int MTAlarmHour = -1;

		public bool isSleepAlarm;

		public int MTSoundType = -1;

		public string vibe;

		public int MTAlarmRepeatSchedule = -1;

		public int MTAlarmActive = -1;

		public int MTAlarmBedtimeReminderMinutes = -1;

		public bool MTAlarmAllowsSnooze;

		public string MTAlarmID;

		public DateTime MTAlarmLastModifiedDate;

		public DateTime MTAlarmDismissDate;

		public double MTAlarmDataVersion = -1.0;

		public bool MTAlarmBedtimeDoNotDisturb;

		public int MTAlarmSound = -1;

		public bool MTAlarmIsSleep;

		public bool MTAlarmEnabled;

		public int MTSound = -1;

		public string MTSoundToneID;

		public string MTSoundVibrationID;
	}
}
