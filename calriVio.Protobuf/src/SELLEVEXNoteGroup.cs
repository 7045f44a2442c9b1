/*
 * Defines a tree of serialisable records that the Google.Protobuf library reads and writes in its
 * binary encoding. A note group holds three strings, child groups and notes. A note holds text, a
 * byte payload, two 64-bit dates and attachments. An attachment holds numbers, strings, one
 * optional Media and a list of PreviewImage entries. Each class has the same cycle:
 * InternalWriteTo writes non-default fields as tag plus value, CalculateSize must predict exactly
 * that byte count, and InternalMergeFrom reads tags until the end and assigns or appends.
 * Unrecognised tags are kept in _unknownFields and written back out, so a read-then-write keeps
 * them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System;
#region Messages
/// <summary>
/// Root of the tree. NoteGroup, field 100, holds further SELLEVEXNoteGroup instances, so groups nest to
/// any depth. Writing, sizing, equality, hashing, cloning and merging all recurse into children
/// through the repeated-field codecs declared below.
/// </summary>
public sealed class SELLEVEXNoteGroup : pb::IMessage<SELLEVEXNoteGroup>
    , pb::IBufferMessage
{
  /// <summary>
  /// Holds fields read from input whose tag the switch in InternalMergeFrom does not match. It
  /// stays null until such a field arrives, which is why every use below checks for null before
  /// writing, sizing or hashing.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SELLEVEXNoteGroup> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // The schema is looked up by position 13 in the message list of SELLEVEXDeviceReflection. That
    // index must stay in step with the order of that list, or reflection users such as ToString
    // will describe the wrong message.
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[13]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>
  /// The lambda is the only place the parser gets new instances from. Each parse therefore begins
  /// with empty strings, empty lists and null unknown fields.
  /// </summary>
  private static readonly pb::MessageParser<SELLEVEXNoteGroup> _parser = new pb::MessageParser<SELLEVEXNoteGroup>(() => new SELLEVEXNoteGroup());
  /// <summary>
  /// A field number is a fixed wire identifier. The tag written for a field is its number shifted
  /// left three bits, plus a wire type. For GTitle that is (1 &lt;&lt; 3) | 2 = 10, the value
  /// InternalMergeFrom switches on. Renumbering a field makes stored data unreadable under the new
  /// number.
  /// </summary>
  public const int GTitleFieldNumber = 1;
  /// <summary>
  /// String fields start as empty rather than null, and the setters refuse null. Length checks
  /// elsewhere can therefore run without a null test.
  /// </summary>
  private string gTitle_ = "";

  public const int GIdentiferFieldNumber = 2;
  private string gIdentifer_ = "";

  public const int GAccountIdentiferFieldNumber = 3;
  private string gAccountIdentifer_ = "";

  public const int NoteGroupFieldNumber = 100;
  /// <summary>
  /// The codec carries the full tag 802, which is (100 &lt;&lt; 3) | 2, the length-delimited wire
  /// type. Each child group is written as this tag, then its byte length, then its own encoding.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXNoteGroup> _repeated_noteGroup_codec
      = pb::FieldCodec.ForMessage(802, global::SELLEVEXNoteGroup.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers change children by adding to or
  /// clearing this list, never by replacing it. The copy constructor is the only code that assigns
  /// it.
  /// </summary>
  private readonly pbc::RepeatedField<global::SELLEVEXNoteGroup> noteGroup_ = new pbc::RepeatedField<global::SELLEVEXNoteGroup>();

  public const int NoteFieldNumber = 101;
  /// <summary>
  /// Tag 810 is (101 &lt;&lt; 3) | 2. Notes are length-delimited entries exactly like child groups,
  /// just under field 101.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXNoteGroup.Types.Note> _repeated_note_codec
      = pb::FieldCodec.ForMessage(810, global::SELLEVEXNoteGroup.Types.Note.Parser);
  /// <summary>
  /// Same ownership rule as noteGroup_: the list object lives as long as the group, and only its
  /// contents change.
  /// </summary>
  private readonly pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note> note_ = new pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note>();

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXNoteGroup() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXNoteGroup(SELLEVEXNoteGroup other) : this() {
    gTitle_ = other.gTitle_;
    gIdentifer_ = other.gIdentifer_;
    gAccountIdentifer_ = other.gAccountIdentifer_;
    noteGroup_ = other.noteGroup_.Clone();
    note_ = other.note_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXNoteGroup Clone() {
    // Copy through the copy constructor. Because the lists are cloned there, copying a root group
    // also covers every nested group and note below it.
    return new SELLEVEXNoteGroup(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GTitle {
    get { return gTitle_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, which keeps the rule that string
      // fields are never null. Assign an empty string to clear the value; it will then not be
      // written.
      gTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GIdentifer {
    get { return gIdentifer_; }
    set {
      gIdentifer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string GAccountIdentifer {
    get { return gAccountIdentifer_; }
    set {
      gAccountIdentifer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::SELLEVEXNoteGroup> NoteGroup {
    // No setter. Replace the children by calling Clear and then adding, so the readonly list stays
    // the same object.
    get { return noteGroup_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note> Note {
    get { return note_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // A non-SELLEVEXNoteGroup argument becomes null through the as cast, and the typed overload returns
    // false for null.
    return Equals(other as SELLEVEXNoteGroup);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SELLEVEXNoteGroup other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field in turn and stops at the first difference. String comparison with != is
    // ordinal and case-sensitive.
    if (GTitle != other.GTitle) return false;
    if (GIdentifer != other.GIdentifer) return false;
    if (GAccountIdentifer != other.GAccountIdentifer) return false;
    // List equality is element by element and in order. Two groups holding the same children in a
    // different order are therefore unequal.
    if(!noteGroup_.Equals(other.noteGroup_)) return false;
    if(!note_.Equals(other.note_)) return false;
    // object.Equals treats two null unknown sets as equal. A group that picked up an unknown field
    // on reading differs from one that did not, even when all known fields match.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that is not at its default. Default fields
    // add nothing, which keeps hashes equal for messages that Equals treats as equal. XOR does not
    // depend on order, so swapping values between two string fields yields the same hash; that
    // only costs collisions, never wrong equality.
    int hash = 1;
    if (GTitle.Length != 0) hash ^= GTitle.GetHashCode();
    if (GIdentifer.Length != 0) hash ^= GIdentifer.GetHashCode();
    if (GAccountIdentifer.Length != 0) hash ^= GAccountIdentifer.GetHashCode();
    hash ^= noteGroup_.GetHashCode();
    hash ^= note_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Produces JSON-style text for logs and debugging through the descriptor. It relies on
    // Descriptor pointing at the right schema entry.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage passes control to InternalWriteTo below through the IBufferMessage
    // interface. The caller still has to flush the CodedOutputStream for the bytes to reach the
    // underlying stream.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // A string at its default, empty, is not written at all. On reading it comes back empty, so an
    // empty value cannot be told apart from one never set.
    if (GTitle.Length != 0) {
      // Writes tag 10, field 1 length-delimited. WriteString then writes the UTF-8 byte count as a
      // varint, followed by the bytes.
      output.WriteRawTag(10);
      output.WriteString(GTitle);
    }
    if (GIdentifer.Length != 0) {
      // Tag 18 is (2 << 3) | 2, for GIdentifer.
      output.WriteRawTag(18);
      output.WriteString(GIdentifer);
    }
    if (GAccountIdentifer.Length != 0) {
      // Tag 26 is (3 << 3) | 2, for GAccountIdentifer.
      output.WriteRawTag(26);
      output.WriteString(GAccountIdentifer);
    }
    // Each child group is written in list order as tag 802, a length taken from its CalculateSize,
    // then its own InternalWriteTo output. An empty list writes nothing.
    noteGroup_.WriteTo(ref output, _repeated_noteGroup_codec);
    // Notes follow all child groups. Readers do not depend on this order, because each tag is
    // matched on its own.
    note_.WriteTo(ref output, _repeated_note_codec);
    if (_unknownFields != null) {
      // Unknown fields go last and unchanged, so data this class cannot interpret still survives a
      // read-and-write round trip.
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // The result must equal exactly the bytes InternalWriteTo produces. A parent takes a nested
    // message's length prefix from this value, so a mismatch corrupts the encoding. Any field
    // added to one of the two methods needs the same change in the other.
    int size = 0;
    if (GTitle.Length != 0) {
      // The 1 is the one-byte tag, which holds for field numbers 1 to 15. ComputeStringSize adds
      // the length prefix and the UTF-8 bytes. For example, GTitle "Work" costs 1 + (1 + 4) = 6
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GTitle);
    }
    if (GIdentifer.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GIdentifer);
    }
    if (GAccountIdentifer.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(GAccountIdentifer);
    }
    // The codec-based size counts, for each child, the two-byte tag 802, its length prefix and its
    // body. An empty list adds 0.
    size += noteGroup_.CalculateSize(_repeated_noteGroup_codec);
    size += note_.CalculateSize(_repeated_note_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SELLEVEXNoteGroup other) {
    // A null source leaves this group unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-empty source strings overwrite. Merging in a group whose GTitle is empty keeps this
    // group's title, so MergeFrom can never clear a field.
    if (other.GTitle.Length != 0) {
      GTitle = other.GTitle;
    }
    if (other.GIdentifer.Length != 0) {
      GIdentifer = other.GIdentifer;
    }
    if (other.GAccountIdentifer.Length != 0) {
      GAccountIdentifer = other.GAccountIdentifer;
    }
    // Lists are appended, not replaced. With 2 child groups here and 3 in other, this group ends
    // with 5, in that order.
    noteGroup_.Add(other.noteGroup_);
    note_.Add(other.note_);
    // Combines the source's unknown fields into this set, creating the set if this side had none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads into this existing instance. Values already present stay unless the input sets them,
    // and lists grow. Use Parser.ParseFrom to get a fresh object instead.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current nested message's
    // length limit. That ends the loop. Dispatch is on the full tag, so a known field number
    // arriving with an unexpected wire type falls to default and is kept as unknown.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // The raw field is preserved for later writing instead of raising an error. Data
          // carrying extra fields can therefore still be read.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // If tag 10 appears more than once, each read overwrites the last, so the final
          // occurrence wins.
          GTitle = input.ReadString();
          break;
        }
        case 18: {
          GIdentifer = input.ReadString();
          break;
        }
        case 26: {
          GAccountIdentifer = input.ReadString();
          break;
        }
        case 802: {
          // Reads one length-delimited child group, parsing it recursively, and appends it.
          // Several 802 entries accumulate in the order they appear, even when other fields sit
          // between them.
          noteGroup_.AddEntriesFrom(ref input, _repeated_noteGroup_codec);
          break;
        }
        case 810: {
          // Reads one note and appends it. Notes and child groups may be interleaved in the input
          // without affecting either list's order.
          note_.AddEntriesFrom(ref input, _repeated_note_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXNoteGroup message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class Types {
    /// <summary>
    /// A single note: title, snippet, an opaque byte payload, two identifier strings, two 64-bit
    /// date values and a list of attachments under field 100. It is used only as an element of
    /// SELLEVEXNoteGroup.Note.
    /// </summary>
    public sealed class Note : pb::IMessage<Note>
        , pb::IBufferMessage
    {
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pb::MessageParser<Note> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pbr::MessageDescriptor Descriptor {
        // The schema is the first nested type of SELLEVEXNoteGroup's descriptor. It stays correct only
        // while Note is declared first there.
        get { return global::SELLEVEXNoteGroup.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      /// <summary>
      /// Parser for notes. SELLEVEXNoteGroup's _repeated_note_codec uses it to build each note read
      /// under tag 810.
      /// </summary>
      private static readonly pb::MessageParser<Note> _parser = new pb::MessageParser<Note>(() => new Note());
      public const int NTitleFieldNumber = 1;
      private string nTitle_ = "";
      public const int NSnippetFieldNumber = 2;
      private string nSnippet_ = "";
      public const int NDataFieldNumber = 3;
      /// <summary>
      /// The payload defaults to ByteString.Empty, never null. ByteString is immutable, which lets
      /// the copy constructor and MergeFrom share it rather than duplicate the bytes.
      /// </summary>
      private pb::ByteString nData_ = pb::ByteString.Empty;
      public const int NIdentifierFieldNumber = 4;
      private string nIdentifier_ = "";
      public const int NAttachIdentifierFieldNumber = 5;
      private string nAttachIdentifier_ = "";
      public const int NCreateDateFieldNumber = 6;
      /// <summary>
      /// The dates are plain 64-bit integers with no conversion here. Zero is the default, and
      /// every method below treats zero as not set.
      /// </summary>
      private long nCreateDate_;
      public const int NModifyDateFieldNumber = 7;
      private long nModifyDate_;
      public const int AttachmentFieldNumber = 100;
      /// <summary>
      /// Tag 802 is (100 &lt;&lt; 3) | 2 again. Tags only have meaning inside their own message, so
      /// this attachment list does not clash with SELLEVEXNoteGroup's use of 802 for child groups.
      /// </summary>
      private static readonly pb::FieldCodec<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment> _repeated_attachment_codec
          = pb::FieldCodec.ForMessage(802, global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Parser);
      private readonly pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment> attachment_ = new pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment>();

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Note() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Note(Note other) : this() {
        nTitle_ = other.nTitle_;
        nSnippet_ = other.nSnippet_;
        nData_ = other.nData_;
        nIdentifier_ = other.nIdentifier_;
        nAttachIdentifier_ = other.nAttachIdentifier_;
        nCreateDate_ = other.nCreateDate_;
        nModifyDate_ = other.nModifyDate_;
        attachment_ = other.attachment_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Note Clone() {
        return new Note(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string NTitle {
        get { return nTitle_; }
        set {
          nTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string NSnippet {
        get { return nSnippet_; }
        set {
          nSnippet_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pb::ByteString NData {
        get { return nData_; }
        set {
          // Null is rejected with ArgumentNullException. Pass ByteString.Empty to clear the
          // payload.
          nData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string NIdentifier {
        get { return nIdentifier_; }
        set {
          nIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string NAttachIdentifier {
        get { return nAttachIdentifier_; }
        set {
          nAttachIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public long NCreateDate {
        get { return nCreateDate_; }
        set {
          // Any long is stored, including negatives; no range check applies. Only zero is skipped
          // when writing.
          nCreateDate_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public long NModifyDate {
        get { return nModifyDate_; }
        set {
          nModifyDate_ = value;
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment> Attachment {
        get { return attachment_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override bool Equals(object other) {
        return Equals(other as Note);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public bool Equals(Note other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (NTitle != other.NTitle) return false;
        if (NSnippet != other.NSnippet) return false;
        // ByteString's != compares contents, not references, so two payloads holding the same
        // bytes are equal.
        if (NData != other.NData) return false;
        if (NIdentifier != other.NIdentifier) return false;
        if (NAttachIdentifier != other.NAttachIdentifier) return false;
        if (NCreateDate != other.NCreateDate) return false;
        if (NModifyDate != other.NModifyDate) return false;
        // Attachments must match element by element and in the same order.
        if(!attachment_.Equals(other.attachment_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override int GetHashCode() {
        // Same scheme as the group's hash: start at 1, XOR in each non-default field, skip zero
        // dates and empty strings or bytes, then the list and any unknown fields.
        int hash = 1;
        if (NTitle.Length != 0) hash ^= NTitle.GetHashCode();
        if (NSnippet.Length != 0) hash ^= NSnippet.GetHashCode();
        if (NData.Length != 0) hash ^= NData.GetHashCode();
        if (NIdentifier.Length != 0) hash ^= NIdentifier.GetHashCode();
        if (NAttachIdentifier.Length != 0) hash ^= NAttachIdentifier.GetHashCode();
        if (NCreateDate != 0L) hash ^= NCreateDate.GetHashCode();
        if (NModifyDate != 0L) hash ^= NModifyDate.GetHashCode();
        hash ^= attachment_.GetHashCode();
        if (_unknownFields != null) {
          hash ^= _unknownFields.GetHashCode();
        }
        return hash;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void WriteTo(pb::CodedOutputStream output) {
        output.WriteRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
        // Fields are written in ascending number order, and each one only when not at its default.
        if (NTitle.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(NTitle);
        }
        if (NSnippet.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(NSnippet);
        }
        if (NData.Length != 0) {
          // Field 3 holds bytes: tag 26 = (3 << 3) | 2, then the length and the raw bytes with no
          // text encoding.
          output.WriteRawTag(26);
          output.WriteBytes(NData);
        }
        if (NIdentifier.Length != 0) {
          // Tag 34 is (4 << 3) | 2 and tag 42 below is (5 << 3) | 2, both strings.
          output.WriteRawTag(34);
          output.WriteString(NIdentifier);
        }
        if (NAttachIdentifier.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(NAttachIdentifier);
        }
        if (NCreateDate != 0L) {
          // Tag 48 is (6 << 3) | 0, a varint. WriteInt64 always spends ten bytes on a negative
          // value; small positive ones take fewer.
          output.WriteRawTag(48);
          output.WriteInt64(NCreateDate);
        }
        if (NModifyDate != 0L) {
          // Tag 56 is (7 << 3) | 0, the second date, encoded the same way.
          output.WriteRawTag(56);
          output.WriteInt64(NModifyDate);
        }
        // Attachments follow the scalar fields, each as tag 802, a length and the attachment's own
        // encoding.
        attachment_.WriteTo(ref output, _repeated_attachment_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CalculateSize() {
        int size = 0;
        if (NTitle.Length != 0) {
          // One tag byte plus the string's length prefix and UTF-8 bytes; empty strings cost
          // nothing.
          size += 1 + pb::CodedOutputStream.ComputeStringSize(NTitle);
        }
        if (NSnippet.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(NSnippet);
        }
        if (NData.Length != 0) {
          // ComputeBytesSize counts the length prefix plus the raw bytes. A 300-byte payload costs
          // 1 + 2 + 300 = 303, since 300 needs a two-byte varint.
          size += 1 + pb::CodedOutputStream.ComputeBytesSize(NData);
        }
        if (NIdentifier.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(NIdentifier);
        }
        if (NAttachIdentifier.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(NAttachIdentifier);
        }
        if (NCreateDate != 0L) {
          // ComputeInt64Size gives the varint length at seven bits per byte. For example,
          // 1,000,000 needs 20 bits, so three bytes, and the field costs 1 + 3 = 4.
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(NCreateDate);
        }
        if (NModifyDate != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(NModifyDate);
        }
        // Includes the two-byte tag, the length prefix and the size of each attachment.
        size += attachment_.CalculateSize(_repeated_attachment_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(Note other) {
        // A null source is ignored.
        if (other == null) {
          return;
        }
        // Empty strings, empty bytes and zero dates in the source count as unset and do not
        // overwrite. A merge cannot reset a value to its default.
        if (other.NTitle.Length != 0) {
          NTitle = other.NTitle;
        }
        if (other.NSnippet.Length != 0) {
          NSnippet = other.NSnippet;
        }
        if (other.NData.Length != 0) {
          NData = other.NData;
        }
        if (other.NIdentifier.Length != 0) {
          NIdentifier = other.NIdentifier;
        }
        if (other.NAttachIdentifier.Length != 0) {
          NAttachIdentifier = other.NAttachIdentifier;
        }
        if (other.NCreateDate != 0L) {
          NCreateDate = other.NCreateDate;
        }
        if (other.NModifyDate != 0L) {
          NModifyDate = other.NModifyDate;
        }
        // Source attachments are appended after this note's existing ones.
        attachment_.Add(other.attachment_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        // Same loop as the group's reader: continue until ReadTag gives 0, assign scalars, append
        // list entries, and keep unmatched tags as unknown.
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
            default:
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              NTitle = input.ReadString();
              break;
            }
            case 18: {
              NSnippet = input.ReadString();
              break;
            }
            case 26: {
              // A repeated tag 26 replaces the payload; bytes are not joined across occurrences.
              NData = input.ReadBytes();
              break;
            }
            case 34: {
              NIdentifier = input.ReadString();
              break;
            }
            case 42: {
              NAttachIdentifier = input.ReadString();
              break;
            }
            case 48: {
              // Read as a varint int64. A date sent with another wire type arrives under a
              // different tag and lands in unknown fields instead.
              NCreateDate = input.ReadInt64();
              break;
            }
            case 56: {
              NModifyDate = input.ReadInt64();
              break;
            }
            case 802: {
              // Each 802 entry is parsed as an attachment and appended, so attachments accumulate
              // across repeated tags.
              attachment_.AddEntriesFrom(ref input, _repeated_attachment_codec);
              break;
            }
          }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the Note message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static class Types {
        /// <summary>
        /// One attachment of a note. It carries integers, text fields, a creation value and a
        /// duration as longs, an opaque byte blob, at most one Media under field 100, and a list of
        /// PreviewImage entries under field 101.
        /// </summary>
        public sealed class Attachment : pb::IMessage<Attachment>
            , pb::IBufferMessage
        {
          private pb::UnknownFieldSet _unknownFields;

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pb::MessageParser<Attachment> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pbr::MessageDescriptor Descriptor {
            // The schema is the first nested type of Note's descriptor. Media and PreviewImage are
            // then the first and second nested types of this one.
            get { return global::SELLEVEXNoteGroup.Types.Note.Descriptor.NestedTypes[0]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          /// <summary>
          /// Parser used by Note's attachment codec for each entry read under Note's tag 802.
          /// </summary>
          private static readonly pb::MessageParser<Attachment> _parser = new pb::MessageParser<Attachment>(() => new Attachment());
          public const int AMediaZPKFieldNumber = 1;
          /// <summary>
          /// All int fields default to zero, which is also what an absent field reads back as. Zero
          /// and "not set" are indistinguishable.
          /// </summary>
          private int aMediaZPK_;
          public const int AFileSizeFieldNumber = 2;
          private int aFileSize_;
          public const int AImageClassificationSummaryVersionFieldNumber = 3;
          private int aImageClassificationSummaryVersion_;
          public const int ASummaryVersionFieldNumber = 4;
          private int aSummaryVersion_;
          public const int ASizeHeightFieldNumber = 5;
          private int aSizeHeight_;
          public const int ASizeWidthFieldNumber = 6;
          private int aSizeWidth_;
          public const int ATypeUTIFieldNumber = 7;
          private string aTypeUTI_ = "";
          public const int ASummaryFieldNumber = 8;
          private string aSummary_ = "";
          public const int ATitleFieldNumber = 9;
          private string aTitle_ = "";
          public const int ACreationDateFieldNumber = 10;
          private long aCreationDate_;
          public const int AIdentifierFieldNumber = 11;
          private string aIdentifier_ = "";
          public const int AOrientationFieldNumber = 12;
          private int aOrientation_;
          public const int ADurationFieldNumber = 13;
          private long aDuration_;
          public const int AMergeAbleDataFieldNumber = 14;
          /// <summary>
          /// Opaque bytes, empty by default and never null. They are stored and compared as-is and
          /// never interpreted here.
          /// </summary>
          private pb::ByteString aMergeAbleData_ = pb::ByteString.Empty;
          public const int AMediaFieldNumber = 100;
          /// <summary>
          /// A singular message field: null means absent, unlike the string fields, which default
          /// to empty. Code reading AMedia must check for null.
          /// </summary>
          private global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media aMedia_;
          public const int PreViewImageFieldNumber = 101;
          private static readonly pb::FieldCodec<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage> _repeated_preViewImage_codec
              = pb::FieldCodec.ForMessage(810, global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage.Parser);
          private readonly pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage> preViewImage_ = new pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage>();

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attachment() {
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attachment(Attachment other) : this() {
            aMediaZPK_ = other.aMediaZPK_;
            aFileSize_ = other.aFileSize_;
            aImageClassificationSummaryVersion_ = other.aImageClassificationSummaryVersion_;
            aSummaryVersion_ = other.aSummaryVersion_;
            aSizeHeight_ = other.aSizeHeight_;
            aSizeWidth_ = other.aSizeWidth_;
            aTypeUTI_ = other.aTypeUTI_;
            aSummary_ = other.aSummary_;
            aTitle_ = other.aTitle_;
            aCreationDate_ = other.aCreationDate_;
            aIdentifier_ = other.aIdentifier_;
            aOrientation_ = other.aOrientation_;
            aDuration_ = other.aDuration_;
            aMergeAbleData_ = other.aMergeAbleData_;
            // Media is copied through its own Clone only when present. A null stays null, so the
            // copy also reports media as absent.
            aMedia_ = other.aMedia_ != null ? other.aMedia_.Clone() : null;
            // The preview list is cloned so the copy and the source do not share one list.
            preViewImage_ = other.preViewImage_.Clone();
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attachment Clone() {
            return new Attachment(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int AMediaZPK {
            get { return aMediaZPK_; }
            set {
              // No validation: negative values are kept. On the wire a negative int32 is
              // sign-extended to ten bytes.
              aMediaZPK_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int AFileSize {
            get { return aFileSize_; }
            set {
              aFileSize_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int AImageClassificationSummaryVersion {
            get { return aImageClassificationSummaryVersion_; }
            set {
              aImageClassificationSummaryVersion_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int ASummaryVersion {
            get { return aSummaryVersion_; }
            set {
              aSummaryVersion_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int ASizeHeight {
            get { return aSizeHeight_; }
            set {
              aSizeHeight_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int ASizeWidth {
            get { return aSizeWidth_; }
            set {
              aSizeWidth_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string ATypeUTI {
            get { return aTypeUTI_; }
            set {
              // Rejects null like the other string setters, keeping the non-null rule that the
              // Length checks rely on.
              aTypeUTI_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string ASummary {
            get { return aSummary_; }
            set {
              aSummary_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string ATitle {
            get { return aTitle_; }
            set {
              aTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public long ACreationDate {
            get { return aCreationDate_; }
            set {
              aCreationDate_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string AIdentifier {
            get { return aIdentifier_; }
            set {
              aIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int AOrientation {
            get { return aOrientation_; }
            set {
              aOrientation_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public long ADuration {
            get { return aDuration_; }
            set {
              aDuration_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public pb::ByteString AMergeAbleData {
            get { return aMergeAbleData_; }
            set {
              // Rejects null. ByteString.Empty clears the blob, which is then skipped on write.
              aMergeAbleData_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media AMedia {
            get { return aMedia_; }
            set {
              // Unlike the string setters, this accepts null. Null clears the media, so it is then
              // neither written, counted nor hashed.
              aMedia_ = value;
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public pbc::RepeatedField<global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage> PreViewImage {
            get { return preViewImage_; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override bool Equals(object other) {
            return Equals(other as Attachment);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public bool Equals(Attachment other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            // Compares all fourteen scalar fields first, then media, previews and unknown fields,
            // returning at the first difference.
            if (AMediaZPK != other.AMediaZPK) return false;
            if (AFileSize != other.AFileSize) return false;
            if (AImageClassificationSummaryVersion != other.AImageClassificationSummaryVersion) return false;
            if (ASummaryVersion != other.ASummaryVersion) return false;
            if (ASizeHeight != other.ASizeHeight) return false;
            if (ASizeWidth != other.ASizeWidth) return false;
            if (ATypeUTI != other.ATypeUTI) return false;
            if (ASummary != other.ASummary) return false;
            if (ATitle != other.ATitle) return false;
            if (ACreationDate != other.ACreationDate) return false;
            if (AIdentifier != other.AIdentifier) return false;
            if (AOrientation != other.AOrientation) return false;
            if (ADuration != other.ADuration) return false;
            if (AMergeAbleData != other.AMergeAbleData) return false;
            // object.Equals is used because either side may be null. Both null counts as equal and
            // one null as unequal; otherwise Media.Equals compares the five strings and unknown
            // fields.
            if (!object.Equals(AMedia, other.AMedia)) return false;
            // Preview images must match element by element in the same order.
            if(!preViewImage_.Equals(other.preViewImage_)) return false;
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override int GetHashCode() {
            int hash = 1;
            if (AMediaZPK != 0) hash ^= AMediaZPK.GetHashCode();
            if (AFileSize != 0) hash ^= AFileSize.GetHashCode();
            if (AImageClassificationSummaryVersion != 0) hash ^= AImageClassificationSummaryVersion.GetHashCode();
            if (ASummaryVersion != 0) hash ^= ASummaryVersion.GetHashCode();
            if (ASizeHeight != 0) hash ^= ASizeHeight.GetHashCode();
            if (ASizeWidth != 0) hash ^= ASizeWidth.GetHashCode();
            if (ATypeUTI.Length != 0) hash ^= ATypeUTI.GetHashCode();
            if (ASummary.Length != 0) hash ^= ASummary.GetHashCode();
            if (ATitle.Length != 0) hash ^= ATitle.GetHashCode();
            if (ACreationDate != 0L) hash ^= ACreationDate.GetHashCode();
            if (AIdentifier.Length != 0) hash ^= AIdentifier.GetHashCode();
            if (AOrientation != 0) hash ^= AOrientation.GetHashCode();
            if (ADuration != 0L) hash ^= ADuration.GetHashCode();
            if (AMergeAbleData.Length != 0) hash ^= AMergeAbleData.GetHashCode();
            // Absent media adds nothing to the hash. This matches Equals, where two attachments
            // without media can be equal.
            if (aMedia_ != null) hash ^= AMedia.GetHashCode();
            hash ^= preViewImage_.GetHashCode();
            if (_unknownFields != null) {
              hash ^= _unknownFields.GetHashCode();
            }
            return hash;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override string ToString() {
            return pb::JsonFormatter.ToDiagnosticString(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Fields 1 to 6 are int32 varints. Their tags 8, 16, 24, 32, 40 and 48 are the field
            // number times eight, plus wire type 0.
            if (AMediaZPK != 0) {
              output.WriteRawTag(8);
              output.WriteInt32(AMediaZPK);
            }
            if (AFileSize != 0) {
              output.WriteRawTag(16);
              output.WriteInt32(AFileSize);
            }
            if (AImageClassificationSummaryVersion != 0) {
              output.WriteRawTag(24);
              output.WriteInt32(AImageClassificationSummaryVersion);
            }
            if (ASummaryVersion != 0) {
              output.WriteRawTag(32);
              output.WriteInt32(ASummaryVersion);
            }
            if (ASizeHeight != 0) {
              output.WriteRawTag(40);
              output.WriteInt32(ASizeHeight);
            }
            if (ASizeWidth != 0) {
              output.WriteRawTag(48);
              output.WriteInt32(ASizeWidth);
            }
            if (ATypeUTI.Length != 0) {
              // Field 7 is a string: 58 = (7 << 3) | 2. Fields 8, 9 and 11 follow the same rule as
              // 66, 74 and 90.
              output.WriteRawTag(58);
              output.WriteString(ATypeUTI);
            }
            if (ASummary.Length != 0) {
              output.WriteRawTag(66);
              output.WriteString(ASummary);
            }
            if (ATitle.Length != 0) {
              output.WriteRawTag(74);
              output.WriteString(ATitle);
            }
            if (ACreationDate != 0L) {
              // Field 10 is an int64 varint: 80 = (10 << 3) | 0.
              output.WriteRawTag(80);
              output.WriteInt64(ACreationDate);
            }
            if (AIdentifier.Length != 0) {
              output.WriteRawTag(90);
              output.WriteString(AIdentifier);
            }
            if (AOrientation != 0) {
              // Tag 96 is (12 << 3) | 0. Tag 104 below is (13 << 3) | 0 for the int64 duration.
              output.WriteRawTag(96);
              output.WriteInt32(AOrientation);
            }
            if (ADuration != 0L) {
              output.WriteRawTag(104);
              output.WriteInt64(ADuration);
            }
            if (AMergeAbleData.Length != 0) {
              // Field 14 holds bytes: 114 = (14 << 3) | 2.
              output.WriteRawTag(114);
              output.WriteBytes(AMergeAbleData);
            }
            if (aMedia_ != null) {
              // Tag 802 for field 100 needs two varint bytes. The low seven bits of 802 are 34,
              // and setting the continuation bit gives 162; 802 >> 7 gives 6.
              output.WriteRawTag(162, 6);
              // WriteMessage writes Media's size as a length prefix, then its fields. The size
              // comes from Media.CalculateSize, so the two must agree.
              output.WriteMessage(AMedia);
            }
            // Preview images go after media, each as tag 810, a length and its fields, in list
            // order.
            preViewImage_.WriteTo(ref output, _repeated_preViewImage_codec);
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int CalculateSize() {
            int size = 0;
            if (AMediaZPK != 0) {
              // The 1 is the single tag byte, which holds for the fields numbered 1 to 14 here.
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(AMediaZPK);
            }
            if (AFileSize != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(AFileSize);
            }
            if (AImageClassificationSummaryVersion != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(AImageClassificationSummaryVersion);
            }
            if (ASummaryVersion != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ASummaryVersion);
            }
            if (ASizeHeight != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ASizeHeight);
            }
            if (ASizeWidth != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(ASizeWidth);
            }
            if (ATypeUTI.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ATypeUTI);
            }
            if (ASummary.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ASummary);
            }
            if (ATitle.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ATitle);
            }
            if (ACreationDate != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(ACreationDate);
            }
            if (AIdentifier.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(AIdentifier);
            }
            if (AOrientation != 0) {
              // AOrientation is a signed int32. A negative value is sign-extended and takes ten
              // bytes, so it would count 1 + 10 = 11 here.
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(AOrientation);
            }
            if (ADuration != 0L) {
              size += 1 + pb::CodedOutputStream.ComputeInt64Size(ADuration);
            }
            if (AMergeAbleData.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeBytesSize(AMergeAbleData);
            }
            if (aMedia_ != null) {
              // 2 rather than 1, because tag 802 takes two bytes (162, 6). ComputeMessageSize adds
              // Media's length prefix to its CalculateSize.
              size += 2 + pb::CodedOutputStream.ComputeMessageSize(AMedia);
            }
            // Each preview adds its two-byte tag 810, a length prefix and its own CalculateSize.
            size += preViewImage_.CalculateSize(_repeated_preViewImage_codec);
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(Attachment other) {
            // A null source is ignored.
            if (other == null) {
              return;
            }
            // As in the other classes, only non-zero numbers and non-empty strings or bytes
            // overwrite, so defaults in the source never erase data here.
            if (other.AMediaZPK != 0) {
              AMediaZPK = other.AMediaZPK;
            }
            if (other.AFileSize != 0) {
              AFileSize = other.AFileSize;
            }
            if (other.AImageClassificationSummaryVersion != 0) {
              AImageClassificationSummaryVersion = other.AImageClassificationSummaryVersion;
            }
            if (other.ASummaryVersion != 0) {
              ASummaryVersion = other.ASummaryVersion;
            }
            if (other.ASizeHeight != 0) {
              ASizeHeight = other.ASizeHeight;
            }
            if (other.ASizeWidth != 0) {
              ASizeWidth = other.ASizeWidth;
            }
            if (other.ATypeUTI.Length != 0) {
              ATypeUTI = other.ATypeUTI;
            }
            if (other.ASummary.Length != 0) {
              ASummary = other.ASummary;
            }
            if (other.ATitle.Length != 0) {
              ATitle = other.ATitle;
            }
            if (other.ACreationDate != 0L) {
              ACreationDate = other.ACreationDate;
            }
            if (other.AIdentifier.Length != 0) {
              AIdentifier = other.AIdentifier;
            }
            if (other.AOrientation != 0) {
              AOrientation = other.AOrientation;
            }
            if (other.ADuration != 0L) {
              ADuration = other.ADuration;
            }
            if (other.AMergeAbleData.Length != 0) {
              AMergeAbleData = other.AMergeAbleData;
            }
            // Media is merged field by field, not replaced. If this side has none, an empty Media
            // is created first, and then only the source's non-empty strings are taken over.
            if (other.aMedia_ != null) {
              if (aMedia_ == null) {
                AMedia = new global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media();
              }
              AMedia.MergeFrom(other.AMedia);
            }
            // Source previews are appended after the existing ones.
            preViewImage_.Add(other.preViewImage_);
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
          }
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // Reads until ReadTag returns 0. That marks the end of this attachment's
            // length-limited region when it is nested in a note.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                  // An unmatched tag, including a known field number with an unexpected wire type,
                  // is stored as unknown rather than rejected.
                  _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                  break;
                case 8: {
                  AMediaZPK = input.ReadInt32();
                  break;
                }
                case 16: {
                  AFileSize = input.ReadInt32();
                  break;
                }
                case 24: {
                  AImageClassificationSummaryVersion = input.ReadInt32();
                  break;
                }
                case 32: {
                  ASummaryVersion = input.ReadInt32();
                  break;
                }
                case 40: {
                  ASizeHeight = input.ReadInt32();
                  break;
                }
                case 48: {
                  ASizeWidth = input.ReadInt32();
                  break;
                }
                case 58: {
                  ATypeUTI = input.ReadString();
                  break;
                }
                case 66: {
                  ASummary = input.ReadString();
                  break;
                }
                case 74: {
                  ATitle = input.ReadString();
                  break;
                }
                case 80: {
                  ACreationDate = input.ReadInt64();
                  break;
                }
                case 90: {
                  AIdentifier = input.ReadString();
                  break;
                }
                case 96: {
                  AOrientation = input.ReadInt32();
                  break;
                }
                case 104: {
                  ADuration = input.ReadInt64();
                  break;
                }
                case 114: {
                  AMergeAbleData = input.ReadBytes();
                  break;
                }
                case 802: {
                  // Media is created on first sight. If tag 802 appears again, the second
                  // occurrence merges into the same object instead of replacing it, which matches
                  // MergeFrom(other).
                  if (aMedia_ == null) {
                    AMedia = new global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media();
                  }
                  // ReadMessage reads the length prefix and limits parsing to that many bytes.
                  // Media's own loop stops at that limit, and reading continues here with the next
                  // tag.
                  input.ReadMessage(AMedia);
                  break;
                }
                case 810: {
                  // Each 810 entry is parsed as a PreviewImage and appended, so previews
                  // accumulate in input order.
                  preViewImage_.AddEntriesFrom(ref input, _repeated_preViewImage_codec);
                  break;
                }
              }
            }
          }

          #region Nested types
          /// <summary>Container for nested types declared in the Attachment message type.</summary>
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static class Types {
            /// <summary>
            /// Media details of an attachment, held in five strings. Every field is
            /// length-delimited, with tags 10, 18, 26, 34 and 42.
            /// </summary>
            public sealed class Media : pb::IMessage<Media>
                , pb::IBufferMessage
            {
              private pb::UnknownFieldSet _unknownFields;

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public static pb::MessageParser<Media> Parser { get { return _parser; } }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public static pbr::MessageDescriptor Descriptor {
                // The schema is the first nested type of Attachment's descriptor.
                get { return global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Descriptor.NestedTypes[0]; }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
              }

              private static readonly pb::MessageParser<Media> _parser = new pb::MessageParser<Media>(() => new Media());
              public const int MTitleFieldNumber = 1;
              private string mTitle_ = "";
              public const int MIdentifierFieldNumber = 2;
              private string mIdentifier_ = "";
              public const int MIdentifierPathFieldNumber = 3;
              private string mIdentifierPath_ = "";
              public const int MLocalPathFieldNumber = 4;
              private string mLocalPath_ = "";
              public const int MPathFieldNumber = 5;
              private string mPath_ = "";

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public Media() {
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public Media(Media other) : this() {
                // All five fields are immutable strings, so copying references is enough. Only the
                // unknown field set is cloned.
                mTitle_ = other.mTitle_;
                mIdentifier_ = other.mIdentifier_;
                mIdentifierPath_ = other.mIdentifierPath_;
                mLocalPath_ = other.mLocalPath_;
                mPath_ = other.mPath_;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public Media Clone() {
                return new Media(this);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string MTitle {
                get { return mTitle_; }
                set {
                  // Rejects null. An empty string clears the value, which is then not written.
                  mTitle_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string MIdentifier {
                get { return mIdentifier_; }
                set {
                  mIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string MIdentifierPath {
                get { return mIdentifierPath_; }
                set {
                  mIdentifierPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string MLocalPath {
                get { return mLocalPath_; }
                set {
                  mLocalPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string MPath {
                get { return mPath_; }
                set {
                  mPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override bool Equals(object other) {
                return Equals(other as Media);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public bool Equals(Media other) {
                if (ReferenceEquals(other, null)) {
                  return false;
                }
                if (ReferenceEquals(other, this)) {
                  return true;
                }
                // String comparison is ordinal and case-sensitive, so paths that differ only in
                // letter case are unequal.
                if (MTitle != other.MTitle) return false;
                if (MIdentifier != other.MIdentifier) return false;
                if (MIdentifierPath != other.MIdentifierPath) return false;
                if (MLocalPath != other.MLocalPath) return false;
                if (MPath != other.MPath) return false;
                return Equals(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override int GetHashCode() {
                int hash = 1;
                // XORs the hashes of non-empty strings into a start value of 1. A Media with all
                // fields empty and no unknown fields hashes to 1.
                if (MTitle.Length != 0) hash ^= MTitle.GetHashCode();
                if (MIdentifier.Length != 0) hash ^= MIdentifier.GetHashCode();
                if (MIdentifierPath.Length != 0) hash ^= MIdentifierPath.GetHashCode();
                if (MLocalPath.Length != 0) hash ^= MLocalPath.GetHashCode();
                if (MPath.Length != 0) hash ^= MPath.GetHashCode();
                if (_unknownFields != null) {
                  hash ^= _unknownFields.GetHashCode();
                }
                return hash;
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void WriteTo(pb::CodedOutputStream output) {
                output.WriteRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
                // Tags 10, 18, 26, 34 and 42 are (n << 3) | 2 for fields n = 1 to 5, written in
                // that order.
                if (MTitle.Length != 0) {
                  output.WriteRawTag(10);
                  output.WriteString(MTitle);
                }
                if (MIdentifier.Length != 0) {
                  output.WriteRawTag(18);
                  output.WriteString(MIdentifier);
                }
                if (MIdentifierPath.Length != 0) {
                  output.WriteRawTag(26);
                  output.WriteString(MIdentifierPath);
                }
                if (MLocalPath.Length != 0) {
                  output.WriteRawTag(34);
                  output.WriteString(MLocalPath);
                }
                if (MPath.Length != 0) {
                  output.WriteRawTag(42);
                  output.WriteString(MPath);
                }
                if (_unknownFields != null) {
                  _unknownFields.WriteTo(ref output);
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int CalculateSize() {
                int size = 0;
                if (MTitle.Length != 0) {
                  // Each non-empty string costs one tag byte plus its length prefix and UTF-8
                  // bytes. An all-empty Media sizes to 0, and the parent then writes just its tag
                  // and a zero length.
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(MTitle);
                }
                if (MIdentifier.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(MIdentifier);
                }
                if (MIdentifierPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(MIdentifierPath);
                }
                if (MLocalPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(MLocalPath);
                }
                if (MPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(MPath);
                }
                if (_unknownFields != null) {
                  size += _unknownFields.CalculateSize();
                }
                return size;
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void MergeFrom(Media other) {
                if (other == null) {
                  return;
                }
                // Only non-empty source strings overwrite. Attachment.MergeFrom relies on this to
                // combine two Media objects field by field.
                if (other.MTitle.Length != 0) {
                  MTitle = other.MTitle;
                }
                if (other.MIdentifier.Length != 0) {
                  MIdentifier = other.MIdentifier;
                }
                if (other.MIdentifierPath.Length != 0) {
                  MIdentifierPath = other.MIdentifierPath;
                }
                if (other.MLocalPath.Length != 0) {
                  MLocalPath = other.MLocalPath;
                }
                if (other.MPath.Length != 0) {
                  MPath = other.MPath;
                }
                // Unknown fields from both sides are combined.
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void MergeFrom(pb::CodedInputStream input) {
                input.ReadRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
                uint tag;
                // Reads until the length limit set by the enclosing ReadMessage call. Repeated
                // tags overwrite, so the last value for each field wins.
                while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                      // Unmatched tags are kept so they are written back out unchanged.
                      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                      break;
                    case 10: {
                      MTitle = input.ReadString();
                      break;
                    }
                    case 18: {
                      MIdentifier = input.ReadString();
                      break;
                    }
                    case 26: {
                      MIdentifierPath = input.ReadString();
                      break;
                    }
                    case 34: {
                      MLocalPath = input.ReadString();
                      break;
                    }
                    case 42: {
                      MPath = input.ReadString();
                      break;
                    }
                  }
                }
              }

            }

            /// <summary>
            /// One preview image of an attachment: four int values (PScalewhenDrawing, PHeight,
            /// PWidth and Pscale) and four strings for identifiers and paths. It is used only as an
            /// element of Attachment.PreViewImage.
            /// </summary>
            public sealed class PreviewImage : pb::IMessage<PreviewImage>
                , pb::IBufferMessage
            {
              private pb::UnknownFieldSet _unknownFields;

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public static pb::MessageParser<PreviewImage> Parser { get { return _parser; } }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public static pbr::MessageDescriptor Descriptor {
                // The schema is the second nested type of Attachment's descriptor, after Media.
                get { return global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Descriptor.NestedTypes[1]; }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              pbr::MessageDescriptor pb::IMessage.Descriptor {
                get { return Descriptor; }
              }

              private static readonly pb::MessageParser<PreviewImage> _parser = new pb::MessageParser<PreviewImage>(() => new PreviewImage());
              public const int PScalewhenDrawingFieldNumber = 1;
              /// <summary>
              /// Int fields default to zero, and zero is treated as not set when writing, hashing
              /// and merging.
              /// </summary>
              private int pScalewhenDrawing_;
              public const int PHeightFieldNumber = 2;
              private int pHeight_;
              public const int PWidthFieldNumber = 3;
              private int pWidth_;
              public const int PscaleFieldNumber = 4;
              private int pscale_;
              public const int PIdentifierFieldNumber = 5;
              private string pIdentifier_ = "";
              public const int PIdentifierPathFieldNumber = 6;
              private string pIdentifierPath_ = "";
              public const int PLocalPathFieldNumber = 7;
              private string pLocalPath_ = "";
              public const int PPathFieldNumber = 8;
              private string pPath_ = "";

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public PreviewImage() {
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public PreviewImage(PreviewImage other) : this() {
                // Copies four ints and four immutable strings by value or reference. Only the
                // unknown field set needs cloning.
                pScalewhenDrawing_ = other.pScalewhenDrawing_;
                pHeight_ = other.pHeight_;
                pWidth_ = other.pWidth_;
                pscale_ = other.pscale_;
                pIdentifier_ = other.pIdentifier_;
                pIdentifierPath_ = other.pIdentifierPath_;
                pLocalPath_ = other.pLocalPath_;
                pPath_ = other.pPath_;
                _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public PreviewImage Clone() {
                return new PreviewImage(this);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int PScalewhenDrawing {
                get { return pScalewhenDrawing_; }
                set {
                  // No range checks on any of the int setters. Negative or zero values are stored
                  // as given, and zero is simply left out of the encoding.
                  pScalewhenDrawing_ = value;
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int PHeight {
                get { return pHeight_; }
                set {
                  pHeight_ = value;
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int PWidth {
                get { return pWidth_; }
                set {
                  pWidth_ = value;
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int Pscale {
                get { return pscale_; }
                set {
                  pscale_ = value;
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string PIdentifier {
                get { return pIdentifier_; }
                set {
                  // Rejects null like every string setter in this tree.
                  pIdentifier_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string PIdentifierPath {
                get { return pIdentifierPath_; }
                set {
                  pIdentifierPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string PLocalPath {
                get { return pLocalPath_; }
                set {
                  pLocalPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public string PPath {
                get { return pPath_; }
                set {
                  pPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override bool Equals(object other) {
                return Equals(other as PreviewImage);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public bool Equals(PreviewImage other) {
                if (ReferenceEquals(other, null)) {
                  return false;
                }
                if (ReferenceEquals(other, this)) {
                  return true;
                }
                // Compares all eight fields and then the unknown fields, returning at the first
                // difference.
                if (PScalewhenDrawing != other.PScalewhenDrawing) return false;
                if (PHeight != other.PHeight) return false;
                if (PWidth != other.PWidth) return false;
                if (Pscale != other.Pscale) return false;
                if (PIdentifier != other.PIdentifier) return false;
                if (PIdentifierPath != other.PIdentifierPath) return false;
                if (PLocalPath != other.PLocalPath) return false;
                if (PPath != other.PPath) return false;
                return Equals(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override int GetHashCode() {
                int hash = 1;
                // XORs in each non-default field's hash, starting from 1, so previews that Equals
                // treats as equal hash the same.
                if (PScalewhenDrawing != 0) hash ^= PScalewhenDrawing.GetHashCode();
                if (PHeight != 0) hash ^= PHeight.GetHashCode();
                if (PWidth != 0) hash ^= PWidth.GetHashCode();
                if (Pscale != 0) hash ^= Pscale.GetHashCode();
                if (PIdentifier.Length != 0) hash ^= PIdentifier.GetHashCode();
                if (PIdentifierPath.Length != 0) hash ^= PIdentifierPath.GetHashCode();
                if (PLocalPath.Length != 0) hash ^= PLocalPath.GetHashCode();
                if (PPath.Length != 0) hash ^= PPath.GetHashCode();
                if (_unknownFields != null) {
                  hash ^= _unknownFields.GetHashCode();
                }
                return hash;
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public override string ToString() {
                return pb::JsonFormatter.ToDiagnosticString(this);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void WriteTo(pb::CodedOutputStream output) {
                output.WriteRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
                // Fields 1 to 4 are int32 varints with tags 8, 16, 24 and 32. Fields 5 to 8 are
                // strings with tags 42, 50, 58 and 66, that is (n << 3) | 2.
                if (PScalewhenDrawing != 0) {
                  output.WriteRawTag(8);
                  output.WriteInt32(PScalewhenDrawing);
                }
                if (PHeight != 0) {
                  output.WriteRawTag(16);
                  output.WriteInt32(PHeight);
                }
                if (PWidth != 0) {
                  output.WriteRawTag(24);
                  output.WriteInt32(PWidth);
                }
                if (Pscale != 0) {
                  output.WriteRawTag(32);
                  output.WriteInt32(Pscale);
                }
                if (PIdentifier.Length != 0) {
                  output.WriteRawTag(42);
                  output.WriteString(PIdentifier);
                }
                if (PIdentifierPath.Length != 0) {
                  output.WriteRawTag(50);
                  output.WriteString(PIdentifierPath);
                }
                if (PLocalPath.Length != 0) {
                  output.WriteRawTag(58);
                  output.WriteString(PLocalPath);
                }
                if (PPath.Length != 0) {
                  output.WriteRawTag(66);
                  output.WriteString(PPath);
                }
                if (_unknownFields != null) {
                  _unknownFields.WriteTo(ref output);
                }
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public int CalculateSize() {
                int size = 0;
                if (PScalewhenDrawing != 0) {
                  // One tag byte plus the varint length. For example, a PHeight of 1024 takes two
                  // varint bytes, so 3 in total; a negative value takes 11.
                  size += 1 + pb::CodedOutputStream.ComputeInt32Size(PScalewhenDrawing);
                }
                if (PHeight != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeInt32Size(PHeight);
                }
                if (PWidth != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeInt32Size(PWidth);
                }
                if (Pscale != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pscale);
                }
                if (PIdentifier.Length != 0) {
                  // One tag byte plus the length prefix and UTF-8 bytes, for each non-empty
                  // string.
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(PIdentifier);
                }
                if (PIdentifierPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(PIdentifierPath);
                }
                if (PLocalPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(PLocalPath);
                }
                if (PPath.Length != 0) {
                  size += 1 + pb::CodedOutputStream.ComputeStringSize(PPath);
                }
                if (_unknownFields != null) {
                  size += _unknownFields.CalculateSize();
                }
                return size;
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void MergeFrom(PreviewImage other) {
                if (other == null) {
                  return;
                }
                // Zero ints and empty strings in the source are skipped, so existing values
                // survive a merge with a partly filled preview.
                if (other.PScalewhenDrawing != 0) {
                  PScalewhenDrawing = other.PScalewhenDrawing;
                }
                if (other.PHeight != 0) {
                  PHeight = other.PHeight;
                }
                if (other.PWidth != 0) {
                  PWidth = other.PWidth;
                }
                if (other.Pscale != 0) {
                  Pscale = other.Pscale;
                }
                if (other.PIdentifier.Length != 0) {
                  PIdentifier = other.PIdentifier;
                }
                if (other.PIdentifierPath.Length != 0) {
                  PIdentifierPath = other.PIdentifierPath;
                }
                if (other.PLocalPath.Length != 0) {
                  PLocalPath = other.PLocalPath;
                }
                if (other.PPath.Length != 0) {
                  PPath = other.PPath;
                }
                // Unknown fields from both sides are combined.
                _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
              }

              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              public void MergeFrom(pb::CodedInputStream input) {
                input.ReadRawMessage(this);
              }
              [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
              void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
                uint tag;
                // Reads until ReadTag returns 0 at the end of this preview's length-limited
                // region. Each case assigns, so the last occurrence of a tag wins.
                while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                      // Unmatched tags are preserved and written back after the known fields.
                      _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                      break;
                    case 8: {
                      PScalewhenDrawing = input.ReadInt32();
                      break;
                    }
                    case 16: {
                      PHeight = input.ReadInt32();
                      break;
                    }
                    case 24: {
                      PWidth = input.ReadInt32();
                      break;
                    }
                    case 32: {
                      Pscale = input.ReadInt32();
                      break;
                    }
                    case 42: {
                      PIdentifier = input.ReadString();
                      break;
                    }
                    case 50: {
                      PIdentifierPath = input.ReadString();
                      break;
                    }
                    case 58: {
                      PLocalPath = input.ReadString();
                      break;
                    }
                    case 66: {
                      PPath = input.ReadString();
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
