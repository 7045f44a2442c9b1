/*
 * Keeps a local database of the backups made, stored in a BackupInfoRecord file under the
 * application data Backup folder. On first access the single instance creates that folder and,
 * when the file is absent, its BackupInfo table. GetBackupRecords and InsertBackupRecord then
 * convert between BackupInfoModel and the BackupInfo row type field by field.
 */
using calriVio.Core.Backup.Model.BackupRecord;
using calriVio.DB.BackupRecord;
using calriVio.Utilities.Extensions;
using PhoneTrans.Enums.DeviceData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace calriVio.Core.Backup.DataExtract.BackupRecord
{
    /// <summary>
    /// 备份记录
    /// 
    /// </summary>
    public class BackupRecordService
    {
        BackupInfoRecordDb backupInfo;
        private BackupRecordService()
        {
            Init();
        }
        static BackupRecordService _instance;
        /// <summary>
        /// The instance is created lazily on first read, so Init, with its folder and table
        /// creation, runs when the instance is first requested.
        /// </summary>
        public static BackupRecordService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BackupRecordService();
                }
                return _instance;
            }
        }

        void Init()
        {
            string filePath = calriVio.Utilities.PTApplication.ApplicationTool.GetAPPDATAPath();
            filePath = Path.Combine(filePath, "Backup");
            if (!Directory.Exists(filePath))
                Directory.CreateDirectory(filePath);
            filePath = Path.Combine(filePath, "BackupInfoRecord");
            // The database object is built before the existence check because WriteNewRecordTable
            // uses it, and an existing file keeps its table and rows.
            backupInfo = new BackupInfoRecordDb(filePath);
            if (!File.Exists(filePath))
            {
                WriteNewRecordTable();
            }
        }

        void WriteNewRecordTable()
        {
            backupInfo.CreateTable(false, 0, new Type[] { typeof(BackupInfo) });
        }

        public List<BackupInfoModel> GetBackupRecords()
        {
            // A missing database file gives an empty list without a query.
            if (!backupInfo.DbPath.IsExistsFile())
            {
                return new List<BackupInfoModel>();
            }
            List<BackupInfoModel> list = new List<BackupInfoModel>();
            try
            {
                var items = backupInfo.GetBackupInfo(null);
                foreach (var item in items)
                {
                    var model = new BackupInfoModel
                    {
                        ID = item.ID,
                        Version = item.VERSION != null && Version.TryParse(item.VERSION, out var parsedVersion) ? parsedVersion : null,
                        DeviceName = item.SOURCEDEVICEDISPLAYNAME,
                        LocalPath = item.SAVEPATH,
                        SerialNumber = item.SERIALNUMBER,
                        TotalSize = item.TOTALSIZE.GetValueOrDefault(),
                        BackupSubtype = item.BACKUPSUBTPYE.GetValueOrDefault().ToEnum<MenuItemCategory>(),
                        BackupSourceType = item.BACKUPTYPE.GetValueOrDefault().ToEnum<DeviceTypeEnum>(),
                        CreateDate = item.CREATEDDATE.GetValueOrDefault(),
                        CreateDatetimeStr = item.CREATEDDATEFORMAT,
                        IsBak= item.ISBAK
                    };
                    list.Add(model);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("Get Backup Record Error" + e.Message);
            }

            return list;
        }

        public void InsertBackupRecord(BackupInfoModel recordModel)
        {
            var backupInfoModel = new BackupInfo
            {
                VERSION = recordModel.Version?.ToString(),
                SOURCEDEVICEDISPLAYNAME = recordModel.DeviceName,
                BACKUPTYPE = (int?)recordModel.BackupSourceType,
                BACKUPSUBTPYE = (long?)recordModel.BackupSubtype,
                SAVEPATH = recordModel.LocalPath,
                SERIALNUMBER = recordModel.SerialNumber,
                TOTALSIZE = recordModel.TotalSize,
                CREATEDDATE = recordModel.CreateDate,
                CREATEDDATEFORMAT = recordModel.CreateDatetimeStr,
                ISBAK=recordModel.IsBak
            };
            backupInfo.InsertBackupInfo(backupInfoModel);
        }
    }
}
