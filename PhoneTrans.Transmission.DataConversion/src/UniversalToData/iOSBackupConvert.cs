/*
 * Maps each kind of universal record into the matching iOS backup model. Every public Convert
 * method pattern-matches the incoming UniversalBase, and when the record carries an original iOS
 * model it hands that back instead of building a new one. Otherwise fields are copied one by one:
 * times pass through TimeStampConverter, and nested data (call entries, messages and attachments,
 * note subfolders, alarms, bookmark children) is rebuilt into child collections. Results are cast
 * with as T, so a T that does not match the built model yields null, and input of the wrong
 * universal type yields an empty model. The methods share no state and can be called in any order.
 */
#region

using System;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;
using Shared.BasicData;

#endregion

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    /// <summary>
    ///     转换类.
    /// </summary>
    public class iOSBackupConvert : IConvert
    {
        #region Implementation of IConvert

        /// <summary>
        /// 通话记录转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertCallHistory<T>(UniversalBase data, string targetNumber) where T : class
        {
            // Created up front so that input which is not a UniversalCallHistory still returns an
            // empty group rather than null.
            var callhistoryModels = new CallHistoryGroupModel();
            if (data is UniversalCallHistory uData)
            {
                callhistoryModels.Name = uData.Name;
                callhistoryModels.PhoneNumber = uData.PhoneNumber;

                // Each entry becomes one CallHistoryModel in the same order; History must be
                // non-null, since ForEach is called on it directly.
                uData.History.ForEach(p =>
                {
                    CallHistoryModel callDalModel =null;
                    // An entry that keeps its CallHistoryModel in RiginalData is reused whole, so
                    // all its fields stay as they were and the flag mapping below is skipped for
                    // it.
                    if (p.RiginalData != null)
                    {
                        if (p.RiginalData is CallHistoryModel model)
                        {
                            callDalModel = model;
                        }
                    }
                    if(callDalModel==null)
                    {
                        // Built only for entries without an original model; Date is the
                        // TimeStampConverter result cast to long, and Duration is cast to int.
                        callDalModel = new CallHistoryModel
                        {
                            Address = p.Number,
                            CallingType = (CallingFlags)p.Type,
                            Duration = (int)p.Duration,
                           Date =(long) TimeStampConverter.ConvertLowToHightTimeSeconds(p.Time),
                           Read =p.Read
                           
                        };
                      // CallType is a separate code from Type; it alone decides ZOriginated,
                      // Answered and Flags on the new model.
                      SetCallHistoryOtherProperty(p.CallType,callDalModel);
                       
                    }

                    callhistoryModels.History.Add(callDalModel);
                });
            }

            return callhistoryModels as T;
        }

        /// <summary>
        /// Writes the three flag fields onto the model passed in, chosen by a string code compared
        /// exactly, so "02" does not match "2".
        /// </summary>
        private string SetCallHistoryOtherProperty(string type, CallHistoryModel callDalModel)
        {
            string resultMsg = string.Empty;
            switch (type)
            {
                case "1":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 1;
                    callDalModel.Flags = 0;
                    break;
                case "2":
                    // Example: code "2" gives ZOriginated 1, Answered 0, Flags 1; it is the only
                    // code that sets ZOriginated to 1.
                    callDalModel.ZOriginated = 1;
                    callDalModel.Answered = 0;
                    callDalModel.Flags = 1;
                    break;
                case "3":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    callDalModel.Flags = 0;
                    break;
                // Codes "4" and "6" leave Flags at whatever value the model already holds.
                case "4":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    break;
                case "5":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    callDalModel.Flags = 1;
                    break;
                case "6":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    break;
                case "10":
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    callDalModel.Flags = 0;
                    break;
                // Any unlisted code, null included, clears all three fields, the same as codes "3"
                // and "10".
                default:
                    callDalModel.ZOriginated = 0;
                    callDalModel.Answered = 0;
                    callDalModel.Flags = 0;
                    break;
            }
            return resultMsg;
        }

        /// <summary>
        /// 短信集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertMessage<T>(UniversalBase data, string targetNumber) where T : class
        {
            // Starts as an empty chat so that input which is not a UniversalMessage returns an
            // empty model.
            var message = new SMSChatModel();
            if (data is UniversalMessage chat)
            {
                message.IsFromAndroid = chat.IsFromAndroid;

                // The original iOS chat may sit in either RiginalData or RiginalMessageData;
                // RiginalData is checked first.
                var originalChat = chat.RiginalData as SMSChatModel ?? chat.RiginalMessageData as SMSChatModel;
                if (originalChat != null)
                {
                    // An original chat is returned as is, except that its attachment URLs are
                    // refreshed from the universal data.
                    message = originalChat;
                    foreach (var item in originalChat.MsgModelList)
                    {
                        // Pairs each original message with the universal message of the same Id,
                        // then each attachment with the universal attachment of the same RowID,
                        // and copies that attachment's Path into AttaUrl; anything without a match
                        // keeps its old URL.
                        var userMsg = chat.Chat.FirstOrDefault(i => i.Id == item.RowId);
                        if (userMsg != null)
                        {
                            foreach (var aItem in item.AttachmentList)
                            {
                                var attaItem = userMsg.attachments.FirstOrDefault(i => i.RowID == aItem.RowID);
                                if (attaItem != null)
                                {
                                    aItem.AttaUrl = attaItem.Path;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without an original, the chat is built from scratch: the chat time is
                    // converted and cast to long like the message times below.
                    message.RowId = chat.Id;
                    message.ContactName = chat.Title;
                    message.ChatStyle = chat.ChatType;
                    message.LastMsgDate =
                        (long)TimeStampConverter.ConvertLowToHightTimeSeconds(chat.Time);
                    message.ChatGuid = chat.guid;
                    message.ChatIdentifier = chat.Chat_Identifier;
                    // An empty or null service name falls back to "SMS", both here for the chat
                    // and below for each message.
                    message.HandleService =
                        string.IsNullOrEmpty(chat.Service) ? "SMS" : chat.Service;
                    //////添加SMSDal集合
                    chat.Chat?.ForEach(p =>
                    {
                        // One MessageModel per universal message; Address and PhoneNumber both
                        // take the message's Number, and IsAttachments comes from MsgType through
                        // Convert.ToBoolean.
                        var msgDal = new MessageModel
                        {
                            MsgText = p.Text,
                            IsRead = Convert.ToInt32(p.Read),
                            RowId = p.Id,
                            Address = p.Number,
                            Service = string.IsNullOrEmpty(p.Service) ? "SMS" : p.Service,
                            PhoneNumber = p.Number,
                            TargetChatId = p.ThreadId,
                            MsgDate =
                                (long)TimeStampConverter.ConvertLowToHightTimeSeconds(p.Time),
                            IsFromMe = p.IsFromMe,
                            IsAttachments = Convert.ToBoolean(p.MsgType),
                            IsSent = p.IsSend,
                            Subject = p.SubName
                        };
                        //////添加SMSAttachment集合
                        if (msgDal.IsAttachments)
                        {
                            // A message with attachments carries a fixed single-character text in
                            // place of its own text, and each of its attachments becomes an
                            // AttachmentModel whose AttaUrl is the source Path; a null attachments
                            // list adds none.
                            msgDal.MsgText = "￼";
                            p.attachments?.ForEach(q =>
                            {
                                var atta = new AttachmentModel
                                {
                                    MimeType = q.MimeType,
                                    FileName = q.FileName,
                                    FileSize = q.Size,
                                    AttaUrl = q.Path,
                                    CreateDate =
                                        (long)TimeStampConverter.ConvertLowToHightTimeSeconds(q.AddedTime)
                                };
                                msgDal.AttachmentList.Add(atta);
                            });
                        }

                        // Participant numbers from chat.numbers are added to the chat's
                        // AddressList once, with the first message; a null or empty list adds
                        // nothing.
                        if (message.MsgModelList.Count == 0 && chat.numbers != null && chat.numbers.Count > 0)
                        {
                            chat.numbers.ForEach(r => { message.AddressList.Add(r.number); });
                        }

                        message.MsgModelList.Add(msgDal);
                    });
                }
            }


            return message as T;
        }

        /// <summary>
        /// 备忘录集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertNote<T>(UniversalBase data, string targetNumber) where T : class
        {
            var noteFolder = new NoteFolderModel();
            if (data is UniversalNoteGroup noteGroup)
            {
                noteFolder.Name = noteGroup.Title;
                // The folder Guid is the group ID, or SignleBackupFolderName when ID is null.
                noteFolder.Guid = noteGroup.ID ?? noteGroup.SignleBackupFolderName;
                CreateNoteFolder(noteGroup, noteFolder);
            }

            return noteFolder as T;
        }

        /// <summary>
        /// Builds the notes of one folder, then recurses into each subgroup, so recursion depth
        /// follows the nesting of NoteGroups; both Notes and NoteGroups must be non-null.
        /// </summary>
        private void CreateNoteFolder(UniversalNoteGroup group, NoteFolderModel noteFolder)
        {
            // NoteList is replaced with a new list on every call, so anything already in it is
            // dropped.
            noteFolder.NoteList = new System.Collections.Generic.List<NoteModel>();
            group.Notes.ForEach(p =>
            {
                NoteModel note = null;
                // A note that carries its original NoteModel in RiginalDataSerialized is reused
                // whole, attachments included.
                if (p.RiginalDataSerialized != null)
                {
                    if (p.RiginalDataSerialized is NoteModel model)
                    {
                        note = model;
                    }
                }

                if (note == null)
                {
                    // Dates go through TimeStampConverter with no cast here; ContentBytes is
                    // passed on as NoteData and Snippet as NoteSnippet.
                    note = new NoteModel
                    {
                        Title = p.Title,
                        DataGuid = p.Guid,
                        Content = p.Content,
                        ModifyDate = TimeStampConverter.ConvertLowToHightTimeSeconds(p.ModifyDate),
                        CreatDate = TimeStampConverter.ConvertLowToHightTimeSeconds(p.CreateDate),
                        FolderModefyDate = TimeStampConverter.ConvertLowToHightTimeSeconds(p.FolderModifyDate),
                        ModifyDateText = p.ModifyDateTxt,
                        IsLocked = p.IsLock,
                        NoteSnippet = p.Snippet,
                        NoteData = p.ContentBytes
                    };

                    // Attachments are built only for new notes; the universal Guid becomes
                    // Identifer and Path becomes BackUpFilePath.
                    p.Attachments.ForEach(q =>
                    {
                        var att = new NoteAttachment
                        {
                            TableMergableDatas = q.TableMergableDatas,
                            Height = q.Height,
                            Width = q.Width,
                            FileSize = q.FileSize,
                            FileName = q.FileName,
                            Identifer = q.Guid,
                            MediaGuid = q.MediaGuid,
                            CreationDate = TimeStampConverter.ConvertLowToHightTimeSeconds(q.CreationDate),
                            ModifyDate = TimeStampConverter.ConvertLowToHightTimeSeconds(q.ModifyDate),
                            BackUpFilePath = q.Path,
                            UTI = q.UTI
                        };

                        q.notePreviewAttachs?.ForEach(r =>
                        {
                            // Preview sizes are stored per preview path, so two previews with the
                            // same path keep only the last one's Height and Width.
                            att.AttachProptiesDict[r.Path] = new System.Collections.Generic.Dictionary<string, dynamic>
                            {
                                {"Height", r.Height}, {"Width", r.Width}
                            };
                        });

                        note.AttachmentList.Add(att);
                    });
                }

                noteFolder.NoteList.Add(note);
            });

            group.NoteGroups.ForEach(p =>
            {
                // A subfolder gets only a Name, with no Guid, before the recursive call fills its
                // notes and nested folders.
                var folderModel = new NoteFolderModel { Name = p.Title };
                CreateNoteFolder(p, folderModel);
                noteFolder.FolderList.Add(folderModel);
            });
        }

        /// <summary>
        /// 提醒集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertReminder<T>(UniversalBase data, string targetNumber) where T : class
        {
            var calendarModel = new CalendarModel();
            if (data is UniversalCalendar reminder)
            {
                // An original CalendarModel is returned unchanged; otherwise every field is copied
                // onto the fresh model.
                if (reminder.RiginalData is CalendarModel model)
                {
                    calendarModel = model;
                }
                else
                {
                    calendarModel.Summary = reminder.Title;
                    calendarModel.Description = reminder.Description;
                    calendarModel.StartTime = reminder.StartTime;
                    calendarModel.EndTime = reminder.EndTime;
                    calendarModel.CalendarId = reminder.CalendarId;
                    // AllDay is stored as an integer through Convert.ToInt32; for a boolean, true
                    // gives 1 and false gives 0.
                    calendarModel.AllDay = Convert.ToInt32(reminder.AllDay);
                    calendarModel.Location = reminder.Place;
                    calendarModel.Guid = reminder.Guid;
                    calendarModel.Url = reminder.Url;
                    // A recurrence is built only when the reminder has one; otherwise
                    // RecurrenceModel keeps the model's own default.
                    if (reminder.ReminderRecurrence != null)
                    {
                        calendarModel.RecurrenceModel = new calriVio.Core.Backup.Model.Recurrence
                        {
                            freq = reminder.ReminderRecurrence.freq,
                            frequencyDays = reminder.ReminderRecurrence.frequencyDays,
                            ByDay = reminder.ReminderRecurrence.ByDay,
                            ByMonth = reminder.ReminderRecurrence.ByMonth,
                            guid = reminder.ReminderRecurrence.guid,
                            interval = reminder.ReminderRecurrence.interval,
                            pGuid = reminder.ReminderRecurrence.pGuid,
                            recurrenceMasterStartDate = reminder.ReminderRecurrence.recurrenceMasterStartDate,
                            weekDays = reminder.ReminderRecurrence.weekDays,
                            weekStart = reminder.ReminderRecurrence.weekStart
                        };
                    }

                    // Each alarm is copied field by field into the backup's AlarmsItem type;
                    // ReminderAlarmsItem must be non-null.
                    reminder.ReminderAlarmsItem.ForEach(p =>
                    {
                        var ai = new calriVio.Core.Backup.Model.AlarmsItem
                        {
                            guid = p.guid,
                            isLocationBased = p.isLocationBased,
                            messageType = p.messageType,
                            onDate = p.onDate,
                            pGuid = p.pGuid,
                            proximity = p.proximity
                        };
                        calendarModel.AlarmsItems.Add(ai);
                    });
                }
            }

            return calendarModel as T;
        }

        /// <summary>
        /// 浏览器历史记录集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertSafariHistory<T>(UniversalBase data, string targetNumber) where T : class
        {
            var safariHistory = new SafariHistoryModel();
            if (data is UniversalSafariHistory sdata)
            {
                // No original record is reused here: the item's counters and score are copied,
                // then one SafariHistoryVisitModel is added per visit.
                safariHistory = new SafariHistoryModel
                {
                    RowId = sdata.RowId,
                    Url = sdata.Url,
                    DailiyVisitCount = sdata.DailiyVisitCount,
                    DomainExpansion = sdata.DomainExpansion,
                    VisitCount = sdata.VisitCount,
                    VisitScore = sdata.VisitScore
                };
                // Visits must be non-null; redirect links and History_Item are copied as given,
                // not renumbered.
                sdata.Visits.ForEach(p =>
                {
                    var visitModel = new SafariHistoryVisitModel
                    {
                        Redirect_Destination = p.Redirect_Destination,
                        Redirect_Source = p.Redirect_Source,
                        Generation = p.Generation,
                        History_Item = p.History_Item,
                        Score = p.Score,
                        Title = p.Title,
                        VisitTime = p.VisitTime
                    };
                    safariHistory.Visits.Add(visitModel);
                });
            }

            return safariHistory as T;
        }

        /// <summary>
        /// 书签集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertBookmark<T>(UniversalBase data, string targetNumber) where T : class
        {
            var model = new BookmarkModel();
            if (data is UniversalBookmark b)
            {
                model.Title = b.Title;
                model.IsFolder = b.IsFolder;
                model.Url = b.URL;
                // Children are converted by recursion with T fixed to BookmarkModel, so a tree of
                // folders and links keeps its shape; a null Child list leaves Children as created.
                if (b.Child != null)
                {
                    foreach (var i in b.Child)
                    {
                        model.Children.Add(ConvertBookmark<BookmarkModel>(i, targetNumber));
                    }
                }
            }

            return model as T;
        }

        /// <summary>
        /// 语音邮件集合转换iphone对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="targetNumber"></param>
        /// <returns></returns>
        public T ConvertVoiceMail<T>(UniversalBase data, string targetNumber) where T : class
        {
            var voiceMailModel = new VoiceMailModel();
            if (data is UniversalVoiceMail voiceMail)
            {
                // An original VoiceMailModel is returned as is; otherwise sender, size, duration
                // and dates are copied, and Path becomes FilePath.
                if (voiceMail.RiginalData is VoiceMailModel model)
                {
                    voiceMailModel = model;
                }
                else
                {
                    voiceMailModel.Sender = voiceMail.Sender;
                    voiceMailModel.FilePath = voiceMail.Path;
                    voiceMailModel.FileSize = voiceMail.Size;
                    voiceMailModel.Date = voiceMail.Date;
                    voiceMailModel.Duration = voiceMail.Duration;
                    voiceMailModel.Expiration = voiceMail.Expiration;
                    voiceMailModel.TrashedDate = voiceMail.TrashedDate;
                }
            }

            return voiceMailModel as T;
        }

        /// <summary>
        ///     准备转换文件过程中，提示的文件名。
        /// </summary>
        public event Action<string> PrepareFileNameEvent;

        /// <summary>
        ///     转换文件动作订阅委托，绑定方法进行进度回调
        ///     string:用户但前处理文件名
        ///     double:文件转换的进度
        /// </summary>
        public event Action<string, double> ConvertFileEvent;

        #endregion

        // Not supported for this target: the adapter logs each call and returns null.
        public T ConvertCalendar<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertContact<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertFile<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }
    }
}
