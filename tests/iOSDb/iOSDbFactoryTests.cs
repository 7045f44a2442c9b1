using System.Linq;
using Autofac.Core.Registration;
using calriVio.DB.iOSDbManage;
using calriVio.DB.iOSDbManage.AutoFacDb;
using calriVio.DB.iOSModel.NoteModel;
using V10Notes = calriVio.DBv10.Entity.NoteEntity.New;
using Tests.Database;
using Xunit;

namespace Tests.iOSDb
{
    /// <summary>
    /// As at the program's start: the mapper is configured and the readers are registered, then a
    /// factory opens the stores of one backup folder.
    /// </summary>
    public class ReadersRegistered : MapperStart
    {
        public ReadersRegistered()
        {
            AutoFacDbManager.DbServiceRegister();
        }
    }

    public class iOSDbFactoryTests : IClassFixture<ReadersRegistered>
    {
        [Fact]
        public void ReadsMessagesAndContactsOfAnIOS15Backup()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddDatabase("HomeDomain", "Library/SMS/sms.db",
                    "CREATE TABLE message (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, guid TEXT, text TEXT, handle_id INTEGER, date INTEGER, is_from_me INTEGER)",
                    "INSERT INTO message (guid, text, handle_id, date, is_from_me) VALUES ('G-1', 'See you at eight', 1, 100, 0)",
                    "INSERT INTO message (guid, text, handle_id, date, is_from_me) VALUES ('G-2', 'On my way', 1, 200, 1)");
                backup.AddDatabase("HomeDomain", "Library/AddressBook/AddressBook.sqlitedb",
                    "CREATE TABLE ABPerson (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, First TEXT, Last TEXT, Organization TEXT)",
                    "INSERT INTO ABPerson (First, Last) VALUES ('Anna', 'Berg')",
                    "INSERT INTO ABPerson (First, Last, Organization) VALUES ('Carl', 'Dahl', 'Acme')");

