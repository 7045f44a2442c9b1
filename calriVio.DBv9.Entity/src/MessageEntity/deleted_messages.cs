/*
 * Records a deleted message's ROWID and guid only; ROWID reads 0 and guid null until assigned.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class deleted_messages
    {
        private Int64 _ROWID;
        public Int64 ROWID { get { return _ROWID; } set { _ROWID = value; } }
        private string _guid;
        public string guid { get { return _guid; } set { _guid = value; } }
    }
}
