/*
 * Turns lists of Android contact, calendar, call-log and SMS records into the matching Universal
 * models, with one public method per data kind. Each implemented method casts its generic argument
 * to one exact List type with as, so any other type, or null, yields an empty list instead of an
 * error. Each output object keeps a reference to a source record in RiginalDataSerialized. The
 * class holds no fields, so the methods share no state and can be called in any order on one
 * instance.
 */
using Google.Protobuf.Collections;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using Shared.BasicData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    public class AndroidConvert : IConvert
    {
        public List<UniversalBookmark> ConvertBookmark<T>(T data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Flattens accounts into events: an account with three events yields three
        /// UniversalCalendar entries. All three repeat the account's name and type, and all point
        /// to the same account object as their source.
        /// </summary>
        public List<UniversalCalendar> ConvertCalendar<T>(T data)
        {
            List<UniversalCalendar> calendars = new List<UniversalCalendar>();
            (data as List<SELLEVEXCalendarAccount>)?.ForEach(p =>
            {
                p.Event.ToList().ForEach(q =>
                {
                    // Start and end times pass through ConvertLowToHightTimeMilliSeconds and are
                    // narrowed to long by the cast.
                    UniversalCalendar calendar = new UniversalCalendar
                    {
                        AccountName = p.CaAccountName,
                        AccountType = p.CaAccountType,
                        Description = q.EDescription,
                        EndTime = (long)TimeStampConverter.ConvertLowToHightTimeMilliSeconds(q.EEndTime),
                        StartTime = (long)TimeStampConverter.ConvertLowToHightTimeMilliSeconds(q.EStartTime),
                        Location = q.ELocation,
                        Title = q.EName,
                        RiginalDataSerialized = p
                    };
                    calendars.Add(calendar);
                });
            });
            return calendars;
        }

        /// <summary>
        /// Builds one UniversalCallHistory per SELLEVEXCallContact and adds a HistoryModel to it for
        /// every call entry.
        /// </summary>
        public List<UniversalCallHistory> ConvertCallHistory<T>(T data)
        {
            List<UniversalCallHistory> callHistories = new List<UniversalCallHistory>();
            (data as List<SELLEVEXCallContact>)?.ForEach(p =>
            {
                UniversalCallHistory universalCallHistory = new UniversalCallHistory();
                p.History.ToList().ForEach(q =>
                {
                    // Time comes from ConvertUnitToSeconds applied to HDate, cast to long.
                    HistoryModel historyModel = new HistoryModel
                    {
                        Id = q.HId,
                        Number = q.HPhoneNumber,
                        Time = (long)TimeStampConverter.ConvertUnitToSeconds(q.HDate),
                        Duration = q.HDuration,
                        CallType = q.HType
                    };
                    universalCallHistory.History.Add(historyModel);
                    // These three fields are reassigned for each entry, so the contact's last
                    // entry decides PhoneNumber, Name and source. For example, entries with
                    // numbers A then B leave PhoneNumber as B. With no entries the fields keep
                    // their defaults, but the object is still added below.
                    universalCallHistory.PhoneNumber = q.HPhoneNumber;
                    universalCallHistory.Name = q.HName;
                    universalCallHistory.RiginalDataSerialized = q;
                });
                callHistories.Add(universalCallHistory);
            });
            return callHistories;
        }

        /// <summary>
        /// Converts each SELLEVEXContact into one UniversalContact. Every contact gets Key int.MaxValue,
        /// so the key does not tell contacts apart.
        /// </summary>
        public List<UniversalContact> ConvertContact<T>(T data)
        {
            List<UniversalContact> universalContactModels = new List<UniversalContact>();
            (data as List<SELLEVEXContact>)?.ForEach(item =>
            {
                UniversalContact universalContactModel = new UniversalContact
                {
                    Key = int.MaxValue,
                    RiginalDataSerialized = item
                };
                var ss = item.CBirthday?.ToList();
                // Only the first birthday entry is used, and only when IsNullOrEmpty reports its
                // value as non-empty. Later entries are dropped.
                if (ss != null && ss.Any() && !ss[0].Value.IsNullOrEmpty())
                {
                    universalContactModel.Birthday = ss[0].Value;
                }
                universalContactModel.FirstName = item.CFullName?.Value;
                // The picture is copied into a new array sized to the data, so a contact with
                // missing or zero-length image data keeps PictureData unset.
                if (item.CHeadImage?.Data != null)
                {
                    if (item.CHeadImage?.Data.Length > 0)
                    {
                        universalContactModel.PictureData = new byte[item.CHeadImage.Data.Length];
                        Array.Copy(item.CHeadImage.Data.ToArray(), universalContactModel.PictureData, item.CHeadImage.Data.Length);
                    }
                }
                universalContactModel.CompanyName = item.CCompany?.Value;
                universalContactModel.Emails = new List<Email>();
                // Select's index starts at 0, and ++index makes the Keys 1-based within each list,
                // so three emails get Keys 1, 2 and 3. Phone numbers, IMs, addresses, websites and
                // related names are numbered the same way.
                universalContactModel.Emails.AddRange(item.CEmail?.Select((I, index) => new Email() { Key = ++index, Label = I.Label, Value = I.Value }));
                universalContactModel.PhoneNumbers = new List<PhoneNumber>();
                universalContactModel.PhoneNumbers.AddRange(item.CPhoneNumber?.Select((I, index) => new PhoneNumber() { Key = ++index, Label = I.Label, Value = I.Value }));
                universalContactModel.IMList = new List<IM>();
                universalContactModel.IMList.AddRange(item.CIMs?.Select((I, index) => new IM() { Key = ++index, Label = I.Label, Value = I.Value }));
                universalContactModel.Addresses = new List<Addresses>();
                // Source fields are renamed here: AllAddress becomes Address and Region becomes
                // Province.
                universalContactModel.Addresses.AddRange(item.CAddress?.Select((I, index) => new Addresses() { Key = ++index, City = I.City, Address = I.AllAddress, Country = I.Country, PostalCode = I.PostalCode, Label = I.Label, Province = I.Region, Street = I.Street }));
                universalContactModel.NickName = item.CNickName?.Value;
                universalContactModel.Notes = item.CNote?.Value;
                universalContactModel.WebSites = new List<Website>();
                universalContactModel.WebSites.AddRange(item.CWebsite?.Select((I, index) => new Website() { Key = ++index, Value = I.Value, Label = I.Label }));
                universalContactModel.Dates = new List<Dates>();
                // Dates take the source DataId as Id instead of a 1-based Key.
                item.CDate?.ToList().ForEach(I =>
                {
                    universalContactModel.Dates.Add(new Dates() {Id = I.DataId, Label = I.Label, Value = I.Value });
                });
                universalContactModel.RelatedNameList = new List<URelatedNames>();
                universalContactModel.RelatedNameList.AddRange(item.CRelation?.Select((I, index) => new URelatedNames() { Key = ++index, Label = I.Label, Value = I.Value }));
                universalContactModels.Add(universalContactModel);
            });
            return universalContactModels;

        }

        public List<UniversaliBook> ConvertiBook<T>(T data)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds one UniversalMessage per chat thread, with every participant number in numbers
        /// and every kept message in Chat.
        /// </summary>
        public List<UniversalMessage> ConvertMessage<T>(T data)
        {
            List<UniversalMessage> universalMessages = new List<UniversalMessage>();
            (data as List<IMBSMSChat>)?.ForEach(item =>
            {
                // The first ChatPhone name identifies the thread, and the fixed "+860000" string
                // is used when there are no ChatPhone entries. This value feeds guid,
                // Chat_Identifier and each message's Number; for example, "555" gives the guid
                // "SMS;-;555".
                var phoneNumber = item.ChatPhone.Any() ? item.ChatPhone.First().PhoneName : "+860000";
                UniversalMessage universalMessage = new UniversalMessage
                {
                    IsFromAndroid = true,
                    Id = item.CId,
                    MessageCount = item.CMessageCount,
                    Snipped = item.CLastName,
                    Time = (long)TimeStampConverter.ConvertUnitToSeconds(item.CDate),
                    Title = item.CName,
                    guid = "SMS;-;" + phoneNumber,
                    Chat_Identifier = phoneNumber,
                    ChatType = item.CType,
                    numbers = new List<Numbers>(),
                    Chat = new List<ChatModel>(),
                    RiginalDataSerialized = item
                };
                 
                // Every ChatPhone entry, including the first one used above, is copied into
                // numbers.
                item.ChatPhone.ToList().ForEach(chat =>
                {
                    Numbers numbers = new Numbers
                    {
                        number = chat.PhoneName
                    };
                    universalMessage.numbers.Add(numbers);
                });

                item.SmsMessage.ToList().ForEach(sms =>
                {
                    // Messages with empty text and no attachments are dropped, while a message
                    // with only an attachment is kept.
                    if (string.IsNullOrEmpty(sms.MName) && sms.Attachment.Count == 0) return;
                    // Number is the thread identifier, not a per-message value. IsFromMe and
                    // IsSend both come from MKindType: 1 gives 0 and 0, 2 gives 1 and 1, and any
                    // other value gives 1 and 0.
                    ChatModel chatModel = new ChatModel
                    {
                        Id = sms.MId,
                        Number = phoneNumber,
                        ThreadId = sms.MChatId,
                        Time = (long)TimeStampConverter.ConvertUnitToSeconds(sms.MDate),
                        Text = sms.MName,
                        SubName = sms.MSubName,
                        SmsType = sms.MKindType,
                        IsFromMe = sms.MKindType == 1 ? 0 : 1,
                        IsSend = sms.MKindType == 2 ? 1 : 0,
                        attachments = new List<Attachments>()
                    };
                    // Each attachment first takes the source date, name, URL, content type, part
                    // ID, path and size, and the renaming below may then overwrite the name and
                    // type.
                    sms.Attachment.ToList().ForEach(at =>
                    {
                        var attachments = new Attachments()
                        {
                            AddedTime = (long)TimeStampConverter.ConvertUnitToSeconds(at.ADate),
                            FileName = at.APartName,
                            DownloadURL = at.AUrl,
                            MimeType = at.ACt,
                            PartID = at.APartId,
                            Path = at.APath,
                            Size = at.ASize
                        };

                        // GetExtension keeps the leading dot, and the comparisons are
                        // case-sensitive. So "song.MP3" does not match ".mp3" unless its name
                        // contains "audio".
                        string extendName = Path.GetExtension(at.APartName);
                        // Matching audio parts are renamed and given the audio/amr type whatever
                        // their actual extension.
                        if (at.APartName.Contains("audio") || extendName == ".mp3" || extendName == ".ogg" || extendName == ".aac" || extendName == ".amr")
                        {
                            attachments.FileName = "Audio Message.amr";
                            attachments.MimeType = "audio/amr";
                        }
                        // This check runs after the audio one, so a part named "audio.vcf" ends up
                        // as Contact.vcf with text/vcard.
                        if (extendName == ".vcf")
                        {
                            attachments.FileName = "Contact.vcf";
                            attachments.MimeType = "text/vcard";
                        }

                        // MsgType becomes 1 once the message has any attachment; messages without
                        // attachments leave it at its default.
                        chatModel.MsgType = 1;
                        chatModel.attachments.Add(attachments);
                    });
                    universalMessage.Chat.Add(chatModel);
                });
                universalMessages.Add(universalMessage);
            });
            return universalMessages;
        }

        public List<UniversalMusic> ConvertMusic<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhoto> ConvertPhoto<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalCalendar> ConvertReminder<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalSafariHistory> ConvertSafariHistory<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMail> ConvertVoiceMail<T>(T data)
        {
            throw new NotImplementedException();
        }

        public List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data)
        {
            throw new NotImplementedException();
        }
    }
}
