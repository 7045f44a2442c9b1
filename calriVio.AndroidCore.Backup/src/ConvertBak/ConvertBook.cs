/*
 * Downloads each book listed in the fetched data into Card/Books under the backup folder, keeping
 * the phone's folder layout, and then saves the list of books that downloaded. Each download
 * starts on a worker thread after SemaphoreWaitOne. Its completion callback adds the book to the
 * saved list only on success. Folder and file paths are checked to stay inside the backup folder
 * before they are created or written.
 */
using System;
using System.IO;
using System.Linq;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;


using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertBook : IConvert
    {
        public ConvertBook(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedBookList = new SELLEVEXDevice();
            // The totals are set before downloading. With no books the method returns true and
            // saves nothing.
            _totalSize = _selleVexDevice.Book.Sum(I => I.DFileSize);
            totalDownloadCount = _selleVexDevice.Book.Count;

            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var book in _selleVexDevice.Book)
            {
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    // On a skip no further books are queued, and StopWaitTaskFinished runs before
                    // the loop ends.
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var selleVexBook = book;
                string task = Guid.NewGuid().ToString("N");


                FunctionInvoke.InvokeByThread(() =>
                {
                    var selleVexBookUrl = string.Format("http://{0}{1}", _ip, selleVexBook.DDownloadUrl);
                    var fileFullPath = GetSavePath(selleVexBook);
                    DownloadFile(task, selleVexBookUrl, fileFullPath);
                    // DPath becomes the path under the backup root with forward slashes. For
                    // example, C:\b\Card\Books\Books\a.epub gives /Card/Books/Books/a.epub.
                    selleVexBook.DPath = fileFullPath.Replace(_backupPath, "").Replace("\\", "/");
                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedBookList.Book) { savedBookList.Book.Add(selleVexBook); }
                    }

                    OnCompleted(task, r);
                });
            }
            WaitTaskFinished();

            // Saved after WaitTaskFinished, so it holds the books the callbacks recorded.
            lock (savedBookList.Book)
            {
                SaveBak(savedBookList, MenuItemCategory.File_Book);
            }
            return true;
        }
        /// <summary>
        /// Joins Card/Books with the phone folder cut by CutAndroidPath. The folder is created only
        /// after it passes the containment check, and the final file path is checked again.
        /// </summary>
        private string GetSavePath(SELLEVEXDocument book)
        {
            //Creating directory if not exist
            //If file belong to any folder than create folder before save
            var folderName = GetPathInBackupFolder(Path.Combine(_backupPath, "Card", "Books",
                AndroidPathUtil.CutAndroidPath(book.DParentName)));
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            var fileName = book.DName;
            return GetPathInBackupFolder(Path.Combine(folderName, fileName));
        }

        /// <summary>
        /// Throws IOException when the resolved path is not under the resolved root. The trailing
        /// separator on the root keeps a sibling folder such as C:\b2 from matching C:\b. The path
        /// is returned unchanged.
        /// </summary>
        private string GetPathInBackupFolder(string path)
        {
            var root = Path.GetFullPath(string.IsNullOrEmpty(_backupPath) ? "." : _backupPath)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(path);
            if (!fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Path is outside the backup folder.");
            }
            return path;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }
    }



}
