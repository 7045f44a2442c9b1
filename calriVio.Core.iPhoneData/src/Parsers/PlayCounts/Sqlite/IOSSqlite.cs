/*
 * Copies the device's Dynamic.itdb from the iTunes Library.itlp folder into the session temp
 * folder as dynamic.itdb, opens it with SQLite, and reads play counts, last-played dates and
 * ratings from its item_stats table. The constructor does the copy and stores the open connection
 * in the base class field _dynamicConnection. GetPlayCoutsAndRating queries that connection
 * afterwards.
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
    public class IOSSqlite : SqliteTables
    {
        protected string _localDynamicFile;
        public IOSSqlite(IPod pod)
            : base(pod)
        {
            DriveInfo drv = new DriveInfo(new DirectoryInfo(_iPod.Session.TempFilesPath).Root.ToString());
            long freeDiskSize = drv.AvailableFreeSpace;
            long sum = 0;
            long dynamicFileSize = 0;
            // When the device file is missing, its size stays 0. The space check then passes on
            // any drive with free space, and the copy attempts still run.
            if (_iPod.FileSystem.FileExists(_iPod.FileSystem.ITunesFolderPath + @"\iTunes Library.itlp\Dynamic.itdb"))
                dynamicFileSize = _iPod.FileSystem.GetFileLength(_iPod.FileSystem.ITunesFolderPath + @"\iTunes Library.itlp\Dynamic.itdb");
            sum = dynamicFileSize;
            // Free space on the temp folder's drive must be strictly larger than the database
            // size. Otherwise OutOfDiskSpaceException is thrown with the drive name.
            if (freeDiskSize > sum)
            {
                _localDynamicFile = Path.Combine(_iPod.Session.TempFilesPath, "dynamic.itdb");
                // Unlike the MediaLibrary copy, the whole retry loop is wrapped in a try. A
                // throwing device copy is logged, and the code still goes on to the length check
                // below, which refuses a partial copy.
                try
                {
                    // Up to three attempts are made. Each deletes the previous local file and
                    // copies again, stopping as soon as the local length matches the device
                    // length.
                    for (int i = 3; i > 0; i--)
                    {
                        if (File.Exists(_localDynamicFile))
                        {
                            try
                            {
                                File.Delete(_localDynamicFile);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Trace.TraceError(e.Message);
                            }
                        }
                        _iPod.FileSystem.CopyFileFromDevice(_iPod.FileSystem.ITunesFolderPath + @"\iTunes Library.itlp\Dynamic.itdb", _localDynamicFile);
                        if (File.Exists(_localDynamicFile) && new FileInfo(_localDynamicFile).Length == dynamicFileSize)
                        {
                            break;
                        }
                    }

                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.TraceError(e.Message);
                }

                if (File.Exists(_localDynamicFile) && new FileInfo(_localDynamicFile).Length != dynamicFileSize)
                    throw new IOException("Dynamic.itdb copy is incomplete: " + _localDynamicFile);

                // Opens the local copy. If no file was copied, the open happens against a path
                // with no file behind it.
                _dynamicConnection = new SQLiteConnection("Data Source=" + _localDynamicFile + ";Version=3;");
                _dynamicConnection.Open();
            }
            else
            {
                throw new OutOfDiskSpaceException("MSG_COM_System_Out_Of_Space", new string[] { drv.Name });
            }
            
        }

        public override List<Entry> GetPlayCoutsAndRating()
        {
            long offset = _iPod != null ? _iPod.DeviceInfo.TimeZoneOffsetFromUTC : 0;
            List<Entry> entries = new List<Entry>();
            // There is no join, so every item_stats row is returned, ordered by item_pid.
            using (SQLiteCommand command = new SQLiteCommand("select item_pid, date_played, play_count_user, user_rating from item_stats order by item_pid", _dynamicConnection))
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
                            // An unreadable or out-of-range date_played is skipped, and the entry
                            // keeps its default DateLastPlayed. The value is rounded to whole
                            // seconds and read as a 2001-based time in device-local offset.
                            try
                            {
                                entry.DateLastPlayed = Helpers.GetDateTimeFromTimeStamp2001(Convert.ToUInt32(Math.Round(reader.GetDecimal(1))), offset);
                            }
                            catch
                            {
                            };
                            // A play count or rating that fails to read as Int32 drops that row
                            // through the outer catch.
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
