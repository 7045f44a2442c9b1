using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.DeviceData;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Service.BackupQuery.Services.Google.Client;
using calriVio.Utilities.Backup;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.Plist;
using PhoneTrans.Enums.Backup;

namespace calriVio.Service.BackupQuery
{
    public class BackupQueryService : IBackupQuery
    {
        /// <summary>
        /// The folders iTunes backs devices up into: under the roaming application data (iTunes
        /// from Apple's installer) and under the user's profile (iTunes from the Microsoft Store).
        /// </summary>
        private static IEnumerable<string> iTunesBackupRoots()
        {
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Apple Computer", "MobileSync", "Backup");
            yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Apple", "MobileSync", "Backup");
        }

        /// <summary>
        /// One entry per iTunes backup folder (a folder with an iTunes manifest and its Info.plist),
        /// described from its Info.plist; a folder whose Info.plist can't be read is left out.
        /// </summary>
        public List<BackupInfoModel> GetiTunesBackupList()
        {
            var list = new List<BackupInfoModel>();
            foreach (var root in iTunesBackupRoots().Where(Directory.Exists))
            {
                foreach (var folder in Directory.GetDirectories(root))
                {
                    var infoPath = Path.Combine(folder, "Info.plist");
                    if (!File.Exists(infoPath) || BackupTool.GetBackupType(folder) != BackupEnum.iTunes)
                        continue;
                    try
                    {
                        var info = PListReadWrite.readPlist(infoPath) as Dictionary<string, object>;
                        Version version;
                        Version.TryParse(info.GetValue<string>("Product Version"), out version);
                        var apps = info.GetValue<List<object>>("Installed Applications");
                        list.Add(new BackupInfoModel()
                        {
                            DeviceName = info.GetValue<string>("Device Name"),
                            DeviceModel = info.GetValue<string>("Product Type"),
                            SerialNumber = info.GetValue<string>("Serial Number"),
                            Version = version,
                            CreateDate = info.ContainsKey("Last Backup Date") ? new DateTimeOffset((DateTime)info["Last Backup Date"]).ToUnixTimeSeconds() : 0,
                            LocalPath = folder,
                            TotalSize = new DirectoryInfo(folder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length),
                            AppCount = apps?.Count ?? 0,
                            BackupSourceType = DeviceTypeEnum.iOS
                        });
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("read iTunes backup <" + folder + "> failed: " + e.Message);
                    }
                }
            }
            return list;
        }

        public GoogleBackupClient InitGoogleBackupClient()
        {
            return new GoogleBackupClient();
        }
    }
}
