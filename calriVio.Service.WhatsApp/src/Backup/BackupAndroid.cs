using calriVio.Core.AndroidSupport.Communicate.WhatsApp;
using calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace calriVio.Service.WhatsApp.Backup
{
    public class BackupAndroid
    {
        private string _ip;

        private string _backupPath;

        public event Action<double, int, int> ProcessCountEvent;

        public event Action<bool, string> CompleteEvent;

        public BackupAndroid(string ip, string backupPath)
        {
            this._ip = ip;
            this._backupPath = backupPath;
        }

        public List<MediaData> GetWhatsAppMediaDatas()
        {
            HttpWhatsApp httpWhatsApp = new HttpWhatsApp(this._ip);
            return httpWhatsApp.GetWhatsAppMediaDatas();
        }

        public List<WhatsAppContactData> GetWhatsAppContactDatas()
        {
            HttpWhatsApp httpWhatsApp = new HttpWhatsApp(this._ip);
            return httpWhatsApp.GetWhatsAppContactDatas();
        }

        public void Backup()
        {
            try
            {
                List<MediaData> mediaDatas = this.GetWhatsAppMediaDatas();
                int totalCOunt = (mediaDatas != null) ? (mediaDatas.Count + 1) : 1;
                int currentCount = 0;
                HttpWhatsApp httpWhatsApp = new HttpWhatsApp(this._ip);
                if (!Directory.Exists(this._backupPath))
                {
                    Directory.CreateDirectory(this._backupPath);
                }
                httpWhatsApp.Export(this._backupPath);
                currentCount++;
                this.OnTransferProcess(currentCount, totalCOunt);
                string fileDir = this.CreateFolder(this._backupPath, "Media");
                if (mediaDatas != null)
                {
                    foreach (MediaData data in mediaDatas)
                    {
                        if (!string.IsNullOrEmpty(data.mediaJobUuid) && !string.IsNullOrEmpty(data.filePath))
                        {
                            string dir = "";
                            if (data.mediaJobUuid.Length > 1)
                            {
                                dir = Path.Combine(new string[]
                                {
                                    fileDir,
                                    data.key_remote_jid,
                                    data.mediaJobUuid.Substring(0, 1),
                                    data.mediaJobUuid.Substring(1, 1)
                                });
                                string filename = data.mediaJobUuid + BackupAndroid.TryGetExtension(data.filePath);
                                string target = Path.Combine(dir, filename);
                                if (!BackupAndroid.IsInsideFolder(fileDir, dir) || !BackupAndroid.IsInsideFolder(fileDir, target))
                                {
                                    Trace.TraceWarning("Skip media with a path outside the backup folder: " + data.mediaJobUuid);
                                    continue;
                                }
                                this.CreateFolder(dir, "");
                                dir = target;
                                httpWhatsApp.ExportMedia(data.filePath, dir);
                                currentCount++;
                                this.OnTransferProcess(currentCount, totalCOunt);
                                data.androidToAndroidPath = data.filePath;
                                data.filePath = dir.Replace(this._backupPath, "");
                            }
                        }
                    }
                    this.SaveBak("media.json", JsonConvert.SerializeObject(mediaDatas));
                }
                List<WhatsAppContactData> contactDatas = this.GetWhatsAppContactDatas();
                this.SaveBak("contact.json", JsonConvert.SerializeObject(contactDatas));
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Backup WhatsApp data failed: " + ex.Message);
                Action<bool, string> completeEvent = this.CompleteEvent;
                if (completeEvent != null)
                {
                    completeEvent(false, this._backupPath);
                }
                return;
            }
            Action<bool, string> completeEvent2 = this.CompleteEvent;
            if (completeEvent2 == null)
            {
                return;
            }
            completeEvent2(true, this._backupPath);
        }

        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private void SaveBak(string name, string data)
        {
            string path = Path.Combine(this._backupPath, name);
            File.WriteAllText(path, data);
        }

        public static string TryGetExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string extension = "";
            try
            {
                extension = Path.GetExtension(path);
            }
            catch (Exception)
            {
                extension = "";
            }
            if (string.IsNullOrEmpty(extension))
            {
                try
                {
                    int index = path.LastIndexOf(".");
                    if (index > 0)
                    {
                        extension = path.Substring(index, path.Length - index);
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
            double percent = (double)currentCount / (double)totalCOunt;
            percent = Math.Round(percent, 2);
            percent *= 100.0;
            Action<double, int, int> processCountEvent = this.ProcessCountEvent;
            if (processCountEvent != null)
            {
                processCountEvent(percent, currentCount, totalCOunt);
            }
        }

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
