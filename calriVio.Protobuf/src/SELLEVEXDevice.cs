/*
 * Holds one snapshot of a phone's data as a single protocol buffer message, and converts it to and
 * from the compact binary wire format. Two single sub-messages, Info and Wifi, may be null. There
 * are 26 repeated lists of nested messages, which always exist and start empty, and an IsConnected
 * flag stored under field 100. Writing goes through WriteTo into InternalWriteTo, which emits each
 * field as a tag followed by its data, and CalculateSize must report exactly the byte count
 * InternalWriteTo writes. Reading takes the reverse path, from MergeFrom(CodedInputStream) into
 * InternalMergeFrom, and it appends to lists and merges into sub-messages instead of replacing
 * them. The copy constructor, Equals, GetHashCode and MergeFrom(SELLEVEXDevice) each walk the same set
 * of fields, so a field added in one place must be added in all of them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
  #region Messages
  /// <summary>
  /// Implementing IBufferMessage lets the library write and parse this type through ref
  /// WriteContext and ParseContext structs instead of a stream. Tags this class doesn't handle are
  /// kept in _unknownFields and written back out, so data under unhandled field numbers survives a
  /// read and write round trip.
  /// </summary>
  public sealed class SELLEVEXDevice : pb::IMessage<SELLEVEXDevice>, pb::IBufferMessage {
    /// <summary>
    /// One parser shared by all callers; its factory makes a fresh empty SELLEVEXDevice for each parse,
    /// so parsed results never share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<SELLEVEXDevice> _parser = new pb::MessageParser<SELLEVEXDevice>(() => new SELLEVEXDevice());
    /// <summary>
    /// Stays null until a parse meets a tag with no case below, so every use of it either checks
    /// for null or goes through an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SELLEVEXDevice> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type of the file descriptor held by SELLEVEXDeviceReflection, so index
      // 0 has to match the position of this message in that descriptor.
      get { return global::SELLEVEXDeviceReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // Forwards to the static Descriptor, so a caller holding only an IMessage reaches the same
      // descriptor as one using the class.
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves Info and Wifi null and IsConnected false; the list fields already come from their
    /// initializers, so a new instance never has a null list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SELLEVEXDevice() {
    }

    /// <summary>
    /// Builds an independent copy. The : this() call runs the field initializers first, and the
    /// assignments below then replace those empty lists with clones, which readonly fields allow
    /// inside a constructor. Adding to or removing from a list on the copy leaves the source's list
    /// untouched.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SELLEVEXDevice(SELLEVEXDevice other) : this() {
      // The null test keeps an absent Info absent in the copy instead of calling Clone on null;
      // the same applies to Wifi on the next line.
      info_ = other.info_ != null ? other.info_.Clone() : null;
      wifi_ = other.wifi_ != null ? other.wifi_.Clone() : null;
      album_ = other.album_.Clone();
      audio_ = other.audio_.Clone();
      video_ = other.video_.Clone();
      ringtone_ = other.ringtone_.Clone();
      account_ = other.account_.Clone();
      contact_ = other.contact_.Clone();
      callContact_ = other.callContact_.Clone();
      smsChat_ = other.smsChat_.Clone();
      document_ = other.document_.Clone();
      book_ = other.book_.Clone();
      apk_ = other.apk_.Clone();
      zipped_ = other.zipped_.Clone();
      app_ = other.app_.Clone();
      safariHistory_ = other.safariHistory_.Clone();
      voiceMail_ = other.voiceMail_.Clone();
      bookmark_ = other.bookmark_.Clone();
      noteGroup_ = other.noteGroup_.Clone();
      mPlaylist_ = other.mPlaylist_.Clone();
      musicVideo_ = other.musicVideo_.Clone();
      homeVideo_ = other.homeVideo_.Clone();
      tvShow_ = other.tvShow_.Clone();
      podCast_ = other.podCast_.Clone();
      iTunesU_ = other.iTunesU_.Clone();
      voiceMemo_ = other.voiceMemo_.Clone();
      audioBook_ = other.audioBook_.Clone();
      reminder_ = other.reminder_.Clone();
      // A plain value copy, since bool has no shared state.
      isConnected_ = other.isConnected_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SELLEVEXDevice Clone() {
      return new SELLEVEXDevice(this);
    }

    /// <summary>Field number for the "info" field.</summary>
    public const int InfoFieldNumber = 1;
    /// <summary>
    /// Null means the field is absent: InternalWriteTo and CalculateSize skip it, and Equals treats
    /// two nulls as equal.
    /// </summary>
    private global::SELLEVEXInfo info_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::SELLEVEXInfo Info {
      get { return info_; }
      // Stores whatever it is given, null included, with no copy, so the caller's instance becomes
      // the one this message writes and merges into.
      set {
        info_ = value;
      }
    }

    /// <summary>Field number for the "wifi" field.</summary>
    public const int WifiFieldNumber = 2;
    /// <summary>
    /// Follows the same null-means-absent rule as info_ and goes on the wire under tag 18, which is
    /// field 2 × 8 + wire type 2.
    /// </summary>
    private global::SELLEVEXWiFi wifi_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::SELLEVEXWiFi Wifi {
      get { return wifi_; }
      set {
        wifi_ = value;
      }
    }

    /// <summary>Field number for the "album" field.</summary>
    public const int AlbumFieldNumber = 3;
    /// <summary>
    /// A tag is the field number shifted left three bits plus the wire type, and wire type 2 marks
    /// length-delimited data: 3 × 8 + 2 = 26. The codec writes this tag before every album and
    /// reads each album with SELLEVEXAlbum.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXAlbum> _repeated_album_codec
        = pb::FieldCodec.ForMessage(26, global::SELLEVEXAlbum.Parser);
    /// <summary>
    /// Readonly and never null, and exposed only through a getter, so callers change the contents
    /// with Add, Clear and similar calls but cannot swap in another list.
    /// </summary>
    private readonly pbc::RepeatedField<global::SELLEVEXAlbum> album_ = new pbc::RepeatedField<global::SELLEVEXAlbum>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXAlbum> Album {
      get { return album_; }
    }

    /// <summary>Field number for the "audio" field.</summary>
    public const int AudioFieldNumber = 4;
    /// <summary>
    /// Field 4 gives 4 × 8 + 2 = 34. Audio and the later media lists all use the SELLEVEXMedia parser
    /// and differ only by tag, so the tag alone decides which list a parsed item joins.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_audio_codec
        = pb::FieldCodec.ForMessage(34, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> audio_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> Audio {
      get { return audio_; }
    }

    /// <summary>Field number for the "video" field.</summary>
    public const int VideoFieldNumber = 5;
    /// <summary>
    /// Field 5 gives 5 × 8 + 2 = 42, which must equal the case label in InternalMergeFrom;
    /// otherwise video items would be read into _unknownFields.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_video_codec
        = pb::FieldCodec.ForMessage(42, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> video_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> Video {
      get { return video_; }
    }

    /// <summary>Field number for the "ringtone" field.</summary>
    public const int RingtoneFieldNumber = 6;
    /// <summary>
    /// Field 6 gives 6 × 8 + 2 = 50, matching case 50 in InternalMergeFrom.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_ringtone_codec
        = pb::FieldCodec.ForMessage(50, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> ringtone_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> Ringtone {
      get { return ringtone_; }
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int AccountFieldNumber = 7;
    /// <summary>
    /// Field 7 gives 7 × 8 + 2 = 58, and each element is read with SELLEVEXCalendarAccount.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXCalendarAccount> _repeated_account_codec
        = pb::FieldCodec.ForMessage(58, global::SELLEVEXCalendarAccount.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXCalendarAccount> account_ = new pbc::RepeatedField<global::SELLEVEXCalendarAccount>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXCalendarAccount> Account {
      get { return account_; }
    }

    /// <summary>Field number for the "contact" field.</summary>
    public const int ContactFieldNumber = 8;
    /// <summary>
    /// Field 8 gives 8 × 8 + 2 = 66; each element is read with SELLEVEXContact.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXContact> _repeated_contact_codec
        = pb::FieldCodec.ForMessage(66, global::SELLEVEXContact.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXContact> contact_ = new pbc::RepeatedField<global::SELLEVEXContact>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXContact> Contact {
      get { return contact_; }
    }

    /// <summary>Field number for the "callContact" field.</summary>
    public const int CallContactFieldNumber = 9;
    /// <summary>
    /// Field 9 gives 9 × 8 + 2 = 74; each element is read with SELLEVEXCallContact.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXCallContact> _repeated_callContact_codec
        = pb::FieldCodec.ForMessage(74, global::SELLEVEXCallContact.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXCallContact> callContact_ = new pbc::RepeatedField<global::SELLEVEXCallContact>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXCallContact> CallContact {
      get { return callContact_; }
    }

    /// <summary>Field number for the "smsChat" field.</summary>
    public const int SmsChatFieldNumber = 10;
    /// <summary>
    /// Field 10 gives 10 × 8 + 2 = 82; each element is read with IMBSMSChat.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::IMBSMSChat> _repeated_smsChat_codec
        = pb::FieldCodec.ForMessage(82, global::IMBSMSChat.Parser);
    private readonly pbc::RepeatedField<global::IMBSMSChat> smsChat_ = new pbc::RepeatedField<global::IMBSMSChat>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::IMBSMSChat> SmsChat {
      get { return smsChat_; }
    }

    /// <summary>Field number for the "document" field.</summary>
    public const int DocumentFieldNumber = 11;
    /// <summary>
    /// Field 11 gives 11 × 8 + 2 = 90. Document, Book, Apk and Zipped all hold SELLEVEXDocument items,
    /// and only the tags 90, 98, 106 and 114 keep them apart on the wire.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXDocument> _repeated_document_codec
        = pb::FieldCodec.ForMessage(90, global::SELLEVEXDocument.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXDocument> document_ = new pbc::RepeatedField<global::SELLEVEXDocument>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXDocument> Document {
      get { return document_; }
    }

    /// <summary>Field number for the "book" field.</summary>
    public const int BookFieldNumber = 12;
    /// <summary>
    /// Field 12 gives 12 × 8 + 2 = 98, the same element type as the list above under a different
    /// tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXDocument> _repeated_book_codec
        = pb::FieldCodec.ForMessage(98, global::SELLEVEXDocument.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXDocument> book_ = new pbc::RepeatedField<global::SELLEVEXDocument>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXDocument> Book {
      get { return book_; }
    }

    /// <summary>Field number for the "apk" field.</summary>
    public const int ApkFieldNumber = 13;
    /// <summary>
    /// Field 13 gives 13 × 8 + 2 = 106, again SELLEVEXDocument items.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXDocument> _repeated_apk_codec
        = pb::FieldCodec.ForMessage(106, global::SELLEVEXDocument.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXDocument> apk_ = new pbc::RepeatedField<global::SELLEVEXDocument>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXDocument> Apk {
      get { return apk_; }
    }

    /// <summary>Field number for the "zipped" field.</summary>
    public const int ZippedFieldNumber = 14;
    /// <summary>
    /// Field 14 gives 14 × 8 + 2 = 114, the last of the four SELLEVEXDocument lists.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXDocument> _repeated_zipped_codec
        = pb::FieldCodec.ForMessage(114, global::SELLEVEXDocument.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXDocument> zipped_ = new pbc::RepeatedField<global::SELLEVEXDocument>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXDocument> Zipped {
      get { return zipped_; }
    }

    /// <summary>Field number for the "app" field.</summary>
    public const int AppFieldNumber = 15;
    /// <summary>
    /// Field 15 gives 15 × 8 + 2 = 122, the last tag in this class that fits in one varint byte,
    /// since 122 &lt; 128.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXApp> _repeated_app_codec
        = pb::FieldCodec.ForMessage(122, global::SELLEVEXApp.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXApp> app_ = new pbc::RepeatedField<global::SELLEVEXApp>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXApp> App {
      get { return app_; }
    }

    /// <summary>Field number for the "safariHistory" field.</summary>
    public const int SafariHistoryFieldNumber = 16;
    /// <summary>
    /// Field 16 gives 16 × 8 + 2 = 130, which is above 127, so from here on each element's tag
    /// takes two varint bytes. The codec counts those bytes in CalculateSize, and ReadTag still
    /// hands the tag back as the single number 130.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXSafariHistory> _repeated_safariHistory_codec
        = pb::FieldCodec.ForMessage(130, global::SELLEVEXSafariHistory.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXSafariHistory> safariHistory_ = new pbc::RepeatedField<global::SELLEVEXSafariHistory>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXSafariHistory> SafariHistory {
      get { return safariHistory_; }
    }

    /// <summary>Field number for the "voiceMail" field.</summary>
    public const int VoiceMailFieldNumber = 17;
    /// <summary>
    /// Field 17 gives 17 × 8 + 2 = 138, a two-byte tag like every later field.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXVoiceMail> _repeated_voiceMail_codec
        = pb::FieldCodec.ForMessage(138, global::SELLEVEXVoiceMail.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXVoiceMail> voiceMail_ = new pbc::RepeatedField<global::SELLEVEXVoiceMail>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXVoiceMail> VoiceMail {
      get { return voiceMail_; }
    }

    /// <summary>Field number for the "bookmark" field.</summary>
    public const int BookmarkFieldNumber = 18;
    /// <summary>
    /// Field 18 gives 18 × 8 + 2 = 146; each element is read with SELLEVEXBookmark.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXBookmark> _repeated_bookmark_codec
        = pb::FieldCodec.ForMessage(146, global::SELLEVEXBookmark.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXBookmark> bookmark_ = new pbc::RepeatedField<global::SELLEVEXBookmark>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXBookmark> Bookmark {
      get { return bookmark_; }
    }

    /// <summary>Field number for the "noteGroup" field.</summary>
    public const int NoteGroupFieldNumber = 19;
    /// <summary>
    /// Field 19 gives 19 × 8 + 2 = 154; each element is read with SELLEVEXNoteGroup.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXNoteGroup> _repeated_noteGroup_codec
        = pb::FieldCodec.ForMessage(154, global::SELLEVEXNoteGroup.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXNoteGroup> noteGroup_ = new pbc::RepeatedField<global::SELLEVEXNoteGroup>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXNoteGroup> NoteGroup {
      get { return noteGroup_; }
    }

    /// <summary>Field number for the "mPlaylist" field.</summary>
    public const int MPlaylistFieldNumber = 20;
    /// <summary>
    /// Field 20 gives 20 × 8 + 2 = 162; each element is read with SELLEVEXMediaPlaylist.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMediaPlaylist> _repeated_mPlaylist_codec
        = pb::FieldCodec.ForMessage(162, global::SELLEVEXMediaPlaylist.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMediaPlaylist> mPlaylist_ = new pbc::RepeatedField<global::SELLEVEXMediaPlaylist>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMediaPlaylist> MPlaylist {
      get { return mPlaylist_; }
    }

    /// <summary>Field number for the "musicVideo" field.</summary>
    public const int MusicVideoFieldNumber = 21;
    /// <summary>
    /// Field 21 gives 21 × 8 + 2 = 170, back to SELLEVEXMedia items.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_musicVideo_codec
        = pb::FieldCodec.ForMessage(170, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> musicVideo_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> MusicVideo {
      get { return musicVideo_; }
    }

    /// <summary>Field number for the "homeVideo" field.</summary>
    public const int HomeVideoFieldNumber = 22;
    /// <summary>
    /// Field 22 gives 22 × 8 + 2 = 178.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_homeVideo_codec
        = pb::FieldCodec.ForMessage(178, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> homeVideo_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> HomeVideo {
      get { return homeVideo_; }
    }

    /// <summary>Field number for the "tvShow" field.</summary>
    public const int TvShowFieldNumber = 23;
    /// <summary>
    /// Field 23 gives 23 × 8 + 2 = 186.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_tvShow_codec
        = pb::FieldCodec.ForMessage(186, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> tvShow_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> TvShow {
      get { return tvShow_; }
    }

    /// <summary>Field number for the "podCast" field.</summary>
    public const int PodCastFieldNumber = 24;
    /// <summary>
    /// Field 24 gives 24 × 8 + 2 = 194.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_podCast_codec
        = pb::FieldCodec.ForMessage(194, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> podCast_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> PodCast {
      get { return podCast_; }
    }

    /// <summary>Field number for the "iTunesU" field.</summary>
    public const int ITunesUFieldNumber = 25;
    /// <summary>
    /// Field 25 gives 25 × 8 + 2 = 202.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_iTunesU_codec
        = pb::FieldCodec.ForMessage(202, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> iTunesU_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> ITunesU {
      get { return iTunesU_; }
    }

    /// <summary>Field number for the "voiceMemo" field.</summary>
    public const int VoiceMemoFieldNumber = 26;
    /// <summary>
    /// Field 26 gives 26 × 8 + 2 = 210.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_voiceMemo_codec
        = pb::FieldCodec.ForMessage(210, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> voiceMemo_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> VoiceMemo {
      get { return voiceMemo_; }
    }

    /// <summary>Field number for the "audioBook" field.</summary>
    public const int AudioBookFieldNumber = 27;
    /// <summary>
    /// Field 27 gives 27 × 8 + 2 = 218, the last SELLEVEXMedia list.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXMedia> _repeated_audioBook_codec
        = pb::FieldCodec.ForMessage(218, global::SELLEVEXMedia.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXMedia> audioBook_ = new pbc::RepeatedField<global::SELLEVEXMedia>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXMedia> AudioBook {
      get { return audioBook_; }
    }

    /// <summary>Field number for the "reminder" field.</summary>
    public const int ReminderFieldNumber = 28;
    /// <summary>
    /// Field 28 gives 28 × 8 + 2 = 226. No case handles fields 29 to 99, so any such tag that is
    /// read goes through the default branch into _unknownFields.
    /// </summary>
    private static readonly pb::FieldCodec<global::SELLEVEXReminder> _repeated_reminder_codec
        = pb::FieldCodec.ForMessage(226, global::SELLEVEXReminder.Parser);
    private readonly pbc::RepeatedField<global::SELLEVEXReminder> reminder_ = new pbc::RepeatedField<global::SELLEVEXReminder>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::SELLEVEXReminder> Reminder {
      get { return reminder_; }
    }

    /// <summary>Field number for the "isConnected" field.</summary>
    public const int IsConnectedFieldNumber = 100;
    /// <summary>
    /// Defaults to false, and false is never written, so a parsed message cannot tell an explicit
    /// false from a missing field.
    /// </summary>
    private bool isConnected_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool IsConnected {
      get { return isConnected_; }
      set {
        isConnected_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as cast turns any argument that isn't an SELLEVEXDevice into null, which the typed overload
      // answers with false.
      return Equals(other as SELLEVEXDevice);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SELLEVEXDevice other) {
      // Null is never equal to an instance, so this overload can be called with a null argument.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance is equal to itself, which skips the walk over all fields.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and a null against a value as unequal, and only
      // calls the sub-message's own Equals when both are present.
      if (!object.Equals(Info, other.Info)) return false;
      if (!object.Equals(Wifi, other.Wifi)) return false;
      // RepeatedField equality compares counts and then elements pairwise in order, so the same
      // albums in a different order make two devices unequal.
      if(!album_.Equals(other.album_)) return false;
      if(!audio_.Equals(other.audio_)) return false;
      if(!video_.Equals(other.video_)) return false;
      if(!ringtone_.Equals(other.ringtone_)) return false;
      if(!account_.Equals(other.account_)) return false;
      if(!contact_.Equals(other.contact_)) return false;
      if(!callContact_.Equals(other.callContact_)) return false;
      if(!smsChat_.Equals(other.smsChat_)) return false;
      if(!document_.Equals(other.document_)) return false;
      if(!book_.Equals(other.book_)) return false;
      if(!apk_.Equals(other.apk_)) return false;
      if(!zipped_.Equals(other.zipped_)) return false;
      if(!app_.Equals(other.app_)) return false;
      if(!safariHistory_.Equals(other.safariHistory_)) return false;
      if(!voiceMail_.Equals(other.voiceMail_)) return false;
      if(!bookmark_.Equals(other.bookmark_)) return false;
      if(!noteGroup_.Equals(other.noteGroup_)) return false;
      if(!mPlaylist_.Equals(other.mPlaylist_)) return false;
      if(!musicVideo_.Equals(other.musicVideo_)) return false;
      if(!homeVideo_.Equals(other.homeVideo_)) return false;
      if(!tvShow_.Equals(other.tvShow_)) return false;
      if(!podCast_.Equals(other.podCast_)) return false;
      if(!iTunesU_.Equals(other.iTunesU_)) return false;
      if(!voiceMemo_.Equals(other.voiceMemo_)) return false;
      if(!audioBook_.Equals(other.audioBook_)) return false;
      if(!reminder_.Equals(other.reminder_)) return false;
      // A plain bool comparison, consistent with the default of false being the unset state.
      if (IsConnected != other.IsConnected) return false;
      // Unknown fields count too, so two devices that differ only in fields this class doesn't
      // handle still compare unequal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each part. Equal devices have equal parts and so always hash
      // alike. Because XOR cancels identical values, two lists with the same contents, both empty
      // for example, cancel each other out.
      int hash = 1;
      // Skipped when null, in line with Equals treating two absent sub-messages as equal.
      if (info_ != null) hash ^= Info.GetHashCode();
      if (wifi_ != null) hash ^= Wifi.GetHashCode();
      hash ^= album_.GetHashCode();
      hash ^= audio_.GetHashCode();
      hash ^= video_.GetHashCode();
      hash ^= ringtone_.GetHashCode();
      hash ^= account_.GetHashCode();
      hash ^= contact_.GetHashCode();
      hash ^= callContact_.GetHashCode();
      hash ^= smsChat_.GetHashCode();
      hash ^= document_.GetHashCode();
      hash ^= book_.GetHashCode();
      hash ^= apk_.GetHashCode();
      hash ^= zipped_.GetHashCode();
      hash ^= app_.GetHashCode();
      hash ^= safariHistory_.GetHashCode();
      hash ^= voiceMail_.GetHashCode();
      hash ^= bookmark_.GetHashCode();
      hash ^= noteGroup_.GetHashCode();
      hash ^= mPlaylist_.GetHashCode();
      hash ^= musicVideo_.GetHashCode();
      hash ^= homeVideo_.GetHashCode();
      hash ^= tvShow_.GetHashCode();
      hash ^= podCast_.GetHashCode();
      hash ^= iTunesU_.GetHashCode();
      hash ^= voiceMemo_.GetHashCode();
      hash ^= audioBook_.GetHashCode();
      hash ^= reminder_.GetHashCode();
      // False is the default and adds nothing, so a false flag hashes the same as one never set.
      if (IsConnected != false) hash ^= IsConnected.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns the JSON text from JsonFormatter's diagnostic mode, suited to logs and debugging
      // output.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the library, which builds a WriteContext over the stream and calls
      // InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 10 is field 1 × 8 + wire type 2, and WriteMessage then writes the byte length of Info
      // followed by its body.
      if (info_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Info);
      }
      if (wifi_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Wifi);
      }
      // Each list writes one tag and one length-prefixed element per item, in list order, and an
      // empty list writes nothing. Fields go out in ascending field number, which keeps the output
      // stable from one write to the next.
      album_.WriteTo(ref output, _repeated_album_codec);
      audio_.WriteTo(ref output, _repeated_audio_codec);
      video_.WriteTo(ref output, _repeated_video_codec);
      ringtone_.WriteTo(ref output, _repeated_ringtone_codec);
      account_.WriteTo(ref output, _repeated_account_codec);
      contact_.WriteTo(ref output, _repeated_contact_codec);
      callContact_.WriteTo(ref output, _repeated_callContact_codec);
      smsChat_.WriteTo(ref output, _repeated_smsChat_codec);
      document_.WriteTo(ref output, _repeated_document_codec);
      book_.WriteTo(ref output, _repeated_book_codec);
      apk_.WriteTo(ref output, _repeated_apk_codec);
      zipped_.WriteTo(ref output, _repeated_zipped_codec);
      app_.WriteTo(ref output, _repeated_app_codec);
      safariHistory_.WriteTo(ref output, _repeated_safariHistory_codec);
      voiceMail_.WriteTo(ref output, _repeated_voiceMail_codec);
      bookmark_.WriteTo(ref output, _repeated_bookmark_codec);
      noteGroup_.WriteTo(ref output, _repeated_noteGroup_codec);
      mPlaylist_.WriteTo(ref output, _repeated_mPlaylist_codec);
      musicVideo_.WriteTo(ref output, _repeated_musicVideo_codec);
      homeVideo_.WriteTo(ref output, _repeated_homeVideo_codec);
      tvShow_.WriteTo(ref output, _repeated_tvShow_codec);
      podCast_.WriteTo(ref output, _repeated_podCast_codec);
      iTunesU_.WriteTo(ref output, _repeated_iTunesU_codec);
      voiceMemo_.WriteTo(ref output, _repeated_voiceMemo_codec);
      audioBook_.WriteTo(ref output, _repeated_audioBook_codec);
      reminder_.WriteTo(ref output, _repeated_reminder_codec);
      // Written only when true. 800 = 100 × 8 + wire type 0. As a varint, 800 splits into the low
      // seven bits 32, sent with the continue bit as 32 + 128 = 160, and then 800 >> 7 = 6, giving
      // the two raw bytes 160, 6.
      if (IsConnected != false) {
        output.WriteRawTag(160, 6);
        output.WriteBool(IsConnected);
      }
      // Unknown fields go last, after every known field, and are written back as they were read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must add up to exactly what InternalWriteTo emits, because an enclosing message writes
      // this number as the length prefix in front of these bytes.
      int size = 0;
      if (info_ != null) {
        // The 1 is the single byte of tag 10; ComputeMessageSize adds the length varint and the
        // body size of Info.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Info);
      }
      if (wifi_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Wifi);
      }
      // Each codec knows its own tag size, so the lists for fields 16 and up charge two tag bytes
      // per element and the earlier lists one.
      size += album_.CalculateSize(_repeated_album_codec);
      size += audio_.CalculateSize(_repeated_audio_codec);
      size += video_.CalculateSize(_repeated_video_codec);
      size += ringtone_.CalculateSize(_repeated_ringtone_codec);
      size += account_.CalculateSize(_repeated_account_codec);
      size += contact_.CalculateSize(_repeated_contact_codec);
      size += callContact_.CalculateSize(_repeated_callContact_codec);
      size += smsChat_.CalculateSize(_repeated_smsChat_codec);
      size += document_.CalculateSize(_repeated_document_codec);
      size += book_.CalculateSize(_repeated_book_codec);
      size += apk_.CalculateSize(_repeated_apk_codec);
      size += zipped_.CalculateSize(_repeated_zipped_codec);
      size += app_.CalculateSize(_repeated_app_codec);
      size += safariHistory_.CalculateSize(_repeated_safariHistory_codec);
      size += voiceMail_.CalculateSize(_repeated_voiceMail_codec);
      size += bookmark_.CalculateSize(_repeated_bookmark_codec);
      size += noteGroup_.CalculateSize(_repeated_noteGroup_codec);
      size += mPlaylist_.CalculateSize(_repeated_mPlaylist_codec);
      size += musicVideo_.CalculateSize(_repeated_musicVideo_codec);
      size += homeVideo_.CalculateSize(_repeated_homeVideo_codec);
      size += tvShow_.CalculateSize(_repeated_tvShow_codec);
      size += podCast_.CalculateSize(_repeated_podCast_codec);
      size += iTunesU_.CalculateSize(_repeated_iTunesU_codec);
      size += voiceMemo_.CalculateSize(_repeated_voiceMemo_codec);
      size += audioBook_.CalculateSize(_repeated_audioBook_codec);
      size += reminder_.CalculateSize(_repeated_reminder_codec);
      if (IsConnected != false) {
        // Two bytes for the tag (160, 6) plus one byte for the varint-encoded true.
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        // Counted only when present, the same condition InternalWriteTo uses.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SELLEVEXDevice other) {
      // A null source does nothing instead of throwing.
      if (other == null) {
        return;
      }
      // Merges into the existing Info instead of replacing it, creating an empty one first when
      // this side has none. The new instance therefore never aliases other.Info, and the outcome
      // depends on SELLEVEXInfo.MergeFrom rather than a plain assignment.
      if (other.info_ != null) {
        if (info_ == null) {
          Info = new global::SELLEVEXInfo();
        }
        Info.MergeFrom(other.Info);
      }
      // Same rule as Info: an existing Wifi absorbs other's values, and a missing one is created
      // first.
      if (other.wifi_ != null) {
        if (wifi_ == null) {
          Wifi = new global::SELLEVEXWiFi();
        }
        Wifi.MergeFrom(other.Wifi);
      }
      // Add appends other's items after this side's items and keeps duplicates, so merging devices
      // holding 3 and 2 albums leaves 5.
      album_.Add(other.album_);
      audio_.Add(other.audio_);
      video_.Add(other.video_);
      ringtone_.Add(other.ringtone_);
      account_.Add(other.account_);
      contact_.Add(other.contact_);
      callContact_.Add(other.callContact_);
      smsChat_.Add(other.smsChat_);
      document_.Add(other.document_);
      book_.Add(other.book_);
      apk_.Add(other.apk_);
      zipped_.Add(other.zipped_);
      app_.Add(other.app_);
      safariHistory_.Add(other.safariHistory_);
      voiceMail_.Add(other.voiceMail_);
      bookmark_.Add(other.bookmark_);
      noteGroup_.Add(other.noteGroup_);
      mPlaylist_.Add(other.mPlaylist_);
      musicVideo_.Add(other.musicVideo_);
      homeVideo_.Add(other.homeVideo_);
      tvShow_.Add(other.tvShow_);
      podCast_.Add(other.podCast_);
      iTunesU_.Add(other.iTunesU_);
      voiceMemo_.Add(other.voiceMemo_);
      audioBook_.Add(other.audioBook_);
      reminder_.Add(other.reminder_);
      // Only a true value is carried over, so a merge can set IsConnected but never clear it back
      // to false.
      if (other.IsConnected != false) {
        IsConnected = other.IsConnected;
      }
      // Combines other's unknown fields into this side's set and stores the result back, because
      // _unknownFields may be null before the call.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      // The library wraps the stream in a ParseContext and calls InternalMergeFrom. Existing
      // contents are kept and added to, so a plain parse needs a fresh instance, as Parser
      // provides.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the enclosing length-limited message,
      // which is what ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // A tag with no case, including a known field number sent with an unexpected wire
            // type, is stored in _unknownFields instead of failing the parse.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // A second tag 10 in the same input merges into the Info already read instead of
          // replacing it, the usual rule for single message fields.
          case 10: {
            if (info_ == null) {
              Info = new global::SELLEVEXInfo();
            }
            input.ReadMessage(Info);
            break;
          }
          // Tag 18 is handled like tag 10: Wifi is created once and later occurrences merge into
          // it.
          case 18: {
            if (wifi_ == null) {
              Wifi = new global::SELLEVEXWiFi();
            }
            input.ReadMessage(Wifi);
            break;
          }
          // Each occurrence of tag 26 adds one album. Items of one list may be scattered through
          // the input and are appended in the order they appear.
          case 26:
            album_.AddEntriesFrom(ref input, _repeated_album_codec);
            break;
          case 34:
            audio_.AddEntriesFrom(ref input, _repeated_audio_codec);
            break;
          case 42:
            video_.AddEntriesFrom(ref input, _repeated_video_codec);
            break;
          case 50:
            ringtone_.AddEntriesFrom(ref input, _repeated_ringtone_codec);
            break;
          case 58:
            account_.AddEntriesFrom(ref input, _repeated_account_codec);
            break;
          case 66:
            contact_.AddEntriesFrom(ref input, _repeated_contact_codec);
            break;
          case 74:
            callContact_.AddEntriesFrom(ref input, _repeated_callContact_codec);
            break;
          case 82:
            smsChat_.AddEntriesFrom(ref input, _repeated_smsChat_codec);
            break;
          case 90:
            document_.AddEntriesFrom(ref input, _repeated_document_codec);
            break;
          case 98:
            book_.AddEntriesFrom(ref input, _repeated_book_codec);
            break;
          case 106:
            apk_.AddEntriesFrom(ref input, _repeated_apk_codec);
            break;
          case 114:
            zipped_.AddEntriesFrom(ref input, _repeated_zipped_codec);
            break;
          case 122:
            app_.AddEntriesFrom(ref input, _repeated_app_codec);
            break;
          // 130 arrives as two varint bytes, but ReadTag has already decoded it into one number,
          // so it matches like any other case.
          case 130:
            safariHistory_.AddEntriesFrom(ref input, _repeated_safariHistory_codec);
            break;
          case 138:
            voiceMail_.AddEntriesFrom(ref input, _repeated_voiceMail_codec);
            break;
          case 146:
            bookmark_.AddEntriesFrom(ref input, _repeated_bookmark_codec);
            break;
          case 154:
            noteGroup_.AddEntriesFrom(ref input, _repeated_noteGroup_codec);
            break;
          case 162:
            mPlaylist_.AddEntriesFrom(ref input, _repeated_mPlaylist_codec);
            break;
          case 170:
            musicVideo_.AddEntriesFrom(ref input, _repeated_musicVideo_codec);
            break;
          case 178:
            homeVideo_.AddEntriesFrom(ref input, _repeated_homeVideo_codec);
            break;
          case 186:
            tvShow_.AddEntriesFrom(ref input, _repeated_tvShow_codec);
            break;
          case 194:
            podCast_.AddEntriesFrom(ref input, _repeated_podCast_codec);
            break;
          case 202:
            iTunesU_.AddEntriesFrom(ref input, _repeated_iTunesU_codec);
            break;
          case 210:
            voiceMemo_.AddEntriesFrom(ref input, _repeated_voiceMemo_codec);
            break;
          case 218:
            audioBook_.AddEntriesFrom(ref input, _repeated_audioBook_codec);
            break;
          case 226:
            reminder_.AddEntriesFrom(ref input, _repeated_reminder_codec);
            break;
          // 800 is field 100 with wire type 0, and each occurrence overwrites the last, so the
          // final value in the input wins.
          case 800: {
            IsConnected = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion

