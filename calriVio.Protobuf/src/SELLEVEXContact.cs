/*
 * Holds one contact as a protocol buffer message and converts it to and from the protobuf wire
 * format. The two ids, the image flag and the Type string sit in fields 1 to 4. Each name,
 * company, note and display part is an optional SELLEVEXLabelValue in fields 100 to 118. The
 * multi-valued parts are RepeatedField lists in fields 119 to 127, and the postal list uses the
 * nested Address message. Reading goes through Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and writing goes through WriteTo into InternalWriteTo. CalculateSize must
 * agree byte for byte with the writer, and tags the reader does not recognise are kept in
 * _unknownFields so they survive a read-and-rewrite.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed partial class SELLEVEXContact : pb::IMessage<SELLEVEXContact>
    , pb::IBufferMessage
{
  /// <summary>
  /// One shared parser for the whole type, built once. Its factory lambda hands the parser a fresh
  /// empty SELLEVEXContact for each parse, so a parse never reuses or mutates a caller's instance.
  /// </summary>
  private static readonly pb::MessageParser<SELLEVEXContact> _parser = new pb::MessageParser<SELLEVEXContact>(() => new SELLEVEXContact());
  /// <summary>
  /// Collects every field whose tag InternalMergeFrom does not match, including a known field
  /// number that arrives with a different wire type. It stays null until the first such field,
  /// which is why Equals, GetHashCode, the writer and the size calculation all test it for null
  /// before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<SELLEVEXContact> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // The message descriptor is looked up by position, so it is entry 6 (the seventh message type)
    // in the file descriptor that SELLEVEXDeviceReflection exposes. If the message order in that
    // file descriptor changes, this index has to follow it or reflection will describe the wrong
    // type.
    get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXContact() {
  }

  /// <summary>
  /// Copy constructor behind Clone, giving a deep copy. The int and bool fields copy by value, and
  /// Type is an immutable string, so sharing the reference is harmless. Each SellevexLabelValue
  /// field is cloned when set and stays null when unset, so "absent" is preserved. Every list is
  /// cloned, and so are the unknown fields, so editing the copy never changes the original.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXContact(SELLEVEXContact other) : this() {
    cId_ = other.cId_;
    cRawId_ = other.cRawId_;
    hasImage_ = other.hasImage_;
    type_ = other.type_;
    // The null check keeps an unset message field unset in the copy, rather than giving the copy
    // an empty SELLEVEXLabelValue that would then be written to the wire and would break Equals
    // against the source.
    cHeadImage_ = other.cHeadImage_ != null ? other.cHeadImage_.Clone() : null;
    cFullName_ = other.cFullName_ != null ? other.cFullName_.Clone() : null;
    cNickName_ = other.cNickName_ != null ? other.cNickName_.Clone() : null;
    cFirstName_ = other.cFirstName_ != null ? other.cFirstName_.Clone() : null;
    cFirstNameYomi_ = other.cFirstNameYomi_ != null ? other.cFirstNameYomi_.Clone() : null;
    cLastName_ = other.cLastName_ != null ? other.cLastName_.Clone() : null;
    cLastNameYomi_ = other.cLastNameYomi_ != null ? other.cLastNameYomi_.Clone() : null;
    cLastNamePron_ = other.cLastNamePron_ != null ? other.cLastNamePron_.Clone() : null;
    cLastNameMaiden_ = other.cLastNameMaiden_ != null ? other.cLastNameMaiden_.Clone() : null;
    cMiddleName_ = other.cMiddleName_ != null ? other.cMiddleName_.Clone() : null;
    cMiddleNameYomi_ = other.cMiddleNameYomi_ != null ? other.cMiddleNameYomi_.Clone() : null;
    cPrefix_ = other.cPrefix_ != null ? other.cPrefix_.Clone() : null;
    cSuffix_ = other.cSuffix_ != null ? other.cSuffix_.Clone() : null;
    cCompany_ = other.cCompany_ != null ? other.cCompany_.Clone() : null;
    cCompanyYomi_ = other.cCompanyYomi_ != null ? other.cCompanyYomi_.Clone() : null;
    cDepartment_ = other.cDepartment_ != null ? other.cDepartment_.Clone() : null;
    cJob_ = other.cJob_ != null ? other.cJob_.Clone() : null;
    cNote_ = other.cNote_ != null ? other.cNote_.Clone() : null;
    cDisplayType_ = other.cDisplayType_ != null ? other.cDisplayType_.Clone() : null;
    // The repeated fields are never null (they are readonly and initialised inline), so they are
    // cloned without a null check. Each clone holds cloned elements, not the source's element
    // objects.
    cPhoneNumber_ = other.cPhoneNumber_.Clone();
    cEmail_ = other.cEmail_.Clone();
    cAddress_ = other.cAddress_.Clone();
    cBirthday_ = other.cBirthday_.Clone();
    cDate_ = other.cDate_.Clone();
    cRelation_ = other.cRelation_.Clone();
    cWebsite_ = other.cWebsite_.Clone();
    cIM_ = other.cIM_.Clone();
    cIMs_ = other.cIMs_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public SELLEVEXContact Clone() {
    // Returns an independent deep copy, using the copy constructor above.
    return new SELLEVEXContact(this);
  }

  /// <summary>Field number for the "c_id" field.</summary>
  public const int CIdFieldNumber = 1;
  /// <summary>
  /// Zero is the default and means "not set". The writer, CalculateSize and MergeFrom all skip a
  /// zero, so a contact with CId 0 has no field 1 on the wire at all.
  /// </summary>
  private int cId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CId {
    get { return cId_; }
    set {
      cId_ = value;
    }
  }

  /// <summary>Field number for the "c_raw_id" field.</summary>
  public const int CRawIdFieldNumber = 2;
  private int cRawId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CRawId {
    get { return cRawId_; }
    set {
      cRawId_ = value;
    }
  }

  /// <summary>Field number for the "has_image" field.</summary>
  public const int HasImageFieldNumber = 3;
  private bool hasImage_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool HasImage {
    get { return hasImage_; }
    set {
      hasImage_ = value;
    }
  }

  /// <summary>Field number for the "type" field.</summary>
  public const int TypeFieldNumber = 4;
  /// <summary>
  /// Starts as the empty string rather than null, and the setter refuses null. That is why the
  /// writer, the hash and MergeFrom can call Type.Length without a null check, and why an empty
  /// Type counts as absent.
  /// </summary>
  private string type_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public string Type {
    get { return type_; }
    set {
      // CheckNotNull throws ArgumentNullException for null. To clear the field, assign the empty
      // string instead.
      type_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "c_headImage" field.</summary>
  public const int CHeadImageFieldNumber = 100;
  /// <summary>
  /// A null reference here means the field is absent. The setter accepts null, so assigning null
  /// removes the head image from the next serialisation. The getter never creates an instance;
  /// MergeFrom and InternalMergeFrom do that themselves before merging into it.
  /// </summary>
  private global::SELLEVEXLabelValue cHeadImage_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CHeadImage {
    get { return cHeadImage_; }
    set {
      cHeadImage_ = value;
    }
  }

  /// <summary>Field number for the "c_fullName" field.</summary>
  public const int CFullNameFieldNumber = 101;
  private global::SELLEVEXLabelValue cFullName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CFullName {
    get { return cFullName_; }
    set {
      cFullName_ = value;
    }
  }

  /// <summary>Field number for the "c_nickName" field.</summary>
  public const int CNickNameFieldNumber = 102;
  private global::SELLEVEXLabelValue cNickName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CNickName {
    get { return cNickName_; }
    set {
      cNickName_ = value;
    }
  }

  /// <summary>Field number for the "c_firstName" field.</summary>
  public const int CFirstNameFieldNumber = 103;
  private global::SELLEVEXLabelValue cFirstName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CFirstName {
    get { return cFirstName_; }
    set {
      cFirstName_ = value;
    }
  }

  /// <summary>Field number for the "c_firstNameYomi" field.</summary>
  public const int CFirstNameYomiFieldNumber = 104;
  private global::SELLEVEXLabelValue cFirstNameYomi_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CFirstNameYomi {
    get { return cFirstNameYomi_; }
    set {
      cFirstNameYomi_ = value;
    }
  }

  /// <summary>Field number for the "c_lastName" field.</summary>
  public const int CLastNameFieldNumber = 105;
  private global::SELLEVEXLabelValue cLastName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CLastName {
    get { return cLastName_; }
    set {
      cLastName_ = value;
    }
  }

  /// <summary>Field number for the "c_lastNameYomi" field.</summary>
  public const int CLastNameYomiFieldNumber = 106;
  private global::SELLEVEXLabelValue cLastNameYomi_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CLastNameYomi {
    get { return cLastNameYomi_; }
    set {
      cLastNameYomi_ = value;
    }
  }

  /// <summary>Field number for the "c_lastNamePron" field.</summary>
  public const int CLastNamePronFieldNumber = 107;
  private global::SELLEVEXLabelValue cLastNamePron_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CLastNamePron {
    get { return cLastNamePron_; }
    set {
      cLastNamePron_ = value;
    }
  }

  /// <summary>Field number for the "c_lastNameMaiden" field.</summary>
  public const int CLastNameMaidenFieldNumber = 108;
  private global::SELLEVEXLabelValue cLastNameMaiden_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CLastNameMaiden {
    get { return cLastNameMaiden_; }
    set {
      cLastNameMaiden_ = value;
    }
  }

  /// <summary>Field number for the "c_middleName" field.</summary>
  public const int CMiddleNameFieldNumber = 109;
  private global::SELLEVEXLabelValue cMiddleName_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CMiddleName {
    get { return cMiddleName_; }
    set {
      cMiddleName_ = value;
    }
  }

  /// <summary>Field number for the "c_middleNameYomi" field.</summary>
  public const int CMiddleNameYomiFieldNumber = 110;
  private global::SELLEVEXLabelValue cMiddleNameYomi_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CMiddleNameYomi {
    get { return cMiddleNameYomi_; }
    set {
      cMiddleNameYomi_ = value;
    }
  }

  /// <summary>Field number for the "c_prefix" field.</summary>
  public const int CPrefixFieldNumber = 111;
  private global::SELLEVEXLabelValue cPrefix_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CPrefix {
    get { return cPrefix_; }
    set {
      cPrefix_ = value;
    }
  }

  /// <summary>Field number for the "c_suffix" field.</summary>
  public const int CSuffixFieldNumber = 112;
  private global::SELLEVEXLabelValue cSuffix_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CSuffix {
    get { return cSuffix_; }
    set {
      cSuffix_ = value;
    }
  }

  /// <summary>Field number for the "c_company" field.</summary>
  public const int CCompanyFieldNumber = 113;
  private global::SELLEVEXLabelValue cCompany_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CCompany {
    get { return cCompany_; }
    set {
      cCompany_ = value;
    }
  }

  /// <summary>Field number for the "c_companyYomi" field.</summary>
  public const int CCompanyYomiFieldNumber = 114;
  private global::SELLEVEXLabelValue cCompanyYomi_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CCompanyYomi {
    get { return cCompanyYomi_; }
    set {
      cCompanyYomi_ = value;
    }
  }

  /// <summary>Field number for the "c_department" field.</summary>
  public const int CDepartmentFieldNumber = 115;
  private global::SELLEVEXLabelValue cDepartment_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CDepartment {
    get { return cDepartment_; }
    set {
      cDepartment_ = value;
    }
  }

  /// <summary>Field number for the "c_job" field.</summary>
  public const int CJobFieldNumber = 116;
  private global::SELLEVEXLabelValue cJob_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CJob {
    get { return cJob_; }
    set {
      cJob_ = value;
    }
  }

  /// <summary>Field number for the "c_note" field.</summary>
  public const int CNoteFieldNumber = 117;
  private global::SELLEVEXLabelValue cNote_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CNote {
    get { return cNote_; }
    set {
      cNote_ = value;
    }
  }

  /// <summary>Field number for the "c_displayType" field.</summary>
  public const int CDisplayTypeFieldNumber = 118;
  private global::SELLEVEXLabelValue cDisplayType_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public global::SELLEVEXLabelValue CDisplayType {
    get { return cDisplayType_; }
    set {
      cDisplayType_ = value;
    }
  }

  /// <summary>Field number for the "c_phoneNumber" field.</summary>
  public const int CPhoneNumberFieldNumber = 119;
  /// <summary>
  /// Each list element is written with wire tag 954, the same tag that InternalMergeFrom switches
  /// on. It is derived as field number 119 shifted left three bits (952) plus wire type 2 for
  /// length-delimited data. The codec also knows how to parse an element with
  /// SELLEVEXLabelValue.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cPhoneNumber_codec
      = pb::FieldCodec.ForMessage(954, global::SELLEVEXLabelValue.Parser);
  /// <summary>
  /// Readonly and created inline, so the list exists on every instance and the property below has
  /// no setter. Callers change the contents through Add, Clear or an indexer on the returned list,
  /// never by replacing it.
  /// </summary>
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cPhoneNumber_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CPhoneNumber {
    get { return cPhoneNumber_; }
  }

  /// <summary>Field number for the "c_email" field.</summary>
  public const int CEmailFieldNumber = 120;
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cEmail_codec
      = pb::FieldCodec.ForMessage(962, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cEmail_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CEmail {
    get { return cEmail_; }
  }

  /// <summary>Field number for the "c_address" field.</summary>
  public const int CAddressFieldNumber = 121;
  /// <summary>
  /// Postal entries use the nested Address message rather than SELLEVEXLabelValue. Tag 970 is 121 ×
  /// 8 + 2, the length-delimited tag for field 121.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXContact.Types.Address> _repeated_cAddress_codec
      = pb::FieldCodec.ForMessage(970, global::SELLEVEXContact.Types.Address.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXContact.Types.Address> cAddress_ = new pbc::RepeatedField<global::SELLEVEXContact.Types.Address>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXContact.Types.Address> CAddress {
    get { return cAddress_; }
  }

  /// <summary>Field number for the "c_birthday" field.</summary>
  public const int CBirthdayFieldNumber = 122;
  /// <summary>
  /// Same pattern as the phone list: the tag is 122 × 8 + 2 = 978, and each birthday entry is a
  /// separate SELLEVEXLabelValue written under that tag.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cBirthday_codec
      = pb::FieldCodec.ForMessage(978, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cBirthday_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CBirthday {
    get { return cBirthday_; }
  }

  /// <summary>Field number for the "c_date" field.</summary>
  public const int CDateFieldNumber = 123;
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cDate_codec
      = pb::FieldCodec.ForMessage(986, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cDate_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CDate {
    get { return cDate_; }
  }

  /// <summary>Field number for the "c_relation" field.</summary>
  public const int CRelationFieldNumber = 124;
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cRelation_codec
      = pb::FieldCodec.ForMessage(994, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cRelation_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CRelation {
    get { return cRelation_; }
  }

  /// <summary>Field number for the "c_website" field.</summary>
  public const int CWebsiteFieldNumber = 125;
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cWebsite_codec
      = pb::FieldCodec.ForMessage(1002, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cWebsite_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CWebsite {
    get { return cWebsite_; }
  }

  /// <summary>Field number for the "c_IM" field.</summary>
  public const int CIMFieldNumber = 126;
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cIM_codec
      = pb::FieldCodec.ForMessage(1010, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cIM_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CIM {
    get { return cIM_; }
  }

  /// <summary>Field number for the "c_IMs" field.</summary>
  public const int CIMsFieldNumber = 127;
  /// <summary>
  /// Tag 1018 = 127 × 8 + 2, the highest tag in this message. It still fits the two-byte tag varint
  /// assumed by CalculateSize, because two bytes cover tags below 16384.
  /// </summary>
  private static readonly pb::FieldCodec<global::SELLEVEXLabelValue> _repeated_cIMs_codec
      = pb::FieldCodec.ForMessage(1018, global::SELLEVEXLabelValue.Parser);
  private readonly pbc::RepeatedField<global::SELLEVEXLabelValue> cIMs_ = new pbc::RepeatedField<global::SELLEVEXLabelValue>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::SELLEVEXLabelValue> CIMs {
    get { return cIMs_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // Routes object equality to the typed overload. The "as" cast yields null for any other type,
    // and the typed overload returns false for null.
    return Equals(other as SELLEVEXContact);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(SELLEVEXContact other) {
    // Null is never equal to a contact, and the same reference is always equal to itself, which
    // skips the field-by-field walk.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Scalars are compared by value. Type uses C#'s ordinal string equality, so "Home" and "home"
    // differ.
    if (CId != other.CId) return false;
    if (CRawId != other.CRawId) return false;
    if (HasImage != other.HasImage) return false;
    if (Type != other.Type) return false;
    // object.Equals treats two nulls as equal and a null against a set message as unequal. An
    // unset field and a field set to an empty SELLEVEXLabelValue therefore do not match, even
    // though both may look blank.
    if (!object.Equals(CHeadImage, other.CHeadImage)) return false;
    if (!object.Equals(CFullName, other.CFullName)) return false;
    if (!object.Equals(CNickName, other.CNickName)) return false;
    if (!object.Equals(CFirstName, other.CFirstName)) return false;
    if (!object.Equals(CFirstNameYomi, other.CFirstNameYomi)) return false;
    if (!object.Equals(CLastName, other.CLastName)) return false;
    if (!object.Equals(CLastNameYomi, other.CLastNameYomi)) return false;
    if (!object.Equals(CLastNamePron, other.CLastNamePron)) return false;
    if (!object.Equals(CLastNameMaiden, other.CLastNameMaiden)) return false;
    if (!object.Equals(CMiddleName, other.CMiddleName)) return false;
    if (!object.Equals(CMiddleNameYomi, other.CMiddleNameYomi)) return false;
    if (!object.Equals(CPrefix, other.CPrefix)) return false;
    if (!object.Equals(CSuffix, other.CSuffix)) return false;
    if (!object.Equals(CCompany, other.CCompany)) return false;
    if (!object.Equals(CCompanyYomi, other.CCompanyYomi)) return false;
    if (!object.Equals(CDepartment, other.CDepartment)) return false;
    if (!object.Equals(CJob, other.CJob)) return false;
    if (!object.Equals(CNote, other.CNote)) return false;
    if (!object.Equals(CDisplayType, other.CDisplayType)) return false;
    // RepeatedField.Equals compares count and then each element in order. The same two phone
    // numbers in swapped order make two contacts unequal, and so does a duplicated entry.
    if(!cPhoneNumber_.Equals(other.cPhoneNumber_)) return false;
    if(!cEmail_.Equals(other.cEmail_)) return false;
    if(!cAddress_.Equals(other.cAddress_)) return false;
    if(!cBirthday_.Equals(other.cBirthday_)) return false;
    if(!cDate_.Equals(other.cDate_)) return false;
    if(!cRelation_.Equals(other.cRelation_)) return false;
    if(!cWebsite_.Equals(other.cWebsite_)) return false;
    if(!cIM_.Equals(other.cIM_)) return false;
    if(!cIMs_.Equals(other.cIMs_)) return false;
    // Unknown fields take part in equality. Two contacts with identical known fields differ if one
    // was parsed from data carrying an extra field this type does not understand.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts at 1 and XORs in the hash of each field that differs from its default. Skipping
    // default values keeps the hash consistent with Equals: a contact with CId 0 and one that
    // never set CId are equal and both leave hash untouched here.
    int hash = 1;
    if (CId != 0) hash ^= CId.GetHashCode();
    if (CRawId != 0) hash ^= CRawId.GetHashCode();
    if (HasImage != false) hash ^= HasImage.GetHashCode();
    if (Type.Length != 0) hash ^= Type.GetHashCode();
    // Message fields are hashed only when present, matching how the Equals checks above treat a
    // null field as distinct from a set one.
    if (cHeadImage_ != null) hash ^= CHeadImage.GetHashCode();
    if (cFullName_ != null) hash ^= CFullName.GetHashCode();
    if (cNickName_ != null) hash ^= CNickName.GetHashCode();
    if (cFirstName_ != null) hash ^= CFirstName.GetHashCode();
    if (cFirstNameYomi_ != null) hash ^= CFirstNameYomi.GetHashCode();
    if (cLastName_ != null) hash ^= CLastName.GetHashCode();
    if (cLastNameYomi_ != null) hash ^= CLastNameYomi.GetHashCode();
    if (cLastNamePron_ != null) hash ^= CLastNamePron.GetHashCode();
    if (cLastNameMaiden_ != null) hash ^= CLastNameMaiden.GetHashCode();
    if (cMiddleName_ != null) hash ^= CMiddleName.GetHashCode();
    if (cMiddleNameYomi_ != null) hash ^= CMiddleNameYomi.GetHashCode();
    if (cPrefix_ != null) hash ^= CPrefix.GetHashCode();
    if (cSuffix_ != null) hash ^= CSuffix.GetHashCode();
    if (cCompany_ != null) hash ^= CCompany.GetHashCode();
    if (cCompanyYomi_ != null) hash ^= CCompanyYomi.GetHashCode();
    if (cDepartment_ != null) hash ^= CDepartment.GetHashCode();
    if (cJob_ != null) hash ^= CJob.GetHashCode();
    if (cNote_ != null) hash ^= CNote.GetHashCode();
    if (cDisplayType_ != null) hash ^= CDisplayType.GetHashCode();
    // Lists are always folded in, because an empty list is a real value. RepeatedField hashes its
    // elements in order, in line with the ordered comparison in Equals.
    hash ^= cPhoneNumber_.GetHashCode();
    hash ^= cEmail_.GetHashCode();
    hash ^= cAddress_.GetHashCode();
    hash ^= cBirthday_.GetHashCode();
    hash ^= cDate_.GetHashCode();
    hash ^= cRelation_.GetHashCode();
    hash ^= cWebsite_.GetHashCode();
    hash ^= cIM_.GetHashCode();
    hash ^= cIMs_.GetHashCode();
    // Unknown fields contribute only when some have been collected, matching their null-tolerant
    // comparison in Equals.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces a JSON-style text through the library's diagnostic formatter, meant for logs and
    // debugging output rather than for exchanging data.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands control to InternalWriteTo below with a WriteContext over this stream.
    // All field encoding lives there.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Scalars are written only when non-default, so zero, false and the empty string cost nothing
    // on the wire. Tag 8 is field 1 × 8 + wire type 0 (varint). For example, CId = 300 is written
    // as the byte 8 followed by the two varint bytes of 300.
    if (CId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CId);
    }
    if (CRawId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(CRawId);
    }
    // Tag 24 = field 3 × 8 + 0. The bool goes out as the single varint byte 1, because false is
    // never written.
    if (HasImage != false) {
      output.WriteRawTag(24);
      output.WriteBool(HasImage);
    }
    // Tag 34 = field 4 × 8 + wire type 2. WriteString then writes the UTF-8 byte length followed
    // by the bytes, so Type "abc" becomes 34, 3, 'a', 'b', 'c'.
    if (Type.Length != 0) {
      output.WriteRawTag(34);
      output.WriteString(Type);
    }
    if (cHeadImage_ != null) {
      // Fields numbered 100 and above need a two-byte tag. Field 100 as a length-delimited field
      // gives 100 × 8 + 2 = 802, and 802 as a varint is 162 (low seven bits 34 plus the
      // continuation bit 128) followed by 6 (802 >> 7). This is the same 802 that
      // InternalMergeFrom switches on.
      output.WriteRawTag(162, 6);
      // WriteMessage writes the nested message's length and then its bytes. It relies on that
      // message's own size, so the nested SELLEVEXLabelValue must not change between size
      // calculation and writing.
      output.WriteMessage(CHeadImage);
    }
    if (cFullName_ != null) {
      output.WriteRawTag(170, 6);
      output.WriteMessage(CFullName);
    }
    if (cNickName_ != null) {
      output.WriteRawTag(178, 6);
      output.WriteMessage(CNickName);
    }
    if (cFirstName_ != null) {
      output.WriteRawTag(186, 6);
      output.WriteMessage(CFirstName);
    }
    if (cFirstNameYomi_ != null) {
      output.WriteRawTag(194, 6);
      output.WriteMessage(CFirstNameYomi);
    }
    if (cLastName_ != null) {
      output.WriteRawTag(202, 6);
      output.WriteMessage(CLastName);
    }
    if (cLastNameYomi_ != null) {
      output.WriteRawTag(210, 6);
      output.WriteMessage(CLastNameYomi);
    }
    if (cLastNamePron_ != null) {
      output.WriteRawTag(218, 6);
      output.WriteMessage(CLastNamePron);
    }
    if (cLastNameMaiden_ != null) {
      output.WriteRawTag(226, 6);
      output.WriteMessage(CLastNameMaiden);
    }
    if (cMiddleName_ != null) {
      output.WriteRawTag(234, 6);
      output.WriteMessage(CMiddleName);
    }
    if (cMiddleNameYomi_ != null) {
      output.WriteRawTag(242, 6);
      output.WriteMessage(CMiddleNameYomi);
    }
    if (cPrefix_ != null) {
      output.WriteRawTag(250, 6);
      output.WriteMessage(CPrefix);
    }
    if (cSuffix_ != null) {
      // The second byte rises to 7 here: field 112 gives 112 × 8 + 2 = 898, which is 896 + 2, so
      // the varint is 2 + 128 = 130, then 7.
      output.WriteRawTag(130, 7);
      output.WriteMessage(CSuffix);
    }
    if (cCompany_ != null) {
      output.WriteRawTag(138, 7);
      output.WriteMessage(CCompany);
    }
    if (cCompanyYomi_ != null) {
      output.WriteRawTag(146, 7);
      output.WriteMessage(CCompanyYomi);
    }
    if (cDepartment_ != null) {
      output.WriteRawTag(154, 7);
      output.WriteMessage(CDepartment);
    }
    if (cJob_ != null) {
      output.WriteRawTag(162, 7);
      output.WriteMessage(CJob);
    }
    if (cNote_ != null) {
      output.WriteRawTag(170, 7);
      output.WriteMessage(CNote);
    }
    if (cDisplayType_ != null) {
      output.WriteRawTag(178, 7);
      output.WriteMessage(CDisplayType);
    }
    // Repeated fields follow the singular ones. Each list writes every element under the codec's
    // tag with its own length prefix, and an empty list writes nothing. Elements go out in list
    // order, which is the order a reader appends them back.
    cPhoneNumber_.WriteTo(ref output, _repeated_cPhoneNumber_codec);
    cEmail_.WriteTo(ref output, _repeated_cEmail_codec);
    cAddress_.WriteTo(ref output, _repeated_cAddress_codec);
    cBirthday_.WriteTo(ref output, _repeated_cBirthday_codec);
    cDate_.WriteTo(ref output, _repeated_cDate_codec);
    cRelation_.WriteTo(ref output, _repeated_cRelation_codec);
    cWebsite_.WriteTo(ref output, _repeated_cWebsite_codec);
    cIM_.WriteTo(ref output, _repeated_cIM_codec);
    cIMs_.WriteTo(ref output, _repeated_cIMs_codec);
    // Unknown fields are written last and unchanged, so data from a newer or different sender
    // survives a parse followed by a write.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Must add up exactly the bytes InternalWriteTo emits, with the same default-skipping
    // conditions, because nested messages are length-prefixed from this value. The tag costs 1
    // byte for fields 1 to 4 and 2 bytes for fields 100 to 127, since tags under 128 fit one
    // varint byte.
    int size = 0;
    if (CId != 0) {
      // ComputeInt32Size gives the varint length of the value. For example, CId 300 costs 1 + 2 =
      // 3 bytes, while a negative CId is sign-extended and costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CId);
    }
    if (CRawId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CRawId);
    }
    if (HasImage != false) {
      // One byte of tag plus one byte for the encoded true. A false value never reaches this line.
      size += 1 + 1;
    }
    if (Type.Length != 0) {
      // ComputeStringSize includes the length prefix, so Type "abc" adds 1 + (1 + 3) = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Type);
    }
    if (cHeadImage_ != null) {
      // Two tag bytes plus ComputeMessageSize, which counts the nested SELLEVEXLabelValue's length
      // prefix as well as its body.
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CHeadImage);
    }
    if (cFullName_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CFullName);
    }
    if (cNickName_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CNickName);
    }
    if (cFirstName_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CFirstName);
    }
    if (cFirstNameYomi_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CFirstNameYomi);
    }
    if (cLastName_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLastName);
    }
    if (cLastNameYomi_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLastNameYomi);
    }
    if (cLastNamePron_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLastNamePron);
    }
    if (cLastNameMaiden_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLastNameMaiden);
    }
    if (cMiddleName_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMiddleName);
    }
    if (cMiddleNameYomi_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMiddleNameYomi);
    }
    if (cPrefix_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CPrefix);
    }
    if (cSuffix_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CSuffix);
    }
    if (cCompany_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CCompany);
    }
    if (cCompanyYomi_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CCompanyYomi);
    }
    if (cDepartment_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CDepartment);
    }
    if (cJob_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CJob);
    }
    if (cNote_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CNote);
    }
    if (cDisplayType_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(CDisplayType);
    }
    // The list's CalculateSize charges each element its tag, length prefix and body through the
    // codec, and adds zero for an empty list.
    size += cPhoneNumber_.CalculateSize(_repeated_cPhoneNumber_codec);
    size += cEmail_.CalculateSize(_repeated_cEmail_codec);
    size += cAddress_.CalculateSize(_repeated_cAddress_codec);
    size += cBirthday_.CalculateSize(_repeated_cBirthday_codec);
    size += cDate_.CalculateSize(_repeated_cDate_codec);
    size += cRelation_.CalculateSize(_repeated_cRelation_codec);
    size += cWebsite_.CalculateSize(_repeated_cWebsite_codec);
    size += cIM_.CalculateSize(_repeated_cIM_codec);
    size += cIMs_.CalculateSize(_repeated_cIMs_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(SELLEVEXContact other) {
    // Merging from null does nothing and throws nothing.
    if (other == null) {
      return;
    }
    // Only non-default scalars overwrite the current value. A source with CId 0, HasImage false or
    // an empty Type therefore cannot clear a value already set here; clear it by direct assignment
    // instead.
    if (other.CId != 0) {
      CId = other.CId;
    }
    if (other.CRawId != 0) {
      CRawId = other.CRawId;
    }
    if (other.HasImage != false) {
      HasImage = other.HasImage;
    }
    if (other.Type.Length != 0) {
      Type = other.Type;
    }
    // Message fields merge recursively rather than being replaced. When this side is unset, an
    // empty SELLEVEXLabelValue is created first and the source is merged into it, so the source
    // object itself is never shared into this contact.
    if (other.cHeadImage_ != null) {
      if (cHeadImage_ == null) {
        CHeadImage = new global::SELLEVEXLabelValue();
      }
      CHeadImage.MergeFrom(other.CHeadImage);
    }
    if (other.cFullName_ != null) {
      if (cFullName_ == null) {
        CFullName = new global::SELLEVEXLabelValue();
      }
      CFullName.MergeFrom(other.CFullName);
    }
    if (other.cNickName_ != null) {
      if (cNickName_ == null) {
        CNickName = new global::SELLEVEXLabelValue();
      }
      CNickName.MergeFrom(other.CNickName);
    }
    if (other.cFirstName_ != null) {
      if (cFirstName_ == null) {
        CFirstName = new global::SELLEVEXLabelValue();
      }
      CFirstName.MergeFrom(other.CFirstName);
    }
    if (other.cFirstNameYomi_ != null) {
      if (cFirstNameYomi_ == null) {
        CFirstNameYomi = new global::SELLEVEXLabelValue();
      }
      CFirstNameYomi.MergeFrom(other.CFirstNameYomi);
    }
    if (other.cLastName_ != null) {
      if (cLastName_ == null) {
        CLastName = new global::SELLEVEXLabelValue();
      }
      CLastName.MergeFrom(other.CLastName);
    }
    if (other.cLastNameYomi_ != null) {
      if (cLastNameYomi_ == null) {
        CLastNameYomi = new global::SELLEVEXLabelValue();
      }
      CLastNameYomi.MergeFrom(other.CLastNameYomi);
    }
    if (other.cLastNamePron_ != null) {
      if (cLastNamePron_ == null) {
        CLastNamePron = new global::SELLEVEXLabelValue();
      }
      CLastNamePron.MergeFrom(other.CLastNamePron);
    }
    if (other.cLastNameMaiden_ != null) {
      if (cLastNameMaiden_ == null) {
        CLastNameMaiden = new global::SELLEVEXLabelValue();
      }
      CLastNameMaiden.MergeFrom(other.CLastNameMaiden);
    }
    if (other.cMiddleName_ != null) {
      if (cMiddleName_ == null) {
        CMiddleName = new global::SELLEVEXLabelValue();
      }
      CMiddleName.MergeFrom(other.CMiddleName);
    }
    if (other.cMiddleNameYomi_ != null) {
      if (cMiddleNameYomi_ == null) {
        CMiddleNameYomi = new global::SELLEVEXLabelValue();
      }
      CMiddleNameYomi.MergeFrom(other.CMiddleNameYomi);
    }
    if (other.cPrefix_ != null) {
      if (cPrefix_ == null) {
        CPrefix = new global::SELLEVEXLabelValue();
      }
      CPrefix.MergeFrom(other.CPrefix);
    }
    if (other.cSuffix_ != null) {
      if (cSuffix_ == null) {
        CSuffix = new global::SELLEVEXLabelValue();
      }
      CSuffix.MergeFrom(other.CSuffix);
    }
    if (other.cCompany_ != null) {
      if (cCompany_ == null) {
        CCompany = new global::SELLEVEXLabelValue();
      }
      CCompany.MergeFrom(other.CCompany);
    }
    if (other.cCompanyYomi_ != null) {
      if (cCompanyYomi_ == null) {
        CCompanyYomi = new global::SELLEVEXLabelValue();
      }
      CCompanyYomi.MergeFrom(other.CCompanyYomi);
    }
    if (other.cDepartment_ != null) {
      if (cDepartment_ == null) {
        CDepartment = new global::SELLEVEXLabelValue();
      }
      CDepartment.MergeFrom(other.CDepartment);
    }
    if (other.cJob_ != null) {
      if (cJob_ == null) {
        CJob = new global::SELLEVEXLabelValue();
      }
      CJob.MergeFrom(other.CJob);
    }
    if (other.cNote_ != null) {
      if (cNote_ == null) {
        CNote = new global::SELLEVEXLabelValue();
      }
      CNote.MergeFrom(other.CNote);
    }
    if (other.cDisplayType_ != null) {
      if (cDisplayType_ == null) {
        CDisplayType = new global::SELLEVEXLabelValue();
      }
      CDisplayType.MergeFrom(other.CDisplayType);
    }
    // Lists are appended, not replaced or deduplicated. Merging a contact holding one phone number
    // into a contact that already has the same number leaves two entries.
    cPhoneNumber_.Add(other.cPhoneNumber_);
    cEmail_.Add(other.cEmail_);
    cAddress_.Add(other.cAddress_);
    cBirthday_.Add(other.cBirthday_);
    cDate_.Add(other.cDate_);
    cRelation_.Add(other.cRelation_);
    cWebsite_.Add(other.cWebsite_);
    cIM_.Add(other.cIM_);
    cIMs_.Add(other.cIMs_);
    // Combines both unknown-field sets. The result stays null only when both sides have none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom below. Existing values are kept unless the input
    // overrides them, so parsing into a non-empty contact merges rather than resets.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current nested message's length, which
    // ends the loop. Fields may arrive in any order, and each tag is handled independently.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed, including a known field number sent with an unexpected wire type
          // such as 32 for field 4, is stored rather than rejected, so it is written back out
          // unchanged later.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // Tag 8 is field 1 as a varint. If the field appears more than once in the input, the last
        // value read wins.
        case 8: {
          CId = input.ReadInt32();
          break;
        }
        case 16: {
          CRawId = input.ReadInt32();
          break;
        }
        case 24: {
          HasImage = input.ReadBool();
          break;
        }
        case 34: {
          // Strings are read as UTF-8 and go through the Type setter. ReadString never yields
          // null, so the setter's null check passes.
          Type = input.ReadString();
          break;
        }
        // Tag 802 is the length-delimited field 100. The message is created on first sight, and a
        // second occurrence of the same tag merges into the existing instance rather than
        // replacing it.
        case 802: {
          if (cHeadImage_ == null) {
            CHeadImage = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CHeadImage);
          break;
        }
        case 810: {
          if (cFullName_ == null) {
            CFullName = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CFullName);
          break;
        }
        case 818: {
          if (cNickName_ == null) {
            CNickName = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CNickName);
          break;
        }
        case 826: {
          if (cFirstName_ == null) {
            CFirstName = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CFirstName);
          break;
        }
        case 834: {
          if (cFirstNameYomi_ == null) {
            CFirstNameYomi = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CFirstNameYomi);
          break;
        }
        case 842: {
          if (cLastName_ == null) {
            CLastName = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CLastName);
          break;
        }
        case 850: {
          if (cLastNameYomi_ == null) {
            CLastNameYomi = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CLastNameYomi);
          break;
        }
        case 858: {
          if (cLastNamePron_ == null) {
            CLastNamePron = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CLastNamePron);
          break;
        }
        case 866: {
          if (cLastNameMaiden_ == null) {
            CLastNameMaiden = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CLastNameMaiden);
          break;
        }
        case 874: {
          if (cMiddleName_ == null) {
            CMiddleName = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CMiddleName);
          break;
        }
        case 882: {
          if (cMiddleNameYomi_ == null) {
            CMiddleNameYomi = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CMiddleNameYomi);
          break;
        }
        case 890: {
          if (cPrefix_ == null) {
            CPrefix = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CPrefix);
          break;
        }
        case 898: {
          if (cSuffix_ == null) {
            CSuffix = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CSuffix);
          break;
        }
        case 906: {
          if (cCompany_ == null) {
            CCompany = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CCompany);
          break;
        }
        case 914: {
          if (cCompanyYomi_ == null) {
            CCompanyYomi = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CCompanyYomi);
          break;
        }
        case 922: {
          if (cDepartment_ == null) {
            CDepartment = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CDepartment);
          break;
        }
        case 930: {
          if (cJob_ == null) {
            CJob = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CJob);
          break;
        }
        case 938: {
          if (cNote_ == null) {
            CNote = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CNote);
          break;
        }
        case 946: {
          if (cDisplayType_ == null) {
            CDisplayType = new global::SELLEVEXLabelValue();
          }
          input.ReadMessage(CDisplayType);
          break;
        }
        case 954: {
          // AddEntriesFrom appends one parsed SELLEVEXLabelValue for this tag occurrence. Repeated
          // occurrences therefore accumulate in input order, and lists already filled before
          // parsing keep their earlier entries.
          cPhoneNumber_.AddEntriesFrom(ref input, _repeated_cPhoneNumber_codec);
          break;
        }
        case 962: {
          cEmail_.AddEntriesFrom(ref input, _repeated_cEmail_codec);
          break;
        }
        case 970: {
          // Each occurrence of tag 970 is parsed with Address.Parser and appended to the postal
          // list.
          cAddress_.AddEntriesFrom(ref input, _repeated_cAddress_codec);
          break;
        }
        case 978: {
          cBirthday_.AddEntriesFrom(ref input, _repeated_cBirthday_codec);
          break;
        }
        case 986: {
          cDate_.AddEntriesFrom(ref input, _repeated_cDate_codec);
          break;
        }
        case 994: {
          cRelation_.AddEntriesFrom(ref input, _repeated_cRelation_codec);
          break;
        }
        case 1002: {
          cWebsite_.AddEntriesFrom(ref input, _repeated_cWebsite_codec);
          break;
        }
        case 1010: {
          cIM_.AddEntriesFrom(ref input, _repeated_cIM_codec);
          break;
        }
        case 1018: {
          // The last known tag. Anything higher or otherwise unmatched falls to the default branch
          // above.
          cIMs_.AddEntriesFrom(ref input, _repeated_cIMs_codec);
          break;
        }
      }
    }
  }

  #region Nested types
  /// <summary>Container for nested types declared in the SELLEVEXContact message type.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static partial class Types {
    public sealed partial class Address : pb::IMessage<Address>
        , pb::IBufferMessage
    {
      /// <summary>
      /// The parser for postal entries. It is also the one the contact's address codec uses when
      /// reading field 121.
      /// </summary>
      private static readonly pb::MessageParser<Address> _parser = new pb::MessageParser<Address>(() => new Address());
      private pb::UnknownFieldSet _unknownFields;

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pb::MessageParser<Address> Parser { get { return _parser; } }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public static pbr::MessageDescriptor Descriptor {
        // Address is the first nested type of the contact message, so its descriptor comes from
        // index 0 of the contact descriptor's nested types.
        get { return global::SELLEVEXContact.Descriptor.NestedTypes[0]; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Address() {
      }

      /// <summary>
      /// Every field is a string or an int, and strings are immutable, so plain assignment already
      /// gives an independent copy. Only the unknown fields need an explicit clone.
      /// </summary>
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Address(Address other) : this() {
        label_ = other.label_;
        countryCode_ = other.countryCode_;
        country_ = other.country_;
        state_ = other.state_;
        region_ = other.region_;
        city_ = other.city_;
        street_ = other.street_;
        postalCode_ = other.postalCode_;
        dataId_ = other.dataId_;
        labelType_ = other.labelType_;
        allAddress_ = other.allAddress_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public Address Clone() {
        return new Address(this);
      }

      /// <summary>Field number for the "label" field.</summary>
      public const int LabelFieldNumber = 1;
      /// <summary>
      /// All the string parts start empty, never null, and their setters reject null. An empty
      /// string is treated as absent by the writer, the size calculation, the hash and MergeFrom.
      /// </summary>
      private string label_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Label {
        get { return label_; }
        set {
          label_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "countryCode" field.</summary>
      public const int CountryCodeFieldNumber = 2;
      private string countryCode_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string CountryCode {
        get { return countryCode_; }
        set {
          countryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "country" field.</summary>
      public const int CountryFieldNumber = 3;
      private string country_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Country {
        get { return country_; }
        set {
          country_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "state" field.</summary>
      public const int StateFieldNumber = 4;
      private string state_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string State {
        get { return state_; }
        set {
          state_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "region" field.</summary>
      public const int RegionFieldNumber = 5;
      private string region_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Region {
        get { return region_; }
        set {
          region_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "city" field.</summary>
      public const int CityFieldNumber = 6;
      private string city_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string City {
        get { return city_; }
        set {
          city_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "street" field.</summary>
      public const int StreetFieldNumber = 7;
      private string street_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string Street {
        get { return street_; }
        set {
          street_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "postalCode" field.</summary>
      public const int PostalCodeFieldNumber = 8;
      private string postalCode_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string PostalCode {
        get { return postalCode_; }
        set {
          postalCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      /// <summary>Field number for the "dataId" field.</summary>
      public const int DataIdFieldNumber = 9;
      /// <summary>
      /// Plain int with default 0. Zero is never written and never overwrites a value during
      /// MergeFrom.
      /// </summary>
      private int dataId_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int DataId {
        get { return dataId_; }
        set {
          dataId_ = value;
        }
      }

      /// <summary>Field number for the "label_type" field.</summary>
      public const int LabelTypeFieldNumber = 10;
      private int labelType_;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int LabelType {
        get { return labelType_; }
        set {
          labelType_ = value;
        }
      }

      /// <summary>Field number for the "allAddress" field.</summary>
      public const int AllAddressFieldNumber = 11;
      /// <summary>
      /// Stored and compared independently of the separate parts above. Nothing in this message
      /// derives it from Street, City and the others, or checks that they agree.
      /// </summary>
      private string allAddress_ = "";
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public string AllAddress {
        get { return allAddress_; }
        set {
          allAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override bool Equals(object other) {
        return Equals(other as Address);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public bool Equals(Address other) {
        // Same shape as the contact's equality check: null is unequal, the same reference is
        // equal, then every field is compared in order, using ordinal string comparison, and
        // finally the unknown fields.
        if (ReferenceEquals(other, null)) {
          return false;
        }
        if (ReferenceEquals(other, this)) {
          return true;
        }
        if (Label != other.Label) return false;
        if (CountryCode != other.CountryCode) return false;
        if (Country != other.Country) return false;
        if (State != other.State) return false;
        if (Region != other.Region) return false;
        if (City != other.City) return false;
        if (Street != other.Street) return false;
        if (PostalCode != other.PostalCode) return false;
        if (DataId != other.DataId) return false;
        if (LabelType != other.LabelType) return false;
        if (AllAddress != other.AllAddress) return false;
        return Equals(_unknownFields, other._unknownFields);
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public override int GetHashCode() {
        // Starts at 1 and XORs in only the non-default fields, so a never-set field and an
        // explicitly empty or zero one hash alike, just as they compare equal.
        int hash = 1;
        if (Label.Length != 0) hash ^= Label.GetHashCode();
        if (CountryCode.Length != 0) hash ^= CountryCode.GetHashCode();
        if (Country.Length != 0) hash ^= Country.GetHashCode();
        if (State.Length != 0) hash ^= State.GetHashCode();
        if (Region.Length != 0) hash ^= Region.GetHashCode();
        if (City.Length != 0) hash ^= City.GetHashCode();
        if (Street.Length != 0) hash ^= Street.GetHashCode();
        if (PostalCode.Length != 0) hash ^= PostalCode.GetHashCode();
        if (DataId != 0) hash ^= DataId.GetHashCode();
        if (LabelType != 0) hash ^= LabelType.GetHashCode();
        if (AllAddress.Length != 0) hash ^= AllAddress.GetHashCode();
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
        // All eleven field numbers are 15 or below, so each tag is a single byte: field × 8 + wire
        // type. Label is 1 × 8 + 2 = 10.
        if (Label.Length != 0) {
          output.WriteRawTag(10);
          output.WriteString(Label);
        }
        if (CountryCode.Length != 0) {
          output.WriteRawTag(18);
          output.WriteString(CountryCode);
        }
        if (Country.Length != 0) {
          output.WriteRawTag(26);
          output.WriteString(Country);
        }
        if (State.Length != 0) {
          output.WriteRawTag(34);
          output.WriteString(State);
        }
        if (Region.Length != 0) {
          output.WriteRawTag(42);
          output.WriteString(Region);
        }
        if (City.Length != 0) {
          output.WriteRawTag(50);
          output.WriteString(City);
        }
        if (Street.Length != 0) {
          output.WriteRawTag(58);
          output.WriteString(Street);
        }
        if (PostalCode.Length != 0) {
          output.WriteRawTag(66);
          output.WriteString(PostalCode);
        }
        // The integers use wire type 0: DataId is 9 × 8 + 0 = 72, and LabelType below is 10 × 8 +
        // 0 = 80.
        if (DataId != 0) {
          output.WriteRawTag(72);
          output.WriteInt32(DataId);
        }
        if (LabelType != 0) {
          output.WriteRawTag(80);
          output.WriteInt32(LabelType);
        }
        if (AllAddress.Length != 0) {
          // The last field in this message: 11 × 8 + 2 = 90.
          output.WriteRawTag(90);
          output.WriteString(AllAddress);
        }
        if (_unknownFields != null) {
          _unknownFields.WriteTo(ref output);
        }
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public int CalculateSize() {
        // One tag byte per present field plus its encoded length. For example, City "Oslo" adds 1
        // + (1 + 4) = 6, and DataId 5 adds 1 + 1 = 2. The conditions must stay identical to the
        // writer's.
        int size = 0;
        if (Label.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Label);
        }
        if (CountryCode.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(CountryCode);
        }
        if (Country.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Country);
        }
        if (State.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(State);
        }
        if (Region.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Region);
        }
        if (City.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(City);
        }
        if (Street.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(Street);
        }
        if (PostalCode.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(PostalCode);
        }
        if (DataId != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(DataId);
        }
        if (LabelType != 0) {
          size += 1 + pb::CodedOutputStream.ComputeInt32Size(LabelType);
        }
        if (AllAddress.Length != 0) {
          size += 1 + pb::CodedOutputStream.ComputeStringSize(AllAddress);
        }
        if (_unknownFields != null) {
          size += _unknownFields.CalculateSize();
        }
        return size;
      }

      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      public void MergeFrom(Address other) {
        // Null is ignored, and only non-empty strings and non-zero ints from the source overwrite
        // values here, so a merge can fill in or change parts of an address but cannot blank them.
        if (other == null) {
          return;
        }
        if (other.Label.Length != 0) {
          Label = other.Label;
        }
        if (other.CountryCode.Length != 0) {
          CountryCode = other.CountryCode;
        }
        if (other.Country.Length != 0) {
          Country = other.Country;
        }
        if (other.State.Length != 0) {
          State = other.State;
        }
        if (other.Region.Length != 0) {
          Region = other.Region;
        }
        if (other.City.Length != 0) {
          City = other.City;
        }
        if (other.Street.Length != 0) {
          Street = other.Street;
        }
        if (other.PostalCode.Length != 0) {
          PostalCode = other.PostalCode;
        }
        if (other.DataId != 0) {
          DataId = other.DataId;
        }
        if (other.LabelType != 0) {
          LabelType = other.LabelType;
        }
        if (other.AllAddress.Length != 0) {
          AllAddress = other.AllAddress;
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
        // Reads tags until ReadTag returns 0, which inside the contact's list happens at the end
        // of this address's length-delimited bytes. Repeated tags overwrite, so the last
        // occurrence wins.
        while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
            default:
              // Unmatched tags are preserved rather than rejected, and are re-emitted at the end
              // of InternalWriteTo.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 10: {
              Label = input.ReadString();
              break;
            }
            case 18: {
              CountryCode = input.ReadString();
              break;
            }
            case 26: {
              Country = input.ReadString();
              break;
            }
            case 34: {
              State = input.ReadString();
              break;
            }
            case 42: {
              Region = input.ReadString();
              break;
            }
            case 50: {
              City = input.ReadString();
              break;
            }
            case 58: {
              Street = input.ReadString();
              break;
            }
            case 66: {
              PostalCode = input.ReadString();
              break;
            }
            case 72: {
              // ReadInt32 reads a varint and keeps its low 32 bits, so a negative value written as
              // ten bytes comes back unchanged.
              DataId = input.ReadInt32();
              break;
            }
            case 80: {
              LabelType = input.ReadInt32();
              break;
            }
            case 90: {
              AllAddress = input.ReadString();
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
