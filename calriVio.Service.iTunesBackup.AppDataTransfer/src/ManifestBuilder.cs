/*
 * Adds app files to an iTunes-style backup folder and registers them in the backup's index. The
 * newer layout goes through ManifestManage.InsertManifestDB, and the older one rewrites
 * Manifest.mbdb. CreateBackup stores the backup path in the shared singleton and hands each domain
 * group to one of the two insert methods. Both insert methods expand file paths into a list that
 * also holds selected parent folders, then build one MBFileRecord per path whose key comes from
 * hashing "domain-path". They copy the source bytes to a file named by that key and pack the
 * record's metadata with GetMbFileDataString. CreateBackup has to run first, because the insert
 * methods read the backup path it sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.DataExtract;
using ManifestExtractService = calriVio.Service.iTunesBackup.DataExtract.ManifestExtractService;
using calriVio.Utilities.TimeStamp;
using System.Diagnostics;
using calriVio.Utilities.FileOperation;

namespace calriVio.Service.iTunesBackup.AppDataTransfer
{
    /// <summary>
    /// 备份创建所有数据的Manifest数据库和manifest.db.把新数据设置到此mb文件新数据中，
    /// </summary>
    class ManifestBuilder
    {
        static ManifestBuilder _builder;
        /// <summary>
        /// Created lazily on first access and shared afterwards, so the backup path stored by
        /// CreateBackup is shared across all callers of Instance.
        /// </summary>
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
        /// Set by CreateBackup and read by both insert methods and by the file writes; each
        /// CreateBackup call replaces it.
        /// </summary>
        string _backupPath;
        /// <summary>
        /// 创建备份
        /// </summary>
        /// <param name="savePath">目标设备备份路径</param>
        /// <param name="appdetialList">key为文件的domain,value为此domain对应的的文件集合</param>
        /// <param name="isOverTen">是否是10.2系统</param>
        internal void CreateBackup(string savePath, Dictionary<string, List<ManifestDataModel>> appdetialList, bool isOverTen)
        {
            _backupPath = savePath;
            // Only the lists are used: each entry's files are regrouped by their own FileDomain,
            // so a list holding two domains becomes two groups, each inserted separately.
            foreach (var item in appdetialList)
            {
                var appdetailModels = item.Value.GroupBy(p => p.FileDomain).ToList();
                foreach (var soureceDatas in appdetailModels)
                {
                    var destDatas = soureceDatas.ToList();
                    // isOverTen picks the Manifest.db path, where files are placed in
                    // two-character subfolders; otherwise the Manifest.mbdb path is used, with
                    // files written at the backup root.
                    if (isOverTen)
                    {
                        InsertAttachmentHight(destDatas);
                    }
                    else
                    {
                        InsertAttachmentLow(destDatas);
                    }
                }
            }
        }

        #region insert high os

        /// <summary>
        /// 10.2高版本数据插进去
        /// </summary>
        /// <param name="soureceDatas"></param>
        protected void InsertAttachmentHight(List<ManifestDataModel> soureceDatas)
        {
            Trace.TraceInformation("-----Step-----:InsertToHight method.Merge Message copy attachement files");

            // A null or empty group is logged and skipped without touching the index.
            if (soureceDatas == null || soureceDatas.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            List<MBFileRecord> MBFileRecordList = new List<MBFileRecord>();
            //uniquePathDict是应用多有的数据的文件和目录集合
            List<string> uniquePathDict = new List<string>();
            // Any exception while expanding paths abandons the whole group, so none of its files
            // are copied or registered.
            try
            {
                foreach (var appDetile in soureceDatas.Select(p => p.FilePath))
                {
                    GetUniquePath(uniquePathDict, appDetile);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("get mbdb path exception." + ex.Message);
                return;
            }

            //修改unique路径，过滤带//字样
            uniquePathDict = uniquePathDict.FindAll(p => !p.EndsWith("/"));
            // Paths ending in '/' were dropped just above; each remaining "//" pair becomes "/",
            // e.g. "Documents//a.txt" becomes "Documents/a.txt".
            uniquePathDict = uniquePathDict.Select(p =>
            {
                if (p.Contains("//"))
                    p = p.Replace("//", "/");
                return p;
            }).ToList();

            //uniquePathDict内容集合进行排序
            List<string> saveUniqueList = uniquePathDict.OrderBy(p => p).ToList();
            //iOS8.0以上，SMS.db文件的inode值为1000
            int inode = 1000;
            //循环当前备份的mbdb文件，找到有相同路径的部分替换
            foreach (string item in saveUniqueList)
            {
                // Matching is by exact string, so added parent folders, and any source whose
                // FilePath was changed by the "//" rewrite, find no entry here.
                var currentAppDetail = soureceDatas.FirstOrDefault(p => p.FilePath.Equals(item));
                MBFileRecord fileRecord = null;

                // Paths without a source entry take the domain of the group's first entry; since
                // CreateBackup groups by FileDomain, every entry in the group shares that domain
                // anyway.
                string fileDomain = currentAppDetail != null ? currentAppDetail.FileDomain : soureceDatas[0].FileDomain;
                // Backslashes become slashes and leading slashes are removed before hashing, so
                // "/Documents\a.txt" is keyed as "Documents/a.txt".
                fileRecord = CreateMBFileRecordObject(item.Replace("\\", "/").TrimStart(new char[] { '/' }), fileDomain);
                //移动安卓文件到备份目录并修改安卓文件的内容，添加对应的内容数据（fingerprint）；
                //iOS8.0以前备份解析是根据fileId查找文件
                //iOS8.0以后，判断备份路径下的文件夹前两位和Fileid的前两位是否相同，来确定是10.2之前还是之后的备份，
                string currentPath = Path.Combine(_backupPath, fileRecord.key.Substring(0, 2));
                // The key's first two characters name the subfolder the file is stored in, which
                // is created on demand; this needs a key of at least two characters.
                if (!Directory.Exists(currentPath))
                {
                    Directory.CreateDirectory(currentPath);
                }

                string sourceFile = Path.Combine(currentPath, fileRecord.key);
                // A path whose key file already exists gets no record, no inode and no copy, so a
                // file already present in the backup is neither overwritten nor registered again.
                if (!File.Exists(sourceFile))
                {
                    byte[] fileByte = null;
                    // Content is copied only for entries marked IsFile whose FileBackUpPath
                    // exists; a read error is logged and the entry falls through to the no-content
                    // branch.
                    if (currentAppDetail != null && currentAppDetail.IsFile)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(currentAppDetail.FileBackUpPath) && File.Exists(currentAppDetail.FileBackUpPath))
                            {
                                fileByte = File.ReadAllBytes(currentAppDetail.FileBackUpPath);
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                        }
                    }

                    // A readable source yields flag 1 with its byte length and is written under
                    // the key name; a zero-byte source still takes this branch and produces an
                    // empty file.
                    if (fileByte != null)
                    {
                        fileRecord.flag = 1;
                        fileRecord.flagbyte = new byte[] { fileRecord.flag };
                        fileRecord.Mode = 0x81a4;
                        fileRecord.FileLength = fileByte.Length;

                        using (FileStream stream = new FileStream(sourceFile, FileMode.Create))
                        {
                            stream.Write(fileByte, 0, fileByte.Length);
                        }
                    }
                    else
                    {
                        // Parent folders and entries with no readable content get flag 2, length
                        // 0, and no file on disk.
                        fileRecord.flag = 2;
                        fileRecord.flagbyte = new byte[] { fileRecord.flag };

                        fileRecord.Mode = 0x41c0;
                        fileRecord.FileLength = 0;
                    }

                    if (fileRecord != null)
                    {
                        // Inodes count up from 1000 only for records actually added, and restart
                        // at 1000 for every domain group; three new paths get 1000, 1001 and 1002.
                        fileRecord.inode = (ulong)inode;
                        ++inode;
                        // Fills dbyte and data from the mode, inode, ids and timestamps already
                        // set, so it has to run after those values are final.
                        GetMbFileDataString(fileRecord);
                        MBFileRecordList.Add(fileRecord);
                    }
                }
            }

            // Failures while writing Manifest.db are only logged; the files copied above stay in
            // the backup folder either way.
            try
            {
                //开始更新数据封装manifest.db文件
                ManifestManage.Instence.InsertManifestDB(_backupPath, MBFileRecordList);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Transfer sms attachment failed.Message:" + ex.ToString());
            }
        }

        #endregion

        #region InsertToLow

        /// <summary>
        /// iOS8.0以前插入备份数据
        /// </summary>
        /// <param name="soureceDatas"></param>
        protected void InsertAttachmentLow(List<ManifestDataModel> soureceDatas)
        {
            Trace.TraceInformation("-----Step-----:InsertToLow method.Insert android copy App files");

            if (soureceDatas == null || soureceDatas.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<string> uniquePathDict = new List<string>();
            List<MBFileRecord> MBFileRecordList = new List<MBFileRecord>();

            try
            {
                foreach (var appDetile in soureceDatas.Select(p => p.FilePath))
                {
                    // The first two characters of each FilePath are removed before expansion; a
                    // FilePath shorter than two characters throws, which abandons the group like
                    // any other expansion error.
                    GetUniquePath(uniquePathDict, appDetile.Substring(2));
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get mbdb path exception." + ex.Message);
                return;
            }
            //iOS8.0以上，SMS.db文件的inode值为1000
            int inode = 1000;
            // Fallback domain for paths with no source entry; the list is known to be non-empty
            // from the check above.
            var appDomain = soureceDatas.FirstOrDefault().FileDomain;
            // Unlike the Manifest.db path, this list is neither filtered, normalized nor sorted,
            // and existing files are not skipped, so every expanded path gets a record.
            foreach (string item in uniquePathDict)
            {
                MBFileRecord fileRecord = null;
                // Matching compares the path with each FilePath after the same first two
                // characters are removed from it.
                var currentAppDetail = soureceDatas.FirstOrDefault(p => p.FilePath.Substring(2).Equals(item));
                if (currentAppDetail != null)
                {
                    fileRecord = CreateMBFileRecordObject(item, currentAppDetail.FileDomain);
                }
                else
                {
                    fileRecord = CreateMBFileRecordObject(item, appDomain);
                }

                // Files go straight into the backup root under their key, with no two-character
                // subfolder, and FileMode.Create overwrites any file already there.
                string sourceFile = Path.Combine(this._backupPath, fileRecord.key);
                byte[] fileByte = null;
                if (currentAppDetail != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(currentAppDetail.FileBackUpPath) && File.Exists(currentAppDetail.BackupPath))
                        {
                            fileByte = File.ReadAllBytes(currentAppDetail.BackupPath);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                    }
                }

                // Same rule as the Manifest.db path: readable content gives flag 1 with its
                // length, anything else flag 2 with length 0.
                if (fileByte != null)
                {
                    fileRecord.flag = 1;
                    fileRecord.flagbyte = new byte[] { fileRecord.flag };

                    fileRecord.Mode = 0x81a4;
                    fileRecord.FileLength = fileByte.Length;

                    using (FileStream stream = new FileStream(sourceFile, FileMode.Create))
                    {
                        stream.Write(fileByte, 0, fileByte.Length);
                    }
                }
                else
                {
                    fileRecord.flag = 2;
                    fileRecord.flagbyte = new byte[] { fileRecord.flag };

                    fileRecord.Mode = 0x41c0;
                    fileRecord.FileLength = 0;
                }

                if (fileRecord != null)
                {
                    // Inodes again start at 1000 for each group and rise by one per record added.
                    fileRecord.inode = (ulong)inode;
                    ++inode;
                    GetMbFileDataString(fileRecord);
                    MBFileRecordList.Add(fileRecord);
                }
            }

            //开始更新数据
            var targetMbFileRecords = MBFileRecordList.OrderBy(s => s.Path).ToList();
            // Records are added back in path order below; clearing first keeps the list from
            // holding each record twice.
            MBFileRecordList.Clear();

            //此处计算此文件在目标设备的hash值用于更新manifest.db（Fileid）和更新到mbobject中
            try
            {
                // If an exception stops this loop, it is logged and only the records added back
                // before it reach the new index.
                foreach (MBFileRecord mbfileRecord in targetMbFileRecords)
                {
                    string path = Path.Combine(this._backupPath, mbfileRecord.key);
                    // Only records whose content file exists are rehashed; records without a file
                    // keep whatever DataHash they already had.
                    if (File.Exists(path))
                    {
                        // The value returned for the file at its backup location replaces DataHash
                        // when it differs from the stored one.
                        string hash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(path, mbfileRecord);
                        if (mbfileRecord.DataHash != hash)
                        {
                            mbfileRecord.DataHash = hash;
                        }
                    }
                    MBFileRecordList.Add(mbfileRecord);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer sms attachment failed.Message:" + ex.ToString());
            }

            //写新文件
            WriteNewBackupItemMbdbFiles(MBFileRecordList, _backupPath);
        }

        /// <summary>
        /// 获取目标备份文件的全部路径，包括目录名
        /// </summary>
        protected void GetUniquePath(List<string> uniquePathDict, string filePath, bool isNoteAttach = false)
        {
            // The given path is added without a duplicate check; only parent paths are checked
            // before being added, so a parent shared by several files appears once.
            uniquePathDict.Add(filePath);

            // A path with no '/' is added as is and ends the recursion.
            if (filePath.Contains('/'))
            {
                int index = -1;
                index = filePath.LastIndexOf('/');

                // With isNoteAttach every parent prefix is added, e.g. "a/b/c" adds "a/b" and then
                // "a"; the callers in this class never set it.
                if (isNoteAttach)
                {
                    filePath = filePath.Substring(0, index);
                    if (!uniquePathDict.Contains(filePath))
                    {
                        GetUniquePath(uniquePathDict, filePath, true);
                    }
                }
                else if (index > 19)
                {
                    // Otherwise a parent is added only while the last '/' lies past index 19.
                    // "Documents/sub/folder/x.txt" has it at 20, so "Documents/sub/folder" is
                    // added; that path's last '/' is at 13, so recursion stops.
                    // "Library/Preferences/a.plist" has it at exactly 19 and adds nothing more.
                    filePath = filePath.Substring(0, index);
                    if (!uniquePathDict.Contains(filePath))
                    {
                        GetUniquePath(uniquePathDict, filePath);
                    }
                }
            }
        }
        #endregion

        #region 创建MBFileRecord数据
        /// <summary>
        /// 创建mbdb文件记录的Object,用于后续插入到mbdb文件中
        /// </summary>
        /// <param name="path"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        protected MBFileRecord CreateMBFileRecordObject(string path, string domain)
        {
            //Record
            MBFileRecord record = new MBFileRecord();
            //domain
            record.Domain = domain;
            // Each length is stored in a single byte, so in the default unchecked context a domain
            // or path over 255 UTF-8 bytes keeps only its count modulo 256; 300 bytes is stored as
            // 44.
            record.DomainBytes = Encoding.UTF8.GetBytes(record.Domain);
            record.DomainByte1 = (byte)record.DomainBytes.Length;
            //path
            record.Path = path;
            record.PathBytes = Encoding.UTF8.GetBytes(path);
            record.PathByte1 = (byte)record.PathBytes.Length;
            //key
            var key = string.Format("{0}-{1}", record.Domain, record.Path);
            // For domain D and path P the hashed input is "D-P", and the result is lowercased; it
            // names the file on disk and, in the Manifest.db path, its two-character folder.
            record.key = ManifestManage.Instence.CreateManifestFileKey(key).ToLower();
            //AlwaysByte
            record.AlwaysByte0 = 0xff;
            record.AlwaysByte1 = 0xff;
            //LinkByte
            record.LinkByte0 = 0xff;
            record.LinkByte1 = 0xff;
            //propertybyte
            record.propertybyte = new byte[] { 0 };
            //properties
            record.Properties = new calriVio.Interactive.Models.ManifestModel.Property[0];
            //此处插入linux时间戳
            record.aTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            // Each of the three timestamps comes from its own read of the current time, cast to
            // int and converted back to a time value, so they can differ if the clock moves
            // between reads.
            record.aTime = TimeStampConverter.ConvertLowToTime(record.aTimeSpan);
            record.bTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            record.bTime = TimeStampConverter.ConvertLowToTime(record.bTimeSpan);
            record.cTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            record.cTime = TimeStampConverter.ConvertLowToTime(record.cTimeSpan);
            //用户id
            record.UserId = 501;
            // User and group ids are fixed at 501 for every record.
            record.GroupId = 501;
            return record;

        }

        #endregion

        #region 生成备份文件索引文件Manifest.mbdb

        /// <summary>
        /// 生成备份文件索引文件
        /// </summary>
        /// <param name="targetMbFileRecords"></param>
        /// <param name="backupPath"></param>
        protected void WriteNewBackupItemMbdbFiles(List<MBFileRecord> targetMbFileRecords, string backupPath)
        {
            // 1. 先创建一个Manifest-..mbdb文件
            string newMbFilePath = System.IO.Path.Combine(backupPath, "Manifest.mbdb");
            // Picks a fresh name for the new index. When Manifest.mbdb exists, the first try is
            // Manifest-1.mbdb, which is deleted; higher numbers are tried only while a file
            // remains after the delete. When Manifest.mbdb is absent, the loop is skipped and the
            // new path is Manifest.mbdb itself.
            int index = 1;
            Trace.TraceInformation("Next while (File.Exists(newMbFilePath))");
            while (System.IO.File.Exists(newMbFilePath))
            {
                string fileName = "Manifest-" + index.ToString() + ".mbdb";
                newMbFilePath = System.IO.Path.Combine(backupPath, fileName);
                FileTool.DeleteFile(newMbFilePath);
                index++;
            }
            Trace.TraceInformation("End while (File.Exists(newMbFilePath))");

            // 2.把这些更改写入Manifest-..mbdb
            string currentMBFilePath = System.IO.Path.Combine(backupPath, "Manifest.mbdb");

            // A write failure is logged, and the existing index is then left in place.
            if (!ManifestExtractService.mbdb.WriteMBDB(targetMbFileRecords,
                currentMBFilePath, newMbFilePath))
            {
                Trace.TraceInformation("write mbdb file failed. path:" + newMbFilePath);
                return;
            }
            // 3.把原来的manifest.mbdb 重命名为backup-manifest....
            string backupMBFilePath = System.IO.Path.Combine(backupPath, "Manifest-Copy.mbdb");

            // The moved-aside copy is normally Manifest-Copy.mbdb, deleted here first; numbered
            // Manifest-copy-N names are tried only while a file survives the delete.
            FileTool.DeleteFile(backupMBFilePath);
            int backupIdentifyNumber = 1;
            Trace.TraceInformation("Next while (File.Exists(backupMBFilePath))");
            while (System.IO.File.Exists(backupMBFilePath))
            {
                string fileName = "Manifest-copy-" + backupIdentifyNumber.ToString() + ".mbdb";
                backupMBFilePath = System.IO.Path.Combine(backupPath, fileName);
                FileTool.DeleteFile(backupMBFilePath);
                backupIdentifyNumber++;
            }
            Trace.TraceInformation("End while (File.Exists(backupMBFilePath))");
            //同时复制新的到manifest.mbdb
            try
            {
                Trace.TraceInformation("Start Move (currentMBFilePath, backupMBFilePath);");
                // The current index is moved aside before the new one takes its name; if the
                // second move fails, the moved-aside copy is put back as Manifest.mbdb.
                File.Move(currentMBFilePath, backupMBFilePath);

                Trace.TraceInformation("Start Move (newMbFilePath, currentMBFilePath);");
                File.Move(newMbFilePath, currentMBFilePath);
                Trace.TraceInformation("end move");
            }
            catch (Exception ex)
            {
                Trace.TraceError("move MBFile.mbdb failed, stacktrace:" + ex.StackTrace.ToString() + "\r\n message:" + ex.Message);
                // The restore runs only when Manifest.mbdb is gone and the copy exists, which is
                // the case after the first move succeeded; a failed restore is logged and leaves
                // the index under the copy name.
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

        #endregion

        #region 生成Mbdb文件数据

        /// <summary>
        /// 把相关的所有属性字段生产16进制字符，HexString,用于后续插入到manifest.db属性值列中
        /// </summary>
        public void GetMbFileDataString(MBFileRecord mbFileRecord)
        {
            // Packs the record's metadata in a fixed order: mode, four zero bytes, inode, user id,
            // group id and the three timestamps, each except the zero bytes passed through
            // ReverseBytes.
            List<byte> listByte = new List<byte>();

            // These pre-sized arrays only supply the count passed to ReverseBytes; the returned
            // array replaces them.
            byte[] reverseMode = new byte[sizeof(ushort)];
            reverseMode = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.Mode), 0, reverseMode.Length);
            listByte.AddRange(reverseMode);
            byte[] unknown0 = new byte[sizeof(UInt32)];
            // BitConverter.GetBytes of the int 0 gives four zero bytes, which are appended without
            // reversing.
            unknown0 = BitConverter.GetBytes(0);
            listByte.AddRange(unknown0);
            byte[] reverseInode = new byte[sizeof(UInt32)];
            // The inode is a ulong, so GetBytes returns eight bytes while a count of four is
            // passed to ReverseBytes.
            reverseInode = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.inode), 0, reverseInode.Length);
            listByte.AddRange(reverseInode);
            byte[] reverseUserId = new byte[sizeof(UInt32)];
            reverseUserId = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.UserId), 0, reverseUserId.Length);
            listByte.AddRange(reverseUserId);
            byte[] reversegId = new byte[sizeof(UInt32)];
            reversegId = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.GroupId), 0, reversegId.Length);
            listByte.AddRange(reversegId);
            byte[] reverseaTimeSptr = new byte[sizeof(UInt32)];
            reverseaTimeSptr = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.aTimeSpan), 0, reverseaTimeSptr.Length);
            listByte.AddRange(reverseaTimeSptr);
            byte[] reversebTimeSptr = new byte[sizeof(UInt32)];
            reversebTimeSptr = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.bTimeSpan), 0, reversebTimeSptr.Length);
            listByte.AddRange(reversebTimeSptr);
            byte[] reversecTimeSptr = new byte[sizeof(UInt32)];
            reversecTimeSptr = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.cTimeSpan), 0, reversecTimeSptr.Length);
            listByte.AddRange(reversecTimeSptr);

            mbFileRecord.dbyte = listByte.ToArray();
            // dbyte keeps the raw packed bytes, and data holds the text that toHex builds from
            // them and the listed widths.
            mbFileRecord.data = ManifestExtractService.mbdb.toHex(mbFileRecord.dbyte, new int[] { 2, 4, 4, 4, 4, 4, 4, 4, 8, 1, 1 });

        }

        #endregion
    }
}
