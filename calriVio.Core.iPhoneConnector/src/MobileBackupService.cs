/*
 * The computer's side of the device's backup service (com.apple.mobilebackup2): started on the
 * device (StartBackupService), it agrees the DeviceLink version and says Hello (ServiceReadyStatus),
 * then MobileBackup2 asks for a backup or a restore and serves the device's requests from and into
 * the backup folder (sending and receiving files, listing, making, moving, copying and removing
 * items, free space) until the device reports the result. Progress, errors and completion are
 * raised as events. CreateInfoPlist writes a backup's Info.plist from the device's values.
 */
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace calriVio.Core.iPhoneConnector
{
    public class MobileBackupService
    {
        private const string EmptyParameter = "___EmptyParameterString___";
        private const byte DataCode = 0x0C;
        private const byte SuccessCode = 0x00;
        private const byte ErrorCode = 0x06;

        private readonly IPhone _iphone;
        private ServiceClient _client;
        private bool _stopped;

        public MobileBackupService(IPhone iphone)
        {
            _iphone = iphone;
        }

        /// <summary>The share of the work done, from 0 to 1.</summary>
        public event Action<double> ProgressValueEvent;

        /// <summary>The device's error code and description when a backup or restore fails.</summary>
        public event Action<int, string> ProgressErrorMessageEvent;

        public event Action<bool> BackUpCompleteEvent;

        public event Action<bool> RestoreCompleteEvent;

        /// <summary>Whether the service started on the device.</summary>
        public bool BackupServiceStatus { get; private set; }

        /// <summary>Whether the service answered the version exchange and Hello, ready for MobileBackup2.</summary>
        public bool ServiceReadyStatus { get; private set; }

        /// <summary>The password of an encrypted backup being restored; empty when it has none.</summary>
        public string BackupPassword { get; set; }

        public void StartBackupService()
        {
            _client = new ServiceClient(_iphone);
            int ret = _client.Start("com.apple.mobilebackup2");
            BackupServiceStatus = ret == 0;
            if (!BackupServiceStatus)
            {
                Trace.TraceError("Start backup service failed: " + ret);
                return;
            }
            List<object> version = Receive();
            if (version?.FirstOrDefault() as string == "DLMessageVersionExchange" && version.Count > 1
                && Send(new List<object> { "DLMessageVersionExchange", "DLVersionsOk", version[1] })
                && Receive()?.FirstOrDefault() as string == "DLMessageDeviceReady")
            {
                var hello = new Dictionary<string, object> { { "MessageName", "Hello" }, { "SupportedProtocolVersions", new List<object> { 2.0, 2.1 } } };
                ServiceReadyStatus = Send(new List<object> { "DLMessageProcessMessage", hello })
                    && Receive() is List<object> answer && answer.Count > 1 && answer[1] is Dictionary<string, object> result
                    && Convert.ToInt64(result.TryGetValue("ErrorCode", out object code) ? code : -1L) == 0;
            }
        }

        /// <summary>Ends the service; a backup or restore under way stops.</summary>
        public void StopBackupService()
        {
            _stopped = true;
            _client?.Close();
        }

        /// <summary>
        /// Backs the device up into backupDir (a folder named by its UDID), or restores it from
        /// backupDir\backupFolderName. isFull: a full backup, or a restore of the system files too;
        /// isReboot: the device restarts after a restore. dataType other than ALL restores the
        /// backed-up data over the device's own, keeping its settings and system files.
        /// </summary>
        public void MobileBackup2(ExcuteEnum excute, string backupDir, string backupFolderName, bool isFull, BackupTypeEnum dataType, bool isReboot)
        {
            bool isBackup = excute == ExcuteEnum.EXCUTE_BACKUP;
            string udid = _iphone.GetDeviceUUID();
            Dictionary<string, object> options;
            if (isBackup)
            {
                options = new Dictionary<string, object> { { "ForceFullBackup", isFull } };
            }
            else
            {
                bool whole = dataType == BackupTypeEnum.ALL;
                options = new Dictionary<string, object>
                {
                    { "RestoreSystemFiles", isFull && whole },
                    { "RestorePreserveSettings", !whole },
                    { "RestoreShouldReboot", isReboot },
                    { "RemoveItemsNotRestored", false },
                };
                if (!string.IsNullOrEmpty(BackupPassword))
                {
                    options.Add("Password", BackupPassword);
                }
            }
            var request = new Dictionary<string, object>
            {
                { "MessageName", isBackup ? "Backup" : "Restore" },
                { "TargetIdentifier", udid },
                { "SourceIdentifier", isBackup ? udid : backupFolderName },
                { "Options", options },
            };
            bool result = ServiceReadyStatus && Send(new List<object> { "DLMessageProcessMessage", request }) && Serve(backupDir);
            if (isBackup)
                BackUpCompleteEvent?.Invoke(result);
            else
                RestoreCompleteEvent?.Invoke(result);
        }

        /// <summary>
        /// Changes the password of the device's encrypted backups: an empty new password turns the
        /// encryption off, an empty old one turns it on. True when the device reports success.
        /// </summary>
        public bool ChangePassword(string oldPassword, string newPassword)
        {
            var request = new Dictionary<string, object>
            {
                { "MessageName", "ChangePassword" },
                { "TargetIdentifier", _iphone.GetDeviceUUID() },
            };
            if (!string.IsNullOrEmpty(oldPassword))
            {
                request.Add("OldPassword", oldPassword);
            }
            if (!string.IsNullOrEmpty(newPassword))
            {
                request.Add("NewPassword", newPassword);
            }
            return ServiceReadyStatus && Send(new List<object> { "DLMessageProcessMessage", request }) && Serve(Path.GetTempPath());
        }

        public bool CreateInfoPlist(string path)
        {
            return CreateInfoPlist(path, BackupTypeEnum.ALL, false);
        }

        /// <summary>
        /// Writes a backup's Info.plist at path from the device's values (every kind of backup
        /// gets the same); withApplications adds the ids of the user apps. False when it can't be
        /// written.
        /// </summary>
        public bool CreateInfoPlist(string path, BackupTypeEnum dataType, bool withApplications)
        {
            Dictionary<string, object> values = _iphone.IPhoneProperty;
            string Value(string key) => values.TryGetValue(key, out object value) && value != null ? value.ToString() : "";
            string udid = _iphone.GetDeviceUUID() ?? "";
            var info = new Dictionary<string, object>
            {
                { "Build Version", Value("BuildVersion") },
                { "Device Name", Value("DeviceName") },
                { "Display Name", Value("DeviceName") },
                { "GUID", Guid.NewGuid().ToString("N").ToUpper() },
                { "Last Backup Date", DateTime.Now },
                { "Product Type", Value("ProductType") },
                { "Product Version", Value("ProductVersion") },
                { "Serial Number", Value("SerialNumber") },
                { "Target Identifier", udid },
                { "Target Type", "Device" },
                { "Unique Identifier", udid.ToUpper() },
            };
            if (withApplications)
            {
                info.Add("Installed Applications", (_iphone.AgentReadAppsInfo() ?? new Dictionary<string, object>()).Keys.Cast<object>().ToList());
            }
            return PListReadWrite.WritePlist(info, path);
        }

        #region DeviceLink

        /// <summary>Answers the device's requests until it reports its result; true when that is success.</summary>
        private bool Serve(string root)
        {
            while (!_stopped)
            {
                List<object> message = Receive();
                string name = message?.FirstOrDefault() as string;
                if (name == null)
                {
                    ProgressErrorMessageEvent?.Invoke(-1, "The backup service stopped answering.");
                    return false;
                }
                if (name == "DLMessageDownloadFiles" || name == "DLMessageUploadFiles")
                {
                    if (message.Count > 3 && message[3] is double progress)
                    {
                        ProgressValueEvent?.Invoke(progress / 100);
                    }
                }
                switch (name)
                {
                    case "DLMessageDownloadFiles":
                        SendFiles(root, message[1] as List<object>);
                        break;
                    case "DLMessageUploadFiles":
                        ReceiveFiles(root);
                        break;
                    case "DLMessageGetFreeDiskSpace":
                        Status(0, new DriveInfo(Path.GetPathRoot(Path.GetFullPath(root))).AvailableFreeSpace);
                        break;
                    case "DLContentsOfDirectory":
                        Status(0, Contents(Local(root, message[1] as string)));
                        break;
                    case "DLMessageCreateDirectory":
                        Status(Run(() => Directory.CreateDirectory(Local(root, message[1] as string))));
                        break;
                    case "DLMessageMoveFiles":
                    case "DLMessageMoveItems":
                        Status(Run(() =>
                        {
                            foreach (var pair in (Dictionary<string, object>)message[1])
                            {
                                Move(Local(root, pair.Key), Local(root, pair.Value as string));
                            }
                        }));
                        break;
                    case "DLMessageRemoveFiles":
                    case "DLMessageRemoveItems":
                        Status(Run(() =>
                        {
                            foreach (string item in ((List<object>)message[1]).OfType<string>())
                            {
                                Delete(Local(root, item));
                            }
                        }));
                        break;
                    case "DLMessageCopyItem":
                        Status(Run(() => Copy(Local(root, message[1] as string), Local(root, message[2] as string))));
                        break;
                    case "DLMessageProcessMessage":
                        var result = message.Count > 1 ? message[1] as Dictionary<string, object> : null;
                        long code = Convert.ToInt64(result != null && result.TryGetValue("ErrorCode", out object value) ? value : 0L);
                        if (code != 0)
                        {
                            ProgressErrorMessageEvent?.Invoke((int)code, result.TryGetValue("ErrorDescription", out object text) ? text?.ToString() : "");
                            return false;
                        }
                        ProgressValueEvent?.Invoke(1);
                        return true;
                    case "DLMessageDisconnect":
                        return false;
                    default:
                        Status(-1);
                        break;
                }
            }
            return false;
        }

        /// <summary>Sends the files the device asks for: each as its name, data blocks and an end code.</summary>
        private void SendFiles(string root, List<object> files)
        {
            var errors = new Dictionary<string, object>();
            foreach (string file in (files ?? new List<object>()).OfType<string>())
            {
                SendRaw(Length(Encoding.UTF8.GetBytes(file)));
                string local = Local(root, file);
                if (!File.Exists(local))
                {
                    errors[file] = new Dictionary<string, object> { { "DLFileErrorString", "No such file" }, { "DLFileErrorCode", -6L } };
                    SendBlock(ErrorCode, Encoding.UTF8.GetBytes("No such file"));
                    continue;
                }
                using (var stream = File.OpenRead(local))
                {
                    var buffer = new byte[32768];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        SendBlock(DataCode, buffer.Take(count).ToArray());
                    }
                }
                SendBlock(SuccessCode, new byte[0]);
            }
            SendRaw(new byte[4]);
            if (errors.Count == 0)
                Status(0);
            else
                Status(-13, errors, "Multi status");
        }

        /// <summary>Receives the files the device sends: each as its name, then data blocks up to an end code.</summary>
        private void ReceiveFiles(string root)
        {
            while (!_stopped)
            {
                string name = ReceiveName();
                if (name == null)
                {
                    break;
                }
                string file = ReceiveName();
                if (file == null)
                {
                    break;
                }
                string local = Local(root, file);
                Directory.CreateDirectory(Path.GetDirectoryName(local));
                using (var stream = File.Create(local))
                {
                    while (true)
                    {
                        byte[] header = _client.ReceiveBytes(5);
                        if (header == null)
                        {
                            return;
                        }
                        int length = ((header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3]) - 1;
                        byte[] data = length > 0 ? _client.ReceiveBytes(length) : new byte[0];
                        if (header[4] == DataCode && data != null)
                        {
                            stream.Write(data, 0, data.Length);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            Status(0);
        }

        /// <summary>A name the device sends behind its length; null at the list's end (length 0).</summary>
        private string ReceiveName()
        {
            byte[] header = _client.ReceiveBytes(4);
            int length = header == null ? 0 : (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            byte[] name = length > 0 ? _client.ReceiveBytes(length) : null;
            return name == null ? null : Encoding.UTF8.GetString(name);
        }

        private static Dictionary<string, object> Contents(string folder)
        {
            var contents = new Dictionary<string, object>();
            if (Directory.Exists(folder))
            {
                foreach (FileSystemInfo item in new DirectoryInfo(folder).GetFileSystemInfos())
                {
                    contents[item.Name] = new Dictionary<string, object>
                    {
                        { "DLFileType", item is DirectoryInfo ? "DLFileTypeDirectory" : "DLFileTypeRegular" },
                        { "DLFileSize", item is FileInfo file ? file.Length : 0L },
                        { "DLFileModificationDate", item.LastWriteTime },
                    };
                }
            }
            return contents;
        }

        private static void Move(string source, string target)
        {
            Delete(target);
            if (Directory.Exists(source))
                Directory.Move(source, target);
            else if (File.Exists(source))
                File.Move(source, target);
        }

        private static void Copy(string source, string target)
        {
            if (File.Exists(source))
            {
                File.Copy(source, target, true);
                return;
            }
            Directory.CreateDirectory(target);
            foreach (FileSystemInfo item in new DirectoryInfo(source).GetFileSystemInfos())
            {
                Copy(item.FullName, Path.Combine(target, item.Name));
            }
        }

        private static void Delete(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
            else if (File.Exists(path))
                File.Delete(path);
        }

        private static int Run(Action action)
        {
            try
            {
                action();
                return 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Trace.TraceError("Backup file operation failed: " + ex.Message);
                return -1;
            }
        }

        private static string Local(string root, string path)
        {
            return Path.Combine(root, (path ?? "").Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
        }

        private void Status(int code, object value = null, string description = EmptyParameter)
        {
            Send(new List<object> { "DLMessageStatusResponse", (long)code, description, value ?? new Dictionary<string, object>() });
        }

        private void SendBlock(byte code, byte[] data)
        {
            var block = new byte[5 + data.Length];
            int length = data.Length + 1;
            block[0] = (byte)(length >> 24);
            block[1] = (byte)(length >> 16);
            block[2] = (byte)(length >> 8);
            block[3] = (byte)length;
            block[4] = code;
            Array.Copy(data, 0, block, 5, data.Length);
            SendRaw(block);
        }

        /// <summary>length of data as four big-endian bytes, followed by data.</summary>
        private static byte[] Length(byte[] data)
        {
            return ServiceClient.Length(data);
        }

        private void SendRaw(byte[] data)
        {
            _client.SendBytes(data);
        }

        private bool Send(List<object> message)
        {
            return _client != null && _client.SendBytes(Length(PListReadWrite.writeBinary(message)));
        }

        private List<object> Receive()
        {
            return _client?.Receive() as List<object>;
        }

        #endregion
    }
}
