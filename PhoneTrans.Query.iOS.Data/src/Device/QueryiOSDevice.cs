/*
 * Serves every data query for a connected Apple device through one shared instance. QueryData
 * keeps one QueryWaitModel per device number in a dictionary and runs the query under a global
 * lock. Query then dispatches on the requested category to a reader: live device services, the
 * device's photo and music databases, or a backup. Each reader converts its raw entities into the
 * common universal types and returns them as a list of objects. A device-disconnect handler,
 * subscribed once when the instance is created, flags and drops that device's entry, which also
 * discards its cached music tracks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using calriVio.Utilities.Extensions;
using PhoneTrans.Enums.DeviceData;
using TrackEntity = calriVio.Core.iPhoneData.Parsers.iTunesDB.Track;

namespace PhoneTrans.Query.iOS.Data.Device
{
    /// <summary>
    /// Query iOS device data
    /// </summary>
    public class QueryiOSDevice
    {
        #region ======Attribute:cache ============
        /// <summary>
        /// Keyed by device number; it holds at most one entry per device, and the entry is reused
        /// across calls until the device disconnects. Reads and writes happen only inside
        /// _lockQuery.
        /// </summary>
        Dictionary<string, Model.QueryWaitModel> _queryList = new Dictionary<string, PhoneTrans.Query.iOS.Model.QueryWaitModel>();
        #endregion

        #region ========Instance=========
        private static QueryiOSDevice _queryiOSDevice;
        static object _lockInti = new object();
        static object _lockQuery = new object();

        public static QueryiOSDevice Instance
        {
            get
            {
                // The instance is checked again inside the lock, so two threads racing here create
                // only one instance and subscribe only one disconnect handler.
                if (_queryiOSDevice == null)
                {
                    lock (_lockInti)
                    {
                        if (_queryiOSDevice == null)
                        {
                            _queryiOSDevice = new QueryiOSDevice();
                            // Subscribing once at creation ties the cancel handling to the single
                            // instance's lifetime; a second subscription would run the handler
                            // twice per disconnect.
                            calriVio.DeviceConnectionManage.DeviceManager.Instance.DisconnectEvent += _queryiOSDevice.Instance_DisconnectEvent;
                        }
                    }
                }
                return _queryiOSDevice;
            }
        }

        /// <summary>
        /// disconnect the device
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="deviceId"></param>
        void Instance_DisconnectEvent(calriVio.DeviceConnectionManage.Enum.ConnectedDeviceType deviceType, string deviceId)
        {
            // Only Apple disconnects matter here; deviceId is used as the same device number key that
            // QueryData stores entries under.
            if (deviceType == calriVio.DeviceConnectionManage.Enum.ConnectedDeviceType.iOS)
            {
                lock (_lockQuery)
                {
                    if (_queryList.ContainsKey(deviceId))
                    {
                        _queryList[deviceId].IsCancel = true;
                        // Removing the entry means the next query for this device builds a fresh
                        // model, so any cached TrackData from before the disconnect is not reused.
                        _queryList.Remove(deviceId);
                    }
                }
            }
        }
        #endregion

        #region ======query iosDevice data=========
        /// <summary>
        /// event:icloud is opened
        /// </summary>
        public event Action<string, MenuItemCategory> iCloudOpenedEvent;

        /// <summary>
        /// event: error
        /// </summary>
        public event Action<string, MenuItemCategory> QueryDataFailedEvent;

        /// <summary>
        /// query
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public List<object> QueryData(string deviceNumber, MenuItemCategory category)
        {
            // Live-device queries pass empty strings for backup path and password; these only
            // matter for the categories routed through QueryFromBackup.
            return QueryData(deviceNumber, "", "", category);
        }

        /// <summary>
        /// query
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <param name="backPath"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public List<object> QueryData(string deviceNumber, string backPath, MenuItemCategory category)
        {
            return QueryData(deviceNumber, backPath, "", category);
        }

        /// <summary>
        /// Query
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <param name="backupPath"></param>
        /// <param name="password"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        public List<object> QueryData(string deviceNumber, string backupPath, string password, MenuItemCategory category)
        {
            // A null or empty device number returns null before any entry is created, so the
            // dictionary never holds an empty key.
            if (deviceNumber.IsNullOrEmpty())
            {
                return null;
            }

            // The whole query, including the device read and conversion, runs while this lock is
            // held. Queries for different devices therefore run one at a time, and a disconnect
            // for any device waits until the running query finishes.
            lock (_lockQuery)
            {
                Model.QueryWaitModel entity;
                if (_queryList.ContainsKey(deviceNumber))
                {
                    // Reusing the existing entry keeps its TrackData cache and LockQuery; only the
                    // category, backup path and password are overwritten with this call's values.
                    entity = _queryList[deviceNumber];
                    entity.QueryType = category;
                    entity.BackupPath = backupPath;
                    entity.Password = password;
                }
                else
                {
                    entity = new PhoneTrans.Query.iOS.Model.QueryWaitModel() {
                        DeviceNumber = deviceNumber,
                        QueryType = category,
                        BackupPath = backupPath,
                        Password = password
                    };
                    _queryList.Add(deviceNumber, entity);
                }

                return Query(entity);
            }
        }

        /// <summary>
        /// query
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        List<object> Query(Model.QueryWaitModel model)
        {
            // is cancel query
            if (model.IsCancel)
            {
                // A model flagged by the disconnect handler yields null instead of touching a
                // device that is gone.
                return null;
            }

            string deviceNumber = model.DeviceNumber;
            // Each category goes to exactly one reader. Music, MusicCategory, Artist and Album all
            // share QueryMusic, which narrows the result through MatchCategory. Note passes the
            // whole model so it can fall back to the backup.
            switch (model.QueryType)
            {
                case MenuItemCategory.Contact: // contact
                    return QueryContact(deviceNumber);
                case MenuItemCategory.Calendar:
                    return QueryCalendar(deviceNumber);
                case MenuItemCategory.Bookmark:
                    return QueryBookmark(deviceNumber);
                case MenuItemCategory.Note:
                    return QueryNote(model);
                case MenuItemCategory.Book:
                    return QueryBook(deviceNumber);
                case MenuItemCategory.Photo:
                    return QueryPhoto(deviceNumber);
                case MenuItemCategory.MusicCategory: // music
                case MenuItemCategory.Music:
                case MenuItemCategory.Artist:
                case MenuItemCategory.Album: // : Query Music
                    return QueryMusic(model);
                case MenuItemCategory.Ringtone:
                    return QueryRingtone(model.DeviceNumber);
                case MenuItemCategory.SMS: // messages
                case MenuItemCategory.Tone:
                case MenuItemCategory.Movie:
                case MenuItemCategory.TV:
                case MenuItemCategory.MusicVideo:
                    // These categories are read only from a backup, using the BackupPath and
                    // Password stored on the model.
                    return QueryFromBackup(model);
                case MenuItemCategory.VoiceMemo:
                    return QueryVoiceMemo(model.DeviceNumber);
                default:
                    // Unsupported categories return null after a trace warning, the same value
                    // callers get for a failed or cancelled query.
                    Trace.TraceWarning($"query ios <{model.QueryType}> is not support");
                    return null;
            }
        }

        #region ----------Convert data type-------------
        /// <summary>
        /// Query the Contact Data from Device
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<object> QueryContact(string deviceNumber)
        {
            ByService.ContactService contactService = new ByService.ContactService(deviceNumber);
            // Adding the current event delegates forwards the service's iCloud and failure
            // notifications to this class's subscribers. The subscriber list is taken as it stands
            // at this moment, and removing it after QuertData stops forwarding once the call
            // returns.
            contactService.iCloudOpenedEvent += iCloudOpenedEvent;
            contactService.QueryDataFailedEvent += QueryDataFailedEvent;
            List<calriVio.Core.iPhoneData.Parsers.Information.ContactEntity> result = contactService.QuertData();
            contactService.iCloudOpenedEvent -= iCloudOpenedEvent;
            contactService.QueryDataFailedEvent -= QueryDataFailedEvent;

            // The converter tags data as coming from the device and passes the device number
            // along; a null conversion result is passed on to the caller as null.
            List<Shared.BasicData.UniversalContact> macData = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalContact, calriVio.Core.iPhoneData.Parsers.Information.ContactEntity>(result, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Contact, deviceNumber);
            if (macData == null)
                return null;

            return macData.OfType<object>().ToList();
        }

        /// <summary>
        /// Query Calendar Data from device , need to set merged device and Apple account
        ///  使用iCloud,进行Calendar查询，需要合并设备的Calendar和Apple账户Calendar
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<object> QueryCalendar(string deviceNumber)
        {
            List<Shared.BasicData.UniversalCalendar> result = new List<Shared.BasicData.UniversalCalendar>();
            ByService.CalendarService calendarService = new ByService.CalendarService(deviceNumber);
            calendarService.iCloudOpenedEvent += iCloudOpenedEvent;
            calendarService.QueryDataFailedEvent += QueryDataFailedEvent;
            Dictionary<int, object> data = calendarService.QuertData();
            calendarService.iCloudOpenedEvent -= iCloudOpenedEvent;
            calendarService.QueryDataFailedEvent -= QueryDataFailedEvent;

            // The calendar service returns a dictionary: key 1 holds the event list and key 0
            // holds the calendar domain list. With no data, or no key 1, an empty list is returned
            // rather than null.
            if (data?.ContainsKey(1) == true)
            {
                // Events are converted one domain group at a time so that every converted item in
                // a group can get that domain's name as its account name.
                foreach (var item in (data[1] as List<calriVio.Core.iPhoneData.Parsers.Information.Model.CalendarEvent>).GroupBy(p => p.DomainKey))
                {
                    List<Shared.BasicData.UniversalCalendar> list = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalCalendar, calriVio.Core.iPhoneData.Parsers.Information.Model.CalendarEvent>(item.ToList(), PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Calendar, deviceNumber);
                    var domainl = data[0] as List<calriVio.Core.iPhoneData.Parsers.Information.Model.CalendarDomainEvent>;
                    // Example: a group with DomainKey 3 matches a domain whose KeyID is 3. If that
                    // domain's DomainName is "Home", every calendar converted from the group gets
                    // AccountName "Home". If no domain matches, or the domain list is missing, the
                    // converter's AccountName is left as it was.
                    var g = domainl?.FirstOrDefault(p => p.KeyID == item.Key);
                    var groupName = g?.DomainName;
                    if (groupName != null)
                        list?.ForEach(p =>
                        {
                            p.AccountName = groupName;
                        });
                    list?.ForEach(p =>
                    {
                        // Every converted calendar gets the same account type, whether or not a
                        // domain name was found.
                        p.AccountType = "com.apple.account";
                    });

                    list?.ForEach(p =>
                    {
                        result.Add(p);
                    });
                }
            }

            if (result == null)
                return null;

            return result.OfType<object>().ToList();
        }

        /// <summary>
        /// Query the Bookmark Data from Device
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<object> QueryBookmark(string deviceNumber)
        {
            ByService.BookmarkService service = new ByService.BookmarkService(deviceNumber);
            service.iCloudOpenedEvent += iCloudOpenedEvent;
            service.QueryDataFailedEvent += QueryDataFailedEvent;
            List<calriVio.Core.iPhoneData.Parsers.Information.Model.Bookmark> result = service.QuertData();
            service.iCloudOpenedEvent -= iCloudOpenedEvent;
            service.QueryDataFailedEvent -= QueryDataFailedEvent;

            List<Shared.BasicData.UniversalBookmark> macData = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalBookmark, calriVio.Core.iPhoneData.Parsers.Information.Model.Bookmark>(result, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Bookmark, deviceNumber);
            if (macData == null)
                return null;
            return macData.OfType<object>().ToList();
        }

        /// <summary>
        /// Query the Note Data from Device
        /// </summary>
        /// <param name="waitModel"></param>
        /// <returns></returns>
        List<object> QueryNote(Model.QueryWaitModel waitModel)
        {
            // The device's major OS version chooses the source. Example: Major 9 reads notes live
            // through NoteService and returns the raw Note entities unconverted. Major 10 goes to
            // the backup path using the model's BackupPath and Password.
            if (calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetCIPodByKey(waitModel.DeviceNumber).iPhoneObject.Device_VERSION.Major <= 9)
            {
                ByService.NoteService noteService = new ByService.NoteService(waitModel.DeviceNumber);
                noteService.iCloudOpenedEvent += iCloudOpenedEvent;
                noteService.QueryDataFailedEvent += QueryDataFailedEvent;
                List<calriVio.Core.iPhoneData.Parsers.Information.Model.Note> result = noteService.QuertData();
                noteService.iCloudOpenedEvent -= iCloudOpenedEvent;
                noteService.QueryDataFailedEvent -= QueryDataFailedEvent;

                if (result == null)
                    return null;

                return result.OfType<object>().ToList();
            }

            List<object> macData = QueryFromBackup(waitModel);
            if (macData == null)
                return null;
            return macData.OfType<object>().ToList();
        }

        /// <summary>
        /// Query the Epubs Data from Device
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<Object> QueryBook(string deviceNumber)
        {
            calriVio.Core.iPhoneData.Parsers.IBookManager bookManage = new calriVio.Core.iPhoneData.Parsers.IBookManager(calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetCIPodByKey(deviceNumber));
            // The book collections are created before the plist is read, and BookTracks is read
            // only after both calls, since the converter works from that list.
            bookManage.CreateBooksCollections();
            bookManage.GetiBooksByPlist();

            // Book, photo, music, ringtone and voice memo conversions pass an empty device number,
            // unlike contact, calendar and bookmark.
            List<Shared.BasicData.UniversaliBook> macData = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversaliBook, calriVio.Core.iPhoneData.Parsers.iTunesDB.Track>(bookManage.BookTracks, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Book, "");
            if (macData == null)
                return null;
            return macData.OfType<object>().ToList();
        }

        /// <summary>
        /// :Query Photo Data from iosDevice
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<Object> QueryPhoto(string deviceNumber)
        {
            // query data
            List<calriVio.Core.Backup.Model.PhotoAlbumModel> result = null;
            calriVio.Core.iPhoneData.IPod pod = calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetCIPodByKey(deviceNumber);
            calriVio.Core.iPhoneData.Photo.DBPathModel dbModel = calriVio.Core.iPhoneData.Photo.PhotoUUIDTools.getInstance().GetDataBaseObject(pod);
            // Without a photo database location for this device there is nothing to read, so null
            // is returned before opening any database.
            if (dbModel == null)
                return null;

            calriVio.Db.iOSDeviceDbService.IPhoto db = calriVio.DB.iOSDbManage.iOSDbFactory.AsIPhoto(dbModel.LocalDBPath, pod.iPhoneObject.Device_VERSION);
            if (db != null)
            {
                calriVio.Core.Backup.DataExtract.DataExtractService.PhotoDbService service = new calriVio.Core.Backup.DataExtract.DataExtractService.PhotoDbService(db, pod);
                // If the database object is null, result stays null and the converter receives
                // null.
                result = service.QueryAlbums("");
            }

            // query photo size
            result?.ForEach(p =>
            {
                p.PhotoList?.ForEach(photo =>
                {
                    // Only photos whose size the database left at zero are measured from the
                    // device file system, which avoids a file lookup for every photo.
                    if (photo.FileSize == 0)
                    {
                        photo.FileSize = pod.FileSystem.GetFileLength(photo.Path);
                    }
                });
            });

            List<Shared.BasicData.UniversalPhotoAlbum> macData = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalPhotoAlbum, calriVio.Core.Backup.Model.PhotoAlbumModel>(result, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Photo, "");
            if (macData == null)
                return null;
            return macData.OfType<object>().ToList();
        }

        /// <summary>
        /// query the music
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        List<object> QueryMusic(Model.QueryWaitModel model)
        {
            var pod = calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetCIPodByKey(model.DeviceNumber);
            // LockQuery guards the per-device track cache. The first music query builds and fills
            // TrackData from the device, and later music queries for the same entry reuse it
            // without reading the device again.
            lock (model.LockQuery)
            {
                if (model.TrackData == null)
                {
                    model.TrackData = new TrackRepository();
                    model.TrackData.RefreshData(pod);
                }

                List<TrackEntity> allMusicTracks = new List<TrackEntity>();
                // MatchCategory turns the menu category into a music node. Music becomes the Music
                // node, MusicCategory becomes Playlist, and Album and Artist map to their own
                // nodes, handled by the default branch.
                var c = MatchCategory(model.QueryType);
                switch (c)
                {
                    // A Music request returns both the Music node's tracks and the Genius node's
                    // tracks.
                    case calriVio.Core.iPhoneData.CommonEnum.Nodes.Music: // music and genius music
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(calriVio.Core.iPhoneData.CommonEnum.Nodes.Music));
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(calriVio.Core.iPhoneData.CommonEnum.Nodes.Genius));
                        break;
                    // A MusicCategory request, mapped to Playlist, gathers the Playlist,
                    // PodcastJunk and Podcast nodes together.
                    case calriVio.Core.iPhoneData.CommonEnum.Nodes.Playlist: // all music
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(calriVio.Core.iPhoneData.CommonEnum.Nodes.Playlist));
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(calriVio.Core.iPhoneData.CommonEnum.Nodes.PodcastJunk));
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(calriVio.Core.iPhoneData.CommonEnum.Nodes.Podcast));
                        break;
                    default:
                        allMusicTracks.AddRange(model.TrackData.QueryItemTracks(c));
                        break;
                }

                allMusicTracks.ForEach(p =>
                {
                    // A track with a zero byte count is given the file's length from the device,
                    // but only when the file exists there; otherwise it keeps a size of zero. The
                    // length is cast to uint for IPodTrackSize.
                    if (p.FileSize.ByteCount == 0 && pod.FileSystem.FileExists(p.FilePath))
                    {
                        p.FileSize = new calriVio.Core.iPhoneData.DataTypes.IPodTrackSize((uint)pod.FileSystem.GetFileLength(p.FilePath));
                    }
                });
                var u = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalMusic, calriVio.Core.iPhoneData.Parsers.iTunesDB.Track>(allMusicTracks, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Music, "");
                return u?.OfType<object>().ToList();
            }
        }

        /// <summary>
        /// query the Ringtone
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<object> QueryRingtone(string deviceNumber)
        {
            // Ringtones come as tracks from RingtoneRepository and reuse the UniversalMusic
            // conversion, tagged with the Ringtone category.
            RingtoneRepository reRepository = new RingtoneRepository(deviceNumber);
            var u = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalMusic, calriVio.Core.iPhoneData.Parsers.iTunesDB.Track>(reRepository.GetRingtoneList(), PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.Ringtone, "");
            return u?.OfType<object>().ToList();
        }

        /// <summary>
        /// query the voice memo
        /// </summary>
        /// <param name="deviceNumber"></param>
        /// <returns></returns>
        List<object> QueryVoiceMemo(string deviceNumber)
        {
            // When the recording database check fails, the caller gets this empty list. A null
            // from the converter still turns result into null.
            List<object> result = new List<object>();
            calriVio.Core.iPhoneData.Parsers.Recordings.RecordingFile recordingFile = new calriVio.Core.iPhoneData.Parsers.Recordings.RecordingFile(calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetCIPodByKey(deviceNumber));
            if (recordingFile.CheckRecordingDB())
            {
                // GetRecordingFile is called with true; its entries go straight to the voice memo
                // conversion.
                List<calriVio.Core.iPhoneData.Parsers.Recordings.RecordingEntry> reList = recordingFile.GetRecordingFile(true);
                var u = PhoneTrans.Transmission.DataConversion.DataConvertAdapter.GetInstance().ConvertDataToUniversal<Shared.BasicData.UniversalVoiceMemo, calriVio.Core.iPhoneData.Parsers.Recordings.RecordingEntry>(reList, PhoneTrans.Enums.Transfer.TransferDataType.Device, PhoneTrans.Enums.DeviceData.DataCategory.VoiceMemo, "");
                result = u?.OfType<object>().ToList();
            }
            return result;
        }

        /// <summary>
        /// query the data from backup
        /// </summary>
        /// <param name="waitModel"></param>
        /// <returns></returns>
        List<object> QueryFromBackup(Model.QueryWaitModel waitModel)
        {
            // The backup is found through a key built from the model's path and password, so both
            // must be set on the model before a backup category is queried.
            var key = Data.Backup.QueryBackup.Instance.GetQueryKey(waitModel.BackupPath, waitModel.Password);
            var result = Data.Backup.QueryBackup.Instance.QueryData(key, waitModel.QueryType);
            if (result == null)
                return null;

            return result.OfType<object>().ToList();
        }


        /// <summary>
        /// Match the menu category to ios music node
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        calriVio.Core.iPhoneData.CommonEnum.Nodes MatchCategory(MenuItemCategory category)
        {
            // Categories not listed below fall back to the Standard node.
            calriVio.Core.iPhoneData.CommonEnum.Nodes node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Standard;
            switch (category)
            {
                case MenuItemCategory.Music:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Music;
                    break;
                case MenuItemCategory.MusicCategory:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Playlist;
                    break;
                case MenuItemCategory.Album:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Album;
                    break;
                case MenuItemCategory.Artist:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Artist;
                    break;
                case MenuItemCategory.Book:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Audiobook;
                    break;
                case MenuItemCategory.Ringtone:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.Ringtone;
                    break;
                case MenuItemCategory.VoiceMemo:
                    node = calriVio.Core.iPhoneData.CommonEnum.Nodes.VoiceMemo;
                    break;
                default:
                    break;
            }

            return node;
        }
        #endregion
        #endregion
    }
}
