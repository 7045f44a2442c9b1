/*
 * The file index of an iTunes backup in its two forms: Manifest.mbdb, the binary list that
 * backups below iOS 10 keep, and Manifest.db, the SQLite Files table of later ones, whose rows
 * carry each file's attributes as a keyed archive (MBFile). Both are read into MBFileRecords; an
 * mbdb list is written back from them; a stored file's length and SHA-1 are taken into its record.
 * Manifest.mbdb: "mbdb" 5 0, then per file the strings domain, path, link target, data hash and
 * encryption key (two-byte big-endian length, 0xFFFF for none), mode (2), inode (8), user and group
 * (4 each), three times (4 each), length (8), protection class (1), property count (1) and that
 * many name/value string pairs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.DB.Manifest;
using calriVio.Utilities.BitConverterUtil;
using calriVio.Utilities.NoteData;
using calriVio.Utilities.Plist;
using calriVio.Utilities.TimeStamp;

namespace calriVio.Core.Backup.DataExtract.ManifestExtractService
{
    public static class mbdb
    {
        private static readonly byte[] Header = { (byte)'m', (byte)'b', (byte)'d', (byte)'b', 5, 0 };

        /// <summary>
        /// Mode through property count: 40 bytes, of which the first 30 (mode to the third time)
        /// are the record's dbyte.
        /// </summary>
        private const int FixedLength = 40;

        private const int NoString = 0xFFFF;

        /// <summary>
        /// Reads Manifest.mbdb; path is the file or the backup folder holding it. Throws when the
        /// file is missing or is no mbdb list. Records are kept where filter, when given, holds.
        /// </summary>
        public static List<MBFileRecord> ReadMBDB(string path, Func<MBFileRecord, bool> filter = null)
        {
            if (Directory.Exists(path))
            {
                path = Path.Combine(path, "Manifest.mbdb");
            }
            byte[] bytes = File.ReadAllBytes(path);
            if (bytes.Length < Header.Length || Encoding.ASCII.GetString(bytes, 0, 4) != "mbdb")
            {
                throw new InvalidDataException("No mbdb file: " + path);
            }
            List<MBFileRecord> records = new List<MBFileRecord>();
            int position = Header.Length;
            while (position < bytes.Length)
            {
                MBFileRecord record = new MBFileRecord();
                record.Domain = ReadString(bytes, ref position);
                record.Path = ReadString(bytes, ref position);
                record.LinkTarget = ReadString(bytes, ref position);
                byte[] hash = ReadBytes(bytes, ref position);
                record.DataHash = hash == null ? null : ToHexString(hash);
                record.Encryption_Key = ReadBytes(bytes, ref position);

                byte[] fixedBytes = Take(bytes, ref position, FixedLength);
                record.dbyte = fixedBytes.Take(30).ToArray();
                record.data = toHex(fixedBytes, 2, 4, 4, 4, 4, 4, 4, 4, 8, 1, 1);
                record.Mode = (ushort)ReadNumber(fixedBytes, 0, 2);
                record.inode = ReadNumber(fixedBytes, 2, 8);
                record.UserId = (uint)ReadNumber(fixedBytes, 10, 4);
                record.GroupId = (uint)ReadNumber(fixedBytes, 14, 4);
                record.aTimeSpan = (int)ReadNumber(fixedBytes, 18, 4);
                record.bTimeSpan = (int)ReadNumber(fixedBytes, 22, 4);
                record.cTimeSpan = (int)ReadNumber(fixedBytes, 26, 4);
                record.aTime = TimeStampConverter.ConvertLowToTime(record.aTimeSpan);
                record.bTime = TimeStampConverter.ConvertLowToTime(record.bTimeSpan);
                record.cTime = TimeStampConverter.ConvertLowToTime(record.cTimeSpan);
                record.lengbyte = fixedBytes.Skip(30).Take(8).ToArray();
                record.FileLength = (long)ReadNumber(fixedBytes, 30, 8);
                record.flag = record.ProtectionClass = fixedBytes[38];
                record.flagbyte = new byte[] { record.flag };
                record.PropertyCount = fixedBytes[39];

                // The properties are kept as written, behind their count, so that WriteMBDB puts
                // them back unchanged.
                int propertyStart = position;
                for (int i = 0; i < record.PropertyCount * 2; i++)
                {
                    ReadBytes(bytes, ref position);
                }
                record.propertybyte = new byte[] { record.PropertyCount }.Concat(bytes.Skip(propertyStart).Take(position - propertyStart)).ToArray();
                record.key = ManifestManage.Instence.CreateManifestFileKey($"{record.Domain}-{record.Path}").ToLower();

                if (filter == null || filter(record))
                {
                    records.Add(record);
                }
            }
            return records;
        }

        /// <summary>
        /// Reads the Files table of Manifest.db at path (rows where expression, when given, holds).
        /// Each record keeps the row's blob in fileByte and takes its attributes from the archive.
        /// </summary>
        public static List<MBFileRecord> ReadMBSqliteDB(string path, Expression<Func<Files, bool>> expression = null)
        {
            using (ManifestDb manifestDb = new ManifestDb(path))
            {
                return manifestDb.GetFiles(expression).Select(CreateRecord).ToList();
            }
        }

        /// <summary>
        /// Writes records as a new Manifest.mbdb at newPath, with the header of the index at
        /// currentPath when that is an mbdb file. False, and a log entry, when writing fails.
        /// </summary>
        public static bool WriteMBDB(List<MBFileRecord> records, string currentPath, string newPath)
        {
            try
            {
                byte[] header = Header;
                if (File.Exists(currentPath))
                {
                    using (FileStream current = File.OpenRead(currentPath))
                    {
                        byte[] currentHeader = new byte[Header.Length];
                        if (current.Read(currentHeader, 0, currentHeader.Length) == currentHeader.Length && Encoding.ASCII.GetString(currentHeader, 0, 4) == "mbdb")
                        {
                            header = currentHeader;
                        }
                    }
                }
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(header, 0, header.Length);
                    foreach (MBFileRecord record in records)
                    {
                        WriteBytes(stream, record.Domain == null ? null : Encoding.UTF8.GetBytes(record.Domain));
                        WriteBytes(stream, record.Path == null ? null : Encoding.UTF8.GetBytes(record.Path));
                        WriteBytes(stream, record.LinkTarget == null ? null : Encoding.UTF8.GetBytes(record.LinkTarget));
                        WriteBytes(stream, string.IsNullOrEmpty(record.DataHash) ? null : FromHexString(record.DataHash));
                        WriteBytes(stream, record.Encryption_Key);
                        WriteNumber(stream, record.Mode, 2);
                        WriteNumber(stream, record.inode, 8);
                        WriteNumber(stream, record.UserId, 4);
                        WriteNumber(stream, record.GroupId, 4);
                        WriteNumber(stream, (uint)record.aTimeSpan, 4);
                        WriteNumber(stream, (uint)record.bTimeSpan, 4);
                        WriteNumber(stream, (uint)record.cTimeSpan, 4);
                        WriteNumber(stream, (ulong)record.FileLength, 8);
                        stream.WriteByte(record.flag);
                        byte[] properties = record.propertybyte ?? new byte[] { 0 };
                        stream.Write(properties, 0, properties.Length);
                    }
                    File.WriteAllBytes(newPath, stream.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Write mbdb file failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Takes the length and SHA-1 of the stored file at filePath into item and returns the
        /// hash (hex), which callers keep as the record's DataHash.
        /// </summary>
        public static string UpdateMBDBContentFileInfo(string filePath, MBFileRecord item)
        {
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (SHA1 sha1 = SHA1.Create())
            {
                item.FileLength = stream.Length;
                item.DataHash = ToHexString(sha1.ComputeHash(stream));
            }
            return item.DataHash;
        }

        /// <summary>
        /// A binary (or XML) property list as XML data; null when databyte is empty or no plist.
        /// </summary>
        public static byte[] FormatPlistToXMLData(byte[] databyte)
        {
            if (databyte == null || databyte.Length == 0)
            {
                return null;
            }
            try
            {
                return Encoding.UTF8.GetBytes(PListReadWrite.writeXml(PListReadWrite.readPlist(databyte)));
            }
            catch (Exception ex)
            {
                Trace.TraceError("Format plist to xml failed: " + ex.Message);
                return null;
            }
        }

        public static byte[] ReverseBytes(byte[] inArray, int offset, int count)
        {
            return BigEndianBitConverter.ReverseBytes(inArray, offset, count);
        }

        public static string toHex(byte[] data, params int[] spaces)
        {
            return NoteDataManager.toHex(data, spaces);
        }

        /// <summary>
        /// A Manifest.db row as a record: key, domain, path and flags from the row (flags is the
        /// record's flagType: 1 file, 2 folder, 4 link), the rest from the MBFile archive.
        /// </summary>
        private static MBFileRecord CreateRecord(Files row)
        {
            MBFileRecord record = new MBFileRecord()
            {
                isOverTen = true,
                key = row.fileID,
                Domain = row.domain,
                Path = row.relativePath,
                flagType = (ushort)row.flags.GetValueOrDefault(),
                fileByte = row.file,
            };
            if (row.file == null || row.file.Length == 0)
            {
                return record;
            }
            Dictionary<string, object> archive = PListReadWrite.readPlist(row.file) as Dictionary<string, object>;
            List<object> objects = Value(archive, "$objects") as List<object>;
            Dictionary<string, object> file = Resolve(objects, Value(Value(archive, "$top") as Dictionary<string, object>, "root")) as Dictionary<string, object>;
            if (file == null)
            {
                return record;
            }
            record.Mode = (ushort)Number(file, "Mode");
            record.inode = (ulong)Number(file, "InodeNumber");
            record.UserId = (uint)Number(file, "UserID");
            record.GroupId = (uint)Number(file, "GroupID");
            record.aTimeSpan = (int)Number(file, "Birth");
            record.bTimeSpan = (int)Number(file, "LastModified");
            record.cTimeSpan = (int)Number(file, "LastStatusChange");
            record.aTime = TimeStampConverter.ConvertLowToTime(record.aTimeSpan);
            record.bTime = TimeStampConverter.ConvertLowToTime(record.bTimeSpan);
            record.cTime = TimeStampConverter.ConvertLowToTime(record.cTimeSpan);
            record.FileLength = Number(file, "Size");
            record.ProtectionClass = (byte)Number(file, "ProtectionClass");
            record.LinkTarget = Resolve(objects, Value(file, "Target")) as string;
            record.Encryption_Key = Value(Resolve(objects, Value(file, "EncryptionKey")) as Dictionary<string, object>, "NS.data") as byte[];
            return record;
        }

        private static object Value(Dictionary<string, object> dictionary, string key)
        {
            object value = null;
            dictionary?.TryGetValue(key, out value);
            return value;
        }

        private static long Number(Dictionary<string, object> dictionary, string key)
        {
            object value = Value(dictionary, key);
            return value == null ? 0 : Convert.ToInt64(value);
        }

        /// <summary>
        /// An archive's reference (a "CF$UID" dictionary) as the object it names in $objects;
        /// any other value as it is.
        /// </summary>
        private static object Resolve(List<object> objects, object value)
        {
            if (value is Dictionary<string, object> reference && reference.Count == 1 && reference.TryGetValue("CF$UID", out object uid))
            {
                int index = Convert.ToInt32(uid);
                return objects != null && index >= 0 && index < objects.Count ? objects[index] : null;
            }
            return value;
        }

        private static byte[] ReadBytes(byte[] bytes, ref int position)
        {
            int length = (int)ReadNumber(bytes, position, 2);
            position += 2;
            return length == NoString ? null : Take(bytes, ref position, length);
        }

        private static string ReadString(byte[] bytes, ref int position)
        {
            byte[] value = ReadBytes(bytes, ref position);
            return value == null ? null : Encoding.UTF8.GetString(value);
        }

        private static byte[] Take(byte[] bytes, ref int position, int count)
        {
            if (position + count > bytes.Length)
            {
                throw new InvalidDataException("The mbdb file ends inside a record.");
            }
            byte[] result = new byte[count];
            Array.Copy(bytes, position, result, 0, count);
            position += count;
            return result;
        }

        private static ulong ReadNumber(byte[] bytes, int start, int count)
        {
            if (start + count > bytes.Length)
            {
                throw new InvalidDataException("The mbdb file ends inside a record.");
            }
            ulong value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | bytes[start + i];
            }
            return value;
        }

        private static void WriteBytes(Stream stream, byte[] value)
        {
            WriteNumber(stream, value == null ? NoString : (ulong)value.Length, 2);
            if (value != null)
            {
                stream.Write(value, 0, value.Length);
            }
        }

        private static void WriteNumber(Stream stream, ulong value, int count)
        {
            byte[] bytes = ReverseBytes(BitConverter.GetBytes(value), 0, count);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string ToHexString(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        private static byte[] FromHexString(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
