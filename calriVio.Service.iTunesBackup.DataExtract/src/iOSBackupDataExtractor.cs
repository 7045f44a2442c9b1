using calriVio.Core.iTunesAPI;
using calriVio.DB.iOSDbManage;
using calriVio.DB.iOSDbManage.Keys;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.AppTransPackage;
using calriVio.Utilities;
using calriVio.Utilities.AssemblyLoader;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.PTApplication;
using System;
using System.Collections.Generic;
using AppTrans.Interactive.Enums.SocialApp;
using System.Linq;
using calriVio.Utilities.TimeStamp;
using System.Text;
using System.IO;
using CommonServiceLocator;
using calriVio.Service.iTunesBackup.DataExtract.ManifestExtractService;
using calriVio.Service.iTunesBackup.DataExtract.DataExtractService;
using System.Diagnostics;
using System.Threading;
#if MISSING_READERS
using calriVio.Service.AppTransPackage.LineApp;
#endif
using calriVio.Service.AppTransPackage.ViberApp;

namespace calriVio.Service.iTunesBackup.DataExtract
{
    /// <summary>
    /// Gives access to per-app chat services over either a phone backup folder or a transfer
    /// package unpacked into a temporary folder. Each service is created on first use and cached.
    /// </summary>
    public class iOSBackupDataExtractor
    {
        private readonly iOSDbFactory _iOSDbClient;
        private readonly string _backupPath;
        private IAppTransPackage _ApptransPackage;
        private string _appTransBackPath;
        private WhatsAppService _whatsapp;
        private AndroidWhatsAppService _androidWhatsApp;
#if MISSING_READERS
        private LineService _iOSLineService;
#endif
        private ViberSercvice _viber;
        private List<ManifestDataModel> manifestDatas;//save the application's manifestdatamodel from ApptransPakcahe
        public bool IsAppTrans { get; }
        private Func<MBFileRecord, string> _decryptFileByMBCallBack;
        private string queryBackupPath;
        public Dictionary<SocialAppEnum, string> SocialFileDic { get; private set; }
        private CancellationTokenSource cancellation;


        public iOSBackupDataExtractor(string backupPath)
        {
            this._backupPath = backupPath;
            _iOSDbClient = new iOSDbFactory(backupPath);
        }


        public iOSBackupDataExtractor(string backupPath, Dictionary<SocialAppEnum, string> SocialFileDic)
        {
            this._backupPath = backupPath;
            _ApptransPackage = ServiceLocator.Current.GetInstance<IAppTransPackage>();
            IsAppTrans = true;
            this.SocialFileDic = SocialFileDic;
            //get temp folder
            _appTransBackPath = ApplicationTool.GetAttachmentTempFolder("ApptranTemp");
            // A random subfolder keeps each extractor's unpacked files and manifests apart from
            // every other extractor's.
            _appTransBackPath = System.IO.Path.Combine(_appTransBackPath, System.IO.Path.GetRandomFileName());
            if (!_appTransBackPath.IsExistsFolder())
            {
                Directory.CreateDirectory(_appTransBackPath);
            }
            // In app-trans mode the database factory reads from the temporary folder, not from
            // backupPath.
            _iOSDbClient = new iOSDbFactory(_appTransBackPath);
        }


        public iOSBackupDataExtractor(string backupPath, string backupRealPath, Func<string, string> decryptFileCallBack, Func<MBFileRecord, string> decryptFileByMBCallBack, CancellationTokenSource cancellationToken)
        {
            this._backupPath = backupPath;
            this._decryptFileByMBCallBack = decryptFileByMBCallBack;
            _iOSDbClient = new iOSDbFactory(backupPath, decryptFileCallBack, backupRealPath);
        }

        #region 获取Whatsapp服务
        /// <summary>
        ///  获取Whatsapp服务
        /// </summary>
        public WhatsAppService WhatsAppService
        {
            get
            {
                if (_whatsapp == null)
                {
                    return GetWhatsAppServiece();
                }

                return _whatsapp;
            }
        }


