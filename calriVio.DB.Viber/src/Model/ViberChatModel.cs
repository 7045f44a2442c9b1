/*
 * Collects one chat's data: its identifiers, the contact or group it is with, the latest message,
 * an avatar and the full message list. Most members are plain get/set pairs with no checks. There
 * are three exceptions. GroupId sets IsGroupChat whenever it is assigned. ContactName falls back
 * to the chat target identifier when no name is set. MessageCount reads the size of MsgModelList
 * and returns 0 if the list is null.
 */
using System;
using System.Collections.Generic;

namespace calriVio.DB.Viber.Model
{
    /// <summary>
    /// Viber 聊天室
    /// </summary>
    public class ViberChatModel
    {
        /// <summary>
        /// 聊天室标识 与 ViberMessage中的聊天室Identifier对应
        /// </summary>
        private string _chatIdentifier;
        /// <summary>
        /// 聊天室标识 与 ViberMessage中的聊天室Identifier对应
        /// </summary>
        public string ChatIdentifier
        {
            get { return _chatIdentifier; }
            set { _chatIdentifier = value; }
        }

        /// <summary>
        /// 消息行Id
        /// </summary>
        private int _rowId = -1;
        /// <summary>
        /// 消息行Id
        /// </summary>
        public int RowId
        {
            // RowId and MemberId start at -1 rather than 0 until something assigns them.
            get { return _rowId; }
            set { _rowId = value; }
        }

        /// <summary>
        /// 联系人ID
        /// </summary>
        private int _memberId = -1;
        /// <summary>
        /// 联系人ID
        /// </summary>
        public int MemberId
        {
            get { return _memberId; }
            set { _memberId = value; }
        }
        /// <summary>
        /// 聊天对象的Id，当IsGroupChat=false时（非群聊），使用此Id
        /// </summary>
        private string _chatTargetIdentifier;
        /// <summary>
        /// 目标聊天者的电话或者ViberId。
        /// </summary>
        public string ChatTargetIdentifier
        {
            // The getter returns the raw field, and the ContactName fallback below reads this same
            // field, so setting it also changes what ContactName returns when no name is set.
            get { return _chatTargetIdentifier; }
            set { _chatTargetIdentifier = value; }
        }
        /// <summary>
        /// 是否是群聊
        /// </summary>
        private bool _isGroupChat;
        /// <summary>
        /// 是否是群聊。如果为False，GroupId 应为空。如为true，则 GroupId应该有个对应的值
        /// </summary>
        public bool IsGroupChat
        {
            // Assigning IsGroupChat directly bypasses GroupId, so the two can disagree until
            // GroupId is assigned again.
            get { return _isGroupChat; }
            set { _isGroupChat = value; }
        }

        /// <summary>
        /// 群聊的Id
        /// </summary>
        private string _groupId;
        /// <summary>
        /// 群聊的Id。
        /// IsGroupChat=true时，此Id不应为空，改变时也会将IsGroupChat设置相应的值
        /// 
        /// 非群聊时应为Null。
        /// </summary>
        public string GroupId
        {
            get { return _groupId; }
            // Every assignment recomputes IsGroupChat, so order matters: setting GroupId after
            // IsGroupChat overwrites the flag.
            set
            {
                _groupId = value;
                // Null and "" both count as no group: GroupId = "abc" gives IsGroupChat true,
                // while GroupId = null or "" gives false. A string of spaces is not empty, so it
                // counts as a group.
                if (!string.IsNullOrEmpty(_groupId))
                {
                    IsGroupChat = true;
                }
                else
                {
                    IsGroupChat = false;
                }
            }
        }

