/*
 * Marks data categories as combinable bit flags, so Contacts | Photos is 0x210. The enum is backed
 * by a long because the bits reach 2^52, and from HomeScreenArrangement (2^31) on they pass the
 * range of int.
 */
using System;

namespace PhoneTrans.Enums.DeviceData
{
	[Flags]
	public enum MenuItemCategory : long
	{
		None = 0L,

		Apps = 1L,

		Music = 2L,

		Calendar = 4L,

		CallHistory = 8L,

		Contacts = 0x10L,

		Document = 0x20L,

		Apk = 0x40L,

		Zip = 0x80L,

		iBooks = 0x100L,

		Photos = 0x200L,

		Ringtones = 0x400L,

		Message = 0x800L,

		Videos = 0x1000L,

		Info = 0x2000L,

		Podcasts = 0x4000L,

		Notes = 0x8000L,

		Bookmarks = 0x10000L,

		SafariHistory = 0x20000L,

		AudioBooks = 0x40000L,

		Playlists = 0x80000L,

		VoiceMemos = 0x100000L,

		VoiceMail = 0x200000L,

		PhotoVideo = 0x400000L,

		Reminder = 0x800000L,

		Compress = 0x1000000L,

		WhatsApp = 0x2000000L,

		Viber = 0x4000000L,

		Line = 0x8000000L,

		Wallpaper = 0x10000000L,

		Alarm = 0x20000000L,

		Keychain = 0x40000000L,

		HomeScreenArrangement = 0x80000000L,

		AppData = 0x100000000L,

		SavedPasswords = 0x200000000L,

		HealthData = 0x400000000L,

		WiFiSettings = 0x800000000L,

		WebsiteHistory = 0x1000000000L,

		OtherSetting = 0x2000000000L,

		OtherData = 0x4000000000L,

		ContactsBlackList = 0x8000000000L,

		GroupSMS = 0x10000000000L,

		Systemnotifications = 0x20000000000L,

		// The names the data-selection screens (PhoneTrans.Module.Base MemuItemResourceKeyProvider, DataItemModel)
		// use for the same categories.
		CalendarAndReminders = Calendar,
		Documents = Document,
		ApkFiles = Apk,
		ZipFiles = Zip,
		Books = iBooks,
		Reminders = Reminder,
		KeychainAppData = AppData,
		KeychainSavedPasswords = SavedPasswords,
		WIFISetting = WiFiSettings,
		WebSiteHistory = WebsiteHistory,
		OtherJavaFiles = OtherData,
		ContactsBlacklist = ContactsBlackList,
		SystemNotifications = Systemnotifications,
		Bookmark_iOS = Bookmarks,
		Call_History = CallHistory,
		eBook = PDF,

		/// <summary>
		/// All is one bit of its own (2^42), not the union of the others, so Apps | Music does not
		/// test as All. iTunesU and TVShow come after it.
		/// </summary>
		All = 0x40000000000L,

		iTunesU = 0x80000000000L,

		TVShow = 0x100000000000L,

		/// <summary>
		/// The Android query's PDF and e-book files (PhoneTrans.Query.Android): a bit of its own, since the query tests
		/// Document before it and moves these files out of the documents (calriVio.Core.BackupExecutor's single-category
		/// backup keys it apart from the e-books too).
		/// </summary>
		PDF = 0x200000000000L,

		// The music views of a connected iPhone (PhoneTrans.Query.iOS.Data QueryiOSDevice): each is a case of its own.
		Artist = 0x400000000000L,

		Album = 0x800000000000L,

		Tone = 0x1000000000000L,

		MusicVideo = 0x2000000000000L,

		// The data cache's iOS categories (PhoneTrans.Module.Base DataCacheManager) that no query reads: each has a
		// bit of its own, and the iOS query answers them as unsupported (null).
		Love = 0x4000000000000L,

		Watchface = 0x8000000000000L,

		SafariCookie = 0x10000000000000L,

		// The Android side's names for the same categories: the backup and restore requests
		// (HttpBackup, HttpRestore) and the phone app's data categories (CAT_*, AndroidData).
		Photo = Photos,
		Movie = Videos,
		Applications = Apps,
		CallLog = CallHistory,
		Contact = Contacts,
		Book = iBooks,
		Ringtone = Ringtones,
		DeviceInfo = Info,
		SMS = Message,

