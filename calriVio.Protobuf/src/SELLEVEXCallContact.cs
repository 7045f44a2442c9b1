/*
 * IMBCallContact of IMB_Device.proto, the schema SELLEVEXDeviceReflection carries, as a
 * protobuf message in the generated style of the messages beside it. It holds only the fields
 * the program reads or writes, under the schema's numbers and types; any other field is kept
 * in _unknownFields, so it survives a read followed by a write.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
#region Messages
public sealed partial class SELLEVEXCallContact : pb::IMessage<SELLEVEXCallContact>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SELLEVEXCallContact> _parser = new pb::MessageParser<SELLEVEXCallContact>(() => new SELLEVEXCallContact());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXCallContact> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXCallContact() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXCallContact(SELLEVEXCallContact other) : this() {
    ccName_ = other.ccName_;
    ccPhoneNumber_ = other.ccPhoneNumber_;
    history_ = other.history_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXCallContact Clone() {
    return new SELLEVEXCallContact(this);
  }

  /// <summary>Field number for the "ccName" field.</summary>
  public const int CcNameFieldNumber = 2;
  private string ccName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CcName {
    get { return ccName_; }
    set {
      ccName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "ccPhoneNumber" field.</summary>
  public const int CcPhoneNumberFieldNumber = 3;
  private string ccPhoneNumber_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string CcPhoneNumber {
    get { return ccPhoneNumber_; }
    set {
      ccPhoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "history" field.</summary>
  public const int HistoryFieldNumber = 100;
  private static readonly pb::FieldCodec<global::SELLEVEXCallContact.Types.History> _repeated_history_codec
      = pb::FieldCodec.ForMessage(802, global::SELLEVEXCallContact.Types.History.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXCallContact.Types.History> history_ = new pbc::RepeatedField<global::SELLEVEXCallContact.Types.History>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXCallContact.Types.History> History {
    get { return history_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXCallContact);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXCallContact other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CcName != other.CcName) return false;
    if (CcPhoneNumber != other.CcPhoneNumber) return false;
    if(!history_.Equals(other.history_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (CcName.Length != 0) hash ^= CcName.GetHashCode();
    if (CcPhoneNumber.Length != 0) hash ^= CcPhoneNumber.GetHashCode();
    hash ^= history_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (CcName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(CcName);
    }
    if (CcPhoneNumber.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(CcPhoneNumber);
    }
    history_.WriteTo(ref output, _repeated_history_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (CcName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CcName);
    }
    if (CcPhoneNumber.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CcPhoneNumber);
    }
    size += history_.CalculateSize(_repeated_history_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXCallContact other) {
    if (other == null) {
      return;
    }
    if (other.CcName.Length != 0) {
      CcName = other.CcName;
    }
    if (other.CcPhoneNumber.Length != 0) {
      CcPhoneNumber = other.CcPhoneNumber;
    }
    history_.Add(other.history_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 18: {
          CcName = input.ReadString();
          break;
        }
        case 26: {
          CcPhoneNumber = input.ReadString();
          break;
        }
        case 802: {
          history_.AddEntriesFrom(ref input, _repeated_history_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXCallContact message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    public sealed partial class History : pb::IMessage<History>, pb::IBufferMessage {
      private static readonly pb::MessageParser<History> _parser = new pb::MessageParser<History>(() => new History());
      private pb::UnknownFieldSet _unknownFields;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<History> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        get { return global::SELLEVEXCallContact.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public History() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public History(History other) : this() {
        hId_ = other.hId_;
        hName_ = other.hName_;
        hPhoneNumber_ = other.hPhoneNumber_;
        hDate_ = other.hDate_;
        hType_ = other.hType_;
        hDuration_ = other.hDuration_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public History Clone() {
        return new History(this);
      }

      /// <summary>Field number for the "hId" field.</summary>
      public const int HIdFieldNumber = 1;
      private int hId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int HId {
        get { return hId_; }
        set {
          hId_ = value;
        }
      }

      /// <summary>Field number for the "hName" field.</summary>
      public const int HNameFieldNumber = 2;
      private string hName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string HName {
        get { return hName_; }
        set {
          hName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "hPhoneNumber" field.</summary>
      public const int HPhoneNumberFieldNumber = 3;
      private string hPhoneNumber_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string HPhoneNumber {
        get { return hPhoneNumber_; }
        set {
          hPhoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "hDate" field.</summary>
      public const int HDateFieldNumber = 4;
      private long hDate_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long HDate {
        get { return hDate_; }
        set {
          hDate_ = value;
        }
      }

      /// <summary>Field number for the "hType" field.</summary>
      public const int HTypeFieldNumber = 8;
      private string hType_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string HType {
        get { return hType_; }
        set {
          hType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "hDuration" field.</summary>
      public const int HDurationFieldNumber = 9;
      private long hDuration_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long HDuration {
        get { return hDuration_; }
        set {
          hDuration_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as History);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(History other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (HId != other.HId) return false;
        if (HName != other.HName) return false;
        if (HPhoneNumber != other.HPhoneNumber) return false;
        if (HDate != other.HDate) return false;
        if (HType != other.HType) return false;
        if (HDuration != other.HDuration) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        if (HId != 0) hash ^= HId.GetHashCode();
        if (HName.Length != 0) hash ^= HName.GetHashCode();
        if (HPhoneNumber.Length != 0) hash ^= HPhoneNumber.GetHashCode();
        if (HDate != 0) hash ^= HDate.GetHashCode();
        if (HType.Length != 0) hash ^= HType.GetHashCode();
        if (HDuration != 0) hash ^= HDuration.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        if (HId != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(HId);
        }
        if (HName.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(HName);
        }
        if (HPhoneNumber.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(HPhoneNumber);
        }
        if (HDate != 0) {
          output.WriteRawTag(32);
          output.WriteInt64(HDate);
        }
        if (HType.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(HType);
        }
        if (HDuration != 0) {
          output.WriteRawTag(72);
          output.WriteInt64(HDuration);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (HId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(HId);
        }
        if (HName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HName);
        }
        if (HPhoneNumber.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HPhoneNumber);
        }
        if (HDate != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(HDate);
        }
        if (HType.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(HType);
        }
        if (HDuration != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(HDuration);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(History other) {
        if (other == null) {
          return;
        }
        if (other.HId != 0) {
          HId = other.HId;
        }
        if (other.HName.Length != 0) {
          HName = other.HName;
        }
        if (other.HPhoneNumber.Length != 0) {
          HPhoneNumber = other.HPhoneNumber;
        }
        if (other.HDate != 0) {
          HDate = other.HDate;
        }
        if (other.HType.Length != 0) {
          HType = other.HType;
        }
        if (other.HDuration != 0) {
          HDuration = other.HDuration;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              HId = input.ReadInt32();
              break;
            }
            case 18: {
              HName = input.ReadString();
              break;
            }
            case 26: {
              HPhoneNumber = input.ReadString();
              break;
            }
            case 32: {
              HDate = input.ReadInt64();
              break;
            }
            case 66: {
              HType = input.ReadString();
              break;
            }
            case 72: {
              HDuration = input.ReadInt64();
              break;
            }
          }
        }
      }
    }

  }
  #endregion
}

#endregion

#endregion Designer generated code
