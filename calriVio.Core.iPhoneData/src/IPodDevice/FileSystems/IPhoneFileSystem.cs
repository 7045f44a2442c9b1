/*
 * The file system of an iPhone, iPad or iPod touch: the media area that the device's file service
 * (AFC) shows, reached through the IPhone connection. The provider instance, without a phone,
 * lists the phones that CIPodManager holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    [Serializable]
    public class IPhoneFileSystem : DeviceFileSystem
    {
        [NonSerialized]
        private IPhone _phone;

        public IPhoneFileSystem()
        {
        }

        public IPhoneFileSystem(IPhone phone)
        {
            Phone = phone;
        }

        public IPhone Phone
        {
            get { return _phone; }
            set
            {
                if (_phone != null)
                    _phone.FileCopyProgress -= Phone_FileCopyProgress;
                _phone = value;
                if (_phone != null)
                    _phone.FileCopyProgress += Phone_FileCopyProgress;
            }
        }

        private void Phone_FileCopyProgress(long fileLength, long bytesTransferred, int byteCopy)
        {
            OnFileCopyProgress(fileLength, bytesTransferred, byteCopy);
        }

        /// <summary>The root of the device's media area; callers add paths to it.</summary>
        public override string DriveLetter => "/";

        public override object GetProvider()
        {
            return _phone;
        }

        /// <summary>A file system over the same phone, whose Phone may then be swapped.</summary>
        public IPhoneFileSystem Clone()
        {
            return new IPhoneFileSystem(_phone);
        }

        public override List<DeviceFileSystem> GetAllDevices()
        {
            return calriVio.Core.iPhoneData.CPod.CIPodManager.getInstance().GetAllCIPod()?
                .Select(p => p.FileSystem).ToList() ?? new List<DeviceFileSystem>();
        }

        public override IDeviceInfo QueryDeviceInfo(IPod iPod)
        {
            return IPhoneDeviceInfo.FromPhone(_phone);
        }

        public override bool FileExists(string path)
        {
            return _phone.ItemExists(DevicePath(path));
        }

        public override bool DirectoryExists(string path)
        {
            string devicePath = DevicePath(path);
            return _phone.ItemExists(devicePath) && _phone.IsDirectory(devicePath);
        }

        public override long GetFileLength(string path)
        {
            return _phone.GetFileSize(DevicePath(path));
        }

        public override List<calriVio.Core.iPhoneData.Entity.FileInfoEntity> GetAllFiles(string path)
        {
            return (_phone.GetItemsInDirectory(DevicePath(path), DirectoryItems.Files) ?? new List<IPhoneFileInfo>())
                .Select(f => new calriVio.Core.iPhoneData.Entity.FileInfoEntity { FileName = f.Name, FilePath = f.Path }).ToList();
        }

        public override void CreateDirectory(string path)
        {
            _phone.CreateDirectory(DevicePath(path));
        }

        public override void DeleteFile(string path)
        {
            _phone.DeleteFile(DevicePath(path));
        }

        public override void DeleteItem(string path)
        {
            _phone.DeleteItem(DevicePath(path));
        }

        public override void CopyFileFromDevice(string devicePath, string localPath)
        {
            _phone.CopyFileFromDevice(DevicePath(devicePath), localPath);
        }

        public override void CopyFileToDevice(string localPath, string devicePath)
        {
            _phone.CopyFileToDevice(localPath, DevicePath(devicePath));
        }

        public override Stream OpenFile(string path, FileAccess access)
        {
            return new IPhoneFile(_phone, DevicePath(path), access == FileAccess.Read ? OpenMode.Read : OpenMode.ReadWrite);
        }

        public override void CopyFileDeviceBetween(string sourcePath, string targetPath, string sourceDrive, string targetDrive, object sourceProvider)
        {
            _phone.CopyFileDeviceBetween(DevicePath(sourcePath), DevicePath(targetPath), sourceDrive, targetDrive, sourceProvider);
        }
    }
}
