/*
 * Links a message_id to an attachment_id; both are nullable Int64, and nothing rejects a row
 * missing either side.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class message_attachment_join
    {
        private Int64? _message_id;
        public Int64? message_id { get { return _message_id; } set { _message_id = value; } }
        private Int64? _attachment_id;
        public Int64? attachment_id { get { return _attachment_id; } set { _attachment_id = value; } }
    }
}
