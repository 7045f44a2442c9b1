#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class SELLEVEXAlbum : pb::IMessage<SELLEVEXAlbum>
#if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
    , pb::IBufferMessage
#endif
{
  private static readonly pb::MessageParser<SELLEVEXAlbum> _parser = new pb::MessageParser<SELLEVEXAlbum>(() => new SELLEVEXAlbum());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXAlbum> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXAlbum() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXAlbum(SELLEVEXAlbum other) : this() {
    aId_ = other.aId_ != null ? other.aId_.Clone() : null;
    aalbumId_ = other.aalbumId_;
    aName_ = other.aName_;
    aParent_ = other.aParent_;
    aCount_ = other.aCount_;
    isUnknow_ = other.isUnknow_;
    hasMusicVideos_ = other.hasMusicVideos_;
    hasMovies_ = other.hasMovies_;
    hasMusic_ = other.hasMusic_;
    hasSongs_ = other.hasSongs_;
    hasAppAlbum_ = other.hasAppAlbum_;
    hasHiddenAlbum_ = other.hasHiddenAlbum_;
    hasCanDelete_ = other.hasCanDelete_;
    hasCanImport_ = other.hasCanImport_;
    hasCanDeleteBucket_ = other.hasCanDeleteBucket_;
    photo_ = other.photo_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXAlbum Clone() {
    return new SELLEVEXAlbum(this);
  }

  /// <summary>Field number for the "a_id" field.</summary>
  public const int AIdFieldNumber = 1;
  private global::Idenfitifier aId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public Idenfitifier AId {
    get { return aId_; }
    set {
      aId_ = value;
    }
  }

  /// <summary>Field number for the "aalbumId" field.</summary>
  public const int AalbumIdFieldNumber = 2;
  private string aalbumId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AalbumId {
    get { return aalbumId_; }
    set {
      aalbumId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "a_name" field.</summary>
  public const int ANameFieldNumber = 3;
  private string aName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AName {
    get { return aName_; }
    set {
      aName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "a_parent" field.</summary>
  public const int AParentFieldNumber = 4;
  private string aParent_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string AParent {
    get { return aParent_; }
    set {
      aParent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "a_count" field.</summary>
  public const int ACountFieldNumber = 5;
  private int aCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ACount {
    get { return aCount_; }
    set {
      aCount_ = value;
    }
  }

  /// <summary>Field number for the "isUnknow" field.</summary>
  public const int IsUnknowFieldNumber = 6;
  private bool isUnknow_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsUnknow {
    get { return isUnknow_; }
    set {
      isUnknow_ = value;
    }
  }

  /// <summary>Field number for the "hasMusicVideos" field.</summary>
  public const int HasMusicVideosFieldNumber = 7;
  private bool hasMusicVideos_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasMusicVideos {
    get { return hasMusicVideos_; }
    set {
      hasMusicVideos_ = value;
    }
  }

  /// <summary>Field number for the "hasMovies" field.</summary>
  public const int HasMoviesFieldNumber = 8;
  private bool hasMovies_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasMovies {
    get { return hasMovies_; }
    set {
      hasMovies_ = value;
    }
  }

  /// <summary>Field number for the "hasMusic" field.</summary>
  public const int HasMusicFieldNumber = 9;
  private bool hasMusic_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasMusic {
    get { return hasMusic_; }
    set {
      hasMusic_ = value;
    }
  }

  /// <summary>Field number for the "hasSongs" field.</summary>
  public const int HasSongsFieldNumber = 10;
  private bool hasSongs_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasSongs {
    get { return hasSongs_; }
    set {
      hasSongs_ = value;
    }
  }

  /// <summary>Field number for the "hasAppAlbum" field.</summary>
  public const int HasAppAlbumFieldNumber = 11;
  private bool hasAppAlbum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasAppAlbum {
    get { return hasAppAlbum_; }
    set {
      hasAppAlbum_ = value;
    }
  }

  /// <summary>Field number for the "hasHiddenAlbum" field.</summary>
  public const int HasHiddenAlbumFieldNumber = 12;
  private bool hasHiddenAlbum_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasHiddenAlbum {
    get { return hasHiddenAlbum_; }
    set {
      hasHiddenAlbum_ = value;
    }
  }

  /// <summary>Field number for the "hasCanDelete" field.</summary>
  public const int HasCanDeleteFieldNumber = 13;
  private bool hasCanDelete_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasCanDelete {
    get { return hasCanDelete_; }
    set {
      hasCanDelete_ = value;
    }
  }

  /// <summary>Field number for the "hasCanImport" field.</summary>
  public const int HasCanImportFieldNumber = 14;
  private bool hasCanImport_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasCanImport {
    get { return hasCanImport_; }
    set {
      hasCanImport_ = value;
    }
  }

  /// <summary>Field number for the "hasCanDelete_Bucket" field.</summary>
  public const int HasCanDeleteBucketFieldNumber = 15;
  private bool hasCanDeleteBucket_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasCanDeleteBucket {
    get { return hasCanDeleteBucket_; }
    set {
      hasCanDeleteBucket_ = value;
    }
  }

  /// <summary>Field number for the "photo" field.</summary>
  public const int PhotoFieldNumber = 100;
  private static readonly pb::FieldCodec<global::SELLEVEXAlbum.Types.Photo> _repeated_photo_codec
      = pb::FieldCodec.ForMessage(802, global::SELLEVEXAlbum.Types.Photo.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXAlbum.Types.Photo> photo_ = new pbc::RepeatedField<global::SELLEVEXAlbum.Types.Photo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXAlbum.Types.Photo> Photo {
    get { return photo_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXAlbum);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXAlbum other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(AId, other.AId)) return false;
    if (AalbumId != other.AalbumId) return false;
    if (AName != other.AName) return false;
    if (AParent != other.AParent) return false;
    if (ACount != other.ACount) return false;
    if (IsUnknow != other.IsUnknow) return false;
    if (HasMusicVideos != other.HasMusicVideos) return false;
    if (HasMovies != other.HasMovies) return false;
    if (HasMusic != other.HasMusic) return false;
    if (HasSongs != other.HasSongs) return false;
    if (HasAppAlbum != other.HasAppAlbum) return false;
    if (HasHiddenAlbum != other.HasHiddenAlbum) return false;
    if (HasCanDelete != other.HasCanDelete) return false;
    if (HasCanImport != other.HasCanImport) return false;
    if (HasCanDeleteBucket != other.HasCanDeleteBucket) return false;
    if(!photo_.Equals(other.photo_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (aId_ != null) hash ^= AId.GetHashCode();
    if (AalbumId.Length != 0) hash ^= AalbumId.GetHashCode();
    if (AName.Length != 0) hash ^= AName.GetHashCode();
    if (AParent.Length != 0) hash ^= AParent.GetHashCode();
    if (ACount != 0) hash ^= ACount.GetHashCode();
    if (IsUnknow != false) hash ^= IsUnknow.GetHashCode();
    if (HasMusicVideos != false) hash ^= HasMusicVideos.GetHashCode();
    if (HasMovies != false) hash ^= HasMovies.GetHashCode();
    if (HasMusic != false) hash ^= HasMusic.GetHashCode();
    if (HasSongs != false) hash ^= HasSongs.GetHashCode();
    if (HasAppAlbum != false) hash ^= HasAppAlbum.GetHashCode();
    if (HasHiddenAlbum != false) hash ^= HasHiddenAlbum.GetHashCode();
    if (HasCanDelete != false) hash ^= HasCanDelete.GetHashCode();
    if (HasCanImport != false) hash ^= HasCanImport.GetHashCode();
    if (HasCanDeleteBucket != false) hash ^= HasCanDeleteBucket.GetHashCode();
    hash ^= photo_.GetHashCode();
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
    if (aId_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(AId);
    }
    if (AalbumId.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(AalbumId);
    }
    if (AName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(AName);
    }
    if (AParent.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(AParent);
    }
    if (ACount != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(ACount);
    }
    if (IsUnknow != false) {
      output.WriteRawTag(48);
      output.WriteBool(IsUnknow);
    }
    if (HasMusicVideos != false) {
      output.WriteRawTag(56);
      output.WriteBool(HasMusicVideos);
    }
    if (HasMovies != false) {
      output.WriteRawTag(64);
      output.WriteBool(HasMovies);
    }
    if (HasMusic != false) {
      output.WriteRawTag(72);
      output.WriteBool(HasMusic);
    }
    if (HasSongs != false) {
      output.WriteRawTag(80);
      output.WriteBool(HasSongs);
    }
    if (HasAppAlbum != false) {
      output.WriteRawTag(88);
      output.WriteBool(HasAppAlbum);
    }
    if (HasHiddenAlbum != false) {
      output.WriteRawTag(96);
      output.WriteBool(HasHiddenAlbum);
    }
    if (HasCanDelete != false) {
      output.WriteRawTag(104);
      output.WriteBool(HasCanDelete);
    }
    if (HasCanImport != false) {
      output.WriteRawTag(112);
      output.WriteBool(HasCanImport);
    }
    if (HasCanDeleteBucket != false) {
      output.WriteRawTag(120);
      output.WriteBool(HasCanDeleteBucket);
    }
    photo_.WriteTo(ref output, _repeated_photo_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (aId_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(AId);
    }
    if (AalbumId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AalbumId);
    }
    if (AName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AName);
    }
    if (AParent.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AParent);
    }
    if (ACount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ACount);
    }
    if (IsUnknow != false) {
      size += 1 + 1;
    }
    if (HasMusicVideos != false) {
      size += 1 + 1;
    }
    if (HasMovies != false) {
      size += 1 + 1;
    }
    if (HasMusic != false) {
      size += 1 + 1;
    }
    if (HasSongs != false) {
      size += 1 + 1;
    }
    if (HasAppAlbum != false) {
      size += 1 + 1;
    }
    if (HasHiddenAlbum != false) {
      size += 1 + 1;
    }
    if (HasCanDelete != false) {
      size += 1 + 1;
    }
    if (HasCanImport != false) {
      size += 1 + 1;
    }
    if (HasCanDeleteBucket != false) {
      size += 1 + 1;
    }
    size += photo_.CalculateSize(_repeated_photo_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXAlbum other) {
    if (other == null) {
      return;
    }
    if (other.aId_ != null) {
      if (aId_ == null) {
        AId = new global::Idenfitifier();
      }
      AId.MergeFrom(other.AId);
    }
    if (other.AalbumId.Length != 0) {
      AalbumId = other.AalbumId;
    }
    if (other.AName.Length != 0) {
      AName = other.AName;
    }
    if (other.AParent.Length != 0) {
      AParent = other.AParent;
    }
    if (other.ACount != 0) {
      ACount = other.ACount;
    }
    if (other.IsUnknow != false) {
      IsUnknow = other.IsUnknow;
    }
    if (other.HasMusicVideos != false) {
      HasMusicVideos = other.HasMusicVideos;
    }
    if (other.HasMovies != false) {
      HasMovies = other.HasMovies;
    }
    if (other.HasMusic != false) {
      HasMusic = other.HasMusic;
    }
    if (other.HasSongs != false) {
      HasSongs = other.HasSongs;
    }
    if (other.HasAppAlbum != false) {
      HasAppAlbum = other.HasAppAlbum;
    }
    if (other.HasHiddenAlbum != false) {
      HasHiddenAlbum = other.HasHiddenAlbum;
    }
    if (other.HasCanDelete != false) {
      HasCanDelete = other.HasCanDelete;
    }
    if (other.HasCanImport != false) {
      HasCanImport = other.HasCanImport;
    }
    if (other.HasCanDeleteBucket != false) {
      HasCanDeleteBucket = other.HasCanDeleteBucket;
    }
    photo_.Add(other.photo_);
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
          if (aId_ == null) {
            AId = new global::Idenfitifier();
          }
          input.ReadMessage(AId);
          break;
        }
        case 18: {
          AalbumId = input.ReadString();
          break;
        }
        case 26: {
          AName = input.ReadString();
          break;
        }
        case 34: {
          AParent = input.ReadString();
          break;
        }
        case 40: {
          ACount = input.ReadInt32();
          break;
        }
        case 48: {
          IsUnknow = input.ReadBool();
          break;
        }
        case 56: {
          HasMusicVideos = input.ReadBool();
          break;
        }
        case 64: {
          HasMovies = input.ReadBool();
          break;
        }
        case 72: {
          HasMusic = input.ReadBool();
          break;
        }
        case 80: {
          HasSongs = input.ReadBool();
          break;
        }
        case 88: {
          HasAppAlbum = input.ReadBool();
          break;
        }
        case 96: {
          HasHiddenAlbum = input.ReadBool();
          break;
        }
        case 104: {
          HasCanDelete = input.ReadBool();
          break;
        }
        case 112: {
          HasCanImport = input.ReadBool();
          break;
        }
        case 120: {
          HasCanDeleteBucket = input.ReadBool();
          break;
        }
        case 802: {
          photo_.AddEntriesFrom(ref input, _repeated_photo_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXAlbum message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static class Types {
    public sealed class Photo : pb::IMessage<Photo>
    #if !GOOGLE_PROTOBUF_REFSTRUCT_COMPATIBILITY_MODE
        , pb::IBufferMessage
    #endif
    {
      private static readonly pb::MessageParser<Photo> _parser = new pb::MessageParser<Photo>(() => new Photo());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Photo> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        get { return global::SELLEVEXAlbum.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Photo() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Photo(Photo other) : this() {
        pId_ = other.pId_ != null ? other.pId_.Clone() : null;
        pAlbumName_ = other.pAlbumName_;
        pName_ = other.pName_;
        pNameNoExe_ = other.pNameNoExe_;
        pUrl_ = other.pUrl_;
        pDownloadUrl_ = other.pDownloadUrl_;
        pThumbnailUrl_ = other.pThumbnailUrl_;
        pMimeType_ = other.pMimeType_;
        pSize_ = other.pSize_;
        pThumbnailSize_ = other.pThumbnailSize_;
        pCreateTime_ = other.pCreateTime_;
        pModifiedTime_ = other.pModifiedTime_;
        pWidth_ = other.pWidth_;
        pHeight_ = other.pHeight_;
        pData_ = other.pData_;
        hasEdit_ = other.hasEdit_;
        isVideo_ = other.isVideo_;
        fromLibrary_ = other.fromLibrary_;
        pPath_ = other.pPath_;
        isLocalPhoto_ = other.isLocalPhoto_;
        continuous_ = other.continuous_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Photo Clone() {
        return new Photo(this);
      }

      /// <summary>Field number for the "p_id" field.</summary>
      public const int PIdFieldNumber = 1;
      private global::Idenfitifier pId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Idenfitifier PId {
        get { return pId_; }
        set {
          pId_ = value;
        }
      }

      /// <summary>Field number for the "p_albumName" field.</summary>
      public const int PAlbumNameFieldNumber = 2;
      private string pAlbumName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PAlbumName {
        get { return pAlbumName_; }
        set {
          pAlbumName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_name" field.</summary>
      public const int PNameFieldNumber = 3;
      private string pName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PName {
        get { return pName_; }
        set {
          pName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_nameNoExe" field.</summary>
      public const int PNameNoExeFieldNumber = 4;
      private string pNameNoExe_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PNameNoExe {
        get { return pNameNoExe_; }
        set {
          pNameNoExe_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_url" field.</summary>
      public const int PUrlFieldNumber = 5;
      private string pUrl_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PUrl {
        get { return pUrl_; }
        set {
          pUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_downloadUrl" field.</summary>
      public const int PDownloadUrlFieldNumber = 6;
      private string pDownloadUrl_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PDownloadUrl {
        get { return pDownloadUrl_; }
        set {
          pDownloadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_thumbnailUrl" field.</summary>
      public const int PThumbnailUrlFieldNumber = 7;
      private string pThumbnailUrl_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PThumbnailUrl {
        get { return pThumbnailUrl_; }
        set {
          pThumbnailUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_mimeType" field.</summary>
      public const int PMimeTypeFieldNumber = 8;
      private string pMimeType_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PMimeType {
        get { return pMimeType_; }
        set {
          pMimeType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "p_size" field.</summary>
      public const int PSizeFieldNumber = 9;
      private long pSize_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long PSize {
        get { return pSize_; }
        set {
          pSize_ = value;
        }
      }

      /// <summary>Field number for the "p_thumbnailSize" field.</summary>
      public const int PThumbnailSizeFieldNumber = 10;
      private long pThumbnailSize_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long PThumbnailSize {
        get { return pThumbnailSize_; }
        set {
          pThumbnailSize_ = value;
        }
      }

      /// <summary>Field number for the "p_createTime" field.</summary>
      public const int PCreateTimeFieldNumber = 11;
      private long pCreateTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long PCreateTime {
        get { return pCreateTime_; }
        set {
          pCreateTime_ = value;
        }
      }

      /// <summary>Field number for the "p_modifiedTime" field.</summary>
      public const int PModifiedTimeFieldNumber = 12;
      private long pModifiedTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public long PModifiedTime {
        get { return pModifiedTime_; }
        set {
          pModifiedTime_ = value;
        }
      }

      /// <summary>Field number for the "p_width" field.</summary>
      public const int PWidthFieldNumber = 13;
      private int pWidth_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int PWidth {
        get { return pWidth_; }
        set {
          pWidth_ = value;
        }
      }

      /// <summary>Field number for the "p_height" field.</summary>
      public const int PHeightFieldNumber = 14;
      private int pHeight_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int PHeight {
        get { return pHeight_; }
        set {
          pHeight_ = value;
        }
      }

      /// <summary>Field number for the "p_data" field.</summary>
      public const int PDataFieldNumber = 15;
      private pb::ByteString pData_ = pb::ByteString.Empty;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public pb::ByteString PData {
        get { return pData_; }
        set {
          pData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "hasEdit" field.</summary>
      public const int HasEditFieldNumber = 16;
      private bool hasEdit_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool HasEdit {
        get { return hasEdit_; }
        set {
          hasEdit_ = value;
        }
      }

      /// <summary>Field number for the "isVideo" field.</summary>
      public const int IsVideoFieldNumber = 17;
      private bool isVideo_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsVideo {
        get { return isVideo_; }
        set {
          isVideo_ = value;
        }
      }

      /// <summary>Field number for the "fromLibrary" field.</summary>
      public const int FromLibraryFieldNumber = 18;
      private bool fromLibrary_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool FromLibrary {
        get { return fromLibrary_; }
        set {
          fromLibrary_ = value;
        }
      }

      /// <summary>Field number for the "p_path" field.</summary>
      public const int PPathFieldNumber = 19;
      private string pPath_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PPath {
        get { return pPath_; }
        set {
          pPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "isLocalPhoto" field.</summary>
      public const int IsLocalPhotoFieldNumber = 20;
      private bool isLocalPhoto_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool IsLocalPhoto {
        get { return isLocalPhoto_; }
        set {
          isLocalPhoto_ = value;
        }
      }

      /// <summary>Field number for the "continuous" field.</summary>
      public const int ContinuousFieldNumber = 21;
      private bool continuous_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Continuous {
        get { return continuous_; }
        set {
          continuous_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as Photo);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(Photo other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (!object.Equals(PId, other.PId)) return false;
        if (PAlbumName != other.PAlbumName) return false;
        if (PName != other.PName) return false;
        if (PNameNoExe != other.PNameNoExe) return false;
        if (PUrl != other.PUrl) return false;
        if (PDownloadUrl != other.PDownloadUrl) return false;
        if (PThumbnailUrl != other.PThumbnailUrl) return false;
        if (PMimeType != other.PMimeType) return false;
        if (PSize != other.PSize) return false;
        if (PThumbnailSize != other.PThumbnailSize) return false;
        if (PCreateTime != other.PCreateTime) return false;
        if (PModifiedTime != other.PModifiedTime) return false;
        if (PWidth != other.PWidth) return false;
        if (PHeight != other.PHeight) return false;
        if (PData != other.PData) return false;
        if (HasEdit != other.HasEdit) return false;
        if (IsVideo != other.IsVideo) return false;
        if (FromLibrary != other.FromLibrary) return false;
        if (PPath != other.PPath) return false;
        if (IsLocalPhoto != other.IsLocalPhoto) return false;
        if (Continuous != other.Continuous) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        int hash = 1;
        if (pId_ != null) hash ^= PId.GetHashCode();
        if (PAlbumName.Length != 0) hash ^= PAlbumName.GetHashCode();
        if (PName.Length != 0) hash ^= PName.GetHashCode();
        if (PNameNoExe.Length != 0) hash ^= PNameNoExe.GetHashCode();
        if (PUrl.Length != 0) hash ^= PUrl.GetHashCode();
        if (PDownloadUrl.Length != 0) hash ^= PDownloadUrl.GetHashCode();
        if (PThumbnailUrl.Length != 0) hash ^= PThumbnailUrl.GetHashCode();
        if (PMimeType.Length != 0) hash ^= PMimeType.GetHashCode();
        if (PSize != 0L) hash ^= PSize.GetHashCode();
        if (PThumbnailSize != 0L) hash ^= PThumbnailSize.GetHashCode();
        if (PCreateTime != 0L) hash ^= PCreateTime.GetHashCode();
        if (PModifiedTime != 0L) hash ^= PModifiedTime.GetHashCode();
        if (PWidth != 0) hash ^= PWidth.GetHashCode();
        if (PHeight != 0) hash ^= PHeight.GetHashCode();
        if (PData.Length != 0) hash ^= PData.GetHashCode();
        if (HasEdit != false) hash ^= HasEdit.GetHashCode();
        if (IsVideo != false) hash ^= IsVideo.GetHashCode();
        if (FromLibrary != false) hash ^= FromLibrary.GetHashCode();
        if (PPath.Length != 0) hash ^= PPath.GetHashCode();
        if (IsLocalPhoto != false) hash ^= IsLocalPhoto.GetHashCode();
        if (Continuous != false) hash ^= Continuous.GetHashCode();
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
        if (pId_ != null) {
          output.WriteRawTag(10);
          output.WriteMessage(PId);
        }
        if (PAlbumName.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(PAlbumName);
        }
        if (PName.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(PName);
        }
        if (PNameNoExe.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(PNameNoExe);
        }
        if (PUrl.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(PUrl);
        }
        if (PDownloadUrl.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(PDownloadUrl);
        }
        if (PThumbnailUrl.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(PThumbnailUrl);
        }
        if (PMimeType.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(PMimeType);
        }
        if (PSize != 0L) {
          output.WriteRawTag(72);
          output.WriteInt64(PSize);
        }
        if (PThumbnailSize != 0L) {
          output.WriteRawTag(80);
          output.WriteInt64(PThumbnailSize);
        }
        if (PCreateTime != 0L) {
          output.WriteRawTag(88);
          output.WriteInt64(PCreateTime);
        }
        if (PModifiedTime != 0L) {
          output.WriteRawTag(96);
          output.WriteInt64(PModifiedTime);
        }
        if (PWidth != 0) {
          output.WriteRawTag(104);
          output.WriteInt32(PWidth);
        }
        if (PHeight != 0) {
          output.WriteRawTag(112);
          output.WriteInt32(PHeight);
        }
        if (PData.Length != 0) {
          output.WriteRawTag(122);
          output.WriteBytes(PData);
        }
        if (HasEdit != false) {
          output.WriteRawTag(128, 1);
          output.WriteBool(HasEdit);
        }
        if (IsVideo != false) {
          output.WriteRawTag(136, 1);
          output.WriteBool(IsVideo);
        }
        if (FromLibrary != false) {
          output.WriteRawTag(144, 1);
          output.WriteBool(FromLibrary);
        }
        if (PPath.Length != 0) {
          output.WriteRawTag(154, 1);
          output.WriteString(PPath);
        }
        if (IsLocalPhoto != false) {
          output.WriteRawTag(160, 1);
          output.WriteBool(IsLocalPhoto);
        }
        if (Continuous != false) {
          output.WriteRawTag(168, 1);
          output.WriteBool(Continuous);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        int size = 0;
        if (pId_ != null) {
          size += 1 + pb::CodedOutputStream.ComputeMessageSize(PId);
        }
        if (PAlbumName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PAlbumName);
        }
        if (PName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PName);
        }
        if (PNameNoExe.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PNameNoExe);
        }
        if (PUrl.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PUrl);
        }
        if (PDownloadUrl.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PDownloadUrl);
        }
        if (PThumbnailUrl.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PThumbnailUrl);
        }
        if (PMimeType.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PMimeType);
        }
        if (PSize != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(PSize);
        }
        if (PThumbnailSize != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(PThumbnailSize);
        }
        if (PCreateTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(PCreateTime);
        }
        if (PModifiedTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(PModifiedTime);
        }
        if (PWidth != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(PWidth);
        }
        if (PHeight != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(PHeight);
        }
        if (PData.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeBytesSize(PData);
        }
        if (HasEdit != false) {
          size += 2 + 1;
        }
        if (IsVideo != false) {
          size += 2 + 1;
        }
        if (FromLibrary != false) {
          size += 2 + 1;
        }
        if (PPath.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeStringSize(PPath);
        }
        if (IsLocalPhoto != false) {
          size += 2 + 1;
        }
        if (Continuous != false) {
          size += 2 + 1;
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Photo other) {
        if (other == null) {
          return;
        }
        if (other.pId_ != null) {
          if (pId_ == null) {
            PId = new global::Idenfitifier();
          }
          PId.MergeFrom(other.PId);
        }
        if (other.PAlbumName.Length != 0) {
          PAlbumName = other.PAlbumName;
        }
        if (other.PName.Length != 0) {
          PName = other.PName;
        }
        if (other.PNameNoExe.Length != 0) {
          PNameNoExe = other.PNameNoExe;
        }
        if (other.PUrl.Length != 0) {
          PUrl = other.PUrl;
        }
        if (other.PDownloadUrl.Length != 0) {
          PDownloadUrl = other.PDownloadUrl;
        }
        if (other.PThumbnailUrl.Length != 0) {
          PThumbnailUrl = other.PThumbnailUrl;
        }
        if (other.PMimeType.Length != 0) {
          PMimeType = other.PMimeType;
        }
        if (other.PSize != 0L) {
          PSize = other.PSize;
        }
        if (other.PThumbnailSize != 0L) {
          PThumbnailSize = other.PThumbnailSize;
        }
        if (other.PCreateTime != 0L) {
          PCreateTime = other.PCreateTime;
        }
        if (other.PModifiedTime != 0L) {
          PModifiedTime = other.PModifiedTime;
        }
        if (other.PWidth != 0) {
          PWidth = other.PWidth;
        }
        if (other.PHeight != 0) {
          PHeight = other.PHeight;
        }
        if (other.PData.Length != 0) {
          PData = other.PData;
        }
        if (other.HasEdit != false) {
          HasEdit = other.HasEdit;
        }
        if (other.IsVideo != false) {
          IsVideo = other.IsVideo;
        }
        if (other.FromLibrary != false) {
          FromLibrary = other.FromLibrary;
        }
        if (other.PPath.Length != 0) {
          PPath = other.PPath;
        }
        if (other.IsLocalPhoto != false) {
          IsLocalPhoto = other.IsLocalPhoto;
        }
        if (other.Continuous != false) {
          Continuous = other.Continuous;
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
              if (pId_ == null) {
                PId = new global::Idenfitifier();
              }
              input.ReadMessage(PId);
              break;
            }
            case 18: {
              PAlbumName = input.ReadString();
              break;
            }
            case 26: {
              PName = input.ReadString();
              break;
            }
            case 34: {
              PNameNoExe = input.ReadString();
              break;
            }
            case 42: {
              PUrl = input.ReadString();
              break;
            }
            case 50: {
              PDownloadUrl = input.ReadString();
              break;
            }
            case 58: {
              PThumbnailUrl = input.ReadString();
              break;
            }
            case 66: {
              PMimeType = input.ReadString();
              break;
            }
            case 72: {
              PSize = input.ReadInt64();
              break;
            }
            case 80: {
              PThumbnailSize = input.ReadInt64();
              break;
            }
            case 88: {
              PCreateTime = input.ReadInt64();
              break;
            }
            case 96: {
              PModifiedTime = input.ReadInt64();
              break;
            }
            case 104: {
              PWidth = input.ReadInt32();
              break;
            }
            case 112: {
              PHeight = input.ReadInt32();
              break;
            }
            case 122: {
              PData = input.ReadBytes();
              break;
            }
            case 128: {
              HasEdit = input.ReadBool();
              break;
            }
            case 136: {
              IsVideo = input.ReadBool();
              break;
            }
            case 144: {
              FromLibrary = input.ReadBool();
              break;
            }
            case 154: {
              PPath = input.ReadString();
              break;
            }
            case 160: {
              IsLocalPhoto = input.ReadBool();
              break;
            }
            case 168: {
              Continuous = input.ReadBool();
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
