/*
 * Models a reminder list as a tree of reminder-database rows, where each node pairs a
 * ZREMCDOBJECTModel row with its ZREMCKCLOUDSTATEModel row. A list holds nested lists and its
 * reminders. Each reminder holds its repeat rule, its alarms and its sub-reminders, and each alarm
 * holds its trigger. The collections start empty, so callers can add to them without null checks.
 */
using calriVio.DB.iOSModel.ReminderModel;
using System.Collections.Generic;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Reminder
{
    class ICReminderGroupModel
    {
        public ZREMCDOBJECTModel List { get; set; }
        public ZREMCKCLOUDSTATEModel CloudState { get; set; }
        public List<ICReminderGroupModel> Lists { get; set; } = new List<ICReminderGroupModel>();
        public List<ICReminderModel> ReminderList { get; set; } = new List<ICReminderModel>();
    }

    class ICReminderModel
    {
        public ZREMCDOBJECTModel Reminder { get; set; }
        public ZREMCKCLOUDSTATEModel CloudState { get; set; }
        public ICRepeatModel RepeatModel { get; set; }
        public List<ICAlarmModel> Alarms { get; set; } = new List<ICAlarmModel>();
        /// <summary>
        /// Only code in the same assembly can replace this collection, but any caller can add to
        /// it.
        /// </summary>
        public List<ICReminderModel> Reminders { get; internal set; }=new List<ICReminderModel>();
    }
    public class ICRepeatModel{
        public ZREMCDOBJECTModel Repeat { get; set; }
        public ZREMCKCLOUDSTATEModel CloudState { get; set; }
    }
    public class ICAlarmModel
    {
        public ZREMCDOBJECTModel Alarm { get; set; }
        public ICTriggerModel Triger { get; set; }
        public ZREMCKCLOUDSTATEModel CloudState { get; set; }
    }
    public class ICTriggerModel
    {
        public ZREMCDOBJECTModel Triger { get; set; }
        public ZREMCKCLOUDSTATEModel CloudState { get; set; }
    }
}
