#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
public sealed partial class IMBSMSChat : pb::IMessage<IMBSMSChat>
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
    #endif
{
  private static readonly pb::MessageParser<IMBSMSChat> _parser = new pb::MessageParser<IMBSMSChat>(() => new IMBSMSChat());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pb::MessageParser<IMBSMSChat> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[8]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public IMBSMSChat() {
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public IMBSMSChat(IMBSMSChat other) : this() {
    cType_ = other.cType_;
    cId_ = other.cId_;
    cName_ = other.cName_;
    cLastName_ = other.cLastName_;
    cLastTime_ = other.cLastTime_;
    cRecipients_ = other.cRecipients_;
    cMessageCount_ = other.cMessageCount_;
    cHeaderImage_ = other.cHeaderImage_;
    cDate_ = other.cDate_;
    cRowId_ = other.cRowId_;
    isExistRow_ = other.isExistRow_;
    cChatIndentifier_ = other.cChatIndentifier_;
    chatPhone_ = other.chatPhone_.Clone();
    smsMessage_ = other.smsMessage_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public IMBSMSChat Clone() {
    return new IMBSMSChat(this);
  }

  /// <summary>Field number for the "cType" field.</summary>
  public const int CTypeFieldNumber = 1;
  private int cType_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CType {
    get { return cType_; }
    set {
      cType_ = value;
    }
  }

  /// <summary>Field number for the "cId" field.</summary>
  public const int CIdFieldNumber = 2;
  private int cId_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CId {
    get { return cId_; }
    set {
      cId_ = value;
    }
  }

  /// <summary>Field number for the "cName" field.</summary>
  public const int CNameFieldNumber = 3;
  private string cName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string CName {
    get { return cName_; }
    set {
      cName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cLastName" field.</summary>
  public const int CLastNameFieldNumber = 4;
  private string cLastName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string CLastName {
    get { return cLastName_; }
    set {
      cLastName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cLastTime" field.</summary>
  public const int CLastTimeFieldNumber = 5;
  private string cLastTime_ = "";
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string CLastTime {
    get { return cLastTime_; }
    set {
      cLastTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cRecipients" field.</summary>
  public const int CRecipientsFieldNumber = 6;
  private int cRecipients_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CRecipients {
    get { return cRecipients_; }
    set {
      cRecipients_ = value;
    }
  }

  /// <summary>Field number for the "cMessageCount" field.</summary>
  public const int CMessageCountFieldNumber = 7;
  private int cMessageCount_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CMessageCount {
    get { return cMessageCount_; }
    set {
      cMessageCount_ = value;
    }
  }

  /// <summary>Field number for the "cHeaderImage" field.</summary>
  public const int CHeaderImageFieldNumber = 8;
  private pb::ByteString cHeaderImage_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public pb::ByteString CHeaderImage {
    get { return cHeaderImage_; }
    set {
      cHeaderImage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "cDate" field.</summary>
  public const int CDateFieldNumber = 9;
  private long cDate_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public long CDate {
    get { return cDate_; }
    set {
      cDate_ = value;
    }
  }

  /// <summary>Field number for the "cRowId" field.</summary>
  public const int CRowIdFieldNumber = 10;
  private int cRowId_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CRowId {
    get { return cRowId_; }
    set {
      cRowId_ = value;
    }
  }

  /// <summary>Field number for the "isExistRow" field.</summary>
  public const int IsExistRowFieldNumber = 11;
  private bool isExistRow_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool IsExistRow {
    get { return isExistRow_; }
    set {
      isExistRow_ = value;
    }
  }

  /// <summary>Field number for the "cChatIndentifier" field.</summary>
  public const int CChatIndentifierFieldNumber = 12;
  private string cChatIndentifier_ = "";
  [global::System.Diagnostics.DebuggerNonUserCode]
  public string CChatIndentifier {
    get { return cChatIndentifier_; }
    set {
      cChatIndentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "chatPhone" field.</summary>
  public const int ChatPhoneFieldNumber = 100;
  private static readonly pb::FieldCodec<global::IMBSMSChat.Types.ChatPhone> _repeated_chatPhone_codec
      = pb::FieldCodec.ForMessage(802, global::IMBSMSChat.Types.ChatPhone.Parser);
  private readonly pbc::RepeatedField<global::IMBSMSChat.Types.ChatPhone> chatPhone_ = new pbc::RepeatedField<global::IMBSMSChat.Types.ChatPhone>();
  [global::System.Diagnostics.DebuggerNonUserCode]
  public pbc::RepeatedField<global::IMBSMSChat.Types.ChatPhone> ChatPhone {
    get { return chatPhone_; }
  }

  /// <summary>Field number for the "smsMessage" field.</summary>
  public const int SmsMessageFieldNumber = 101;
  private static readonly pb::FieldCodec<global::IMBSMSChat.Types.Message> _repeated_smsMessage_codec
      = pb::FieldCodec.ForMessage(810, global::IMBSMSChat.Types.Message.Parser);
  private readonly pbc::RepeatedField<global::IMBSMSChat.Types.Message> smsMessage_ = new pbc::RepeatedField<global::IMBSMSChat.Types.Message>();
  [global::System.Diagnostics.DebuggerNonUserCode]
  public pbc::RepeatedField<global::IMBSMSChat.Types.Message> SmsMessage {
    get { return smsMessage_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as IMBSMSChat);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(IMBSMSChat other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CType != other.CType) return false;
    if (CId != other.CId) return false;
    if (CName != other.CName) return false;
    if (CLastName != other.CLastName) return false;
    if (CLastTime != other.CLastTime) return false;
    if (CRecipients != other.CRecipients) return false;
    if (CMessageCount != other.CMessageCount) return false;
    if (CHeaderImage != other.CHeaderImage) return false;
    if (CDate != other.CDate) return false;
    if (CRowId != other.CRowId) return false;
    if (IsExistRow != other.IsExistRow) return false;
    if (CChatIndentifier != other.CChatIndentifier) return false;
    if (!chatPhone_.Equals(other.chatPhone_)) return false;
    if (!smsMessage_.Equals(other.smsMessage_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    if (CType != 0) hash ^= CType.GetHashCode();
    if (CId != 0) hash ^= CId.GetHashCode();
    if (CName.Length != 0) hash ^= CName.GetHashCode();
    if (CLastName.Length != 0) hash ^= CLastName.GetHashCode();
    if (CLastTime.Length != 0) hash ^= CLastTime.GetHashCode();
    if (CRecipients != 0) hash ^= CRecipients.GetHashCode();
    if (CMessageCount != 0) hash ^= CMessageCount.GetHashCode();
    if (CHeaderImage.Length != 0) hash ^= CHeaderImage.GetHashCode();
    if (CDate != 0L) hash ^= CDate.GetHashCode();
    if (CRowId != 0) hash ^= CRowId.GetHashCode();
    if (IsExistRow != false) hash ^= IsExistRow.GetHashCode();
    if (CChatIndentifier.Length != 0) hash ^= CChatIndentifier.GetHashCode();
    hash ^= chatPhone_.GetHashCode();
    hash ^= smsMessage_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (CType != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CType);
    }
    if (CId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CId);
    }
    if (CName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(CName);
    }
    if (CLastName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(CLastName);
    }
    if (CLastTime.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(CLastTime);
    }
    if (CRecipients != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(CRecipients);
    }
    if (CMessageCount != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(CMessageCount);
    }
    if (CHeaderImage.Length != 0) {
      output.WriteRawTag(66);
      output.WriteBytes(CHeaderImage);
    }
    if (CDate != 0L) {
      output.WriteRawTag(72);
      output.WriteInt64(CDate);
    }
    if (CRowId != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(CRowId);
    }
    if (IsExistRow != false) {
      output.WriteRawTag(88);
      output.WriteBool(IsExistRow);
    }
    if (CChatIndentifier.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(CChatIndentifier);
    }
    chatPhone_.WriteTo(ref output, _repeated_chatPhone_codec);
    smsMessage_.WriteTo(ref output, _repeated_smsMessage_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (CType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CType);
    }
    if (CId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CId);
    }
    if (CName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CName);
    }
    if (CLastName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CLastName);
    }
    if (CLastTime.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CLastTime);
    }
    if (CRecipients != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CRecipients);
    }
    if (CMessageCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CMessageCount);
    }
    if (CHeaderImage.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(CHeaderImage);
    }
    if (CDate != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(CDate);
    }
    if (CRowId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CRowId);
    }
    if (IsExistRow != false) {
      size += 1 + 1;
    }
    if (CChatIndentifier.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CChatIndentifier);
    }
    size += chatPhone_.CalculateSize(_repeated_chatPhone_codec);
    size += smsMessage_.CalculateSize(_repeated_smsMessage_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(IMBSMSChat other) {
    if (other == null) {
      return;
    }
    if (other.CType != 0) {
      CType = other.CType;
    }
    if (other.CId != 0) {
      CId = other.CId;
    }
    if (other.CName.Length != 0) {
      CName = other.CName;
    }
    if (other.CLastName.Length != 0) {
      CLastName = other.CLastName;
    }
    if (other.CLastTime.Length != 0) {
      CLastTime = other.CLastTime;
    }
    if (other.CRecipients != 0) {
      CRecipients = other.CRecipients;
    }
    if (other.CMessageCount != 0) {
      CMessageCount = other.CMessageCount;
    }
    if (other.CHeaderImage.Length != 0) {
      CHeaderImage = other.CHeaderImage;
    }
    if (other.CDate != 0L) {
      CDate = other.CDate;
    }
    if (other.CRowId != 0) {
      CRowId = other.CRowId;
    }
    if (other.IsExistRow != false) {
      IsExistRow = other.IsExistRow;
    }
    if (other.CChatIndentifier.Length != 0) {
      CChatIndentifier = other.CChatIndentifier;
    }
    chatPhone_.Add(other.chatPhone_);
    smsMessage_.Add(other.smsMessage_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCode]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          CType = input.ReadInt32();
          break;
        }
        case 16: {
          CId = input.ReadInt32();
          break;
        }
        case 26: {
          CName = input.ReadString();
          break;
        }
        case 34: {
          CLastName = input.ReadString();
          break;
        }
        case 42: {
          CLastTime = input.ReadString();
          break;
        }
        case 48: {
          CRecipients = input.ReadInt32();
          break;
        }
        case 56: {
          CMessageCount = input.ReadInt32();
          break;
        }
        case 66: {
          CHeaderImage = input.ReadBytes();
          break;
        }
        case 72: {
          CDate = input.ReadInt64();
          break;
        }
        case 80: {
          CRowId = input.ReadInt32();
          break;
        }
        case 88: {
          IsExistRow = input.ReadBool();
          break;
        }
        case 98: {
          CChatIndentifier = input.ReadString();
          break;
        }
        case 802: {
          chatPhone_.AddEntriesFrom(ref input, _repeated_chatPhone_codec);
          break;
        }
        case 810: {
          smsMessage_.AddEntriesFrom(ref input, _repeated_smsMessage_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the IMBSMSChat message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed partial class ChatPhone : pb::IMessage<ChatPhone>
        #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        , pb::IBufferMessage
        #endif
    {
      private static readonly pb::MessageParser<ChatPhone> _parser = new pb::MessageParser<ChatPhone>(() => new ChatPhone());
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static pb::MessageParser<ChatPhone> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public static pbr::MessageDescriptor Descriptor {
        get { return global::IMBSMSChat.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public ChatPhone() {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public ChatPhone(ChatPhone other) : this() {
        phoneName_ = other.phoneName_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public ChatPhone Clone() {
        return new ChatPhone(this);
      }

      /// <summary>Field number for the "phoneName" field.</summary>
      public const int PhoneNameFieldNumber = 1;
      private string phoneName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string PhoneName {
        get { return phoneName_; }
        set {
          phoneName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override bool Equals(object other) {
        return Equals(other as ChatPhone);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool Equals(ChatPhone other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (PhoneName != other.PhoneName) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override int GetHashCode() {
        int hash = 1;
        if (PhoneName.Length != 0) hash ^= PhoneName.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (PhoneName.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(PhoneName);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public int CalculateSize() {
        int size = 0;
        if (PhoneName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PhoneName);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void MergeFrom(ChatPhone other) {
        if (other == null) {
          return;
        }
        if (other.PhoneName.Length != 0) {
          PhoneName = other.PhoneName;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              PhoneName = input.ReadString();
              break;
            }
          }
        }
      }

    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public sealed partial class Message : pb::IMessage<Message>
        #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        , pb::IBufferMessage
        #endif
    {
      private static readonly pb::MessageParser<Message> _parser = new pb::MessageParser<Message>(() => new Message());
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public static pb::MessageParser<Message> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public static pbr::MessageDescriptor Descriptor {
        get { return global::IMBSMSChat.Descriptor.NestedTypes[1]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public Message() {
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public Message(Message other) : this() {
        mId_ = other.mId_;
        mChatId_ = other.mChatId_;
        mStatus_ = other.mStatus_;
        mKindType_ = other.mKindType_;
        mType_ = other.mType_;
        mName_ = other.mName_;
        mAddress_ = other.mAddress_;
        mRead_ = other.mRead_;
        mDate_ = other.mDate_;
        mReadDate_ = other.mReadDate_;
        mService_ = other.mService_;
        mNewChatRowID_ = other.mNewChatRowID_;
        mNewHandRowID_ = other.mNewHandRowID_;
        mSubject_ = other.mSubject_;
        hasDelivered_ = other.hasDelivered_;
        hasAttachments_ = other.hasAttachments_;
        hasRead_ = other.hasRead_;
        hasSent_ = other.hasSent_;
        mAccountLogin_ = other.mAccountLogin_;
        mBox_ = other.mBox_;
        mSubCs_ = other.mSubCs_;
        mVersion_ = other.mVersion_;
        mPri_ = other.mPri_;
        mSize_ = other.mSize_;
        mTrId_ = other.mTrId_;
        mSubName_ = other.mSubName_;
        mCtt_ = other.mCtt_;
        mMCls_ = other.mMCls_;
        address_ = other.address_.Clone();
        attachment_ = other.attachment_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public Message Clone() {
        return new Message(this);
      }

      /// <summary>Field number for the "mId" field.</summary>
      public const int MIdFieldNumber = 1;
      private int mId_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MId {
        get { return mId_; }
        set {
          mId_ = value;
        }
      }

      /// <summary>Field number for the "mChatId" field.</summary>
      public const int MChatIdFieldNumber = 2;
      private int mChatId_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MChatId {
        get { return mChatId_; }
        set {
          mChatId_ = value;
        }
      }

      /// <summary>Field number for the "mStatus" field.</summary>
      public const int MStatusFieldNumber = 3;
      private int mStatus_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MStatus {
        get { return mStatus_; }
        set {
          mStatus_ = value;
        }
      }

      /// <summary>Field number for the "mKindType" field.</summary>
      public const int MKindTypeFieldNumber = 4;
      private int mKindType_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MKindType {
        get { return mKindType_; }
        set {
          mKindType_ = value;
        }
      }

      /// <summary>Field number for the "mType" field.</summary>
      public const int MTypeFieldNumber = 5;
      private int mType_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MType {
        get { return mType_; }
        set {
          mType_ = value;
        }
      }

      /// <summary>Field number for the "mName" field.</summary>
      public const int MNameFieldNumber = 6;
      private string mName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MName {
        get { return mName_; }
        set {
          mName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mAddress" field.</summary>
      public const int MAddressFieldNumber = 7;
      private string mAddress_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MAddress {
        get { return mAddress_; }
        set {
          mAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mRead" field.</summary>
      public const int MReadFieldNumber = 8;
      private bool mRead_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool MRead {
        get { return mRead_; }
        set {
          mRead_ = value;
        }
      }

      /// <summary>Field number for the "mDate" field.</summary>
      public const int MDateFieldNumber = 9;
      private long mDate_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public long MDate {
        get { return mDate_; }
        set {
          mDate_ = value;
        }
      }

      /// <summary>Field number for the "mReadDate" field.</summary>
      public const int MReadDateFieldNumber = 10;
      private long mReadDate_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public long MReadDate {
        get { return mReadDate_; }
        set {
          mReadDate_ = value;
        }
      }

      /// <summary>Field number for the "mService" field.</summary>
      public const int MServiceFieldNumber = 11;
      private string mService_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MService {
        get { return mService_; }
        set {
          mService_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mNewChatRowID" field.</summary>
      public const int MNewChatRowIDFieldNumber = 12;
      private int mNewChatRowID_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MNewChatRowID {
        get { return mNewChatRowID_; }
        set {
          mNewChatRowID_ = value;
        }
      }

      /// <summary>Field number for the "mNewHandRowID" field.</summary>
      public const int MNewHandRowIDFieldNumber = 13;
      private int mNewHandRowID_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MNewHandRowID {
        get { return mNewHandRowID_; }
        set {
          mNewHandRowID_ = value;
        }
      }

      /// <summary>Field number for the "mSubject" field.</summary>
      public const int MSubjectFieldNumber = 14;
      private string mSubject_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MSubject {
        get { return mSubject_; }
        set {
          mSubject_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "hasDelivered" field.</summary>
      public const int HasDeliveredFieldNumber = 15;
      private bool hasDelivered_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool HasDelivered {
        get { return hasDelivered_; }
        set {
          hasDelivered_ = value;
        }
      }

      /// <summary>Field number for the "hasAttachments" field.</summary>
      public const int HasAttachmentsFieldNumber = 16;
      private bool hasAttachments_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool HasAttachments {
        get { return hasAttachments_; }
        set {
          hasAttachments_ = value;
        }
      }

      /// <summary>Field number for the "hasRead" field.</summary>
      public const int HasReadFieldNumber = 17;
      private bool hasRead_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool HasRead {
        get { return hasRead_; }
        set {
          hasRead_ = value;
        }
      }

      /// <summary>Field number for the "hasSent" field.</summary>
      public const int HasSentFieldNumber = 18;
      private bool hasSent_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool HasSent {
        get { return hasSent_; }
        set {
          hasSent_ = value;
        }
      }

      /// <summary>Field number for the "mAccountLogin" field.</summary>
      public const int MAccountLoginFieldNumber = 19;
      private string mAccountLogin_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MAccountLogin {
        get { return mAccountLogin_; }
        set {
          mAccountLogin_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mBox" field.</summary>
      public const int MBoxFieldNumber = 50;
      private int mBox_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MBox {
        get { return mBox_; }
        set {
          mBox_ = value;
        }
      }

      /// <summary>Field number for the "mSubCs" field.</summary>
      public const int MSubCsFieldNumber = 51;
      private int mSubCs_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MSubCs {
        get { return mSubCs_; }
        set {
          mSubCs_ = value;
        }
      }

      /// <summary>Field number for the "mVersion" field.</summary>
      public const int MVersionFieldNumber = 52;
      private int mVersion_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MVersion {
        get { return mVersion_; }
        set {
          mVersion_ = value;
        }
      }

      /// <summary>Field number for the "mPri" field.</summary>
      public const int MPriFieldNumber = 53;
      private int mPri_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MPri {
        get { return mPri_; }
        set {
          mPri_ = value;
        }
      }

      /// <summary>Field number for the "mSize" field.</summary>
      public const int MSizeFieldNumber = 54;
      private int mSize_;
      [global::System.Diagnostics.DebuggerNonUserCode]
      public int MSize {
        get { return mSize_; }
        set {
          mSize_ = value;
        }
      }

      /// <summary>Field number for the "mTrId" field.</summary>
      public const int MTrIdFieldNumber = 55;
      private string mTrId_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MTrId {
        get { return mTrId_; }
        set {
          mTrId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mSubName" field.</summary>
      public const int MSubNameFieldNumber = 56;
      private string mSubName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MSubName {
        get { return mSubName_; }
        set {
          mSubName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mCtt" field.</summary>
      public const int MCttFieldNumber = 57;
      private string mCtt_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MCtt {
        get { return mCtt_; }
        set {
          mCtt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "mMCls" field.</summary>
      public const int MMClsFieldNumber = 58;
      private string mMCls_ = "";
      [global::System.Diagnostics.DebuggerNonUserCode]
      public string MMCls {
        get { return mMCls_; }
        set {
          mMCls_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "address" field.</summary>
      public const int AddressFieldNumber = 100;
      private static readonly pb::FieldCodec<global::IMBSMSChat.Types.Message.Types.Address> _repeated_address_codec
          = pb::FieldCodec.ForMessage(802, global::IMBSMSChat.Types.Message.Types.Address.Parser);
      private readonly pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Address> address_ = new pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Address>();
      [global::System.Diagnostics.DebuggerNonUserCode]
      public pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Address> Address {
        get { return address_; }
      }

      /// <summary>Field number for the "attachment" field.</summary>
      public const int AttachmentFieldNumber = 101;
      private static readonly pb::FieldCodec<global::IMBSMSChat.Types.Message.Types.Attachment> _repeated_attachment_codec
          = pb::FieldCodec.ForMessage(810, global::IMBSMSChat.Types.Message.Types.Attachment.Parser);
      private readonly pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment> attachment_ = new pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment>();
      [global::System.Diagnostics.DebuggerNonUserCode]
      public pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment> Attachment {
        get { return attachment_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override bool Equals(object other) {
        return Equals(other as Message);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public bool Equals(Message other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (MId != other.MId) return false;
        if (MChatId != other.MChatId) return false;
        if (MStatus != other.MStatus) return false;
        if (MKindType != other.MKindType) return false;
        if (MType != other.MType) return false;
        if (MName != other.MName) return false;
        if (MAddress != other.MAddress) return false;
        if (MRead != other.MRead) return false;
        if (MDate != other.MDate) return false;
        if (MReadDate != other.MReadDate) return false;
        if (MService != other.MService) return false;
        if (MNewChatRowID != other.MNewChatRowID) return false;
        if (MNewHandRowID != other.MNewHandRowID) return false;
        if (MSubject != other.MSubject) return false;
        if (HasDelivered != other.HasDelivered) return false;
        if (HasAttachments != other.HasAttachments) return false;
        if (HasRead != other.HasRead) return false;
        if (HasSent != other.HasSent) return false;
        if (MAccountLogin != other.MAccountLogin) return false;
        if (MBox != other.MBox) return false;
        if (MSubCs != other.MSubCs) return false;
        if (MVersion != other.MVersion) return false;
        if (MPri != other.MPri) return false;
        if (MSize != other.MSize) return false;
        if (MTrId != other.MTrId) return false;
        if (MSubName != other.MSubName) return false;
        if (MCtt != other.MCtt) return false;
        if (MMCls != other.MMCls) return false;
        if(!address_.Equals(other.address_)) return false;
        if(!attachment_.Equals(other.attachment_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override int GetHashCode() {
        int hash = 1;
        if (MId != 0) hash ^= MId.GetHashCode();
        if (MChatId != 0) hash ^= MChatId.GetHashCode();
        if (MStatus != 0) hash ^= MStatus.GetHashCode();
        if (MKindType != 0) hash ^= MKindType.GetHashCode();
        if (MType != 0) hash ^= MType.GetHashCode();
        if (MName.Length != 0) hash ^= MName.GetHashCode();
        if (MAddress.Length != 0) hash ^= MAddress.GetHashCode();
        if (MRead != false) hash ^= MRead.GetHashCode();
        if (MDate != 0L) hash ^= MDate.GetHashCode();
        if (MReadDate != 0L) hash ^= MReadDate.GetHashCode();
        if (MService.Length != 0) hash ^= MService.GetHashCode();
        if (MNewChatRowID != 0) hash ^= MNewChatRowID.GetHashCode();
        if (MNewHandRowID != 0) hash ^= MNewHandRowID.GetHashCode();
        if (MSubject.Length != 0) hash ^= MSubject.GetHashCode();
        if (HasDelivered != false) hash ^= HasDelivered.GetHashCode();
        if (HasAttachments != false) hash ^= HasAttachments.GetHashCode();
        if (HasRead != false) hash ^= HasRead.GetHashCode();
        if (HasSent != false) hash ^= HasSent.GetHashCode();
        if (MAccountLogin.Length != 0) hash ^= MAccountLogin.GetHashCode();
        if (MBox != 0) hash ^= MBox.GetHashCode();
        if (MSubCs != 0) hash ^= MSubCs.GetHashCode();
        if (MVersion != 0) hash ^= MVersion.GetHashCode();
        if (MPri != 0) hash ^= MPri.GetHashCode();
        if (MSize != 0) hash ^= MSize.GetHashCode();
        if (MTrId.Length != 0) hash ^= MTrId.GetHashCode();
        if (MSubName.Length != 0) hash ^= MSubName.GetHashCode();
        if (MCtt.Length != 0) hash ^= MCtt.GetHashCode();
        if (MMCls.Length != 0) hash ^= MMCls.GetHashCode();
        hash ^= address_.GetHashCode();
        hash ^= attachment_.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (MId != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(MId);
        }
        if (MChatId != 0) {
          output.WriteRawTag(16);
          output.WriteInt32(MChatId);
        }
        if (MStatus != 0) {
          output.WriteRawTag(24);
          output.WriteInt32(MStatus);
        }
        if (MKindType != 0) {
          output.WriteRawTag(32);
          output.WriteInt32(MKindType);
        }
        if (MType != 0) {
          output.WriteRawTag(40);
          output.WriteInt32(MType);
        }
        if (MName.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(MName);
        }
        if (MAddress.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(MAddress);
        }
        if (MRead != false) {
          output.WriteRawTag(64);
          output.WriteBool(MRead);
        }
        if (MDate != 0L) {
          output.WriteRawTag(72);
          output.WriteInt64(MDate);
        }
        if (MReadDate != 0L) {
          output.WriteRawTag(80);
          output.WriteInt64(MReadDate);
        }
        if (MService.Length != 0) {
          output.WriteRawTag(90);
          output.WriteString(MService);
        }
        if (MNewChatRowID != 0) {
          output.WriteRawTag(96);
          output.WriteInt32(MNewChatRowID);
        }
        if (MNewHandRowID != 0) {
          output.WriteRawTag(104);
          output.WriteInt32(MNewHandRowID);
        }
        if (MSubject.Length != 0) {
          output.WriteRawTag(114);
          output.WriteString(MSubject);
        }
        if (HasDelivered != false) {
          output.WriteRawTag(120);
          output.WriteBool(HasDelivered);
        }
        if (HasAttachments != false) {
          output.WriteRawTag(128, 1);
          output.WriteBool(HasAttachments);
        }
        if (HasRead != false) {
          output.WriteRawTag(136, 1);
          output.WriteBool(HasRead);
        }
        if (HasSent != false) {
          output.WriteRawTag(144, 1);
          output.WriteBool(HasSent);
        }
        if (MAccountLogin.Length != 0) {
          output.WriteRawTag(154, 1);
          output.WriteString(MAccountLogin);
        }
        if (MBox != 0) {
          output.WriteRawTag(144, 3);
          output.WriteInt32(MBox);
        }
        if (MSubCs != 0) {
          output.WriteRawTag(152, 3);
          output.WriteInt32(MSubCs);
        }
        if (MVersion != 0) {
          output.WriteRawTag(160, 3);
          output.WriteInt32(MVersion);
        }
        if (MPri != 0) {
          output.WriteRawTag(168, 3);
          output.WriteInt32(MPri);
        }
        if (MSize != 0) {
          output.WriteRawTag(176, 3);
          output.WriteInt32(MSize);
        }
        if (MTrId.Length != 0) {
          output.WriteRawTag(186, 3);
          output.WriteString(MTrId);
        }
        if (MSubName.Length != 0) {
          output.WriteRawTag(194, 3);
          output.WriteString(MSubName);
        }
        if (MCtt.Length != 0) {
          output.WriteRawTag(202, 3);
          output.WriteString(MCtt);
        }
        if (MMCls.Length != 0) {
          output.WriteRawTag(210, 3);
          output.WriteString(MMCls);
        }
        address_.WriteTo(ref output, _repeated_address_codec);
        attachment_.WriteTo(ref output, _repeated_attachment_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public int CalculateSize() {
        int size = 0;
        if (MId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MId);
        }
        if (MChatId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MChatId);
        }
        if (MStatus != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MStatus);
        }
        if (MKindType != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MKindType);
        }
        if (MType != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MType);
        }
        if (MName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(MName);
        }
        if (MAddress.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(MAddress);
        }
        if (MRead != false) {
          size += 1 + 1;
        }
        if (MDate != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(MDate);
        }
        if (MReadDate != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(MReadDate);
        }
        if (MService.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(MService);
        }
        if (MNewChatRowID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MNewChatRowID);
        }
        if (MNewHandRowID != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(MNewHandRowID);
        }
        if (MSubject.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(MSubject);
        }
        if (HasDelivered != false) {
          size += 1 + 1;
        }
        if (HasAttachments != false) {
          size += 2 + 1;
        }
        if (HasRead != false) {
          size += 2 + 1;
        }
        if (HasSent != false) {
          size += 2 + 1;
        }
        if (MAccountLogin.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(MAccountLogin);
        }
        if (MBox != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MBox);
        }
        if (MSubCs != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MSubCs);
        }
        if (MVersion != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MVersion);
        }
        if (MPri != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MPri);
        }
        if (MSize != 0) {
          size += 2 + pb::CodedOutputStream.ComputeInt32Size(MSize);
        }
        if (MTrId.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(MTrId);
        }
        if (MSubName.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(MSubName);
        }
        if (MCtt.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(MCtt);
        }
        if (MMCls.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(MMCls);
        }
        size += address_.CalculateSize(_repeated_address_codec);
        size += attachment_.CalculateSize(_repeated_attachment_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void MergeFrom(Message other) {
        if (other == null) {
          return;
        }
        if (other.MId != 0) {
          MId = other.MId;
        }
        if (other.MChatId != 0) {
          MChatId = other.MChatId;
        }
        if (other.MStatus != 0) {
          MStatus = other.MStatus;
        }
        if (other.MKindType != 0) {
          MKindType = other.MKindType;
        }
        if (other.MType != 0) {
          MType = other.MType;
        }
        if (other.MName.Length != 0) {
          MName = other.MName;
        }
        if (other.MAddress.Length != 0) {
          MAddress = other.MAddress;
        }
        if (other.MRead != false) {
          MRead = other.MRead;
        }
        if (other.MDate != 0L) {
          MDate = other.MDate;
        }
        if (other.MReadDate != 0L) {
          MReadDate = other.MReadDate;
        }
        if (other.MService.Length != 0) {
          MService = other.MService;
        }
        if (other.MNewChatRowID != 0) {
          MNewChatRowID = other.MNewChatRowID;
        }
        if (other.MNewHandRowID != 0) {
          MNewHandRowID = other.MNewHandRowID;
        }
        if (other.MSubject.Length != 0) {
          MSubject = other.MSubject;
        }
        if (other.HasDelivered != false) {
          HasDelivered = other.HasDelivered;
        }
        if (other.HasAttachments != false) {
          HasAttachments = other.HasAttachments;
        }
        if (other.HasRead != false) {
          HasRead = other.HasRead;
        }
        if (other.HasSent != false) {
          HasSent = other.HasSent;
        }
        if (other.MAccountLogin.Length != 0) {
          MAccountLogin = other.MAccountLogin;
        }
        if (other.MBox != 0) {
          MBox = other.MBox;
        }
        if (other.MSubCs != 0) {
          MSubCs = other.MSubCs;
        }
        if (other.MVersion != 0) {
          MVersion = other.MVersion;
        }
        if (other.MPri != 0) {
          MPri = other.MPri;
        }
        if (other.MSize != 0) {
          MSize = other.MSize;
        }
        if (other.MTrId.Length != 0) {
          MTrId = other.MTrId;
        }
        if (other.MSubName.Length != 0) {
          MSubName = other.MSubName;
        }
        if (other.MCtt.Length != 0) {
          MCtt = other.MCtt;
        }
        if (other.MMCls.Length != 0) {
          MMCls = other.MMCls;
        }
        address_.Add(other.address_);
        attachment_.Add(other.attachment_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCode]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCode]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              MId = input.ReadInt32();
              break;
            }
            case 16: {
              MChatId = input.ReadInt32();
              break;
            }
            case 24: {
              MStatus = input.ReadInt32();
              break;
            }
            case 32: {
              MKindType = input.ReadInt32();
              break;
            }
            case 40: {
              MType = input.ReadInt32();
              break;
            }
            case 50: {
              MName = input.ReadString();
              break;
            }
            case 58: {
              MAddress = input.ReadString();
              break;
            }
            case 64: {
              MRead = input.ReadBool();
              break;
            }
            case 72: {
              MDate = input.ReadInt64();
              break;
            }
            case 80: {
              MReadDate = input.ReadInt64();
              break;
            }
            case 90: {
              MService = input.ReadString();
              break;
            }
            case 96: {
              MNewChatRowID = input.ReadInt32();
              break;
            }
            case 104: {
              MNewHandRowID = input.ReadInt32();
              break;
            }
            case 114: {
              MSubject = input.ReadString();
              break;
            }
            case 120: {
              HasDelivered = input.ReadBool();
              break;
            }
            case 128: {
              HasAttachments = input.ReadBool();
              break;
            }
            case 136: {
              HasRead = input.ReadBool();
              break;
            }
            case 144: {
              HasSent = input.ReadBool();
              break;
            }
            case 154: {
              MAccountLogin = input.ReadString();
              break;
            }
            case 400: {
              MBox = input.ReadInt32();
              break;
            }
            case 408: {
              MSubCs = input.ReadInt32();
              break;
            }
            case 416: {
              MVersion = input.ReadInt32();
              break;
            }
            case 424: {
              MPri = input.ReadInt32();
              break;
            }
            case 432: {
              MSize = input.ReadInt32();
              break;
            }
            case 442: {
              MTrId = input.ReadString();
              break;
            }
            case 450: {
              MSubName = input.ReadString();
              break;
            }
            case 458: {
              MCtt = input.ReadString();
              break;
            }
            case 466: {
              MMCls = input.ReadString();
              break;
            }
            case 802: {
              address_.AddEntriesFrom(ref input, _repeated_address_codec);
              break;
            }
            case 810: {
              attachment_.AddEntriesFrom(ref input, _repeated_attachment_codec);
              break;
            }
          }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the Message message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static partial class Types {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public sealed partial class Address : pb::IMessage<Address>
            #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
            , pb::IBufferMessage
            #endif
        {
          private static readonly pb::MessageParser<Address> _parser = new pb::MessageParser<Address>(() => new Address());
          private pb::UnknownFieldSet _unknownFields;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public static pb::MessageParser<Address> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public static pbr::MessageDescriptor Descriptor {
            get { return global::IMBSMSChat.Types.Message.Descriptor.NestedTypes[0]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Address() {
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Address(Address other) : this() {
            aType_ = other.aType_;
            aCharset_ = other.aCharset_;
            aNumber_ = other.aNumber_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Address Clone() {
            return new Address(this);
          }

          /// <summary>Field number for the "aType" field.</summary>
          public const int ATypeFieldNumber = 1;
          private int aType_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public int AType {
            get { return aType_; }
            set {
              aType_ = value;
            }
          }

          /// <summary>Field number for the "aCharset" field.</summary>
          public const int ACharsetFieldNumber = 2;
          private int aCharset_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public int ACharset {
            get { return aCharset_; }
            set {
              aCharset_ = value;
            }
          }

          /// <summary>Field number for the "aNumber" field.</summary>
          public const int ANumberFieldNumber = 3;
          private string aNumber_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string ANumber {
            get { return aNumber_; }
            set {
              aNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override bool Equals(object other) {
            return Equals(other as Address);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public bool Equals(Address other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            if (AType != other.AType) return false;
            if (ACharset != other.ACharset) return false;
            if (ANumber != other.ANumber) return false;
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override int GetHashCode() {
            int hash = 1;
            if (AType != 0) hash ^= AType.GetHashCode();
            if (ACharset != 0) hash ^= ACharset.GetHashCode();
            if (ANumber.Length != 0) hash ^= ANumber.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCode]
          void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (AType != 0) {
              output.WriteRawTag(8);
              output.WriteInt32(AType);
            }
            if (ACharset != 0) {
              output.WriteRawTag(16);
              output.WriteInt32(ACharset);
            }
            if (ANumber.Length != 0) {
              output.WriteRawTag(26);
              output.WriteString(ANumber);
            }
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public int CalculateSize() {
            int size = 0;
            if (AType != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(AType);
            }
            if (ACharset != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ACharset);
            }
            if (ANumber.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ANumber);
            }
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void MergeFrom(Address other) {
            if (other == null) {
              return;
            }
            if (other.AType != 0) {
              AType = other.AType;
            }
            if (other.ACharset != 0) {
              ACharset = other.ACharset;
            }
            if (other.ANumber.Length != 0) {
              ANumber = other.ANumber;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCode]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                  _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                  break;
                case 8: {
                  AType = input.ReadInt32();
                  break;
                }
                case 16: {
                  ACharset = input.ReadInt32();
                  break;
                }
                case 26: {
                  ANumber = input.ReadString();
                  break;
                }
              }
            }
          }

        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public sealed partial class Attachment : pb::IMessage<Attachment>
            #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
            , pb::IBufferMessage
            #endif
        {
          private static readonly pb::MessageParser<Attachment> _parser = new pb::MessageParser<Attachment>(() => new Attachment());
          private pb::UnknownFieldSet _unknownFields;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public static pb::MessageParser<Attachment> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public static pbr::MessageDescriptor Descriptor {
            get { return global::IMBSMSChat.Types.Message.Descriptor.NestedTypes[1]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Attachment() {
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Attachment(Attachment other) : this() {
            aSeq_ = other.aSeq_;
            aCharset_ = other.aCharset_;
            aPartId_ = other.aPartId_;
            aPartName_ = other.aPartName_;
            aCt_ = other.aCt_;
            aCid_ = other.aCid_;
            aCl_ = other.aCl_;
            aText_ = other.aText_;
            aName_ = other.aName_;
            aUrl_ = other.aUrl_;
            aPath_ = other.aPath_;
            aUtiName_ = other.aUtiName_;
            aDate_ = other.aDate_;
            aData_ = other.aData_;
            aSize_ = other.aSize_;
            aDownloadUrl_ = other.aDownloadUrl_;
            detail_ = other.detail_.Clone();
            random_ = other.random_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public Attachment Clone() {
            return new Attachment(this);
          }

          /// <summary>Field number for the "aSeq" field.</summary>
          public const int ASeqFieldNumber = 1;
          private int aSeq_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public int ASeq {
            get { return aSeq_; }
            set {
              aSeq_ = value;
            }
          }

          /// <summary>Field number for the "aCharset" field.</summary>
          public const int ACharsetFieldNumber = 2;
          private int aCharset_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public int ACharset {
            get { return aCharset_; }
            set {
              aCharset_ = value;
            }
          }

          /// <summary>Field number for the "aPartId" field.</summary>
          public const int APartIdFieldNumber = 3;
          private long aPartId_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public long APartId {
            get { return aPartId_; }
            set {
              aPartId_ = value;
            }
          }

          /// <summary>Field number for the "aPartName" field.</summary>
          public const int APartNameFieldNumber = 4;
          private string aPartName_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string APartName {
            get { return aPartName_; }
            set {
              aPartName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aCt" field.</summary>
          public const int ACtFieldNumber = 5;
          private string aCt_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string ACt {
            get { return aCt_; }
            set {
              aCt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aCid" field.</summary>
          public const int ACidFieldNumber = 6;
          private string aCid_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string ACid {
            get { return aCid_; }
            set {
              aCid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aCl" field.</summary>
          public const int AClFieldNumber = 7;
          private string aCl_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string ACl {
            get { return aCl_; }
            set {
              aCl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aText" field.</summary>
          public const int ATextFieldNumber = 8;
          private string aText_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string AText {
            get { return aText_; }
            set {
              aText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aName" field.</summary>
          public const int ANameFieldNumber = 9;
          private string aName_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string AName {
            get { return aName_; }
            set {
              aName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aUrl" field.</summary>
          public const int AUrlFieldNumber = 10;
          private string aUrl_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string AUrl {
            get { return aUrl_; }
            set {
              aUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aPath" field.</summary>
          public const int APathFieldNumber = 11;
          private string aPath_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string APath {
            get { return aPath_; }
            set {
              aPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aUtiName" field.</summary>
          public const int AUtiNameFieldNumber = 12;
          private string aUtiName_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string AUtiName {
            get { return aUtiName_; }
            set {
              aUtiName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aDate" field.</summary>
          public const int ADateFieldNumber = 13;
          private long aDate_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public long ADate {
            get { return aDate_; }
            set {
              aDate_ = value;
            }
          }

          /// <summary>Field number for the "aData" field.</summary>
          public const int ADataFieldNumber = 14;
          private pb::ByteString aData_ = pb::ByteString.Empty;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public pb::ByteString AData {
            get { return aData_; }
            set {
              aData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "aSize" field.</summary>
          public const int ASizeFieldNumber = 15;
          private long aSize_;
          [global::System.Diagnostics.DebuggerNonUserCode]
          public long ASize {
            get { return aSize_; }
            set {
              aSize_ = value;
            }
          }

          /// <summary>Field number for the "aDownloadUrl" field.</summary>
          public const int ADownloadUrlFieldNumber = 16;
          private string aDownloadUrl_ = "";
          [global::System.Diagnostics.DebuggerNonUserCode]
          public string ADownloadUrl {
            get { return aDownloadUrl_; }
            set {
              aDownloadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "detail" field.</summary>
          public const int DetailFieldNumber = 100;
          private static readonly pb::FieldCodec<global::AttachmentDetail> _repeated_detail_codec
              = pb::FieldCodec.ForMessage(802, global::AttachmentDetail.Parser);
          private readonly pbc::RepeatedField<global::AttachmentDetail> detail_ = new pbc::RepeatedField<global::AttachmentDetail>();
          [global::System.Diagnostics.DebuggerNonUserCode]
          public pbc::RepeatedField<global::AttachmentDetail> Detail {
            get { return detail_; }
          }

          /// <summary>Field number for the "random" field.</summary>
          public const int RandomFieldNumber = 101;
          private static readonly pb::FieldCodec<global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random> _repeated_random_codec
              = pb::FieldCodec.ForMessage(810, global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random.Parser);
          private readonly pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random> random_ = new pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random>();
          [global::System.Diagnostics.DebuggerNonUserCode]
          public pbc::RepeatedField<global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random> Random {
            get { return random_; }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override bool Equals(object other) {
            return Equals(other as Attachment);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public bool Equals(Attachment other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            if (ASeq != other.ASeq) return false;
            if (ACharset != other.ACharset) return false;
            if (APartId != other.APartId) return false;
            if (APartName != other.APartName) return false;
            if (ACt != other.ACt) return false;
            if (ACid != other.ACid) return false;
            if (ACl != other.ACl) return false;
            if (AText != other.AText) return false;
            if (AName != other.AName) return false;
            if (AUrl != other.AUrl) return false;
            if (APath != other.APath) return false;
            if (AUtiName != other.AUtiName) return false;
            if (ADate != other.ADate) return false;
            if (AData != other.AData) return false;
            if (ASize != other.ASize) return false;
            if (ADownloadUrl != other.ADownloadUrl) return false;
            if(!detail_.Equals(other.detail_)) return false;
            if(!random_.Equals(other.random_)) return false;
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override int GetHashCode() {
            int hash = 1;
            if (ASeq != 0) hash ^= ASeq.GetHashCode();
            if (ACharset != 0) hash ^= ACharset.GetHashCode();
            if (APartId != 0L) hash ^= APartId.GetHashCode();
            if (APartName.Length != 0) hash ^= APartName.GetHashCode();
            if (ACt.Length != 0) hash ^= ACt.GetHashCode();
            if (ACid.Length != 0) hash ^= ACid.GetHashCode();
            if (ACl.Length != 0) hash ^= ACl.GetHashCode();
            if (AText.Length != 0) hash ^= AText.GetHashCode();
            if (AName.Length != 0) hash ^= AName.GetHashCode();
            if (AUrl.Length != 0) hash ^= AUrl.GetHashCode();
            if (APath.Length != 0) hash ^= APath.GetHashCode();
            if (AUtiName.Length != 0) hash ^= AUtiName.GetHashCode();
            if (ADate != 0L) hash ^= ADate.GetHashCode();
            if (AData.Length != 0) hash ^= AData.GetHashCode();
            if (ASize != 0L) hash ^= ASize.GetHashCode();
            if (ADownloadUrl.Length != 0) hash ^= ADownloadUrl.GetHashCode();
            hash ^= detail_.GetHashCode();
            hash ^= random_.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCode]
          void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (ASeq != 0) {
              output.WriteRawTag(8);
              output.WriteInt32(ASeq);
            }
            if (ACharset != 0) {
              output.WriteRawTag(16);
              output.WriteInt32(ACharset);
            }
            if (APartId != 0L) {
              output.WriteRawTag(24);
              output.WriteInt64(APartId);
            }
            if (APartName.Length != 0) {
              output.WriteRawTag(34);
              output.WriteString(APartName);
            }
            if (ACt.Length != 0) {
              output.WriteRawTag(42);
              output.WriteString(ACt);
            }
            if (ACid.Length != 0) {
              output.WriteRawTag(50);
              output.WriteString(ACid);
            }
            if (ACl.Length != 0) {
              output.WriteRawTag(58);
              output.WriteString(ACl);
            }
            if (AText.Length != 0) {
              output.WriteRawTag(66);
              output.WriteString(AText);
            }
            if (AName.Length != 0) {
              output.WriteRawTag(74);
              output.WriteString(AName);
            }
            if (AUrl.Length != 0) {
              output.WriteRawTag(82);
              output.WriteString(AUrl);
            }
            if (APath.Length != 0) {
              output.WriteRawTag(90);
              output.WriteString(APath);
            }
            if (AUtiName.Length != 0) {
              output.WriteRawTag(98);
              output.WriteString(AUtiName);
            }
            if (ADate != 0L) {
              output.WriteRawTag(104);
              output.WriteInt64(ADate);
            }
            if (AData.Length != 0) {
              output.WriteRawTag(114);
              output.WriteBytes(AData);
            }
            if (ASize != 0L) {
              output.WriteRawTag(120);
              output.WriteInt64(ASize);
            }
            if (ADownloadUrl.Length != 0) {
              output.WriteRawTag(130, 1);
              output.WriteString(ADownloadUrl);
            }
            detail_.WriteTo(ref output, _repeated_detail_codec);
            random_.WriteTo(ref output, _repeated_random_codec);
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public int CalculateSize() {
            int size = 0;
            if (ASeq != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ASeq);
            }
            if (ACharset != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ACharset);
            }
            if (APartId != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(APartId);
            }
            if (APartName.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(APartName);
            }
            if (ACt.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ACt);
            }
            if (ACid.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ACid);
            }
            if (ACl.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ACl);
            }
            if (AText.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(AText);
            }
            if (AName.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(AName);
            }
            if (AUrl.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(AUrl);
            }
            if (APath.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(APath);
            }
            if (AUtiName.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(AUtiName);
            }
            if (ADate != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(ADate);
            }
            if (AData.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeBytesSize(AData);
            }
            if (ASize != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(ASize);
            }
            if (ADownloadUrl.Length != 0) {
              size += 2 + pb::CodedOutputStream.ComputeStringSize(ADownloadUrl);
            }
            size += detail_.CalculateSize(_repeated_detail_codec);
            size += random_.CalculateSize(_repeated_random_codec);
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void MergeFrom(Attachment other) {
            if (other == null) {
              return;
            }
            if (other.ASeq != 0) {
              ASeq = other.ASeq;
            }
            if (other.ACharset != 0) {
              ACharset = other.ACharset;
            }
            if (other.APartId != 0L) {
              APartId = other.APartId;
            }
            if (other.APartName.Length != 0) {
              APartName = other.APartName;
            }
            if (other.ACt.Length != 0) {
              ACt = other.ACt;
            }
            if (other.ACid.Length != 0) {
              ACid = other.ACid;
            }
            if (other.ACl.Length != 0) {
              ACl = other.ACl;
            }
            if (other.AText.Length != 0) {
              AText = other.AText;
            }
            if (other.AName.Length != 0) {
              AName = other.AName;
            }
            if (other.AUrl.Length != 0) {
              AUrl = other.AUrl;
            }
            if (other.APath.Length != 0) {
              APath = other.APath;
            }
            if (other.AUtiName.Length != 0) {
              AUtiName = other.AUtiName;
            }
            if (other.ADate != 0L) {
              ADate = other.ADate;
            }
            if (other.AData.Length != 0) {
              AData = other.AData;
            }
            if (other.ASize != 0L) {
              ASize = other.ASize;
            }
            if (other.ADownloadUrl.Length != 0) {
              ADownloadUrl = other.ADownloadUrl;
            }
            detail_.Add(other.detail_);
            random_.Add(other.random_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCode]
          public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCode]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                  _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                  break;
                case 8: {
                  ASeq = input.ReadInt32();
                  break;
                }
                case 16: {
                  ACharset = input.ReadInt32();
                  break;
                }
                case 24: {
                  APartId = input.ReadInt64();
                  break;
                }
                case 34: {
                  APartName = input.ReadString();
                  break;
                }
                case 42: {
                  ACt = input.ReadString();
                  break;
                }
                case 50: {
                  ACid = input.ReadString();
                  break;
                }
                case 58: {
                  ACl = input.ReadString();
                  break;
                }
                case 66: {
                  AText = input.ReadString();
                  break;
                }
                case 74: {
                  AName = input.ReadString();
                  break;
                }
                case 82: {
                  AUrl = input.ReadString();
                  break;
                }
                case 90: {
                  APath = input.ReadString();
                  break;
                }
                case 98: {
                  AUtiName = input.ReadString();
                  break;
                }
                case 104: {
                  ADate = input.ReadInt64();
                  break;
                }
                case 114: {
                  AData = input.ReadBytes();
                  break;
                }
                case 120: {
                  ASize = input.ReadInt64();
                  break;
                }
                case 130: {
                  ADownloadUrl = input.ReadString();
                  break;
                }
                case 802: {
                  detail_.AddEntriesFrom(ref input, _repeated_detail_codec);
                  break;
                }
                case 810: {
                  random_.AddEntriesFrom(ref input, _repeated_random_codec);
                  break;
                }
              }
            }
          }

          #region Nested types
          /// <summary>Container for nested types declared in the Attachment message type.</summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
          public static partial class Types {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public sealed partial class Random : pb::IMessage<Random>
                #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
                , pb::IBufferMessage
                #endif
            {
              private static readonly pb::MessageParser<Random> _parser = new pb::MessageParser<Random>(() => new Random());
              private pb::UnknownFieldSet _unknownFields;
              [global::System.Diagnostics.DebuggerNonUserCode]
              public static pb::MessageParser<Random> Parser { get { return _parser; } }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public static pbr::MessageDescriptor Descriptor {
                get { return global::IMBSMSChat.Types.Message.Types.Attachment.Descriptor.NestedTypes[0]; }
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public Random() {
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public Random(Random other) : this() {
                value_ = other.value_;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public Random Clone() {
                return new Random(this);
              }

              /// <summary>Field number for the "value" field.</summary>
              public const int ValueFieldNumber = 1;
              private string value_ = "";
              [global::System.Diagnostics.DebuggerNonUserCode]
              public string Value {
                get { return value_; }
                set {
                  value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public override bool Equals(object other) {
                return Equals(other as Random);
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public bool Equals(Random other) {
                if (ReferenceEquals(other, null)) {
                  return false;
                }
                if (ReferenceEquals(other, this)) {
                  return true;
                }
                if (Value != other.Value) return false;
                return Equals(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public override int GetHashCode() {
                int hash = 1;
                if (Value.Length != 0) hash ^= Value.GetHashCode();
                if (_unknownFields != null) {
                  hash ^= _unknownFields.GetHashCode();
                }
                return hash;
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public void WriteTo(pb::CodedOutputStream output) {
                output.WriteRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCode]
              void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
                if (Value.Length != 0) {
                  output.WriteRawTag(10);
                  output.WriteString(Value);
                }
                if (_unknownFields != null) {
                  _unknownFields.WriteTo(ref output);
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public int CalculateSize() {
                int size = 0;
                if (Value.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
                }
                if (_unknownFields != null) {
                  size += _unknownFields.CalculateSize();
                }
                return size;
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public void MergeFrom(Random other) {
                if (other == null) {
                  return;
                }
                if (other.Value.Length != 0) {
                  Value = other.Value;
                }
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCode]
              public void MergeFrom(pb::CodedInputStream input) {
                input.ReadRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCode]
              void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
                uint tag;
                while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                      break;
                    case 10: {
                      Value = input.ReadString();
                      break;
                    }
                  }
                }
              }

            }

          }
          #endregion

        }

      }
      #endregion

    }

  }
  #endregion

}

#endregion

#endregion Designer generated code
