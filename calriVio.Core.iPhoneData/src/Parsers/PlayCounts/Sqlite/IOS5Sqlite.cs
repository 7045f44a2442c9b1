/*
 * Copies the device's MediaLibrary.sqlitedb and its -shm and -wal companions into the session temp
 * folder, opens the local copy with SQLite, and reads play counts, last-played dates and ratings
 * from it. The constructor does all the copying and opening. GetPlayCoutsAndRating can be called
 * only after it has run, and it queries the connection stored in the base class field
 * _mediaLibraryConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;

using calriVio.Core.iPhoneData.Exceptions;

namespace calriVio.Core.iPhoneData.Parsers.PlayCounts.Sqlite
{
    public class IOS5Sqlite : SqliteTables
    {
        /// <summary>
        /// All three local paths share the base name MediaLibrary.sqlitedb in one folder. SQLite
        /// finds a database's write-ahead log and shared-memory file by that naming, so changes
        /// still held in the -wal file become visible when the copy is opened.
        /// </summary>
        protected string _localLibraryFile;
        protected string _localLibrarySHMFile;
        protected string _localLibraryWALFile;
        public IOS5Sqlite(IPod pod)
            : base(pod)
        {
            // Free space is measured on the drive that holds the temp folder, because that is
            // where the copies are written.
            DriveInfo drv = new DriveInfo(new DirectoryInfo(_iPod.Session.TempFilesPath).Root.ToString());
            long freeDiskSize = drv.AvailableFreeSpace;
            long sum = 0;
            long DataBaseSize = 0;
            long DataBaseSHMSize = 0;
            long DataBaseWALSize = 0;
            // A device file that does not exist counts as size 0. It adds nothing to the space
            // check, and its copy is accepted when the local file ends up empty.
            if (_iPod.FileSystem.FileExists(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb"))
                DataBaseSize = _iPod.FileSystem.GetFileLength(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb");
            if (_iPod.FileSystem.FileExists(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-shm"))
                DataBaseSHMSize = _iPod.FileSystem.GetFileLength(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-shm");
            if (_iPod.FileSystem.FileExists(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-wal"))
                DataBaseWALSize = _iPod.FileSystem.GetFileLength(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-wal");

            sum = DataBaseSize + DataBaseSHMSize + DataBaseWALSize;
            // The free space must be strictly larger than the three files together. For example,
            // 500 MB free against 300 + 1 + 210 MB = 511 MB throws OutOfDiskSpaceException naming
            // the drive.
            if (freeDiskSize > sum)
            {
                _localLibraryFile = Path.Combine(_iPod.Session.TempFilesPath, "MediaLibrary.sqlitedb");
                _localLibrarySHMFile = Path.Combine(_iPod.Session.TempFilesPath, "MediaLibrary.sqlitedb-shm");
                _localLibraryWALFile = Path.Combine(_iPod.Session.TempFilesPath, "MediaLibrary.sqlitedb-wal");

                // Up to three attempts are made. Each one first deletes any old local copy so that
                // stale data cannot pass the size check. A copy counts as good only when its
                // length equals the device file's length. After three failures the constructor
                // throws rather than open a partial copy.
                for (int i = 3; i > 0; i--)
                {
                    if (File.Exists(_localLibraryFile))
                    {
                        try
                        {
                            File.Delete(_localLibraryFile);
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Trace.TraceError(e.Message);
                        }
                    }
                    _iPod.FileSystem.CopyFileFromDevice(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb", _localLibraryFile);
                    if (File.Exists(_localLibraryFile) && new FileInfo(_localLibraryFile).Length == DataBaseSize)
                    {
                        break;
                    }
                }

                // The -shm file follows the same three-attempt copy and size check as the main
                // database. A failed delete is only logged.
                for (int i = 3; i > 0; i--)
                {
                    if (File.Exists(_localLibrarySHMFile))
                    {
                        try
                        {
                            File.Delete(_localLibrarySHMFile);
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Trace.TraceInformation(e.Message);
                        }
                    }
                    _iPod.FileSystem.CopyFileFromDevice(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-shm", _localLibrarySHMFile);
                    if (File.Exists(_localLibrarySHMFile) && new FileInfo(_localLibrarySHMFile).Length == DataBaseSHMSize)
                    {
                        break;
                    }
                }

                // The -wal file is copied last, under the same name pattern, so SQLite can pair it
                // with the local database when it opens.
                for (int i = 3; i > 0; i--)
                {
                    if (File.Exists(_localLibraryWALFile))
                    {
                        try
                        {
                            File.Delete(_localLibraryWALFile);
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Trace.TraceInformation(e.StackTrace);
                        }
                    }
                    _iPod.FileSystem.CopyFileFromDevice(_iPod.FileSystem.ITunesFolderPath + @"\MediaLibrary.sqlitedb-wal", _localLibraryWALFile);
                    if (File.Exists(_localLibraryWALFile) && new FileInfo(_localLibraryWALFile).Length == DataBaseWALSize)
                    {
                        break;
                    }
                }

                if (File.Exists(_localLibraryFile) && new FileInfo(_localLibraryFile).Length != DataBaseSize)
                    throw new IOException("MediaLibrary.sqlitedb copy is incomplete: " + _localLibraryFile);

                // The connection opens the local copy, never the device file. An open failure
                // propagates out of the constructor.
                _mediaLibraryConnection = new SQLiteConnection("Data Source=" + _localLibraryFile + ";Version=3;");
                _mediaLibraryConnection.Open();
            }
            else
            {
                throw new OutOfDiskSpaceException("MSG_COM_System_Out_Of_Space", new string[] { drv.Name });
            }
            
        }
        public override List<Entry> GetPlayCoutsAndRating()
        {
            // The device's UTC offset shifts last-played times into device-local time. With no
            // device the offset is 0.
            long offset = _iPod != null ? _iPod.DeviceInfo.TimeZoneOffsetFromUTC : 0;
            List<Entry> entries = new List<Entry>();
            // The inner join keeps only stats rows whose item_pid also appears in item. Results
            // are ordered by item_pid, so entries come back in ascending persistent-id order.
            using (SQLiteCommand command = new SQLiteCommand("select a.item_pid, date_played, play_count_user, user_rating from item_stats as a inner join item as b on a.item_pid=b.item_pid order by a.item_pid", _mediaLibraryConnection))
            {
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    Entry entry = null;

                    while (reader.Read())
                    {
                        try
                        {
                            entry = new Entry();
                            entry.PersistentID = reader.GetInt64(0).ToString();
                            // A last-played value that cannot be read, rounded or converted to
                            // uint, such as NULL or a negative number, is skipped. The entry is
                            // still added with its default DateLastPlayed.
                            try
                            {
                                // date_played is read as a decimal and rounded to whole seconds
                                // before being treated as a 2001-based timestamp. For example,
                                // 600000000.6 becomes 600000001.
                                entry.DateLastPlayed = Helpers.GetDateTimeFromTimeStamp2001(Convert.ToUInt32(Math.Round(reader.GetDecimal(1))), offset);
                            }
                            catch
                            {
                            };
                            // A play count or rating that cannot be read as Int32 throws into the
                            // outer catch. That row is then logged and left out of the list.
                            entry.PlayCount = reader.GetInt32(2);
                            entry.Rating = reader.GetInt32(3);
                            entries.Add(entry);
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                        }
                    }
                }
            }
            return entries;
        }
    }
}
