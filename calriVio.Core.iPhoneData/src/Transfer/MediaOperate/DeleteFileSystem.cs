/*
 * Deletes the device files and folders named in a path list as a background procedure. DoProcedure
 * tests each path: folders go to DeleteFolder, which empties them recursively before removing
 * them, and files go to DeleteFile. Paths that are neither are skipped without a message. The name
 * of each deleted item is sent as a progress message, and a completion event follows the whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;


namespace calriVio.Core.iPhoneData.Transfer.MediaOperate
{
    public class DeleteFileSystem : AbstractProcedure
    {
        private DeviceFileSystem FileSystem;
        private IPhone iphone;

        private List<String> deleteFileList;
        protected override bool InitProcedure()
        {
            if (pod != null)
            {
                OnProcedureMessageEvent("MSG_Delete_Progress_Message", null);
                return true;
            }
            OnProcedureCompeleteEvent("MSG_COM_Detect_Data");
            System.Diagnostics.Trace.TraceError("Deletint init failed.");
            return false;

        }

        protected override void DoProcedure()
        {
            // With no file system, or with a null or empty list, nothing runs and no completion
            // event is raised.
            if (FileSystem != null && deleteFileList != null && deleteFileList.Count() > 0)
            {
                foreach (var item in deleteFileList)
                {
                    if (FileSystem.DirectoryExists(item))
                    {
                        DeleteFolder(item);
                    }
                    else if (FileSystem.FileExists(item))
                    {
                        DeleteFile(item);
                    }
                }
                OnProcedureCompeleteEvent("MSG_COM_Completed");
            }
        }

        protected override void CancelProcedure()
        {
        }

        /// <summary>
        /// Deletes depth first: the files at this level, then each subfolder recursively, then the
        /// folder itself, so every folder is empty when it is removed. For /a holding file f and
        /// folder /a/b with file g, the order is f, then g and /a/b, then /a.
        /// </summary>
        private void DeleteFolder(string delPath)
        {
            // threadBreak is read only on entry, so setting it stops deeper calls but not the rest
            // of the current level.
            if (!threadBreak)
            {
                List<IPhoneFileInfo> phonefile = new List<IPhoneFileInfo>();
                if (iphone != null)
                {
                    phonefile = iphone.GetItemsInDirectory(delPath, DirectoryItems.All);
                }
                foreach (var item in phonefile)
                {
                    if (item.Type == FileType.Blob)
                    {
                        OnProcedureMessageEvent("MSG_iBook_Delete",item.Name);
                        FileSystem.DeleteItem(item.Path);
                    }
                }
                foreach (var item in phonefile)
                {
                    if (item.Type == FileType.Directory)
                    {
                        DeleteFolder(item.Path);
                    }
                }
                if (iphone != null)
                {
                    IPhoneFileInfo info = iphone.GetFileInfo(delPath);
                    OnProcedureMessageEvent("MSG_iBook_Delete", info.Name);
                    iphone.DeleteFolder(iphone.FullPath("/", delPath));
                }
            }

        }
      
        /// <summary>
        /// Reports the file's name when iphone is available, then deletes the path through
        /// FileSystem.
        /// </summary>
        private void DeleteFile(string delPath)
        {
            if (!threadBreak)
            {
                if (iphone != null)
                {
                    IPhoneFileInfo info = iphone.GetFileInfo(delPath);
                    OnProcedureMessageEvent("MSG_iBook_Delete", info.Name);
                }
                FileSystem.DeleteFile(delPath);
            }            
        }
    }
}
