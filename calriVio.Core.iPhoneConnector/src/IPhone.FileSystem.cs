/*
 * The device's files, through AFC (the Apple device layer's file service): the file system opened
 * when the device connects (AFCHandle), or an app's container while one is open (AppAFCHandle,
 * IsAppAFCHandle; see AppConnection). Paths are the device's ("/DCIM/100APPLE/IMG_0001.JPG").
 * Copies to and from the PC go through calriVio.Core.AppleFileSystem's FileOperation.
 */
using calriVio.Core.AppleFileSystem;
using calriVio.Core.iTunesAPI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;

namespace calriVio.Core.iPhoneConnector
{
    public partial class IPhone
    {
        public delegate void FileCopyProgressHandler(long fileLength, long bytesCopied, int byteCopy);

        /// <summary>Raised as a copy goes: the file's length, the bytes copied so far and in this step.</summary>
        public event FileCopyProgressHandler FileCopyProgress;

        private const int CopyBlockSize = 1024 * 1024;

        /// <summary>The device's file system, opened when it connected; zero when it could not be opened.</summary>
        public IntPtr AFCHandle { get; private set; }

        /// <summary>An app's container, open while IsAppAFCHandle is set; the file calls then work in it.</summary>
        public IntPtr AppAFCHandle { get; set; }

        public bool IsAppAFCHandle { get; set; }

        /// <summary>The media library's control folder.</summary>
        public string IPodControlPath => "/iTunes_Control";

        internal IntPtr CurrentAfc => IsAppAFCHandle ? AppAFCHandle : AFCHandle;

        public bool ItemExists(string path)
        {
            return GetFileInfo(path) != null;
        }

        public bool IsDirectory(string path)
        {
            return GetFileInfo(path)?.Type == FileType.Directory;
        }

        /// <summary>A file's or folder's details; null when there is nothing at path.</summary>
        public IPhoneFileInfo GetFileInfo(string path)
        {
            return Info(CurrentAfc, path);
        }

        /// <summary>What a folder holds (files, folders or both); empty when it can't be listed.</summary>
        public List<IPhoneFileInfo> GetItemsInDirectory(string path, DirectoryItems items)
        {
            var result = new List<IPhoneFileInfo>();
            foreach (IPhoneFileInfo item in Entries(CurrentAfc, path))
            {
                bool isFolder = item.Type == FileType.Directory;
                switch (items)
                {
                    case DirectoryItems.Files:
                        if (!isFolder)
                            result.Add(item);
                        break;
                    case DirectoryItems.Folders:
                    case DirectoryItems.directoryOnly:
                        if (isFolder)
                            result.Add(item);
                        break;
                    default:
                        result.Add(item);
                        break;
                }
            }
            return result;
        }

        /// <summary>A file's size; negative when it is a folder (-1) or can't be read.</summary>
        public long GetFileSize(string path)
        {
            return new FileOperation().GetFileSize(CurrentAfc, path);
        }

        /// <summary>The size of a file, or of all the files in a folder.</summary>
        public bool GetItemSize(string path, out long size)
        {
            size = 0;
            IPhoneFileInfo info = GetFileInfo(path);
            if (info == null)
            {
                return false;
            }
            if (info.Type != FileType.Directory)
            {
                size = info.Size;
                return true;
            }
            var files = new List<string>();
            GetItemPaths(path, ref files);
            foreach (string file in files)
            {
                size += GetFileInfo(file)?.Size ?? 0;
            }
            return true;
        }

        /// <summary>When a file was made, in nanoseconds since 1970; 0 when there is no such file.</summary>
        public long GetFileCreateTime(string path)
        {
            return GetFileInfo(path)?.BirthTime ?? 0;
        }

        /// <summary>Adds the paths of all the files in a folder and its subfolders (or the file's own path).</summary>
        public void GetItemPaths(string path, ref List<string> paths)
        {
            IPhoneFileInfo info = GetFileInfo(path);
            if (info == null)
            {
                return;
            }
            if (info.Type != FileType.Directory)
            {
                paths.Add(info.Path);
                return;
            }
            foreach (IPhoneFileInfo item in Entries(CurrentAfc, path))
            {
                GetItemPaths(item.Path, ref paths);
            }
        }

        /// <summary>path under root, as a device path.</summary>
        public string FullPath(string root, string path)
        {
            return (root ?? "").TrimEnd('/') + "/" + (path ?? "").Replace('\\', '/').TrimStart('/');
        }

        /// <summary>Makes a folder, with any missing parents.</summary>
        public bool CreateDirectory(string path)
        {
            return AppleMobileDeviceAPI.AFCDirectoryCreate(CurrentAfc, path) == 0;
        }

