/*
 * One message row serialized to JSON for the HTML chat template. Only members marked DataMember
 * are written, under the short keys type, thumbnail, path, time, text and mimetype, and enum
 * values go out as their names through string properties. The remaining fields carry data for the
 * exporter and do not appear in the JSON.
 */
using AppTrans.Module.Base.Tools.HtmlModel.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AppTrans.Module.Base.Tools.ChatHistoryExport
{
    [DataContract]
    public class ChatModel
    {
        /// <summary>
        /// 聊天类型
        /// </summary>
        [DataMember(Name = "type")]
        public string ChatTypeString
        {
            // Always derived from ChatType, for example RIGHT for a sent message; the setter
            // discards any value given to it.
            get
            {
                return this.ChatType.ToString();
            }
            set
            {

            }
        }

        [NonSerialized]
        public ChatType ChatType;

        /// <summary>
        /// 缩略图路径
        /// </summary>
        [Description("缩略图路径")]
        [DataMember(Name = "thumbnail")]
        public string ThumbnailPath;

        /// <summary>
        /// 聊天时间
        /// </summary>
        [NonSerialized]
        public Nullable<DateTime> ChatTime;

        #region 附件相关

        [NonSerialized]
        public AttachmentType  AttachmentType;

        /// <summary>
        /// 附件在本地的路径
        /// </summary>
        [Description("附件在本地的路径")]
        [DataMember(Name = "path")]
        internal string AttachmentPath;

        [NonSerialized]
        public string _attachmentRealPath;
        [NonSerialized]
        public string _attachmentFileName;

        /// <summary>
        /// 聊天时间
        /// </summary>
        [DataMember(Name = "time")]
        public string ChatTimeString 
        {
            get 
            {
                // Falls back to ChatTime formatted as HH:mm:ss yyyy/MM/dd when no string was set;
                // with both empty it returns null. The first computed value is kept.
                if (string.IsNullOrEmpty(_chatTimeString))
                {
                    _chatTimeString = ChatTime?.ToString("HH:mm:ss yyyy/MM/dd");
                }
                return _chatTimeString;
            }
            set 
            {
                _chatTimeString = value;
            }
        }
        private string _chatTimeString;

        /// <summary>
        /// 聊天内容
        /// </summary>
        [Description("聊天内容")]
        [DataMember(Name = "text")]
        public string ChatMessage;
        
        /// <summary>
        /// 附件类型
        /// </summary>
        [Description("附件类型")]
        [DataMember(Name = "mimetype")]
        internal string AttachmentTypeString
        {
            get
            {
                // Computed from AttachmentType on first read and then cached, so a later change to
                // AttachmentType is not reflected unless this string is set again.
                if (string.IsNullOrEmpty(_attachmentTypeString))
                {
                    _attachmentTypeString = AttachmentType.ToString();
                }
                return _attachmentTypeString;
            }
            set 
            {
                _attachmentTypeString = value;
            }
        }
        private string _attachmentTypeString;

        [NonSerialized]
        [Description("同一个聊天中的附件")]
        public List<ChatModel> SameChatList = new List<ChatModel>();

        #endregion
    }
}
