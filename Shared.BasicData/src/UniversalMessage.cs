/*
 * Message thread record: a UniversalMessage holds the participant numbers and its ChatModel
 * entries, and each entry may own file-backed Attachments. Every thread gets its own random folder
 * name when it is constructed.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalMessage : UniversalBase
    {
        public UniversalMessage()
        {
            // ToString("N") gives 32 hex digits with no hyphens, so the value works as a folder
            // name; every instance gets a new value.
            this.SignleBackupFolderName = Guid.NewGuid().ToString("N");
        }

        public List<Numbers> numbers { get; set; } = new List<Numbers>();
        public List<ChatModel> Chat { get; set; } = new List<ChatModel>();


        public bool IsFromAndroid { get; set; }
        public string Title { get; set; }
        public int UnReadCount { get; set; }
        public bool AllRead { get; set; }
        public int Id { get; set; }
        public long MessageCount { get; set; }
        public string Snipped { get; set; }
        public bool IsFiltered { get; set; }
        public bool Hidden { get; set; }
        public int ChatType { get; set; }
        public long Time { get; set; }

        /// <summary>
        /// Get-only, so only the constructor sets it, and copying a thread into a new object yields
        /// a different name.
        /// </summary>
        public string SignleBackupFolderName { get; }
        public string Service { get; set; }
        public string guid { get; set; }
        public string Chat_Identifier { get; set; }
    }


    [Serializable]
    public class Numbers
    {
        public string number { get; set; }
    }

    [Serializable]
    public class ChatModel
    {
        public string NoticeType { get; set; }

        public string SendState { get; set; }

        public int Id { get; set; }
        public string Number { get; set; }
        public bool Locked { get; set; }
        public bool Read { get; set; }
        public int ThreadId { get; set; }
        public long Time { get; set; }
        public int IsFromMe { get; set; }
        public int IsSend { get; set; } //0 接收，1 发送
        public int MsgType { get; set; }//短信的ios的类型
        public int SmsType { get; set; }//短信在安卓的类型，备份到安卓用的
        public string Text { get; set; }

        public string SubName { get; set; }

        /// <summary>
        /// True once the attachments list holds at least one entry, read from the list's Count.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return attachments.Count > 0;
            }
        }
        public List<Attachments> attachments { get; set; } = new List<Attachments>();
        public string Service { get; set; }
    }
    /// <summary>
    /// A message attachment is a file record, so it inherits the file fields and
    /// UniversalFileBase.Clone.
    /// </summary>
    [Serializable]
    public class Attachments : UniversalFileBase
    {
        public long PartID { get; set; }

        public string MediaType { get; set; }

        public int RowID { get; set; }

        public string MimeType { get; set; }

        /// <summary>
        /// 应该和os版本相关
        /// </summary>
        public string StoreMedium { get; set; }
    }
}
