/*
 * Keeps a local database of backup records under the application data folder. The database is
 * opened once through a lazily created single instance, and its constructor prepares the tables
 * and columns. Callers read and write backup records through it: BackupInfoModel values are mapped
 * to and from BackupInfo rows, while GoogleBackupInfo rows and encryption keys pass straight
 * through to the database object. A separate lookup opens an account database at a given path and
 * takes an account value and a six-digit number from its archived plist.
 */
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.DB.BackupRecord;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Utilities.Extensions;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using calriVio.DB.DataAccessBase.Extenstions;
using System.Security.Cryptography;
using calriVio.Utilities.Plist;

namespace calriVio.Service.iTunesBackup.DataExtract.BackupRecord
{
    public class BackupRecordService
    {
        /// <summary>
        /// Database wrapper created in Init and shared by every public method; all record reads and
        /// writes go through it.
        /// </summary>
        private BackupInfoRecordDb backupInfo;


        #region Instance

        private BackupRecordService()
        {
            // Init runs once, on the first access to Instance, so the folder, tables and columns
            // are ready before any query.
            Init();
        }

        private static BackupRecordService _instance;

        public static BackupRecordService Instance
        {
            get
            {
                // Built on first access and reused for every later access.
                if (_instance == null)
                    _instance = new BackupRecordService();
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// 获取记录单记录
        /// </summary>
        #region BackupRecord

        private void Init()
        {
            string dirPath = ApplicationTool.GetAPPDATAPath();
            
            // The "Backup" folder is created if missing, because the database file sits inside it.
            dirPath = Path.Combine(dirPath, "Backup");
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            dirPath = Path.Combine(dirPath, "BackupInfoRecord");
            backupInfo = new BackupInfoRecordDb(dirPath);
            
            // When no file exists at the record path, both tables are created together; otherwise
            // only the Google table is checked. CheckColumns runs in both cases against the two
            // row types.
            if (!File.Exists(dirPath))
            {
                WriteNewRecordTable();
            }
            CheckGoogleInfoTable();
            CheckColumns();

        }

        private void CheckColumns()
        {
            backupInfo.CheckColumns(typeof(BackupInfo));
            backupInfo.CheckColumns(typeof(GoogleBackupInfo));
        }

        private void CheckGoogleInfoTable()
        {
            // Covers a database that exists but lacks the Google backup table by creating just
            // that table.
            if (!backupInfo.CheckTable(typeof(GoogleBackupInfo)))
            {
                backupInfo.CreateTable(types:typeof(GoogleBackupInfo));
            }
        }




        private void WriteNewRecordTable()
        {
            
            backupInfo.CreateTable(types: new[] { typeof(BackupInfo), typeof(GoogleBackupInfo) });

        }

        #endregion






        /// <summary>
        /// 获取记录单列表
        /// </summary>
        /// <returns></returns>
        public List<BackupInfoModel> GetBackupRecords()
        {
            // A missing database file yields an empty list rather than an error.
            if (!backupInfo.DbPath.IsExistsFile())
                return new List<BackupInfoModel>();

            List<BackupInfoModel> records = new List<BackupInfoModel>();

            try
            {
                var backupInfos = backupInfo.GetBackupInfo(null);

                foreach (var model in backupInfos)
                {
                    // Nullable columns fall back to defaults. A null or unparsable VERSION gives a
                    // null Version, and null sizes, counts, types and dates become zero or their
                    // default values before the enum conversions.
                    BackupInfoModel record = new BackupInfoModel()
                    {
                        ID = model.ID,
                        Version = model.VERSION != null && Version.TryParse(model.VERSION, out var parsedVersion) ? parsedVersion : null,
                        DeviceName = model.SOURCEDEVICEDISPLAYNAME,
                        LocalPath = model.SAVEPATH,
                        SerialNumber = model.SERIALNUMBER,
                        TotalSize = model.TOTALSIZE.GetValueOrDefault(),
                        DeviceModel = model.DEVICEMODEL,
                        AppCount = model.APPCOUNT.GetValueOrDefault(),
                        BackupSourceType = model.BACKUPTYPE.GetValueOrDefault().ToEnum<DeviceTypeEnum>(),
                        AppDataType = model.APPDATATYPE.GetValueOrDefault().ToEnum<AppDataType>(),
                        CreateDate = model.CREATEDDATE.GetValueOrDefault(),
                        CreateDatetimeStr = model.CREATEDDATEFORMAT
                    };
                    records.Add(record);
                };
            }
            catch (Exception e)
            {
                // Any read or conversion failure is logged and the records built so far are
                // returned; the database file is kept.
                Trace.TraceError("Get Backup Record Error" + e.Message);
            }

            return records;
        }


        public List<GoogleBackupInfo> GetGoogleBackups()
        {
            return backupInfo.GetGoogleBackupInfo();
        }

        public int InsertGoogleBackupInfo(GoogleBackupInfo googleInfo)
        {
            return backupInfo.InsertGoogleBackupInfo(googleInfo);
        }


        /// <summary>
        /// 插入新备份
        /// </summary>
        /// <param name="recordModel"></param>
        public void InsertBackupRecord(BackupInfoModel recordModel)
        {
            Debug.WriteLine("插入新记录单" + "iTunesBackup");
            // ID is left unset here. Version is stored as its string form or null, and the date
            // and its formatted text are stored as given.
            backupInfo.InsertBackupInfo(new BackupInfo()
            {
                VERSION = recordModel.Version?.ToString(),
                SOURCEDEVICEDISPLAYNAME = recordModel.DeviceName,
                BACKUPTYPE = (int)recordModel.BackupSourceType,
                APPDATATYPE = (int)recordModel.AppDataType,
                SAVEPATH = recordModel.LocalPath,
                APPCOUNT = recordModel.AppCount,
                DEVICEMODEL = recordModel.DeviceModel,
                SERIALNUMBER = recordModel.SerialNumber,
                TOTALSIZE = recordModel.TotalSize,
                CREATEDDATE = recordModel.CreateDate,
                CREATEDDATEFORMAT = recordModel.CreateDatetimeStr

            });

        }

        public int DeleteBackupRecord(int backupId)
        {
            Debug.WriteLine("删除备份");
            return backupInfo.RemoveBackupInfo(backupId);
        }

        public byte[] GetEncryptKey(int backupId)
        {
            return backupInfo.GetEncryptKey(backupId);
        }

        public (string APPLEid, string dsid) GetAppStoreAppleID(string path)
        {
            // The path names a separate account database, opened only for this call.
            var backupAccount = new BackupAccountDb(path);
            var account = backupAccount.GetBackupInfo();
            var accountobjectstr = account.NULL;
            var accountDes = account.data;
            // When both fields are null there is no account data, so two empty strings are
            // returned.
            if (accountobjectstr == null && accountDes == null)
            {
                return (string.Empty, string.Empty);
            }

            if (account.data != null)
            {
                // The data column holds a plist, and its "$objects" array is scanned in order. The
                // first entry whose text has six digits followed by a hyphen supplies the second
                // value; for example, an entry "ab123456-cd" returns "123456".
                var objects = PListReadWrite.readPlist(account.data) as Dictionary<String, Object>;
                if (objects.ContainsKey("$objects"))
                {
                    var list = objects["$objects"] as List<object>;
                    if (list != null && list.Any())
                    {
                        var reg = new System.Text.RegularExpressions.Regex("([0-9]{6})-");
                        foreach (var o in list)
                        {
                            if (o != null)
                            {
                                var m = reg.Match(o.ToString());
                                if (m.Success)
                                {
                                    return (account.NULL, m.Groups[1].ToString());
                                }
                            }
                        }
                    }
                }

            }

            // With no matching entry, or no data column, the fixed text "143441" is returned as
            // the second item; the first item is account.NULL in both cases.
            return (account.NULL, "143441");
        }

        public void UpdateGoogleBackup(int iD, byte[] keybytes)
        {
            backupInfo.UpdateGoogleInfo(iD, keybytes);
        }

        public void UpdateGoogleBackup(int iD, int call, int chats)
        {
            backupInfo.UpdateGoogleInfo(iD, call, chats);
        }

        public void DeleteGoogleBackupRecord(int iD)
        {
            backupInfo.RemoveGoogleBackupInfo(iD);
        }
    }
}
