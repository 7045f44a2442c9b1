/*
 * Maps parsed iPhone records into the shared Universal* models, with one public method per data
 * kind behind IConvert. Each method takes an unconstrained generic argument and tests it at run
 * time against the one iPhone list type it understands. For null or any other type it returns an
 * empty list instead of throwing. Bookmark folders and note folders are converted recursively, so
 * the universal result keeps the same nesting, and photos accept either albums or a flat list.
 * Call history, Safari history and voice mail are unsupported and throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.Recordings;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using PhoneTrans.Transmission.DataConversion.DataToUniversal.Interface;
using Shared.BasicData;

namespace PhoneTrans.Transmission.DataConversion.DataToUniversal
{
    /// <summary>
    /// 从IOS类型转到通用数据
    /// </summary>
    class iOSConvert : IConvert
    {
        /// <summary>
        /// Converts a bookmark tree depth-first. Each node keeps its own title, URL and folder
        /// flag, and its Children go back through this same method, so the nesting is rebuilt one
        /// level per call.
        /// </summary>
        public List<UniversalBookmark> ConvertBookmark<T>(T data)
        {
            List<UniversalBookmark> bookmarks = new List<UniversalBookmark>();
            if (data is List<Bookmark>)
            {
                (data as List<Bookmark>).ForEach(p =>
                {
                    UniversalBookmark universalBookmark = new UniversalBookmark()
                    {
                        Title = p.Name,
                        URL = p.Url,
                        IsFolder = p.IsFolder,
                        RiginalData = p
                    };
                    // Children goes through the same type test as the top level, so a null or
                    // unrecognised value yields an empty list, and that is what ends the recursion
                    // at leaf bookmarks.
                    universalBookmark.Child.AddRange(ConvertBookmark(p.Children));
                    bookmarks.Add(universalBookmark);
                });
            }
            return bookmarks;
        }

        /// <summary>
        /// Turns calendar events into universal entries, passing start and end through
        /// Get2001TimeStampFromDate instead of copying them as ConvertReminder does.
        /// </summary>
        public List<UniversalCalendar> ConvertCalendar<T>(T data)
        {
            List<UniversalCalendar> calendars = new List<UniversalCalendar>();
            if (data is List<CalendarEvent>)
            {
                (data as List<CalendarEvent>).ForEach(p =>
                {
                    // For a DateTime of local or unspecified kind, adding the local UTC offset and
                    // then calling ToUniversalTime cancel out, so the wall-clock reading itself is
                    // treated as UTC: 09:00 at UTC+8 becomes 17:00, then 09:00 UTC. The offset is
                    // looked up per date, so start and end each use the offset in force on their
                    // own date.
                    calendars.Add(new UniversalCalendar()
                    {
                        Title = p.Summary,
                        Url = p.Url,
                        Description = p.Description,
                        AllDay = p.AllDay,
                        StartTime =
                            TimeStampConverter.Get2001TimeStampFromDate(p.TimeStarted.AddSeconds(
                                TimeZone.CurrentTimeZone.GetUtcOffset(p.TimeStarted).TotalSeconds).ToUniversalTime()),
                        EndTime =
                            TimeStampConverter.Get2001TimeStampFromDate(p.TimeEnded.AddSeconds(
                                TimeZone.CurrentTimeZone.GetUtcOffset(p.TimeEnded).TotalSeconds).ToUniversalTime()),
                        DomainKey = p.DomainKey,
                        Location = p.Location,
                        RiginalData = p
                    });
                });
            }
            return calendars;
        }

        /// <summary>
        /// Call history is not converted from iOS data, so any call throws NotSupportedException
        /// instead of returning an empty list.
        /// </summary>
        public List<UniversalCallHistory> ConvertCallHistory<T>(T data)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Copies name, organisation and note fields one to one, then fills each multi-value
        /// collection of the new contact from the matching source list.
        /// </summary>
        public List<UniversalContact> ConvertContact<T>(T data)
        {
            List<UniversalContact> contacts = new List<UniversalContact>();
            if (data is List<ContactEntity>)
            {
                (data as List<ContactEntity>).ForEach(p =>
                {
                    // The birthday, when present, is shifted to UTC and turned into text in the
                    // current culture's default format; a missing birthday stays null.
                    UniversalContact contact = new UniversalContact()
                    {
                        FirstName = p.FirstName,
                        FirstNameYomi = p.FirstNameYomi,
                        Birthday = p.Birthday?.ToUniversalTime().ToString(),
                        Department = p.Department,
                        LastName = p.LastName,
                        LastNameYomi = p.LastNameYomi,
                        MiddleName = p.MiddleName,
                        MiddleNameYomi = p.MiddleNameYomi,
                        Prefix = p.Prefix,
                        Suffix = p.Suffix,
                        NickName = p.Nickname,
                        CompanyName = p.CompanyName,
                        Notes = p.Notes,
                        JobTitle = p.JobTitle,
                        RiginalData = p,
                    };
                    // The image bytes are copied into a fresh array, so the universal contact does
                    // not share its picture buffer with the source entity.
                    if (p.Image != null)
                    {
                        contact.PictureData = new byte[p.Image.Length];
                        p.Image.CopyTo(contact.PictureData, 0);
                    }
                    // Each source list may be null and is then skipped by the null-conditional
                    // call, leaving the target collection untouched.
                    p.PhoneNumberList?.ForEach(q =>
                    {
                        contact.PhoneNumbers.Add(new PhoneNumber()
                        {
                            Value = q.Value,
                            Label = q.Type
                        });
                    });
                    p.EmailAddressList?.ForEach(q =>
                    {
                        contact.Emails.Add(new Email()
                        {
                            Value = q.Value,
                            Label = q.Type
                        });
                    });
                    p.UrlList?.ForEach(q =>
                    {
                        contact.WebSites.Add(new Website()
                        {
                            Value = q.Value,
                            Label = q.Type
                        });
                    });
                    // Addresses map field by field, with the source Type becoming the label.
                    p.AddressLit?.ForEach(q =>
                    {
                        contact.Addresses.Add(new Shared.BasicData.Addresses()
                        {
                            Country = q.Country,
                            City = q.City,
                            Street = q.Street,
                            State = q.State,
                            Label = q.Type,
                            PostalCode = q.PostalCode
                        });
                    });
                    // For instant-messaging entries the service name becomes the label and the
                    // user name the value.
                    p.IMList?.ForEach(q =>
                    {
                        contact.IMList.Add(new IM()
                        {
                            Label = q.Service,
                            Value = q.User
                        });
                    });
                    p.RelatedNameList?.ForEach(q =>
                    {
                        contact.RelatedNameList.Add(new URelatedNames()
                        {
                            Label = q.Type,
                            Value = q.Value
                        });
                    });
                    // Extra dates get the same UTC-and-to-string treatment as the birthday, and a
                    // null date stays null.
                    p.DateList?.ForEach(q =>
                    {
                        contact.Dates.Add(new Dates()
                        {
                            Label = q.Type,
                            Value = q.Value?.ToUniversalTime().ToString()
                        });
                    });
                    contacts.Add(contact);
                });
            }
            return contacts;
        }

        /// <summary>
        /// Books arrive as the same Track type as music, so which method the caller picks decides
        /// the result. The title serves as file name, display name and title alike, the extension
        /// comes from the device path, and both dates are taken as their TimeStamp values.
        /// </summary>
        public List<UniversaliBook> ConvertiBook<T>(T data)
        {
            List<UniversaliBook> iBooks = new List<UniversaliBook>();
            if (data is List<Track>)
            {
                (data as List<Track>).ForEach(p =>
                {
                    UniversaliBook iBook = new UniversaliBook()
                    {
                        FileName = p.Title,
                        DisplayName = p.Title,
                        Title = p.Title,
                        Extension = Path.GetExtension(p.FilePath),
                        PathInDevice = p.FilePath,
                        Size = p.BookSize,
                        ModifiedTime = p.DateLastModified.TimeStamp,
                        AddedTime = p.DateAdded.TimeStamp,
                        RiginalData = p
                    };
                    iBooks.Add(iBook);
                });
            }
            return iBooks;
        }

        /// <summary>
        /// Builds one universal conversation per chat, deriving its counters and preview text from
        /// the chat's message list.
        /// </summary>
        public List<UniversalMessage> ConvertMessage<T>(T data)
        {
            List<UniversalMessage> messages = new List<UniversalMessage>();
            if (data is List<SMSChatModel>)
            {
                (data as List<SMSChatModel>).ForEach(p =>
                {
                    // Example: three messages with IsRead values 0, 1 and 0 give MessageCount 3
                    // and UnReadCount 2. The snippet is the text of the last message in list
                    // order.
                    UniversalMessage msg = new UniversalMessage()
                    {
                        Id = p.RowId,
                        UnReadCount = p.MsgModelList.Count(q => q.IsRead == 0),
                        Title = p.ContactName,
                        MessageCount = p.MsgModelList.Count,
                        Snipped = p.MsgModelList.LastOrDefault()?.MsgText,
                        IsFiltered = false,
                        Hidden = false,
                        ChatType = p.ChatStyle,
                        Time = p.LastMsgDate,
                        RiginalData = p,
                        RiginalMessageData = p
                    };
                    // Every participant address becomes its own Numbers entry; a null list leaves
                    // the conversation without numbers.
                    if (p.AddressList != null)
                    {
                        foreach (var number in p.AddressList)
                        {
                            Numbers nbs = new Numbers()
                            {
                                number = number
                            };
                            msg.numbers.Add(nbs);
                        }
                    }
                    p.MsgModelList.ForEach(q =>
                    {
                        ChatModel smsModel = new ChatModel()
                        {
                            IsSend = q.IsSent,
                            Id = q.RowId,
                            Number = q.PhoneNumber,
                            Read = q.IsRead == 1,
                            ThreadId = q.TargetChatId,
                            Time = q.MsgDate,
                            MsgType = Convert.ToInt32(q.IsAttachments),
                            Text = q.MsgText,
                            SubName = q.Subject
                        };
                        if (q.IsAttachments)
                        {
                            q.AttachmentList.ForEach(r =>
                            {
                                Attachments attachment = new Attachments()
                                {
                                    MimeType = r.MimeType,
                                    DisplayName = r.FileName,
                                    Title = r.FileName.TryGetFileNameWithoutExtension(),
                                    Path = r.AttachDetailList.FirstOrDefault().AttachFilePath,
                                    FileName = r.FileName,
                                    Size = r.FileSize,
                                    AddedTime = r.CreateDate,
                                    ModifiedTime = r.CreateDate
                                };
                                smsModel.attachments.Add(attachment);
                            });
                        }
                        msg.Chat.Add(smsModel);
                    });
                    messages.Add(msg);
                });
            }
            return messages;
        }

        /// <summary>
        /// Maps media tracks to universal music. The file name is the title plus the device path's
        /// extension, so title Song with a path ending in .m4a gives Song.m4a.
        /// </summary>
        public List<UniversalMusic> ConvertMusic<T>(T data)
        {
            List<UniversalMusic> musics = new List<UniversalMusic>();
            if (data is List<Track>)
            {
                (data as List<Track>).ForEach(p =>
                {
                    UniversalMusic music = new UniversalMusic()
                    {
                        PathInDevice = p.FilePath,
                        Title = p.Title,
                        Duration = (int)p.DurationFrame,
                        Artist = p.Artist,
                        Album = p.Album,
                        Genre = p.Genre,
                        Year = (int)p.Year,
                        SampleRate = (int)p.SampleRate,
                        BitRate = (int)p.Bitrate,
                        Channels = (int)p.TrackNumber,
                        Artwork = p.ArtworkByteData,
                        Size = p.FileSize.ByteCount,
                        RiginalData = p,
                        FileType = MatchFileType(p.MediaType),
                        Extension = Path.GetExtension(p.FilePath),
                        FileName = $"{p.Title}{Path.GetExtension(p.FilePath)}",
                        DisplayName = p.Title
                    };
                    musics.Add(music);
                });
            }
            return musics;
        }

        /// <summary>
        /// Maps an iTunesDB media kind to a universal file type: ringtones count as Audio, TV shows
        /// and home videos as TVShow, photocasts as Photocast, and the Audio kind as Podcast.
        /// </summary>
        private Shared.BasicData.Enums.UniversalFileType MatchFileType(MediaType mediaType)
        {
            // Starts as Other, so Music, VoiceMemo, Movie and any value the switch does not list
            // keep that result.
            Shared.BasicData.Enums.UniversalFileType type = Shared.BasicData.Enums.UniversalFileType.Other;
            switch (mediaType)
            {
                case MediaType.RingTone:
                    type = Shared.BasicData.Enums.UniversalFileType.Audio;
                    break;
                case MediaType.TVShow:
                case MediaType.HomeVideo:
                    type = Shared.BasicData.Enums.UniversalFileType.TVShow;
                    break;
                case MediaType.PhotoCast:
                    type = Shared.BasicData.Enums.UniversalFileType.Photocast;
                    break;
                case MediaType.Audio:
                    type = Shared.BasicData.Enums.UniversalFileType.Podcast;
                    break;
                case MediaType.Music:
                case MediaType.VoiceMemo:
                case MediaType.Movie:
                    break;
            }
            return type;
        }

        /// <summary>
        /// Each top-level folder becomes a group named after it, and CreateNoteGroup then fills it
        /// with the folder's notes and, recursively, its subfolders.
        /// </summary>
        public List<UniversalNoteGroup> ConvertNote<T>(T data)
        {
            List<UniversalNoteGroup> notes = new List<UniversalNoteGroup>();
            if (data is List<NoteFolderModel>)
            {
                (data as List<NoteFolderModel>).ForEach(p =>
                {
                    UniversalNoteGroup noteGroup = new UniversalNoteGroup()
                    {
                        Title = p.Name
                    };
                    CreateNoteGroup(p, noteGroup);
                    notes.Add(noteGroup);
                });
            }
            return notes;
        }

        /// <summary>
        /// Fills noteGroup from folder p depth-first: notes first, then each subfolder as a nested
        /// group built by a recursive call, so the universal tree mirrors the folder tree at any
        /// depth.
        /// </summary>
        private static void CreateNoteGroup(NoteFolderModel p, UniversalNoteGroup noteGroup)
        {
            p.NoteList.ForEach(q =>
            {
                UniversalNote note = new UniversalNote()
                {
                    Title = q.Title,
                    Content = q.Content,
                    ModifyDate = q.ModifyDate,
                    ModifyDateTxt = q.ModifyDateText,
                    RiginalData = q
                };
                // Attachment title and extension come from the file name, and the path is the
                // backup file path. The single ModifyDate is cast to long for both added and
                // modified times, dropping any fractional part.
                q.AttachmentList.ForEach(r =>
                {
                    UniversalNoteAttachment attachment = new UniversalNoteAttachment()
                    {
                        DisplayName = r.FileName,
                        Title = r.FileName.TryGetFileNameWithoutExtension(),
                        FileName = r.FileName,
                        Path = r.BackUpFilePath,
                        Extension = r.FileName.TryGetExtension(),
                        Size = r.FileSize,
                        AddedTime = (long)(r.ModifyDate),
                        ModifiedTime = (long)(r.ModifyDate)
                    };
                    note.Attachments.Add(attachment);
                });
                noteGroup.Notes.Add(note);
            });
            p.FolderList.ForEach(q =>
            {
                UniversalNoteGroup universalNote = new UniversalNoteGroup()
                {
                    Title = q.Name
                };
                CreateNoteGroup(q, universalNote);
                noteGroup.NoteGroups.Add(universalNote);
            });
        }

        /// <summary>
        /// Accepts two input shapes: a list of albums, each converted with its title, or a flat
        /// list of photos wrapped in one untitled album. A flat list always yields exactly one
        /// album, even when it is empty, and any other input gives an empty result.
        /// </summary>
        public List<UniversalPhotoAlbum> ConvertPhotoAlbum<T>(T data)
        {
            List<UniversalPhotoAlbum> photoAlbums = new List<UniversalPhotoAlbum>();
            if (data is List<PhotoAlbumModel>)
            {
                (data as List<PhotoAlbumModel>).ForEach(p =>
                {
                    UniversalPhotoAlbum photoAlbum = new UniversalPhotoAlbum()
                    {
                        Title = p.Title
                    };
                    photoAlbum.Photos.AddRange(ConvertPhoto(p.PhotoList));
                    photoAlbums.Add(photoAlbum);
                });
            }
            else if (data is List<PhotoModel>)
            {
                var photos = (data as List<PhotoModel>);
                if (photos != null)
                {
                    UniversalPhotoAlbum photoAlbum = new UniversalPhotoAlbum();
                    photoAlbum.Photos.AddRange(ConvertPhoto(photos));
                    photoAlbums.Add(photoAlbum);
                }
            }
            return photoAlbums;
        }

        /// <summary>
        /// Title is the photo name without its extension, while Extension is taken from the device
        /// Path rather than the name. Path holds the backup location and PathInDevice the on-device
        /// one.
        /// </summary>
        private List<UniversalPhoto> ConvertPhoto<T>(T data)
        {
            List<UniversalPhoto> photos = new List<UniversalPhoto>();
            if (data is List<PhotoModel>)
            {
                (data as List<PhotoModel>).ForEach(q =>
                {
                    photos.Add(new UniversalPhoto()
                    {
                        Id = q.Zpk,
                        FileName = q.Name,
                        MediaType = q.Type.ToString(),
                        DisplayName = q.Name,
                        Title = q.Name.TryGetFileNameWithoutExtension(),
                        PathInDevice = q.Path,
                        Path = q.BackupPath,
                        Size = q.FileSize,
                        AddedTime = (long)q.CreatTime,
                        ModifiedTime = (long)q.ModifyTime,
                        Extension = q.Path.TryGetExtension(),
                        RiginalData = q
                    });
                });
            }
            return photos;
        }

        /// <summary>
        /// Reminders reuse the calendar model but copy start and end times unchanged, unlike
        /// ConvertCalendar. Location fills both Place and Location, and Convert.ToBoolean turns any
        /// non-zero AllDay value into true.
        /// </summary>
        public List<UniversalCalendar> ConvertReminder<T>(T data)
        {
            List<UniversalCalendar> reminders = new List<UniversalCalendar>();
            if (data is List<CalendarModel>)
            {
                (data as List<CalendarModel>).ForEach(p =>
                {
                    reminders.Add(new UniversalCalendar()
                    {
                        Title = p.Summary,
                        Description = p.Description,
                        StartTime = (long)p.StartTime,
                        EndTime = (long)p.EndTime,
                        Guid = p.Guid,
                        CalendarId = p.CalendarId,
                        AllDay = Convert.ToBoolean(p.AllDay),
                        Place = p.Location,
                        Url = p.Url,
                        Location = p.Location,
                        RiginalData = p
                    });
                });
            }
            return reminders;
        }

        /// <summary>
        /// Safari history is likewise unsupported, and any call throws.
        /// </summary>
        public List<UniversalSafariHistory> ConvertSafariHistory<T>(T data)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Voice mail is unsupported too and always throws.
        /// </summary>
        public List<UniversalVoiceMail> ConvertVoiceMail<T>(T data)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The file name is the recording name plus the extension of its device path, so Memo with
        /// a path ending in .m4a gives Memo.m4a. Unlike most converters here, no source record is
        /// kept in RiginalData.
        /// </summary>
        public List<UniversalVoiceMemo> ConvertVoiceMemo<T>(T data)
        {
            List<UniversalVoiceMemo> voiceMemos = new List<UniversalVoiceMemo>();
            if (data is List<RecordingEntry>)
            {
                (data as List<RecordingEntry>).ForEach(p =>
                {
                    voiceMemos.Add(new UniversalVoiceMemo()
                    {
                        FileName = p.Name + Path.GetExtension(p.Path),
                        DisplayName = p.Name,
                        Title = p.Name.TryGetFileNameWithoutExtension(),
                        PathInDevice = p.Path,
                        Size = p.Sizelength,
                        Extension = Path.GetExtension(p.Path)
                    });
                });
            }
            return voiceMemos;
        }
    }
}
