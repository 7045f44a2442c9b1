/*
 * Provides protected helpers for parsers of the photo metadata SQLite database: finding a local
 * copy of it, sharing one connection across threads, probing its schema and turning device
 * timestamps into dates. CopyPhotoDbFromDevice must run first, because it builds the connection
 * string that OpenConnection needs. OpenConnection records the calling thread and opens the shared
 * connection. Each CloseConnection removes one record and closes the connection only when none
 * remain. The schema checks use the shared connection, so they assume it has been opened, and they
 * have no exception handler of their own.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace calriVio.Core.iPhoneDataParsers.Photo
{
    /// <summary>
    /// This class used to parser the iOS:8.0 Photo Library PhotoData.sqlite file save the photo metadata
    /// Supported iOS Versions: iOS8.0 or later
    /// </summary>
    public class PhotoDataBase
    {
        /// <summary>
        /// One connection shared by every thread; OpenConnection creates it lazily and resets it to
        /// null when opening fails.
        /// </summary>
        protected SQLiteConnection _photoConnection;

        /// <summary>
        /// Default name of the asset table, which derived queries can read or replace.
        /// </summary>
        protected string AssetTable = "ZGENERICASSET";

        protected System.Version currentVersion;

        protected calriVio.Core.iPhoneData.IPod _ipod;

        /// <summary>
        /// When set before CopyPhotoDbFromDevice runs, the device lookup is skipped and this path
        /// is used as is.
        /// </summary>
        public string PhotoNativeDbPath = "";

        private string _connStr = "";

        // save the thread id list
        private List<int> ConnectionChildren = new List<int>();

        public delegate void PhotoDBErrorMsgHandler(string message);
        public event PhotoDBErrorMsgHandler PhotoDBErrorMsgEvent;

        public delegate void PhotoStatsCompleteHandler(bool isComplete);
        public event PhotoStatsCompleteHandler PhotoStatsCompleteEvent;

        public delegate void PhotoFromAlbumNumberHandler(NewPhotoAlbum photoAlbum);
        public event PhotoFromAlbumNumberHandler PhotoFromAlbumNumberEvent;

        public delegate void PhotoItemChangedHandler(PhotoChangedEventArgs e);
        public event PhotoItemChangedHandler PhotoItemChangedEvent;

        /// <summary>
        /// Check if the DataBase Exist the Table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        protected bool CheckTableNameisExist(string tableName)
        {
            bool returnFlag = false;

            // LIKE with wildcards on both sides accepts partial names, so "ASSET" finds
            // "ZGENERICASSET".
            StringBuilder sb = new StringBuilder("SELECT tbl_name FROM sqlite_master WHERE type='table' and tbl_name like @tableName");

            if (_photoConnection == null)
                return false;

            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), _photoConnection))
            {
                cmd.Parameters.AddWithValue("@tableName", "%" + tableName + "%");
                Object obj = cmd.ExecuteScalar();

                if (obj != null)
                {
                    // ZSIDECARFILE counts as present only if it holds at least one row; an empty
                    // table gives false.
                    if (tableName == "ZSIDECARFILE")
                    {
                        using (SQLiteCommand subCmd = new SQLiteCommand(string.Format("SELECT COUNT(*) as num FROM {0}", tableName), _photoConnection))
                        {
                            obj = subCmd.ExecuteScalar();
                            if (obj != null)
                            {
                                if (Convert.ToInt32(obj) > 0)
                                {
                                    returnFlag = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        returnFlag = true;
                    }
                }
            }
            return returnFlag;
        }

        /// <summary>
        /// Check if the table has some field is exist
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        protected bool CheckTableFieldIsExist(string tableName, string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName) || string.IsNullOrEmpty(tableName))
                return false;

            // The table's CREATE statement is read so the field can be searched in its text.
            StringBuilder sb = new StringBuilder("SELECT sql FROM sqlite_master WHERE type='table' and tbl_name like @tableName");

            string tableStruct = "";

            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), _photoConnection))
            {
                // The pattern has a leading wildcard only, so it matches names that end with
                // tableName, and only the first row read is used.
                cmd.Parameters.AddWithValue("@tableName", "%" + tableName);
                using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                {
                    while (dataReader.Read())
                    {
                        tableStruct = dataReader["sql"] != DBNull.Value ? dataReader["sql"].ToString() : "";
                        break;
                    }
                }
            }

            // Get the Table Struct and check if exist the field name
            if (!string.IsNullOrEmpty(tableStruct))
            {
                tableStruct = tableStruct.ToLower();
                // This is a case-insensitive substring test over the whole statement, so a name
                // found anywhere in the text, including inside a longer column name, counts as
                // present.
                if (tableStruct.Contains(fieldName.ToLower()))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Convert the time to Date
        /// </summary>
        /// <param name="dateStemp"></param>
        /// <param name="isKeepUTCTime"></param>
        /// <returns></returns>
        protected DateTime GetDate(decimal dateStemp, bool isKeepUTCTime = false)
        {
            // Timestamps are seconds since 2001-01-01. For example, 3600 with an offset of 7200
            // gives 2001-01-01 03:00. If the conversion throws, the error is traced and
            // DateTime.Now is returned instead.
            decimal date = dateStemp;
            DateTime value = DateTime.Now;
            try
            {
                // When isKeepUTCTime is true the offset is zero and the device info is not read.
                long offset = isKeepUTCTime ? 0 : _ipod.DeviceInfo.TimeZoneOffsetFromUTC;
                value = new DateTime(2001, 1, 1, 0, 0, 0).AddSeconds((double)date + offset);
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Get Photo Date Exception:\r\n StackTrace:{0}\r\nMessage:{1}\r\n DateStemp:{2}", ex.StackTrace, ex.Message, dateStemp));
            }
            return value;
        }

        /// <summary>
        /// Copy the photo.sqlite database file from device to local temp
        /// </summary>
        protected void CopyPhotoDbFromDevice()
        {
            Trace.TraceInformation("-----------------Start Copy Photo DataBase-------------------");

            if (string.IsNullOrEmpty(PhotoNativeDbPath))
            {
                // Without a preset path, the local copy is looked up for this device. A missing
                // copy or low free space is reported through the error event as a message key
                // string, without stopping the method.
                var uuidTool = calriVio.Core.iPhoneData.Photo.PhotoUUIDTools.getInstance();
                var model = uuidTool.GetDataBaseObject(_ipod, "PhotoStats");
                if (model != null)
                {

                    PhotoNativeDbPath = model.LocalDBPath;

                    if (!uuidTool.IsFreeSpace)
                    {
                        if (PhotoDBErrorMsgEvent != null)
                        {
                            PhotoDBErrorMsgEvent("Export_NoEnough_Space_Txt");
                        }
                    }
                }
                else
                {
                    if (PhotoDBErrorMsgEvent != null)
                    {
                        PhotoDBErrorMsgEvent("Load_PhotoDataBase");
                    }
                }
            }

            // The connection string is built even when no path was found.
            _connStr = "Data Source=" + PhotoNativeDbPath + ";Version=3;";

            Trace.TraceInformation("PhotoStatsData PhotoDataBase Path:" + PhotoNativeDbPath);
        }

        protected bool OpenConnection()
        {
            bool returnFalg = false;
            try
            {
                lock (this)
                {
                    // The thread id is added only after the connection string check, so a call
                    // that returns false leaves no entry for a CloseConnection to remove.
                    if (string.IsNullOrEmpty(_connStr))
                        return false;
                    ConnectionChildren.Add(Thread.CurrentThread.ManagedThreadId);

                    if (_photoConnection == null)
                        _photoConnection = new SQLiteConnection(_connStr);

                    // The inner lock on the connection object matches the lock CloseConnection
                    // takes, so opening and closing never overlap.
                    lock (_photoConnection)
                    {
                        if (_photoConnection.State != System.Data.ConnectionState.Open)
                        {
                            _photoConnection.Open();
                        }
                        returnFalg = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Dropping the failed connection makes the next call build a fresh one.
                ConnectionChildren.Remove(Thread.CurrentThread.ManagedThreadId);
                _photoConnection = null;
                returnFalg = false;
                Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            return returnFalg;
        }

        protected void CloseConnection()
        {
            lock (this)
            {
                // List.Remove drops only one occurrence, so a thread that opened twice must close
                // twice before it stops counting as a user.
                this.ConnectionChildren.Remove(Thread.CurrentThread.ManagedThreadId);
                if (ConnectionChildren.Count <= 0 && _photoConnection != null)
                {
                    lock (_photoConnection)
                    {
                        try
                        {
                            _photoConnection.Close();
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Close Photo DataBase Exception:" + ex.Message);
                        }
                    }
                }
            }
        }

        protected void CheckSqlConnection()
        {
            if (_photoConnection != null &&
                 _photoConnection.State != System.Data.ConnectionState.Closed
                )
            {
                // Clearing the list first makes CloseConnection close the connection whatever
                // other threads are still recorded.
                ConnectionChildren.Clear();
                CloseConnection();
            }
        }
    }
}
