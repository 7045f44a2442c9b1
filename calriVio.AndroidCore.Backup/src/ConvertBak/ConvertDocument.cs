/*
 * Downloads each document listed in the fetched data into its own randomly named folder under
 * Card/Documents and then saves the list of documents that downloaded. Downloads run on worker
 * threads, each started after SemaphoreWaitOne. The completion callbacks add only successful
 * documents to the saved list. A skip request stops queuing further downloads.
 */
using System;
using System.IO;
using System.Linq;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Internet.NetworkToolkit;



using calriVio.Utilities.CorrectString;
using calriVio.Utilities.ThreadInvoke;
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertDocument : IConvert
    {
        public ConvertDocument(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }
        public override bool StartConvert(string taskId)
        {
            _taskID = taskId;
            var savedDocumentList = new SELLEVEXDevice();

            // With no documents the method returns true and saves no list.
            totalDownloadCount = _selleVexDevice.Document.Count;
            _totalSize = _selleVexDevice.Document.Sum(I => I.DFileSize);
            if (totalDownloadCount == 0)
            {
                return true;
            }

            foreach (var document in _selleVexDevice.Document)
            {
                SemaphoreWaitOne();
                if (IsSkip)
                {
                    StopWaitTaskFinished();
                    break;
                }

                CheckThread();
                var selleVexDocument = document;
                var task = Guid.NewGuid().ToString("N");


                FunctionInvoke.InvokeByThread(() =>
                {
                    var pathName = string.Format("http://{0}{1}", _ip, selleVexDocument.DDownloadUrl);
                    var fileFullPath = GetSavePath(selleVexDocument);
                    DownloadFile(task, pathName, fileFullPath);

                    // DPath is the path under the backup root with forward slashes, for example
                    // /Card/Documents/<guid>/report.pdf.
                    selleVexDocument.DPath = fileFullPath.Replace(_backupPath, "").Replace("\\", "/");

                }, null, true, null, (r) =>
                {
                    if (r)
                    {
                        lock (savedDocumentList.Document) { savedDocumentList.Document.Add(selleVexDocument); }
                    }

                    OnCompleted(task, r);
                });


            }

            WaitTaskFinished();

            // This runs after WaitTaskFinished, so it writes the list the callbacks have filled.
            lock (savedDocumentList.Document)
            {
                SaveBak(savedDocumentList, MenuItemCategory.File_Document);
            }
            return true;
        }

        /// <summary>
        /// A new GUID folder for each document keeps files with the same name from overwriting each
        /// other, so the phone's folder layout is not kept here. The file name passes through
        /// CorrectFileName before it is joined.
        /// </summary>
        private string GetSavePath(SELLEVEXDocument document)
        {
            //Creating directory if not exist
            //If file belong to any folder than create folder before save
            var folderName = Path.Combine(_backupPath, "Card", "Documents", Guid.NewGuid().ToString());
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            var fileName = document.DName;
            return Path.Combine(folderName, CorrectStringTool.CorrectFileName(fileName));
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
            
        }
    }

}
