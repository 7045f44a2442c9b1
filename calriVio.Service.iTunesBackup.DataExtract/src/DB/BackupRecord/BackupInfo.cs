using SqlSugar;

namespace calriVio.DB.BackupRecord
{
    /// <summary>
    /// A backup that the program made on this computer (table BackupInfo of the record database).
    /// </summary>
    public class BackupInfo
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        public string VERSION { get; set; }

        public string SOURCEDEVICEDISPLAYNAME { get; set; }

        public string SAVEPATH { get; set; }

        public string SERIALNUMBER { get; set; }

        public string DEVICEMODEL { get; set; }

        public long? TOTALSIZE { get; set; }

        public int? APPCOUNT { get; set; }

        /// <summary>DeviceTypeEnum of the source device.</summary>
        public int? BACKUPTYPE { get; set; }

        /// <summary>AppDataType: apps, app data or both.</summary>
        public int? APPDATATYPE { get; set; }

        public long? CREATEDDATE { get; set; }

        public string CREATEDDATEFORMAT { get; set; }

        /// <summary>Key of an encrypted backup.</summary>
        public byte[] ENCRYPTKEY { get; set; }
    }
}
