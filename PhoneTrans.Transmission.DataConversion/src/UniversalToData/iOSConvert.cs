/*
 * Converts device-neutral bookmark, calendar, contact and file records into the device-side record
 * types. Each public method takes a UniversalBase and returns its result through an as-cast to the
 * caller's T, so a mismatched T yields null rather than an exception. Bookmarks recurse through
 * their children, calendar times are converted with TimeStampConverter and shifted by the current
 * UTC offset, and contacts copy each multi-value list with its own sequential keys. Files go
 * through a PrepareTransmissionData created per call, which uses this object's two events only
 * while PrepareSelectFile runs and hands back its first prepared track; ConvertFile then sets that
 * track's media type from the file category.
 */
using calriVio.Core.iPhoneData;
using System;
using System.Linq;
using System.Diagnostics;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using AAF = calriVio.Core.iPhoneData.Parsers.Information.ContactAddressEntity;
using ACF = calriVio.Core.iPhoneData.Parsers.Information.ContactEntity;
using ADF = calriVio.Core.iPhoneData.Parsers.Information.ContactDateEntity;
using AIF = calriVio.Core.iPhoneData.Parsers.Information.ContactIMEntity;
using AKF = calriVio.Core.iPhoneData.Parsers.Information.ContactKeyValueEntity;
using Shared.BasicData;
using Shared.BasicData.Enums;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using System.Threading;
using PhoneTrans.Transmission.DataConversion.Data;
using calriVio.Core.iPhoneData.CommonEnum;
using PhoneTrans.Transmission.DataConversion.UniversalToData.Interface;
using calriVio.Utilities.TimeStamp;
using System.Globalization;

namespace PhoneTrans.Transmission.DataConversion.UniversalToData
{
    /// <summary>
    /// Holds no state besides the two events, which are only forwarded to the file-preparation
    /// helper.
    /// </summary>
    class iOSConvert : IConvert
    {
        public event Action<string> PrepareFileNameEvent;

        /// <summary>
        /// Forwarded the same way as PrepareFileNameEvent; its arguments are whatever
        /// PrepareTransmissionData raises.
        /// </summary>
        public event Action<string, double> ConvertFileEvent;

        /// <summary>
        /// Always builds a Bookmark, so input that is not a UniversalBookmark still returns an
        /// empty Bookmark. Children are converted by calling this method again, so a tree of any
        /// depth is copied.
        /// </summary>
        public T ConvertBookmark<T>(UniversalBase data, string targetNumber) where T : class
        {
            var res = new Bookmark();
            if (data is UniversalBookmark source)
            {
                res.Name = source.Title;
                res.Url = source.URL;
                res.Key = source.DataUUID;
                res.IsFavorate = source.IsFavorate;
                res.IsFolder = source.IsFolder;
                res.Position = source.Position;
                // A null Child list adds nothing. For example, a folder holding two links gives
                // two entries in res.Children, each with the folder's DataUUID in ParentKeys.
                source.Child?.ForEach(p =>
                {
                    var r = ConvertBookmark<Bookmark>(p, targetNumber);
                    r.ParentKeys.Add(source.DataUUID);
                    res.Children.Add(r);
                });
            }
            return res as T;
        }

