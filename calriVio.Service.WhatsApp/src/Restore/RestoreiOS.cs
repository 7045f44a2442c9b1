/*
 * Adds WhatsApp media entries to an iTunes-style backup's Manifest.db so the restored files are
 * listed in it. Restore first refreshes one specific backup file through ManifestManage and writes
 * its new metadata back. It then builds a regular-file record per media item and a directory
 * record for every parent folder, with inodes starting at the current Files row count.
 * CheckManifestDB drops records whose Path already exists in the shared WhatsApp domain, and the
 * rest are inserted sorted by Path. When that backup file is absent nothing is written, yet
 * progress still ends at 100 and true is returned.
 */
using calriVio.DB.WhatsApp.Model;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Service.WhatsApp.util;
using calriVio.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;


namespace calriVio.Service.WhatsApp.Restore
{
    public class RestoreiOS
    {
        private string _targetPath;
        private List<WAMedia> _waMedias;
        /// <summary>
        /// Raised with a percentage (media steps up to 80, then 100 at the end) and the name just
        /// handled.
        /// </summary>
        public event Action<double, string> UpdateManifestProgress;
        public RestoreiOS(string targetPath, List<WAMedia> wAMedias)
        {
            _targetPath = targetPath;
            _waMedias = wAMedias;
        }
        public bool Restore()
        {

            #region 还原data_account0

            // All manifest work below depends on this file existing under the backup's 7c folder.
            if (new FileInfo(Path.Combine(_targetPath, "7c", "7c7fba66680ef796b916b067077cc246adacf01d")).Exists)
            {
                // The returned pair is passed straight to UpdateManifestDB to rewrite that file's
                // entry.
                var manifestModel = ManifestManage.Instence.UpdateManifestDBFile(Path.Combine(_targetPath, "7c"), "7c7fba66680ef796b916b067077cc246adacf01d");

                ManifestManage.Instence.UpdateManifestDB(_targetPath, "7c7fba66680ef796b916b067077cc246adacf01d", manifestModel.Item1, manifestModel.Item2);

                #region 组件MBFileRecord
                // Seeded with the top two folders so they always get directory records; the parent
                // walk below adds deeper folders once each.
                List<string> pahts = new List<string>();
                pahts.Add("Message");
                pahts.Add("Message/Media");

                List<MBFileRecord> MBFileRecords = new List<MBFileRecord>();
                // The row count, not a maximum id, seeds the inode counter, and postfix ++ gives
                // the first new record that count: 120 rows yields inodes 120, 121 and so on, with
                // directories numbered after all media.
                UInt64 InodeMax = WhatsAppOperateDbUtil.GetLastLine(Path.Combine(_targetPath, "Manifest.db"));
                double index = 0;
                foreach (var media in _waMedias)
                {
                    index++;
                    // Media sharing a file name in iOSManifestPath get only one record; index is
                    // already advanced, so progress still moves.
                    if (MBFileRecords.Any(p => p.key.Equals(Path.GetFileName(media.iOSManifestPath))))
                    {
                        continue;
                    }
                    var progress = (index / _waMedias.Count) * 80;
                    MBFileRecord MBFileRecord = new MBFileRecord();
                    MBFileRecord.Domain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";
                    MBFileRecord.FileLength = media.FileSize;
                    MBFileRecord.UserId = 501;//root：0， mobile：501
                    MBFileRecord.GroupId = 501;//staff：20，mobile：501
                    // MediaLocalPath is placed under the Message folder, so Media/123/a.jpg
                    // becomes Message/Media/123/a.jpg.
                    MBFileRecord.Path = "Message/" + media.MediaLocalPath;//文件名
                    MBFileRecord.ProtectionClass = 3;
                    MBFileRecord.Mode = 33188;//普通文件：33188，目录：16877
                    MBFileRecord.inode = InodeMax++;//索引节点编号，递增
                    MBFileRecord.flag = 3;//普通文件：3，目录：0
                    // File keys are the file name of iOSManifestPath, while directory keys are
                    // derived from domain and path below.
                    MBFileRecord.key = Path.GetFileName(media.iOSManifestPath);
                    MBFileRecords.Add(MBFileRecord);

                    string pathTemp = MBFileRecord.Path;
                    // Walks up the path: Message/Media/123/a.jpg yields Message/Media/123,
                    // Message/Media and Message, and only folders not yet listed are added.
                    while (pathTemp.Contains("/"))
                    {
                        pathTemp = pathTemp.Substring(0, pathTemp.LastIndexOf("/"));
                        if (!pahts.Contains(pathTemp))
                        {
                            pahts.Add(pathTemp);
                        }
                    }
                    if (UpdateManifestProgress != null)
                        UpdateManifestProgress(progress, media.MediaLocalPath);
                }
                foreach (string path in pahts)
                {
                    MBFileRecord MBFileRecord = new MBFileRecord();
                    MBFileRecord.Domain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";
                    MBFileRecord.FileLength = 0;
                    MBFileRecord.UserId = 501;//root：0， mobile：501
                    MBFileRecord.GroupId = 501;//staff：20，mobile：501
                    MBFileRecord.Path = path;//文件名
                    MBFileRecord.ProtectionClass = 0;
                    MBFileRecord.Mode = 16877;//普通文件：33188，目录：16877
                    MBFileRecord.inode = InodeMax++;//索引节点编号，递增
                    MBFileRecord.flag = 0;//普通文件：3，目录：0
                    string filekey = string.Format("{0}-{1}", MBFileRecord.Domain, MBFileRecord.Path);
                    // The key is built from "Domain-Path" through CreateManifestFileKey and then
                    // lower-cased.
                    MBFileRecord.key = ManifestManage.Instence.CreateManifestFileKey(filekey).ToLower();
                    MBFileRecords.Add(MBFileRecord);

                }
                #endregion
                MBFileRecords = CheckManifestDB(MBFileRecords, _targetPath);//检测数据是否已经存在

                // Sorting by Path puts each folder before anything inside it, since a path sorts
                // ahead of longer paths it prefixes.
                MBFileRecords = MBFileRecords.OrderBy(p => p.Path).ToList();
                ManifestManage.Instence.InsertManifestDB(_targetPath, MBFileRecords);//映射到数据库manifestDB
            }

            #endregion

            if (UpdateManifestProgress != null)
                UpdateManifestProgress(100, "Manifest.db");
            return true;
        }

        /// <summary>
        /// 查重复
        /// </summary>
        /// <param name="mBFileRecords"></param>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        public List<MBFileRecord> CheckManifestDB(List<MBFileRecord> mBFileRecords, string backupPath)
        {
            // Removes from the given list, in place, every record whose Path matches one already
            // stored for the shared WhatsApp domain, then returns that same list. With no stored
            // records the list comes back unchanged.
            Trace.TraceInformation("In CheckManifestDB Method");
            List<MBFileRecord> checkResults = ManifestManage.Instence.GetMBFileRecords(backupPath, p => "AppDomainGroup-group.net.whatsapp.WhatsApp.shared".Equals(p.Domain));
            if (checkResults == null || checkResults.Count == 0)//一条记录都没有
            {
                return mBFileRecords;
            }
            foreach (var item in checkResults)
            {
                mBFileRecords.RemoveAll(p => p.Path.Equals(item.Path));
            }
            return mBFileRecords;
        }

    }
}
