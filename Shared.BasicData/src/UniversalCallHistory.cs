/*
 * Call log grouped by contact: each UniversalCallHistory holds a name, a number and a list of
 * HistoryModel entries, and its static Clone copies them into new entries. HistoryModel keeps the
 * call kind in two forms, a numeric string in CallType and an enum in Type. Each setter updates
 * the other through shared backing fields.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalCallHistory : UniversalBase
    {
        public List<HistoryModel> History { get; set; } = new List<HistoryModel>();

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        /// <summary>
        /// Builds fresh HistoryModel objects field by field; CountryCode, Originated and the
        /// entry's RiginalData are not carried over. CallType is assigned before Type and written
        /// again if the Type setter replaced it, so the copy ends with the same pair as the source
        /// even when the two disagree, for example CallType "5" with Type CanceledCall.
        /// </summary>
        public static UniversalCallHistory Clone(UniversalCallHistory source)
        {
            var tRet = new UniversalCallHistory
            {
                Name = source.Name,
                PhoneNumber = source.PhoneNumber,
            };
            foreach (var item in source.History)
            {
                var his = new HistoryModel
                {
                    Id = item.Id,
                    Number = item.Number,
                    Time = item.Time,
                    Duration = item.Duration,
                    CallType = item.CallType,
                    ContactId = item.ContactId,
                    ExtCallType = item.ExtCallType,
                    Read = item.Read,
                    Type = item.Type,
                };
                if (his.CallType != item.CallType)
                {
                    his.CallType = item.CallType;
                }

                tRet.History.Add(his);
            }

            return tRet;
        }
    }

    [Serializable]
    public class HistoryModel
    {
        public int Id { get; set; }
        public string Number { get; set; }

        public long Time { get; set; }
        public long Duration { get; set; }

        /// <summary>
        /// Backing fields that both CallType and Type write, which keeps the string and enum views
        /// paired.
        /// </summary>
        private string _callType;
        private Enums.UniversalCallHistoryType _type;

        public string CallType
        {
            get { return _callType; }
            // Maps "0" through "3" onto the enum. Any other string is still stored, but the enum
            // keeps its previous value, which on a new object is Unknown because that member is 0.
            set
            {
                if (value== "0")
                {
                    this._type = Enums.UniversalCallHistoryType.Unknown;

                }
                else if (value == "1")
                {
                    this._type = Enums.UniversalCallHistoryType.IncommingCall;
                }
                else if (value == "2")
                {
                    this._type = Enums.UniversalCallHistoryType.OutgoingCall;

                }
                else if (value == "3")
                {
                    this._type = Enums.UniversalCallHistoryType.MissedCall;
                }
                _callType = value;
            }
        }

        /// <summary>
        /// 通话类型
        /// 
        /// 取值 取值说明 
        /// 1 打入(INCOMING_TYPE） 
        /// 2 打出(OUTGOING_TYPE） 
        /// 3 未接(MISSED_TYPE） 
        /// 
        /// android回复数据的时候需要，需要用android格式存下来。
        /// 字符串存储，这都是android的历史遗留问题。
        /// </summary>
        public Enums.UniversalCallHistoryType Type
        {
            get { return this._type; }
            // Writes the matching string only for Unknown, MissedCall, IncommingCall and
            // OutgoingCall. Other members, such as CanceledCall or the FaceTime values, change
            // only the enum and leave CallType as it was.
            set
            {
                switch (value)
                {
                    case Enums.UniversalCallHistoryType.Unknown:
                        _callType = "0";
                        break;
                    case Enums.UniversalCallHistoryType.MissedCall:
                        _callType = "3";
                        break;
                    case Enums.UniversalCallHistoryType.IncommingCall:
                        _callType = "1";
                        break;
                    case Enums.UniversalCallHistoryType.OutgoingCall:
                        _callType = "2";
                        break;
                    default:
                        break;
                }
                this._type = value;
            }
        }

        public string ExtCallType { get; set; }
        public int ContactId { get; set; }
        public int Read { get; set; }

        public string CountryCode { get; set; }
        
        public int Originated { get; set; }
        

        /// <summary>
        /// Separate from UniversalBase.RiginalData, because HistoryModel does not derive from
        /// UniversalBase.
        /// </summary>
        public object RiginalData { get; set; }


    }
}
