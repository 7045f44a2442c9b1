/*
 * The backup index (Manifest.mbdb or Manifest.db) for the interactive models: calriVio.Core.Backup.DataExtract's mbdb reads and
 * writes it with the backup models' MBFileRecord, which holds the same fields as the interactive
 * models' one; the records are handed across with AutoMapper.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using calriVio.Interactive.Models.ManifestModel;
using CoreMbdb = calriVio.Core.Backup.DataExtract.ManifestExtractService.mbdb;
using CoreProperty = calriVio.Core.Backup.Model.ManifestModel.Property;
using CoreRecord = calriVio.Core.Backup.Model.ManifestModel.MBFileRecord;

namespace calriVio.Service.iTunesBackup.DataExtract.ManifestExtractService
{
    public static class mbdb
    {
        private static readonly IMapper Records = new MapperConfiguration(config =>
        {
            config.CreateMap<CoreRecord, MBFileRecord>().ReverseMap();
            config.CreateMap<CoreProperty, Property>().ReverseMap();
        }).CreateMapper();

        /// <summary>
        /// Reads Manifest.mbdb; path is the file or the backup folder holding it.
        /// </summary>
        public static List<MBFileRecord> ReadMBDB(string path)
        {
            return CoreMbdb.ReadMBDB(path).Select(Records.Map<MBFileRecord>).ToList();
        }

        /// <summary>
        /// Reads the Files table of the Manifest.db at path.
        /// </summary>
        public static List<MBFileRecord> ReadMBSqliteDB(string path)
        {
            return CoreMbdb.ReadMBSqliteDB(path).Select(Records.Map<MBFileRecord>).ToList();
        }

        public static bool WriteMBDB(List<MBFileRecord> records, string currentPath, string newPath)
        {
            return CoreMbdb.WriteMBDB(records.Select(Records.Map<CoreRecord>).ToList(), currentPath, newPath);
        }

        /// <summary>
        /// Takes the length and SHA-1 of the stored file into item and returns the hash.
        /// </summary>
        public static string UpdateMBDBContentFileInfo(string filePath, MBFileRecord item)
        {
            CoreRecord record = Records.Map<CoreRecord>(item);
            string hash = CoreMbdb.UpdateMBDBContentFileInfo(filePath, record);
            item.FileLength = record.FileLength;
            item.DataHash = record.DataHash;
            return hash;
        }

        public static byte[] FormatPlistToXMLData(byte[] databyte)
        {
            return CoreMbdb.FormatPlistToXMLData(databyte);
        }

        public static byte[] ReverseBytes(byte[] inArray, int offset, int count)
        {
            return CoreMbdb.ReverseBytes(inArray, offset, count);
        }

        public static string toHex(byte[] data, params int[] spaces)
        {
            return CoreMbdb.toHex(data, spaces);
        }
    }
}
