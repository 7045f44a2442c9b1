using System.Data.SQLite;
using System.IO;
using System.Linq;
using calriVio.DB.Viber;
using calriVio.DB.Viber.Model;
using Xunit;

namespace Tests.ViberDb
{
    /// <summary>
    /// An iOS Viber database (Contacts.data) made with SQL, with the columns that iOSViber reads.
    /// </summary>
    public class iOSViberTests
    {
        internal static string NewViberDb(params string[] rows)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".data");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                var sql = new[]
                {
                    "CREATE TABLE ZCONVERSATION (Z_PK INTEGER PRIMARY KEY, ZINTERLOCUTOR INTEGER, ZDATE TIMESTAMP, ZGROUPID VARCHAR, ZNAME VARCHAR, ZICONID VARCHAR, ZLASTMESSAGETEXT VARCHAR, ZLASTMESSAGETYPE VARCHAR)",
                    "CREATE TABLE ZMEMBER (Z_PK INTEGER PRIMARY KEY, ZDISPLAYFULLNAME VARCHAR, ZICONID VARCHAR, ZNAME VARCHAR)",
                    "CREATE TABLE ZPHONENUMBER (Z_PK INTEGER PRIMARY KEY, ZMEMBER INTEGER, ZPHONE VARCHAR)",
                    "CREATE TABLE ZVIBERMESSAGE (Z_PK INTEGER PRIMARY KEY, ZCONVERSATION INTEGER, ZATTACHMENT INTEGER, ZTEXT VARCHAR, ZLIKESCOUNT INTEGER, ZLIKESTYPE INTEGER, ZPHONENUMINDEX INTEGER, ZDATE TIMESTAMP, ZCALLSCOUNT INTEGER, ZCALLTYPE VARCHAR, ZSYSTEMTYPE VARCHAR, ZSTATE VARCHAR, ZMETADATA VARCHAR)",
                    "CREATE TABLE ZATTACHMENT (Z_PK INTEGER PRIMARY KEY, ZFILESIZE INTEGER, ZNAME VARCHAR, ZPHOTOLIBRARYASSETIDENTIFIER VARCHAR, ZTYPE VARCHAR, ZSTATE VARCHAR, ZDURATION FLOAT)",
                    "CREATE TABLE ZRECENTSLINE (Z_PK INTEGER PRIMARY KEY, ZPHONENUMBER VARCHAR)",
                    "CREATE TABLE ZRECENT (Z_PK INTEGER PRIMARY KEY, ZRECENTSLINE INTEGER, ZDURATION INTEGER, ZDATE TIMESTAMP, ZCALLTYPE VARCHAR)"
                }.Concat(rows);
                foreach (var text in sql)
                {
                    using (var command = new SQLiteCommand(text, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            return path;
        }

        internal static string ChatDb() => NewViberDb(
            "INSERT INTO ZMEMBER VALUES (1, 'Anna Berg', 'icon-anna', 'Anna')",
            "INSERT INTO ZMEMBER VALUES (2, 'Bo Lind', NULL, 'Bo')",
            "INSERT INTO ZPHONENUMBER VALUES (11, 1, '+4611111')",
            "INSERT INTO ZPHONENUMBER VALUES (12, 2, '+4622222')",
            "INSERT INTO ZCONVERSATION VALUES (21, 1, 700000000.5, NULL, NULL, NULL, 'see photo', 'rich')",
            "INSERT INTO ZCONVERSATION VALUES (22, 2, 700000100, 'G-77', 'Climbing', 'icon-group', 'hi all', 'text')",
            "INSERT INTO ZVIBERMESSAGE VALUES (31, 21, NULL, 'hello Anna', 2, 1, 0, 699999000, 0, NULL, NULL, 'delivered', NULL)",
            "INSERT INTO ZVIBERMESSAGE VALUES (32, 21, 41, 'see photo', 0, 0, 11, 700000000.5, 0, NULL, 'rich', 'received', NULL)",
            "INSERT INTO ZVIBERMESSAGE VALUES (33, 22, NULL, 'hi all', 0, 0, 12, 700000100, 0, NULL, NULL, 'received', NULL)",
            "INSERT INTO ZATTACHMENT VALUES (41, 2048, 'IMG_1.jpg', 'ABC-123/L0/001', 'picture', 'downloaded', 0)");

        [Fact]
        public void ReadsChatsWithTheirMembersMessagesAndAttachments()
        {
            var chats = new iOSViber(ChatDb()).GetViberConversationList().OrderBy(c => c.RowId).ToList();

            Assert.Equal(new[] { 21, 22 }, chats.Select(c => c.RowId));
            var anna = chats[0];
            Assert.Equal("Anna Berg", anna.ContactName);
            Assert.Equal("+4611111", anna.ChatTargetIdentifier);
            Assert.False(anna.IsGroupChat);
            Assert.Equal(700000000.5, anna.LastMsgDate);
            Assert.Equal("icon-anna", anna.GroupIconId);
            Assert.Equal(11, anna.ContactList.Single().PhoneNumberIndex);

            var messages = anna.MsgModelList.OrderBy(m => m.RowId).ToList();
            Assert.Equal(new[] { "hello Anna", "see photo" }, messages.Select(m => m.MsgText));
            Assert.True(messages[0].IsSend);
            Assert.False(messages[0].IsHasAttachments);
            Assert.Null(messages[0].AttachmentModel);
            Assert.False(messages[1].IsSend);
            Assert.Equal(11, messages[1].PhoneNumberIndex);
            Assert.Equal("IMG_1.jpg", messages[1].AttachmentModel.AttZNAME);
            Assert.Equal(2048, messages[1].AttachmentModel.AttaFileSize);
            Assert.Equal("ABC-123", messages[1].AttachmentModel.AttPhotoLibUUID);

            var group = chats[1];
            Assert.True(group.IsGroupChat);
            Assert.Equal("Climbing", group.ContactName);
            Assert.Equal("hi all", group.MsgModelList.Single().MsgText);
        }

        [Fact]
        public void ARichMessageWithoutAnAttachmentRow_IsReadWithoutOne()
        {
            string path = NewViberDb(
                "INSERT INTO ZMEMBER VALUES (1, 'Anna Berg', 'icon-anna', 'Anna')",
                "INSERT INTO ZPHONENUMBER VALUES (11, 1, '+4611111')",
                "INSERT INTO ZCONVERSATION VALUES (21, 1, 700000000, NULL, NULL, NULL, 'see photo', 'rich')",
                "INSERT INTO ZVIBERMESSAGE VALUES (31, 21, NULL, 'no id', 0, 0, 11, 700000000, 0, NULL, 'rich', 'received', NULL)",
                "INSERT INTO ZVIBERMESSAGE VALUES (32, 21, 42, 'deleted', 0, 0, 11, 700000001, 0, NULL, 'rich', 'received', NULL)");

            var messages = new iOSViber(path).GetViberConversationList().Single().MsgModelList;

            Assert.Equal(new[] { "no id", "deleted" }, messages.OrderBy(m => m.RowId).Select(m => m.MsgText));
            Assert.All(messages, m => Assert.Null(m.AttachmentModel));
        }

        [Fact]
        public void ReadsCallsWithTheMemberOfTheirNumberAndTheirKind()
        {
            string path = NewViberDb(
                "INSERT INTO ZMEMBER VALUES (1, 'Anna Berg', 'icon-anna', 'Anna')",
                "INSERT INTO ZPHONENUMBER VALUES (11, 1, '+4611111')",
                "INSERT INTO ZRECENTSLINE VALUES (51, '+4611111')",
                "INSERT INTO ZRECENTSLINE VALUES (52, '+4699999')",
                "INSERT INTO ZRECENT VALUES (61, 51, 75, 700000000, 'outgoing_viber')",
                "INSERT INTO ZRECENT VALUES (62, 51, 0, 700000500, 'missed_with_video')",
                "INSERT INTO ZRECENT VALUES (63, 51, 30, 700000900, 'incoming')",
                "INSERT INTO ZRECENT VALUES (64, 52, 10, 700001000, 'outgoing_viber')");

            var calls = new iOSViber(path).GetViberCallList().OrderBy(c => c.Date).ToList();

            // The call to a number that no member has is left out.
            Assert.Equal(3, calls.Count);
            Assert.All(calls, c => Assert.Equal("Anna", c.Name));
            Assert.All(calls, c => Assert.Equal("+4611111", c.Phone));
            Assert.Equal(new[] { 75, 0, 30 }, calls.Select(c => c.Duration));
            Assert.Equal(ViberCallingFlags.OutgoingVoice, calls[0].CallingType);
            Assert.Equal(ViberCallingFlags.MissedCallsViper, calls[1].CallingType);
            Assert.Equal(ViberCallingFlags.IncomingVoice, calls[2].CallingType);
        }
    }
}
