/*
 * Wraps one backup folder in an object that hands out a reader for each data category. Each
 * constructor builds a database factory for the backup path. Each property builds its reader from
 * one of that factory's databases on first read, keeps it in a field and returns the same instance
 * afterwards. Readers that reach files beyond their database also get GetManifest, which queries
 * the backup's manifest with a record predicate, along with the per-record decryption callback.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading;
using calriVio.Core.Backup.DataExtract.DataExtractService;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.DB.iOSDbManage;
using calriVio.DB.Manifest;

namespace calriVio.Core.Backup.DataExtract
{
    public class iOSBackupDataExtractor
    {
        private readonly iOSDbFactory _iOSDbClient;
        private readonly string _backupPath;

        /// <summary>
        /// These cache fields stay null until the matching property is first read, and nothing
        /// clears them, so an extractor keeps one reader per category for its whole lifetime.
        /// </summary>
        private BookMarkService _bookMark;
        private BookService _book;
        private CalendarService _calendar;
        private ReminderService _reminder;
        private CallHistoryService _callHistory;
        private ContactService _contact;
        private MessageService _message;
        private NoteService _note;
        private PhotoDbService _photo;
        private SafariHistoryService _safariHistory;
        private VoiceMailService _voiceMail;
        private VoiceMemosService _voiceMemos;
        private WhatsAppService _whatsapp;
        private AndroidWhatsAppService _androidWhatsApp;
        private AlarmService _alarm;

        /// <summary>
        /// Only the second constructor sets this field. With the single-argument constructor it
        /// stays null, and that null is what the Message, Note, Photo, VoiceMail and VoiceMemos
        /// readers receive.
        /// </summary>
        private readonly Func<MBFileRecord, string> _decryptFileByMBCallBack;

        /// <summary>
        /// Builds the factory with false as its second argument and no callbacks, so no decryption
        /// delegate reaches any reader.
        /// </summary>
        public iOSBackupDataExtractor(string backupPath)
        {
            _backupPath = backupPath;
            _iOSDbClient = new iOSDbFactory(backupPath, false);
        }

        /// <summary>
        /// backupPath is the path used for manifest lookups, while backupRealPath and the
        /// path-level decryption callback go only to the factory.
        /// </summary>
        public iOSBackupDataExtractor(string backupPath,
            string backupRealPath,
            Func<string, string> decryptFileCallBack,
            Func<MBFileRecord, string> decryptFileByMBCallBack, CancellationTokenSource cancellationToken)
        {
            _backupPath = backupPath;
            _decryptFileByMBCallBack = decryptFileByMBCallBack;
            _iOSDbClient = new iOSDbFactory(backupPath, decryptFileCallBack, backupRealPath);
        }

        public BookMarkService BookMark => _bookMark ?? (_bookMark = new BookMarkService(_iOSDbClient.BookMark));

        public BookService Book => _book ?? (_book = new BookService(_iOSDbClient.Books));

        public CalendarService Calendar => _calendar ?? (_calendar = new CalendarService(_iOSDbClient.Calendar));

        public ReminderService Reminder => _reminder ?? (_reminder = new ReminderService(_iOSDbClient.Reminder));

        public CallHistoryService CallHistory => _callHistory ?? (_callHistory = new CallHistoryService(_iOSDbClient.CallHistory));
        
        /// <summary>
        /// Besides the contact database, this reader also gets the factory's contact image database
        /// path.
        /// </summary>
        public ContactService Contact => _contact ?? (_contact = new ContactService(_iOSDbClient.Contact, _iOSDbClient.ContactImageDbPath));

        /// <summary>
        /// The message reader also gets the contact database.
        /// </summary>
        public MessageService Message => _message ?? (_message = new MessageService(_iOSDbClient.Message, _iOSDbClient.Contact, this.GetManifest, _decryptFileByMBCallBack));

        public NoteService Note => _note ?? (_note = new NoteService(_iOSDbClient.Note, this.GetManifest, _decryptFileByMBCallBack));

        public PhotoDbService Photo => _photo ?? (_photo = new PhotoDbService(_iOSDbClient.Photo, this.GetManifest, _decryptFileByMBCallBack));

        public SafariHistoryService SafariHistory => _safariHistory ?? (_safariHistory = new SafariHistoryService(_iOSDbClient.SafariHistory));

        public VoiceMailService VoiceMail => _voiceMail ?? (_voiceMail = new VoiceMailService(_iOSDbClient.VoiceMail, this.GetManifest, _decryptFileByMBCallBack));
        
        public AlarmService Alarm => _alarm ?? (_alarm = new AlarmService(_iOSDbClient.Alarm));

        public VoiceMemosService VoiceMemos => _voiceMemos ?? (_voiceMemos = new VoiceMemosService(_iOSDbClient.VoiceMemos,this.GetManifest, _decryptFileByMBCallBack));
        
        public WhatsAppService WhatsAppService => _whatsapp ?? (_whatsapp = new WhatsAppService(_iOSDbClient.WhatsApp, this.GetManifest));

        public AndroidWhatsAppService AndroidWhatsAppService => _androidWhatsApp ?? (_androidWhatsApp = new AndroidWhatsAppService(_iOSDbClient.AndroidWhatsApp, this.GetManifest));
        
        /// <summary>
        /// Passed to readers as a delegate. Each call queries the manifest under _backupPath
        /// through the shared ManifestManage instance, using the caller's predicate over
        /// MBFileRecord.
        /// </summary>
        private List<ManifestDataModel> GetManifest(Expression<Func<MBFileRecord, bool>> expression)
        {
            return ManifestManage.Instence.ReadManifestDataList(this._backupPath, expression);
        }
    }
}