        private WhatsAppService GetWhatsAppServiece()
        {
            //app trans .IDS file to local
            if (IsAppTrans)
            {
                string idsFilePath = System.IO.Path.Combine(_backupPath, SocialFileDic[SocialAppEnum.WhatsApp]);
                Dictionary<string, object> dic = new Dictionary<string, object>();
                // This replaces manifestDatas. GetManifest always searches the package that was
                // unpacked most recently, whichever service asked for it.
                manifestDatas = _ApptransPackage.ExtractPackage(idsFilePath, _appTransBackPath, ref dic);
                //copy Manifest.db from localresource to backup folder
                if (!System.IO.Path.Combine(_appTransBackPath, "Manifest.db").IsExistsFile())
                {
                    ResourceLoadManager.Instance.LoadResource(_appTransBackPath, "Manifest.db");
                }
                //insert manifestDatas to Manifest.MBdb
                ManifestBuilder.Instance.CreateBackup(_appTransBackPath, new Dictionary<string, List<ManifestDataModel>> { { "net.whatsapp.WhatsApp", manifestDatas }}, true);
            }
            // GetManifest is passed in as the file lookup, so the service searches package entries
            // in app-trans mode and the backup's manifest otherwise.
            _whatsapp = new WhatsAppService(_iOSDbClient.WhatsApp, _iOSDbClient.WhatsAppCall, _iOSDbClient.WhatsAppContact,_iOSDbClient.WhatsAppSticker,GetManifest);
            return _whatsapp;
        }

        public AndroidWhatsAppService AndroidWhatsAppService
        {
            get
            {
                if (_androidWhatsApp == null)
                {
                    _androidWhatsApp = new AndroidWhatsAppService(_iOSDbClient.AndroidWhatsApp,GetManifest);
                }
                return _androidWhatsApp;
            }
        }
        #endregion


        // MISSING_READERS is never defined: no part holds the Line reader (iOSDbFactory.iOSLine)
        // nor the Line service over it, so a backup's Line chats are not read.
#if MISSING_READERS
        #region Line服务
        public LineService LineService
        {
            get
            {
                if (_iOSLineService == null)
                {
                    if (IsAppTrans)
                    {
                        string idsFilePath = System.IO.Path.Combine(_backupPath, SocialFileDic[SocialAppEnum.Line]);
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        manifestDatas = _ApptransPackage.ExtractPackage(idsFilePath, _appTransBackPath, ref dic);
                        //拷贝Manifest.db
                        if (!System.IO.Path.Combine(_appTransBackPath, "Manifest.db").IsExistsFile())
                        {
                            ResourceLoadManager.Instance.LoadResource(_appTransBackPath, "Manifest.db");
                        }
                        //生成manifest.mbdb
                        ManifestBuilder.Instance.CreateBackup(_appTransBackPath, new Dictionary<string, List<ManifestDataModel>> { { "jp.naver.line", manifestDatas } }, true);

                        // 赋值替换key
                        if (!BackupDataKey.Line_DB_NAME_Dic.ContainsKey(_appTransBackPath))
                        {
                            BackupDataKey.Line_DB_NAME_Dic.Add(_appTransBackPath, ManifestManage.Instence.GetLineDataKey(_backupPath, manifestDatas));
                        }
                        else
                        {
                            BackupDataKey.Line_DB_NAME_Dic[_appTransBackPath] = ManifestManage.Instence.GetLineDataKey(_backupPath, manifestDatas);
                        }
                    }
                    else
                    {
                        // For a plain backup the key is searched for on every access until it is
                        // found. While it is missing the property returns null and the service is
                        // not cached.
                        string resut = ManifestManage.Instence.GetLineDataKey(_backupPath, null);
                        if (!string.IsNullOrEmpty(resut)) //从备份中搜索到LineData文件，获取文件名称
                        {
                            // An existing entry for this backup path is kept, not replaced.
                            if (!BackupDataKey.Line_DB_NAME_Dic.ContainsKey(_backupPath))
                            {
                                BackupDataKey.Line_DB_NAME_Dic.Add(_backupPath, resut);
                            }
                        }
                        else //未从备份中搜索到LineData文件，不进行导出
                        {
                            Trace.TraceWarning("Line App DataBase Note Found!");
                            return null;
                        }
                    }

                    _iOSLineService = new LineService(_iOSDbClient.iOSLine, GetManifest);
                }
                return _iOSLineService;
            }
        }
        #endregion
#endif