		CAT_APPS = Apps,
		CAT_MEDIA_AUDIO = Music,
		CAT_MEDIA_PHOTO = Photos,
		CAT_MEDIA_VIDEO = Videos,
		CAT_CONTACT = Contacts,
		CAT_CONTACT_ACCOUNTS = Calendar,
		CAT_CALL = CallHistory,
		CAT_MESSAGE = Message,
		CAT_RINGTONE = Ringtones,
		CAT_ALL_IN_ONE = Apk,
		CAT_APPS_ZIPPED = Zip,
		CAT_OTHER = Document,
		CAT_APPS_DOCUMENT = iBooks,
		CAT_DOCUMENTS = Info,

		// The Android restore's names (calriVio.AndroidCore.Restore: RestoreBackup's category mask, the importers' uploads).
		DATA_TYPE_APK = Apk,
		DATA_TYPE_APP = Apps,
		DATA_TYPE_VOICE_MEMO = VoiceMemos,
		DATA_TYPE_CALENDAR = Calendar,
		DATA_TYPE_CALL = CallHistory,
		DATA_TYPE_CONTACT = Contacts,
		DATA_TYPE_DOCUMENT = Document,
		DATA_TYPE_EBOOK = iBooks,
		DATA_TYPE_PHOTO_LIBRARY = Photos,
		DATA_TYPE_Ringtone = Ringtones,
		DATA_TYPE_MOVIE = Videos,
		DATA_TYPE_ZIP = Zip,
		DATA_TYPE_SMS = Message,
		CALENDAR = Calendar,
		HISTORY = CallHistory,
		CONTACT = Contacts,

		// The Android backup's names (AndroidBackup, its converters and their .list files).
		App = Apps,
		Audio = Music,
		Video = Videos,
		Sms = Message,
		MMS = Message,
		History = CallHistory,
		Clendar = Calendar,
		device = Info,
		File_Apk = Apk,
		File_Archive = Zip,
		File_Audio = Music,
		File_Book = iBooks,
		File_Document = Document,
		File_Image = Photos,
		File_Video = Videos,
		File_Wallpaper = Ringtones,
		// The iOS single-category backup's names (calriVio.Core.BackupExecutor BackupSignleCategory, SMedia); each stands
		// for one category, so no two of them share a value.
		Note = Notes,
		Bookmark = Bookmarks,
		Safari_History = SafariHistory,
		IPodVideo = Podcasts,
		EBooks = iBooks,
		IBook = iBooks,
		IAudiobook = AudioBooks,
		VoiceMemo = VoiceMemos,
		TonePurchased = Ringtones,
		ItunesU = iTunesU,

		// The Android and iOS data queries' names (PhoneTrans.Query.Android, PhoneTrans.Query.iOS.Data). Categories that a query's switch
		// lists side by side keep their own values; movies and TV shows of a backup's media are
		// one category.
		APK = Apk,
		APP = Apps,
		SMSMessage = Message,
		Audiobooks = AudioBooks,
		CallsHistory = CallHistory,
		MusicCategory = Playlists,
		TV = TVShow,
		Videos_MovieVideo = TVShow,
		NOSelect = None,
		Disabled = None,

		// The transfer's names (PhoneTrans.Transmission): the iOS route's media and file categories, and the category
		// match. Kik and a picked path have no bit of their own elsewhere; media documents are the
		// books, whole file systems the documents.
		ITunesU = iTunesU,
		PodCast = Podcasts,
		AudioBook = AudioBooks,
		IBooks = iBooks,
		Voicememo = VoiceMemos,
		Media = Photos,
		File = Document,
		FileSystem = Document,
		MediaDocuments = iBooks,
		Kik = 0x40000000000000L,
		Path = 0x80000000000000L,

		// The restore to an iPhone (PhoneTrans.RestoreiOS): the categories it sends to the device, inserts into a
		// backup or syncs as media, and the keys of its media transfer. Those that its switches
		// list beside the categories above have bits of their own.
		AllContacts = Contacts,
		NoteBooks = Notes,
		Notification = Systemnotifications,
		Audios = Music,
		TonesRingtone = Ringtones,
		Realtones = Tone,
		Movies = 0x100000000000000L,
		TVShows = TVShow,
		VideoPodcasts = Podcasts,
		PodcastVideos = 0x200000000000000L,
		StickyNotes = 0x400000000000000L,
		Safari = SafariHistory,
		FavoriteSafari = Bookmarks,
		CAMERAROLLPHOTO = Photos,
		CAMERAROLLVIDEO = PhotoVideo,
		PLAYLIST = Playlists,
		VIDEO = Videos,
		TVSHOW = TVShow,
		CINEMA = Movies,
		VOICEMEMO = VoiceMemos,
		EBOOK = iBooks,
		EBOOK_PDF = PDF
	}
}