        /// <summary>
        /// 联系人名称
        /// </summary>
        private string _contactName = "";
        /// <summary>
        /// 联系人名称
        /// </summary>
        public string ContactName
        {
            get
            {
                // The fallback covers both null and "": with _contactName set to "" and
                // _chatTargetIdentifier set to "+100", the getter returns "+100".
                if (string.IsNullOrEmpty(_contactName))
                {
                    // This can still return null when no target identifier has been set either.
                    return _chatTargetIdentifier;
                }
                return _contactName;
            }
            // The setter stores the value unchanged, so the fallback applies only when the
            // property is read.
            set { _contactName = value; }
        }
        /// <summary>
        /// 最近一次的聊天时间，是CF时间轴格式
        /// </summary>
        private double _lastMsgDate;
        /// <summary>
        /// 最近一次的聊天时间，是CF时间轴格式
        /// </summary>
        public double LastMsgDate
        {
            // LastMsgDate, LastMessageText, LastMessageType and LastMessageModel are independent
            // fields, and nothing here updates one of them when another one or MsgModelList
            // changes.
            get { return _lastMsgDate; }
            set { _lastMsgDate = value; }
        }
        /// <summary>
        /// 最后一条消息内容
        /// </summary>
        private string _lastMessageText;
        /// <summary>
        /// 最后一条消息内容
        /// </summary>
        public string LastMessageText
        {
            get { return _lastMessageText; }
            set { _lastMessageText = value; }
        }

        /// <summary>
        /// 最后的消息
        /// </summary>
        private ViberMessageModel _lastMessageModel;
        /// 最后的消息
        public ViberMessageModel LastMessageModel
        {
            get { return _lastMessageModel; }
            set { _lastMessageModel = value; }
        }
        /// <summary>
        ///  最后一条消息类型
        /// </summary>
        private string _lastMessageType;
        /// <summary>
        ///  最后一条消息类型
        /// </summary>
        public string LastMessageType
        {
            get { return _lastMessageType; }
            set { _lastMessageType = value; }
        }

        /// <summary>
        /// 联系人头像ID(对方)
        /// </summary>
        private string _targetContactIconId;
        /// <summary>
        /// 联系人头像ID(对方)
        /// </summary>
        public string TargetContactIconId
        {
            get { return _targetContactIconId; }
            set { _targetContactIconId = value; }
        }

        /// <summary>
        /// 头像路径
        /// </summary>
        public string IconPath { get; set; }
        public string MyImage { get; set; }
        /// <summary>
        /// 头像文件字节
        /// </summary>
        private byte[] _imageBytes;
        /// <summary>
        /// 头像文件字节
        /// </summary>
        public byte[] ImageBytes
        {
            // The array is stored by reference as given, so later changes to the caller's array
            // show through here.
            get { return _imageBytes; }
            set { _imageBytes = value; }
        }

        /// <summary>
        /// 消息内容
        /// </summary>
        private List<ViberMessageModel> _msgModelList = new List<ViberMessageModel>();
        /// <summary>
        /// 消息内容
        /// </summary>
        public List<ViberMessageModel> MsgModelList
        {
            // The list starts empty, but the setter accepts null, which is why MessageCount checks
            // for it.
            get { return _msgModelList; }
            set { _msgModelList = value; }
        }
        /// <summary>
        /// 选中
        /// </summary>
        private bool? _isSelected = true;
        /// <summary>
        /// 选中
        /// </summary>
        public bool? IsSelected
        {
            // IsSelected starts as true and is nullable, so besides true and false it can also be
            // null.
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        /// <summary>
        /// 群头像。GroupID == ÇGroupIconId
        /// </summary>
        public String GroupIconId { get; internal set; }
        /// <summary>
        /// 群成员
        /// </summary>
        private List <InterlocutorModel > _contactList = new List<InterlocutorModel>();
        /// <summary>
        /// 群成员
        /// </summary>
        public List<InterlocutorModel> ContactList
        {
             // ContactList also starts as an empty list, and the setter replaces it wholesale and
             // accepts null.
             get { return _contactList; }
             set { _contactList = value; }
        }

        /// <summary>
        /// 消息数量
        /// </summary>
        public int MessageCount
        {
            // The count is worked out from MsgModelList on each read: three messages give 3, and
            // an empty or null list gives 0.
            get
            {
                int count = 0;
                // The read goes through the MsgModelList property rather than the field, and both
                // return the same list here.
                if (MsgModelList != null)
                {
                    count = MsgModelList.Count;
                }
                return count;
            }
        }
    }
}
