/*
 * Base class for the play-count readers. It holds the device and the SQLite connections that
 * subclasses open in their constructors, and callers use it through GetPlayCoutsAndRating.
 */
using System.Collections.Generic;
using System.Data.SQLite;
namespace calriVio.Core.iPhoneData.Parsers.PlayCounts.Sqlite
{
    public class SqliteTables 
    {
        protected IPod _iPod;
        /// <summary>
        /// _dynamicConnection is opened by IOSSqlite and _mediaLibraryConnection by IOS5Sqlite.
        /// Each subclass opens only one of them.
        /// </summary>
        protected SQLiteConnection _dynamicConnection;
        protected SQLiteConnection _mediaLibraryConnection;
        protected SQLiteCommand _selectCommand;
        public SqliteTables(IPod iPod)
        {
            _iPod = iPod;
        }
        /// <summary>
        /// The base version returns null rather than an empty list. Subclasses override it to query
        /// their own connection.
        /// </summary>
        public virtual List<Entry> GetPlayCoutsAndRating()
        {
            return null;
        }
    }
}
