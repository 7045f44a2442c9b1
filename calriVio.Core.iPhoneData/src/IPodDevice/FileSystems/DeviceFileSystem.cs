/*
 * The file system of one device, as the device object uses it: paths are device paths
 * ("/iTunes_Control/iTunes/iTunesCDB"; backslashes are accepted too), local paths are files on the
 * PC. A provider instance (without a device) finds the devices of its kind.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    [Serializable]
    public abstract class DeviceFileSystem
    {
        [NonSerialized]
        private readonly object _lock = new object();

        public event FileCopyProgressHandler FileCopyProgress;

        /// <summary>The device object this file system belongs to.</summary>
        public IPod IPod { get; set; }

        /// <summary>Root the device paths are combined with: a drive ("E:\") or "" for a phone.</summary>
        public abstract string DriveLetter { get; }

        public virtual string IPodControlPath => "/iPod_Control";

        public virtual string ITunesFolderPath => "/iTunes_Control/iTunes";

        public virtual string ITunesSDPath => Path.Combine(DriveLetter, "iPod_Control", "iTunes", "iTunesSD");

        /// <summary>The connection behind the file system (an IPhone), or null.</summary>
        public virtual object GetProvider()
        {
            return null;
        }

        /// <summary>The first device this provider finds, or null.</summary>
        public virtual DeviceFileSystem GetDevice()
        {
            foreach (DeviceFileSystem device in GetAllDevices())
            {
                return device;
            }
            return null;
        }

        public abstract List<DeviceFileSystem> GetAllDevices();

        public abstract IDeviceInfo QueryDeviceInfo(IPod iPod);

        public abstract bool FileExists(string path);

        public abstract bool DirectoryExists(string path);

        public abstract long GetFileLength(string path);

        /// <summary>The files of a folder of the device.</summary>
        public abstract List<calriVio.Core.iPhoneData.Entity.FileInfoEntity> GetAllFiles(string path);

        public abstract void CreateDirectory(string path);

        public abstract void DeleteFile(string path);

        /// <summary>Deletes a file or a folder with its content.</summary>
        public abstract void DeleteItem(string path);

        public abstract void CopyFileFromDevice(string devicePath, string localPath);

        public abstract void CopyFileToDevice(string localPath, string devicePath);

        public abstract Stream OpenFile(string path, FileAccess access);

        /// <summary>
        /// Copies a file from another device (whose connection is sourceProvider) to this one.
        /// </summary>
        public virtual void CopyFileDeviceBetween(string sourcePath, string targetPath, string sourceDrive, string targetDrive, object sourceProvider)
        {
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                if (sourceProvider is calriVio.Core.iPhoneConnector.IPhone phone)
                    phone.CopyFileFromDevice(DevicePath(sourcePath), temp);
                else
                    File.Copy(Path.Combine(sourceDrive ?? "", sourcePath.TrimStart('/', '\\')), temp, true);
                CopyFileToDevice(temp, targetPath);
            }
            finally
            {
                if (File.Exists(temp))
                    File.Delete(temp);
            }
        }

        public void AcquireLock()
        {
            System.Threading.Monitor.Enter(_lock);
        }

        public void ReleaseLock()
        {
            if (System.Threading.Monitor.IsEntered(_lock))
                System.Threading.Monitor.Exit(_lock);
        }

        /// <summary>Marks the start of a write to the device's databases.</summary>
        public virtual void StartSync()
        {
        }

        public virtual void EndSync()
        {
        }

        public virtual void Eject()
        {
        }

        protected void OnFileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            FileCopyProgress?.Invoke(fileLength, bytesTransferred, byteCopy);
        }

        /// <summary>"\\a\\b", "a/b" and "//a/b" become "/a/b".</summary>
        protected static string DevicePath(string path)
        {
            string p = (path ?? "").Replace('\\', '/');
            while (p.Contains("//"))
                p = p.Replace("//", "/");
            return p.StartsWith("/") ? p : "/" + p;
        }
    }
}
