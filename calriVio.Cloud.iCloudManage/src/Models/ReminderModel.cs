/*
 * Maps one reminder record and its nested recurrence and alarm data for data-contract
 * serialization. Each class carries [DataContract], so only members marked [DataMember] are read
 * or written, under the wire names given in those attributes rather than the C# property names. A
 * reminder may carry one RecurrenceModel and a list of AlarmsModel, and ReminderResponse holds
 * lists of reminders. None of the classes has logic or initializers, so any member missing from
 * the input stays at its type default: null for strings, arrays, lists and nullable ints, false
 * for bools and 0 for longs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class ReminderModel
    {
        /// <summary>
        /// Nested, so outside code names it ReminderModel.RecurrenceModel, as the Recurrence
        /// property does.
        /// </summary>
        [DataContract]
        public class RecurrenceModel
        {
            /// <summary>
            /// 周开始日期
            /// </summary>
            [DataMember(Name = "weekStart")]
            public string WeekStart
            {
                get;
                set;
            }
            /// <summary>
            /// 频率
            /// </summary>
            [DataMember(Name = "freq")]
            public string Freq
            {
                get;
                set;
            }
            /// <summary>
            /// 重复次数
            /// </summary>
            [DataMember(Name = "count")]
            public string Count
            {
                // Count is a string, not a number, so callers must parse it before doing
                // arithmetic with it.
                get;
                set;
            }
            /// <summary>
            ///  间隔
            /// </summary>
            [DataMember(Name = "interval")]
            public Nullable<int> Interval
            {
                // Interval is nullable, so an absent or null value stays null instead of becoming
                // 0.
                get;
                set;
            }
            /// <summary>
            /// 周几
            /// </summary>
            [DataMember(Name = "byDay")]
            public string ByDay
            {
                get;
                set;
            }
            /// <summary>
            /// 月份
            /// </summary>
            [DataMember(Name = "byMonth")]
            public string[] ByMonth
            {
                get;
                set;
            }

            /// <summary>
            /// Until is an array of nullable ints, so single elements may be null as well as the
            /// whole array.
            /// </summary>
            [DataMember(Name = "until")]
            public Nullable<int>[] Until
            {
                get;
                set;
            }
            /// <summary>
            /// 频率日
            /// </summary>
            [DataMember(Name = "frequencyDays")]
            public string FrequencyDays
            {
                get;
                set;
            }
            /// <summary>
            /// 工作日
            /// </summary>
            [DataMember(Name = "weekDays")]
            public string[] WeekDays
            {
                // WeekDays is an array while ByDay is a single string; they are separate members
                // and nothing here keeps them in step.
                get;
                set;
            }
        }

        /// <summary>
        /// Each instance is one entry of a reminder's Alarms list.
        /// </summary>
        [DataContract]
        public class AlarmsModel
        {
            /// <summary>
            /// 消息类型
            /// </summary>
            [DataMember(Name = "messageType")]
            public string MessageType
            {
                get;
                set;
            }
            /// <summary>
            /// 提醒时间
            /// </summary>
            [DataMember(Name = "onDate")]
            public string[] OnDate
            {
                // OnDate is a string array rather than a DateTime, so the date parts are kept as
                // they arrive and parsing is left to callers.
                get;
                set;
            }
            /// <summary>
            /// 测量值
            /// </summary>
            [DataMember(Name = "measurement")]
            public string Measurement
            {
                get;
                set;
            }
            /// <summary>
            /// 说明
            /// </summary>
            [DataMember(Name = "description")]
            public string Description
            {
                get;
                set;
            }
            /// <summary>
            /// 标识
            /// </summary>
            [DataMember(Name = "guid")]
            public string Guid
            {
                get;
                set;
            }
            /// <summary>
            /// 基于位置提醒
            /// </summary>
            [DataMember(Name = "isLocationBased")]
            public bool IsLocationBased
            {
                // IsLocationBased is a plain bool, so a missing value reads as false rather than
                // unknown.
                get;
                set;
            }
            /// <summary>
            ///邻近位置 
            /// </summary>
            [DataMember(Name = "proximity")]
            public string Proximity
            {
                get;
                set;
            }
        }
        /// <summary>
        /// 标识
        /// </summary>
        [DataMember(Name = "guid")]
        public string Guid
        {
            get;
            set;
        }
        [DataMember(Name = "pGuid")]
        public string pGuid
        {
            get;
            set;
        }
        /// <summary>
        /// 标量
        /// </summary>
        [DataMember(Name = "etag")]
        public string Etag
        {
            get;
            set;
        }
        /// <summary>
        /// 摘要
        /// </summary>
        [DataMember(Name = "ctag")]
        public string Ctag
        {
            get;
            set;
        }
        /// <summary>
        /// 修改时间
        /// </summary>
        [DataMember(Name = "lastModifiedDate")]
        public string[] LastModifiedDate
        {
            get;
            set;
        }
        /// <summary>
        ///创建时间
        /// </summary>
        [DataMember(Name = "createdDate")]
        public string[] CreatedDate
        {
            get;
            set;
        }
        /// <summary>
        /// CreatedDateExtended is a long that reads 0 when absent; it is kept apart from the
        /// CreatedDate array.
        /// </summary>
        [DataMember(Name = "createdDateExtended")]
        public long CreatedDateExtended
        {
            get;
            set;
        }
        /// <summary>
        /// 优先级
        /// </summary>
        [DataMember(Name = "priority")]
        public Nullable<int> Priority
        {
            // Priority is nullable so an absent priority stays null instead of 0.
            get;
            set;
        }
        /// <summary>
        /// 已完成时间
        /// </summary>
        [DataMember(Name = "Completed")]
        public DOUBLEValueModel Completed
        {
            // Completed and AllDay bind capitalised wire names, unlike most members here;
            // data-contract member names are case-sensitive, so a lower-case "completed" key would
            // not bind.
            get;
            set;
        }
        /// <summary>
        /// 全天重复
        /// </summary>
        [DataMember(Name = "AllDay")]
        public DOUBLEValueModel AllDay
        {
            get;
            set;
        }
        /// <summary>
        /// 完成日期
        /// </summary>
        [DataMember(Name = "completedDate")]
        public string[] CompletedDate
        {
            get;
            set;
        }
        /// <summary>
        /// 标记
        /// </summary>
        [DataMember(Name = "order")]
        public string Order
        {
            get;
            set;
        }
        /// <summary>
        /// 标题
        /// </summary>
        [DataMember(Name = "title")]
        public string Title
        {
            get;
            set;
        }
        /// <summary>
        /// 说明
        /// </summary>
        [DataMember(Name = "description")]
        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// 截止时间
        /// </summary>
        [DataMember(Name = "dueDate")]
        public string[] DueDate
        {
            get;
            set;
        }
        /// <summary>
        /// A missing dueDateIsAllDay key reads as false.
        /// </summary>
        [DataMember(Name = "dueDateIsAllDay")]
        public bool DueDateIsAllDay
        {
            get;
            set;
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        [DataMember(Name = "startDate")]
        public string[] StartDate
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        [DataMember(Name = "StartDate")]
        public DateModel StartDate1
        {
            // StartDate1 binds the capitalised "StartDate" key while StartDate binds "startDate";
            // because names are case-sensitive both keys can appear in one payload, and the C#
            // name differs only so it does not clash with StartDate.
            get;
            set;
        }
        [DataMember(Name = "startDateIsAllDay")]
        public bool StartDateIsAllDay
        {
            get;
            set;
        }
        /// <summary>
        /// StartDateTz is a plain string, kept apart from the TimeZone member below.
        /// </summary>
        [DataMember(Name = "startDateTz")]
        public string StartDateTz
        {
            get;
            set;
        }
        /// <summary>
        /// 解析令牌映射
        /// </summary>
        [DataMember(Name = "ResolutionTokenMap")]
        public DetailValueType ResolutionTokenMap
        {
            get;
            set;
        }
        /// <summary>
        /// 时区
        /// </summary>
        [DataMember(Name = "TimeZone")]
        public DetailValueType TimeZone
        {
            get;
            set;
        }
        /// <summary>
        /// 重复规则
        /// </summary>
        [DataMember(Name = "recurrence")]
        public ReminderModel.RecurrenceModel Recurrence
        {
            // Recurrence is null when the reminder carries no recurrence key.
            get;
            set;
        }
        /// <summary>
        /// 提醒
        /// </summary>
        [DataMember(Name = "alarms")]
        public List<ReminderModel.AlarmsModel> Alarms
        {
            // Alarms has no initializer, so it is null, not empty, when the input has no alarms
            // key; check it before iterating.
            get;
            set;
        }
    }
}
