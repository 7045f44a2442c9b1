using System.IO;
using System.Linq;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.AndroidEntity;
using Xunit;
using Sql = Tests.Database.DbContextTests;

namespace Tests.WhatsAppDb
{
    public class AndroidWhatsAppDbTests
    {
        private static string NewMsgStore(params string[] sql)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "-msgstore.db");
            Sql.Run(path, sql);
            return path;
        }

        /// <summary>
        /// The older msgstore.db layout, as AndroidWhatsAppDb's queries name it.
        /// </summary>
        internal static readonly string[] OldLayout =
        {
            "CREATE TABLE chat_list (_id INTEGER PRIMARY KEY AUTOINCREMENT, key_remote_jid TEXT UNIQUE, message_table_id INTEGER, subject TEXT, creation INTEGER, last_read_message_table_id INTEGER, last_read_receipt_sent_message_table_id INTEGER, archived INTEGER, sort_timestamp INTEGER, mod_tag INTEGER, gen REAL, my_messages INTEGER, plaintext_disabled BOOLEAN, last_message_table_id INTEGER, unseen_earliest_message_received_time INTEGER, unseen_message_count INTEGER, unseen_missed_calls_count INTEGER, unseen_row_count INTEGER, vcard_ui_dismissed INTEGER, change_number_notified_message_id INTEGER, last_important_message_table_id INTEGER, show_group_description INTEGER, ephemeral_expiration INTEGER, ephemeral_setting_timestamp INTEGER, last_read_ephemeral_message_table_id INTEGER)",
            "CREATE TABLE messages (_id INTEGER PRIMARY KEY AUTOINCREMENT, key_remote_jid TEXT NOT NULL, key_from_me INTEGER, key_id TEXT NOT NULL, status INTEGER, needs_push INTEGER, data TEXT, timestamp INTEGER, media_url TEXT, media_mime_type TEXT, media_wa_type TEXT, media_size INTEGER, media_name TEXT, media_caption TEXT, media_hash TEXT, media_duration INTEGER, origin INTEGER, latitude REAL DEFAULT 0, longitude REAL DEFAULT 0, thumb_image TEXT, remote_resource TEXT, received_timestamp INTEGER, send_timestamp INTEGER, receipt_server_timestamp INTEGER, receipt_device_timestamp INTEGER, read_device_timestamp INTEGER, played_device_timestamp INTEGER, raw_data BLOB, recipient_count INTEGER, participant_hash TEXT, starred INTEGER, quoted_row_id INTEGER, mentioned_jids TEXT, multicast_id TEXT, edit_version INTEGER, media_enc_hash TEXT, payment_transaction_id TEXT, forwarded INTEGER, preview_type INTEGER, send_count INTEGER)",
            "CREATE TABLE messages_links (_id INTEGER PRIMARY KEY AUTOINCREMENT, key_remote_jid TEXT, message_row_id INTEGER, link_index INTEGER)",
            "CREATE TABLE group_participants (_id INTEGER PRIMARY KEY AUTOINCREMENT, gjid TEXT NOT NULL, jid TEXT NOT NULL, admin INTEGER, pending INTEGER, sent_sender_key INTEGER)",
            "CREATE TABLE jid (_id INTEGER PRIMARY KEY AUTOINCREMENT, user TEXT NOT NULL, server TEXT NOT NULL, agent INTEGER, device INTEGER, type INTEGER, raw_string TEXT)",
            "CREATE TABLE call_log (_id INTEGER PRIMARY KEY AUTOINCREMENT, jid_row_id INTEGER, from_me INTEGER, call_id TEXT, transaction_id INTEGER, timestamp INTEGER, video_call INTEGER, duration INTEGER, call_result INTEGER, bytes_transferred INTEGER)",
            "CREATE TABLE receipts (_id INTEGER PRIMARY KEY AUTOINCREMENT, key_remote_jid TEXT NOT NULL, key_id TEXT NOT NULL, remote_resource TEXT, receipt_device_timestamp INTEGER, read_device_timestamp INTEGER, played_device_timestamp INTEGER)",
        };

        [Fact]
        public void ReadsChatsMessagesLinksMembersAndCallsOfTheOlderLayout()
        {
            string path = NewMsgStore(OldLayout.Concat(new[]
            {
                "INSERT INTO chat_list (key_remote_jid, subject, archived, sort_timestamp) VALUES ('111@s.whatsapp.net', NULL, 0, 1600000000000), ('222-333@g.us', 'Team', 1, 1600000500000)",
                "INSERT INTO messages (key_remote_jid, key_from_me, key_id, data, timestamp, media_wa_type, origin) VALUES ('111@s.whatsapp.net', 1, 'K1', 'hello', 1600000001000, '0', 0)",
                "INSERT INTO messages (key_remote_jid, key_from_me, key_id, timestamp, media_wa_type, media_size, media_name, media_caption, latitude, longitude, thumb_image, remote_resource) VALUES ('222-333@g.us', 0, 'K2', 1600000600000, '1', 4096, 'a.jpg', 'beach', 1.5, 2.5, X'6D656469612F', '222@s.whatsapp.net')",
                "INSERT INTO messages_links (key_remote_jid, message_row_id, link_index) VALUES ('111@s.whatsapp.net', 1, 0)",
                "INSERT INTO group_participants (gjid, jid, admin) VALUES ('222-333@g.us', '222@s.whatsapp.net', 2), ('222-333@g.us', '333@s.whatsapp.net', 0)",
                "INSERT INTO jid (user, server, raw_string) VALUES ('111', 's.whatsapp.net', '111@s.whatsapp.net')",
                "INSERT INTO call_log (jid_row_id, from_me, timestamp, video_call, duration, call_result) VALUES (1, 1, 1600000700000, 1, 30, 5), (7, 0, 1600000800000, NULL, NULL, 2)",
            }).ToArray());
            var db = new AndroidWhatsAppDb(path);

            Assert.Equal(new[] { "111@s.whatsapp.net", "222-333@g.us" }, db.GetChat_Lists().Select(c => c.key_remote_jid));
            Assert.True(db.GetChat_Session_Lists("222-333@g.us").Single().archived);

            var text = db.GetMessages("111@s.whatsapp.net").Single();
            Assert.Equal("hello", text.data);
            Assert.True(text.key_from_me);
            Assert.Equal(0, text.media_wa_type);
            var photo = db.GetMessage("K2");
            Assert.Equal(1, photo.media_wa_type);
            Assert.Equal(4096, photo.media_size);
            Assert.Equal("beach", photo.media_caption);
            Assert.Equal(2.5, photo.longitude);
            Assert.Equal("media/", System.Text.Encoding.ASCII.GetString(photo.thumb_image));
            Assert.Equal(2, db.GetMessages().Count);
            Assert.Null(db.GetMessage("none"));

            var link = Assert.Single(db.GetLinks());
            Assert.Equal(1, link.message_row_id);
            Assert.Equal(new int?[] { 2, 0 }, db.GetGroup_Participants("222-333@g.us").Select(p => p.admin));

            var calls = db.GetCalls();
            Assert.Equal("111", calls[0].PhoneNumber);
            Assert.False(calls[0].IsIncoming);
            Assert.True(calls[0].IsVideo);
            Assert.Equal(30, calls[0].Duration);
            Assert.Null(calls[1].JidString);
            Assert.True(calls[1].IsIncoming);
            Assert.Equal(0, calls[1].Duration);
            Assert.Equal(2, calls[1].CallResult);
        }

        [Fact]
        public void ReadsMessagesAndLinksFromTheNewerTablesWhenTheOldOnesAreGone()
        {
            string path = NewMsgStore(
                "CREATE TABLE message (_id INTEGER PRIMARY KEY AUTOINCREMENT, chat_row_id INTEGER, from_me INTEGER, key_id TEXT, sender_jid_row_id INTEGER, status INTEGER, recipient_count INTEGER, participant_hash TEXT, origin INTEGER, timestamp INTEGER, received_timestamp INTEGER, receipt_server_timestamp INTEGER, message_type INTEGER, text_data TEXT)",
                "CREATE TABLE message_media (message_row_id INTEGER PRIMARY KEY, chat_row_id INTEGER, file_path TEXT, file_size INTEGER, message_url TEXT, mime_type TEXT, media_name TEXT, file_hash TEXT, media_duration INTEGER, enc_file_hash TEXT)",
                "CREATE TABLE message_link (_id INTEGER PRIMARY KEY AUTOINCREMENT, chat_row_id INTEGER, message_row_id INTEGER, link_index INTEGER)",
                "CREATE TABLE chat (_id INTEGER PRIMARY KEY AUTOINCREMENT, jid_row_id INTEGER UNIQUE)",
                "CREATE TABLE jid (_id INTEGER PRIMARY KEY AUTOINCREMENT, user TEXT NOT NULL, server TEXT NOT NULL, agent INTEGER, device INTEGER, type INTEGER, raw_string TEXT)",
                "INSERT INTO jid (_id, user, server, raw_string) VALUES (5, '111', 's.whatsapp.net', '111@s.whatsapp.net')",
                "INSERT INTO chat (_id, jid_row_id) VALUES (3, 5)",
                "INSERT INTO message (chat_row_id, from_me, key_id, sender_jid_row_id, timestamp, text_data) VALUES (3, 1, 'K1', 5, 1600000001000, 'hello')",
                "INSERT INTO message (chat_row_id, from_me, key_id, sender_jid_row_id, timestamp, text_data) VALUES (3, 0, 'K2', 6, 1600000002000, '')",
                "INSERT INTO message_media (message_row_id, chat_row_id, file_size, message_url, mime_type, media_name) VALUES (2, 3, 4096, 'https://localhost/m', 'image/jpeg', 'a.jpg')",
                "INSERT INTO message_link (chat_row_id, message_row_id, link_index) VALUES (3, 1, 0)");
            var db = new AndroidWhatsAppDb(path);

            var all = db.GetMessages();
            Assert.Equal(new[] { "K1", "K2" }, all.Select(m => m.key_id));
            Assert.Equal(new[] { true, false }, all.Select(m => m.key_from_me));
            Assert.Null(all[1].data);
            Assert.Equal("image/jpeg", all[1].media_mime_type);
            Assert.Equal(4096, all[1].media_size);
            Assert.Null(all[0].media_size);

            var ofChat = db.GetMessages("111@s.whatsapp.net");
            Assert.Equal(new[] { "K1", "K2" }, ofChat.Select(m => m.key_id));
            Assert.Equal("hello", ofChat[0].data);
            Assert.All(ofChat, m => Assert.Equal("111@s.whatsapp.net", m.key_remote_jid));
            Assert.Equal("a.jpg", db.GetMessage("K2").media_name);

            var link = Assert.Single(db.GetLinks());
            Assert.Equal("5", link.key_remote_jid);
            Assert.Equal(1, link.message_row_id);
        }

        [Fact]
        public void InsertsOnlyChatsMessagesAndMembersNotYetStored()
        {
            string path = NewMsgStore(OldLayout.Concat(new[]
            {
                "CREATE TABLE message_media (message_row_id INTEGER PRIMARY KEY, chat_row_id, autotransfer_retry_enabled, media_job_uuid, transferred, transcoded, file_path, file_size, suspicious_content, trim_from, trim_to, face_x, face_y, media_key BLOB, media_key_timestamp, width, height, has_streaming_sidecar, gif_attribution, thumbnail_height_width_ratio, direct_path, first_scan_length, message_url, mime_type, file_length, media_name, file_hash, media_duration, page_count, is_animated_sticker)",
                "CREATE TABLE chat (_id INTEGER PRIMARY KEY AUTOINCREMENT, jid_row_id INTEGER UNIQUE, hidden, subject, created_timestamp, display_message_row_id, last_message_row_id, last_read_message_row_id, last_read_receipt_sent_message_row_id, last_important_message_row_id, archived, sort_timestamp, mod_tag, gen, spam_detection, unseen_earliest_message_received_time, unseen_message_count, unseen_missed_calls_count, unseen_row_count, plaintext_disabled, vcard_ui_dismissed, change_number_notified_message_row_id, show_group_description, ephemeral_expiration, last_read_ephemeral_message_row_id)",
            }).ToArray());
            var db = new AndroidWhatsAppDb(path);

            long chat = db.InsertChat_List(new chat_list { key_remote_jid = "222-333@g.us", subject = "Team" });
            Assert.Equal(chat, db.InsertChat_List(new chat_list { key_remote_jid = "222-333@g.us", subject = "Other" }));
            long message = db.InsertMessage(new messages { key_remote_jid = "222-333@g.us", key_id = "K1", data = "hi" });
            Assert.Equal(message, db.InsertMessage(new messages { key_remote_jid = "222-333@g.us", key_id = "K1", data = "again" }));
            long member = db.InsertGroup_Participant(new group_participants { gjid = "222-333@g.us", jid = "222@s.whatsapp.net", admin = 2 });
            Assert.NotEqual(member, db.InsertGroup_Participant(new group_participants { gjid = "222-333@g.us", jid = "333@s.whatsapp.net" }));
            Assert.Equal(member, db.InsertGroup_Participant(new group_participants { gjid = "222-333@g.us", jid = "222@s.whatsapp.net" }));
            Assert.Equal(1, db.UpdateChatList(chat, message));
            Assert.Equal(1, db.InsertMessageMedia(new message_media { message_row_id = message, chat_row_id = chat, file_path = "Media/a.jpg", media_key = new byte[] { 1, 2 } }));
            Assert.Equal(0, db.InsertMessageMedia(new message_media { message_row_id = message, file_path = "Media/b.jpg" }));
            db.InsertChat(new chat { jid_row_id = 5, subject = "Team" });
            Assert.Equal(1, db.UpdateChat(message, 5));

            var stored = db.GetChat_List_By_jid("222-333@g.us");
            Assert.Equal("Team", stored.subject);
            Assert.Equal(message, stored.last_message_table_id);
            Assert.Equal(message, stored.last_read_receipt_sent_message_table_id);
            Assert.Equal("hi", Assert.Single(db.GetMessages()).data);
            Assert.Equal(2, db.GetGroup_Participants("222-333@g.us").Count);
            var media = db.GetMessageMedia(message);
            Assert.Equal("Media/a.jpg", media.file_path);
            Assert.Equal(new byte[] { 1, 2 }, media.media_key);
            Assert.Equal(message, db.GetChat(5).last_read_receipt_sent_message_row_id);
        }
    }
}
