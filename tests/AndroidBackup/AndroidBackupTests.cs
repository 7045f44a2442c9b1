using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using calriVio.AndroidCore.Backup;
using calriVio.AndroidCore.Backup.Utils;
using calriVio.Utilities.FileOperation;
using Google.Protobuf;
using PhoneTrans.Enums.DeviceData;
using Tests.Internet;
using Xunit;

namespace Tests.AndroidBackup
{
    /// <summary>
    /// calriVio.AndroidCore.Backup fetches what it backs up from the phone app over HTTP; a local server on 127.0.0.1
    /// stands for the phone app (its /backup/* category replies and the file downloads).
    /// </summary>
    public class AndroidBackupTests
    {
        private static readonly byte[] Picture = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();

        private static void PhoneApp(HttpListenerContext context)
        {
            var reply = new SELLEVEXDevice();
            switch (context.Request.Url.AbsolutePath)
            {
                case "/backup/contact":
                    var contact = new SELLEVEXContact { CFullName = new SELLEVEXLabelValue { Value = "Ann Lee" } };
                    reply.Contact.Add(contact);
                    break;
                case "/backup/photo":
                    var album = new SELLEVEXAlbum { AName = "Camera" };
                    album.Photo.Add(new SELLEVEXAlbum.Types.Photo { PName = "a.jpg", PUrl = "/storage/emulated/0/DCIM/Camera/a.jpg", PDownloadUrl = "/download/a.jpg", PSize = Picture.Length });
                    album.Photo.Add(new SELLEVEXAlbum.Types.Photo { PName = "gone.jpg", PUrl = "/storage/emulated/0/DCIM/Camera/gone.jpg", PDownloadUrl = "/download/gone.jpg", PSize = 10 });
                    reply.Album.Add(album);
                    break;
                case "/backup/info":
                    reply.Info = new SELLEVEXInfo();
                    break;
                case "/download/a.jpg":
                    context.Response.ContentLength64 = Picture.Length;
                    context.Response.OutputStream.Write(Picture, 0, Picture.Length);
                    context.Response.Close();
                    return;
                default:
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
            }
            byte[] bytes = reply.ToByteArray();
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The .list file's records, read as QueryBackup (PhoneTrans.Query.Android) reads them.</summary>
        private static SELLEVEXDevice List(string folder, string name)
        {
            return SELLEVEXDevice.Parser.ParseFrom(FileTool.ReadFile(Path.Combine(folder, name)));
        }

        [Fact]
        public void StartBackup_PacksThePhonesContactsPhotosAndInfoIntoABakWithTheirListFiles()
        {
            string backupFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "AndroidBackup");
            string unpacked = backupFolder + "-read";
            using (var phone = new LocalServer(PhoneApp))
            {
                var backup = new calriVio.AndroidCore.Backup.AndroidBackup(phone.Address.Substring("http://".Length), backupFolder);
                bool completed = false;
                string bak = null;
                backup.CompleteEvent += (done, path) => { completed = done; bak = path; };

                backup.StartBackup(MenuItemCategory.Contact | MenuItemCategory.File_Image);

                Assert.True(completed);
                Assert.Equal(backupFolder + ".bak", bak);
                ZipFile.ExtractToDirectory(bak, unpacked);
            }

            Assert.Equal(new[] { "Album.list", "Contact.list", "Info.list" },
                Directory.GetFiles(unpacked, "*.list").Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("Ann Lee", List(unpacked, "Contact.list").Contact.Single().CFullName.Value);
            Assert.NotNull(List(unpacked, "Info.list").Info);
            Assert.Equal("Camera", List(unpacked, "Album.list").Album.Single().AName);
            // Only the photo that downloaded is listed, with its place inside the backup.
            var photo = List(unpacked, "Album.list").Album.Single().Photo.Single();
            Assert.Equal("a.jpg", photo.PName);
            Assert.Equal("/Card/Photos/DCIM/Camera/a.jpg", photo.PPath);
            Assert.Equal(Picture, File.ReadAllBytes(Path.Combine(unpacked, "Card", "Photos", "DCIM", "Camera", "a.jpg")));
        }

        [Fact]
        public void StartBackup_KeepsAPhotoOfTheSdcard0Root_InAFolderWithAPlusSign()
        {
            string backupFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Android+Backup");
            string unpacked = backupFolder + "-read";
            using (var phone = new LocalServer(context =>
            {
                if (context.Request.Url.AbsolutePath != "/backup/photo")
                {
                    PhoneApp(context);
                    return;
                }
                var reply = new SELLEVEXDevice();
                var album = new SELLEVEXAlbum();
                album.Photo.Add(new SELLEVEXAlbum.Types.Photo { PName = "a.jpg", PUrl = "/storage/sdcard0/DCIM/a.jpg", PDownloadUrl = "/download/a.jpg", PSize = Picture.Length });
                reply.Album.Add(album);
                byte[] bytes = reply.ToByteArray();
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }))
            {
                var backup = new calriVio.AndroidCore.Backup.AndroidBackup(phone.Address.Substring("http://".Length), backupFolder);
                string bak = null;
                backup.CompleteEvent += (done, path) => bak = path;

                backup.StartBackup(MenuItemCategory.File_Image);

                ZipFile.ExtractToDirectory(bak, unpacked);
            }

            Assert.Equal("/Card/Photos/DCIM/a.jpg", List(unpacked, "Album.list").Album.Single().Photo.Single().PPath);
            Assert.Equal(Picture, File.ReadAllBytes(Path.Combine(unpacked, "Card", "Photos", "DCIM", "a.jpg")));
        }

        [Fact]
        public void GetAndroidFolder_KeepsAOneLevelFolder()
        {
            Assert.Equal("DCIM", "/storage/emulated/0/DCIM/a.jpg".GetAndroidFolder());
            Assert.Equal("", "/storage/emulated/0/a.jpg".GetAndroidFolder());
        }
    }
}
