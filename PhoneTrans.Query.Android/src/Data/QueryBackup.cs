/*
 * Parses the .list files of a backup folder into one SELLEVEXDevice and converts one requested
 * category of it into common records. Each folder path maps to one shared QueryWaitModel, which is
 * found or created under a global lock. The parse then runs under that model's own lock, so
 * lookups on one folder wait for each other while other folders proceed. The parsed data stays
 * cached in the model until Remove cancels the entry and drops it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Transmission.DataConversion;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using PhoneTrans.Query.Android.Model;
using PhoneTrans.Query.Android.Data.Convert;
namespace PhoneTrans.Query.Android.Data
{
    public class QueryBackup
    {
        private Dictionary<string, QueryWaitModel> _queryList = new Dictionary<string, QueryWaitModel>();
        static object _lockQuery = new object();
        static QueryBackup _queryBackupDataTool = null;
        static object _lockInti = new object();
        /// <summary>
        /// Lazily created with double-checked locking on _lockInti, so concurrent first calls still
        /// produce a single instance.
        /// </summary>
        public static QueryBackup Instance
        {
            get
            {
                if (_queryBackupDataTool == null)
                {
                    lock (_lockInti)
                    {
                        if (_queryBackupDataTool == null)
                        {
                            _queryBackupDataTool = new QueryBackup();
                        }
                    }
                }
                return _queryBackupDataTool;
            }
        }
        /// <summary>
        /// 备份内容查询
        /// </summary>
        /// <param name="backupPath">备份路径</param>
        /// <param name="dataType">查询的数据类型</param>
        /// <returns>查询的数据</returns>
        public object QueryData(string backupPath, MenuItemCategory dataType)
        {
            // A missing folder returns null before any entry is created, so nothing is cached for
            // it.
            if (!backupPath.IsExistsFolder())
            {
                Trace.TraceError("<"+backupPath+"> is not exists");
                return null;
            }
            QueryWaitModel model = null;
            // The model is looked up and added under _lockQuery, so two first lookups of one
            // folder share a single model.
            lock (_lockQuery)
            {
                string desHashString = FileTool.GetStringMD5(backupPath);
                if(_queryList.ContainsKey(desHashString))
                {
                    model = _queryList[desHashString];
                }
                else
                {
                    model = new QueryWaitModel()
                    {
                        BackupPath = backupPath,
                        QueryType = dataType,
                    };
                    _queryList.Add(desHashString, model);
                }
            }
            // Runs outside _lockQuery, so a long parse of one folder does not block other folders.
            // The category is set under the model's lock, so each caller converts its own.
            lock (model.LockQuery)
            {
                model.QueryType = dataType;
                return Query(model);
            }
        }
        /// <summary>
        /// An unknown path does nothing. Setting IsCancel makes a lookup that still holds the
        /// dropped model return null.
        /// </summary>
        public void Remove(string backupPath)
        {
            lock (_lockQuery)
            {
                string kHashString = FileTool.GetStringMD5(backupPath);
                if (_queryList.ContainsKey(kHashString))
                {
                    _queryList[kHashString].IsCancel = true;
                    _queryList.Remove(kHashString);
                }
            }
        }
        private object Query(QueryWaitModel model)
        {
            // The first caller parses while later callers for the same folder wait here and then
            // reuse the cached Data.
            lock (model.LockQuery)
            {
                // Data is filled once per model, so files added to the folder later are not seen
                // until Remove drops the entry.
                if (model.Data == null)
                {
                    model.Data = new SELLEVEXDevice();
                    // Only files directly in the folder are read, and both the suffix test and the
                    // name matches are case sensitive.
                    foreach (string file in Directory.GetFiles(model.BackupPath))
                    {
                        if (!file.EndsWith(".list"))
                        {
                            continue;
                        }
                        try
                        {
                            SELLEVEXDevice data = SELLEVEXDevice.Parser.ParseFrom(FileTool.ReadFile(file));
                            // Each file holds a full SELLEVEXDevice, but only the collection its
                            // name selects is kept. A .list file with any other name is parsed and
                            // then discarded.
                            switch (file.GetFileName())
                            {
                                case "Apk.list":
                                    model.Data.Apk.AddRange(data.Apk);
                                    break;
                                case "Document.list":
                                    model.Data.Document.AddRange(data.Document);
                                    break;
                                case "Book.list":
                                    model.Data.Book.AddRange(data.Book);
                                    break;
                                case "Zip.list":
                                    model.Data.Zipped.AddRange(data.Zipped);
                                    break;
                                case "App.list":
                                    model.Data.App.AddRange(data.App);
                                    break;
                                case "Info.list":
                                    // Info is a single value, so it is replaced; every other
                                    // collection is appended.
                                    model.Data.Info = data.Info;
                                    break;
                                case "Ringtone.list":
                                    model.Data.Ringtone.AddRange(data.Ringtone);
                                    break;
                                case "SMSChat.list":
                                    model.Data.SmsChat.AddRange(data.SmsChat);
                                    break;
                                case "Contact.list":
                                    model.Data.Contact.AddRange(data.Contact);
                                    break;
                                case "CalendarAccount.list":
                                    model.Data.Account.AddRange(data.Account);
                                    break;
                                case "CallContact.list":
                                    model.Data.CallContact.AddRange(data.CallContact);
                                    break;
                                case "Video.list":
                                    model.Data.Video.AddRange(data.Video);
                                    break;
                                case "Album.list":
                                    model.Data.Album.AddRange(data.Album);
                                    break;
                                case "Audio.list":
                                    model.Data.Audio.AddRange(data.Audio);
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A file that fails is logged and skipped, leaving whatever the other
                            // files yielded.
                            Trace.TraceError("read <" + file + ">'s data failed: " + ex.Message);
                        }
                    }
                }
                if (model.IsCancel)
                {
                    return null;
                }
                // Moves *.pdf and *.epub entries from Document into Book, which is what
                // ConvertData reads for PDF. This changes the cached model, so those files then no
                // longer appear in Document lookups.
                if (model.QueryType == MenuItemCategory.PDF)
                {
                    // ToList takes a snapshot, so removing from Document inside the loop is
                    // allowed.
                    foreach (var d in model.Data.Document.ToList().FindAll(p=>p.DName.EndsWith(".pdf")||p.DName.EndsWith(".epub")))
                    {
                        model.Data.Book.Add(d);
                        model.Data.Document.Remove(d);
                    }
                }
                ConvertData convertData = new ConvertData(model.BackupPath);
                return convertData.Convert(model.Data, model.QueryType);
            }
        }
    }
}