                var factory = new iOSDbFactory(backup.Path);
                try
                {
                    Assert.Equal(15, factory.Version.Major);
                    var messages = factory.Message.GetMessage().OrderBy(m => m.ROWID).ToList();
                    Assert.Equal(new[] { "See you at eight", "On my way" }, messages.Select(m => m.text));
                    Assert.Equal(new long?[] { 1, 1 }, messages.Select(m => m.handle_id));
                    Assert.Same(factory.Message, factory.Message);

                    var people = factory.Contact.GetPersons().OrderBy(p => p.ROWID).ToList();
                    Assert.Equal(new[] { "Anna Berg", "Carl Dahl" }, people.Select(p => p.First + " " + p.Last));
                    Assert.Equal("Acme", people[1].Organization);
                }
                finally
                {
                    factory.CloseDb();
                }
            }
        }

        [Fact]
        public void ReadsTheCalendarOfAnIOS12BackupAlsoForReminders()
        {
            using (var backup = new BackupFolder("12.4.1"))
            {
                backup.AddDatabase("HomeDomain", "Library/Calendar/Calendar.sqlitedb",
                    "CREATE TABLE CalendarItem (ROWID INTEGER PRIMARY KEY AUTOINCREMENT, summary TEXT, start_date REAL, calendar_id INTEGER)",
                    "INSERT INTO CalendarItem (summary, start_date, calendar_id) VALUES ('Dentist', 600000000.5, 2)",
                    "INSERT INTO CalendarItem (summary, start_date, calendar_id) VALUES ('Team lunch', 600086400, 2)");

                var factory = new iOSDbFactory(backup.Path);
                try
                {
                    var items = factory.Calendar.GetCalendarItems().OrderBy(i => i.ROWID).ToList();
                    Assert.Equal(new[] { "Dentist", "Team lunch" }, items.Select(i => i.summary));
                    Assert.Equal(600000000.5, items[0].start_date);

                    // Below iOS 13 the reminders are read from the calendar store.
                    Assert.True(factory.Reminder.CheckIsReal());
                    Assert.Equal(2, factory.Reminder.GetCalendarItems().Count);
                }
                finally
                {
                    factory.CloseDb();
                }
            }
        }

        [Fact]
        public void AClearedIOS10NoteStoreIsReadBackWithTheFoldersPutInAfterwards()
        {
            using (var backup = new BackupFolder("10.3.3"))
            {
                backup.AddDatabase("AppDomainGroup-group.com.apple.notes", "NoteStore.sqlite",
                    "CREATE TABLE ZICCLOUDSYNCINGOBJECT (" + string.Join(", ", typeof(V10Notes.ZICCLOUDSYNCINGOBJECT).GetProperties().Select(p => p.Name == "Z_PK" ? "Z_PK INTEGER PRIMARY KEY" : p.Name)) + ")",
                    "CREATE TABLE Z_11NOTES (Z_8NOTES INTEGER, Z_11FOLDERS INTEGER, PRIMARY KEY (Z_8NOTES, Z_11FOLDERS))",
                    "CREATE TABLE ZICCLOUDSTATE (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER)",
                    "CREATE TABLE ZICNOTEDATA (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, ZNOTE INTEGER, ZDATA BLOB)",
                    "CREATE TABLE Z_PRIMARYKEY (Z_ENT INTEGER PRIMARY KEY, Z_NAME VARCHAR, Z_SUPER INTEGER, Z_MAX INTEGER)",
                    "INSERT INTO Z_PRIMARYKEY VALUES (1, 'ICCloudSyncingObject', 0, 2), (8, 'ICNote', 1, 0), (11, 'ICFolder', 1, 0)",
                    "INSERT INTO ZICCLOUDSYNCINGOBJECT (Z_PK, Z_ENT, ZTITLE2) VALUES (1, 11, 'Trips')",
                    "INSERT INTO ZICCLOUDSYNCINGOBJECT (Z_PK, Z_ENT, ZTITLE1) VALUES (2, 8, 'Tickets')",
                    "INSERT INTO Z_11NOTES VALUES (2, 1)");

                var factory = new iOSDbFactory(backup.Path);
                try
                {
                    // As a clone does: the target's notes go, then the source's folder comes in.
                    factory.Note.ClearTable();
                    factory.Note.InsertZICCLOUDSYNCINGOBJECT(new ZICCLOUDSYNCINGOBJECTModel() { Z_ENT = 11, ZTITLE2 = "Work" });
                    Assert.Equal(new[] { "Work" }, factory.Note.GetNoteObject().Select(o => o.ZTITLE2));
                }
                finally
                {
                    factory.CloseDb();
                }
            }
        }

        [Fact]
        public void AClearedIOS15BookmarkStoreKeepsOnlyTheBookmarksThatMayNotBeDeleted()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddDatabase("HomeDomain", "Library/Safari/Bookmarks.db",
                    "CREATE TABLE bookmarks (id INTEGER PRIMARY KEY AUTOINCREMENT, special_id INTEGER, parent INTEGER, type INTEGER, title TEXT, url TEXT, deletable INTEGER)",
                    "CREATE TABLE bookmark_title_words (id INTEGER PRIMARY KEY, bookmark_id INTEGER, word TEXT, word_index INTEGER)",
                    "CREATE TABLE folder_ancestors (id INTEGER PRIMARY KEY, folder_id INTEGER, ancestor_id INTEGER)",
                    "INSERT INTO bookmarks (id, special_id, type, title, deletable) VALUES (1, 0, 1, 'Root', 0), (2, 0, 1, 'Trips', 1)",
                    "INSERT INTO bookmarks (id, parent, type, title, url, deletable) VALUES (3, 2, 0, 'Maps', 'https://localhost/', 1)",
                    "INSERT INTO bookmark_title_words (bookmark_id, word, word_index) VALUES (3, 'maps', 0)",
                    "INSERT INTO folder_ancestors (folder_id, ancestor_id) VALUES (2, 1)");

                var factory = new iOSDbFactory(backup.Path);
                try
                {
                    // As a clone does before the source's bookmarks come in.
                    factory.BookMark.ClearTable();
                    Assert.Equal(new[] { "Root" }, factory.BookMark.GetBookMarks().Select(b => b.title));
                    Assert.Empty(factory.BookMark.GetBookMarkTitleWords());
                    Assert.Empty(factory.BookMark.GetFolderAncestors());
                }
                finally
                {
                    factory.CloseDb();
                }
            }
        }

        [Fact]
        public void ReadsTheAlbumOfEachPhotoLinkOfAnIOS15Backup()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddDatabase("CameraRollDomain", "Media/PhotoData/Photos.sqlite",
                    "CREATE TABLE Z_27ASSETS (Z_27ALBUMS INTEGER, Z_3ASSETS INTEGER, Z_FOK_3ASSETS INTEGER)",
                    "INSERT INTO Z_27ASSETS VALUES (7, 40, 1)");

                var factory = new iOSDbFactory(backup.Path);
                try
                {
                    var link = factory.Photo.GetZ_Assets().Single();
                    Assert.Equal(7, link.Z_26ALBUMS);
                    Assert.Equal(40, link.Z_3ASSETS);
                }
                finally
                {
                    factory.CloseDb();
                }
            }
        }

        [Fact]
        public void AMissingStoreGivesNoReaderAndAVersionWithoutReadersIsRefused()
        {
            using (var backup = new BackupFolder("15.0"))
            {
                var factory = new iOSDbFactory(backup.Path);
                Assert.Null(factory.Message);
                Assert.Null(factory.Contact);
                Assert.Null(factory.CallHistory);
                factory.CloseDb();
            }

            // No part holds the iOS 14 readers, so the factory has none to give for that version.
            using (var backup = new BackupFolder("14.8.1"))
            {
                backup.AddDatabase("HomeDomain", "Library/SMS/sms.db", "CREATE TABLE message (ROWID INTEGER PRIMARY KEY, text TEXT)");
                Assert.Throws<ComponentNotRegisteredException>(() => new iOSDbFactory(backup.Path).Message);
            }
        }
    }
}
