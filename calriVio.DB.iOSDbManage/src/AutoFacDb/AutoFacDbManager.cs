/*
 * Builds one Autofac container that maps each pair of reader interface and OS version key to a
 * concrete database reader class from that version's namespace. DbServiceRegister creates a
 * ContainerBuilder, registers every reader type keyed by its Enums.iOSVersionEnum value, then
 * builds the container and publishes it through the static Container property. Callers pick a
 * reader by passing the backup's version as the key. For example,
 * Container.ResolveKeyed<INote>(Enums.iOSVersionEnum.v14) yields a fresh V14.Note.NoteDb. The
 * registration method has to run once before any such lookup, since Container stays null until
 * then.
 */
using Autofac;
using calriVio.Db.iOSDeviceDbService;
using V15 = calriVio.DBv15.iOSDeviceDb;
// MISSING_READERS is never defined: its blocks register reader classes that no part declares
// (the v8, v9, v11 and v14 readers, and most of v7, v10 and v13).
#if MISSING_READERS
using V14 = calriVio.DBv14.iOSDeviceDb;
#endif
using V13 = calriVio.DBv13.iOSDeviceDb;
using V12 = calriVio.DBv12.iOSDeviceDb;
#if MISSING_READERS
using V11 = calriVio.DBv11.iOSDeviceDb;
#endif
using V10 = calriVio.DBv10.iOSDeviceDb;
#if MISSING_READERS
using V9 = calriVio.DBv9.iOSDeviceDb;
using V8 = calriVio.DBv8.iOSDeviceDb;
#endif
using V7 = calriVio.DBv7.iOSDeviceDb;

namespace calriVio.DB.iOSDbManage.AutoFacDb
{
    /// <summary>
    /// Holds only static state, so the single container it publishes is shared by every caller in
    /// the process, and there is no instance to construct or pass around.
    /// </summary>
    public static class AutoFacDbManager
    {
        /// <summary>
        /// Null until DbServiceRegister has run, so a lookup through it before then throws a
        /// NullReferenceException. The setter is public, so any code can replace the container, and
        /// every later lookup then goes to the replacement. Each call to DbServiceRegister also
        /// assigns a newly built container here, while readers already taken from the old one keep
        /// working on their own.
        /// </summary>
        public static Autofac.IContainer Container { get; set; }

        /// <summary>
        /// Registers the readers in blocks from the newest version key to the oldest, then builds.
        /// The order between blocks has no effect on lookup, because each registration is found by
        /// its interface and key together, so a v15 INote never answers a v14 request. The set of
        /// interfaces differs per version. A key with no entry for an interface, such as IAlarm
        /// under v9, makes ResolveKeyed throw Autofac's ComponentNotRegisteredException, so callers
        /// that may meet such a pair can check IsRegisteredWithKey or use TryResolveKeyed first.
        /// </summary>
        public static void DbServiceRegister()
        {
            // The builder is local and is consumed by Build at the end, so registrations only take
            // effect in the container produced from it and nothing is resolvable until the whole
            // method finishes.
            var builder = new ContainerBuilder();
            //v15
            builder.RegisterType<V15.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            // InstancePerDependency means every ResolveKeyed call constructs a new reader, so two
            // callers reading the same backup never share reader state. If a reader type
            // implements IDisposable, Autofac keeps it until the lifetime scope it came from ends,
            // which for the root container is the container's own disposal.
            builder.RegisterType<V15.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Reminder.ReminderDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            builder.RegisterType<V15.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v15).InstancePerDependency();
             
            // The v15 and v14 blocks are the only ones with an IVoiceMemos reader, so a voice-memo
            // lookup keyed v13 or below has nothing to return.
            builder.RegisterType<V15.VoiceMemo.VoiceMemoDb>().Keyed<IVoiceMemos>(Enums.iOSVersionEnum.v15).InstancePerDependency();
            //end
            //v14
#if MISSING_READERS
            builder.RegisterType<V14.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            // The v14 block mirrors v15 interface for interface, each bound to the class of the
            // same name in the V14 namespace, so a change to one version's reader leaves the other
            // version untouched.
            builder.RegisterType<V14.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Reminder.ReminderDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v14).InstancePerDependency();
            builder.RegisterType<V14.VoiceMemo.VoiceMemoDb>().Keyed<IVoiceMemos>(Enums.iOSVersionEnum.v14).InstancePerDependency();
#endif
            //end
            //v13
#if MISSING_READERS
            builder.RegisterType<V13.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            // Like v14 and v15, v13 still gives IReminder its own ReminderDb class, but it
            // registers no IVoiceMemos reader.
            builder.RegisterType<V13.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.Reminder.ReminderDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v13).InstancePerDependency();
