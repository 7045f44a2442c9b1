/*
 * Calendar event record with the recurrence rule and reminder alarms attached to it; Recurrence
 * and AlarmsItem are plain holders filled alongside the event and have no logic of their own.
 */
namespace Shared.BasicData
{
[System.Serializable]
public class UniversalCalendar : Shared.BasicData.UniversalBase
{
    public int Id { get; set; }

    /// <summary>
    /// Defaults to an empty string rather than null.
    /// </summary>
    public string AccountType { get; set; } = "";

    public long StartTime { get; set; }

    public long EndTime { get; set; }

    /// <summary>
    /// Defaults to 0, as OriginDate does, so an unset value reads as zero rather than being absent.
    /// </summary>
    public long RepeatUntilTime { get; set; } = 0;

    public string Repeat { get; set; }

    /// <summary>
    /// Get-only and created with the event, so it is never null; callers add alarms to it rather
    /// than replacing it.
    /// </summary>
    public System.Collections.Generic.List<AlarmsItem> ReminderAlarmsItem { get; } = new System.Collections.Generic.List<AlarmsItem>();

    public int Interval { get; set; }

    public string AccountName { get; set; }

    public string Guid { get; set; }

    public string PGuid { get; set; }

    public int CalendarId { get; set; }

    public string CalendarName { get; set; }

    public string Status { get; set; }

    public bool HasAlarm { get; set; }

    public string Visibility { get; set; }

    public long Duration { get; set; }

    public bool AllDay { get; set; }

    public string IsTransparency { get; set; }

    public int OriginID { get; set; }

    public long OriginDate { get; set; } = 0;

    public int RepeatCount { get; set; }

    public string InviteStatus { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public string Place { get; set; }

    public string Url { get; set; }

    public string Location { get; set; }

    public string DomainKey { get; set; }

    /// <summary>
    /// Nothing here creates this object, so it stays null until a caller assigns one.
    /// </summary>
    public Recurrence ReminderRecurrence { get; set; }

    public string CollectionColor { get; set; }

    public string CollectionSymbolicColor { get; set; }

    public long CollectionCreateTime { get; set; }

    public string CollectionGuid { get; set; }

    public string Etag { get; set; }

    public long LastModifyData { get; set; }

    public long CreateTime { get; set; }

    public long CreateTimeExtended { get; set; }

    public string Order { get; set; }

    public long DueTime { get; set; }

    public bool StartDataISAllDay { get; set; }
}

/// <summary>
/// Repeat rule for an event; its guid and pGuid strings sit beside the event's Guid and PGuid, but
/// nothing here links the two.
/// </summary>
[System.Serializable]
public class Recurrence
{
    public string guid { get; set; }

    public string pGuid { get; set; }

    public string freq { get; set; }

    /// <summary>
    /// Nullable, unlike the event's own Interval, so an absent interval stays distinct from zero.
    /// </summary>
    public int? interval { get; set; }

    public string frequencyDays { get; set; }

    public string[] weekDays { get; set; }

    public long recurrenceMasterStartDate { get; set; }

    public string weekStart { get; set; }

    public string[] ByMonth { get; set; }

    public string ByDay { get; set; }
}

[System.Serializable]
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
