/*
 * Exports selected chats as plain-text files, one per chat, each with a title line, a divider, a
 * header row and one padded row per checked message. Attachments of those messages are copied into
 * a shared Attachment folder alongside. Progress is reported after each chat, and a stop request
 * ends the loop and clears the export path.
 */
using calriVio.Interactive.Models.SocialModel;
using calriVio.Utilities.PTApplication;
using System;
using System.IO;
using System.Linq;

namespace AppTrans.Module.Base.Tools.ChatHistoryExport
{
    public class ChatHistoryToTxt : HistoryExport
    {
        public override void HistoryToExport()
        {
            base.HistoryToExport();

            if (_savePath == null)
            {
                _savePath = ApplicationTool.GetExportDocPath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Chat");
            }

            // Counts chats whose IsChecked is true or null, matching the loop's skip rule.
            _count = socialDetailModel.ChatCollection.Count(prop => prop.IsChecked != false);

            // Shared by all chats; the folder is created only when a message actually has an
            // attachment.
            string attachmentPath = Path.Combine(_savePath, "Attachment");

            foreach (SocialChatModel socialChatModel in socialDetailModel.ChatCollection)
            {
                bool? isCheck = socialChatModel.IsChecked;
                if (isCheck == false)
                {
                    continue;
                }

                if (stopFlag)
                {
                    break;
                }

                using (FileStream fileStream = new FileStream(GetNewSavePath(Path.Combine(_savePath, GetChatFileName(socialChatModel.ChatTitle)), ".txt"), FileMode.OpenOrCreate))
                {
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(socialChatModel.ChatTitle);
                    streamWriter.WriteLine("-------------------------------------------------------------------------------------------------------------------");
                    string formatStr = "{0}{1}{2}";
                    streamWriter.WriteLine(string.Format(formatStr, "Date".PadRight(50), "Type".PadRight(50), "Message".PadRight(50)));
                    foreach (SocialMsgModel msgModel in socialChatModel.MsgList)
                    {
                        isCheck = msgModel.IsChecked;

                        // Only explicitly checked messages are written; null and false are both
                        // skipped.
                        if (isCheck == null)
                        {
                            continue;
                        }

                        if (!(bool)isCheck)
                        {
                            continue;
                        }

                        string msgString = "";
                        // Sent when IsSend is true, otherwise Read.
                        string isSendString = msgModel.IsSend ? "Sent" : "Read";

                        if (!string.IsNullOrEmpty(msgModel.AttachUri))
                        {
                            if (!Directory.Exists(attachmentPath))
                            {
                                Directory.CreateDirectory(attachmentPath);
                            }

                            // Copies only when the source exists and the target name is free, so
                            // of two attachments with the same file name the first copied one is
                            // kept. The target name comes from AttachFileName while the source is
                            // AttachUri.
                            if (File.Exists(msgModel.AttachUri) && !File.Exists(Path.Combine(attachmentPath, Path.GetFileName(msgModel.AttachFileName))))
                            {
                                File.Copy(msgModel.AttachUri, Path.Combine(attachmentPath, Path.GetFileName(msgModel.AttachFileName)));
                            }
                        }

                        // Text rows show the message text, video and file rows show the
                        // attachment's file name, and every other type shows the word attachment.
                        switch (msgModel.MsgType)
                        {
                            case MsgTypeEnum.Text:
                                msgString = msgModel.MsgText;
                                if (msgString == null)
                                {
                                    msgString = "";
                                }
                                break;
                            case MsgTypeEnum.Video:
                            case MsgTypeEnum.VideoRemark:
                            case MsgTypeEnum.File:
                                msgString = Path.GetFileName(msgModel.AttachUri);
                                break;
                            case MsgTypeEnum.Image:
                            case MsgTypeEnum.ImageRemark:
                            case MsgTypeEnum.Gif:
                            case MsgTypeEnum.Audio:
                            case MsgTypeEnum.Call:
                            case MsgTypeEnum.Location:
                            case MsgTypeEnum.Contact:
                            case MsgTypeEnum.System:
                            default:
                                {
                                    msgString = "attachment";
                                }
                                break;
                        }

                        // PadRight pads to 50 characters but never cuts, so Sent becomes Sent plus
                        // 46 spaces, while a longer value pushes the next column to the right.
                        streamWriter.WriteLine(string.Format(formatStr, msgModel.MsgDateStr.PadRight(50), isSendString.PadRight(50), msgString.PadRight(50)));
                    }
                    _index++;
                    ProgressValueEvent();
                    // Flushes the writer's buffer into the file before the using block disposes
                    // the stream; without it buffered rows could be lost.
                    streamWriter.Close();
                }
            }
            // One more progress report after the loop, also when it ended on a stop.
            ProgressValueEvent();

            if (stopFlag)
            {
                CleanExportPath();
            }

        }

        /// <summary>
        /// A null title gives Chat; otherwise characters invalid in file names become underscores.
        /// </summary>
        private static string GetChatFileName(string title)
        {
            if (title == null)
            {
                return "Chat";
            }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                title = title.Replace(c, '_');
            }
            return title;
        }
    }

}
