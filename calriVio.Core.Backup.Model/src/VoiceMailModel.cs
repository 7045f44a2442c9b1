/*
 * Holds one voicemail record: sender, receiver, date, flags, duration, size, and the audio file's
 * path and backup file name.
 */
using System;

namespace calriVio.Core.Backup.Model
{
    /// <summary>
    /// 语音信箱类
    /// </summary>
    [Serializable]
    public class VoiceMailModel : DataBaseModel
    {
        public int RowId { get; set; }
        public string Sender { get; set; } = "";
        public long Date { get; set; }
        public string Token { get; set; } = "";
        /// <summary>
        /// Starts at 2 rather than 0 until a row supplies a value.
        /// </summary>
        public long Flags { get; set; } = 2;
        public string RemoteUid { get; set; } = "";
        /// <summary>
        /// 音频时长
        /// </summary>
        public long Duration { get; set; }
        /// <summary>
        /// RemoteUid and RemoteUid1 are independent strings; both start empty.
        /// </summary>
        public string RemoteUid1 { get; set; } = "";
        public long Expiration { get; set; }
        public long TrashedDate { get; set; }
        /// <summary>
        /// CallbackNum, MatchedName, Receiver and label have no initializer and stay null until
        /// set, unlike the empty-string defaults around them.
        /// </summary>
        public string CallbackNum { get; set; }
        public long FileSize { get; set; }
        public string MatchedName { get; set; }
        public string Receiver { get; set; }
        public string label { get; set; }
        /// <summary>
        /// 音频路径
        /// </summary>
        public string FilePath { get; set; } = "";
        /// <summary>
        /// 备份文件名
        /// </summary>
        public string FileName { get; set; } = "";
    }
}
