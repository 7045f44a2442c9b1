/*
 * Builds and unpacks app data packages. Manifest records are copied into a Container folder tree
 * under a staging directory, and FolderToPackTool compresses that tree. Extraction walks an
 * unpacked tree back into a flat list of ManifestDataModel records. The map variant replaces every
 * path segment with a hex counter value and writes the name table into Container as a binary plist
 * named .stract; ExtractPackage inverts that table so DecodeFilePath can restore the names.
 * Records are grouped by FileDomain, and AppDomainGroup- and AppDomainPlugin- domains are placed
 * under AppGroups and AppPlugins subfolders. The name tables and the counter are instance fields,
 * which the map build and ExtractPackage reset before use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using calriVio.Utilities;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.ZIP;
using calriVio.Interactive.Models.ManifestModel;
using AppTrans.Interactive.EventMessage;

namespace calriVio.Service.AppTransPackage
{
    /// <summary>
    /// The later members are aliases with the same underlying values, so Apk == APK and AppTrans ==
    /// IPhonePack, and a dictionary keyed by one member finds the other.
    /// </summary>
    public enum PackFileEunm
    {
        APK,
        XAPK,
        IPA,
        IPhonePack,
        AndroidPack,
        unknown,

        // The install screens' names (AppTrans.Module.Install): an .apptrans that holds an .ipa is an iPhone pack, one
        // that holds an .apk or .xapk is an Android backup.
        Apk = APK,
        Xapk = XAPK,
        Ipa = IPA,
        AppTrans = IPhonePack,
        AppTransBackup = AndroidPack
    }

    public interface IAppTransPackage
    {

        List<ManifestDataModel> ExtractPackage(string sourcePath, string targetPath, ref Dictionary<string, object> manifest);
        void CreateAppTransPackage(List<ManifestDataModel> manifestDatas, string sourcePath, string targePath, Func<MBFileRecord, string> decrypFunc = null);
        void CreateAppTransMapPackage(List<ManifestDataModel> manifestDatas, string sourcePath, string targePath, Func<MBFileRecord, string> decrypFunc = null);
        string DecodeFilePath(string input);
        event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;
    }

    public class AppTransPackageService : IAppTransPackage
    {
        /// <summary>
        /// Reverse table filled by ExtractPackage from .stract, mapping hex id to the original name
        /// segment; DecodeFileName reads it.
        /// </summary>
        Dictionary<string, string> _fileNameMap = new Dictionary<string, string>();
        /// <summary>
        /// Forward table filled by EncodeFileName during a map build, mapping original segment to
        /// hex id string; it is written out unchanged as the .stract plist.
        /// </summary>
        Dictionary<string, object> _fileNameMapR = new Dictionary<string, object>();
        /// <summary>
        /// Next id for EncodeFileName; it restarts at 0 for each non-empty map build, so ids run 0,
        /// 1, 2 in first-seen order.
        /// </summary>
        int currentID;
        public event TransferProgressEvent.TransferProgressValueHandle ProgressValueEvent;
      

        /// <summary>
        /// 创建AppTrans文件
        /// </summary>
        /// <param name="manifestDatas"></param>
        /// <param name="sourcePath"></param>
        /// <param name="targePath"></param>
        public void CreateAppTransPackage(List<ManifestDataModel> manifestDatas, string sourcePath,
            string targePath, Func<MBFileRecord, string> decrypFunc = null)
        {
            // This path keeps the original names and writes no map file.
            CreateFileStruct(manifestDatas, sourcePath, decrypFunc);
            MakePackage(sourcePath, targePath);
        }

        /// <summary>
        /// One subtree is laid out per FileDomain: "AppDomainGroup-g" goes to
        /// Container/AppGroups/g, "AppDomainPlugin-p" to Container/AppPlugins/p, and every other
        /// domain shares Container itself. An empty list creates nothing, not even Container.
        /// </summary>
        private void CreateFileStruct(List<ManifestDataModel> manifestDatas, string sourcePath, Func<MBFileRecord, string> decrypFunc, bool isCopyFile = true)
        {
            if (manifestDatas.Any())
            {
                string containerPath = Path.Combine(sourcePath, "Container");
                if (!containerPath.IsExistsFolder())
                {
                    Directory.CreateDirectory(containerPath);
                }
                var grouples = manifestDatas.GroupBy(p => p.FileDomain).ToList();
                foreach (var item in grouples)
                {
                    string groupContainerPath = containerPath;
                    if (item.Key.StartsWith("AppDomainGroup-"))
                    {
                        groupContainerPath = Path.Combine(containerPath, "AppGroups", item.Key.Replace("AppDomainGroup-", ""));
                    }
                    else if (item.Key.StartsWith("AppDomainPlugin-"))
                        groupContainerPath = Path.Combine(containerPath, "AppPlugins", item.Key.Replace("AppDomainPlugin-", ""));
                    CreateAppDomain(item.ToList(), groupContainerPath, decrypFunc);
                }
            }
        }

        private void MakePackage(string sourcePath, string targePath)
        {
            try
            {
                FolderToPackTool tool = new FolderToPackTool();
                //途中有进度提示
                tool.Progress += new Action<double>((d) =>
                {
                    // Compressor progress is passed on unchanged, and the null-conditional skips
                    // the call when nobody has subscribed.
                    ProgressValueEvent?.Invoke(d);
                });
                // A false return is recorded as DataCopyFailed and an exception as FailedWrite.
                // Neither is rethrown, so callers learn of a failure only through
                // ResultDataManager.
                if (!tool.CompressFolder(sourcePath, targePath, OperationOutType.FileStream, OperationLevelType.Low))
                {
                    //压缩失败
                    ResultDataManager.Instance.Record(TransmissionType.AppTrans, EnumTransferResult.DataCopyFailed, CorrectStringTool.TryGetFileName(targePath));
                }
            }
            catch (Exception)
            {

                // Any exception while packing is recorded as a write failure.
                //压缩失败
                ResultDataManager.Instance.Record(TransmissionType.AppTrans, EnumTransferResult.FailedWrite, CorrectStringTool.TryGetFileName(targePath));
            }
        }

        private void CreateAppDomain(List<ManifestDataModel> lists, string containerPath, Func<MBFileRecord, string> decrypFunc)
        {
            // Descending order puts deeper paths first: "a/b/c" comes before "a/b", which comes
            // before "a".
            lists = lists.OrderByDescending(p => p.FilePath).ToList();
            lists.ForEach(p =>
            {
                if (p.IsFile && p.IsFileExist)
                {
                    string targetPath = Path.Combine(containerPath, p.FilePath);
                    // Only files that exist are copied. The source is decrypFunc's result for the
                    // record when a function is given, otherwise FileBackUpPath.
                    FileTool.CopyFile(decrypFunc != null ? decrypFunc(p.MbFileRecord) : p.FileBackUpPath,
                        targetPath);
                }
                else
                {
                    string targetPath = Path.Combine(containerPath, p.FilePath);
                    if (!targetPath.IsExistsFolder())
                    {
                        Directory.CreateDirectory(targetPath);
                    }
                }
            });
        }

        public void CreateAppTransMapPackage(List<ManifestDataModel> manifestDatas, string sourcePath,
         string targePath, Func<MBFileRecord, string> decrypFunc = null)
        {
            // Clearing the forward table first keeps names from an earlier build out of this
            // package's .stract.
            _fileNameMapR = new Dictionary<string, object>();
            CreateFileMapStruct(manifestDatas, sourcePath, decrypFunc);
            MakePackage(sourcePath, targePath);
        }

        private void CreateFileMapStruct(List<ManifestDataModel> manifestDatas, string sourcePath, Func<MBFileRecord, string> decrypFunc, bool isCopyFile = true)
        {
            if (manifestDatas.Any())
            {
                currentID = 0;
                string containerPath = Path.Combine(sourcePath, "Container");
                if (!containerPath.IsExistsFolder())
                {
                    Directory.CreateDirectory(containerPath);
                }
                var grouples = manifestDatas.GroupBy(p => p.FileDomain).ToList();
                foreach (var item in grouples)
                {
                    string groupContainerPath = containerPath;
                    if (item.Key.StartsWith("AppDomainGroup-"))
                    {
                        // "AppGroups" and "AppPlugins" are encoded like any other segment, which
                        // is why ExtractPackage decodes a Container subfolder name before testing
                        // for them.
                        groupContainerPath = Path.Combine(containerPath, EncodeFileName("AppGroups"), EncodeFileName( item.Key.Replace("AppDomainGroup-", "")));
                    }
                    else if (item.Key.StartsWith("AppDomainPlugin-"))
                        groupContainerPath = Path.Combine(containerPath, EncodeFileName("AppPlugins"), EncodeFileName(item.Key.Replace("AppDomainPlugin-", "")));
                    CreateAppDomainMap(item.ToList(), groupContainerPath, decrypFunc);
                }
                //生成映射文档
                string stractPath = Path.Combine(containerPath, ".stract");

                PListReadWrite.writeBinary(_fileNameMapR, stractPath);


            }
        }
        /// <summary>
        /// 加密成数字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string EncodeFileName(string input)
        {

            // In a fresh build, encoding "Library", "Caches", "Library" yields "0", "1", "0". Ids
            // are uppercase hex, so the eleventh new name gets "A".
            if (!_fileNameMapR.ContainsKey(input))
            {
                _fileNameMapR[input] = string.Format("{0:X}", currentID++);
            }
            return _fileNameMapR[input].ToString();
        }
        /// <summary>
        /// 加密成数字后的路径
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string EncodeFilePath(string input)
        {
            // Each "/"-separated segment is encoded on its own, so "Library/Caches" becomes "0/1"
            // in a fresh build, and a folder name repeated anywhere reuses its id.
            string[] files = input.Split('/');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < files.Length; i++)
            {
                sb.Append(EncodeFileName(files[i]));
                sb.Append('/');
            }
            return sb.ToString().TrimEnd('/');
        }

        //文件全部在Dictionary中
        private void CreateAppDomainMap(List<ManifestDataModel> lists, string containerPath, Func<MBFileRecord, string> decrypFunc)
        {
            lists = lists.OrderByDescending(p => p.FilePath).ToList();
            lists.ForEach(p =>
            {

                if (p.IsFile && p.IsFileExist)
                {
                    string targetPath = Path.Combine(containerPath, EncodeFilePath(p.FilePath));
                    FileTool.CopyFile(decrypFunc != null ? decrypFunc(p.MbFileRecord) : p.FileBackUpPath,
                        targetPath);
                }
                else
                {
                    // Folder records with an empty FilePath, such as a domain root, create no
                    // folder and add nothing to the table.
                    if (!string.IsNullOrEmpty(p.FilePath))
                    {
                        string targetPath = Path.Combine(containerPath, EncodeFilePath(p.FilePath));
                        if (!targetPath.IsExistsFolder())
                        {
                            Directory.CreateDirectory(targetPath);
                        }
                    }
                }
            });
        }

        #region 解压缩还原包

        /// <summary>
        /// 解压缩还原包，返回其中的文件记录
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="domains"></param>
        /// <returns></returns>
        public List<ManifestDataModel> ExtractPackage(string sourcePath, string targetPath, ref Dictionary<string, object> domains)
        {
            // Starting with an empty reverse table means a package without .stract gets no
            // decoding left over from an earlier extraction.
            _fileNameMap = new Dictionary<string, string>();
            List<ManifestDataModel> result = new List<ManifestDataModel>();
            FolderToPackTool zip = new FolderToPackTool();
            // The whole package is unpacked into targetPath first; everything after this reads the
            // extracted tree on disk.
            zip.Extration(sourcePath, targetPath, OperationInType.Tgz);

            if (targetPath.IsExistsFolder())
            {
                string targetContainerPath = Path.Combine(targetPath, "Container");
                string targetStractionPath = Path.Combine(targetContainerPath, ".stract");
                // The bundle id is read from iTunesMetadata.plist at the extraction root, either
                // at top level or one nested dictionary down. When it is absent, a fixed fallback
                // id is used. It names the AppDomain- domain of every record outside the group and
                // plugin folders.
                string packageName = (GetPackageStringValue(targetPath,
                    "softwareVersionBundleId") ?? "com.funnmedia.calory").ToString();

                // An empty key returns the whole plist, so domains receives the full metadata
                // dictionary, or null when the file is missing or is not a dictionary. When
                // targetPath does not exist, domains keeps the caller's value.
                domains = GetPackageStringValue(targetPath, "") as Dictionary<string, object>;

                //利用targetPath，判断是否是AppDomain还是AppDomainGroup等

                if (File.Exists(targetStractionPath))
                {
                    var stractDomains = PListReadWrite.readPlist(targetStractionPath) as Dictionary<string, object>;

                    foreach (var item in stractDomains.Keys)
                    {
                        // The stored table maps name to id; inverting it gives id to name, so
                        // {"Library":"0"} becomes {"0":"Library"}.
                        _fileNameMap[stractDomains[item].ToString()] = item;
                    }

                    if (targetContainerPath.IsExistsFolder())
                    {
                        string[] packageNames = Directory.GetDirectories(targetContainerPath);
                        if (packageNames.Any())
                        {
                            // A root record with an empty Path and an empty backup path stands for
                            // the app domain itself. It is added once, only when Container has at
                            // least one subfolder.
                            result.Add(new ManifestDataModel(new MBFileRecord() { Domain = "AppDomain-" + packageName, Path = "" })
                            { FileBackUpPath = "" });
                        }
                        foreach (var p in packageNames)
                        {
                            // p is a full path and every segment is passed through the table, but
                            // the EndsWith test only depends on how the last segment decodes.
                            if (DecodeFilePath(p).EndsWith("AppGroups"))
                            {
                                result.AddRange(CreateAppGroupANDPlugin(p, true));
                            }
                            else if (DecodeFilePath(p).EndsWith("AppPlugins"))
                            {
                                result.AddRange(CreateAppGroupANDPlugin(p, false));
                            }
                            else
                            {
                                // Path is p made relative to Container with forward slashes, then
                                // decoded. For example, ".../Container/0" with the table
                                // {"0":"Library"} gives "Library".
                                var recode = new MBFileRecord()
                                {
                                    Domain = "AppDomain-" + packageName,
                                    Path = DecodeFilePath(p.Replace(targetContainerPath, "").Replace("\\", "/").TrimStart('/'))
                                };
                                result.Add(new ManifestDataModel(recode)
                                { FileBackUpPath = targetContainerPath });
                                result.AddRange(CreateMBFileList(recode.Domain, p, targetContainerPath));
                            }
                        }
                    }
                }
                else if (targetContainerPath.IsExistsFolder())
                {
                    string[] packageNames = Directory.GetDirectories(targetContainerPath);
                    if (packageNames.Any())
                    {
                        MBFileRecord packRecord = new MBFileRecord() { Domain = "AppDomain-" + packageName, Path = "" };
                        result.Add(new ManifestDataModel(packRecord)
                        { FileBackUpPath = "" });
                        foreach (var p in packageNames)
                        {
                            if (p.EndsWith("AppGroups"))
                            {
                                result.AddRange(CreateAppGroupANDPlugin(p, true));
                            }
                            else if (p.EndsWith("AppPlugins"))
                            {
                                result.AddRange(CreateAppGroupANDPlugin(p, false));
                            }
                            else
                            {
                                var recode = new MBFileRecord()
                                {
                                    Domain = "AppDomain-" + packageName,
                                    Path = p.Replace(targetContainerPath, "").Replace("\\", "/").TrimStart('/')
                                };
                                result.Add(new ManifestDataModel(recode) { FileBackUpPath = targetContainerPath });
                                result.AddRange(CreateMBFileList(recode.Domain, p, targetContainerPath));
                            }
                        }
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 解密成原来的名称
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string DecodeFilePath(string input)
        {
            // Splitting on both separators accepts Windows and archive-style paths alike, and the
            // result always uses "/".
            string[] files = input.Split('/', '\\');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < files.Length; i++)
            {
                sb.Append(DecodeFileName(files[i]));
                sb.Append('/');
            }
            return sb.ToString().TrimEnd('/');
        }

        /// <summary>
        /// Names missing from the table come back unchanged, which covers every name when no
        /// .stract was read.
        /// </summary>
        private string DecodeFileName(string folder)
        {
            if (_fileNameMap.ContainsKey(folder))
                return _fileNameMap[folder];
            return folder;
        }
        /// <summary>
        /// "AppGroups",
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private List<ManifestDataModel> CreateAppGroupANDPlugin(string folder, bool isGroup)
        {
            List<ManifestDataModel> result = new List<ManifestDataModel>();
            string[] groups = Directory.GetDirectories(folder);
            foreach (var item in groups)
            {
                string domain = (isGroup ? "AppDomainGroup" : "AppDomainPlugin") + "-" + DecodeFilePath(Path.GetFileName(item));
                var records = new MBFileRecord() { Domain = domain, Path = "" };
                result.Add(new ManifestDataModel(records)
                { FileBackUpPath = folder });
                result.AddRange(CreateMBFileList(domain, item, item));
            }
            return result;
        }
        /// <summary>
        /// Walks depth-first: each subfolder adds its record and is fully recursed before the next
        /// sibling, and the files of parentPath come last. Paths are made relative to rootfolder
        /// and decoded, so ".../Container/0/1" yields "0/1" before decoding.
        /// </summary>
        private List<ManifestDataModel> CreateMBFileList(string domain, string parentPath, string rootfolder)
        {
            List<ManifestDataModel> result = new List<ManifestDataModel>();
            var folders = Directory.GetDirectories(parentPath);
            foreach (var item in folders)
            {
                var records = new MBFileRecord()
                {
                    Domain = domain,
                    Path = DecodeFilePath(item.Replace(rootfolder, "").Replace("\\", "/").TrimStart('/'))
                };
                result.Add(new ManifestDataModel(records) { FileBackUpPath = item });

                result.AddRange(CreateMBFileList(domain, item, rootfolder));
            }
            var files = Directory.GetFiles(parentPath);
            foreach (var item in files)
            {
                var records = new MBFileRecord()
                {
                    Domain = domain,
                    Path = DecodeFilePath(item.Replace(rootfolder, "").Replace("\\", "/").TrimStart('/'))
                };
                // File records carry IsFile, the extracted file as backup path, and the file name;
                // folder records above leave IsFile and FileName unset.
                result.Add(new ManifestDataModel(records)
                {
                    FileBackUpPath = item,
                    IsFile = true,
                    FileName = CorrectStringTool.TryGetFileName(item)
                });
            }
            return result;
        }
        private static object GetPackageStringValue(string targetPath, string key)
        {
            object result = null;
            var stringsFile = Path.Combine(targetPath, "iTunesMetadata.plist");
            //读取ios版本信息android是Info.plist string文件
            if (stringsFile.IsExistsFile())
            {
                object os = PListReadWrite.readPlist(stringsFile);
                // An empty key returns the parsed plist as it is, even when parsing gave null.
                if (string.IsNullOrEmpty(key)) return os;
                if (os != null)
                {
                    var dictionary = os as Dictionary<string, object>;
                    if (dictionary != null)
                    {
                        if (dictionary.ContainsKey(key))
                            result = dictionary[key];
                        else
                        {
                            // Fallback search one level down: the first nested dictionary holding
                            // the key wins, in the dictionary's enumeration order.
                            foreach (string kd in dictionary.Keys)
                            {
                                Dictionary<string, object> subKey = dictionary[kd] as Dictionary<string, object>;
                                if (subKey != null && subKey.ContainsKey(key))
                                {
                                    result = subKey[key];
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
