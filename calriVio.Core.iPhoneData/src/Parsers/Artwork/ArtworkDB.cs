/*
 * The device's artwork database (iTunes_Control/Artwork/ArtworkDB, "mhfd"). Parse copies it into
 * the session's temp folder and checks it; Save writes it back to the device. A device without
 * one has nothing to save.
 */
using System;
using System.IO;
using System.Text;

namespace calriVio.Core.iPhoneData.Parsers.Artwork
{
    class ArtworkDB
    {
        private readonly IPod _iPod;
        private byte[] _data;

        public ArtworkDB(IPod iPod)
        {
            _iPod = iPod;
        }

        string DevicePath => (_iPod.DeviceInfo.IsIosDevice ? "/iTunes_Control" : _iPod.FileSystem.IPodControlPath) + "/Artwork/ArtworkDB";

        public void Parse()
        {
            _data = null;
            if (!_iPod.FileSystem.FileExists(DevicePath))
                return;
            string localPath = Path.Combine(_iPod.Session.TempFilesPath, "ArtworkDB");
            _iPod.FileSystem.CopyFileFromDevice(DevicePath, localPath);
            byte[] data = File.ReadAllBytes(localPath);
            if (data.Length < 12 || Encoding.ASCII.GetString(data, 0, 4) != "mhfd" || BitConverter.ToInt32(data, 8) > data.Length)
                throw new InvalidDataException("ArtworkDB is damaged.");
            _data = data;
        }

        public void Save()
        {
            if (_data == null)
                return;
            string localPath = Path.Combine(_iPod.Session.TempFilesPath, "ArtworkDB");
            File.WriteAllBytes(localPath, _data);
            if (_iPod.FileSystem.FileExists(DevicePath))
                _iPod.FileSystem.DeleteFile(DevicePath);
            _iPod.FileSystem.CopyFileToDevice(localPath, DevicePath);
        }
    }

    /// <summary>An image format the device shows artwork or photos in.</summary>
    public class SupportedArtworkFormat
    {
    }
}
