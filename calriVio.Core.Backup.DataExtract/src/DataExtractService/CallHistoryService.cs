/*
 * Turns call history into CallHistoryModel objects from one of two record layouts. The ZCALLRECORD
 * records are used whenever their query returns a list, and only when it returns null does the
 * code read the GetCalls records, where call type and direction are derived from the Flags bits.
 * In both paths, records without an address are dropped and Name is set to the address.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.CallHistoryModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class CallHistoryService
    {
        private readonly ICallHistory _callHistory;
        /// <summary>
        /// Returned directly and cleared at the start of each query, so an earlier result is
        /// emptied by the next call.
        /// </summary>
        private List<CallHistoryModel> ContactList = new List<CallHistoryModel>();

        public CallHistoryService(ICallHistory callHistory)
        {
            _callHistory = callHistory;
        }

        public List<CallHistoryModel> QueryDataBaseData()
        {
            ContactList.Clear();
            if (_callHistory == null)
            {
                Trace.TraceError("----Query Contact _callHistory is Null----");
                return null;
            }
            var lst = _callHistory.GetZCALLRECORD();
            // A non-null empty list goes to the ZCALLRECORD branch and gives an empty result
            // instead of falling back.
            if (lst == null)
            {
                var calllst = _callHistory.GetCalls();
                if (calllst != null)
                {
                    foreach (callModel item in calllst)
                    {
                        var model = new CallHistoryModel();
                        model.RowId = (int)item.ROWID;
                        model.Id = (int)item.id.Value;
                        model.Address = item.address;
                        model.Name = item.address;
                        model.Answered = (int)item.answered.GetValueOrDefault();
                        model.Flags = (int)item.flags.GetValueOrDefault();
                        model.Read = (int)item.read.GetValueOrDefault();
                        model.Date = item.date.GetValueOrDefault();
                        model.Duration = (int)item.duration.GetValueOrDefault();
                        // The country code is copied only for records that are kept.
                        if (!string.IsNullOrEmpty(model.Address))
                        {
                            model.CountryCode = item.country_code;
                            model.Name = model.Address;
                            // Only this path calls GetCallingHistroyFlags, which may set
                            // CallingType and ZOriginated from Flags.
                            GetCallingHistroyFlags(model);
                            ContactList.Add(model);
                        }
                    }
                }
            }
            else
            {
                foreach (var item in lst)
                {
                    var model = new CallHistoryModel();
                    model.RowId = (int)item.Z_PK;
                    model.Answered = (int)item.ZANSWERED.GetValueOrDefault();
                    model.ZCalltype = (int)item.ZCALLTYPE.GetValueOrDefault();
                    model.FaceTimeData = (int)item.ZFACE_TIME_DATA.GetValueOrDefault();
                    model.ZNumberAvailability = (int)item.ZNUMBER_AVAILABILITY.GetValueOrDefault();
                    // ZOriginated is read from its own column here, and CallingType is never set
                    // on this path.
                    model.ZOriginated = (int)item.ZORIGINATED.GetValueOrDefault();
                    model.Read = (int)item.ZREAD.GetValueOrDefault();
                    // If reading ZDATE throws, Date stays at its default and the record is still
                    // processed.
                    try
                    {
                        model.Date = item.ZDATE.GetValueOrDefault();
                    }
                    catch (Exception)
                    {
                    }

                    model.Duration = (int)item.ZDURATION.GetValueOrDefault();
                    if (item.ZADDRESS != null)
                    {
                        // The address is stored as bytes and decoded as UTF-8.
                        model.Address = Encoding.UTF8.GetString(item.ZADDRESS);
                    }
                    else
                    {
                        model.Address = "";
                    }
                    if (!string.IsNullOrEmpty(model.Address))
                    {
                        model.ZLocation = item.ZLOCATION;
                        model.CountryCode = item.ZISO_COUNTRY_CODE;
                        model.UniqueId = item.ZUNIQUE_ID;
                        model.Name = model.Address;

                        ContactList.Add(model);
                    }
                }
            }


            return ContactList;
        }

        /// <summary>
        /// 处理通话类型及方向
        /// </summary>
        private void GetCallingHistroyFlags(CallHistoryModel callItem)
        {
            // Only the low 16 bits of Flags select the case; for example, Flags 0x10005 masks to 5
            // and falls in the incoming call history group.
            int flag_1 = callItem.Flags & 0x0000FFFF;
            switch (flag_1)
            {
                // In each group, a Duration of 0 picks the LESS_THEN_1_MIN value and any other
                // duration picks the MORE_THEN_1_MIN one; ZOriginated is then overwritten with 1
                // for the outgoing groups and 0 for the incoming ones.
                case 0:
                case 4:
                    if (callItem.Duration == 0)
                    {
                        callItem.CallingType = CallingFlags.FACETIME_OUTGOING_ANSWERED_LESS_THEN_1_MIN;
                    }
                    else
                    {
                        callItem.CallingType = CallingFlags.FACETIME_OUTGOING_ANSWERED_MORE_THEN_1_MIN;
                    }

                    callItem.ZOriginated = 1;
                    break;
                case 1:
                case 5:
                case 9:
                    if (callItem.Duration == 0)
                    {
                        callItem.CallingType = CallingFlags.CALLHISTORY_INCOMING_ANSWERED_LESS_THEN_1_MIN;
                    }
                    else
                    {
                        callItem.CallingType = CallingFlags.CALLHISTORY_INCOMING_ANSWERED_MORE_THEN_1_MIN;
                    }

                    callItem.ZOriginated = 0;
                    break;
                case 16:
                case 20:
                case 64:
                    if (callItem.Duration == 0)
                    {
                        callItem.CallingType = CallingFlags.CALLHISTORY_OUTGOING_ANSWERED_LESS_THEN_1_MIN;
                    }
                    else
                    {
                        callItem.CallingType = CallingFlags.CALLHISTORY_OUTGOING_ANSWERED_MORE_THEN_1_MIN;
                    }

                    callItem.ZOriginated = 1;
                    break;
                case 17:
                case 21:
                case 65:
                    if (callItem.Duration == 0)
                    {
                        callItem.CallingType = CallingFlags.FACETIME_INCOMMING_ANSWERED_LESS_THEN_1_MIN;
                    }
                    else
                    {
                        callItem.CallingType = CallingFlags.FACETIME_INCOMING_ANSWERED_MORE_THEN_1_MIN;
                    }


                    callItem.ZOriginated = 0;
                    break;
                // Values 2, 3, 18 and 19, like any value without a case, leave CallingType and
                // ZOriginated as they were.
                case 2:
                case 3:
                case 18:
                case 19:
                    break;

            }
        }
    }
}
