/*
 * Saves a single-category bookmark backup by serializing the bookmarks to one file under the
 * backup folder, and Query reads them back as a list of objects.
 */
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    /// <summary>
    /// 书签备份类
    /// </summary>
    class SBookmark : Base
    {
        /// <summary>
        /// 备份的域名
        /// </summary>
        private const string _domainName = "calriVio.Bookmark";

        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool result = false;

            var savePath = Path.Combine(saveFolder, GetFolderName(_domainName));

            var lst = new List<UniversalBookmark>();
            // Items that are not UniversalBookmark are dropped silently.
            foreach (var item in Data)
            {
                var obj = item as UniversalBookmark;
                if (obj != null)
                {
                    lst.Add(obj);
                }
            }

            if (lst.Count > 0)
            {
                // 备份时，书签总是瞬间完成
                _compressProportion = 0.3;
                // Reports zero before serializing; no further progress is raised here.
                TriggerProgress(0);

                result = SerializeModel(lst, savePath);
            }
            else
            {
                // With no bookmarks, result stays false, which stops the caller's run.
                TriggerProgress(0);
            }

            return result;
        }

        /// <summary>
        /// Nothing needs stopping or pausing, since the work is a single serialization call.
        /// </summary>
        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        { }

        public override void OnThreadPaused()
        { }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            // Query appends _suffix to the same folder name that Backup passes to SerializeModel.
            string savePath = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            var data = DeserializationModel<List<UniversalBookmark>>(savePath);
            // A null from DeserializationModel is passed on as null rather than as an empty list.
            if (data == null)
            {
                return null;
            }

            return data.OfType<object>().ToList();
        }
    }
}
