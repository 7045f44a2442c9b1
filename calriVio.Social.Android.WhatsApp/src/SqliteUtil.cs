/*
 * Opens SQLite database files by path, runs read queries against them, and hands the open reader
 * to a caller callback. It also converts Android millisecond timestamps into whole seconds counted
 * from the start of 2001. Each query opens its own connection and closes it before returning, so a
 * reader never outlives the call.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;

namespace calriVio.Social.Android.WhatsApp
{
    public class SqliteUtil
    {
        /// <summary>
        /// Querys the database, and in the Action result returns the Reader
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="qureyCommandText"></param>
        /// <param name="result"></param>
        public static void qurey(string dbPath, string qureyCommandText, Action<SQLiteDataReader> result)
        {

            SQLiteConnection connection = null;

            // Any exception, whether from opening, executing or the callback itself, is only
            // traced and never rethrown, so a caller keeps whatever its callback had collected
            // before the failure.
            try
            {
                connection = openDBConnection(dbPath);
                if (connection == null)
                {
                    return;
                }

                using (SQLiteCommand cmd = new SQLiteCommand(connection))
                {
                    cmd.CommandText = qureyCommandText;

                    // The reader is valid only inside the callback; it is disposed here, and the
                    // connection is closed in finally.
                    using (SQLiteDataReader modelDr = cmd.ExecuteReader())
                    {
                        if (result != null)
                        {
                            result(modelDr);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Trace.TraceInformation("Load chat_list table  exception:" + e.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                    connection = null;
                }
            }


        }

       /// <summary>
       /// Returns an opened connection, or null after tracing if opening fails; the caller owns it
       /// and must close it.
       /// </summary>
       public static SQLiteConnection openDBConnection(string dbPath)
        {
            SQLiteConnection connection = null;
            try
            {
                connection = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;");
                connection.Open();

            }catch (Exception e)
            {
                connection = null;
                Trace.TraceInformation("Open database exception:" + e.Message);
            }
           
           
            return connection;
        }

        /// <summary>
        ///  Convert the time of Android to iso Timestamp
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static long convertAndroidTimestamp(long timestamp)
        {
            // The milliseconds are divided as a double and added to the 1970 epoch; for example,
            // 978307260000 ms is one minute after 2001-01-01 UTC and yields 60.
            DateTime memTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (long)(memTime.AddSeconds(timestamp / 1000d) - new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>
        /// GET 2001 Apple time stamp
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static long Get2001TimeStampFromDate(DateTime date)
        {
            // The input and this reference both pass through ToLocalTime, so the local offset
            // cancels when both share it, and the cast drops fractional seconds.
            DateTime date2001 = new DateTime(2001, 1, 1, 0, 0, 0).ToLocalTime();
            TimeSpan span = new TimeSpan(date.Ticks - date2001.Ticks);
            return (long)span.TotalSeconds;
        }
    }
}