        /// <summary>
        /// Returns null for input that is not a UniversalCalendar.
        /// </summary>
        public T ConvertCalendar<T>(UniversalBase data, string targetNumber) where T : class
        {
            CalendarEvent res = null;
            if (data is UniversalCalendar source)
            {
                res = new CalendarEvent()
                {
                    Summary = source.Title,
                    Description = source.Description,
                    Url = source.Url,
                    AllDay = source.AllDay,
                    DomainKey = source.DomainKey
                };
                // The offset is the local zone's offset at the moment of conversion, not at the
                // event's date. Example: with a +08:00 offset, a converted 10:00 becomes 18:00,
                // and the end time gets the same shift.
                res.TimeStarted = TimeStampConverter.GetDateTimeFromTimeStamp2001(source.StartTime).Add(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now));
                res.TimeEnded = TimeStampConverter.GetDateTimeFromTimeStamp2001(source.EndTime).Add(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now));
            }
            return res as T;
        }

        /// <summary>
        /// 转换通讯录
        /// </summary>
        /// <param name="data">要转换的源数据（必须是UniversalContact类型）</param>
        public T ConvertContact<T>(UniversalBase data, string targetNumber) where T : class
        {
            // The as-cast is followed by direct use of d, so data must be a UniversalContact.
            var d = data as UniversalContact;
            ACF contact = new ACF()
            {
                FirstName = d.FirstName,
                FirstNameYomi = d.FirstNameYomi,
                MiddleName = d.MiddleName,
                MiddleNameYomi = d.MiddleNameYomi,
                LastName = d.LastName,
                LastNameYomi = d.LastNameYomi,
                Nickname = d.NickName,
                Notes = d.Notes,
                Prefix = d.Prefix,
                Suffix = d.Suffix,
                CompanyName = d.CompanyName,
                Department = d.Department,
                JobTitle = d.JobTitle,
            };
            DateTime dt = DateTime.Now;
            // Parsed with en-US culture and treated as UTC when no zone is given. An unparsable
            // non-empty value only logs a warning and leaves Birthday unset; null or empty is
            // skipped silently.
            if (DateTime.TryParse(d.Birthday, new System.Globalization.CultureInfo("en-US"), DateTimeStyles.AssumeUniversal, out dt))
                contact.Birthday = dt;
            else if (!string.IsNullOrEmpty(d.Birthday))
                Trace.TraceWarning("convert birthday failed: " + d.Birthday);
            // The bytes are copied into a new array so the contact does not share the source
            // buffer; a null or empty picture leaves Image unset.
            if (d.PictureData != null && d.PictureData.Length > 0)
            {
                contact.Image = new byte[d.PictureData.Length];
                Array.Copy(d.PictureData, contact.Image, d.PictureData.Length);
            }
            // key restarts at 0 before each list, so keys are unique only within one list: three
            // phone numbers get "0", "1", "2", and the first email gets "0" again. The lambdas
            // capture key, so key++ advances it from item to item. Every entry's ContactKey is
            // int.MaxValue as text.
            int key = 0;
            // The string passed to AKF tags which kind of key-value list the entry belongs to;
            // emails, URLs and related names follow the same pattern with their own tag.
            d.PhoneNumbers?.ForEach(p => contact.PhoneNumberList.Add(new AKF("com.apple.contacts.Phone Number")
            {
                Key = (key++).ToString(),
                Value = p.Value,
                Type = p.Type,
                Label = p.Label,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            d.Emails?.ForEach(p => contact.EmailAddressList.Add(new AKF("com.apple.contacts.Email Address")
            {
                Key = (key++).ToString(),
                Value = p.Value,
                Type = p.Type,
                Label = p.Label,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            d.WebSites?.ForEach(p => contact.UrlList.Add(new AKF("com.apple.contacts.URL")
            {
                Key = (key++).ToString(),
                Value = p.Value,
                Type = p.Type,
                Label = p.Label,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            d.Addresses?.ForEach(p => contact.AddressLit.Add(new AAF()
            {
                Key = (key++).ToString(),
                Country = p.Country,
                City = p.City,
                Street = p.Street,
                Type = p.Type,
                Label = p.Label,
                State = p.State,
                PostalCode = p.PostalCode,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            // Unlike the other lists, an IM entry takes its Service from the source Label and its
            // User from the source Value.
            d.IMList?.ForEach(p => contact.IMList.Add(new AIF()
            {
                Key = (key++).ToString(),
                Service = p.Label,
                Type = p.Type,
                User = p.Value,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            d.RelatedNameList?.ForEach(p => contact.RelatedNameList.Add(new AKF("com.apple.contacts.Related Name")
            {
                Key = (key++).ToString(),
                Type = p.Type,
                Label = p.Label,
                Value = p.Value,
                ContactKey = int.MaxValue.ToString()
            }));
            key = 0;
            // key is incremented before parsing, so an unparsable date is dropped but still uses
            // up a key: values good, bad, good are stored under "0" and "2".
            d.Dates?.ForEach(p =>
            {
                var date = new ADF()
                {
                    Key = (key++).ToString(),
                    Type = p.Type,
                    Label = p.Label,
                };
                DateTime dta = DateTime.Now;
                if (DateTime.TryParse(p.Value, new CultureInfo("en-US"), DateTimeStyles.AssumeUniversal, out dta))
                {
                    date.Value = dta;
                    contact.DateList.Add(date);
                }
            });

            return contact as T;
        }

        /// <summary>
        /// Logs an error when T is not named NewTrack but carries on; only the type names are
        /// compared. The final as-cast then returns null for an unrelated T.
        /// </summary>
        public T ConvertFile<T>(UniversalBase data, string targetNumber) where T : class
        {
            if (typeof(T).Name != typeof(NewTrack).Name)
            {
                Trace.TraceError("convert out type is not match \"NewTrack\"");
            }
            // Direct cast, so input that is not a UniversalFileBase throws InvalidCastException.
            var file = (UniversalFileBase)data;
            var paths = (oldPath: file.Path, extension: file.Extension);
            // If preparation returns null, it is retried once after a 100 ms pause; a second null
            // is returned as is.
            var track = PrepareToNewTrack(paths, file.FileType, targetNumber);
            if (track == null)
            {
                Thread.Sleep(100);
                track = PrepareToNewTrack(paths, file.FileType, targetNumber);
            }
            if (track != null)
            {
                track.FileName = file.FileName;
                // Video and any category not listed keep whatever DBMediaType preparation
                // assigned.
                switch (file.FileType)
                {
                    case UniversalFileType.NoteAttachment:
                        track.DBMediaType = MediaType.CANOTE;
                        break;
                    case UniversalFileType.Ringtone:
                        // A track already typed RingTone or iTunesU keeps that type; any other
                        // type is replaced with RingTone.
                        if (track.DBMediaType != MediaType.RingTone && track.DBMediaType != MediaType.iTunesU)
                            track.DBMediaType = MediaType.RingTone;
                        break;
                    case UniversalFileType.Podcasts:
                        track.DBMediaType = MediaType.PodCasts;
                        break;
                    case UniversalFileType.Photo:
                        track.DBMediaType = MediaType.CAPhoto;
                        break;
                    case UniversalFileType.Music:
                        // IsVideo is compared with true, so both false and null give RAWMusic.
                        track.DBMediaType = track.IsVideo == true ? MediaType.MusicVideo : MediaType.RAWMusic;
                        break;
                    case UniversalFileType.iBooks:
                        track.DBMediaType = MediaType.Audiobook;
                        break;
                    case UniversalFileType.Voice:
                        track.DBMediaType = MediaType.CAVoiceMemo;
                        break;
                    case UniversalFileType.eBooks:
                        track.DBMediaType = MediaType.Book;
                        break;
                    case UniversalFileType.TVShows:
                        track.DBMediaType = MediaType.TVShow;
                        break;
                }
            }
            return track as T;
        }

        /// <summary>
        /// Ignores its input and always returns an empty NewTrack.
        /// </summary>
        public T ConvertVoiceMail<T>(UniversalBase data, string targetNumber) where T : class
        {
            return new NewTrack() as T;
        }

        private NewTrack PrepareToNewTrack((string oldPath, string extension) data, UniversalFileType fileType, string targetNumber)
        {
            // A new helper is built on every call, for the target and the node chosen by
            // MatchFileType.
            PrepareTransmissionData transData = new PrepareTransmissionData(targetNumber, MatchFileType(fileType));

            // The handlers are added just before PrepareSelectFile and removed right after, so the
            // helper raises this object's events only during this call. Handlers subscribed to
            // this object later are not included.
            transData.PrepareFileNameEvent += this.PrepareFileNameEvent;
            transData.ConvertFileEvent += this.ConvertFileEvent;
            transData.PrepareSelectFile(data);
            transData.PrepareFileNameEvent -= this.PrepareFileNameEvent;
            transData.ConvertFileEvent -= this.ConvertFileEvent;

            // Only the first prepared track is used; an empty result gives null, which makes
            // ConvertFile retry.
            return transData.PrepareTracks.FirstOrDefault();
        }

        /// <summary>
        /// Music is the default, so NoteAttachment, TVShows and any category not listed are
        /// prepared under the Music node.
        /// </summary>
        private Nodes MatchFileType(UniversalFileType fileType)
        {
            Nodes node = Nodes.Music;
            switch (fileType)
            {
                case UniversalFileType.Music:
                    node = Nodes.Music;
                    break;
                case UniversalFileType.Ringtone:
                    node = Nodes.Ringtone;
                    break;
                case UniversalFileType.Voice:
                    node = Nodes.Voice;
                    break;
                case UniversalFileType.eBooks:
                    node = Nodes.Book;
                    break;
                case UniversalFileType.Podcasts:
                    node = Nodes.Podcast;
                    break;
                case UniversalFileType.iBooks:
                    node = Nodes.Audiobooks;
                    break;
                case UniversalFileType.Photo:
                    node = Nodes.Photo;
                    break;
                case UniversalFileType.Video:
                    node = Nodes.Video;
                    break;
            }
            return node;
        }

        // Not supported for this target: the adapter logs each call and returns null.
        public T ConvertCallHistory<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertMessage<T>(UniversalBase data, string targetNumber) where T : class
        {
            throw new NotSupportedException();
        }

        public T ConvertSafariHistory<T>(UniversalBase data, string targetNumber) where T : class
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
