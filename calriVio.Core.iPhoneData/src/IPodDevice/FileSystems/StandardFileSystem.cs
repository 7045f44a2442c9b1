/*
 * The file system of a player that shows itself as a drive (disk mode): device paths are taken
 * under the drive's root. Its information comes from iPod_Control/Device/SysInfo ("key: value"
 * lines).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    [Serializable]
    public class StandardFileSystem : DeviceFileSystem
    {
        private readonly string _drive;

        public StandardFileSystem()
        {
        }

        public StandardFileSystem(string drive)
        {
            _drive = drive;
        }

        public override string DriveLetter => _drive ?? "";

        public override string IPodControlPath => "/iPod_Control";

        public override string ITunesFolderPath => "/iPod_Control/iTunes";

        /// <summary>The drive's file system if it holds a player's control folder, else null.</summary>
        public DeviceFileSystem GetDeviceByDrive(DriveInfo drive)
        {
            try
            {
                if (drive.IsReady && Directory.Exists(Path.Combine(drive.RootDirectory.FullName, "iPod_Control")))
                    return new StandardFileSystem(drive.RootDirectory.FullName);
            }
            catch (IOException)
            {
            }
            return null;
        }

        public override List<DeviceFileSystem> GetAllDevices()
        {
            return DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Removable)
                .Select(GetDeviceByDrive).Where(d => d != null).ToList();
        }

        public override IDeviceInfo QueryDeviceInfo(IPod iPod)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            string sysInfo = Local("/iPod_Control/Device/SysInfo");
            if (File.Exists(sysInfo))
            {
                foreach (string line in File.ReadAllLines(sysInfo))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0)
                        values[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            if (values.TryGetValue("pszSerialNumber", out string serial))
                values["SerialNumber"] = serial;
            if (values.TryGetValue("FirewireGuid", out string guid))
                values["UniqueDeviceID"] = guid;
            values["DeviceName"] = new DriveInfo(DriveLetter).VolumeLabel;
            IPhoneDeviceInfo info = IPhoneDeviceInfo.FromValues(values, false);
            DriveInfo drive = new DriveInfo(DriveLetter);
            info.TotalDataAvailable = drive.AvailableFreeSpace;
            info.TotalDataCapacity = drive.TotalSize;
            return info;
        }

        string Local(string path)
        {
            return Path.Combine(DriveLetter, DevicePath(path).TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override bool FileExists(string path) => File.Exists(Local(path));

        public override bool DirectoryExists(string path) => Directory.Exists(Local(path));

        public override long GetFileLength(string path) => new FileInfo(Local(path)).Length;

        public override List<calriVio.Core.iPhoneData.Entity.FileInfoEntity> GetAllFiles(string path)
        {
            string devicePath = DevicePath(path).TrimEnd('/');
            return Directory.GetFiles(Local(path)).Select(f => new calriVio.Core.iPhoneData.Entity.FileInfoEntity { FileName = Path.GetFileName(f), FilePath = devicePath + "/" + Path.GetFileName(f) }).ToList();
        }

        public override void CreateDirectory(string path) => Directory.CreateDirectory(Local(path));

        public override void DeleteFile(string path) => File.Delete(Local(path));

        public override void DeleteItem(string path)
        {
            string local = Local(path);
            if (Directory.Exists(local))
                Directory.Delete(local, true);
            else if (File.Exists(local))
                File.Delete(local);
        }

        public override void CopyFileFromDevice(string devicePath, string localPath) => File.Copy(Local(devicePath), localPath, true);

        public override void CopyFileToDevice(string localPath, string devicePath) => File.Copy(localPath, Local(devicePath), true);

        public override Stream OpenFile(string path, FileAccess access) => new FileStream(Local(path), FileMode.Open, access);
    }
}