        /// <summary>
        /// 获取viber服务
        /// </summary>
        public ViberSercvice ViberService
        {
            get
            {
                if (_viber == null)
                {
                    if (IsAppTrans)
                    {
                        string viberFilePath = System.IO.Path.Combine(_backupPath, SocialFileDic[SocialAppEnum.Viber]);
                        //通过AppTrans读取viber备份数据
                        Dictionary<string, object> dic = new Dictionary<string, object>();
                        manifestDatas = _ApptransPackage.ExtractPackage(viberFilePath, _appTransBackPath, ref dic);
                        //复制Manifest.db
                        if (!System.IO.Path.Combine(_appTransBackPath, "Manifest.db").IsExistsFile())
                        {
                            ResourceLoadManager.Instance.LoadResource(_appTransBackPath, "Manifest.db");
                        }
                        ManifestBuilder.Instance.CreateBackup(_appTransBackPath, new Dictionary<string, List<ManifestDataModel>> { { "com.viber", manifestDatas } }, true);
                        
                    }
                    _viber = new ViberSercvice(_iOSDbClient.iOSViber, GetManifest);
                }
                return _viber;
            }
        }



        #region 导出

        /// <summary>
        /// get ManifestDataList from DB or from obtained data
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        private List<ManifestDataModel> GetManifest(System.Linq.Expressions.Expression<Func<MBFileRecord, bool>> expression)
        {
            // In app-trans mode the expression is recompiled for each entry. A package entry whose
            // MbFileRecord was never set is skipped.
            if (IsAppTrans)
            {
                return manifestDatas.FindAll(p => p.MbFileRecord != null && expression.Compile().Invoke(p.MbFileRecord)); 
            }
            else
            {
                return ManifestManage.Instence.ReadManifestDataList(_backupPath, expression);
            }
        }

        #endregion
    }


    /// <summary>
    /// Builds manifest records and key files for unpacked app files so they can be read the same
    /// way as files in a normal backup.
    /// </summary>
    class ManifestBuilder
    {
        private static ManifestBuilder _builder;
        private string _backupPath;
        public static ManifestBuilder Instance
        {
            get
            {
                if (_builder == null)
                {
                    _builder = new ManifestBuilder();
                }

                return _builder;
            }
        }

        /// <summary>
        /// Each app's records are grouped by FileDomain and each group is written separately, so
        /// one domain's records never share a write with another's. isOverTen picks the Manifest.db
        /// database path; otherwise a Manifest.mbdb file is rebuilt.
        /// </summary>
        internal void CreateBackup(string savePath, Dictionary<string, List<ManifestDataModel>> appdetialList, bool isOverTen)
        {
            // The singleton keeps this path in a shared field that every call overwrites, so two
            // backups built at the same time would write into each other's folders.
            _backupPath = savePath;

            foreach (var value in appdetialList)
            {
                foreach (var group in value.Value.GroupBy(p => p.FileDomain))
                {
                    List<ManifestDataModel> soucerces = group.ToList();
                    //是否是在IOS10的机子上备份, HightLevel InsertSMSAttchmentToHight
                    if (isOverTen)
                    {
                        InsertAttachmentHight(soucerces);
                    }
                    else
                    {
                        InsertAttachmentLow(soucerces);
                    }
                }
            }
        }

