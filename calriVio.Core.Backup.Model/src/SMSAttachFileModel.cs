/*
 * Describes one message attachment by its name, path, type, size and creation time; it holds no
 * link back to its message.
 */
using System;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 附件数据模型类
    /// </summary>
    [Serializable]
    public class SMSAttachFileModel
    {
        public string SMSAttachFileName { get; set; }
        public string SMSAttachFilePath { get; set; }
        public string AttachmentType { get; set; }
        public int AttachmentSize { get; set; }
        public DateTime CreateTime { get; set; }
    }
}