        public bool DeleteFile(string path)
        {
            return new FileOperation().Delete(CurrentAfc, path) == 0;
        }

        /// <summary>Deletes a file, or a folder with all it holds.</summary>
        public bool DeleteItem(string path)
        {
            return Remove(CurrentAfc, path);
        }

        public bool DeleteFolder(string path)
        {
            return Remove(CurrentAfc, path);
        }

        /// <summary>Deletes a folder with all its files and subfolders.</summary>
        public bool DeleteAllSubDirAndFiles(string path)
        {
            return Remove(CurrentAfc, path);
        }

        /// <summary>Copies a device file to the PC; true when it came whole.</summary>
        public bool CopyFileFromDevice(string devicePath, string localPath)
        {
            return Copy(progress => new FileOperation().Export(CurrentAfc, devicePath, localPath, progress), CancellationToken.None);
        }

        public bool CopyFileToDevice(string localPath, string devicePath)
        {
            return CopyFileToDevice(localPath, devicePath, CancellationToken.None);
        }

        /// <summary>Copies a PC file to the device; stops, false, when token is cancelled.</summary>
        public bool CopyFileToDevice(string localPath, string devicePath, CancellationToken token)
        {
            return Copy(progress => new FileOperation().Import(CurrentAfc, localPath, devicePath, progress), token);
        }

        /// <summary>Copies a file to another place on the device.</summary>
        public bool CopyFile(string sourcePath, string targetPath)
        {
            return CopyBetween(CurrentAfc, sourcePath, CurrentAfc, targetPath);
        }

        /// <summary>Copies a file from another device (sourceProvider, an IPhone) to this one.</summary>
        public bool CopyFileDeviceBetween(string sourcePath, string targetPath, string sourceDrive, string targetDrive, object sourceProvider)
        {
            return sourceProvider is IPhone source && CopyBetween(source.CurrentAfc, sourcePath, CurrentAfc, targetPath);
        }

        /// <summary>Copies a book (a file, or an EPUB folder with all it holds) from this device to target, to the same path.</summary>
        public bool CopyBookToDeive(string bookPath, IPhone target)
        {
            IPhoneFileInfo info = GetFileInfo(bookPath);
            if (info == null || target == null)
            {
                return false;
            }
            if (info.Type != FileType.Directory)
            {
                return CopyBetween(CurrentAfc, bookPath, target.CurrentAfc, bookPath);
            }
            bool result = target.ItemExists(bookPath) || target.CreateDirectory(bookPath);
            foreach (IPhoneFileInfo item in Entries(CurrentAfc, bookPath))
            {
                result &= CopyBookToDeive(item.Path, target);
            }
            return result;
        }

        /// <summary>
        /// The OPF file (package document) of the EPUB book that holds file: the root file that
        /// META-INF/container.xml names; empty when there is none.
        /// </summary>
        public string GetBookOPFfilePath(string filePath)
        {
            string bookPath = filePath.Substring(0, Math.Max(0, filePath.Replace('\\', '/').LastIndexOf('/')));
            IPhoneFile container = GetIPhoneFile(FullPath(bookPath, "META-INF/container.xml"));
            if (container == null)
            {
                return "";
            }
            try
            {
                var document = new XmlDocument();
                using (container)
                {
                    document.Load(container);
                }
                string opf = (document.GetElementsByTagName("rootfile")[0] as XmlElement)?.GetAttribute("full-path");
                return string.IsNullOrEmpty(opf) ? "" : FullPath(bookPath, opf);
            }
            catch (XmlException)
            {
                return "";
            }
        }

        /// <summary>A device file opened for reading; null when it can't be opened.</summary>
        public IPhoneFile GetIPhoneFile(string path)
        {
            var file = new IPhoneFile(this, path, OpenMode.Read);
            return file._openState == 0 ? file : null;
        }

        /// <summary>The file system the access chosen at construction names; zero when it can't be opened.</summary>
        private IntPtr OpenFileSystem()
        {
            var services = _access == FileSystemAccess.All ? new[] { "com.apple.afc2" }
                : _access == FileSystemAccess.RootIfAvailable ? new[] { "com.apple.afc2", "com.apple.afc" }
                : new[] { "com.apple.afc" };
            foreach (string name in services)
            {
                var client = new ServiceClient(this);
                IntPtr afc = IntPtr.Zero;
                if (client.Start(name) == 0 && AppleMobileDeviceAPI.AFCConnectionOpen(client.Service, 0, ref afc) == 0)
                {
                    return afc;
                }
            }
            return IntPtr.Zero;
        }

