/*
 * Links one chat_id to one message_id; unlike the handle join, both are non-nullable and read 0
 * until set.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class chat_message_join
    {
        private Int64 _chat_id;
        public Int64 chat_id { get { return _chat_id; } set { _chat_id = value; } }
        private Int64 _message_id;
        public Int64 message_id { get { return _message_id; } set { _message_id = value; } }
    }
}
