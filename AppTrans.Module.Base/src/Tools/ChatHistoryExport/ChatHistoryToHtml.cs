/*
 * Exports selected chats as standalone HTML pages, one file per chat. HistoryToExport walks the
 * chat collection, and for each selected chat AddSignleChat loads an embedded HTML template,
 * injects the style, converts checked messages into ChatModel rows, copies attachments and shared
 * images, serializes the rows to JSON and writes the filled template. Save path, counters, stop
 * flag and progress reporting come from the HistoryExport base, whose HistoryToExport runs first.
 * A stop request ends the loop before the next chat and clears the export path.
 */
using AppTrans.Module.Base.Tools.HtmlModel.Enum;
using AppTrans.Module.Base.Tools.HtmlModel.Style;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;

namespace AppTrans.Module.Base.Tools.ChatHistoryExport
{
    public class ChatHistoryToHtml : HistoryExport
    {
        public override void HistoryToExport()
        {
            base.HistoryToExport();

            // Only when the caller left no path: falls back to a Chat export folder under the
            // user's Personal (Documents) folder.
            if (_savePath == null)
            {
                _savePath = ApplicationTool.GetExportDocPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Chat");
            }

            // Counts chats whose IsChecked is true or null, the same ones the loop lets through; a
            // counted chat with no MsgList is skipped without advancing _index, so progress can
            // end below _count.
            _count = socialDetailModel.ChatCollection.Count(prop => prop.IsChecked != false);

            foreach (SocialChatModel item in socialDetailModel.ChatCollection)
            {
                bool? isCheck = item.IsChecked;
                if (isCheck == false)
                {
                    continue;
                }

                if (item.MsgList == null)
                {
                    continue;
                }

                // Checked before each chat, so a stop request lets the current chat's file finish
                // and prevents the rest.
                if (stopFlag)
                {
                    break;
                }

                AddSignleChat(item);

                _index++;
                ProgressValueEvent();
            }

            if (stopFlag)
            {
                CleanExportPath();
            }
        }

