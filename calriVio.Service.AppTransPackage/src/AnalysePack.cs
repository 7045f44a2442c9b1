/*
 * Sorts package paths into categories, first by file extension and otherwise by scanning a zip
 * archive for an embedded .apk, .xapk or .ipa entry, and extracts the first such embedded package
 * into a folder. Analyse runs CheckAppCategory on each path and collects the paths by category.
 * ExtrationSignleFile uses GetSingleFileName to find the entry name, then hands the copy-out to
 * FolderToPackTool. HasAppData separately checks whether an .apptrans archive carries a Container/
 * folder. Read errors in these public paths are traced and returned as unknown, an empty string or
 * false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Utilities.ZIP;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;

namespace calriVio.Service.AppTransPackage
{
    public class AnalysePack
    {
        //分析包
        //apk data
        //xapk data
        //ipa data 
        //android包 apk xapk
        //ios包 ipa
        public Dictionary<PackFileEunm, List<string>> Analyse(List<string> packs)
        {
            // Every category is seeded with an empty list, so the Add below always finds its key
            // and callers get a list for each category even when it is empty.
            Dictionary<PackFileEunm, List<string>> dic = new Dictionary<PackFileEunm, List<string>>()
            { {PackFileEunm.APK,new List<string>()},{PackFileEunm.XAPK,new List<string>()},
              {PackFileEunm.IPA,new List<string>()},{PackFileEunm.IPhonePack,new List<string>()},
              {PackFileEunm.AndroidPack,new List<string>()},
                {PackFileEunm.unknown,new List<string>()}
            };
            foreach (string item in packs)
            {
                PackFileEunm appCategory = CheckAppCategory(item);
                // A path that cannot be read as a zip archive is classed by CheckAppCategory as
                // unknown.
                dic[appCategory].Add(item);
            }

            return dic;
        }

        /// <summary>
        /// 统一判断一个文件的类别的方法
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private PackFileEunm CheckAppCategory(string path)
        {
            // Matching is case-sensitive and looks only at the ending, so "game.APK" is not
            // matched here and falls through to the zip scan.
            if (path.EndsWith(".apk"))
                return PackFileEunm.APK;
            else if (path.EndsWith(".xapk"))
                return PackFileEunm.XAPK;
            else if (path.EndsWith(".ipa"))
                return PackFileEunm.IPA;
            else
            {

                try
                {
                // Entries are read in archive order and the first match decides. An archive
                // holding both an .ipa and an .apk is therefore classed by whichever entry comes
                // first.
                using (ZipInputStream unziper = new ZipInputStream(File.OpenRead(path)))
                {
                    ZipEntry file;
                    while ((file = unziper.GetNextEntry()) != null)
                    {
                        if (file.Name.EndsWith(".apk") || file.Name.EndsWith(".xapk"))
                            return PackFileEunm.AndroidPack;
                        else if (file.Name.EndsWith(".ipa"))
                            return PackFileEunm.IPhonePack;
                    }
                }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("CheckAppCategory read as zip failed:" + ex.Message);
                }
            }
            // Reached when the archive has no matching entry, or when it could not be opened or
            // read as a zip.
            return PackFileEunm.unknown;
        }
        /// <summary>
        /// 获取单个安装包的名称，已经完整的相对路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string GetSingleFileName(string path)
        {
            // Returns the full entry name including any folder prefix, for example
            // "Payload/app.ipa", or an empty string when nothing matches. Open and read errors are
            // not caught here; ExtrationSignleFile catches them.
            using (ZipInputStream unziper = new ZipInputStream(File.OpenRead(path)))
            {

                ZipEntry file;
                while ((file = unziper.GetNextEntry()) != null)
                {
                    if (file.Name.EndsWith(".apk") || file.Name.EndsWith(".xapk") || file.Name.EndsWith(".ipa"))
                        return file.Name;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// 返回完整的文件全路径信息
        /// </summary>
        /// <param name="path"></param>
        /// <param name="saveDir"></param>
        /// <returns></returns>
        public string ExtrationSignleFile(string path, string saveDir)
        {
            try
            {
                FolderToPackTool zip = new FolderToPackTool();
                string fileName = GetSingleFileName(path);
                if (string.IsNullOrEmpty(fileName))
                {
                    Trace.TraceWarning("Get fileName is null. Because install package did not find.");
                    return string.Empty;
                }
                // Only the text after the last "/" names the output file, so entry "a/b/app.apk"
                // with saveDir "D:\out" gives "D:\out\app.apk". For a name with no slash,
                // LastIndexOf returns -1 and the +1 keeps the whole name.
                string targetPath = System.IO.Path.Combine(saveDir, fileName.Substring(fileName.LastIndexOf("/") + 1));
                zip.ExtrationSingleFile(path, fileName.Replace('/', '\\'), targetPath, SevenZip.InArchiveFormat.Zip);
                // Success is judged by whether the target file exists after extraction.
                return File.Exists(targetPath) ? targetPath : string.Empty;
            }
            catch (Exception ex)
            {
                Trace.TraceError("ExtrationSignleFile is failed:" + ex.Message);
            }
            return string.Empty;

        }
        /// <summary>
        /// Returns true only for a path ending in .apptrans whose archive has an entry starting
        /// with "Container/". Other extensions return false without opening the file.
        /// </summary>
        public bool HasAppData(string path)
        {
            try
            {
                //还原包是应用数据，则判断包里面是否有Container文件夹
                if (path.EndsWith(".apptrans"))
                {
                    using (ZipInputStream unziper = new ZipInputStream(File.OpenRead(path)))
                    {
                        ZipEntry file;
                        while ((file = unziper.GetNextEntry()) != null)
                        {
                            if (file.Name.StartsWith("Container/"))
                                return true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {

                Trace.TraceError("Check .apptrans app data failed:" + ex.Message);
            }
            return false;
        }
    }
}