#endif
            builder.RegisterType<V13.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v13).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V13.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v13).InstancePerDependency();
            builder.RegisterType<V13.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v13).InstancePerDependency();
#endif
            //end
            //v12
            builder.RegisterType<V12.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v12).InstancePerDependency();
			builder.RegisterType<V12.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V12.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            builder.RegisterType<V12.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#endif
            builder.RegisterType<V12.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V12.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#endif
            builder.RegisterType<V12.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            builder.RegisterType<V12.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V12.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v12).InstancePerDependency();
#endif
            builder.RegisterType<V12.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            // For v12, v11, v10, v9, v8 and v7, the CalendarDb class is registered under both
            // ICalendar and IReminder, so reminder lookups for these keys are answered by the
            // calendar reader, while v13 and newer use a separate ReminderDb. Under
            // InstancePerDependency each registration builds its own object, so an ICalendar and
            // an IReminder resolved for the same key are distinct instances of the same class.
            builder.RegisterType<V12.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            builder.RegisterType<V12.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            builder.RegisterType<V12.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v12).InstancePerDependency();
            //end
            //v11
#if MISSING_READERS
            builder.RegisterType<V11.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            // The v11 block carries the same interface set as v12, each bound to the V11
            // namespace's class.
            builder.RegisterType<V11.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v11).InstancePerDependency();
            builder.RegisterType<V11.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v11).InstancePerDependency();
#endif
            //end
            //v10
            builder.RegisterType<V10.Alarms.AlarmDb>().Keyed<IAlarm>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            // The v10 block is the oldest key that still registers an IAlarm reader.
#if MISSING_READERS
            builder.RegisterType<V10.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v10).InstancePerDependency();
#endif
            builder.RegisterType<V10.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v10).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V10.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v10).InstancePerDependency();
            builder.RegisterType<V10.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v10).InstancePerDependency();
#endif
            //end
            //v9
#if MISSING_READERS
            builder.RegisterType<V9.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            // From v9 down, no IAlarm reader is registered, so IAlarm lookups with these keys find
            // no match, while messages, notes, books, photos and the rest still resolve.
            builder.RegisterType<V9.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.SafariHistory.SafariHistoryDb>().Keyed<ISafariHistory>(Enums.iOSVersionEnum.v9).InstancePerDependency();
            builder.RegisterType<V9.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v9).InstancePerDependency();
#endif
            //end
            //v8
#if MISSING_READERS
            builder.RegisterType<V8.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            // The v8 block registers neither IBooks nor ISafariHistory, so both lookups fail under
            // v8, even though v9 and v7 both carry IBooks.
            builder.RegisterType<V8.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v8).InstancePerDependency();
            builder.RegisterType<V8.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v8).InstancePerDependency();
#endif

            //v7
#if MISSING_READERS
            builder.RegisterType<V7.Message.SMSMessageDb>().Keyed<IMessage>(Enums.iOSVersionEnum.v7).InstancePerDependency();
#endif
            // The v7 block registers IBooks again, but like v8 it has no ISafariHistory reader.
            builder.RegisterType<V7.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            builder.RegisterType<V7.Note.NoteDb>().Keyed<INote>(Enums.iOSVersionEnum.v7).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V7.Books.BooksDb>().Keyed<IBooks>(Enums.iOSVersionEnum.v7).InstancePerDependency();
#endif
            builder.RegisterType<V7.Photo.PhotoDb>().Keyed<IPhoto>(Enums.iOSVersionEnum.v7).InstancePerDependency();
#if MISSING_READERS
            builder.RegisterType<V7.BookMark.BookmarkDb>().Keyed<IBookMark>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            builder.RegisterType<V7.Calendar.CalendarDb>().Keyed<ICalendar>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            builder.RegisterType<V7.Calendar.CalendarDb>().Keyed<IReminder>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            builder.RegisterType<V7.CallHistory.CallHistoryDb>().Keyed<ICallHistory>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            builder.RegisterType<V7.Contact.ContactDb>().Keyed<IContact>(Enums.iOSVersionEnum.v7).InstancePerDependency();
#endif
            // This is the last registration before the builder is turned into Container. A new
            // version block has to be added above this point, with its own iOSVersionEnum key, to
            // be resolvable from the published container.
            builder.RegisterType<V7.VoiceMail.VoiceMailDb>().Keyed<IVoiceMail>(Enums.iOSVersionEnum.v7).InstancePerDependency();
            //end
         
            Container = builder.Build();
        }
    }
}
