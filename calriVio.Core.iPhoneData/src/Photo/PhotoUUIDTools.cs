/*
 * The device's photo database (PhotoData/Photos.sqlite): GetDataBaseObject copies it, with its
 * -shm and -wal companions, to the PC and tells where the copy is; QuickAllPhotosUUIDs collects the
 * UUIDs of the photos it holds, which a sync compares against.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using calriVio.Core.iPhoneData.Util;

namespace calriVio.Core.iPhoneData.Photo
{
    public class PhotoUUIDTools
    {
        private static readonly PhotoUUIDTools _instance = new PhotoUUIDTools();

        private PhotoUUIDTools()
        {
        }

        public static PhotoUUIDTools getInstance()
        {
            return _instance;
        }

        /// <summary>Local copy of the photo database last extracted.</summary>
        public string PhotoDBPath { get; set; }

        public List<string> PhotoUUID { get; } = new List<string>();

        /// <summary>
        /// Copies the photo database of the device to the PC. Null when the device has none or the
        /// copy failed.
        /// </summary>
        public DBPathModel GetDataBaseObject(IPod ipod)
        {
            if (ipod == null)
                return null;
            ExtractDeviceDBFiles extractor = new ExtractDeviceDBFiles(ipod, ExtractType.PhotoData);
            extractor.StartExtract();
            if (string.IsNullOrEmpty(extractor.NativeDbPath) || !File.Exists(extractor.NativeDbPath))
            {
                Trace.TraceInformation("Photo database of the device is not available.");
                return null;
            }
            PhotoDBPath = extractor.NativeDbPath;
            return new DBPathModel { LocalDBPath = extractor.NativeDbPath };
        }

        /// <summary>Fills PhotoUUID with the UUIDs of all photos of the open photo database.</summary>
        public void QuickAllPhotosUUIDs(SQLiteConnection connection, IPod ipod)
        {
            PhotoUUID.Clear();
            // The asset table is ZASSET from iOS 14 on and ZGENERICASSET before.
            bool highVersion = Version.TryParse(ipod?.DeviceInfo?.Version, out Version v) && v.Major >= 14;
            string sql = highVersion ? "SELECT ZUUID FROM ZASSET" : "SELECT ZUUID FROM ZGENERICASSET";
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (reader.IsDBNull(0))
                            continue;
                        object value = reader.GetValue(0);
                        string uuid = value is byte[] bytes && bytes.Length == 16 ? new Guid(bytes).ToString().ToUpper() : value.ToString();
                        if (!PhotoUUID.Contains(uuid))
                            PhotoUUID.Add(uuid);
                    }
                }
            }
            catch (SQLiteException ex)
            {
                Trace.TraceError("Read photo UUIDs failed: " + ex.Message);
            }
        }
    }

    /// <summary>Where the PC copy of a device database is.</summary>
    public class DBPathModel
    {
        public string LocalDBPath { get; set; }
    }
}
