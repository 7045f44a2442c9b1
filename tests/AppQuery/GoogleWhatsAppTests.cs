using System;
using System.IO;
using System.Linq;
using calriVio.Service.WhatsApp.Merge;
using calriVio.Utilities.TimeStamp;
using Tests.WhatsAppTransfer;
using Xunit;

namespace Tests.AppQuery
{
    /// <summary>
    /// A WhatsApp backup downloaded from Google Drive, as the chat page loads it
    /// (IQueryApp.GetGoogleWhatsAppData, calriVio.Service.AppQuery's QueryGoogle). Mono cannot load calriVio.Interactive.Models's chat and call
    /// models (their base holds WPF ImageSource fields), so the test goes as far as what QueryGoogle
    /// hands them: calriVio.Service.WhatsApp's FromGoogleBackup on the backup's folder, and each call's date as
    /// SocialCallModel(WACall) converts it.
    /// </summary>
    public class GoogleWhatsAppTests
    {
        [Fact]
        public void ChatsAndCallsOfADownloadedBackupLoad_WithTheCallsDate()
        {
            // calriVio.Service.iTunesBackup.AppDataTransfer and the media page read a downloaded backup under its "files" folder.
            string files = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "files");
            Directory.CreateDirectory(Path.Combine(files, "Databases"));
            File.Move(Path.Combine(WhatsAppTransferTests.NewAndroidBackup(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, sort_timestamp) VALUES ('111@s.whatsapp.net', 'Ann', 1600000000000, 1600000000000)",
                WhatsAppTransferTests.Messages + "(1, '111@s.whatsapp.net', 0, 'K1', 'hello', 1600000001000, 1600000001000, -1, '0', NULL, 0, '111@s.whatsapp.net')",
                "INSERT INTO jid (user, server, raw_string) VALUES ('111', 's.whatsapp.net', '111@s.whatsapp.net')",
                // Android keeps a call's time in milliseconds: 2020-09-13 12:38:20 UTC.
                "INSERT INTO call_log (jid_row_id, from_me, timestamp, video_call, duration, call_result) VALUES (1, 0, 1600000700000, 0, 30, 5)"),
                "msgstore.db"), Path.Combine(files, "Databases", "msgstore.db"));
            var backup = new FromGoogleBackup(files);

            Assert.Equal("hello", Assert.Single(Assert.Single(backup.GetWAChats()).Messages).Text);
            var call = Assert.Single(backup.GetWACalls());
            Assert.Equal(new DateTime(2020, 9, 13, 12, 38, 20, DateTimeKind.Utc), TimeStampConverter.GetDateTimeFromTimeStamp1970((long)call.CallDate).ToUniversalTime());
        }

        [Fact]
        public void ChatsWithoutMessagesOrWithoutTheirMediaRowsLoad()
        {
            string files = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "files");
            Directory.CreateDirectory(Path.Combine(files, "Databases"));
            File.Move(Path.Combine(WhatsAppTransferTests.NewAndroidBackup(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, sort_timestamp) VALUES ('111@s.whatsapp.net', 'Ann', 1600000000000, 1600000000000), ('222@s.whatsapp.net', 'Bob', 1600000000000, 1600000000000)",
                // A photo whose thumbnail names its file ("Media/a.jpg") but that has no message_media row.
                "INSERT INTO messages (_id, key_remote_jid, key_from_me, key_id, timestamp, received_timestamp, receipt_server_timestamp, media_wa_type, media_size, remote_resource, thumb_image) VALUES (1, '222@s.whatsapp.net', 0, 'K1', 1600000001000, 1600000001000, -1, '1', 3, '222@s.whatsapp.net', X'0B4D656469612F612E6A7067')"),
                "msgstore.db"), Path.Combine(files, "Databases", "msgstore.db"));

            var chats = new FromGoogleBackup(files).GetWAChats();

            Assert.Empty(chats[0].Messages);
            Assert.Equal("Media/a.jpg", Assert.Single(chats[1].Messages).Media.MediaLocalPath);
        }
    }
}