        private static IPhoneFileInfo Info(IntPtr afc, string path)
        {
            IntPtr dictionary = IntPtr.Zero;
            if (afc == IntPtr.Zero || AppleMobileDeviceAPI.AFCFileInfoOpen(afc, path, ref dictionary, 3000.0) != 0)
            {
                return null;
            }
            Dictionary<string, string> values = AppleMobileDeviceAPI.ReadDictionary(dictionary);
            if (values == null)
            {
                return null;
            }
            long Number(string key) => values.TryGetValue(key, out string text) && long.TryParse(text, out long number) ? number : 0;
            string devicePath = path.Replace('\\', '/');
            return new IPhoneFileInfo
            {
                Type = values.TryGetValue("st_ifmt", out string kind) && kind == "S_IFDIR" ? FileType.Directory : FileType.Blob,
                Size = Number("st_size"),
                FileSize = Number("st_size").ToString(),
                Path = devicePath,
                Name = devicePath.TrimEnd('/').Substring(devicePath.TrimEnd('/').LastIndexOf('/') + 1),
                LastEdited = Number("st_mtime"),
                BirthTime = Number("st_birthtime"),
            };
        }

        private static List<IPhoneFileInfo> Entries(IntPtr afc, string path)
        {
            var result = new List<IPhoneFileInfo>();
            IntPtr directory = IntPtr.Zero;
            if (afc == IntPtr.Zero || AppleMobileDeviceAPI.AFCDirectoryOpen(afc, path, ref directory) != 0)
            {
                return result;
            }
            string name = null;
            while (AppleMobileDeviceAPI.AFCDirectoryRead(afc, directory, ref name) == 0 && name != null)
            {
                if (name != "." && name != "..")
                {
                    IPhoneFileInfo info = Info(afc, (path ?? "").Replace('\\', '/').TrimEnd('/') + "/" + name);
                    if (info != null)
                    {
                        result.Add(info);
                    }
                }
            }
            AppleMobileDeviceAPI.AFCDirectoryClose(afc, directory);
            return result;
        }

        private static bool Remove(IntPtr afc, string path)
        {
            IPhoneFileInfo info = Info(afc, path);
            if (info == null)
            {
                return false;
            }
            if (info.Type == FileType.Directory)
            {
                foreach (IPhoneFileInfo item in Entries(afc, path))
                {
                    Remove(afc, item.Path);
                }
            }
            return AppleMobileDeviceAPI.AFCRemovePath(afc, path) == 0;
        }

        /// <summary>Runs a FileOperation copy, raising FileCopyProgress; false when it failed or was cancelled.</summary>
        private bool Copy(Func<Action<long, long>, long> copy, CancellationToken token)
        {
            long copied = 0;
            try
            {
                return copy((sent, total) =>
                {
                    token.ThrowIfCancellationRequested();
                    FileCopyProgress?.Invoke(total, sent, (int)(sent - copied));
                    copied = sent;
                }) == 0;
            }
            catch (OperationCanceledException)
            {
                return false;
            }
        }

        private bool CopyBetween(IntPtr sourceAfc, string sourcePath, IntPtr targetAfc, string targetPath)
        {
            IPhoneFileInfo info = Info(sourceAfc, sourcePath);
            if (info == null || info.Type == FileType.Directory
                || AppleMobileDeviceAPI.AFCFileRefOpen(sourceAfc, sourcePath, (int)OpenMode.Read, out long source) != 0)
            {
                return false;
            }
            bool result = AppleMobileDeviceAPI.AFCFileRefOpen(targetAfc, targetPath, (int)OpenMode.WriteNew, out long target) == 0;
            var buffer = new byte[CopyBlockSize];
            long copied = 0;
            while (result)
            {
                long count = buffer.Length;
                result = AppleMobileDeviceAPI.AFCFileRefRead(sourceAfc, source, buffer, ref count, 3000.0) == 0;
                if (!result || count == 0)
                {
                    break;
                }
                result = AppleMobileDeviceAPI.AFCFileRefWrite(targetAfc, target, buffer, (uint)count, 3000.0) == 0;
                copied += count;
                FileCopyProgress?.Invoke(info.Size, copied, (int)count);
            }
            AppleMobileDeviceAPI.AFCFileRefClose(sourceAfc, source, 3000.0);
            if (target != 0)
            {
                AppleMobileDeviceAPI.AFCFileRefClose(targetAfc, target, 3000.0);
            }
            return result;
        }
    }
}
