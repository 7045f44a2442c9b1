using System;
using System.IO;
using calriVio.Utilities.FileOperation;
using Google.Protobuf;
using Xunit;

namespace Tests.Protobuf
{
    public class AndroidBackupListTests
    {
        /// <summary>Writes one length-delimited field whose body is built by body.</summary>
        private static void Message(CodedOutputStream output, int field, Action<CodedOutputStream> body)
        {
            var stream = new MemoryStream();
            var inner = new CodedOutputStream(stream);
            body(inner);
            inner.Flush();
            output.WriteTag(field, WireFormat.WireType.LengthDelimited);
            output.WriteBytes(ByteString.CopyFrom(stream.ToArray()));
        }

        private static void String(CodedOutputStream output, int field, string value)
        {
            output.WriteTag(field, WireFormat.WireType.LengthDelimited);
            output.WriteString(value);
        }

        private static void Int64(CodedOutputStream output, int field, long value)
        {
            output.WriteTag(field, WireFormat.WireType.Varint);
            output.WriteInt64(value);
        }

        [Fact]
        public void ListFile_FromThePhonesSchema_IsReadAndWrittenBackUnchanged()
        {
            // A backup's .list file as the phone app sends it, by the numbers of IMB_Device.proto:
            // the device info (none of whose fields the program reads), a song, a contact and a
            // call log entry.
            var stream = new MemoryStream();
            var device = new CodedOutputStream(stream);
            Message(device, 1, info => String(info, 4, "Pixel 7"));
            Message(device, 4, media => { String(media, 5, "song.mp3"); Int64(media, 14, 1234); Int64(media, 17, 180000); });
            Message(device, 8, contact =>
            {
                Message(contact, 101, name => String(name, 2, "Ann Lee"));
                Message(contact, 119, phone => { String(phone, 1, "mobile"); String(phone, 2, "555"); Int64(phone, 5, 7); });
            });
            Message(device, 9, call =>
            {
                String(call, 2, "Ann");
                String(call, 3, "555");
                Message(call, 100, history => { Int64(history, 4, 1700000000000); String(history, 8, "2"); Int64(history, 9, 65); });
            });
            device.Flush();
            byte[] phoneBytes = stream.ToArray();

            // Saved and read back the way AndroidBackup saves a .list file and QueryBackup reads it.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".list");
            File.WriteAllBytes(file, phoneBytes);
            SELLEVEXDevice read = SELLEVEXDevice.Parser.ParseFrom(FileTool.ReadFile(file));

            Assert.Equal("song.mp3", read.Audio[0].MName);
            Assert.Equal(1234, read.Audio[0].MSize);
            Assert.Equal(180000, read.Audio[0].MDuration);
            Assert.Equal("Ann Lee", read.Contact[0].CFullName.Value);
            Assert.Equal("mobile", read.Contact[0].CPhoneNumber[0].Label);
            Assert.Equal("555", read.Contact[0].CPhoneNumber[0].Value);
            Assert.Equal(7, read.Contact[0].CPhoneNumber[0].DataId);
            Assert.Equal("Ann", read.CallContact[0].CcName);
            Assert.Equal("555", read.CallContact[0].CcPhoneNumber);
            Assert.Equal(1700000000000, read.CallContact[0].History[0].HDate);
            Assert.Equal(65, read.CallContact[0].History[0].HDuration);
            Assert.Equal("2", read.CallContact[0].History[0].HType);
            // Fields the program does not read (the whole device info here) go back out as they came.
            Assert.NotNull(read.Info);
            Assert.Equal(phoneBytes, read.ToByteArray());
        }
    }
}
