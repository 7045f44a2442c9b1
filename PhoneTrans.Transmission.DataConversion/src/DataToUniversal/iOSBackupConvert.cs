/*
 * Converts lists of backup records into lists of universal objects, one public Convert method per
 * kind of data, with no state kept between calls. Each method takes a generic argument and tries
 * an `as` cast to the one list type it handles. A null argument or a list of any other type
 * therefore yields an empty result rather than an exception. Bookmarks and notes are nested, and
 * their helpers recurse so the output keeps the same tree. Most outputs keep the source record in
 * RiginalData (or RiginalDataSerialized for notes), so later steps can reach the backup data the
 * universal object was built from.
 */
using calriVio.Core.Backup.Model;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using Shared.BasicData;
using Shared.BasicData.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
  /// <summary>
  /// Has no fields, so one instance can serve any number of conversions; only ConvertMessage keeps
  /// a counter, and that counter lives inside a single call.
  /// </summary>
  public class iOSBackupConvert : IConvert
  {
    /// <summary>
    /// Builds a tree rather than a flat list. Top-level items go into the returned list, and each
    /// item's Children are converted by a recursive call and appended to that item's Child list.
    /// The nesting of folders and bookmarks is therefore kept, and sibling order follows the source
    /// list.
    /// </summary>
    public List<UniversalBookmark> ConvertBookmark<T>(T data)
    {
      List<UniversalBookmark> universalBookmarkList = new List<UniversalBookmark>();
      List<BookmarkModel> bookmarkModelList = data as List<BookmarkModel>;
      if (bookmarkModelList != null)
      {
        foreach (BookmarkModel bookmarkModel in bookmarkModelList)
        {
          UniversalBookmark universalBookmark1 = new UniversalBookmark();
          universalBookmark1.IsFolder = bookmarkModel.IsFolder;
          universalBookmark1.Title = bookmarkModel.Title;
          universalBookmark1.URL = bookmarkModel.Url;
          universalBookmark1.Position = bookmarkModel.Position;
          universalBookmark1.DataUUID = bookmarkModel.DataGuid;
          universalBookmark1.RiginalData = bookmarkModel;
          universalBookmarkList.Add(universalBookmark1);
          // Recurses only when Children is non-null, so a leaf with a null child list ends the
          // descent without an extra empty call.
          if (bookmarkModel.Children != null)
            universalBookmark1.Child.AddRange(this.ConvertBookmark(bookmarkModel.Children));
        }
      }
      return universalBookmarkList;
    }

    /// <summary>
    /// Copies each event and turns its start and end DateTimes into numbers through
    /// TimeStampConverter.Get2001TimeStampFromDate. Events are kept in input order.
    /// </summary>
    public List<UniversalCalendar> ConvertCalendar<T>(T data)
    {
      List<UniversalCalendar> li = new List<UniversalCalendar>();
      List<CalendarModel> calendars = data as List<CalendarModel>;
      if (calendars != null)
      {
        calendars.ForEach((Action<CalendarModel>) (p =>
        {
          UniversalCalendar universalCalendar1 = new UniversalCalendar();
          universalCalendar1.Title = p.Summary;
          universalCalendar1.Url = p.Url;
          universalCalendar1.AccountName = p.AccountName;
          universalCalendar1.Description = p.Description;
          // Only the exact value 1 marks an all-day event here. ConvertReminder instead treats any
          // non-zero value as true, so AllDay = 2 gives false here but true there.
          universalCalendar1.AllDay = p.AllDay == 1;
          DateTime dateTime = p.StartDateTime;
          // First the local UTC offset is added, then ToUniversalTime subtracts it again when the
          // value's Kind is Local or Unspecified, so the wall-clock reading survives with Kind set
          // to Utc. For example, with an offset of +8h, 09:00 becomes 17:00 and then 09:00 UTC. If
          // Kind is already Utc, ToUniversalTime does nothing and the stored value stays shifted
          // to 17:00.
          dateTime = dateTime.AddSeconds(TimeZone.CurrentTimeZone.GetUtcOffset(p.StartDateTime).TotalSeconds);
          universalCalendar1.StartTime = (long)TimeStampConverter.Get2001TimeStampFromDate(dateTime.ToUniversalTime());
          // The end time goes through the same offset-then-convert steps as the start time, with
          // the offset taken at the end date.
          dateTime = p.EndDateTime;
          dateTime = dateTime.AddSeconds(TimeZone.CurrentTimeZone.GetUtcOffset(p.EndDateTime).TotalSeconds);
          universalCalendar1.EndTime = (long)TimeStampConverter.Get2001TimeStampFromDate(dateTime.ToUniversalTime());
          universalCalendar1.Location = p.Location;
          universalCalendar1.RiginalData = p;
          li.Add(universalCalendar1);
        }));
      }
      return li;
    }

    /// <summary>
    /// Produces one entry per distinct Address and nests every call to that number under it as a
    /// HistoryModel. GroupBy keeps the order in which addresses first appear. The entry's Name is
    /// taken from the first record in each group, so a later record with a different name for the
    /// same number is not reflected in Name.
    /// </summary>
    public List<UniversalCallHistory> ConvertCallHistory<T>(T data)
    {
      List<UniversalCallHistory> universalCallHistoryList = new List<UniversalCallHistory>();
      List<CallHistoryModel> callHistoryModelList = data as List<CallHistoryModel>;
      if (callHistoryModelList != null)
      {
        foreach (IGrouping<string, CallHistoryModel> group in callHistoryModelList.GroupBy(p => p.Address))
        {
          UniversalCallHistory universalCallHistory1 = new UniversalCallHistory();
          universalCallHistory1.Name = group.First().Name;
          universalCallHistory1.PhoneNumber = group.Key;
          // Stores the whole group rather than a single record, because this entry stands for
          // every call to the number.
          universalCallHistory1.RiginalData = group;
          universalCallHistoryList.Add(universalCallHistory1);
          group.ToList().ForEach(hi =>
          {
            HistoryModel historyModel = new HistoryModel();
            historyModel.Number = hi.Address;
            // The call type comes from MatchCallType, and the time is passed through
            // TimeStampConverter.ConvertHightToLowTime and truncated to a long.
            historyModel.Type = this.MatchCallType(hi.CallingType);
            historyModel.Duration = (long) hi.Duration;
            historyModel.Time = (long) TimeStampConverter.ConvertHightToLowTime(hi.Date);
            historyModel.Read = hi.Read;
            historyModel.Originated = hi.ZOriginated;
            historyModel.CountryCode = hi.CountryCode;
            historyModel.RiginalData = hi;
            universalCallHistory1.History.Add(historyModel);
          });
        }
      }
      return universalCallHistoryList;
    }

    /// <summary>
    /// Maps by numeric value alone. The enum's hash code, which for an int-backed enum is its
    /// numeric value, is cast straight to the universal enum, so a flag is matched to whichever
    /// universal member shares its number.
    /// </summary>
    private UniversalCallHistoryType MatchCallType(CallingFlags flags)
    {
      return (UniversalCallHistoryType) flags.GetHashCode();
    }

    /// <summary>
    /// Copies the name and organization fields, then converts the birthday, copies the picture
    /// bytes, and sorts each detail row into the list that matches its content type.
    /// </summary>
    public List<UniversalContact> ConvertContact<T>(T data)
    {
      List<UniversalContact> universalContactList = new List<UniversalContact>();
      List<ContactDALModel> contactDalModelList = data as List<ContactDALModel>;
      if (contactDalModelList != null)
      {
        foreach (ContactDALModel contactDalModel in contactDalModelList)
        {
          UniversalContact universalContact = new UniversalContact();
          universalContact.FirstName = contactDalModel.FirstName;
          universalContact.Department = contactDalModel.Department;
          universalContact.LastName = contactDalModel.LastName;
          universalContact.MiddleName = contactDalModel.MiddleName;
          universalContact.Prefix = contactDalModel.Prefix;
          universalContact.Suffix = contactDalModel.Suffix;
          universalContact.NickName = contactDalModel.NickName;
          universalContact.CompanyName = contactDalModel.Company;
          universalContact.Notes = contactDalModel.Note;
          universalContact.JobTitle = contactDalModel.JobTitle;
          universalContact.RiginalData = contactDalModel;
          UniversalContact u = universalContact;
          // A BirthDay of exactly 0 leaves Birthday unset. A positive value is read as a
          // 2001-based timestamp, and a negative value is handled by the branch below.
          if (contactDalModel.BirthDay != 0.0)
          {
            // Both branches format with "MM/dd/yyyy HH:mm:ss", where HH is the 24-hour clock,
            // after converting the time to UTC.
            if (contactDalModel.BirthDay > 0.0)
              u.Birthday = TimeStampConverter.GetDateTimeFromTimeStamp2001(
                contactDalModel.BirthDay).ToUniversalTime().ToString("MM/dd/yyyy HH:mm:ss");
            else
              u.Birthday = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0).AddSeconds(contactDalModel.BirthDay + 12528129600.0)
                                                                         .ToUniversalTime().ToString("MM/dd/yyyy HH:mm:ss");
          }
          if (contactDalModel.Image != null)
          {
            // Allocates a new array and copies into it, so later changes to the source Image bytes
            // do not reach PictureData.
            u.PictureData = new byte[ contactDalModel.Image.Length ];
            contactDalModel.Image.CopyTo(u.PictureData, 0);
          }
          // The null-conditional skips contacts with no detail list. Rows whose ContentType
          // matches none of these cases are silently dropped.
          contactDalModel.ContactDetailList?.ForEach((Action<ContactDetailModel>) (ct =>
          {
            switch (ct.ContentType)
            {
              case ContactContentType.Phone:
                u.PhoneNumbers.Add(new PhoneNumber()
                {
                  Label = ct.Label,
                  Value = ct.Value
                });
                break;
              case ContactContentType.Website:
                u.WebSites.Add(new Website()
                {
                  Label = ct.Label,
                  Value = ct.Value
                });
                break;
              case ContactContentType.Email:
                u.Emails.Add(new Email()
                {
                  Label = ct.Label,
                  Value = ct.Value
                });
                break;
              // Only the address parts are copied; no label is set on the address.
              case ContactContentType.Address:
                u.Addresses.Add(new Addresses()
                {
                  City = ct.City,
                  Country = ct.Country,
                  PostalCode = ct.PotalCode,
                  Street = ct.Street,
                  State = ct.State
                });
                break;
              case ContactContentType.IM:
                u.IMList.Add(new IM()
                {
                  ServiceProvider = ct.Service,
                  Label = ct.Label,
                  Value = ct.Value
                });
                break;
              case ContactContentType.Related:
                u.RelatedNameList.Add(new URelatedNames()
                {
                  Label = ct.Label,
                  Value = ct.Value
                });
                break;
            }
          }));
          universalContactList.Add(u);
        }
      }
      return universalContactList;
    }

    /// <summary>
    /// Maps each book to a file description. Extension comes from the device file name, while the
    /// display FileName is the book's Title and Path points to the copy inside the backup.
    /// </summary>
    public List<UniversaliBook> ConvertiBook<T>(T data)
    {
      List<UniversaliBook> li = new List<UniversaliBook>();
      List<iBookModel> books = data as List<iBookModel>;
      if (books != null)
      {
        books.ForEach((Action<iBookModel>) (p =>
        {
          UniversaliBook universaliBook = new UniversaliBook();
          universaliBook.Path = p.BackupPath;
          universaliBook.Extension = Path.GetExtension(p.FileName);
          universaliBook.PathInDevice = p.Path;
          universaliBook.Size = p.FileSize;
          universaliBook.FileName = p.Title;
          li.Add(universaliBook);
        }));
      }
      return li;
    }

    /// <summary>
    /// Turns each chat into a UniversalMessage holding summary counts and one ChatModel per
    /// message, and each message's attachments into Attachments entries. PartId is captured by the
    /// nested lambdas, so it counts across every chat and message in one call and starts again from
    /// 0 on the next call.
    /// </summary>
    public List<UniversalMessage> ConvertMessage<T>(T data)
    {
      long PartId = 0;
      List<UniversalMessage> li = new List<UniversalMessage>();
      List<SMSChatModel> chats = data as List<SMSChatModel>;
      if (chats != null)
      {
        chats.ForEach((Action<SMSChatModel>) (p =>
        {
          UniversalMessage universalMessage1 = new UniversalMessage();
          universalMessage1.Id = p.RowId;
          universalMessage1.guid = p.ChatGuid;
          // A message counts as unread when IsRead is 0. The Read flag set further down is true
          // only for exactly 1, so any other value is neither unread nor read.
          universalMessage1.UnReadCount = p.MsgModelList.Count(q => q.IsRead == 0);
          universalMessage1.Title = p.ContactName;
          universalMessage1.MessageCount = (long) p.MsgModelList.Count();
          // The snippet is the text of the last message in the list, or null when the chat has no
          // messages.
          universalMessage1.Snipped = p.MsgModelList.LastOrDefault()?.MsgText;
          universalMessage1.IsFiltered = false;
          universalMessage1.Hidden = false;
          universalMessage1.ChatType = p.ChatStyle;
          universalMessage1.Time = (long) TimeStampConverter.ConvertHightToLowTime(p.LastMsgDate);
          universalMessage1.RiginalData = p;
          // Both original-data fields point to the same chat object.
          universalMessage1.RiginalMessageData = p;
          if (p.AddressList != null)
          {
            foreach (string number1 in p.AddressList)
            {
              Numbers numbers = new Numbers();
              numbers.number = number1;
              universalMessage1.numbers.Add(numbers);
            }
          }
          p.MsgModelList.ForEach((Action<MessageModel>) (q =>
          {
            ChatModel smsModel = new ChatModel();
            smsModel.IsSend = q.IsSent;
            smsModel.Id = q.RowId;
            smsModel.Number = q.PhoneNumber;
            smsModel.Read = q.IsRead == 1L;
            smsModel.ThreadId = q.TargetChatId;
            smsModel.Time = (long) TimeStampConverter.ConvertHightToLowTime(q.MsgDate);
            // MsgType is 1 when the message has attachments and 0 otherwise.
            smsModel.MsgType = Convert.ToInt32(q.IsAttachments);
            // SmsType is 1 when IsSent is 0 (received) and 2 for any other value.
            smsModel.SmsType = q.IsSent == 0L ? 1 : 2;
            smsModel.Text = q.MsgText;
            smsModel.SubName = q.Subject;
            if (q.IsAttachments)
            {
              q.AttachmentList.ForEach((Action<AttachmentModel>) (r =>
              {
                // Attachments with a null or empty detail list are skipped before a PartId is
                // used, so the numbers stay consecutive. For example, two valid attachments, then
                // an empty one, then a valid one get 0, 1 and 2.
                if (r.AttachDetailList == null || r.AttachDetailList.Count <= 0)
                  return;
                Attachments attachments1 = new Attachments();
                attachments1.MimeType = r.MimeType;
                attachments1.DisplayName = Path.GetFileName(r.FileName);
                attachments1.Title = CorrectStringTool.TryGetFileNameWithoutExtension(r.FileName);
                // Path and Size both come from the first detail entry; later entries in the list
                // are ignored.
                attachments1.Path = r.AttachDetailList.FirstOrDefault()?.AttachFilePath;
                attachments1.FileName = Path.GetFileName(r.FileName);
                long? fileSize = r.AttachDetailList.FirstOrDefault()?.FileSize;
                attachments1.Size = fileSize.Value;
                attachments1.AddedTime = (long) TimeStampConverter.ConvertHightToLowTime(r.CreateDate);
                attachments1.ModifiedTime = attachments1.AddedTime;
                attachments1.RowID = r.RowID;
                attachments1.PartID = PartId;
                // The comparison is case-sensitive, so only a lower-case ".caf" extension has its
                // MIME type replaced with "audio/x-caf".
                if (Path.GetExtension(r.FileName) == ".caf")
                  attachments1.MimeType = "audio/x-caf";
                PartId++;
                smsModel.attachments.Add(attachments1);
              }));
            }
            universalMessage1.Chat.Add(smsModel);
          }));
          li.Add(universalMessage1);
        }));
      }
      return li;
    }

    /// <summary>
    /// Each top-level folder becomes a group named after the folder. CreateNoteGroup then fills the
    /// group with that folder's notes and nested folders.
    /// </summary>
    public List<UniversalNoteGroup> ConvertNote<T>(T data)
    {
      List<UniversalNoteGroup> li = new List<UniversalNoteGroup>();
      List<NoteFolderModel> noteFolders = data as List<NoteFolderModel>;
      if (noteFolders != null)
      {
        noteFolders.ForEach((Action<NoteFolderModel>) (p =>
        {
          UniversalNoteGroup noteGroup = new UniversalNoteGroup()
          {
            Title = p.Name
          };
          iOSBackupConvert.CreateNoteGroup(p, noteGroup);
          li.Add(noteGroup);
        }));
      }
      return li;
    }

    /// <summary>
    /// Works depth-first and fills the given group in place. All notes of the folder are added
    /// first, then each subfolder gets a new group that is filled recursively before it is
    /// attached. NoteList, each note's AttachmentList and FolderList must be non-null, because
    /// ForEach is called on them without a check.
    /// </summary>
    private static void CreateNoteGroup(NoteFolderModel p, UniversalNoteGroup noteGroup)
    {
      p.NoteList.ForEach((Action<NoteModel>) (q =>
      {
        UniversalNoteAttachment noteAttachment;
        UniversalNote note = new UniversalNote()
        {
          Title = q.Title,
          Content = q.Content,
          ModifyDate = q.ModifyDate,
          ModifyDateTxt = q.ModifyDateText,
          RiginalDataSerialized = q
        };
        // The attachment Title drops the extension through TryGetFileNameWithoutExtension, and
        // Extension comes from TryGetExtension, while DisplayName and FileName keep the full name.
        q.AttachmentList.ForEach((Action<NoteAttachment>) (r =>
        {
          noteAttachment = new UniversalNoteAttachment();
          noteAttachment.DisplayName = r.FileName;
          noteAttachment.Title = CorrectStringTool.TryGetFileNameWithoutExtension(r.FileName);
          noteAttachment.FileName = r.FileName;
          noteAttachment.Path = r.BackUpFilePath;
          noteAttachment.Guid = r.Identifer;
          noteAttachment.Extension = CorrectStringTool.TryGetExtension(r.FileName);
          noteAttachment.Size = r.FileSize;
          // The single ModifyDate is truncated to a long and used for both the added time and the
          // modified time.
          noteAttachment.AddedTime = (long) r.ModifyDate;
          noteAttachment.ModifiedTime = (long) r.ModifyDate;
          note.Attachments.Add(noteAttachment);
        }));
        noteGroup.Notes.Add(note);
      }));
      p.FolderList.ForEach((Action<NoteFolderModel>) (q =>
      {
        UniversalNoteGroup noteGroup1 = new UniversalNoteGroup()
        {
          Title = q.Name
        };
        iOSBackupConvert.CreateNoteGroup(q, noteGroup1);
        noteGroup.NoteGroups.Add(noteGroup1);
      }));
    }

    /// <summary>
    /// Accepts either a flat list of photos or a list of albums, and tries them in that order. A
    /// flat list always produces exactly one album with no Title or Id, even when the list is
    /// empty. An album list produces one universal album per source album, and albums without
    /// photos are still added.
    /// </summary>
    public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
    {
      List<UniversalPhotoAlbum> universalPhotoAlbumList = new List<UniversalPhotoAlbum>();
      List<PhotoModel> photos = data as List<PhotoModel>;
      if (photos != null)
      {
        // The album is added to the result before it is filled; because it is the same object, the
        // photos added below still show up in the result.
        UniversalPhotoAlbum universalPhotoAlbum = new UniversalPhotoAlbum();
        universalPhotoAlbumList.Add(universalPhotoAlbum);
        photos.ForEach((Action<PhotoModel>) (p =>
        {
          UniversalPhoto universalPhoto = new UniversalPhoto();
          universalPhoto.RiginalData = p;
          universalPhoto.Id = p.Zpk;
          universalPhoto.MediaType = p.Type.ToString();
          universalPhoto.Title = CorrectStringTool.TryGetFileNameWithoutExtension(p.Name);
          universalPhoto.FileName = p.Name;
          universalPhoto.DisplayName = p.Name;
          universalPhoto.Path = p.BackupPath;
          // Size is computed from the backup path through ToFolderSize and is not copied from the
          // record.
          universalPhoto.Size = p.BackupPath.ToFolderSize();
          // Creation and modification times are truncated to whole numbers by the long cast.
          universalPhoto.AddedTime = (long) p.CreatTime;
          universalPhoto.ModifiedTime = (long) p.ModifyTime;
          universalPhoto.Extension = CorrectStringTool.TryGetExtension(p.Name);
          universalPhotoAlbum.Photos.Add(universalPhoto);
        }));
      }
      else
      {
        List<PhotoAlbumModel> albums = data as List<PhotoAlbumModel>;
        if (albums != null)
        {
          albums.ForEach((Action<PhotoAlbumModel>) (p =>
          {
            UniversalPhotoAlbum album = new UniversalPhotoAlbum()
            {
              Title = p.Title,
              Id = p.AlbumID
            };
            // This check only skips the ForEach on an empty list; PhotoList itself must be
            // non-null.
            if (p.PhotoList.Any())
            {
              p.PhotoList.ForEach((Action<PhotoModel>) (q =>
              {
                UniversalPhoto universalPhoto = new UniversalPhoto();
                universalPhoto.RiginalData = q;
                universalPhoto.Id = q.Zpk;
                universalPhoto.MediaType = q.Type.ToString();
                universalPhoto.Title = CorrectStringTool.TryGetFileNameWithoutExtension(q.Name);
                universalPhoto.FileName = q.Name;
                universalPhoto.DisplayName = q.Name;
                universalPhoto.Path = q.BackupPath;
                universalPhoto.Size = q.BackupPath.ToFolderSize();
                universalPhoto.AddedTime = (long) q.CreatTime;
                universalPhoto.ModifiedTime = (long) q.ModifyTime;
                universalPhoto.Extension = CorrectStringTool.TryGetExtension(q.Name);
                album.Photos.Add(universalPhoto);
              }));
            }
            universalPhotoAlbumList.Add(album);
          }));
        }
      }
      return universalPhotoAlbumList;
    }

    /// <summary>
    /// Reads the same CalendarModel type as ConvertCalendar but takes the numeric StartTime and
    /// EndTime fields, truncated to long, with no time-zone step. Unlike ConvertCalendar, it also
    /// copies Guid and CalendarId.
    /// </summary>
    public List<UniversalCalendar> ConvertReminder<T>(T data)
    {
      List<UniversalCalendar> li = new List<UniversalCalendar>();
      List<CalendarModel> reminders = data as List<CalendarModel>;
      if (reminders != null)
      {
        reminders.ForEach((Action<CalendarModel>) (p =>
        {
          UniversalCalendar universalCalendar = new UniversalCalendar();
          universalCalendar.Title = p.Summary;
          universalCalendar.Description = p.Description;
          universalCalendar.StartTime = (long) p.StartTime;
          universalCalendar.EndTime = (long) p.EndTime;
          universalCalendar.Guid = p.Guid;
          universalCalendar.AccountName = p.AccountName;
          universalCalendar.CalendarId = p.CalendarId;
          // Convert.ToBoolean treats any non-zero value as true, unlike the "== 1" test in
          // ConvertCalendar.
          universalCalendar.AllDay = Convert.ToBoolean(p.AllDay);
          // The location is written to both Place and Location, so whichever field the consumer
          // reads holds the same value.
          universalCalendar.Place = p.Location;
          universalCalendar.Url = p.Url;
          universalCalendar.Location = p.Location;
          universalCalendar.RiginalData = p;
          li.Add(universalCalendar);
        }));
      }
      return li;
    }

    /// <summary>
    /// Copies each history item and nests its visits under it in source order. Visits must be
    /// non-null, because ForEach is called on it directly.
    /// </summary>
    public List<UniversalSafariHistory> ConvertSafariHistory<T>(T data)
    {
      List<UniversalSafariHistory> li = new List<UniversalSafariHistory>();
      List<SafariHistoryModel> historyItems = data as List<SafariHistoryModel>;
      if (historyItems != null)
      {
        historyItems.ForEach((Action<SafariHistoryModel>) (p =>
        {
          UniversalSafariHistory universalSafariHistory1 = new UniversalSafariHistory();
          universalSafariHistory1.RowId = p.RowId;
          universalSafariHistory1.Url = p.Url;
          universalSafariHistory1.DailiyVisitCount = p.DailiyVisitCount;
          universalSafariHistory1.DomainExpansion = p.DomainExpansion;
          universalSafariHistory1.VisitCount = p.VisitCount;
          universalSafariHistory1.VisitScore = p.VisitScore;
          universalSafariHistory1.RiginalData = p;
          p.Visits.ForEach((Action<SafariHistoryVisitModel>) (q =>
          {
            UniversalSafariVisitHistory safariVisitHistory1 = new UniversalSafariVisitHistory();
            safariVisitHistory1.Redirect_Destination = q.Redirect_Destination;
            safariVisitHistory1.Redirect_Source = q.Redirect_Source;
            safariVisitHistory1.Generation = q.Generation;
            safariVisitHistory1.History_Item = q.History_Item;
            safariVisitHistory1.Score = q.Score;
            safariVisitHistory1.Title = q.Title;
            safariVisitHistory1.VisitTime = q.VisitTime;
            universalSafariHistory1.Visits.Add(safariVisitHistory1);
          }));
          li.Add(universalSafariHistory1);
        }));
      }
      return li;
    }

    /// <summary>
    /// Copies each voicemail's fields as they are and keeps the source record in RiginalData.
    /// </summary>
    public List<UniversalVoiceMail> ConvertVoiceMail<T>(T data)
    {
      List<UniversalVoiceMail> li = new List<UniversalVoiceMail>();
      List<VoiceMailModel> voiceMails = data as List<VoiceMailModel>;
      if (voiceMails != null)
      {
        voiceMails.ForEach((Action<VoiceMailModel>) (p =>
        {
          UniversalVoiceMail universalVoiceMail = new UniversalVoiceMail();
          universalVoiceMail.Sender = p.Sender;
          universalVoiceMail.Path = p.FilePath;
          universalVoiceMail.Size = p.FileSize;
          universalVoiceMail.Date = p.Date;
          universalVoiceMail.Duration = p.Duration;
          universalVoiceMail.Expiration = p.Expiration;
          universalVoiceMail.TrashedDate = p.TrashedDate;
          universalVoiceMail.RiginalData = p;
          li.Add(universalVoiceMail);
        }));
      }
      return li;
    }

    /// <summary>
    /// Unlike the other file converters, this one reads the size from disk. FileInfo.Length at
    /// p.Path throws FileNotFoundException if the file is not there when this runs, which ends the
    /// whole conversion.
    /// </summary>
    public List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data)
    {
      List<UniversalVoiceMemo> li = new List<UniversalVoiceMemo>();
      List<VoiceMemoModel> voiceMemos = data as List<VoiceMemoModel>;
      if (voiceMemos != null)
      {
        voiceMemos.ForEach((Action<VoiceMemoModel>) (p =>
        {
          UniversalVoiceMemo universalVoiceMemo = new UniversalVoiceMemo();
          universalVoiceMemo.Path = p.Path;
          universalVoiceMemo.FileName = p.Name;
          // The title is the name without its extension, while FileName and DisplayName keep the
          // full name.
          universalVoiceMemo.Title = CorrectStringTool.TryGetFileNameWithoutExtension(p.Name);
          universalVoiceMemo.DisplayName = p.Name;
          universalVoiceMemo.Size = new FileInfo(p.Path).Length;
          universalVoiceMemo.Duration = p.Duration;
          li.Add(universalVoiceMemo);
        }));
      }
      return li;
    }

    /// <summary>
    /// A backup holds no music library to convert.
    /// </summary>
    public List<UniversalMusic> ConvertMusic<T>(T data)
    {
      throw new NotImplementedException();
    }
  }
}
