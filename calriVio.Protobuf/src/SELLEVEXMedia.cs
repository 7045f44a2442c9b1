/*
 * IMBMedia of IMB_Device.proto, the schema SELLEVEXDeviceReflection carries, as a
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
public sealed partial class SELLEVEXMedia : pb::IMessage<SELLEVEXMedia>, pb::IBufferMessage {
  private static readonly pb::MessageParser<SELLEVEXMedia> _parser = new pb::MessageParser<SELLEVEXMedia>(() => new SELLEVEXMedia());
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXMedia> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXMedia() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXMedia(SELLEVEXMedia other) : this() {
    mName_ = other.mName_;
    mSinger_ = other.mSinger_;
    mAlbum_ = other.mAlbum_;
    mGenre_ = other.mGenre_;
    mUrl_ = other.mUrl_;
    mDownloadUrl_ = other.mDownloadUrl_;
    mSize_ = other.mSize_;
    mCreateTime_ = other.mCreateTime_;
    mModifiedTime_ = other.mModifiedTime_;
    mDuration_ = other.mDuration_;
    mPath_ = other.mPath_;
    mBitRate_ = other.mBitRate_;
    mSampleRate_ = other.mSampleRate_;
    mChannels_ = other.mChannels_;
    mArtwork_ = other.mArtwork_;
    mYear_ = other.mYear_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXMedia Clone() {
    return new SELLEVEXMedia(this);
  }

  /// <summary>Field number for the "mName" field.</summary>
  public const int MNameFieldNumber = 5;
  private string mName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MName {
    get { return mName_; }
    set {
      mName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mSinger" field.</summary>
  public const int MSingerFieldNumber = 7;
  private string mSinger_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MSinger {
    get { return mSinger_; }
    set {
      mSinger_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mAlbum" field.</summary>
  public const int MAlbumFieldNumber = 8;
  private string mAlbum_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MAlbum {
    get { return mAlbum_; }
    set {
      mAlbum_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mGenre" field.</summary>
  public const int MGenreFieldNumber = 9;
  private string mGenre_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MGenre {
    get { return mGenre_; }
    set {
      mGenre_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mUrl" field.</summary>
  public const int MUrlFieldNumber = 11;
  private string mUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MUrl {
    get { return mUrl_; }
    set {
      mUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mDownloadUrl" field.</summary>
  public const int MDownloadUrlFieldNumber = 12;
  private string mDownloadUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MDownloadUrl {
    get { return mDownloadUrl_; }
    set {
      mDownloadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mSize" field.</summary>
  public const int MSizeFieldNumber = 14;
  private long mSize_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long MSize {
    get { return mSize_; }
    set {
      mSize_ = value;
    }
  }

  /// <summary>Field number for the "mCreateTime" field.</summary>
  public const int MCreateTimeFieldNumber = 15;
  private long mCreateTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long MCreateTime {
    get { return mCreateTime_; }
    set {
      mCreateTime_ = value;
    }
  }

  /// <summary>Field number for the "mModifiedTime" field.</summary>
  public const int MModifiedTimeFieldNumber = 16;
  private long mModifiedTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long MModifiedTime {
    get { return mModifiedTime_; }
    set {
      mModifiedTime_ = value;
    }
  }

  /// <summary>Field number for the "mDuration" field.</summary>
  public const int MDurationFieldNumber = 17;
  private long mDuration_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public long MDuration {
    get { return mDuration_; }
    set {
      mDuration_ = value;
    }
  }

  /// <summary>Field number for the "mPath" field.</summary>
  public const int MPathFieldNumber = 19;
  private string mPath_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string MPath {
    get { return mPath_; }
    set {
      mPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mBitRate" field.</summary>
  public const int MBitRateFieldNumber = 20;
  private int mBitRate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MBitRate {
    get { return mBitRate_; }
    set {
      mBitRate_ = value;
    }
  }

  /// <summary>Field number for the "mSampleRate" field.</summary>
  public const int MSampleRateFieldNumber = 21;
  private int mSampleRate_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MSampleRate {
    get { return mSampleRate_; }
    set {
      mSampleRate_ = value;
    }
  }

  /// <summary>Field number for the "mChannels" field.</summary>
  public const int MChannelsFieldNumber = 22;
  private int mChannels_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MChannels {
    get { return mChannels_; }
    set {
      mChannels_ = value;
    }
  }

  /// <summary>Field number for the "mArtwork" field.</summary>
  public const int MArtworkFieldNumber = 23;
  private pb::ByteString mArtwork_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString MArtwork {
    get { return mArtwork_; }
    set {
      mArtwork_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "mYear" field.</summary>
  public const int MYearFieldNumber = 25;
  private int mYear_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MYear {
    get { return mYear_; }
    set {
      mYear_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXMedia);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXMedia other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (MName != other.MName) return false;
    if (MSinger != other.MSinger) return false;
    if (MAlbum != other.MAlbum) return false;
    if (MGenre != other.MGenre) return false;
    if (MUrl != other.MUrl) return false;
    if (MDownloadUrl != other.MDownloadUrl) return false;
    if (MSize != other.MSize) return false;
    if (MCreateTime != other.MCreateTime) return false;
    if (MModifiedTime != other.MModifiedTime) return false;
    if (MDuration != other.MDuration) return false;
    if (MPath != other.MPath) return false;
    if (MBitRate != other.MBitRate) return false;
    if (MSampleRate != other.MSampleRate) return false;
    if (MChannels != other.MChannels) return false;
    if (MArtwork != other.MArtwork) return false;
    if (MYear != other.MYear) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (MName.Length != 0) hash ^= MName.GetHashCode();
    if (MSinger.Length != 0) hash ^= MSinger.GetHashCode();
    if (MAlbum.Length != 0) hash ^= MAlbum.GetHashCode();
    if (MGenre.Length != 0) hash ^= MGenre.GetHashCode();
    if (MUrl.Length != 0) hash ^= MUrl.GetHashCode();
    if (MDownloadUrl.Length != 0) hash ^= MDownloadUrl.GetHashCode();
    if (MSize != 0) hash ^= MSize.GetHashCode();
    if (MCreateTime != 0) hash ^= MCreateTime.GetHashCode();
    if (MModifiedTime != 0) hash ^= MModifiedTime.GetHashCode();
    if (MDuration != 0) hash ^= MDuration.GetHashCode();
    if (MPath.Length != 0) hash ^= MPath.GetHashCode();
    if (MBitRate != 0) hash ^= MBitRate.GetHashCode();
    if (MSampleRate != 0) hash ^= MSampleRate.GetHashCode();
    if (MChannels != 0) hash ^= MChannels.GetHashCode();
    if (MArtwork.Length != 0) hash ^= MArtwork.GetHashCode();
    if (MYear != 0) hash ^= MYear.GetHashCode();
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
    if (MName.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(MName);
    }
    if (MSinger.Length != 0) {
      output.WriteRawTag(58);
      output.WriteString(MSinger);
    }
    if (MAlbum.Length != 0) {
      output.WriteRawTag(66);
      output.WriteString(MAlbum);
    }
    if (MGenre.Length != 0) {
      output.WriteRawTag(74);
      output.WriteString(MGenre);
    }
    if (MUrl.Length != 0) {
      output.WriteRawTag(90);
      output.WriteString(MUrl);
    }
    if (MDownloadUrl.Length != 0) {
      output.WriteRawTag(98);
      output.WriteString(MDownloadUrl);
    }
    if (MSize != 0) {
      output.WriteRawTag(112);
      output.WriteInt64(MSize);
    }
    if (MCreateTime != 0) {
      output.WriteRawTag(120);
      output.WriteInt64(MCreateTime);
    }
    if (MModifiedTime != 0) {
      output.WriteRawTag(128, 1);
      output.WriteInt64(MModifiedTime);
    }
    if (MDuration != 0) {
      output.WriteRawTag(136, 1);
      output.WriteInt64(MDuration);
    }
    if (MPath.Length != 0) {
      output.WriteRawTag(154, 1);
      output.WriteString(MPath);
    }
    if (MBitRate != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(MBitRate);
    }
    if (MSampleRate != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(MSampleRate);
    }
    if (MChannels != 0) {
      output.WriteRawTag(176, 1);
      output.WriteInt32(MChannels);
    }
    if (MArtwork.Length != 0) {
      output.WriteRawTag(186, 1);
      output.WriteBytes(MArtwork);
    }
    if (MYear != 0) {
      output.WriteRawTag(200, 1);
      output.WriteInt32(MYear);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (MName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MName);
    }
    if (MSinger.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MSinger);
    }
    if (MAlbum.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MAlbum);
    }
    if (MGenre.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MGenre);
    }
    if (MUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MUrl);
    }
    if (MDownloadUrl.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(MDownloadUrl);
    }
    if (MSize != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(MSize);
    }
    if (MCreateTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(MCreateTime);
    }
    if (MModifiedTime != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(MModifiedTime);
    }
    if (MDuration != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt64Size(MDuration);
    }
    if (MPath.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(MPath);
    }
    if (MBitRate != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MBitRate);
    }
    if (MSampleRate != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MSampleRate);
    }
    if (MChannels != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MChannels);
    }
    if (MArtwork.Length != 0) {
      size += 2 + pb::CodedOutputStream.ComputeBytesSize(MArtwork);
    }
    if (MYear != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MYear);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXMedia other) {
    if (other == null) {
      return;
    }
    if (other.MName.Length != 0) {
      MName = other.MName;
    }
    if (other.MSinger.Length != 0) {
      MSinger = other.MSinger;
    }
    if (other.MAlbum.Length != 0) {
      MAlbum = other.MAlbum;
    }
    if (other.MGenre.Length != 0) {
      MGenre = other.MGenre;
    }
    if (other.MUrl.Length != 0) {
      MUrl = other.MUrl;
    }
    if (other.MDownloadUrl.Length != 0) {
      MDownloadUrl = other.MDownloadUrl;
    }
    if (other.MSize != 0) {
      MSize = other.MSize;
    }
    if (other.MCreateTime != 0) {
      MCreateTime = other.MCreateTime;
    }
    if (other.MModifiedTime != 0) {
      MModifiedTime = other.MModifiedTime;
    }
    if (other.MDuration != 0) {
      MDuration = other.MDuration;
    }
    if (other.MPath.Length != 0) {
      MPath = other.MPath;
    }
    if (other.MBitRate != 0) {
      MBitRate = other.MBitRate;
    }
    if (other.MSampleRate != 0) {
      MSampleRate = other.MSampleRate;
    }
    if (other.MChannels != 0) {
      MChannels = other.MChannels;
    }
    if (other.MArtwork.Length != 0) {
      MArtwork = other.MArtwork;
    }
    if (other.MYear != 0) {
      MYear = other.MYear;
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
        case 42: {
          MName = input.ReadString();
          break;
        }
        case 58: {
          MSinger = input.ReadString();
          break;
        }
        case 66: {
          MAlbum = input.ReadString();
          break;
        }
        case 74: {
          MGenre = input.ReadString();
          break;
        }
        case 90: {
          MUrl = input.ReadString();
          break;
        }
        case 98: {
          MDownloadUrl = input.ReadString();
          break;
        }
        case 112: {
          MSize = input.ReadInt64();
          break;
        }
        case 120: {
          MCreateTime = input.ReadInt64();
          break;
        }
        case 128: {
          MModifiedTime = input.ReadInt64();
          break;
        }
        case 136: {
          MDuration = input.ReadInt64();
          break;
        }
        case 154: {
          MPath = input.ReadString();
          break;
        }
        case 160: {
          MBitRate = input.ReadInt32();
          break;
        }
        case 168: {
          MSampleRate = input.ReadInt32();
          break;
        }
        case 176: {
          MChannels = input.ReadInt32();
          break;
        }
        case 186: {
          MArtwork = input.ReadBytes();
          break;
        }
        case 200: {
          MYear = input.ReadInt32();
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXMedia message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    public enum MediaType {
      [pbr::OriginalName("UnKnown")] UnKnown = 0,
    }

  }
  #endregion
}

#endregion

#endregion Designer generated code
