/*
 * Holds one handle row: a non-nullable ROWID plus id, country, service and uncanonicalized_id as
 * strings, each kept exactly as given with no checks.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class handle
    {
        private Int64 _ROWID;
        public Int64 ROWID { get { return _ROWID; } set { _ROWID = value; } }
        private string _id;
        public string id { get { return _id; } set { _id = value; } }
        private string _country;
        public string country { get { return _country; } set { _country = value; } }
        private string _service;
        public string service { get { return _service; } set { _service = value; } }
        /// <summary>
        /// Both id and uncanonicalized_id are kept, and this class does not derive one from the
        /// other.
        /// </summary>
        private string _uncanonicalized_id;
        public string uncanonicalized_id { get { return _uncanonicalized_id; } set { _uncanonicalized_id = value; } }
    }
}
