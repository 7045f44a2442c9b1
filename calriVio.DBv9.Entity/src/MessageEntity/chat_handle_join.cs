/*
 * Links one chat_id to one handle_id; both are nullable Int64 and nothing here checks them.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class chat_handle_join
    {
        private Int64? _chat_id;
        public Int64? chat_id { get { return _chat_id; } set { _chat_id = value; } }
        private Int64? _handle_id;
        public Int64? handle_id { get { return _handle_id; } set { _handle_id = value; } }
    }
}
