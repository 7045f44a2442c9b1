/*
 * Thin SQLite helpers: openDBConnection opens a version 3 connection or returns null. qurey uses
 * that connection to run one command text, hands the live reader to a callback and closes
 * everything afterwards. Every failure is traced and swallowed, so callers see only that the
 * callback did not run or stopped early.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;

namespace calriVio.Service.WhatsApp.util
{
    class SqliteUtil
    {

        //操作SQLite数据库
        public static void qurey(string dbPath, string qureyCommandText,Action<SQLiteDataReader> result)
        {
            SQLiteConnection dbConnection=null;
            try
            {
                //1打开SQLite数据库
                dbConnection = openDBConnection(dbPath);
                // A file that cannot be opened ends the call silently, without invoking the
                // callback.
                if (dbConnection == null)
                {
                    return;
                }

                //2、定义SQLite操作
                using (SQLiteCommand dbCommand = new SQLiteCommand(dbConnection))
                {
                    dbCommand.CommandText = qureyCommandText;

                    // The reader is disposed right after the callback returns, so the callback
                    // must consume it there and not keep it.
                    using (SQLiteDataReader iTunesSmsReader = dbCommand.ExecuteReader())
                    {

                        if (result != null) result(iTunesSmsReader);

                    }
                }
            }
            catch (Exception ex)
            {
                // Catches errors from executing the command and from the callback alike; the same
                // message is traced for any query.
                Trace.TraceInformation("Load chat_list table  exception:" + ex.Message);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                    dbConnection = null;
                }
            }
        }

        /// <summary>
        /// Returns an open connection that the caller must close, or null after tracing the error.
        /// </summary>
        public static SQLiteConnection openDBConnection(string dbPath)
        {
            SQLiteConnection dbConnection = null;
            try
            {
                //1连接SQLite数据库
                dbConnection = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;");

                dbConnection.Open();
            }
            catch (Exception ex)
            {
                dbConnection = null;
                Trace.TraceInformation("Open database exception:" + ex.Message);
                return null;
            }
            return dbConnection;
        }
    }
}
