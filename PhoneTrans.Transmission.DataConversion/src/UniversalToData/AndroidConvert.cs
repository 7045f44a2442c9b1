/*
 * Builds Android protobuf records from universal calendar, call-history, contact and message
 * items. Every other category throws NotSupportedException, which the adapter catches and logs.
 * Each supported method first checks whether the item still holds an Android record in
 * RiginalDataSerialized and, if so, returns that record. Messages get their attachment paths
 * refreshed first, so data that came from Android returns as it was. Otherwise a new record is
 * filled in, and null strings are replaced by empty ones because generated protobuf string setters
 * reject null. Casting the input to the expected universal type throws InvalidCastException for
 * any other type.
 */
using calriVio.Core.Backup.Model;
using calriVio.Utilities;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.TimeStamp;
using System;
using System.IO;
using Google.Protobuf;
using Shared.BasicData;
using System.Linq;
using PhoneTrans.Enums.Transfer;
using Shared.GlobalInstance;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    class AndroidConvert : IConvert
    {
        public event Action<string> PrepareFileNameEvent;
        public event Action<string,double> ConvertFileEvent;
        #region ToAndroid
        public T ConvertBookmark<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Produces one account holding a single event. The universal times are read as seconds
        /// from the 2001 epoch and converted back to timestamps using the local zone offset of each
        /// time's own date.
        /// </summary>
        public T ConvertCalendar<T>(UniversalBase data, string targetNumber)where T : class
        {
            var ucal = (UniversalCalendar)data;
            if (ucal.RiginalDataSerialized as SELLEVEXCalendarAccount != null)
                return ucal.RiginalDataSerialized as T;

            SELLEVEXCalendarAccount cadata = new SELLEVEXCalendarAccount()
            {
                CaAccountName = ucal.AccountName,
                CaAccountType = ucal.AccountType
            };
            var startTime = ((double)ucal.StartTime).GetDateTimeFromTimeStamp2001();
            var endTime = ((double)ucal.EndTime).GetDateTimeFromTimeStamp2001();
            // Each time goes back to UTC with the zone offset of its own date, so it is read in
            // zone 0.
            cadata.Event.Add(new SELLEVEXCalendarAccount.Types.Event()
            {
                EAccountName = ucal.AccountName,
                EDescription = ucal.Description ?? "",
                EEndTime = endTime.ToUniversalTime().GetTimeStampFromDate(0),
                ELocation = ucal.Location ?? "",
                EName = ucal.Title ?? "",
                EStartTime = startTime.ToUniversalTime().GetTimeStampFromDate(0)
            });
            return cadata as T;
        }
        /// <summary>
        /// 转换为安卓的通讯记录
        /// </summary>
        public T ConvertCallHistory<T>(UniversalBase data, string targetNumber)where T : class
        {
            // Produces one record per contact number, with every universal history entry copied in
            // as its own History item.
            var cadata = (UniversalCallHistory)data;
            if (cadata.RiginalDataSerialized as SELLEVEXCallContact != null)
                return cadata.RiginalDataSerialized as T;

            SELLEVEXCallContact callcontact = new SELLEVEXCallContact();
            callcontact.CcPhoneNumber = cadata.PhoneNumber;
            callcontact.CcName = cadata.Name ?? "";
            foreach (var item in cadata.History)
            {
                var history = new SELLEVEXCallContact.Types.History();

                // Values with fewer than 13 decimal digits are taken as seconds and scaled to
                // milliseconds: 1234567890 becomes 1234567890000. Values with 13 or more digits
                // are kept as they are.
                history.HDate = item.Time.ToString().Length < 13 ? item.Time * 1000 : item.Time;
                history.HDuration = item.Duration;
                history.HPhoneNumber = item.Number;
                history.HId = item.Id;
                // Call type "0" is written as "1". Every other value is copied through unchanged.
                history.HType = item.CallType == "0" ? "1":item.CallType;
                callcontact.History.Add(history);
            }
            return callcontact as T;
        }

        public T ConvertContact<T>(UniversalBase data, string targetNumber)where T : class
        {
            var ucontact = (UniversalContact)data;

            if (ucontact.RiginalDataSerialized as SELLEVEXContact != null)
                return ucontact.RiginalDataSerialized as T;


            SELLEVEXContact cdata = new SELLEVEXContact();
            cdata.CId = ucontact.Id;
            // CreateLable keeps the last non-empty value. If FullName is set, it wins. If FullName
            // is empty, FamilyName is used. If both are empty, the value stays empty.
            cdata.CFullName = CreateLable("",ucontact.FamilyName,ucontact.FullName);
            cdata.CMiddleName = CreateLable("", ucontact.MiddleName);
            cdata.CFirstName = CreateLable("", ucontact.FirstName);
            cdata.CLastName = CreateLable("", ucontact.LastName);
            // The picture bytes are copied into a ByteString. When there is no picture, the head
            // image stays unset.
            if (ucontact.PictureData != null)
                cdata.CHeadImage = new SELLEVEXLabelValue() { Data = ByteString.FromStream(new MemoryStream(ucontact.PictureData)) };
            ucontact.Emails?.ForEach(p =>
            {
                cdata.CEmail.Add(new SELLEVEXLabelValue()
                {
                    Label = p.Label??"",
                    Value = p.Value??""
                });
            });
            ucontact.PhoneNumbers?.ForEach(p =>
            {
                cdata.CPhoneNumber.Add(new SELLEVEXLabelValue()
                {
                    Label = p.Label ?? "",
                    Value = p.Value ?? ""
                });
            });
            ucontact.Addresses?.ForEach(p =>
            {
                cdata.CAddress.Add(new SELLEVEXContact.Types.Address()
                {
                    City = p.City ?? "",
                    AllAddress = p.Address ?? "",
                    Country = p.Country ?? "",
                    PostalCode = p.PostalCode ?? "",
                    Region = p.Province ?? "",
                    Street = p.Street ?? ""
                });
            });
            // Company, nickname and note are created only when the source string exists. Missing
            // values stay absent rather than becoming empty entries.
            if (ucontact.CompanyName != null)
                cdata.CCompany = new SELLEVEXLabelValue(){ Value = ucontact.CompanyName ?? ""};
            if (ucontact.NickName != null)
                cdata.CNickName = new SELLEVEXLabelValue(){ Value=ucontact.NickName??""};
            if (ucontact.Notes != null)
                cdata.CNote = new SELLEVEXLabelValue(){ Value = ucontact.Notes ?? ""};
            ucontact.WebSites?.ForEach(p =>
            {
                cdata.CWebsite.Add(new SELLEVEXLabelValue()
                {
                    Value = p.Value ?? "",
                    Label = p.Label ?? ""
                });
            });
            // Dates are the only labelled list that also carries the source Id, stored as DataId.
            ucontact.Dates?.ForEach(p =>
            {
                cdata.CDate.Add(new SELLEVEXLabelValue()
                {
                    Value = p.Value ?? "",
                    Label = p.Label ?? "",
                    DataId = p.Id
                });
            });
            ucontact.RelatedNameList?.ForEach(p =>
            {
                cdata.CRelation.Add(new SELLEVEXLabelValue()
                {
                    Label = p.Label ?? "",
                    Value = p.Value ?? ""
                });
            });
            // At most one birthday entry is added, and only for a non-empty string.
            if (!String.IsNullOrEmpty(ucontact.Birthday))
            {
                cdata.CBirthday.Add(new SELLEVEXLabelValue
                {
                    Value = ucontact.Birthday ?? ""
                });
            }
            return cdata as T;
        }
        /// <summary>
        /// Scans the values in order and overwrites Value for each non-empty one, so the last
        /// non-empty value wins. With no non-empty value, Value keeps the protobuf default, an
        /// empty string.
        /// </summary>
        private SELLEVEXLabelValue CreateLable(string lable,params string[] value)
        {
            SELLEVEXLabelValue ilv = new SELLEVEXLabelValue();
            ilv.Label = lable ?? "";
            foreach (var item in value)
            {
                if (!String.IsNullOrEmpty(item))
                    ilv.Value = item ?? "";
            }
            return ilv;
        }

        public T ConvertFile<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertiBook<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertMedia<T>(UniversalBase data)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertMessage<T>(UniversalBase data,string targetNumber)where T : class
        {
            var umsg = (UniversalMessage)data;
            var realchat = umsg.RiginalDataSerialized as IMBSMSChat;
            // ToList copies only the list, and its elements are the same message objects. Setting
            // APath therefore changes the original record. For every universal attachment, each
            // original attachment with the same part id takes its path, and the nested loops run
            // over every attachment pair.
            if (realchat != null)
            {
                umsg.Chat.ForEach(ct =>
                {
                    ct.attachments.ForEach(att =>
                    {
                        realchat.SmsMessage.ToList().ForEach(sms =>
                        {
                            sms.Attachment.ToList().ForEach(atts =>
                            {
                                if (atts.APartId == att.PartID)
                                    atts.APath = att.Path;
                            });
                        });
                    });
                });
                return realchat as T;
            }
            // A new chat is built when there is no Android original. The message count is narrowed
            // to int.
            var chat = new IMBSMSChat()
            {
                CDate = umsg.Time,
                CMessageCount = (int)umsg.MessageCount,
                CLastName = umsg.Snipped.CheckValue(),
                CType = umsg.ChatType//短信类型，PDUSMS/SUBMITPDUSMS
            };
            umsg.numbers?.ForEach(p =>
            {
                chat.ChatPhone.Add(new IMBSMSChat.Types.ChatPhone { PhoneName = p.number });
            });
            umsg.Chat.ForEach(ct =>
            {
                IMBSMSChat.Types.Message iMBSMS = new IMBSMSChat.Types.Message
                {
                    MId = ct.Id,
                    MChatId = ct.ThreadId,
                    MDate = (long)Math.Floor(ct.Time/ (double)Constant.DateTimeProportion),//milliseconds to Seconds
                    MName = ct.Text == null ? "" : ct.Text,
                    MKindType = ct.SmsType,
                    MType = ct.HasAttachments ? 1 : 0,
                    MSubName = ct.SubName ?? ""
                };

                // Attachment ids come from the file name: "photo.jpg" gives ACid "<photo>" and ACl
                // "photo", while the name fields keep "photo.jpg".
                ct.attachments.ForEach(att =>
                {
                    var attch = new IMBSMSChat.Types.Message.Types.Attachment()
                    {
                        ACt = string.IsNullOrEmpty(att.MimeType) ? "" : att.MimeType,
                        ACid = "<"+Path.GetFileNameWithoutExtension(att.FileName) + ">",
                        ACl = Path.GetFileNameWithoutExtension(att.FileName),
                        APartName = att.FileName,
                        ADate = (long)Math.Floor(att.AddedTime / (double)Constant.DateTimeProportion),
                        AName = att.FileName,
                        APartId = att.PartID,
                        APath = att.Path
                    };
                    // A vCard's MIME type is replaced, and ".vcf" is added after the closing
                    // bracket, so "<card>" becomes "<card>.vcf".
                    if (attch.ACt == FilePostfixName.vcardType)
                    {
                        attch.ACt = FilePostfixName.vcardTypeInPC;
                        attch.ACid = $"{attch.ACid}.vcf";
                    }
                    iMBSMS.Attachment.Add(attch);
                });

                chat.SmsMessage.Add(iMBSMS);
            });

            return chat as T;
        }

        public T ConvertPhoto<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertPlaylist<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertRingtone<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertSafariHistory<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertSystemFile<T>(UniversalBase data)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertVideo<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertVoiceMail<T>(UniversalBase data, string targetNumber)where T : class
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Voice memos, notes and reminders are also unsupported. The adapter catches these
        /// exceptions for notes and reminders and returns null.
        /// </summary>
        public T ConvertVoiceMemo<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertNote<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertReminder<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }
    }
}
