#pragma warning disable 1591, 0612, 3021


using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
  
    #region Messages
    /// <summary>
    ///Voicemail
    /// </summary>
    public sealed class SELLEVEXVoiceMail : pb::IMessage<SELLEVEXVoiceMail>, pb::IBufferMessage {
        /// <summary>
        /// Shared parser; the factory lambda gives every parse a fresh empty instance, so parsing
        /// through Parser never changes an existing message.
        /// </summary>
        private static readonly pb::MessageParser<SELLEVEXVoiceMail> _parser = new pb::MessageParser<SELLEVEXVoiceMail>(() => new SELLEVEXVoiceMail());
        /// <summary>
        /// Stays null until an unrecognised tag is read or a merge brings unknown data in; Equals,
        /// GetHashCode, CalculateSize, InternalWriteTo and MergeFrom all handle the null case
        /// explicitly.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<SELLEVEXVoiceMail> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Looked up by position in the shared file descriptor held by SELLEVEXDeviceReflection, so
            // this index must follow the order in which messages appear there; a different
            // position would bind this class to another message's schema.
            get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[12]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Explicit interface implementation so the non-generic IMessage view returns the same
            // static descriptor.
            get { return Descriptor; }
        }

        /// <summary>
        /// Leaves every int and long at 0 and every string at "", which are the protobuf defaults,
        /// so a new instance serializes to zero bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SELLEVEXVoiceMail() {
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SELLEVEXVoiceMail(SELLEVEXVoiceMail other) : this() {
            // Copies each field directly; sharing the string references is harmless because .NET
            // strings are immutable.
            vRowid_ = other.vRowid_;
            vRemoteUid_ = other.vRemoteUid_;
            vDate_ = other.vDate_;
            vToken_ = other.vToken_;
            vSender_ = other.vSender_;
            vCallbackNum_ = other.vCallbackNum_;
            vDuration_ = other.vDuration_;
            vExpiration_ = other.vExpiration_;
            vTrashedDate_ = other.vTrashedDate_;
            vFlags_ = other.vFlags_;
            vUrl_ = other.vUrl_;
            vPath_ = other.vPath_;
            // The unknown field set is cloned rather than shared, so a later merge into either
            // message does not leak into the other.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public SELLEVEXVoiceMail Clone() {
            // Every known field is a value type or an immutable string, so the copy constructor
            // gives a fully independent message.
            return new SELLEVEXVoiceMail(this);
        }

        /// <summary>Field number for the "v_rowid" field.</summary>
        public const int VRowidFieldNumber = 1;
        /// <summary>
        /// Field 1, encoded as a varint int32. This and the other numeric properties below accept
        /// any value with no range check.
        /// </summary>
        private int vRowid_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VRowid {
            get { return vRowid_; }
            set {
                vRowid_ = value;
            }
        }

        /// <summary>Field number for the "v_remote_uid" field.</summary>
        public const int VRemoteUidFieldNumber = 2;
        private int vRemoteUid_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VRemoteUid {
            get { return vRemoteUid_; }
            set {
                vRemoteUid_ = value;
            }
        }

        /// <summary>Field number for the "v_date" field.</summary>
        public const int VDateFieldNumber = 3;
        /// <summary>
        /// Stored and encoded as int64, so it takes the wider varint forms in CalculateSize and
        /// InternalWriteTo.
        /// </summary>
        private long vDate_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long VDate {
            get { return vDate_; }
            set {
                vDate_ = value;
            }
        }

        /// <summary>Field number for the "v_token" field.</summary>
        public const int VTokenFieldNumber = 4;
        private string vToken_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string VToken {
            get { return vToken_; }
            set {
                // CheckNotNull throws ArgumentNullException on null, which keeps every string
                // field non-null so the Length checks in hashing, sizing, writing and merging
                // never dereference null.
                vToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "v_sender" field.</summary>
        public const int VSenderFieldNumber = 5;
        private string vSender_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string VSender {
            get { return vSender_; }
            set {
                vSender_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "v_callback_num" field.</summary>
        public const int VCallbackNumFieldNumber = 6;
        private string vCallbackNum_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string VCallbackNum {
            get { return vCallbackNum_; }
            set {
                vCallbackNum_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "v_duration" field.</summary>
        public const int VDurationFieldNumber = 7;
        private int vDuration_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VDuration {
            get { return vDuration_; }
            set {
                vDuration_ = value;
            }
        }

        /// <summary>Field number for the "v_expiration" field.</summary>
        public const int VExpirationFieldNumber = 8;
        private int vExpiration_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VExpiration {
            get { return vExpiration_; }
            set {
                vExpiration_ = value;
            }
        }

        /// <summary>Field number for the "v_trashed_date" field.</summary>
        public const int VTrashedDateFieldNumber = 9;
        private long vTrashedDate_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public long VTrashedDate {
            get { return vTrashedDate_; }
            set {
                vTrashedDate_ = value;
            }
        }

        /// <summary>Field number for the "v_flags" field.</summary>
        public const int VFlagsFieldNumber = 10;
        private int vFlags_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int VFlags {
            get { return vFlags_; }
            set {
                vFlags_ = value;
            }
        }

        /// <summary>Field number for the "v_url" field.</summary>
        public const int VUrlFieldNumber = 11;
        private string vUrl_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string VUrl {
            get { return vUrl_; }
            set {
                vUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "v_path" field.</summary>
        public const int VPathFieldNumber = 12;
        private string vPath_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string VPath {
            get { return vPath_; }
            set {
                vPath_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            // The as cast turns null and any object of another type into null, which the typed
            // overload then reports as unequal.
            return Equals(other as SELLEVEXVoiceMail);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(SELLEVEXVoiceMail other) {
            // A null argument is unequal; the same instance short-circuits to equal before any
            // field is compared.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Compares every field, including defaults; for strings, == in C# is ordinal value
            // equality, not reference equality.
            if (VRowid != other.VRowid) return false;
            if (VRemoteUid != other.VRemoteUid) return false;
            if (VDate != other.VDate) return false;
            if (VToken != other.VToken) return false;
            if (VSender != other.VSender) return false;
            if (VCallbackNum != other.VCallbackNum) return false;
            if (VDuration != other.VDuration) return false;
            if (VExpiration != other.VExpiration) return false;
            if (VTrashedDate != other.VTrashedDate) return false;
            if (VFlags != other.VFlags) return false;
            if (VUrl != other.VUrl) return false;
            if (VPath != other.VPath) return false;
            // Unknown fields take part in equality, so two records that differ only in
            // unrecognised data are unequal; static object.Equals treats two null sets as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Default-valued fields are skipped and add nothing, and Equals compares the same
            // values, so equal messages always hash alike. XOR ignores which field holds a value:
            // VRowid=5, VFlags=3 and VRowid=3, VFlags=5 give the same hash, because
            // Int32.GetHashCode returns the value itself.
            int hash = 1;
            if (VRowid != 0) hash ^= VRowid.GetHashCode();
            if (VRemoteUid != 0) hash ^= VRemoteUid.GetHashCode();
            if (VDate != 0L) hash ^= VDate.GetHashCode();
            if (VToken.Length != 0) hash ^= VToken.GetHashCode();
            if (VSender.Length != 0) hash ^= VSender.GetHashCode();
            if (VCallbackNum.Length != 0) hash ^= VCallbackNum.GetHashCode();
            if (VDuration != 0) hash ^= VDuration.GetHashCode();
            if (VExpiration != 0) hash ^= VExpiration.GetHashCode();
            if (VTrashedDate != 0L) hash ^= VTrashedDate.GetHashCode();
            if (VFlags != 0) hash ^= VFlags.GetHashCode();
            if (VUrl.Length != 0) hash ^= VUrl.GetHashCode();
            if (VPath.Length != 0) hash ^= VPath.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Renders the message as JSON text through JsonFormatter for logs and debugging.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage calls back into InternalWriteTo below, which does the actual field
            // encoding.
            output.WriteRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each raw tag is (field number << 3) | wire type: VRowid is field 1 with varint type
            // 0, giving 8, and VToken is field 4 with length-delimited type 2, giving 34. These
            // tags must match the case labels in InternalMergeFrom and the field number constants.
            // Fields are written in ascending field-number order.
            if (VRowid != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(VRowid);
            }
            if (VRemoteUid != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(VRemoteUid);
            }
            if (VDate != 0L) {
                output.WriteRawTag(24);
                output.WriteInt64(VDate);
            }
            if (VToken.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(VToken);
            }
            if (VSender.Length != 0) {
                output.WriteRawTag(42);
                output.WriteString(VSender);
            }
            if (VCallbackNum.Length != 0) {
                output.WriteRawTag(50);
                output.WriteString(VCallbackNum);
            }
            if (VDuration != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(VDuration);
            }
            if (VExpiration != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(VExpiration);
            }
            if (VTrashedDate != 0L) {
                output.WriteRawTag(72);
                output.WriteInt64(VTrashedDate);
            }
            if (VFlags != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(VFlags);
            }
            if (VUrl.Length != 0) {
                output.WriteRawTag(90);
                output.WriteString(VUrl);
            }
            if (VPath.Length != 0) {
                output.WriteRawTag(98);
                output.WriteString(VPath);
            }
            // Unknown fields are appended after all known fields, so on round trip they keep their
            // bytes but may move relative to known fields.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Must mirror InternalWriteTo exactly, with the same skip conditions and value types.
            // Each field costs one tag byte, because field numbers up to 15 fit in a single tag
            // byte, plus the value size. For example, VDuration=300 is a two-byte varint, so it
            // adds 3; a negative int32 is sign-extended and takes ten bytes.
            int size = 0;
            if (VRowid != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(VRowid);
            }
            if (VRemoteUid != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(VRemoteUid);
            }
            if (VDate != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(VDate);
            }
            if (VToken.Length != 0) {
                // ComputeStringSize counts the varint length prefix plus the UTF-8 byte count, so
                // VToken "abc" adds 1 tag + 1 length + 3 bytes = 5.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(VToken);
            }
            if (VSender.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(VSender);
            }
            if (VCallbackNum.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(VCallbackNum);
            }
            if (VDuration != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(VDuration);
            }
            if (VExpiration != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(VExpiration);
            }
            if (VTrashedDate != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(VTrashedDate);
            }
            if (VFlags != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(VFlags);
            }
            if (VUrl.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(VUrl);
            }
            if (VPath.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(VPath);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(SELLEVEXVoiceMail other) {
            // A null source is ignored rather than throwing.
            if (other == null) {
                return;
            }
            // Only non-default source values overwrite, so a merge can never reset a field to 0 or
            // "". A source with VFlags 0 leaves the target's VFlags unchanged, while any non-zero
            // source value replaces the target's value.
            if (other.VRowid != 0) {
                VRowid = other.VRowid;
            }
            if (other.VRemoteUid != 0) {
                VRemoteUid = other.VRemoteUid;
            }
            if (other.VDate != 0L) {
                VDate = other.VDate;
            }
            if (other.VToken.Length != 0) {
                VToken = other.VToken;
            }
            if (other.VSender.Length != 0) {
                VSender = other.VSender;
            }
            if (other.VCallbackNum.Length != 0) {
                VCallbackNum = other.VCallbackNum;
            }
            if (other.VDuration != 0) {
                VDuration = other.VDuration;
            }
            if (other.VExpiration != 0) {
                VExpiration = other.VExpiration;
            }
            if (other.VTrashedDate != 0L) {
                VTrashedDate = other.VTrashedDate;
            }
            if (other.VFlags != 0) {
                VFlags = other.VFlags;
            }
            if (other.VUrl.Length != 0) {
                VUrl = other.VUrl;
            }
            if (other.VPath.Length != 0) {
                VPath = other.VPath;
            }
            // Unknown field sets are combined rather than replaced; the static helper handles
            // either side being null.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage calls InternalMergeFrom, which writes onto the current values.
            // Merging into an already populated instance therefore keeps any field the stream does
            // not mention.
            input.ReadRawMessage(this);
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. A scalar field repeated
            // in the stream is simply assigned again, so its last occurrence wins.
            while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                    default:
                        // Any unmatched tag is stored as unknown rather than rejected, including a
                        // known field number arriving with a different wire type.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        VRowid = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        VRemoteUid = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        VDate = input.ReadInt64();
                        break;
                    }
                    case 34: {
                        // ReadString decodes UTF-8 and never yields null, so the setter's null
                        // check always passes here.
                        VToken = input.ReadString();
                        break;
                    }
                    case 42: {
                        VSender = input.ReadString();
                        break;
                    }
                    case 50: {
                        VCallbackNum = input.ReadString();
                        break;
                    }
                    case 56: {
                        VDuration = input.ReadInt32();
                        break;
                    }
                    case 64: {
                        VExpiration = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        VTrashedDate = input.ReadInt64();
                        break;
                    }
                    case 80: {
                        VFlags = input.ReadInt32();
                        break;
                    }
                    case 90: {
                        VUrl = input.ReadString();
                        break;
                    }
                    case 98: {
                        VPath = input.ReadString();
                        break;
                    }
                }
            }
        }

    }

    #endregion