        /// <summary>
        /// IOS10.0 以上导出
        /// </summary>
        protected void InsertAttachmentHight(List<ManifestDataModel> soureceDatas)
        {
            System.Diagnostics.Trace.TraceInformation("-----Step-----:InsertToHight method.Merge Message copy attachement files");
            if (soureceDatas == null || soureceDatas.Count == 0)
            {
                System.Diagnostics.Trace.TraceInformation("----Error----:no attachement");
                return;
            }
            //写入数据库的文件
            List<MBFileRecord> targetMbFileRecords = new List<MBFileRecord>();

            List<string> uniquePathDict = new List<string>();//去重复的路径
            try
            {
                foreach (string path in soureceDatas.Select(p => p.FilePath))
                {
                    // 根据每个文件的路径更新插入的manifest.mbdb的record列表
                    GetUniquePath(uniquePathDict, path);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceWarning("get mbdb path exception." + ex.Message);
                return;
            }
            // Entries ending in "/" are dropped and any "//" is collapsed to one "/". Sorting then
            // puts parents before their children, so inodes rise along the folder tree.
            uniquePathDict = uniquePathDict.FindAll(p => !(p.EndsWith("/")));
            uniquePathDict = uniquePathDict.Select(p =>
             {
                 if (p.Contains("//"))
                 {
                     p = p.Replace("//", "/");
                 }
                 return p;
             }).ToList();
            var dictList = uniquePathDict.OrderBy(p => p).ToList();
            int inode = 1000;
            foreach (string item in dictList)
            {
                // The record is attached to the first model whose FilePath equals the cleaned
                // path. When several models share a path, only the first one gets a record.
                ManifestDataModel dataModel = soureceDatas.FirstOrDefault(p => p.FilePath.Equals(item));
                MBFileRecord reocord = null;
                reocord = CreateMBFileRecordObject(item.Replace("\\", "/").TrimStart('/'), dataModel != null ? dataModel.FileDomain : soureceDatas[0].FileDomain);
                // Key files are stored under a subfolder named after the first two characters of
                // the key.
                string diectionry = Path.Combine(_backupPath, reocord.key.Substring(0, 2));
                if (!Directory.Exists(diectionry))
                {
                    Directory.CreateDirectory(diectionry);
                }
                string keyfilePath = Path.Combine(diectionry, reocord.key);

                // If a key file already exists, it is left untouched and no record is added for
                // it, so running this again over the same folder adds nothing for those paths.
                if (!System.IO.File.Exists(keyfilePath))
                {
                    byte[] attachBuffer = null;
                    if (dataModel != null && dataModel.IsFile)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(dataModel.FileBackUpPath) && File.Exists(dataModel.FileBackUpPath))
                            {
                                attachBuffer = System.IO.File.ReadAllBytes(dataModel.FileBackUpPath);
                            }
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                        }
                    }
                    //文件类型 flag==2 是目录 flag==1 是文件 flag==4文件（还不太清楚，但也认为是文件）

                    //不是空文件
                    if (attachBuffer != null)
                    {
                        reocord.flag = 1;//1代表文件
                        reocord.flagbyte = new byte[1] { reocord.flag };
                        // 33188 is octal 0100644, a regular file with rw-r--r-- permissions.
                        reocord.Mode = 33188;//文件权限用八进制写：0100644
                        reocord.FileLength = attachBuffer.Length;
                        using (FileStream stream = new FileStream(keyfilePath, FileMode.Create))
                        {
                            stream.Write(attachBuffer, 0, attachBuffer.Length);
                        }
                    }
                    else //空文件夹
                    {
                        reocord.flag = 2;//2代表目录
                        reocord.flagbyte = new byte[1] { reocord.flag };
                        reocord.Mode = 16832;//目录权限用八进制写:040755,没有长度
                        reocord.FileLength = 0;
                    }


                    if (reocord != null)
                    {
                        // 必须赋inode值另ipad可以读取mab

                        reocord.inode = (ulong)inode;
                        inode++;
                        GetMbFileDataString(reocord);
                        // Storing the record on the model is what lets GetManifest filter package
                        // entries by MBFileRecord when running in app-trans mode.
                        if (dataModel != null) dataModel.MbFileRecord = reocord;//赋值以便于查询传送

                        targetMbFileRecords.Add(reocord);
                    }

                }
            }
            try
            {
                // 写入备份数据库
                ManifestManage.Instence.InsertManifestDB(_backupPath, targetMbFileRecords);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Transfer sms attachment failed.Message:" + ex.ToString());
            }
        }


        protected void InsertAttachmentLow(List<ManifestDataModel> soureceDatas)
        {
            System.Diagnostics.Trace.TraceInformation("-----Step-----:InsertToLow method.Insert android copy App files");
            if (soureceDatas == null || soureceDatas.Count == 0)
            {
                System.Diagnostics.Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            System.Diagnostics.Trace.TraceInformation("Get targeBackup mbdb file.");

            List<string> uniquePathDict = new List<string>();//去重复的路径

            List<MBFileRecord> targetMbFileRecords = new List<MBFileRecord>();

            // 根据每个文件的路径更新插入的manifest.mbdb的record列表
            try
            {
                foreach (string path in soureceDatas.Select(p => p.FilePath))
                {
                    // The first two characters of every FilePath are dropped before use. A path
                    // shorter than two characters throws here, and the catch below then ends the
                    // method without writing anything.
                    GetUniquePath(uniquePathDict, path.Substring(2));
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get mbdb path exception." + ex.Message);
                return;

            }
            // Inode numbers start at 1000 and go up by one per record in list order, so each
            // record in one call gets a distinct inode.
            int inode = 1000;
            string fileDomain = soureceDatas.FirstOrDefault().FileDomain;
            //拷贝AppTrans拿到的文件至备份文件
            foreach (string item in uniquePathDict)
            {
                MBFileRecord reocord = null;
                // Matching is against the trimmed path, so items that match no model (such as
                // added parent folders) get the group's first domain and are written as folders.
                ManifestDataModel dataModel = soureceDatas.FirstOrDefault(p => p.FilePath.Equals(item));
                if (dataModel != null)
                {
                    reocord = CreateMBFileRecordObject(item, dataModel.FileDomain);
                }
                else
                {
                    reocord = CreateMBFileRecordObject(item, fileDomain);
                }

                // Here the key file goes straight into the backup root, with no two-character
                // subfolder, and an existing file is overwritten.
                string keyfilePath = Path.Combine(_backupPath, reocord.key);
                byte[] attachBuffer = null;
                if (dataModel != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(dataModel.FileBackUpPath) && File.Exists(dataModel.FileBackUpPath))
                        {
                            attachBuffer = File.ReadAllBytes(dataModel.FileBackUpPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                    }
                }
                //文件类型 flag==2 是目录 flag==1 是文件 flag==4文件（还不太清楚，但也认为是文件）
                //不是空文件夹
                if (attachBuffer != null)
                {
                    reocord.flag = 1;//1代表文件
                    reocord.flagbyte = new byte[1] { reocord.flag };
                    reocord.Mode = 33188;//文件权限用八进制写：0100644
                    reocord.FileLength = attachBuffer.Length;
                    using (FileStream stream = new FileStream(keyfilePath, FileMode.Create))
                    {
                        stream.Write(attachBuffer, 0, attachBuffer.Length);
                    }
                }
                else //空文件夹
                {
                    reocord.flag = 2;//2代表目录
                    reocord.flagbyte = new byte[1] { reocord.flag };
                    reocord.Mode = 16832;//目录权限用八进制写:040755,没有长度
                    reocord.FileLength = 0;
                }
                if (reocord != null)
                {
                    // The inode must be set before GetMbFileDataString runs, because that method
                    // writes it into the serialized bytes.
                    reocord.inode = (ulong)inode;
                    inode++;
                    GetMbFileDataString(reocord);
                    targetMbFileRecords.Add(reocord);
                }
            }
            //重新赋值Hash值，解决每次导出hash重编排的问题
            List<MBFileRecord> sortedRecords = targetMbFileRecords.OrderBy(s => s.Path).ToList();
            targetMbFileRecords.Clear();
            try
            {
                foreach (var record in sortedRecords)
                {
                    string keyfilePath = Path.Combine(_backupPath, record.key);
                    //只处理文件的哈希值，文件夹的Hash为null
                    if (File.Exists(keyfilePath))
                    {
                        string dataHash = mbdb.UpdateMBDBContentFileInfo(keyfilePath, record);
                        if (record.DataHash != dataHash)
                        {
                            record.DataHash = dataHash;
                        }
                    }
                    targetMbFileRecords.Add(record);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer sms attachment failed.Message:" + ex.ToString());
            }
            // This step runs even if rehashing failed partway. In that case only the records
            // processed before the failure are written.
            WriteNewBackupItemMbdbFiles(targetMbFileRecords, _backupPath);
        }

        /// <summary>
        /// Adds filePath, then walks up through its parent folders, adding each one not already in
        /// the list. Without isNoteAttach the walk stops once the last slash sits at index 19 or
        /// lower. For example, "Library/Preferences/a.plist" adds itself and stops, because
        /// "Library/Preferences" ends at index 19. The path passed in is always added, even when it
        /// is already in the list.
        /// </summary>
        protected void GetUniquePath(List<string> uniquePathDict, string filePath, bool isNoteAttach = false)
        {
            uniquePathDict.Add(filePath);
            if (filePath.Contains('/'))
            {
                int slashIndex = -1;
                slashIndex = filePath.LastIndexOf('/');
                if (isNoteAttach)
                {
                    filePath = filePath.Substring(0, slashIndex);
                    if (!uniquePathDict.Contains(filePath))
                    {
                        GetUniquePath(uniquePathDict, filePath, true);
                    }
                }
                else if (slashIndex > 19)
                {
                    filePath = filePath.Substring(0, slashIndex);
                    if (!uniquePathDict.Contains(filePath))
                    {
                        GetUniquePath(uniquePathDict, filePath);
                    }
                }
            }

        }

        /// <summary>
        /// creat manifest file record, input target file path ,output file record
        /// </summary>
        /// <param name="path">target file path</param>
        /// <param name="domain">target file domain</param>
        /// <returns>create a record from a path</returns>
        protected MBFileRecord CreateMBFileRecordObject(string path, string domain)
        {
            MBFileRecord fileRecord = new MBFileRecord();
            fileRecord.Domain = domain;

            fileRecord.DomainBytes = Encoding.UTF8.GetBytes(fileRecord.Domain);
            // The length is stored in a single byte, so domains or paths longer than 255 UTF-8
            // bytes wrap around and no longer match their byte arrays.
            fileRecord.DomainByte1 = (byte)fileRecord.DomainBytes.Length;

            fileRecord.Path = path;
            fileRecord.PathBytes = Encoding.UTF8.GetBytes(path);
            fileRecord.PathByte1 = (byte)fileRecord.PathBytes.Length;
            // The key is derived from "domain-path", so the same domain and path always map to the
            // same key file name.
            string seed = string.Format("{0}-{1}", fileRecord.Domain, fileRecord.Path);
            //计算文件keys
            fileRecord.key = ManifestManage.Instence.CreateManifestFileKey(seed).ToLower();

            fileRecord.AlwaysByte0 = 255;
            fileRecord.AlwaysByte1 = 255;

            fileRecord.LinkByte0 = 255;
            fileRecord.LinkByte1 = 255;
            fileRecord.propertybyte = new byte[1] { 0 };

            //对于文件，备份插入时，属性信息为0
            fileRecord.Properties = new Property[] { };
            //文件的创建，修改，改变时间
            fileRecord.aTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            fileRecord.aTime = TimeStampConverter.ConvertLowToTime(fileRecord.aTimeSpan);
            fileRecord.bTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            fileRecord.bTime = TimeStampConverter.ConvertLowToTime(fileRecord.bTimeSpan);
            fileRecord.cTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            fileRecord.cTime = TimeStampConverter.ConvertLowToTime(fileRecord.cTimeSpan);
            // Owner and group are fixed at 501 for every record.
            fileRecord.UserId = 501;
            fileRecord.GroupId = 501;
            return fileRecord;
        }

        /// <summary>
        /// When Manifest.mbdb exists, the loop settles on Manifest-1.mbdb: it deletes that file,
        /// the file then tests as missing, and the loop ends. The new manifest is written there
        /// from the current one.
        /// </summary>
        protected void WriteNewBackupItemMbdbFiles(List<MBFileRecord> targetMbFileRecords, string backupPath)
        {
            string newMbFilePath = Path.Combine(backupPath, "Manifest.mbdb");

            int i = 1;
            Trace.TraceInformation("Next while (File.Exists(newMbFilePath))");
            while (File.Exists(newMbFilePath))
            {
                //当前保存写入的文件名字
                string temMbFilePath = "Manifest-" + i.ToString() + ".mbdb";
                newMbFilePath = Path.Combine(backupPath, temMbFilePath);
                FileTool.DeleteFile(newMbFilePath, null);
                i++;
            }
            Trace.TraceInformation("End while (File.Exists(newMbFilePath))");
            //当前的备份文件名字
            string currentMBFilePath = Path.Combine(backupPath, "Manifest.mbdb");
            //写入mbdb文件文件
            if (!mbdb.WriteMBDB(targetMbFileRecords, currentMBFilePath, newMbFilePath))
            {
                Trace.TraceInformation("write mbdb file failed. path:" + newMbFilePath);
                return;
            }
            //备份文件的名字
            string backupMBFilePath = Path.Combine(backupPath, "Manifest-Copy.mbdb");
            // Any earlier Manifest-Copy.mbdb is deleted so the current manifest can be moved into
            // that name.
            FileTool.DeleteFile(backupMBFilePath, null);

            int j = 1;
            Trace.TraceInformation("Next while (File.Exists(backupMBFilePath))");
            while (File.Exists(backupMBFilePath))
            {
                string temMbFilePath = "Manifest-copy-" + j.ToString() + ".mbdb";
                backupMBFilePath = Path.Combine(backupPath, temMbFilePath);
                FileTool.DeleteFile(backupMBFilePath, null);
                j++;
            }
            Trace.TraceInformation("End while (File.Exists(backupMBFilePath))");

            try
            {
                Trace.TraceInformation("Start Move (currentMBFilePath, backupMBFilePath);");
                // The current file has to be moved aside first, because File.Move fails when its
                // destination already exists. If a move fails, the error is logged and the
                // moved-aside copy is put back as Manifest.mbdb.
                File.Move(currentMBFilePath, backupMBFilePath);
                Trace.TraceInformation("Start Move (newMbFilePath, currentMBFilePath);");
                File.Move(newMbFilePath, currentMBFilePath);
                Trace.TraceInformation("end move");
            }
            catch (Exception ex)
            {
                Trace.TraceError("move MBFile.mbdb failed, stacktrace:" + ex.StackTrace + "\r\n message:" + ex.Message);
                try
                {
                    if (!File.Exists(currentMBFilePath) && File.Exists(backupMBFilePath))
                    {
                        File.Move(backupMBFilePath, currentMBFilePath);
                    }
                }
                catch (Exception restoreEx)
                {
                    Trace.TraceError("restore MBFile.mbdb failed, message:" + restoreEx.Message);
                }
            }
        }

        /// <summary>
        /// create mbdb string data with mbfilerecord
        /// </summary>
        /// <param name="mbFileRecord">target file record</param>
        public void GetMbFileDataString(MBFileRecord mbFileRecord)
        {
            // 以小字节序（little-Endian）插入文件记录的其他内容                                         
            List<byte> bytes = new List<byte>();
            // Each value is converted with BitConverter and then passed through ReverseBytes,
            // keeping the first 2 bytes for Mode and 4 bytes for each other field. That gives 30
            // bytes: mode, four zero bytes, inode, uid, gid and the three times.
            byte[] modeByte = new byte[2];
            modeByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.Mode), 0, modeByte.Length);
            bytes.AddRange(modeByte);
            byte[] unknowByte = new byte[4];
            unknowByte = BitConverter.GetBytes(0);
            bytes.AddRange(unknowByte);
            byte[] inodeByte = new byte[4];
            inodeByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.inode), 0, inodeByte.Length);
            bytes.AddRange(inodeByte);
            byte[] userByte = new byte[4];
            userByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.UserId), 0, userByte.Length);
            bytes.AddRange(userByte);
            byte[] groupByte = new byte[4];
            groupByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.GroupId), 0, groupByte.Length);
            bytes.AddRange(groupByte);
            byte[] atimeByte = new byte[4];
            atimeByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.aTimeSpan), 0, atimeByte.Length);
            bytes.AddRange(atimeByte);
            byte[] btimeByte = new byte[4];
            btimeByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.bTimeSpan), 0, btimeByte.Length);
            bytes.AddRange(btimeByte);
            byte[] ctimeByte = new byte[4];
            ctimeByte = mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.cTimeSpan), 0, ctimeByte.Length);
            bytes.AddRange(ctimeByte);

            //传入字节的长度
            mbFileRecord.dbyte = bytes.ToArray();
            //把字节转换了十六进制字符串
            mbFileRecord.data = mbdb.toHex(mbFileRecord.dbyte, new int[] { 2, 4, 4, 4, 4, 4, 4, 4, 8, 1, 1 });

        }
    }
}
