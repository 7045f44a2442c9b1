using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Base.Tools.ChatHistoryExport;
using PdfSharp.Pdf;
using Xunit;

namespace Tests.ModuleBase
{
    /// <summary>
    /// The rules under AppTrans.Module.Base's chat and call history exports. The exports themselves take calriVio.Interactive.Models's
    /// social models, whose base class (SelectableBase) holds WPF images: Mono cannot load those
    /// types, so no chat or call can be handed to an export here.
    /// </summary>
    public class HistoryExportTests
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public HistoryExportTests()
        {
            Directory.CreateDirectory(_folder);
        }

        [Fact]
        public void ExportAttachment_CopiesAttachmentsAndDropsEmptyAndCentredMessages()
        {
            string photo = Path.Combine(_folder, "IMG_1.jpg");
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            string attachments = Path.Combine(_folder, "Attachment");
            var chats = new List<ChatModel>
            {
                new ChatModel { ChatMessage = "hello", ChatType = ChatType.LEFT },
                new ChatModel { ChatMessage = "", ChatType = ChatType.RIGHT },
                new ChatModel { ChatMessage = "joined the group", ChatType = ChatType.CENTER },
                new ChatModel { ChatType = ChatType.RIGHT, _attachmentRealPath = photo, _attachmentFileName = "photo.jpg" },
                new ChatModel { ChatMessage = "missing file", ChatType = ChatType.LEFT, _attachmentRealPath = Path.Combine(_folder, "gone.jpg") },
            };

            new HistoryExport().ExportAttachment(attachments, chats);

            Assert.Equal(new[] { "hello", null, "missing file" }, chats.Select(c => c.ChatMessage));
            string copy = chats[1].ThumbnailPath;
            Assert.Equal(attachments, Path.GetDirectoryName(copy));
            Assert.Equal(".jpg", Path.GetExtension(copy));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(copy));
        }

        [Fact]
        public void GetNewSavePath_NumbersTheNameUntilItIsFree()
        {
            var export = new HistoryExport();
            string chat = Path.Combine(_folder, "Ann");

            Assert.Equal(chat + ".txt", export.GetNewSavePath(chat, ".txt"));
            File.WriteAllText(chat + ".txt", "");
            File.WriteAllText(chat + "(1).txt", "");
            Assert.Equal(chat + "(2).txt", export.GetNewSavePath(chat, ".txt"));
        }

        [Fact]
        public void ChatPdf_AChatThatCannotBeSaved_CountsAsAnError()
        {
            var export = new ChatHistoryToPDF();
            var pdf = new PdfDocument();
            pdf.AddPage();
            typeof(ChatHistoryToPDF).GetField("_pdfDoc", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(export, pdf);

            // The export folder is gone, as when its drive was removed.
            typeof(ChatHistoryToPDF).GetMethod("SavePdfDocument", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(export, new object[] { Path.Combine(_folder, "gone", "Chat"), "Ann" });

            Assert.Equal(1, export._errorCount);
        }
    }
}
