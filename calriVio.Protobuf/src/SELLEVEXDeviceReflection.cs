/*
 * Builds, once per application domain, the protocol-buffer file descriptor for every message type
 * exchanged with the phone, and exposes it through one static property. The static constructor
 * turns a Base64 text block into the serialized descriptor bytes. It then passes those bytes to
 * Google.Protobuf along with a tree of CLR type records, one per message, each listing that type's
 * parser and C# property names. The library uses the tree to bind schema fields to properties, so
 * the bytes and the tree must describe the same messages in the same order. Callers need no set
 * call order, because the runtime runs the constructor before Descriptor is first read.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds no instances and no state except the one descriptor reference, so every caller shares the
/// same FileDescriptor object. The pbr alias used throughout starts at global::, so a type named
/// Google or System elsewhere in the program cannot redirect these references. The class is public
/// and static, so any code may read Descriptor. Nothing outside the class can replace the
/// descriptor, because the backing field is private.
/// </summary>
public static class SELLEVEXDeviceReflection {

  #region Descriptor
  /// <summary>
  /// Returns the descriptor built by the static constructor. The runtime finishes that constructor
  /// before this getter first runs, and runs it only once even when several threads reach the class
  /// together. Callers therefore never see a half-built value, and every read returns the same
  /// instance. If construction threw, every access to this property throws
  /// TypeInitializationException instead of returning.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    // Needs no lock or lazy null check, because the value is fixed once the class is initialized
    // and nothing in the class writes it afterwards.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, by the FromGeneratedCode call at the end of the static constructor. It
  /// is not marked readonly, but no other member of this class writes to it, and being private
  /// keeps writers outside the class away.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs two steps whose order matters: first decode the text into bytes, then build and
  /// cross-link the descriptor from those bytes and the CLR type tree. Any exception here escapes
  /// as TypeInitializationException, for example a FormatException from malformed Base64 or a
  /// DescriptorValidationException from the library. After that, SELLEVEXDeviceReflection stays unusable
  /// for the rest of the application domain, because the runtime does not retry a failed static
  /// constructor.
  /// </summary>
  static SELLEVEXDeviceReflection() {
    // string.Concat joins all the chunks into one string before decoding, so the chunk boundaries
    // carry no meaning and need not fall on four-character Base64 groups; the split only keeps
    // source lines short. Convert.FromBase64String throws FormatException if the joined text has
    // invalid characters or a length that is not a multiple of four, so hand-editing a single
    // chunk can break class initialization. The resulting array is the serialized schema that
    // FromGeneratedCode reads; this method does not touch it again.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChBJTUJfRGV2aWNlLnByb3RvIu4GCglJTUJEZXZpY2USFgoEaW5mbxgBIAEo",
          "CzIILklNQkluZm8SFgoEd2lmaRgCIAEoCzIILklNQldpRmkSGAoFYWxidW0Y",
          "AyADKAsyCS5JTUJBbGJ1bRIYCgVhdWRpbxgEIAMoCzIJLklNQk1lZGlhEhgK",
          "BXZpZGVvGAUgAygLMgkuSU1CTWVkaWESGwoIcmluZ3RvbmUYBiADKAsyCS5J",
          "TUJNZWRpYRIkCgdhY2NvdW50GAcgAygLMhMuSU1CQ2FsZW5kYXJBY2NvdW50",
          "EhwKB2NvbnRhY3QYCCADKAsyCy5JTUJDb250YWN0EiQKC2NhbGxDb250YWN0",
          "GAkgAygLMg8uSU1CQ2FsbENvbnRhY3QSHAoHc21zQ2hhdBgKIAMoCzILLklN",
          "QlNNU0NoYXQSHgoIZG9jdW1lbnQYCyADKAsyDC5JTUJEb2N1bWVudBIaCgRi",
          "b29rGAwgAygLMgwuSU1CRG9jdW1lbnQSGQoDYXBrGA0gAygLMgwuSU1CRG9j",
          "dW1lbnQSHAoGemlwcGVkGA4gAygLMgwuSU1CRG9jdW1lbnQSFAoDYXBwGA8g",
          "AygLMgcuSU1CQXBwEigKDXNhZmFyaUhpc3RvcnkYECADKAsyES5JTUJTYWZh",
          "cmlIaXN0b3J5EiAKCXZvaWNlTWFpbBgRIAMoCzINLklNQlZvaWNlTWFpbBIe",
          "Cghib29rbWFyaxgSIAMoCzIMLklNQkJvb2ttYXJrEiAKCW5vdGVHcm91cBgT",
          "IAMoCzINLklNQk5vdGVHcm91cBIkCgltUGxheWxpc3QYFCADKAsyES5JTUJN",
          "ZWRpYVBsYXlsaXN0Eh0KCm11c2ljVmlkZW8YFSADKAsyCS5JTUJNZWRpYRIc",
          "Cglob21lVmlkZW8YFiADKAsyCS5JTUJNZWRpYRIZCgZ0dlNob3cYFyADKAsy",
          "CS5JTUJNZWRpYRIaCgdwb2RDYXN0GBggAygLMgkuSU1CTWVkaWESGgoHaVR1",
          "bmVzVRgZIAMoCzIJLklNQk1lZGlhEhwKCXZvaWNlTWVtbxgaIAMoCzIJLklN",
          "Qk1lZGlhEhwKCWF1ZGlvQm9vaxgbIAMoCzIJLklNQk1lZGlhEh4KCHJlbWlu",
          "ZGVyGBwgAygLMgwuSU1CUmVtaW5kZXISEwoLaXNDb25uZWN0ZWQYZCABKAgi",
          "jAcKB0lNQkluZm8SDAoEdXVpZBgBIAEoCRIQCgh2ZW5kb3JJZBgCIAEoCRIR",
          "Cglwcm9kdWN0SWQYAyABKAkSDwoHZGV2TmFtZRgEIAEoCRIQCghkZXZNb2Rl",
          "bBgFIAEoCRITCgtkZXZCYXNlYmFuZBgGIAEoCRIYChBkZXZLZXJuZWxWZXJz",
          "aW9uGAcgASgJEhoKEmRldkludGVybmFsVmVyc2lvbhgIIAEoCRIaChJkZXZI",
          "YXJkd2FyZVZlcnNpb24YCSABKAkSEgoKZGV2VmVyc2lvbhgKIAEoCRIbChNk",
          "ZXZTY3JlZW5SZXNvbHV0aW9uGAsgASgJEhYKDmRldlBob25lTnVtYmVyGAwg",
          "ASgJEg8KB2RldklNRUkYDSABKAkSEwoLZGV2Um9vdFBhdGgYDiABKAkSEgoK",
          "ZGV2UGF0aERpchgPIAEoCRINCgVkZXZJUBgQIAEoCRITCgtkZXZTb2NrZXRJ",
          "UBgRIAEoCRIQCghkZXZUb2tlbhgSIAEoCRITCgtkZXZQbGF0Zm9ybRgTIAEo",
          "CRITCgtkZXZEZXZpY2VJZBgUIAEoCRIUCgxkZXZTZXJ2aWNlSWQYFSABKAkS",
          "FQoNZGV2QXBwVmVyc2lvbhgWIAEoCRIXCg9kZXZTZXJpYWxOdW1iZXIYFyAB",
          "KAkSEAoIZGV2QnJhbmQYGCABKAkSFwoPZGV2QmF0dGVyeUxldmVsGBkgASgJ",
          "Eg4KBmlzUm9vdBgaIAEoCBIVCg1pc1dpZmlDb25uZWN0GBsgASgIEhYKDmlz",
          "UmFkYXJDb25uZWN0GBwgASgIEg0KBWlzUGFkGB0gASgIEhAKCGlzR29vZ2xl",
          "GB4gASgIEg8KB2lzR3JhbnQYHyABKAgSDAoEcG9ydBggIAEoBRIRCglsb2Nh",
          "bFBvcnQYISABKAMSEgoKcmVtb3RlUG9ydBgiIAEoAxISCgp1cGRhdGVUaW1l",
          "GCMgASgDEiEKB3N0b3JhZ2UYZCADKAsyEC5JTUJJbmZvLlN0b3JhZ2UakgEK",
          "B1N0b3JhZ2USFQoNYXZhaWxhYmxlU2l6ZRgBIAEoAxIRCgl0b3RhbFNpemUY",
          "AiABKAMSEwoLc3RvcmFnZUtpbmQYAyABKAkSEwoLc3RvcmFnZVBhdGgYBCAB",
          "KAkSFwoPc3RvcmFnZVJvb3RQYXRoGAUgASgJEhoKEnN0b3JhZ2VEZXNjcmlw",
          "dGlvbhgGIAEoCSIwCgdJTUJXaUZpEhAKCHRva2VuS2V5GAEgASgJEhMKC3Fy",
          "Q29kZUltYWdlGAIgASgMIvwFCghJTUJBbGJ1bRIaCgNhSWQYASABKAsyDS5J",
          "ZGVuZml0aWZpZXISEAoIYWFsYnVtSWQYAiABKAkSDQoFYU5hbWUYAyABKAkS",
          "DwoHYVBhcmVudBgEIAEoCRIOCgZhQ291bnQYBSABKAUSEAoIaXNVbmtub3cY",
          "BiABKAgSFgoOaGFzTXVzaWNWaWRlb3MYByABKAgSEQoJaGFzTW92aWVzGAgg",
          "ASgIEhAKCGhhc011c2ljGAkgASgIEhAKCGhhc1NvbmdzGAogASgIEhMKC2hh",
          "c0FwcEFsYnVtGAsgASgIEhYKDmhhc0hpZGRlbkFsYnVtGAwgASgIEhQKDGhh",
          "c0NhbkRlbGV0ZRgNIAEoCBIUCgxoYXNDYW5JbXBvcnQYDiABKAgSGgoSaGFz",
          "Q2FuRGVsZXRlQnVja2V0GA8gASgIEh4KBXBob3RvGGQgAygLMg8uSU1CQWxi",
          "dW0uUGhvdG8amwMKBVBob3RvEhoKA3BJZBgBIAEoCzINLklkZW5maXRpZmll",
          "chISCgpwQWxidW1OYW1lGAIgASgJEg0KBXBOYW1lGAMgASgJEhIKCnBOYW1l",
          "Tm9FeGUYBCABKAkSDAoEcFVybBgFIAEoCRIUCgxwRG93bmxvYWRVcmwYBiAB",
          "KAkSFQoNcFRodW1ibmFpbFVybBgHIAEoCRIRCglwTWltZVR5cGUYCCABKAkS",
          "DQoFcFNpemUYCSABKAMSFgoOcFRodW1ibmFpbFNpemUYCiABKAMSEwoLcENy",
          "ZWF0ZVRpbWUYCyABKAMSFQoNcE1vZGlmaWVkVGltZRgMIAEoAxIOCgZwV2lk",
          "dGgYDSABKAUSDwoHcEhlaWdodBgOIAEoBRINCgVwRGF0YRgPIAEoDBIPCgdo",
          "YXNFZGl0GBAgASgIEg8KB2lzVmlkZW8YESABKAgSEwoLZnJvbUxpYnJhcnkY",
          "EiABKAgSDQoFcFBhdGgYEyABKAkSFAoMaXNMb2NhbFBob3RvGBQgASgIEhIK",
          "CmNvbnRpbnVvdXMYFSABKAgi5AUKCElNQk1lZGlhEgsKA21JZBgBIAEoAxIQ",
          "CghtQWxidW1JZBgCIAEoAxIhCgRUeXBlGAMgASgOMhMuSU1CTWVkaWEuTWVk",
          "aWFUeXBlEg8KB21QYXJlbnQYBCABKAkSDQoFbU5hbWUYBSABKAkSEgoKbU5h",
          "bWVOb0V4ZRgGIAEoCRIPCgdtU2luZ2VyGAcgASgJEg4KBm1BbGJ1bRgIIAEo",
          "CRIOCgZtR2VucmUYCSABKAkSEwoLbUJ1Y2tldE5hbWUYCiABKAkSDAoEbVVy",
          "bBgLIAEoCRIUCgxtRG93bmxvYWRVcmwYDCABKAkSFQoNbVRodW1ibmFpbFVy",
          "bBgNIAEoCRINCgVtU2l6ZRgOIAEoAxITCgttQ3JlYXRlVGltZRgPIAEoAxIV",
          "Cg1tTW9kaWZpZWRUaW1lGBAgASgDEhEKCW1EdXJhdGlvbhgRIAEoAxINCgVt",
          "RGF0YRgSIAEoDBINCgVtUGF0aBgTIAEoCRIQCghtQml0UmF0ZRgUIAEoBRIT",
          "CgttU2FtcGxlUmF0ZRgVIAEoBRIRCgltQ2hhbm5lbHMYFiABKAUSEAoIbUFy",
          "dHdvcmsYFyABKAwSFgoObVRyYWNrQ2hhbm5lbHMYGCABKAUSDQoFbVllYXIY",
          "GSABKAUigQIKCU1lZGlhVHlwZRILCgdVbktub3duEAASCQoFQXVkaW8QARIJ",
          "CgVWaWRlbxACEgsKB1BvZGNhc3QQBBIQCgxWaWRlb1BvZGNhc3QQBhINCglB",
          "dWRpb2Jvb2sQCBIOCgpNdXNpY1ZpZGVvECASCgoGVFZTaG93EEASDgoKVFZB",
          "bmRNdXNpYxBgEg4KCFJpbmd0b25lEICAARIOCglWb2ljZU1lbW8QqAISEwoM",
          "aVR1bmVzVUdyb3VwEICAgAESDgoHaVR1bmVzVRCBgIABEhMKDGlUdW5lc1VW",
          "aWRlbxCCgIABEg0KCVZpZGVvX05ldxBkEg4KCUhvbWVWaWRlbxCACCKZBgoS",
          "SU1CQ2FsZW5kYXJBY2NvdW50EgwKBGNhSWQYASABKAUSDwoHY2FSb3dJZBgC",
          "IAEoBRIOCgZjYU5hbWUYAyABKAkSFQoNY2FBY2NvdW50TmFtZRgEIAEoCRIV",
          "Cg1jYUFjY291bnRUeXBlGAUgASgJEhkKEWNhQ29sb3JDb21wb25lbnRzGAYg",
          "ASgMEigKBWV2ZW50GGQgAygLMhkuSU1CQ2FsZW5kYXJBY2NvdW50LkV2ZW50",
          "GuAECgVFdmVudBILCgNlSWQYASABKAUSEQoJZVBhcmVudElkGAIgASgFEg0K",
          "BWVOYW1lGAMgASgJEhQKDGVBY2NvdW50TmFtZRgEIAEoCRIUCgxlRGVzY3Jp",
          "cHRpb24YBSABKAkSEQoJZUxvY2F0aW9uGAYgASgJEhgKEGVTdGFydFRpbWVT",
          "dHJpbmcYByABKAkSFgoOZUVuZFRpbWVTdHJpbmcYCCABKAkSDAoEZVVybBgJ",
          "IAEoCRISCgplU3RhcnRUaW1lGAogASgDEhAKCGVFbmRUaW1lGAsgASgDEhIK",
          "CmVGcmVxdWVuY3kYDCABKAkSEQoJZUludGVydmFsGA0gASgJEg4KBmVVbnRp",
          "bBgOIAEoAxIRCgllVGltZVpvbmUYDyABKAkSDwoHZUFsbERheRgQIAEoCBIV",
          "Cg1lV2Vla1N0YXJ0RGF5GBEgASgJEhIKCmVCeURheURheXMYEiABKAwSEgoK",
          "ZUJ5RGF5RnJlcRgTIAEoDBIQCghlQnlNb250aBgUIAEoDBIRCgllQnlTZXRQ",
          "b3MYFSABKAwSNAoIcmVtaW5kZXIYZCADKAsyIi5JTUJDYWxlbmRhckFjY291",
          "bnQuRXZlbnQuUmVtaW5kZXISNgoJYXR0ZW5kZXNzGGUgAygLMiMuSU1CQ2Fs",
          "ZW5kYXJBY2NvdW50LkV2ZW50LkF0dGVuZGVlcxogCghSZW1pbmRlchIUCgxy",
          "ZW1pbmRlck5hbWUYASABKAkaNAoJQXR0ZW5kZWVzEgoKAklkGAEgASgFEgwK",
          "BE5hbWUYAiABKAkSDQoFRW1haWwYAyABKAki8QkKCklNQkNvbnRhY3QSCwoD",
          "Y0lkGAEgASgFEg4KBmNSYXdJZBgCIAEoBRIQCghoYXNJbWFnZRgDIAEoCBIM",
          "CgR0eXBlGAQgASgJEiIKCmNIZWFkSW1hZ2UYZCABKAsyDi5JTUJMYWJlbFZh",
          "bHVlEiEKCWNGdWxsTmFtZRhlIAEoCzIOLklNQkxhYmVsVmFsdWUSIQoJY05p",
          "Y2tOYW1lGGYgASgLMg4uSU1CTGFiZWxWYWx1ZRIiCgpjRmlyc3ROYW1lGGcg",
          "ASgLMg4uSU1CTGFiZWxWYWx1ZRImCg5jRmlyc3ROYW1lWW9taRhoIAEoCzIO",
          "LklNQkxhYmVsVmFsdWUSIQoJY0xhc3ROYW1lGGkgASgLMg4uSU1CTGFiZWxW",
          "YWx1ZRIlCg1jTGFzdE5hbWVZb21pGGogASgLMg4uSU1CTGFiZWxWYWx1ZRIl",
          "Cg1jTGFzdE5hbWVQcm9uGGsgASgLMg4uSU1CTGFiZWxWYWx1ZRInCg9jTGFz",
          "dE5hbWVNYWlkZW4YbCABKAsyDi5JTUJMYWJlbFZhbHVlEiMKC2NNaWRkbGVO",
          "YW1lGG0gASgLMg4uSU1CTGFiZWxWYWx1ZRInCg9jTWlkZGxlTmFtZVlvbWkY",
          "biABKAsyDi5JTUJMYWJlbFZhbHVlEh8KB2NQcmVmaXgYbyABKAsyDi5JTUJM",
          "YWJlbFZhbHVlEh8KB2NTdWZmaXgYcCABKAsyDi5JTUJMYWJlbFZhbHVlEiAK",
          "CGNDb21wYW55GHEgASgLMg4uSU1CTGFiZWxWYWx1ZRIkCgxjQ29tcGFueVlv",
          "bWkYciABKAsyDi5JTUJMYWJlbFZhbHVlEiMKC2NEZXBhcnRtZW50GHMgASgL",
          "Mg4uSU1CTGFiZWxWYWx1ZRIcCgRjSm9iGHQgASgLMg4uSU1CTGFiZWxWYWx1",
          "ZRIdCgVjTm90ZRh1IAEoCzIOLklNQkxhYmVsVmFsdWUSJAoMY0Rpc3BsYXlU",
          "eXBlGHYgASgLMg4uSU1CTGFiZWxWYWx1ZRIkCgxjUGhvbmVOdW1iZXIYdyAD",
          "KAsyDi5JTUJMYWJlbFZhbHVlEh4KBmNFbWFpbBh4IAMoCzIOLklNQkxhYmVs",
          "VmFsdWUSJQoIY0FkZHJlc3MYeSADKAsyEy5JTUJDb250YWN0LkFkZHJlc3MS",
          "IQoJY0JpcnRoZGF5GHogAygLMg4uSU1CTGFiZWxWYWx1ZRIdCgVjRGF0ZRh7",
          "IAMoCzIOLklNQkxhYmVsVmFsdWUSIQoJY1JlbGF0aW9uGHwgAygLMg4uSU1C",
          "TGFiZWxWYWx1ZRIgCghjV2Vic2l0ZRh9IAMoCzIOLklNQkxhYmVsVmFsdWUS",
          "GwoDY0lNGH4gAygLMg4uSU1CTGFiZWxWYWx1ZRIcCgRjSU1zGH8gAygLMg4u",
          "SU1CTGFiZWxWYWx1ZRrGAQoHQWRkcmVzcxINCgVsYWJlbBgBIAEoCRITCgtj",
          "b3VudHJ5Q29kZRgCIAEoCRIPCgdjb3VudHJ5GAMgASgJEg0KBXN0YXRlGAQg",
          "ASgJEg4KBnJlZ2lvbhgFIAEoCRIMCgRjaXR5GAYgASgJEg4KBnN0cmVldBgH",
          "IAEoCRISCgpwb3N0YWxDb2RlGAggASgJEg4KBmRhdGFJZBgJIAEoBRIRCgls",
          "YWJlbFR5cGUYCiABKAUSEgoKYWxsQWRkcmVzcxgLIAEoCSLCAwoOSU1CQ2Fs",
          "bENvbnRhY3QSDwoHY2NDb3VudBgBIAEoBRIOCgZjY05hbWUYAiABKAkSFQoN",
          "Y2NQaG9uZU51bWJlchgDIAEoCRIoCgdoaXN0b3J5GGQgAygLMhcuSU1CQ2Fs",
          "bENvbnRhY3QuSGlzdG9yeRrNAgoHSGlzdG9yeRILCgNoSWQYASABKAUSDQoF",
          "aE5hbWUYAiABKAkSFAoMaFBob25lTnVtYmVyGAMgASgJEg0KBWhEYXRlGAQg",
          "ASgDEhMKC2hEYXRlU3RyaW5nGAUgASgJEhMKC2hUaW1lU3RyaW5nGAYgASgJ",
          "EhcKD2hEYXRlVGltZVN0cmluZxgHIAEoCRINCgVoVHlwZRgIIAEoCRIRCglo",
          "RHVyYXRpb24YCSABKAMSDgoGaEZhbGdzGAogASgFEg0KBWhSZWFkGAsgASgF",
          "EhEKCWhBbnN3ZXJlZBgMIAEoBRIUCgxoWm9yaWdpbmF0ZWQYDSABKAUSDQoF",
          "aFpPcHQYDiABKAUSGwoTaERpc2Nvbm5lY3RlZFJlYXNvbhgPIAEoBRIUCgxo",
          "Q291bnRyeUNvZGUYECABKAkSEgoKaERhdGVCeXRlcxgRIAEoDCLvCgoKSU1C",
          "U01TQ2hhdBINCgVjVHlwZRgBIAEoBRILCgNjSWQYAiABKAUSDQoFY05hbWUY",
          "AyABKAkSEQoJY0xhc3ROYW1lGAQgASgJEhEKCWNMYXN0VGltZRgFIAEoCRIT",
          "CgtjUmVjaXBpZW50cxgGIAEoBRIVCg1jTWVzc2FnZUNvdW50GAcgASgFEhQK",
          "DGNIZWFkZXJJbWFnZRgIIAEoDBINCgVjRGF0ZRgJIAEoAxIOCgZjUm93SWQY",
          "CiABKAUSEgoKaXNFeGlzdFJvdxgLIAEoCBIYChBjQ2hhdEluZGVudGlmaWVy",
          "GAwgASgJEigKCWNoYXRQaG9uZRhkIAMoCzIVLklNQlNNU0NoYXQuQ2hhdFBo",
          "b25lEicKCnNtc01lc3NhZ2UYZSADKAsyEy5JTUJTTVNDaGF0Lk1lc3NhZ2Ua",
          "HgoJQ2hhdFBob25lEhEKCXBob25lTmFtZRgBIAEoCRqNCAoHTWVzc2FnZRIL",
          "CgNtSWQYASABKAUSDwoHbUNoYXRJZBgCIAEoBRIPCgdtU3RhdHVzGAMgASgF",
          "EhEKCW1LaW5kVHlwZRgEIAEoBRINCgVtVHlwZRgFIAEoBRINCgVtTmFtZRgG",
          "IAEoCRIQCghtQWRkcmVzcxgHIAEoCRINCgVtUmVhZBgIIAEoCBINCgVtRGF0",
          "ZRgJIAEoAxIRCgltUmVhZERhdGUYCiABKAMSEAoIbVNlcnZpY2UYCyABKAkS",
          "FQoNbU5ld0NoYXRSb3dJRBgMIAEoBRIVCg1tTmV3SGFuZFJvd0lEGA0gASgF",
          "EhAKCG1TdWJqZWN0GA4gASgJEhQKDGhhc0RlbGl2ZXJlZBgPIAEoCBIWCg5o",
          "YXNBdHRhY2htZW50cxgQIAEoCBIPCgdoYXNSZWFkGBEgASgIEg8KB2hhc1Nl",
          "bnQYEiABKAgSFQoNbUFjY291bnRMb2dpbhgTIAEoCRIMCgRtQm94GDIgASgF",
          "Eg4KBm1TdWJDcxgzIAEoBRIQCghtVmVyc2lvbhg0IAEoBRIMCgRtUHJpGDUg",
          "ASgFEg0KBW1TaXplGDYgASgFEg0KBW1UcklkGDcgASgJEhAKCG1TdWJOYW1l",
          "GDggASgJEgwKBG1DdHQYOSABKAkSDQoFbU1DbHMYOiABKAkSLAoHYWRkcmVz",
          "cxhkIAMoCzIbLklNQlNNU0NoYXQuTWVzc2FnZS5BZGRyZXNzEjIKCmF0dGFj",
          "aG1lbnQYZSADKAsyHi5JTUJTTVNDaGF0Lk1lc3NhZ2UuQXR0YWNobWVudBo7",
          "CgdBZGRyZXNzEg0KBWFUeXBlGAEgASgFEhAKCGFDaGFyc2V0GAIgASgFEg8K",
          "B2FOdW1iZXIYAyABKAka+wIKCkF0dGFjaG1lbnQSDAoEYVNlcRgBIAEoBRIQ",
          "CghhQ2hhcnNldBgCIAEoBRIPCgdhUGFydElkGAMgASgDEhEKCWFQYXJ0TmFt",
          "ZRgEIAEoCRILCgNhQ3QYBSABKAkSDAoEYUNpZBgGIAEoCRILCgNhQ2wYByAB",
          "KAkSDQoFYVRleHQYCCABKAkSDQoFYU5hbWUYCSABKAkSDAoEYVVybBgKIAEo",
          "CRINCgVhUGF0aBgLIAEoCRIQCghhVXRpTmFtZRgMIAEoCRINCgVhRGF0ZRgN",
          "IAEoAxINCgVhRGF0YRgOIAEoDBINCgVhU2l6ZRgPIAEoAxIUCgxhRG93bmxv",
          "YWRVcmwYECABKAkSIQoGZGV0YWlsGGQgAygLMhEuQXR0YWNobWVudERldGFp",
          "bBI1CgZyYW5kb20YZSADKAsyJS5JTUJTTVNDaGF0Lk1lc3NhZ2UuQXR0YWNo",
          "bWVudC5SYW5kb20aFwoGUmFuZG9tEg0KBXZhbHVlGAEgASgJIqcCCgtJTUJE",
          "b2N1bWVudBINCgVkTmFtZRgBIAEoCRITCgtkUGFyZW50TmFtZRgCIAEoCRIR",
          "CglkRmlsZVBhdGgYAyABKAkSFgoOZEZpbGVFeHRlbnNpb24YBCABKAkSEQoJ",
          "ZEZpbGVUeXBlGAUgASgJEhEKCWRNaW1lVHlwZRgGIAEoCRIUCgxkRG93bmxv",
          "YWRVcmwYByABKAkSDgoGZEltYWdlGAggASgMEhMKC2RDcmVhdGVUaW1lGAkg",
          "ASgDEhUKDWRNb2RpZmllZFRpbWUYCiABKAMSEQoJZEZpbGVTaXplGAsgASgD",
          "EhIKCmhhc0RvY0ZpbGUYDCABKAgSDQoFZERhdGEYDSABKAwSDQoFZFBhdGgY",
          "DiABKAkSDAoEZFVybBgPIAEoCSKRAgoGSU1CQXBwEgsKA2FJZBgBIAEoBRIO",
          "CgZhRmxhZ2UYAiABKAUSFAoMYVZlcnNpb25Db2RlGAMgASgFEg0KBWFTaXpl",
          "GAQgASgDEg0KBWFOYW1lGAUgASgJEhQKDGFQYWNrYWdlTmFtZRgGIAEoCRIQ",
          "CghhVmVyc2lvbhgHIAEoCRIQCghhU3JjUGF0aBgIIAEoCRISCgphTG9jYWxQ",
          "YXRoGAkgASgJEhQKDGFEb3dubG9hZFVybBgKIAEoCRIVCg1hVGh1bWJuYWls",
          "VXJsGAsgASgJEg0KBWFEYXRhGAwgASgMEg0KBWFQYXRoGA0gASgJEg8KB2FQ",
          "YXJlbnQYDiABKAkSDAoEYVVybBgPIAEoCSJUChBJTUJTYWZhcmlIaXN0b3J5",
          "Eg4KBnNUaXRsZRgBIAEoCRIMCgRzVVJMGAIgASgJEhMKC3NWaXNpdENvdW50",
          "GAMgASgFEg0KBXNEYXRlGAQgASgDIuMBCgxJTUJWb2ljZU1haWwSDgoGdlJv",
          "d2lkGAEgASgFEhIKCnZSZW1vdGVVaWQYAiABKAUSDQoFdkRhdGUYAyABKAMS",
          "DgoGdlRva2VuGAQgASgJEg8KB3ZTZW5kZXIYBSABKAkSFAoMdkNhbGxiYWNr",
          "TnVtGAYgASgJEhEKCXZEdXJhdGlvbhgHIAEoBRITCgt2RXhwaXJhdGlvbhgI",
          "IAEoBRIUCgx2VHJhc2hlZERhdGUYCSABKAMSDgoGdkZsYWdzGAogASgFEgwK",
          "BHZVcmwYCyABKAkSDQoFdlBhdGgYDCABKAkiqwgKDElNQk5vdGVHcm91cBIO",
          "CgZnVGl0bGUYASABKAkSEgoKZ0lkZW50aWZlchgCIAEoCRIZChFnQWNjb3Vu",
          "dElkZW50aWZlchgDIAEoCRIgCglub3RlR3JvdXAYZCADKAsyDS5JTUJOb3Rl",
          "R3JvdXASIAoEbm90ZRhlIAMoCzISLklNQk5vdGVHcm91cC5Ob3RlGpcHCgRO",
          "b3RlEg4KBm5UaXRsZRgBIAEoCRIQCghuU25pcHBldBgCIAEoCRINCgVuRGF0",
          "YRgDIAEoDBITCgtuSWRlbnRpZmllchgEIAEoCRIZChFuQXR0YWNoSWRlbnRp",
          "ZmllchgFIAEoCRITCgtuQ3JlYXRlRGF0ZRgGIAEoAxITCgtuTW9kaWZ5RGF0",
          "ZRgHIAEoAxIxCgphdHRhY2htZW50GGQgAygLMh0uSU1CTm90ZUdyb3VwLk5v",
          "dGUuQXR0YWNobWVudBrQBQoKQXR0YWNobWVudBIRCglhTWVkaWFaUEsYASAB",
          "KAUSEQoJYUZpbGVTaXplGAIgASgFEioKImFJbWFnZUNsYXNzaWZpY2F0aW9u",
          "U3VtbWFyeVZlcnNpb24YAyABKAUSFwoPYVN1bW1hcnlWZXJzaW9uGAQgASgF",
          "EhMKC2FTaXplSGVpZ2h0GAUgASgFEhIKCmFTaXplV2lkdGgYBiABKAUSEAoI",
          "YVR5cGVVVEkYByABKAkSEAoIYVN1bW1hcnkYCCABKAkSDgoGYVRpdGxlGAkg",
          "ASgJEhUKDWFDcmVhdGlvbkRhdGUYCiABKAMSEwoLYUlkZW50aWZpZXIYCyAB",
          "KAkSFAoMYU9yaWVudGF0aW9uGAwgASgFEhEKCWFEdXJhdGlvbhgNIAEoAxIW",
          "Cg5hTWVyZ2VBYmxlRGF0YRgOIAEoDBIzCgZhTWVkaWEYZCABKAsyIy5JTUJO",
          "b3RlR3JvdXAuTm90ZS5BdHRhY2htZW50Lk1lZGlhEkAKDHByZVZpZXdJbWFn",
          "ZRhlIAMoCzIqLklNQk5vdGVHcm91cC5Ob3RlLkF0dGFjaG1lbnQuUHJldmll",
          "d0ltYWdlGmgKBU1lZGlhEg4KBm1UaXRsZRgBIAEoCRITCgttSWRlbnRpZmll",
          "chgCIAEoCRIXCg9tSWRlbnRpZmllclBhdGgYAyABKAkSEgoKbUxvY2FsUGF0",
          "aBgEIAEoCRINCgVtUGF0aBgFIAEoCRqrAQoMUHJldmlld0ltYWdlEhkKEXBT",
          "Y2FsZXdoZW5EcmF3aW5nGAEgASgFEg8KB3BIZWlnaHQYAiABKAUSDgoGcFdp",
          "ZHRoGAMgASgFEg4KBnBzY2FsZRgEIAEoBRITCgtwSWRlbnRpZmllchgFIAEo",
          "CRIXCg9wSWRlbnRpZmllclBhdGgYBiABKAkSEgoKcExvY2FsUGF0aBgHIAEo",
          "CRINCgVwUGF0aBgIIAEoCSJ6Cg1JTUJMYWJlbFZhbHVlEg0KBWxhYmVsGAEg",
          "ASgJEg0KBXZhbHVlGAIgASgJEgwKBHR5cGUYAyABKAkSDAoEdXNlchgEIAEo",
          "CRIOCgZkYXRhSWQYBSABKAUSEQoJbGFiZWxUeXBlGAYgASgFEgwKBGRhdGEY",
          "ByABKAwiLwoMSWRlbmZpdGlmaWVyEhAKCGlkU3RyaW5nGAEgASgJEg0KBWlk",
          "SW50GAIgASgFIpUBChBBdHRhY2htZW50RGV0YWlsEgwKBGFkSWQYASABKAUS",
          "DwoHYWRSb3dJRBgCIAEoBRIOCgZhZFR5cGUYAyABKAUSDgoGYWROYW1lGAQg",
          "ASgJEhIKCmFkRmlsZVBhdGgYBSABKAkSDgoGYWREYXRlGAYgASgDEg4KBmFk",
          "U2l6ZRgHIAEoAxIOCgZhZFBhdGgYCCABKAkifwoLSU1CQm9va21hcmsSDAoE",
          "bmFtZRgBIAEoCRIQCghpc0ZvbGRlchgCIAEoCBILCgN1cmwYAyABKAkSDgoG",
          "cGFyZW50GAQgASgMEhAKCHBvc2l0aW9uGAUgASgDEhMKC2Jvb2tNYXJrc0lk",
          "GAYgASgJEgwKBHV1aWQYByABKAkiOwoQSU1CTWVkaWFQbGF5bGlzdBINCgVw",
          "TmFtZRgBIAEoCRIYCgVtZWRpYRgCIAMoCzIJLklNQk1lZGlhIlsKC0lNQlJl",
          "bWluZGVyEiQKCXJlbWluZGVycxgBIAMoCzIRLklNQlJlbWluZGVyRXZlbnQS",
          "JgoLY29sbGVjdGlvbnMYAiADKAsyES5JTUJSZW1pbmRlckdyb3VwIpQDChBJ",
          "TUJSZW1pbmRlckV2ZW50EhAKCHRpbWVab25lGAEgASgJEg0KBXBHdWlkGAIg",
          "ASgJEhAKCHByaW9yaXR5GAMgASgFEhAKCGRlc2NyaWJlGAQgASgJEg8KB2R1",
          "ZURhdGUYBSABKAMSFwoPZHVlRGF0ZUlzQWxsRGF5GAYgASgIEhEKCXN0YXJ0",
          "RGF0ZRgHIAEoAxIPCgdlbmREYXRlGAggASgDEhkKEXN0YXJ0RGF0ZUlzQWxs",
          "RGF5GAkgASgIEioKCnJlY3VycmVuY2UYCiABKAsyFi5JTUJSZW1pbmRlclJl",
          "Y3VycmVuY2USFQoNdGl0bGVEb2N1bWVudBgLIAEoDBIVCg1ub3Rlc0RvY3Vt",
          "ZW50GAwgASgMEiYKDHJlbWluZGVyQmFzZRgNIAEoCzIQLklNQlJlbWluZGVy",
          "QmFzZRIhCgZhbGFybXMYDiADKAsyES5JTUJSZW1pbmRlckFsYXJtEhgKEG1v",
          "ZGlmaWVkUHJvcGVydHkYDyABKAUSEwoLc2VxdWVuY2VOdW0YECABKAUiXAoQ",
          "SU1CUmVtaW5kZXJHcm91cBINCgVjb2xvchgBIAEoCRIRCgljb2xvckRhdGEY",
          "AiABKAwSJgoMcmVtaW5kZXJCYXNlGAMgASgLMhAuSU1CUmVtaW5kZXJCYXNl",
          "IlIKD0lNQlJlbWluZGVyQmFzZRINCgV0aXRsZRgBIAEoCRIMCgRndWlkGAIg",
          "ASgJEg0KBW9yZGVyGAMgASgFEhMKC2NyZWF0ZWREYXRlGAQgASgFIoIBChNJ",
          "TUJSZW1pbmRlckxvY2F0aW9uEg8KB2FkZHJlc3MYASABKAkSDQoFdGl0bGUY",
          "AiABKAkSEAoIbGF0aXR1ZGUYAyABKAMSEQoJbG9uZ2l0dWRlGAQgASgDEg4K",
          "BnJhZGl1cxgFIAEoAxIWCg5yZWZlcmVuY2VGcmFtZRgGIAEoAyKPAQoQSU1C",
          "UmVtaW5kZXJBbGFybRIOCgZvbkRhdGUYASABKAMSMAoSc3RydWN0dXJlZExv",
          "Y2F0aW9uGAIgASgLMhQuSU1CUmVtaW5kZXJMb2NhdGlvbhIRCglwcm94aW1p",
          "dHkYAyABKAUSJgoMcmVtaW5kZXJCYXNlGAQgASgLMhAuSU1CUmVtaW5kZXJC",
          "YXNlIokCChVJTUJSZW1pbmRlclJlY3VycmVuY2USDQoFdW50aWwYASABKAMS",
          "DAoEZnJlcRgCIAEoBRIQCghpbnRlcnZhbBgDIAEoBRIRCgl3ZWVrU3RhcnQY",
          "BCABKAUSEQoJc3BlY2lmaWVyGAUgASgJEhUKDWRheXNPZlRoZVdlZWsYBiAB",
          "KAwSFgoOZGF5c09mVGhlTW9udGgYByABKAwSFQoNZGF5c09mVGhlWWVhchgI",
          "IAEoDBIXCg9tb250aHNPZlRoZVllYXIYCSABKAwSFAoMc2V0UG9zaXRpb25z",
          "GAogASgMEiYKDHJlbWluZGVyQmFzZRgLIAEoCzIQLklNQlJlbWluZGVyQmFz",
          "ZWIGcHJvdG8z"));
    // FromGeneratedCode parses the bytes and links each schema message to its CLR type. The empty
    // dependency array builds the schema without any imported files. The root record has a null
    // type because it stands for the file itself, not a message. Each child record gives a type,
    // its Parser, its property names, then oneof names, enum types and nested records, and the
    // library pairs these with schema entries by position. For example, SELLEVEXMedia's 25 names are
    // paired with its fields in order, so its first field becomes MId, and its only enum slot
    // holds MediaType. Reordering either list would bind properties to the wrong fields.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXDevice), global::SELLEVEXDevice.Parser, new[]{ "Info", "Wifi", "Album", "Audio", "Video", "Ringtone", "Account", "Contact", "CallContact", "SmsChat", "Document", "Book", "Apk", "Zipped", "App", "SafariHistory", "VoiceMail", "Bookmark", "NoteGroup", "MPlaylist", "MusicVideo", "HomeVideo", "TvShow", "PodCast", "ITunesU", "VoiceMemo", "AudioBook", "Reminder", "IsConnected" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXInfo), global::SELLEVEXInfo.Parser, new[]{ "Uuid", "VendorId", "ProductId", "DevName", "DevModel", "DevBaseband", "DevKernelVersion", "DevInternalVersion", "DevHardwareVersion", "DevVersion", "DevScreenResolution", "DevPhoneNumber", "DevIMEI", "DevRootPath", "DevPathDir", "DevIP", "DevSocketIP", "DevToken", "DevPlatform", "DevDeviceId", "DevServiceId", "DevAppVersion", "DevSerialNumber", "DevBrand", "DevBatteryLevel", "IsRoot", "IsWifiConnect", "IsRadarConnect", "IsPad", "IsGoogle", "IsGrant", "Port", "LocalPort", "RemotePort", "UpdateTime", "Storage" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXInfo.Types.Storage), global::SELLEVEXInfo.Types.Storage.Parser, new[]{ "AvailableSize", "TotalSize", "StorageKind", "StoragePath", "StorageRootPath", "StorageDescription" }, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXWiFi), global::SELLEVEXWiFi.Parser, new[]{ "TokenKey", "QrCodeImage" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXAlbum), global::SELLEVEXAlbum.Parser, new[]{ "AId", "AalbumId", "AName", "AParent", "ACount", "IsUnknow", "HasMusicVideos", "HasMovies", "HasMusic", "HasSongs", "HasAppAlbum", "HasHiddenAlbum", "HasCanDelete", "HasCanImport", "HasCanDeleteBucket", "Photo" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXAlbum.Types.Photo), global::SELLEVEXAlbum.Types.Photo.Parser, new[]{ "PId", "PAlbumName", "PName", "PNameNoExe", "PUrl", "PDownloadUrl", "PThumbnailUrl", "PMimeType", "PSize", "PThumbnailSize", "PCreateTime", "PModifiedTime", "PWidth", "PHeight", "PData", "HasEdit", "IsVideo", "FromLibrary", "PPath", "IsLocalPhoto", "Continuous" }, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXMedia), global::SELLEVEXMedia.Parser, new[]{ "MId", "MAlbumId", "Type", "MParent", "MName", "MNameNoExe", "MSinger", "MAlbum", "MGenre", "MBucketName", "MUrl", "MDownloadUrl", "MThumbnailUrl", "MSize", "MCreateTime", "MModifiedTime", "MDuration", "MData", "MPath", "MBitRate", "MSampleRate", "MChannels", "MArtwork", "MTrackChannels", "MYear" }, null, new[]{ typeof(global::SELLEVEXMedia.Types.MediaType) }, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCalendarAccount), global::SELLEVEXCalendarAccount.Parser, new[]{ "CaId", "CaRowId", "CaName", "CaAccountName", "CaAccountType", "CaColorComponents", "Event" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCalendarAccount.Types.Event), global::SELLEVEXCalendarAccount.Types.Event.Parser, new[]{ "EId", "EParentId", "EName", "EAccountName", "EDescription", "ELocation", "EStartTimeString", "EEndTimeString", "EUrl", "EStartTime", "EEndTime", "EFrequency", "EInterval", "EUntil", "ETimeZone", "EAllDay", "EWeekStartDay", "EByDayDays", "EByDayFreq", "EByMonth", "EBySetPos", "Reminder", "Attendess" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder), global::SELLEVEXCalendarAccount.Types.Event.Types.Reminder.Parser, new[]{ "ReminderName" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees), global::SELLEVEXCalendarAccount.Types.Event.Types.Attendees.Parser, new[]{ "Id", "Name", "Email" }, null, null, null)})}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXContact), global::SELLEVEXContact.Parser, new[]{ "CId", "CRawId", "HasImage", "Type", "CHeadImage", "CFullName", "CNickName", "CFirstName", "CFirstNameYomi", "CLastName", "CLastNameYomi", "CLastNamePron", "CLastNameMaiden", "CMiddleName", "CMiddleNameYomi", "CPrefix", "CSuffix", "CCompany", "CCompanyYomi", "CDepartment", "CJob", "CNote", "CDisplayType", "CPhoneNumber", "CEmail", "CAddress", "CBirthday", "CDate", "CRelation", "CWebsite", "CIM", "CIMs" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXContact.Types.Address), global::SELLEVEXContact.Types.Address.Parser, new[]{ "Label", "CountryCode", "Country", "State", "Region", "City", "Street", "PostalCode", "DataId", "LabelType", "AllAddress" }, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCallContact), global::SELLEVEXCallContact.Parser, new[]{ "CcCount", "CcName", "CcPhoneNumber", "History" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXCallContact.Types.History), global::SELLEVEXCallContact.Types.History.Parser, new[]{ "HId", "HName", "HPhoneNumber", "HDate", "HDateString", "HTimeString", "HDateTimeString", "HType", "HDuration", "HFalgs", "HRead", "HAnswered", "HZoriginated", "HZOpt", "HDisconnectedReason", "HCountryCode", "HDateBytes" }, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat), global::IMBSMSChat.Parser, new[]{ "CType", "CId", "CName", "CLastName", "CLastTime", "CRecipients", "CMessageCount", "CHeaderImage", "CDate", "CRowId", "IsExistRow", "CChatIndentifier", "ChatPhone", "SmsMessage" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat.Types.ChatPhone), global::IMBSMSChat.Types.ChatPhone.Parser, new[]{ "PhoneName" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat.Types.Message), global::IMBSMSChat.Types.Message.Parser, new[]{ "MId", "MChatId", "MStatus", "MKindType", "MType", "MName", "MAddress", "MRead", "MDate", "MReadDate", "MService", "MNewChatRowID", "MNewHandRowID", "MSubject", "HasDelivered", "HasAttachments", "HasRead", "HasSent", "MAccountLogin", "MBox", "MSubCs", "MVersion", "MPri", "MSize", "MTrId", "MSubName", "MCtt", "MMCls", "Address", "Attachment" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat.Types.Message.Types.Address), global::IMBSMSChat.Types.Message.Types.Address.Parser, new[]{ "AType", "ACharset", "ANumber" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat.Types.Message.Types.Attachment), global::IMBSMSChat.Types.Message.Types.Attachment.Parser, new[]{ "ASeq", "ACharset", "APartId", "APartName", "ACt", "ACid", "ACl", "AText", "AName", "AUrl", "APath", "AUtiName", "ADate", "AData", "ASize", "ADownloadUrl", "Detail", "Random" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random), global::IMBSMSChat.Types.Message.Types.Attachment.Types.Random.Parser, new[]{ "Value" }, null, null, null)})})}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXDocument), global::SELLEVEXDocument.Parser, new[]{ "DName", "DParentName", "DFilePath", "DFileExtension", "DFileType", "DMimeType", "DDownloadUrl", "DImage", "DCreateTime", "DModifiedTime", "DFileSize", "HasDocFile", "DData", "DPath", "DUrl" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXApp), global::SELLEVEXApp.Parser, new[]{ "AId", "AFlage", "AVersionCode", "ASize", "AName", "APackageName", "AVersion", "ASrcPath", "ALocalPath", "ADownloadUrl", "AThumbnailUrl", "AData", "APath", "AParent", "AUrl" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXSafariHistory), global::SELLEVEXSafariHistory.Parser, new[]{ "STitle", "SURL", "SVisitCount", "SDate" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXVoiceMail), global::SELLEVEXVoiceMail.Parser, new[]{ "VRowid", "VRemoteUid", "VDate", "VToken", "VSender", "VCallbackNum", "VDuration", "VExpiration", "VTrashedDate", "VFlags", "VUrl", "VPath" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXNoteGroup), global::SELLEVEXNoteGroup.Parser, new[]{ "GTitle", "GIdentifer", "GAccountIdentifer", "NoteGroup", "Note" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXNoteGroup.Types.Note), global::SELLEVEXNoteGroup.Types.Note.Parser, new[]{ "NTitle", "NSnippet", "NData", "NIdentifier", "NAttachIdentifier", "NCreateDate", "NModifyDate", "Attachment" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXNoteGroup.Types.Note.Types.Attachment), global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Parser, new[]{ "AMediaZPK", "AFileSize", "AImageClassificationSummaryVersion", "ASummaryVersion", "ASizeHeight", "ASizeWidth", "ATypeUTI", "ASummary", "ATitle", "ACreationDate", "AIdentifier", "AOrientation", "ADuration", "AMergeAbleData", "AMedia", "PreViewImage" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media), global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.Media.Parser, new[]{ "MTitle", "MIdentifier", "MIdentifierPath", "MLocalPath", "MPath" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage), global::SELLEVEXNoteGroup.Types.Note.Types.Attachment.Types.PreviewImage.Parser, new[]{ "PScalewhenDrawing", "PHeight", "PWidth", "Pscale", "PIdentifier", "PIdentifierPath", "PLocalPath", "PPath" }, null, null, null)})})}),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXLabelValue), global::SELLEVEXLabelValue.Parser, new[]{ "Label", "Value", "Type", "User", "DataId", "LabelType", "Data" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Idenfitifier), global::Idenfitifier.Parser, new[]{ "IdString", "IdInt" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::AttachmentDetail), global::AttachmentDetail.Parser, new[]{ "AdId", "AdRowID", "AdType", "AdName", "AdFilePath", "AdDate", "AdSize", "AdPath" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXBookmark), global::SELLEVEXBookmark.Parser, new[]{ "Name", "IsFolder", "Url", "Parent", "Position", "BookMarksId", "Uuid" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXMediaPlaylist), global::SELLEVEXMediaPlaylist.Parser, new[]{ "PName", "Media" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminder), global::SELLEVEXReminder.Parser, new[]{ "Reminders", "Collections" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderEvent), global::SELLEVEXReminderEvent.Parser, new[]{ "TimeZone", "PGuid", "Priority", "Describe", "DueDate", "DueDateIsAllDay", "StartDate", "EndDate", "StartDateIsAllDay", "Recurrence", "TitleDocument", "NotesDocument", "ReminderBase", "Alarms", "ModifiedProperty", "SequenceNum" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderGroup), global::SELLEVEXReminderGroup.Parser, new[]{ "Color", "ColorData", "ReminderBase" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderBase), global::SELLEVEXReminderBase.Parser, new[]{ "Title", "Guid", "Order", "CreatedDate" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderLocation), global::SELLEVEXReminderLocation.Parser, new[]{ "Address", "Title", "Latitude", "Longitude", "Radius", "ReferenceFrame" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderAlarm), global::SELLEVEXReminderAlarm.Parser, new[]{ "OnDate", "StructuredLocation", "Proximity", "ReminderBase" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::SELLEVEXReminderRecurrence), global::SELLEVEXReminderRecurrence.Parser, new[]{ "Until", "Freq", "Interval", "WeekStart", "Specifier", "DaysOfTheWeek", "DaysOfTheMonth", "DaysOfTheYear", "MonthsOfTheYear", "SetPositions", "ReminderBase" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
