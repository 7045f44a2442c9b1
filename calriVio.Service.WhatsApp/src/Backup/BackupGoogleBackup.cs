/*
 * Copies a WhatsApp message database and its media files out of a Google backup folder into a
 * local backup folder, then writes the media list and the contacts to JSON files beside them.
 * Backup drives the whole run: it gets the media list through HttpWhatsApp, copies the database
 * first, then copies each media file into a folder derived from its job id. It rewrites each
 * copied record's path so that it is relative to the backup root. Progress is raised through
 * ProcessCountEvent after each copy, and CompleteEvent reports success or failure once at the end.
 */
using calriVio.Core.AndroidSupport.Communicate.WhatsApp;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using calriVio.Utilities.FileOperation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
namespace calriVio.Service.WhatsApp.Backup
{
    /// <summary>
    /// GooGle备份WhatsApp
    /// 1、需要指定本地WhatsApp备份文件夹
    /// 2、指定Google Backup的文件夹
    /// </summary>
    public class BackupGoogleBackup
    {
        /// <summary>
        /// Address handed to every HttpWhatsApp instance this class creates.
        /// </summary>
        private string _ip;
        /// <summary>
        /// Root of the Google backup; the database is read from its files/Databases subfolder, and
        /// media from its files subfolder.
        /// </summary>
        private string _googlePath;
        private string _backupPath;
        /// <summary>
        /// Carries the percent (0 to 100), the files copied so far and the expected total.
        /// </summary>
        public event Action<double, int, int> ProcessCountEvent;
        //是否完成
        public event Action<bool,string> CompleteEvent;
        public BackupGoogleBackup(string ip,string googlePath,string backupPath)
        {
            _ip = ip;
            _googlePath = googlePath;
            _backupPath = backupPath;
        }
        public List<MediaData> GetWhatsAppMediaDatas()
        {
            return new HttpWhatsApp(_ip).GetWhatsAppMediaDatas(Path.Combine(_googlePath,"files","Databases","msgstore.db"));
        }
        public List<WhatsAppContactData> GetWhatsAppContactDatas()
        {
            return new HttpWhatsApp(_ip).GetWhatsAppContactDatas();
        }
        public void Backup()
        {
            try
            {
                //获取媒体信息
                var medias = GetWhatsAppMediaDatas();
                //最后一个是数据库的
                int total = medias!=null?medias.Count + 1:1;
                int currentCount = 0;
                //走数据库备份
                var httpWhatsapp = new HttpWhatsApp(_ip);
                if (!Directory.Exists(_backupPath))
                {
                    Directory.CreateDirectory(_backupPath);
                }
                // The database is copied before any media file, so the first progress report is
                // always 1 of total.
                FileTool.CopyFile(Path.Combine(_googlePath,"files","Databases","msgstore.db"), Path.Combine(_backupPath,"msgstore.db"));
                currentCount++;
                OnTransferProcess(currentCount, total);
                string mediaFolder = CreateFolder(_backupPath, "Media");
                if (medias != null)
                {
                    foreach (var item in medias)
                    {
                        if (!string.IsNullOrEmpty(item.mediaJobUuid) && !string.IsNullOrEmpty(item.filePath))
                        {
                            // The target path is Media/jid/first character/second character of
                            // mediaJobUuid; an id shorter than two characters throws here, and the
                            // catch below reports failure.
                            string folder = Path.Combine(mediaFolder,item.key_remote_jid,item.mediaJobUuid.Substring(0,1), item.mediaJobUuid.Substring(1, 1));
                            string name = item.mediaJobUuid + TryGetExtension(item.filePath);
                            //获取真实路径，有些是在backup下面的路径，是不大一样的
                            int mediaIndex = item.filePath.IndexOf("Media/");
                            if (mediaIndex < 0)
                            {
                                continue;
                            }
                            var Path_android = item.filePath.Substring(mediaIndex);
                            string filesFolder = Path.Combine(_googlePath, "files");
                            string sourceFile = Path.Combine(filesFolder, Path_android);
                            string targetFile = Path.Combine(folder, name);
                            // A record whose target or source resolves outside its base folder,
                            // for example through "..", is skipped without being copied or
                            // counted.
                            if (!IsInsideFolder(mediaFolder, targetFile) || !IsInsideFolder(filesFolder, sourceFile))
                            {
                                continue;
                            }
                            CreateFolder(folder,"");
                            // From here on, folder holds the full target file path, and that path
                            // is stored back into the record below.
                            folder = targetFile;
                            FileTool.CopyFile(sourceFile,folder);
                            currentCount++;
                            OnTransferProcess(currentCount, total);
                            //修改媒体记录中的路径 方便还原
                            item.androidToAndroidPath = item.filePath;
                            item.filePath = folder.Replace(_backupPath,"");
                        }
                    }
                    // The JSON holds every record, including skipped ones, which keep their
                    // original filePath.
                    SaveBak("media.json", JsonConvert.SerializeObject(medias));
                }
                //需要备份contactData数据
                var contact=this.GetWhatsAppContactDatas();
                SaveBak("contact.json",JsonConvert.SerializeObject(contact));
            }
            catch (Exception ex)
            {
                // Any exception stops the run; files already copied stay in place and
                // CompleteEvent gets false.
                Trace.TraceInformation("Backup WhatsApp data failed: " + ex.Message);
                CompleteEvent?.Invoke(false,_backupPath);
                return;
            }
            CompleteEvent?.Invoke(true,_backupPath);
        }
        /// <summary>
        /// The root gets one trailing separator, so "bak\MediaX\f" does not match base "bak\Media".
        /// The comparison ignores case, and an empty base means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        private void SaveBak(string name,string data)
        {
            File.WriteAllText(Path.Combine(_backupPath, name), data);
        }
        /// <summary>
        /// 获取文件扩展名
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string TryGetExtension(string path)
        {
            // Null or empty input yields "", not null.
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string extension = "";
            try
            {
                extension= Path.GetExtension(path);
            }
            catch (Exception ex)
            {
                extension = "";
            }
            // If Path.GetExtension returned nothing or threw, the text after the last dot is used
            // instead, unless it contains a separator. For example, "dir.v2/file" gives ".v2/file"
            // and is rejected.
            if (string.IsNullOrEmpty(extension))
            {//这是C#先有可能会出现名称.xxx\\.xx的时候获取不到文件扩展名的问题，解决方案如下：
                try
                {
                    //自己手动判断获取
                    var index = path.LastIndexOf(".");
                    // An index of 0, as in ".hidden", is not treated as an extension.
                    if (index > 0)
                    {
                        extension = path.Substring(index, path.Length - index);
                        //如果有\\或者/就算了
                        if (extension.Contains("\\") || extension.Contains("/"))
                        {
                            extension = "";
                        }
                    }
                }
                catch
                {
                    extension = "";
                }
            }
            return extension;
        }
        private void OnTransferProcess(int currentCount, int totalCOunt)
        {
            // The ratio is rounded to two decimals before scaling, e.g. 1 of 3 gives 0.33 and then
            // 33.
            var percent = (double)currentCount / (double)totalCOunt;
            percent = Math.Round(percent, 2);
            percent = percent * 100;
            ProcessCountEvent?.Invoke(percent, currentCount, totalCOunt);
        }

        /// <summary>
        /// With an empty sub, Path.Combine returns folder unchanged, so the call just makes sure
        /// folder exists.
        /// </summary>
        private string CreateFolder(string folder, string sub)
        {
            folder = Path.Combine(folder, sub);
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }
    }
}
