/*
 * Holds one calendar account with its events, and each event's reminders and attendees, as nested
 * message classes. Each class can be deep-copied, compared by value, merged from another instance,
 * and read from or written to the protobuf binary format. Writing and parsing go down one level at
 * a time: an account writes its own scalar fields and then each event under tag 802, and each
 * event writes its reminders under 802 and its attendees under 810. Each message keeps an
 * unknown-field set, so tags this code does not recognize survive a read followed by a write.
 * Scalars at their default value (zero, false, empty) are skipped when writing, sizing, hashing
 * and merging, so a default value and an absent field look the same. CalculateSize must always
 * agree byte for byte with InternalWriteTo, because a parent's length prefix is built from its
 * child's size.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Top-level account message with six scalar fields numbered 1 to 6 and a repeated Event list at
/// field 100; only the list holds nested messages.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public sealed class SELLEVEXCalendarAccount : pb::IMessage<SELLEVEXCalendarAccount>
    , pb::IBufferMessage
{
  /// <summary>
  /// Shared by all callers; the factory builds a fresh empty account for each parse, so parsed
  /// results never share state with each other or with the parser.
  /// </summary>
  private static readonly pb::MessageParser<SELLEVEXCalendarAccount> _parser = new pb::MessageParser<SELLEVEXCalendarAccount>(() => new SELLEVEXCalendarAccount());
  /// <summary>
  /// Stays null until an unrecognized tag is read or merged in, which is why every use below checks
  /// for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<SELLEVEXCalendarAccount> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up entry 5 in the message list of SELLEVEXDeviceReflection; the nested Event descriptor is
    // then found relative to this one, so this index must follow the order of that list.
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXCalendarAccount() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXCalendarAccount(SELLEVEXCalendarAccount other) : this() {
    caId_ = other.caId_;
    caRowId_ = other.caRowId_;
    caName_ = other.caName_;
    caAccountName_ = other.caAccountName_;
    caAccountType_ = other.caAccountType_;
    caColorComponents_ = other.caColorComponents_;
    event_ = other.event_.Clone();
    // Unknown fields are cloned as well, so a copy writes the same bytes as the original,
    // including tags this code does not know.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public SELLEVEXCalendarAccount Clone() {
    return new SELLEVEXCalendarAccount(this);
  }

  /// <summary>Field number for the "caID" field.</summary>
  public const int CaIdFieldNumber = 1;
  /// <summary>
  /// Field 1, written as a varint under tag 8; a zero id is never written, so after a round trip it
  /// cannot be told apart from an id that was never set.
  /// </summary>
  private int caId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CaId {
    get { return caId_; }
    set {
      caId_ = value;
    }
  }

  /// <summary>Field number for the "caRowId" field.</summary>
  public const int CaRowIdFieldNumber = 2;
  /// <summary>
  /// Field 2 under tag 16 (2*8+0); zero is skipped in the same way as CaId.
  /// </summary>
  private int caRowId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CaRowId {
    get { return caRowId_; }
    set {
      caRowId_ = value;
    }
  }

  /// <summary>Field number for the "caName" field.</summary>
  public const int CaNameFieldNumber = 3;
  /// <summary>
  /// Strings start as empty rather than null, so the Length checks in the write, size, hash and
  /// merge paths can never hit null; the setter throws ArgumentNullException for null.
  /// </summary>
  private string caName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string CaName {
    get { return caName_; }
    set {
      caName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "caAccountName" field.</summary>
  public const int CaAccountNameFieldNumber = 4;
  private string caAccountName_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string CaAccountName {
    get { return caAccountName_; }
    set {
      caAccountName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "caAccountType" field.</summary>
  public const int CaAccountTypeFieldNumber = 5;
  private string caAccountType_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public string CaAccountType {
    get { return caAccountType_; }
    set {
      caAccountType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "caColorComponents" field.</summary>
  public const int CaColorComponentsFieldNumber = 6;
  /// <summary>
  /// Raw bytes, field 6 under tag 50 (6*8+2); nothing here interprets the bytes, and they are
  /// compared and hashed by content.
  /// </summary>
  private pb::ByteString caColorComponents_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pb::ByteString CaColorComponents {
    get { return caColorComponents_; }
    set {
      caColorComponents_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "event" field.</summary>
  public const int EventFieldNumber = 100;
  /// <summary>
  /// The tag 802 is field 100 shifted left three bits with wire type 2 (length-delimited): 100*8+2
  /// = 802. As a varint it takes two bytes, so each event costs two tag bytes, a length prefix and
  /// its body.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXCalendarAccount.Types.Event> _repeated_event_codec
      = pb::FieldCodec.ForMessage(802, global::SELLEVEXCalendarAccount.Types.Event.Parser);
  /// <summary>
  /// Readonly and exposed only through a getter, so callers edit the list in place and can never
  /// replace or null it; MergeFrom and parsing both append to it.
  /// </summary>
  private readonly pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event> event_ = new pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event> Event {
    get { return event_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as SELLEVEXCalendarAccount);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(SELLEVEXCalendarAccount other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (CaId != other.CaId) return false;
    if (CaRowId != other.CaRowId) return false;
    if (CaName != other.CaName) return false;
    if (CaAccountName != other.CaAccountName) return false;
    if (CaAccountType != other.CaAccountType) return false;
    if (CaColorComponents != other.CaColorComponents) return false;
    // Order counts: two accounts holding the same events in a different order compare unequal.
    if(!event_.Equals(other.event_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    if (CaId != 0) hash ^= CaId.GetHashCode();
    if (CaRowId != 0) hash ^= CaRowId.GetHashCode();
    if (CaName.Length != 0) hash ^= CaName.GetHashCode();
    if (CaAccountName.Length != 0) hash ^= CaAccountName.GetHashCode();
    if (CaAccountType.Length != 0) hash ^= CaAccountType.GetHashCode();
    if (CaColorComponents.Length != 0) hash ^= CaColorComponents.GetHashCode();
    // The list hash is mixed in even when the list is empty, unlike the scalar fields.
    hash ^= event_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Produces JSON text for logging and debugging, not the binary backup format.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Hands the stream to WriteRawMessage, which calls back into InternalWriteTo through
    // IBufferMessage, so the real encoding lives in that method.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (CaId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CaId);
    }
    if (CaRowId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CaRowId);
    }
    if (CaName.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(CaName);
    }
    if (CaAccountName.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(CaAccountName);
    }
    if (CaAccountType.Length != 0) {
      output.WriteRawTag(42);
      output.WriteString(CaAccountType);
    }
    if (CaColorComponents.Length != 0) {
      output.WriteRawTag(50);
      output.WriteBytes(CaColorComponents);
    }
    // Each event is written with its own 802 tag and length prefix after the scalars; an empty
    // list writes nothing.
    event_.WriteTo(ref output, _repeated_event_codec);
    // Unknown fields go out last, in the bytes they were read with.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (CaId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CaId);
    }
    if (CaRowId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CaRowId);
    }
    if (CaName.Length != 0) {
      // For a string, ComputeStringSize counts the length prefix plus the UTF-8 bytes; for
      // example, "abc" gives 1 + 3, so the field adds 5 bytes with its tag.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CaName);
    }
    if (CaAccountName.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CaAccountName);
    }
    if (CaAccountType.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CaAccountType);
    }
    if (CaColorComponents.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(CaColorComponents);
    }
    // The list size already includes each element's two-byte tag and its length prefix.
    size += event_.CalculateSize(_repeated_event_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(SELLEVEXCalendarAccount other) {
    if (other == null) {
      return;
    }
    if (other.CaId != 0) {
      CaId = other.CaId;
    }
    if (other.CaRowId != 0) {
      CaRowId = other.CaRowId;
    }
    if (other.CaName.Length != 0) {
      CaName = other.CaName;
    }
    if (other.CaAccountName.Length != 0) {
      CaAccountName = other.CaAccountName;
    }
    if (other.CaAccountType.Length != 0) {
      CaAccountType = other.CaAccountType;
    }
    if (other.CaColorComponents.Length != 0) {
      CaColorComponents = other.CaColorComponents;
    }
    event_.Add(other.event_);
    // Unknown fields from both sides are combined, so neither side's unrecognized tags are lost.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    // Reads into this existing instance and combines the input with what is already there,
    // following the same rules as parsing; use Parser to get a fresh instance instead.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
      default:
        // A tag not listed below is kept with its bytes in the unknown set, so a later write gives
        // it back unchanged.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
        break;
      case 8: {
        CaId = input.ReadInt32();
        break;
      }
      case 16: {
        CaRowId = input.ReadInt32();
        break;
      }
      case 26: {
        // ReadString decodes UTF-8 and the setter stores it; since a parsed string is never null,
        // the null check in the setter passes.
        CaName = input.ReadString();
        break;
      }
      case 34: {
        CaAccountName = input.ReadString();
        break;
      }
      case 42: {
        CaAccountType = input.ReadString();
        break;
      }
      case 50: {
        CaColorComponents = input.ReadBytes();
        break;
      }
      case 802: {
        // Each 802 occurrence parses one Event from its length-delimited bytes and appends it, so
        // the list grows with every occurrence in the input.
        event_.AddEntriesFrom(ref input, _repeated_event_codec);
        break;
      }
    }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXCalendarAccount message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static class Types {
    /// <summary>
    /// One calendar entry: 21 scalar fields numbered 1 to 21, plus repeated reminders at field 100
    /// and attendees at field 101. Inside an account it is written as one length-delimited element
    /// under tag 802.
    /// </summary>
    public sealed class Event : pb::IMessage<Event>
        , pb::IBufferMessage
    {
      /// <summary>
      /// The factory returns a fresh Event, so each parsed event starts with empty strings, zero
      /// numbers and empty lists.
      /// </summary>
      private static readonly pb::MessageParser<Event> _parser = new pb::MessageParser<Event>(() => new Event());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pb::MessageParser<Event> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static pbr::MessageDescriptor Descriptor {
        // First nested type of the account descriptor; the nested Reminder and Attendees
        // descriptors are found from this one.
        get { return global::SELLEVEXCalendarAccount.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Event() {
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Event(Event other) : this() {
        eId_ = other.eId_;
        eParentId_ = other.eParentId_;
        eName_ = other.eName_;
        eAccountName_ = other.eAccountName_;
        eDescription_ = other.eDescription_;
        eLocation_ = other.eLocation_;
        eStartTimeString_ = other.eStartTimeString_;
        eEndTimeString_ = other.eEndTimeString_;
        eUrl_ = other.eUrl_;
        eStartTime_ = other.eStartTime_;
        eEndTime_ = other.eEndTime_;
        eFrequency_ = other.eFrequency_;
        eInterval_ = other.eInterval_;
        eUntil_ = other.eUntil_;
        eTimeZone_ = other.eTimeZone_;
        eAllDay_ = other.eAllDay_;
        eWeekStartDay_ = other.eWeekStartDay_;
        eByDayDays_ = other.eByDayDays_;
        eByDayFreq_ = other.eByDayFreq_;
        eByMonth_ = other.eByMonth_;
        eBySetPos_ = other.eBySetPos_;
        reminder_ = other.reminder_.Clone();
        attendess_ = other.attendess_.Clone();
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public Event Clone() {
        return new Event(this);
      }

      /// <summary>Field number for the "e_id" field.</summary>
      public const int EIdFieldNumber = 1;
      /// <summary>
      /// Field 1 under tag 8; like every scalar here, zero is not written and is not carried over
      /// by MergeFrom.
      /// </summary>
      private int eId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int EId {
        get { return eId_; }
        set {
          eId_ = value;
        }
      }

      /// <summary>Field number for the "e_parentID" field.</summary>
      public const int EParentIdFieldNumber = 2;
      private int eParentId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int EParentId {
        get { return eParentId_; }
        set {
          eParentId_ = value;
        }
      }

      /// <summary>Field number for the "e_name" field.</summary>
      public const int ENameFieldNumber = 3;
      private string eName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EName {
        get { return eName_; }
        set {
          eName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_accountName" field.</summary>
      public const int EAccountNameFieldNumber = 4;
      private string eAccountName_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EAccountName {
        get { return eAccountName_; }
        set {
          eAccountName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_description" field.</summary>
      public const int EDescriptionFieldNumber = 5;
      private string eDescription_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EDescription {
        get { return eDescription_; }
        set {
          eDescription_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_location" field.</summary>
      public const int ELocationFieldNumber = 6;
      private string eLocation_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string ELocation {
        get { return eLocation_; }
        set {
          eLocation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_startTimeString" field.</summary>
      public const int EStartTimeStringFieldNumber = 7;
      private string eStartTimeString_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EStartTimeString {
        get { return eStartTimeString_; }
        set {
          eStartTimeString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_endTimeString" field.</summary>
      public const int EEndTimeStringFieldNumber = 8;
      private string eEndTimeString_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EEndTimeString {
        get { return eEndTimeString_; }
        set {
          eEndTimeString_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_url" field.</summary>
      public const int EUrlFieldNumber = 9;
      private string eUrl_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EUrl {
        get { return eUrl_; }
        set {
          eUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_startTime" field.</summary>
      public const int EStartTimeFieldNumber = 10;
      /// <summary>
      /// Field 10, written as a signed 64-bit varint under tag 80 (10*8+0); a negative value takes
      /// ten bytes on the wire.
      /// </summary>
      private long eStartTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public long EStartTime {
        get { return eStartTime_; }
        set {
          eStartTime_ = value;
        }
      }

      /// <summary>Field number for the "e_endTime" field.</summary>
      public const int EEndTimeFieldNumber = 11;
      private long eEndTime_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public long EEndTime {
        get { return eEndTime_; }
        set {
          eEndTime_ = value;
        }
      }

      /// <summary>Field number for the "e_frequency" field.</summary>
      public const int EFrequencyFieldNumber = 12;
      private string eFrequency_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EFrequency {
        get { return eFrequency_; }
        set {
          eFrequency_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_interval" field.</summary>
      public const int EIntervalFieldNumber = 13;
      private string eInterval_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EInterval {
        get { return eInterval_; }
        set {
          eInterval_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_until" field.</summary>
      public const int EUntilFieldNumber = 14;
      /// <summary>
      /// Field 14 under tag 112 (14*8+0), handled the same way as the other long fields.
      /// </summary>
      private long eUntil_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public long EUntil {
        get { return eUntil_; }
        set {
          eUntil_ = value;
        }
      }

      /// <summary>Field number for the "e_timeZone" field.</summary>
      public const int ETimeZoneFieldNumber = 15;
      private string eTimeZone_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string ETimeZone {
        get { return eTimeZone_; }
        set {
          eTimeZone_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_allDay" field.</summary>
      public const int EAllDayFieldNumber = 16;
      /// <summary>
      /// Field 16, the first field whose tag needs two bytes; false is the default and is never
      /// written.
      /// </summary>
      private bool eAllDay_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public bool EAllDay {
        get { return eAllDay_; }
        set {
          eAllDay_ = value;
        }
      }

      /// <summary>Field number for the "e_weekStartDay" field.</summary>
      public const int EWeekStartDayFieldNumber = 17;
      private string eWeekStartDay_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public string EWeekStartDay {
        get { return eWeekStartDay_; }
        set {
          eWeekStartDay_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_byDayDays" field.</summary>
      public const int EByDayDaysFieldNumber = 18;
      /// <summary>
      /// Fields 18 to 21 are raw byte strings stored exactly as given; nothing in this class reads
      /// their contents, so they are only compared, hashed and copied as bytes.
      /// </summary>
      private pb::ByteString eByDayDays_ = pb::ByteString.Empty;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pb::ByteString EByDayDays {
        get { return eByDayDays_; }
        set {
          eByDayDays_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_byDayFreq" field.</summary>
      public const int EByDayFreqFieldNumber = 19;
      private pb::ByteString eByDayFreq_ = pb::ByteString.Empty;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pb::ByteString EByDayFreq {
        get { return eByDayFreq_; }
        set {
          eByDayFreq_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_byMonth" field.</summary>
      public const int EByMonthFieldNumber = 20;
      private pb::ByteString eByMonth_ = pb::ByteString.Empty;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pb::ByteString EByMonth {
        get { return eByMonth_; }
        set {
          eByMonth_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "e_bySetPos" field.</summary>
      public const int EBySetPosFieldNumber = 21;
      private pb::ByteString eBySetPos_ = pb::ByteString.Empty;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pb::ByteString EBySetPos {
        get { return eBySetPos_; }
        set {
          eBySetPos_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "reminder" field.</summary>
      public const int ReminderFieldNumber = 100;
      /// <summary>
      /// Uses tag 802 (100*8+2), the same number as the account's event tag. This causes no clash
      /// because tags are read only within the bytes of the message that owns them.
      /// </summary>
      private static readonly pb::FieldCodec<global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder> _repeated_reminder_codec
          = pb::FieldCodec.ForMessage(802, global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder.Parser);
      private readonly pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder> reminder_ = new pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder> Reminder {
        get { return reminder_; }
      }

      /// <summary>Field number for the "attendess" field.</summary>
      public const int AttendessFieldNumber = 101;
      /// <summary>
      /// Tag 810 = 101*8+2, for field 101 as length-delimited; like 802, it needs two varint bytes.
      /// </summary>
      private static readonly pb::FieldCodec<global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees> _repeated_attendess_codec
          = pb::FieldCodec.ForMessage(810, global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees.Parser);
      private readonly pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees> attendess_ = new pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees>();
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public pbc::RepeatedField<global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees> Attendess {
        get { return attendess_; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override bool Equals(object other) {
        return Equals(other as Event);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public bool Equals(Event other) {
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (EId != other.EId) return false;
        if (EParentId != other.EParentId) return false;
        if (EName != other.EName) return false;
        if (EAccountName != other.EAccountName) return false;
        if (EDescription != other.EDescription) return false;
        if (ELocation != other.ELocation) return false;
        if (EStartTimeString != other.EStartTimeString) return false;
        if (EEndTimeString != other.EEndTimeString) return false;
        if (EUrl != other.EUrl) return false;
        if (EStartTime != other.EStartTime) return false;
        if (EEndTime != other.EEndTime) return false;
        if (EFrequency != other.EFrequency) return false;
        if (EInterval != other.EInterval) return false;
        if (EUntil != other.EUntil) return false;
        if (ETimeZone != other.ETimeZone) return false;
        if (EAllDay != other.EAllDay) return false;
        if (EWeekStartDay != other.EWeekStartDay) return false;
        if (EByDayDays != other.EByDayDays) return false;
        if (EByDayFreq != other.EByDayFreq) return false;
        if (EByMonth != other.EByMonth) return false;
        if (EBySetPos != other.EBySetPos) return false;
        if(!reminder_.Equals(other.reminder_)) return false;
        if(!attendess_.Equals(other.attendess_)) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public override int GetHashCode() {
        int hash = 1;
        if (EId != 0) hash ^= EId.GetHashCode();
        if (EParentId != 0) hash ^= EParentId.GetHashCode();
        if (EName.Length != 0) hash ^= EName.GetHashCode();
        if (EAccountName.Length != 0) hash ^= EAccountName.GetHashCode();
        if (EDescription.Length != 0) hash ^= EDescription.GetHashCode();
        if (ELocation.Length != 0) hash ^= ELocation.GetHashCode();
        if (EStartTimeString.Length != 0) hash ^= EStartTimeString.GetHashCode();
        if (EEndTimeString.Length != 0) hash ^= EEndTimeString.GetHashCode();
        if (EUrl.Length != 0) hash ^= EUrl.GetHashCode();
        if (EStartTime != 0L) hash ^= EStartTime.GetHashCode();
        if (EEndTime != 0L) hash ^= EEndTime.GetHashCode();
        if (EFrequency.Length != 0) hash ^= EFrequency.GetHashCode();
        if (EInterval.Length != 0) hash ^= EInterval.GetHashCode();
        if (EUntil != 0L) hash ^= EUntil.GetHashCode();
        if (ETimeZone.Length != 0) hash ^= ETimeZone.GetHashCode();
        if (EAllDay != false) hash ^= EAllDay.GetHashCode();
        if (EWeekStartDay.Length != 0) hash ^= EWeekStartDay.GetHashCode();
        if (EByDayDays.Length != 0) hash ^= EByDayDays.GetHashCode();
        if (EByDayFreq.Length != 0) hash ^= EByDayFreq.GetHashCode();
        if (EByMonth.Length != 0) hash ^= EByMonth.GetHashCode();
        if (EBySetPos.Length != 0) hash ^= EBySetPos.GetHashCode();
        hash ^= reminder_.GetHashCode();
        hash ^= attendess_.GetHashCode();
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
        if (EId != 0) {
          output.WriteRawTag(8);
          output.WriteInt32(EId);
        }
        if (EParentId != 0) {
          output.WriteRawTag(16);
          output.WriteInt32(EParentId);
        }
        if (EName.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(EName);
        }
        if (EAccountName.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(EAccountName);
        }
        if (EDescription.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(EDescription);
        }
        if (ELocation.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(ELocation);
        }
        if (EStartTimeString.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(EStartTimeString);
        }
        if (EEndTimeString.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(EEndTimeString);
        }
        if (EUrl.Length != 0) {
          output.WriteRawTag(74);
          output.WriteString(EUrl);
        }
        // Tag 80 = 10*8+0, a varint tag for a 64-bit integer.
        if (EStartTime != 0L) {
          output.WriteRawTag(80);
          output.WriteInt64(EStartTime);
        }
        if (EEndTime != 0L) {
          output.WriteRawTag(88);
          output.WriteInt64(EEndTime);
        }
        if (EFrequency.Length != 0) {
          output.WriteRawTag(98);
          output.WriteString(EFrequency);
        }
        if (EInterval.Length != 0) {
          output.WriteRawTag(106);
          output.WriteString(EInterval);
        }
        if (EUntil != 0L) {
          output.WriteRawTag(112);
          output.WriteInt64(EUntil);
        }
        if (ETimeZone.Length != 0) {
          output.WriteRawTag(122);
          output.WriteString(ETimeZone);
        }
        if (EAllDay != false) {
          // The two-byte tag 128, 1 is the varint form of 16*8+0.
          output.WriteRawTag(128, 1);
          output.WriteBool(EAllDay);
        }
        if (EWeekStartDay.Length != 0) {
          // Field 17 is length-delimited: 17*8+2 = 138, written as 138, 1.
          output.WriteRawTag(138, 1);
          output.WriteString(EWeekStartDay);
        }
        if (EByDayDays.Length != 0) {
          output.WriteRawTag(146, 1);
          output.WriteBytes(EByDayDays);
        }
        if (EByDayFreq.Length != 0) {
          output.WriteRawTag(154, 1);
          output.WriteBytes(EByDayFreq);
        }
        if (EByMonth.Length != 0) {
          output.WriteRawTag(162, 1);
          output.WriteBytes(EByMonth);
        }
        if (EBySetPos.Length != 0) {
          // Field 21: 21*8+2 = 170, the last two-byte scalar tag.
          output.WriteRawTag(170, 1);
          output.WriteBytes(EBySetPos);
        }
        // Reminders are written before attendees, each element with its own tag and length prefix;
        // empty lists write nothing.
        reminder_.WriteTo(ref output, _repeated_reminder_codec);
        attendess_.WriteTo(ref output, _repeated_attendess_codec);
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public int CalculateSize() {
        int size = 0;
        if (EId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(EId);
        }
        if (EParentId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(EParentId);
        }
        if (EName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EName);
        }
        if (EAccountName.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EAccountName);
        }
        if (EDescription.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EDescription);
        }
        if (ELocation.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ELocation);
        }
        if (EStartTimeString.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EStartTimeString);
        }
        if (EEndTimeString.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EEndTimeString);
        }
        if (EUrl.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EUrl);
        }
        if (EStartTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(EStartTime);
        }
        if (EEndTime != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(EEndTime);
        }
        if (EFrequency.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EFrequency);
        }
        if (EInterval.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(EInterval);
        }
        if (EUntil != 0L) {
          size += 1 + pb::CodedOutputStream.ComputeInt64Size(EUntil);
        }
        if (ETimeZone.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(ETimeZone);
        }
        if (EAllDay != false) {
          // Two tag bytes plus one byte for the bool value, 3 bytes in all.
          size += 2 + 1;
        }
        if (EWeekStartDay.Length != 0) {
          // From field 17 on, the tag adds 2 bytes. For example, a 3-character EWeekStartDay adds
          // 2 + 1 + 3 = 6.
          size += 2 + pb::CodedOutputStream.ComputeStringSize(EWeekStartDay);
        }
        if (EByDayDays.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeBytesSize(EByDayDays);
        }
        if (EByDayFreq.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeBytesSize(EByDayFreq);
        }
        if (EByMonth.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeBytesSize(EByMonth);
        }
        if (EBySetPos.Length != 0) {
          size += 2 + pb::CodedOutputStream.ComputeBytesSize(EBySetPos);
        }
        // Includes the two-byte tag and the length prefix of every element in each list.
        size += reminder_.CalculateSize(_repeated_reminder_codec);
        size += attendess_.CalculateSize(_repeated_attendess_codec);
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(Event other) {
        if (other == null) {
          return;
        }
        if (other.EId != 0) {
          EId = other.EId;
        }
        if (other.EParentId != 0) {
          EParentId = other.EParentId;
        }
        if (other.EName.Length != 0) {
          EName = other.EName;
        }
        if (other.EAccountName.Length != 0) {
          EAccountName = other.EAccountName;
        }
        if (other.EDescription.Length != 0) {
          EDescription = other.EDescription;
        }
        if (other.ELocation.Length != 0) {
          ELocation = other.ELocation;
        }
        if (other.EStartTimeString.Length != 0) {
          EStartTimeString = other.EStartTimeString;
        }
        if (other.EEndTimeString.Length != 0) {
          EEndTimeString = other.EEndTimeString;
        }
        if (other.EUrl.Length != 0) {
          EUrl = other.EUrl;
        }
        if (other.EStartTime != 0L) {
          EStartTime = other.EStartTime;
        }
        if (other.EEndTime != 0L) {
          EEndTime = other.EEndTime;
        }
        if (other.EFrequency.Length != 0) {
          EFrequency = other.EFrequency;
        }
        if (other.EInterval.Length != 0) {
          EInterval = other.EInterval;
        }
        if (other.EUntil != 0L) {
          EUntil = other.EUntil;
        }
        if (other.ETimeZone.Length != 0) {
          ETimeZone = other.ETimeZone;
        }
        if (other.EAllDay != false) {
          EAllDay = other.EAllDay;
        }
        if (other.EWeekStartDay.Length != 0) {
          EWeekStartDay = other.EWeekStartDay;
        }
        if (other.EByDayDays.Length != 0) {
          EByDayDays = other.EByDayDays;
        }
        if (other.EByDayFreq.Length != 0) {
          EByDayFreq = other.EByDayFreq;
        }
        if (other.EByMonth.Length != 0) {
          EByMonth = other.EByMonth;
        }
        if (other.EBySetPos.Length != 0) {
          EBySetPos = other.EBySetPos;
        }
        // Appends the source's reminders after the existing ones, and then its attendees, keeping
        // their order.
        reminder_.Add(other.reminder_);
        attendess_.Add(other.attendess_);
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void MergeFrom(pb::CodedInputStream input) {
        input.ReadRawMessage(this);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
        uint tag;
        while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            EId = input.ReadInt32();
            break;
          }
          case 16: {
            EParentId = input.ReadInt32();
            break;
          }
          case 26: {
            EName = input.ReadString();
            break;
          }
          case 34: {
            EAccountName = input.ReadString();
            break;
          }
          case 42: {
            EDescription = input.ReadString();
            break;
          }
          case 50: {
            ELocation = input.ReadString();
            break;
          }
          case 58: {
            EStartTimeString = input.ReadString();
            break;
          }
          case 66: {
            EEndTimeString = input.ReadString();
            break;
          }
          case 74: {
            EUrl = input.ReadString();
            break;
          }
          case 80: {
            EStartTime = input.ReadInt64();
            break;
          }
          case 88: {
            EEndTime = input.ReadInt64();
            break;
          }
          case 98: {
            EFrequency = input.ReadString();
            break;
          }
          case 106: {
            EInterval = input.ReadString();
            break;
          }
          case 112: {
            EUntil = input.ReadInt64();
            break;
          }
          case 122: {
            ETimeZone = input.ReadString();
            break;
          }
          case 128: {
            // Case 128 is field 16 read as a varint bool.
            EAllDay = input.ReadBool();
            break;
          }
          case 138: {
            EWeekStartDay = input.ReadString();
            break;
          }
          case 146: {
            EByDayDays = input.ReadBytes();
            break;
          }
          case 154: {
            EByDayFreq = input.ReadBytes();
            break;
          }
          case 162: {
            EByMonth = input.ReadBytes();
            break;
          }
          case 170: {
            EBySetPos = input.ReadBytes();
            break;
          }
          case 802: {
            // Inside an event's bytes, tag 802 means a reminder, not an event, because this loop
            // sees only this event's length-limited bytes.
            reminder_.AddEntriesFrom(ref input, _repeated_reminder_codec);
            break;
          }
          case 810: {
            // Each 810 tag parses one Attendees message and appends it.
            attendess_.AddEntriesFrom(ref input, _repeated_attendess_codec);
            break;
          }
        }
        }
      }

      #region Nested types
      /// <summary>Container for nested types declared in the Event message type.</summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public static class Types {
        /// <summary>
        /// Reminder message with one string field (field 1, tag 10 = 1*8+2), listed under an event.
        /// </summary>
        public sealed class Reminder : pb::IMessage<Reminder>
            , pb::IBufferMessage
        {
          private static readonly pb::MessageParser<Reminder> _parser = new pb::MessageParser<Reminder>(() => new Reminder());
          private pb::UnknownFieldSet _unknownFields;

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pb::MessageParser<Reminder> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pbr::MessageDescriptor Descriptor {
            // First nested type of the Event descriptor; Attendees is at index 1, so the order of
            // the nested types matters.
            get { return global::SELLEVEXCalendarAccount.Types.Event.Descriptor.NestedTypes[0]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Reminder() {
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Reminder(Reminder other) : this() {
            reminderName_ = other.reminderName_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Reminder Clone() {
            return new Reminder(this);
          }

          /// <summary>Field number for the "reminder_name" field.</summary>
          public const int ReminderNameFieldNumber = 1;
          private string reminderName_ = "";
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string ReminderName {
            get { return reminderName_; }
            set {
              reminderName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override bool Equals(object other) {
            return Equals(other as Reminder);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public bool Equals(Reminder other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            if (ReminderName != other.ReminderName) return false;
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override int GetHashCode() {
            int hash = 1;
            // An empty name adds nothing, so a default Reminder hashes to 1 unless it has unknown
            // fields.
            if (ReminderName.Length != 0) hash ^= ReminderName.GetHashCode();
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
            if (ReminderName.Length != 0) {
              output.WriteRawTag(10);
              output.WriteString(ReminderName);
            }
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int CalculateSize() {
            int size = 0;
            if (ReminderName.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(ReminderName);
            }
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(Reminder other) {
            if (other == null) {
              return;
            }
            if (other.ReminderName.Length != 0) {
              ReminderName = other.ReminderName;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                ReminderName = input.ReadString();
                break;
              }
            }
            }
          }

        }

        /// <summary>
        /// Attendees message with an int id (tag 8), a name (tag 18 = 2*8+2) and an email (tag 26 =
        /// 3*8+2); each instance holds one attendee.
        /// </summary>
        public sealed class Attendees : pb::IMessage<Attendees>
            , pb::IBufferMessage
        {
          private static readonly pb::MessageParser<Attendees> _parser = new pb::MessageParser<Attendees>(() => new Attendees());
          private pb::UnknownFieldSet _unknownFields;

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pb::MessageParser<Attendees> Parser { get { return _parser; } }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public static pbr::MessageDescriptor Descriptor {
            // Second nested type of the Event descriptor, after Reminder.
            get { return global::SELLEVEXCalendarAccount.Types.Event.Descriptor.NestedTypes[1]; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attendees() {
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attendees(Attendees other) : this() {
            id_ = other.id_;
            name_ = other.name_;
            email_ = other.email_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public Attendees Clone() {
            return new Attendees(this);
          }

          /// <summary>Field number for the "id" field.</summary>
          public const int IdFieldNumber = 1;
          /// <summary>
          /// A zero id is skipped when writing, hashing and merging, just like the other int
          /// fields.
          /// </summary>
          private int id_;
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int Id {
            get { return id_; }
            set {
              id_ = value;
            }
          }

          /// <summary>Field number for the "name" field.</summary>
          public const int NameFieldNumber = 2;
          private string name_ = "";
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string Name {
            get { return name_; }
            set {
              name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          /// <summary>Field number for the "email" field.</summary>
          public const int EmailFieldNumber = 3;
          private string email_ = "";
          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public string Email {
            get { return email_; }
            set {
              email_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override bool Equals(object other) {
            return Equals(other as Attendees);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public bool Equals(Attendees other) {
            if (ReferenceEquals(other, null)) {
              return false;
            }
            if (ReferenceEquals(other, this)) {
              return true;
            }
            if (Id != other.Id) return false;
            if (Name != other.Name) return false;
            if (Email != other.Email) return false;
            return Equals(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public override int GetHashCode() {
            int hash = 1;
            if (Id != 0) hash ^= Id.GetHashCode();
            if (Name.Length != 0) hash ^= Name.GetHashCode();
            if (Email.Length != 0) hash ^= Email.GetHashCode();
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
            if (Id != 0) {
              output.WriteRawTag(8);
              output.WriteInt32(Id);
            }
            if (Name.Length != 0) {
              output.WriteRawTag(18);
              output.WriteString(Name);
            }
            if (Email.Length != 0) {
              output.WriteRawTag(26);
              output.WriteString(Email);
            }
            if (_unknownFields != null) {
              _unknownFields.WriteTo(ref output);
            }
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public int CalculateSize() {
            int size = 0;
            if (Id != 0) {
              size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
            }
            if (Name.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            if (Email.Length != 0) {
              size += 1 + pb::CodedOutputStream.ComputeStringSize(Email);
            }
            if (_unknownFields != null) {
              size += _unknownFields.CalculateSize();
            }
            return size;
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(Attendees other) {
            if (other == null) {
              return;
            }
            if (other.Id != 0) {
              Id = other.Id;
            }
            if (other.Name.Length != 0) {
              Name = other.Name;
            }
            if (other.Email.Length != 0) {
              Email = other.Email;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
          }

          [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
          void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
              default:
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 8: {
                Id = input.ReadInt32();
                break;
              }
              case 18: {
                Name = input.ReadString();
                break;
              }
              case 26: {
                Email = input.ReadString();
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

#endregion Messages

#endregion Designer generated code
