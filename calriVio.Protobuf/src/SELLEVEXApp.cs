/*
 * IMBApp of IMB_Device.proto, the schema SELLEVEXDeviceReflection carries, as a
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
public sealed partial class SELLEVEXApp : pb::IMessage<SELLEVEXApp>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SELLEVEXApp> _parser = new pb::MessageParser<SELLEVEXApp>(() => new SELLEVEXApp());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXApp> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[10]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXApp() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXApp(SELLEVEXApp other) : this() {
    aSize_ = other.aSize_;
    aName_ = other.aName_;
    aPackageName_ = other.aPackageName_;
    aVersion_ = other.aVersion_;
    aDownloadUrl_ = other.aDownloadUrl_;
    aPath_ = other.aPath_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXApp Clone() {
    return new SELLEVEXApp(this);
  }

  /// <summary>Field number for the "aSize" field.</summary>
  public const int ASizeFieldNumber = 4;
  private long aSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long ASize {
    get { return aSize_; }
    set {
      aSize_ = value;
    }
  }

  /// <summary>Field number for the "aName" field.</summary>
  public const int ANameFieldNumber = 5;
  private string aName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AName {
    get { return aName_; }
    set {
      aName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "aPackageName" field.</summary>
  public const int APackageNameFieldNumber = 6;
  private string aPackageName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string APackageName {
    get { return aPackageName_; }
    set {
      aPackageName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "aVersion" field.</summary>
  public const int AVersionFieldNumber = 7;
  private string aVersion_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AVersion {
    get { return aVersion_; }
    set {
      aVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "aDownloadUrl" field.</summary>
  public const int ADownloadUrlFieldNumber = 10;
  private string aDownloadUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string ADownloadUrl {
    get { return aDownloadUrl_; }
    set {
      aDownloadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "aPath" field.</summary>
  public const int APathFieldNumber = 13;
  private string aPath_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string APath {
    get { return aPath_; }
    set {
      aPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXApp);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXApp other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ASize != other.ASize) return false;
    if (AName != other.AName) return false;
    if (APackageName != other.APackageName) return false;
    if (AVersion != other.AVersion) return false;
    if (ADownloadUrl != other.ADownloadUrl) return false;
    if (APath != other.APath) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (ASize != 0) hash ^= ASize.GetHashCode();
    if (AName.Length != 0) hash ^= AName.GetHashCode();
    if (APackageName.Length != 0) hash ^= APackageName.GetHashCode();
    if (AVersion.Length != 0) hash ^= AVersion.GetHashCode();
    if (ADownloadUrl.Length != 0) hash ^= ADownloadUrl.GetHashCode();
    if (APath.Length != 0) hash ^= APath.GetHashCode();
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
    if (ASize != 0) {
      output.WriteRawTag(32);
      output.WriteInt64(ASize);
    }
    if (AName.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(AName);
    }
    if (APackageName.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(APackageName);
    }
    if (AVersion.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(AVersion);
    }
    if (ADownloadUrl.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(ADownloadUrl);
    }
    if (APath.Length != 0) {
      output.WriteRawTag(106);
      output.WriteString(APath);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (ASize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(ASize);
    }
    if (AName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AName);
    }
    if (APackageName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(APackageName);
    }
    if (AVersion.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AVersion);
    }
    if (ADownloadUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ADownloadUrl);
    }
    if (APath.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(APath);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXApp other) {
    if (other == null) {
      return;
    }
    if (other.ASize != 0) {
      ASize = other.ASize;
    }
    if (other.AName.Length != 0) {
      AName = other.AName;
    }
    if (other.APackageName.Length != 0) {
      APackageName = other.APackageName;
    }
    if (other.AVersion.Length != 0) {
      AVersion = other.AVersion;
    }
    if (other.ADownloadUrl.Length != 0) {
      ADownloadUrl = other.ADownloadUrl;
    }
    if (other.APath.Length != 0) {
      APath = other.APath;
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
        case 32: {
          ASize = input.ReadInt64();
          break;
        }
        case 42: {
          AName = input.ReadString();
          break;
        }
        case 50: {
          APackageName = input.ReadString();
          break;
        }
        case 58: {
          AVersion = input.ReadString();
          break;
        }
        case 82: {
          ADownloadUrl = input.ReadString();
          break;
        }
        case 106: {
          APath = input.ReadString();
          break;
        }
      }
    }
  }
}

#endregion

#endregion Designer generated code
