/*
 * IMBDocument of IMB_Device.proto, the schema SELLEVEXDeviceReflection carries, as a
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
public sealed partial class SELLEVEXDocument : pb::IMessage<SELLEVEXDocument>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SELLEVEXDocument> _parser = new pb::MessageParser<SELLEVEXDocument>(() => new SELLEVEXDocument());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXDocument> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[9]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXDocument() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXDocument(SELLEVEXDocument other) : this() {
    dName_ = other.dName_;
    dParentName_ = other.dParentName_;
    dDownloadUrl_ = other.dDownloadUrl_;
    dCreateTime_ = other.dCreateTime_;
    dFileSize_ = other.dFileSize_;
    dPath_ = other.dPath_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXDocument Clone() {
    return new SELLEVEXDocument(this);
  }

  /// <summary>Field number for the "dName" field.</summary>
  public const int DNameFieldNumber = 1;
  private string dName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DName {
    get { return dName_; }
    set {
      dName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "dParentName" field.</summary>
  public const int DParentNameFieldNumber = 2;
  private string dParentName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DParentName {
    get { return dParentName_; }
    set {
      dParentName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "dDownloadUrl" field.</summary>
  public const int DDownloadUrlFieldNumber = 7;
  private string dDownloadUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DDownloadUrl {
    get { return dDownloadUrl_; }
    set {
      dDownloadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "dCreateTime" field.</summary>
  public const int DCreateTimeFieldNumber = 9;
  private long dCreateTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long DCreateTime {
    get { return dCreateTime_; }
    set {
      dCreateTime_ = value;
    }
  }

  /// <summary>Field number for the "dFileSize" field.</summary>
  public const int DFileSizeFieldNumber = 11;
  private long dFileSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long DFileSize {
    get { return dFileSize_; }
    set {
      dFileSize_ = value;
    }
  }

  /// <summary>Field number for the "dPath" field.</summary>
  public const int DPathFieldNumber = 14;
  private string dPath_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string DPath {
    get { return dPath_; }
    set {
      dPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXDocument);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXDocument other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (DName != other.DName) return false;
    if (DParentName != other.DParentName) return false;
    if (DDownloadUrl != other.DDownloadUrl) return false;
    if (DCreateTime != other.DCreateTime) return false;
    if (DFileSize != other.DFileSize) return false;
    if (DPath != other.DPath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (DName.Length != 0) hash ^= DName.GetHashCode();
    if (DParentName.Length != 0) hash ^= DParentName.GetHashCode();
    if (DDownloadUrl.Length != 0) hash ^= DDownloadUrl.GetHashCode();
    if (DCreateTime != 0) hash ^= DCreateTime.GetHashCode();
    if (DFileSize != 0) hash ^= DFileSize.GetHashCode();
    if (DPath.Length != 0) hash ^= DPath.GetHashCode();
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
    if (DName.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(DName);
    }
    if (DParentName.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(DParentName);
    }
    if (DDownloadUrl.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(DDownloadUrl);
    }
    if (DCreateTime != 0) {
      output.WriteRawTag(72);
      output.WriteInt64(DCreateTime);
    }
    if (DFileSize != 0) {
      output.WriteRawTag(88);
      output.WriteInt64(DFileSize);
    }
    if (DPath.Length != 0) {
      output.WriteRawTag(114);
      output.WriteString(DPath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (DName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DName);
    }
    if (DParentName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DParentName);
    }
    if (DDownloadUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DDownloadUrl);
    }
    if (DCreateTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(DCreateTime);
    }
    if (DFileSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(DFileSize);
    }
    if (DPath.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(DPath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXDocument other) {
    if (other == null) {
      return;
    }
    if (other.DName.Length != 0) {
      DName = other.DName;
    }
    if (other.DParentName.Length != 0) {
      DParentName = other.DParentName;
    }
    if (other.DDownloadUrl.Length != 0) {
      DDownloadUrl = other.DDownloadUrl;
    }
    if (other.DCreateTime != 0) {
      DCreateTime = other.DCreateTime;
    }
    if (other.DFileSize != 0) {
      DFileSize = other.DFileSize;
    }
    if (other.DPath.Length != 0) {
      DPath = other.DPath;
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
        case 10: {
          DName = input.ReadString();
          break;
        }
        case 18: {
          DParentName = input.ReadString();
          break;
        }
        case 58: {
          DDownloadUrl = input.ReadString();
          break;
        }
        case 72: {
          DCreateTime = input.ReadInt64();
          break;
        }
        case 88: {
          DFileSize = input.ReadInt64();
          break;
        }
        case 114: {
          DPath = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