        private void AddSignleChat(SocialChatModel chat)
        {
            // Any exception, from the template, an attachment copy, serialization or the file
            // write, is swallowed; that chat is silently missing and the loop goes on with the
            // next.
            try
            {
                byte[] htmlData = GetHtmlData();
                if (htmlData != null)
                {
                    string htmlContent = Encoding.UTF8.GetString(htmlData);

                    string htmlStyle = HtmlStyle.GetHtmlStyle();

                    // The template holds literal REPLACE_STYLE and REPLACE_DATA markers, filled by
                    // plain string replacement.
                    htmlContent = htmlContent.Replace("REPLACE_STYLE", htmlStyle);

                    List<ChatModel> signleChatList = new List<ChatModel>();

                    foreach (SocialMsgModel msg in chat.MsgList)
                    {
                        // Messages need IsChecked explicitly true; null is skipped here, whereas
                        // at chat level null counts as selected.
                        if (!msg.IsChecked.HasValue)
                        {
                            continue;
                        }
                        if (!(bool)msg.IsChecked)
                        {
                            continue;
                        }
                        ChatModel model = new ChatModel();
                        model._attachmentFileName = msg.AttachFileName;
                        model._attachmentRealPath = msg.AttachUri;
                        model.ThumbnailPath = msg.AttachThumbUri;

                        model.ChatMessage = msg.MsgText;
                        model.ChatTimeString = msg.MsgDateStr;
                        // Sent messages go right and received ones left; the switch below moves
                        // System and Call messages to the center.
                        model.ChatType = msg.IsSend ? ChatType.RIGHT : ChatType.LEFT;// 0 表示收到的，1表示发出的，2表示越狱后加好友后自动发送消息
                        switch (msg.MsgType)
                        {
                            case MsgTypeEnum.System:
                                model.ChatType = ChatType.CENTER;
                                break;
                            case MsgTypeEnum.Text:
                                model.AttachmentType = AttachmentType.NULL;
                                break;
                            case MsgTypeEnum.Gif:
                            case MsgTypeEnum.GifRemark:
                                model.ThumbnailPath = msg.AttachThumbUri;
                                model.AttachmentType = AttachmentType.IMAGE;
                                break;
                            case MsgTypeEnum.Image:
                            case MsgTypeEnum.ImageRemark:
                                model.AttachmentType = AttachmentType.IMAGE;
                                break;
                            case MsgTypeEnum.Video:
                            case MsgTypeEnum.VideoRemark:
                                model.AttachmentType = AttachmentType.VIDEO;
                                // Video, contact and file rows get a fixed icon path under the
                                // export's img folder, the same folder handed to ExportResource
                                // below, instead of a real thumbnail.
                                model.ThumbnailPath = Path.Combine(_savePath, "img", "file_video.png");
                                break;
                            case MsgTypeEnum.Audio:
                                model.AttachmentType = AttachmentType.AUDIO;
                                break;
                            case MsgTypeEnum.Location:
                                model.AttachmentType = AttachmentType.LOCATION;
                                break;
                            case MsgTypeEnum.Contact:
                                model.AttachmentType = AttachmentType.CONTACT;
                                model.ThumbnailPath = Path.Combine(_savePath, "img", "contact.png");
                                break;
                            case MsgTypeEnum.File:
                                model.AttachmentType = AttachmentType.DOCUMENT;
                                model.ThumbnailPath = Path.Combine(_savePath, "img", "file.png");
                                break;
                            case MsgTypeEnum.Call:
                                //没有这个类型
                                model.ChatType = ChatType.CENTER;
                                model._attachmentFileName = null;
                                model._attachmentRealPath = null;
                                break;

                        }
                        // Set after the switch so the serialized mimetype matches the final
                        // attachment type.
                        model.AttachmentTypeString = model.AttachmentType.ToString();
                        signleChatList.Add(model);
                    }

                    ExportAttachment(Path.Combine(new string[] { _savePath, "Attachment" }), signleChatList);

                    ExportResource(Path.Combine(new string[] { _savePath, "img" }));

                    //序列化
                    string chatListString = "";
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        // Only members marked DataMember on ChatModel are written, under their
                        // short names such as type, thumbnail, time, text and mimetype.
                        DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(List<ChatModel>));
                        serializer.WriteObject(memStream, signleChatList);
                        memStream.Position = 0;
                        using (StreamReader sr = new StreamReader(memStream, Encoding.UTF8))
                        {
                            chatListString = sr.ReadToEnd();
                        }
                    }
                    //拼接列表 和 聊天名称
                    string chatName = (chat.ChatTitle ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
                    // Braces are passed as arguments so the format string needs no escaping; the
                    // result looks like {'chatlist':[...],'chatname':'Team','chattype':'Message'}.
                    string stringData = string.Format("{0}'chatlist':{1},'chatname':'{2}','chattype':'{3}'{4}", "{", chatListString, chatName, "Message", "}");
                    //替换数据
                    htmlContent = htmlContent.Replace("REPLACE_DATA", stringData);
                    // The name comes from the sanitized title, and GetNewSavePath decides the
                    // final path with the .html extension.
                    string savePath = GetNewSavePath(Path.Combine(_savePath, GetChatFileName(chat.ChatTitle)), ".html");
                    using (FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                    {
                        byte[] datas = Encoding.UTF8.GetBytes(htmlContent);
                        fileStream.Write(datas, 0, datas.Length);
                    }
                }
            }
            catch (Exception e)
            {
                return;
            }
        }

        /// <summary>
        /// A null title gives an underscore; otherwise each character invalid in file names becomes
        /// an underscore, so a:b becomes a_b.
        /// </summary>
        private static string GetChatFileName(string title)
        {
            if (title == null)
            {
                return "_";
            }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                title = title.Replace(c, '_');
            }
            return title;
        }

        private byte[] GetHtmlData()
        {
            byte[] bytes = null;
            try
            {
                // The template is an embedded resource; if the name is not found the stream is
                // null and the method returns null, which makes AddSignleChat write nothing.
                Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("AppTrans.Module.Base.Tools.HtmlModel.Resource" + ".HtmlData");
                if (manifestResourceStream != null)
                {
                    using (var memoryStream = new MemoryStream())
                    {
                        // Copies in chunks of up to 1 MiB until Read returns 0.
                        byte[] buffer = new byte[1048576];
                        int count;
                        while ((count = manifestResourceStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            memoryStream.Write(buffer, 0, count);
                        }

                        bytes = memoryStream.ToArray();
                    }

                    manifestResourceStream.Dispose();
                    manifestResourceStream.Close();
                }
            }
            catch (Exception)
            {
            }

            return bytes;
        }

    }
}
