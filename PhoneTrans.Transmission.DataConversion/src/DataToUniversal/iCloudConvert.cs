/*
 * Maps cloud-account records into the shared universal models through four public entry points,
 * each of which casts its unconstrained generic argument back to the concrete list type it
 * expects. Calendar events and contacts are copied field by field. Reminders are read from the
 * first input element, first its open list and then its completed list, and each result is then
 * joined to its collection by matching guids. Notes go to one of two private builders, chosen by
 * the runtime type of the input. Source date arrays become DateTime values and then timestamps
 * through Get2001TimeStampFromDate, while note times go through ConvertUnitToSeconds; no state is
 * kept between calls, so the methods can be called in any order.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using calriVio.Core.iCloud.QureyData;
using calriVio.Core.iCloudManage.Models;
using PhoneTrans.Enums;
using Shared.BasicData;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;

#endregion

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    /// <summary>
    /// Implements Interface.IConvert. Because every method casts with "as", passing the wrong list
    /// type gives null, and the first foreach or First over that null throws.
    /// </summary>
    class iCloudConvert : Interface.IConvert
    {
        /// <summary>
        /// Each event becomes one UniversalCalendar, kept in input order. When the matching date
        /// array is missing or too short, StartTime or EndTime keeps its default.
        /// </summary>
        public List<UniversalCalendar> ConvertCalendar<T>(T data)
        {
            List<UniversalCalendar> universalCalendars = new List<UniversalCalendar>();

            foreach (iCloudCalendarEventModel iCloudModel in data as List<iCloudCalendarEventModel>)
            {
                UniversalCalendar universal = new UniversalCalendar()
                {
                    Title = iCloudModel.title,
                    Url = iCloudModel.Url,
                    Description = iCloudModel.description,
                    Location = iCloudModel.location,
                    AllDay = iCloudModel.allDay
                };
                // Element 0 of the event date arrays is never read. Elements 1 to 5 are year,
                // month, day, hour and minute, and seconds are fixed at zero, so the array needs
                // at least six elements (Length > 5). An out-of-range part such as month 13 makes
                // the DateTime constructor throw ArgumentOutOfRangeException, which aborts the
                // whole list.
                if (iCloudModel.startDate != null && iCloudModel.startDate.Length > 5)
                {
                    // The DateTime is built with Kind Unspecified, so no time-zone shift is
                    // applied before the timestamp conversion.
                    DateTime date = new DateTime(iCloudModel.startDate[1], iCloudModel.startDate[2], iCloudModel.startDate[3], iCloudModel.startDate[4], iCloudModel.startDate[5], 0);

                    universal.StartTime = date.Get2001TimeStampFromDate();
                }
                // The end date uses the same layout. A five-element array is skipped rather than
                // read, because index 5 would be out of range.
                if (iCloudModel.endDate != null && iCloudModel.endDate.Length > 5)
                {
                    DateTime date = new DateTime(iCloudModel.endDate[1], iCloudModel.endDate[2], iCloudModel.endDate[3], iCloudModel.endDate[4], iCloudModel.endDate[5], 0);
                    universal.EndTime = date.Get2001TimeStampFromDate();
                }
                // DomainKey is blanked for every event, whatever the source holds.
                universal.DomainKey = "";
                universalCalendars.Add(universal);
            }
            return universalCalendars;
        }

        /// <summary>
        /// Builds one flat list: open reminders first, then completed ones, and afterwards fills in
        /// collection details on every entry.
        /// </summary>
        public List<UniversalCalendar> ConvertReminder<T>(T data)
        {
            // Only the first element of the input list is ever read. An empty list makes First
            // throw InvalidOperationException.
            var allReminders = data as List<ReminderModels>;

            List<UniversalCalendar> universalCalendars = new List<UniversalCalendar>();
            // Without an open-reminder block the method returns an empty list at once, so
            // completed reminders and the collection join are skipped too.
            if (allReminders.First().startReminder == null)
            {
                return universalCalendars;
            }
            // startReminder was checked just above, but RemindersList itself must not be null,
            // since foreach over a null sequence throws NullReferenceException.
            foreach (calriVio.Core.iCloudManage.Models.ReminderModel item in allReminders.FirstOrDefault().startReminder?.RemindersList)
            {
                // Guid is first taken from the reminder's own guid and is replaced on the next
                // line.
                UniversalCalendar calendar = new UniversalCalendar()
                {
                    Guid = item.Guid,
                    PGuid = item.pGuid,
                    Title = item.Title,
                    Etag = item.Etag,
                    Description = item.Description,
                    AllDay = item.DueDateIsAllDay,
                    StartDataISAllDay = item.StartDateIsAllDay,
                    CreateTimeExtended = item.CreatedDateExtended,
                    Order = item.Order
                };
                // Guid ends up holding the parent guid, which is the key the collection join below
                // compares with each collection's Guid. After this line the reminder's own guid
                // survives only in the recurrence and as the alarms' pGuid.
                calendar.Guid = item.pGuid;
                if (item.Recurrence!=null)
                {
                    // The recurrence keeps both the reminder's own guid and its parent guid, and
                    // copies frequency, interval and week settings unchanged.
                    Recurrence recurrence = new Recurrence()
                    {
                        guid = item.Guid,
                        pGuid = item.pGuid,
                        ByDay = item.Recurrence.ByDay,
                        ByMonth = item.Recurrence.ByMonth,
                        freq = item.Recurrence.Freq,
                        frequencyDays = item.Recurrence.FrequencyDays,
                        interval = item.Recurrence.Interval,
                        weekDays = item.Recurrence.WeekDays,
                        weekStart = item.Recurrence.WeekStart
                    };
                    // The recurrence master start comes from the due date, not the start date.
                    // These arrays hold strings in the same layout as event dates, so each part
                    // goes through int.Parse, and a non-numeric part throws FormatException.
                    if (item.DueDate != null && item.DueDate.Length > 5)
                    {
                        DateTime date = new DateTime(int.Parse(item.DueDate[1]), int.Parse(item.DueDate[2]), int.Parse(item.DueDate[3]), int.Parse(item.DueDate[4]), int.Parse(item.DueDate[5]), 0);

                        recurrence.recurrenceMasterStartDate =date.Get2001TimeStampFromDate();
                    }
                    calendar.ReminderRecurrence = recurrence;
                }
                if (item.Alarms != null && item.Alarms.Count > 0)
                {
                    // Each alarm points back through pGuid to item.Guid, the reminder's own guid
                    // rather than the overwritten calendar.Guid. Alarms are added in source order.
                    item.Alarms.ForEach(i => {
                         AlarmsItem alarms=new AlarmsItem()
                         {
                             guid = i.Guid,
                             isLocationBased =i.IsLocationBased,
                             messageType = i.MessageType,
                             pGuid = item.Guid,
                             proximity = i.Proximity,
                         };
                        // An alarm with no usable OnDate is still added, just with onDate left at
                        // its default.
                        if (i.OnDate!=null && i.OnDate.Length>5)
                        {
                            DateTime date = new DateTime(int.Parse(i.OnDate[1]), int.Parse(i.OnDate[2]), int.Parse(i.OnDate[3]), int.Parse(i.OnDate[4]), int.Parse(i.OnDate[5]), 0);
                                                                     
                            alarms.onDate = date.Get2001TimeStampFromDate();
                        }
                        // ReminderAlarmsItem is not created here, so UniversalCalendar must supply
                        // the list before the first alarm is added.
                        calendar.ReminderAlarmsItem.Add(alarms);
                     });
                }
                // DueTime, CreateTime, LastModifyData and StartTime each fill from their own
                // array, so any of them can stay unset while the rest are filled.
                if (item.DueDate != null && item.DueDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.DueDate[1]), int.Parse(item.DueDate[2]), int.Parse(item.DueDate[3]), int.Parse(item.DueDate[4]), int.Parse(item.DueDate[5]), 0);

                    calendar.DueTime = date.Get2001TimeStampFromDate();
                }
                
                if (item.CreatedDate != null && item.CreatedDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.CreatedDate[1]), int.Parse(item.CreatedDate[2]), int.Parse(item.CreatedDate[3]), int.Parse(item.CreatedDate[4]), int.Parse(item.CreatedDate[5]), 0);
                    calendar.CreateTime = date.Get2001TimeStampFromDate();
                }
                if (item.LastModifiedDate != null && item.LastModifiedDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.LastModifiedDate[1]), int.Parse(item.LastModifiedDate[2]), int.Parse(item.LastModifiedDate[3]), int.Parse(item.LastModifiedDate[4]), int.Parse(item.LastModifiedDate[5]), 0);

                    calendar.LastModifyData = date.Get2001TimeStampFromDate();
                }
                if (item.StartDate != null && item.StartDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.StartDate[1]), int.Parse(item.StartDate[2]), int.Parse(item.StartDate[3]), int.Parse(item.StartDate[4]), int.Parse(item.StartDate[5]), 0);

                    calendar.StartTime = date.Get2001TimeStampFromDate();
                }
                // The completion date is stored as EndTime. Count() gives the same element count
                // that Length gives for the other fields.
                if (item.CompletedDate != null && item.CompletedDate.Count() > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.CompletedDate[1]), int.Parse(item.CompletedDate[2]), int.Parse(item.CompletedDate[3]), int.Parse(item.CompletedDate[4]), int.Parse(item.CompletedDate[5]), 0);
                                    
                    calendar.EndTime = date.Get2001TimeStampFromDate();
                }

                // Open reminders are always appended before any completed reminder.
                universalCalendars.Add(calendar);

            }

            // Completed reminders take the same mapping. A missing completedReminder or
            // RemindersList is treated as having no completed reminders.
            foreach (calriVio.Core.iCloudManage.Models.ReminderModel item in allReminders.FirstOrDefault().completedReminder?.RemindersList ?? Enumerable.Empty<calriVio.Core.iCloudManage.Models.ReminderModel>())
            {
                UniversalCalendar calendar = new UniversalCalendar()
                {
                    Guid = item.Guid,
                    PGuid = item.pGuid,
                    Title = item.Title,
                    Etag = item.Etag,
                    Description = item.Description,
                    AllDay = item.DueDateIsAllDay,
                    StartDataISAllDay = item.StartDateIsAllDay,
                    CreateTimeExtended = item.CreatedDateExtended,
                    Order = item.Order
                };
                // The same parent-guid overwrite lets completed reminders join to collections
                // exactly as open ones do.
                calendar.Guid = item.pGuid;
                if (item.Recurrence != null)
                {
                    Recurrence recurrence = new Recurrence()
                    {
                        guid = item.Guid,
                        pGuid = item.pGuid,
                        ByDay = item.Recurrence.ByDay,
                        ByMonth = item.Recurrence.ByMonth,
                        freq = item.Recurrence.Freq,
                        frequencyDays = item.Recurrence.FrequencyDays,
                        interval = item.Recurrence.Interval,
                        weekDays = item.Recurrence.WeekDays,
                        weekStart = item.Recurrence.WeekStart
                    };
                    // Here, too, the recurrence master start date comes from the due date.
                    if (item.DueDate != null && item.DueDate.Length > 5)
                    {
                        DateTime date = new DateTime(int.Parse(item.DueDate[1]), int.Parse(item.DueDate[2]), int.Parse(item.DueDate[3]), int.Parse(item.DueDate[4]), int.Parse(item.DueDate[5]), 0);

                        recurrence.recurrenceMasterStartDate = date.Get2001TimeStampFromDate();
                    }
                    calendar.ReminderRecurrence = recurrence;
                }
                if (item.Alarms != null && item.Alarms.Count > 0)
                {
                    // As with open reminders, every alarm's pGuid is the reminder's own guid.
                    item.Alarms.ForEach(i => {
                        AlarmsItem alarms = new AlarmsItem()
                        {
                            guid = i.Guid,
                            isLocationBased = i.IsLocationBased,
                            messageType = i.MessageType,
                            pGuid = item.Guid,
                            proximity = i.Proximity,
                        };
                        if (i.OnDate != null && i.OnDate.Length > 5)
                        {
                            DateTime date = new DateTime(int.Parse(i.OnDate[1]), int.Parse(i.OnDate[2]), int.Parse(i.OnDate[3]), int.Parse(i.OnDate[4]), int.Parse(i.OnDate[5]), 0);

                            alarms.onDate = date.Get2001TimeStampFromDate();
                        }
                        calendar.ReminderAlarmsItem.Add(alarms);
                    });
                }
                if (item.DueDate != null && item.DueDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.DueDate[1]), int.Parse(item.DueDate[2]), int.Parse(item.DueDate[3]), int.Parse(item.DueDate[4]), int.Parse(item.DueDate[5]), 0);

                    calendar.DueTime = date.Get2001TimeStampFromDate();
                }
                if (item.CreatedDate != null && item.CreatedDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.CreatedDate[1]), int.Parse(item.CreatedDate[2]), int.Parse(item.CreatedDate[3]), int.Parse(item.CreatedDate[4]), int.Parse(item.CreatedDate[5]), 0);
                    calendar.CreateTime = date.Get2001TimeStampFromDate();
                }
                if (item.LastModifiedDate != null && item.LastModifiedDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.LastModifiedDate[1]), int.Parse(item.LastModifiedDate[2]), int.Parse(item.LastModifiedDate[3]), int.Parse(item.LastModifiedDate[4]), int.Parse(item.LastModifiedDate[5]), 0);

                    calendar.LastModifyData = date.Get2001TimeStampFromDate();
                }
                if (item.StartDate != null && item.StartDate.Length > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.StartDate[1]), int.Parse(item.StartDate[2]), int.Parse(item.StartDate[3]), int.Parse(item.StartDate[4]), int.Parse(item.StartDate[5]), 0);

                    calendar.StartTime = date.Get2001TimeStampFromDate();
                }
                // Completed reminders also store their completion date as EndTime.
                if (item.CompletedDate!=null && item.CompletedDate.Count() > 5)
                {
                    DateTime date = new DateTime(int.Parse(item.CompletedDate[1]), int.Parse(item.CompletedDate[2]), int.Parse(item.CompletedDate[3]), int.Parse(item.CompletedDate[4]), int.Parse(item.CompletedDate[5]), 0);
                    calendar.EndTime = date.Get2001TimeStampFromDate();
                }

                universalCalendars.Add(calendar);

            }
            // Joins each result to its collection by scanning the collection list of the open
            // block only; that single list serves both open and completed reminders. Every match
            // overwrites the fields, so if two collections share a Guid, the later one wins. Cost
            // grows as reminders times collections.
            foreach (var item in universalCalendars)
            {
                // The null-conditionals mean a missing block or collection list simply leaves the
                // collection fields unset.
                allReminders.First().startReminder?.RemindersCollectionsList?.ForEach(i => {
                    // item.Guid holds the parent guid here. For example, a reminder whose pGuid is
                    // X takes the title, colours and creation time of the collection whose Guid is
                    // X.
                    if (i.Guid==item.Guid)
                    {
                        // The collection's title becomes the reminder's AccountType.
                        item.AccountType = i.Title;
                        item.CollectionSymbolicColor = (string)i.SymbolicColor;
                        item.CollectionColor = i.Color;
                        item.CollectionGuid = i.Guid;
                        // Collection creation dates are already integers, so no parsing is needed,
                        // but they use the same index layout: 1 is the year and 5 the minute.
                        if (i.CreatedDate!=null && i.CreatedDate.Count()>5)
                        {
                            DateTime date = new DateTime(i.CreatedDate[1], i.CreatedDate[2], i.CreatedDate[3], i.CreatedDate[4], i.CreatedDate[5], 0);

                            item.CollectionCreateTime = date.Get2001TimeStampFromDate();
                        }
                    }
                    
                    });
            }
            return universalCalendars;
        }

        /// <summary>
        /// Each contact becomes one UniversalContact in input order. Key is int.MaxValue for every
        /// contact, Title repeats JobTitle, and RecordEntityName is one fixed string.
        /// </summary>
        public List<UniversalContact> ConvertContact<T>(T data)
        {
            List<UniversalContact> universalContacts = new List<UniversalContact>();
            foreach (ContactModel item in data as List<ContactModel>)
            {
                // Only MiddleName is passed through CorrectFileName; every other name field is
                // copied unchanged.
                UniversalContact universalContact = new UniversalContact()
                {
                    Key = int.MaxValue,
                    CompanyName = item.CompanyName,
                    JobTitle = item.JobTitle,
                    Department = item.Department,
                    Birthday = item.Birthday,
                    FullName = item.FullName,
                    NickName = item.NickName,
                    Notes = item.Notes,
                    MiddleName = item.MiddleName.CorrectFileName(),
                    FirstNameYomi = item.PhoneticFirstName,
                    LastNameYomi = item.PhoneticLastName,
                    MiddleNameYomi = item.MiddleName,
                    Suffix = item.Suffix,
                    Prefix = item.Prefix,
                    Title = (item.JobTitle),
                    RecordEntityName = "com.apple.contacts.Contact"
                };

                //PhoneNumbers
                universalContact.PhoneNumbers = new List<PhoneNumber>();
                // Each list on the contact is created empty before it is filled, so a missing
                // source collection gives an empty list, never null.
                item?.Phones?.ForEach(i =>
                {
                    // Phone labels are lowercased. A null label stays null because of the
                    // null-conditional.
                    universalContact.PhoneNumbers.Add(new PhoneNumber() { Label = i.LabelText?.ToLower(), Value = i.FieldText });
                });

                //Email
                universalContact.Emails = new List<Email>();
                item.Emails?.ForEach(i =>
                {
                    // Email labels are copied unchanged, unlike phone labels.
                    universalContact.Emails.Add(new Email() { Label = i.LabelText, Value = i.FieldText });
                });
                //Address
                universalContact.Addresses = new List<Addresses>();
                item.StreetAddresses?.ForEach(i =>
                {
                    // State is stored as Province. Every Fields access is null-conditional, so an
                    // entry without Fields becomes an address holding only its label.
                    universalContact.Addresses.Add(new Addresses()
                    {
                        Country = i.Fields?.Country,
                        Province = i.Fields?.State,
                        City = i.Fields?.City,
                        Street = i.Fields?.Street,
                        PostalCode = i.Fields?.PostalCode,
                        Label = i.LabelText
                    });
                });
                //RelatedName
                universalContact.RelatedNameList = new List<URelatedNames>();
                item.RelatedNamesData?.ForEach(i =>
                {
                    universalContact.RelatedNameList.Add(new URelatedNames()
                    {
                        Value = i.FieldText,
                        Label = i.LabelText
                    });
                });
                //SocialPro
                universalContact.SocialProfiles = new List<SocialProfiles>();
                item.IMsModels?.ForEach(i =>
                {
                    // IM entries become social profiles: the user name goes to Username,
                    // IMServiceData goes to Value, and the label is uppercased.
                    universalContact.SocialProfiles.Add(new SocialProfiles()
                    {
                        Username = i.Fields?.UserName,
                        Value = i.Fields?.IMServiceData,
                        Label = i.LabelText?.ToUpper()
                    });
                });
                //Date
                universalContact.Dates = new List<Dates>();
                item.Dates?.ForEach(i =>
                {
                    // Dates stay as raw text; nothing here parses them.
                    universalContact.Dates.Add(new Dates()
                    {
                        Value = i?.FieldText,
                        Label = i.LabelText
                    });
                });
                //WebSite
                universalContact.WebSites = new List<Website>();
                item.URLs?.ForEach(i =>
                {
                    universalContact.WebSites.Add(new Website()
                    {
                        Value = i.FieldText,
                        Label = i.LabelText
                    });
                });
                // A contact is added even when all its lists are empty.
                universalContacts.Add(universalContact);
            }
            return universalContacts;
        }

        /// <summary>
        /// Picks the note builder from the runtime type of data. Only List&lt;GroupNote&gt; takes
        /// the first builder; every other type takes the second.
        /// </summary>
        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
           List<UniversalNoteGroup> universalNotes=new List<UniversalNoteGroup>();
            bool isHighUpdateData = false;
            if (data is List<GroupNote>)//high ver
            {
                isHighUpdateData = true;
            }
            // This check can only set the flag back to false, which is already its initial value,
            // so the two checks never conflict.
            if (data is List<iCloudLowNoteResponse>)//low
            {
                isHighUpdateData = false;
            }
            if (isHighUpdateData)
            {
                List<GroupNote> iCloudNoteResponses = data as List<GroupNote>;
                universalNotes = CreateUniversalNote(iCloudNoteResponses);
            }
            else
            {
                // For a type that is neither list, this cast gives null, and FirstOrDefault in the
                // second builder then throws ArgumentNullException.
                List<iCloudLowNoteResponse> iCloudNoteResponses = data as List<iCloudLowNoteResponse>;
                universalNotes = CreateUniversalLowNote(iCloudNoteResponses);
            }
            return universalNotes;
        }

        /// <summary>
        /// Makes one UniversalNoteGroup per GroupNote, with its notes in source order.
        /// </summary>
        private List<UniversalNoteGroup> CreateUniversalNote(List<GroupNote> iCloudNoteResponses)
        {
            List<UniversalNoteGroup> universalNotes = new List<UniversalNoteGroup>();
            foreach (GroupNote group in iCloudNoteResponses)
            {
                UniversalNoteGroup universalNoteGroup = new UniversalNoteGroup();
                // The group title arrives as Base64 of UTF-8 text. Invalid Base64 throws
                // FormatException, and a null title throws ArgumentNullException.
                byte[] bytes = Convert.FromBase64String(group.Title);
                universalNoteGroup.Title = Encoding.UTF8.GetString(bytes);
                universalNoteGroup.ID = group.ID;
                // Notes must not be null, since foreach over a null sequence throws even though
                // group is non-null here.
                foreach (calriVio.Core.iCloud.QureyData.NoteInfo note in group?.Notes)
                {
                    
                    //预览图
                    List<UniversalNotePreviewAttachData> universalNotePreviewAttachDatas;
                    UniversalNote universalNote = new UniversalNote();
                    universalNote.Title = note.Title;
                    universalNote.Content = note.Content;
                    universalNote.Guid = note.Guid;
                    // ModifyDate1, FolderModifyDate and CreateDate go through
                    // ConvertUnitToSeconds, while the ModifyDate text and ModifyDateTime are
                    // copied as they are.
                    universalNote.ModifyDate = note.ModifyDate1.ConvertUnitToSeconds();
                    universalNote.FolderModifyDate = note.FolderModifyDate.ConvertUnitToSeconds();
                    universalNote.ModifyDateTxt = note.ModifyDate;
                    universalNote.CreateDate = note.CreateDate.ConvertUnitToSeconds();
                    universalNote.ModifyDateTime = note.ModifyDateTime;
                    universalNote.IsLock = note.IsLock;
                    universalNote.Snippet = note.Snippet;
                    universalNote.ContentBytes = note.ContentBytes;
                    // A note with no attachments skips this block and keeps an empty attachment
                    // list.
                    if (note.Attachments != null && note.Attachments.Count > 0)
                    {
                        // A fresh preview list is made for each image record, so each image
                        // attachment's notePreviewAttachs holds only that record's two previews.
                        universalNotePreviewAttachDatas = new List<UniversalNotePreviewAttachData>();
                        foreach (HighNoteAttachment noteAttachment in note.Attachments)
                        {

                            // A null attachment is skipped, because the null-conditional
                            // short-circuits the whole ForEach call. A null AttachmentRecordData
                            // list would throw instead.
                            noteAttachment?.AttachmentRecordData.ForEach(i =>
                            {
                                // Records with encrypted mergeable data become table attachments
                                // holding the Base64-decoded bytes. This test comes first, so a
                                // record with both kinds of data is treated as a table, and a
                                // record with neither is dropped.
                                if (i.AttachmentFieldData.MergeableDataEncrypted != null)
                                {
                                    universalNote.Attachments.Add(new UniversalNoteAttachment()
                                    {
                                        Guid = i.RecordName,
                                        ModifyDate = ((double)i.AttachmentFieldData.LastModificationDate.Value).ConvertUnitToSeconds(),
                                        CreationDate = (long)((double)i.AttachmentFieldData.CreationDate.Value).ConvertUnitToSeconds(),
                                        UTI = i.AttachmentFieldData.UTI.Value,
                                        TableMergableDatas = Convert.FromBase64String(i.AttachmentFieldData.MergeableDataEncrypted.Value),
                             
                                    });
                                }
                                else if (i.AttachmentFieldData.PreviewImageData != null)
                                {
                                    universalNotePreviewAttachDatas = new List<UniversalNotePreviewAttachData>();
                                    // Preview sizes arrive as object arrays parallel to
                                    // PreImgValueData. Indexes 0 and 1 of all three are read, so
                                    // each needs at least two elements or indexing throws
                                    // IndexOutOfRangeException.
                                    var previewWidths = (object[])i.AttachmentFieldData.PreviewWidths.Value;
                                    var previewHeights = (object[])i.AttachmentFieldData.PreviewHeights.Value;
                                    UniversalNotePreviewAttachData attachData = new UniversalNotePreviewAttachData();
                                    // Convert.ToInt64 accepts any boxed numeric element; for
                                    // example, 320.0 becomes 320.
                                    attachData.Width = Convert.ToInt64(previewWidths[0]);
                                    attachData.Height = Convert.ToInt64(previewHeights[0]);
                                    attachData.Path = i.AttachmentFieldData.PreviewImageData.PreImgValueData[0].LocalPath;
                                    universalNotePreviewAttachDatas.Add(attachData);
                                    // The second preview comes from index 1 of widths, heights and
                                    // PreImgValueData alike.
                                    UniversalNotePreviewAttachData attachDataCneter = new UniversalNotePreviewAttachData();
                                    attachDataCneter.Width = Convert.ToInt64(previewWidths[1]);
                                    attachDataCneter.Height = Convert.ToInt64(previewHeights[1]);
                                    attachDataCneter.Path = i.AttachmentFieldData.PreviewImageData.PreImgValueData[1].LocalPath;
                                    universalNotePreviewAttachDatas.Add(attachDataCneter);

                                    // SizeData feeds both Size and FileSize, and both are 0 when
                                    // it is missing. HeightData, WidthData and Meida must be
                                    // present. MediaGuid is the record name of the Meida
                                    // reference, and Attach keeps the whole field-data object.
                                    universalNote.Attachments.Add(new UniversalNoteAttachment()
                                    {
                                        CreationDate = (long)((double)i.AttachmentFieldData.CreationDate.Value).ConvertUnitToSeconds(),
                                        ModifyDate = ((double)i.AttachmentFieldData.LastModificationDate.Value).ConvertUnitToSeconds(),
                                        Path = i.LocalPath,
                                        FileName = i.AttachFileName,
                                        Size=i.AttachmentFieldData.SizeData != null ? i.AttachmentFieldData.SizeData.Value : 0,
                                        Height = i.AttachmentFieldData.HeightData.Value,
                                        Width = i.AttachmentFieldData.WidthData.Value,
                                        Attach = i.AttachmentFieldData,
                                        Guid = i.RecordName,
                                        UTI = i.AttachmentFieldData.UTI.Value,
                                        MediaGuid = i.AttachmentFieldData.Meida.Value.RecordName,
                                        FileSize = i.AttachmentFieldData.SizeData != null ? i.AttachmentFieldData.SizeData.Value : 0,
                                        notePreviewAttachs = universalNotePreviewAttachDatas
                                    });
                                }
                                
                            });
                    }
                    }
 
                    // Every note is added to its group, whether or not any attachment was kept.
                    universalNoteGroup.Notes.Add(universalNote);
                }                           
                universalNotes.Add(universalNoteGroup);
            }
            return universalNotes;
        }
        /// <summary>
        /// Reads only the first response. An empty list makes FirstOrDefault return null, and the
        /// NotesList access then throws NullReferenceException.
        /// </summary>
        private List<UniversalNoteGroup> CreateUniversalLowNote(List<iCloudLowNoteResponse> iCloudLowNoteResponses)
        {
            List<UniversalNoteGroup> universalNotes = new List<UniversalNoteGroup>();
            var iCloudLow = iCloudLowNoteResponses.FirstOrDefault();
            if (iCloudLow.NotesList==null)
            {
                return universalNotes;
            }
            // Each NotesData becomes its own group holding exactly one note, titled by the folder
            // name. Notes from the same folder therefore give separate groups with the same title.
            foreach (NotesData group in iCloudLow.NotesList)
            {
                UniversalNoteGroup universalNoteGroup = new UniversalNoteGroup();
                universalNoteGroup.Title = group.FolderName;
                UniversalNote universalNote = new UniversalNote();
                universalNote.Title = group.Subject;
                // DetailContent must be non-null for the content to be read.
                universalNote.Content = group.DetailContent.Content;
                universalNote.ModifyDateTxt = group.DateModified;
                // Convert.ToDateTime parses with the current culture. Null text gives
                // DateTime.MinValue, and unparseable text throws FormatException.
                universalNote.ModifyDateTime = Convert.ToDateTime(group.DateModified);
                // The attachments object is stored whole as the Attach of a single attachment
                // entry, without being split up.
                if (group.attachments!=null)
                {
                        //附件
                universalNote.Attachments.Add(new UniversalNoteAttachment() { Attach = group.attachments });
                }
                universalNoteGroup.Notes.Add(universalNote);
                universalNotes.Add(universalNoteGroup);
            }
            return universalNotes;
        }
    }
}
