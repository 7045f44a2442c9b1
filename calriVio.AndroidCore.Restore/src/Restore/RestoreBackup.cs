/*
 * Loads the protobuf .list files in a backup folder into one SELLEVEXDevice, sorts the chosen
 * categories into media files and record lists, and uploads both to the device's IP over HTTP.
 * StartRestore runs the steps in order: it parses the lists, expands the category flags with
 * GetRestoreType, then calls RestoreData, which runs UploadFileData before UploadInfoData. In
 * trial mode each category is capped at ApplicationTool._limitCount items, and CheckLimit trims
 * the shared _userData in place before each record list is sent. Counts go to ResultDataManager,
 * and the ITransfer events report error codes, byte progress and the final outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO;
using System.Diagnostics;

using Google.Protobuf.Collections;
using Google.Protobuf;
using calriVio.AndroidCore.Restore.Interface;
using calriVio.Utilities.ThreadInvoke;
using PhoneTrans.Enums.DeviceData;
using calriVio.Utilities.Extensions;
using calriVio.Utilities.ThreadOperation;
using calriVio.AndroidCore.Android.Communicate.Restore;
using calriVio.Utilities.PTApplication;
using calriVio.DeviceConnectionManage;
using calriVio.Utilities.FileOperation;

namespace calriVio.AndroidCore.Restore.Restore
{
    /// <summary>
    /// Inherits IsSkip and CheckThread from ThreadControl, and UploadFileData checks them before
    /// each file upload.
    /// </summary>
    public class RestoreBackup:ThreadControl, ITransfer
    {
        /// <summary>
        /// Looked up once from the serial number in the constructor, and every HttpRestore is built
        /// with it.
        /// </summary>
        private string _ip;
        /// <summary>
        /// Passed unchanged to every HttpRestore.
        /// </summary>
        private bool _merge;
        /// <summary>
        /// Root folder of the .list files; media paths stored inside the lists are resolved
        /// relative to it.
        /// </summary>
        private string _backupPath;
        private SELLEVEXDevice _userData;//anroid类型实体

        /// <summary>
        /// Rebuilt by GetRestoreType on each StartRestore, and its order sets the order in which
        /// RestoreData queues uploads.
        /// </summary>
        public List<MenuItemCategory> RestoreTypes { get; set; }
        public event Action<bool> TransferCompleteEvent;
        /// <summary>
        /// Receives 1001 when the backup folder is missing and 1002 for any other exception during
        /// the restore.
        /// </summary>
        public event Action<int> TransferErrorEvent;
        /// <summary>
        /// Arguments are the name of the file that just sent bytes and the percentage of all queued
        /// bytes sent so far.
        /// </summary>
        public event Action<string, double> TransferProgressEvent;
     

        public RestoreBackup(string serialNumber, bool merge, string backupPath)
        {
            this._ip = DeviceManager.Instance.GetAndroidIpAdress(serialNumber);
            this._merge = merge;
            this._backupPath = backupPath;        
            // Created here and again before each StartRestore reads the lists, so a second
            // StartRestore on the same instance starts from empty lists.
            _userData = new SELLEVEXDevice();
        }

        public void StartRestore()
        {
            // Calendar is the one category that GetRestoreType checks but this mask does not set.
            MenuItemCategory restoreType = MenuItemCategory.DATA_TYPE_APP | MenuItemCategory.DATA_TYPE_VOICE_MEMO
                | MenuItemCategory.DATA_TYPE_CALL | MenuItemCategory.DATA_TYPE_CONTACT
                | MenuItemCategory.DATA_TYPE_DOCUMENT | MenuItemCategory.DATA_TYPE_APK
                | MenuItemCategory.DATA_TYPE_ZIP | MenuItemCategory.DATA_TYPE_EBOOK
                | MenuItemCategory.DATA_TYPE_PHOTO_LIBRARY | MenuItemCategory.DATA_TYPE_Ringtone
                | MenuItemCategory.DATA_TYPE_SMS | MenuItemCategory.DATA_TYPE_MOVIE;

            this.StartRestore(restoreType);
        }

        /// <summary>
        /// Start the restore
        /// </summary>
        public void StartRestore(MenuItemCategory restoreType)
        {
            // When the folder is missing, this reports error 1001, then completion false, and
            // reads nothing.
            if (!_backupPath.IsExistsFolder())
            {
                TransferErrorEvent?.Invoke(1001);
                TransferCompleteEvent?.Invoke(false);
                return;
            }

            try
            {
                _userData = new SELLEVEXDevice();
                // Only the top level of the folder is scanned, and each .list file is read as a
                // whole serialized SELLEVEXDevice.
                foreach (string filePath in Directory.GetFiles(_backupPath))
                {
                   
                    if (filePath.EndsWith(".list"))
                    {
                        try
                        {
                            // Only the field that matches the file name is copied, so Contact.list
                            // adds just its Contact entries even if other fields hold data.
                            var app = SELLEVEXDevice.Parser.ParseFrom(FileTool.ReadFile(filePath));
                            switch (filePath.GetFileName())
                            {
                                case "Apk.list":
                                    _userData.Apk.AddRange(app.Apk);
                                    break;
                                case "Document.list":
                                    _userData.Document.AddRange(app.Document);
                                    break;
                                case "Book.list":
                                    _userData.Book.AddRange(app.Book);
                                    break;
                                case "Zip.list":
                                    _userData.Zipped.AddRange(app.Zipped);
                                    break;
                                case "App.list":
                                    _userData.App.AddRange(app.App);
                                    break;
                                case "Audio.list":
                                    _userData.Audio.AddRange(app.Audio);
                                    break;
                                case "Ringtone.list":
                                    _userData.Ringtone.AddRange(app.Ringtone);
                                    break;
                                case "SMSChat.list":
                                    _userData.SmsChat.AddRange(app.SmsChat);
                                    break;
                                case "Contact.list":
                                    _userData.Contact.AddRange(app.Contact);
                                    break;
                                case "CalendarAccount.list":
                                    _userData.Account.AddRange(app.Account);
                                    break;
                                case "CallContact.list":
                                    _userData.CallContact.AddRange(app.CallContact);
                                    break;
                                case "Video.list":
                                    _userData.Video.AddRange(app.Video);
                                    break;
                                case "Album.list":
                                    _userData.Album.AddRange(app.Album);
                                    break;
                                case "Info.list":
                                    // Info replaces the current value instead of appending, and
                                    // names not listed above are ignored by the default case.
                                    _userData.Info = app.Info;
                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A list that fails to read or parse is logged and skipped, and the
                            // restore goes on with the other files.
                            Trace.TraceError("read <" + filePath + ">'s data failed: " + ex.Message);
                        }
                    }
                }

                // Must run after parsing and before RestoreData, which iterates RestoreTypes.
                this.GetRestoreType(restoreType);

                this.RestoreData();

                // Raised as true once RestoreData returns, even if some uploads failed; per-item
                // results reach only ResultDataManager.
                TransferCompleteEvent?.Invoke(true);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Read backup file error: " + ex.Message);
                TransferErrorEvent?.Invoke(1002);
                TransferCompleteEvent?.Invoke(false);
            }          
        }

        /// <summary>
        /// Gets the restore type.
        /// </summary>
        /// <param name="dataType"></param>
        private void GetRestoreType(MenuItemCategory dataType)
        {
            // Splits the mask into single flags in a fixed order: APK, app, voice memo, calendar,
            // call, contact, document, ebook, photo, ringtone, movie, zip, SMS. For example,
            // DATA_TYPE_SMS | DATA_TYPE_APK gives [APK, SMS], and flags not tested here are
            // dropped.
            RestoreTypes = new List<MenuItemCategory>();
            if ((dataType & MenuItemCategory.DATA_TYPE_APK) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_APK);
            }

            if ((dataType & MenuItemCategory.DATA_TYPE_APP) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_APP);
            }

            if ((dataType & MenuItemCategory.DATA_TYPE_VOICE_MEMO) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_VOICE_MEMO);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_CALENDAR) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_CALENDAR);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_CALL) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_CALL);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_CONTACT) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_CONTACT);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_DOCUMENT) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_DOCUMENT);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_EBOOK) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_EBOOK);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_PHOTO_LIBRARY) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_PHOTO_LIBRARY);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_Ringtone) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_Ringtone);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_MOVIE) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_MOVIE);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_ZIP) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_ZIP);
            }
            if ((dataType & MenuItemCategory.DATA_TYPE_SMS) != 0)
            {
                RestoreTypes.Add(MenuItemCategory.DATA_TYPE_SMS);
            }
        }

        private void RestoreData()
        {
            // Sorts each selected category into file uploads, each a pair of a source path
            // relative to the backup folder and a destination path, or into a record list keyed by
            // category. SMS adds to both: its chat list goes to infos and its attachments go to
            // fileList.
            var isFreeTrial = ApplicationTool._isFreeTrialVersion;
            List<string[]> fileList = new List<string[]>();
            Dictionary<MenuItemCategory, string> infos = new Dictionary<MenuItemCategory, string>();
            foreach (MenuItemCategory dataType in RestoreTypes)
            {
                // The cap resets for each category, so with a limit of 10 a trial restores up to
                // 10 documents and also up to 10 videos.
                int limitCount = ApplicationTool._limitCount;
                switch (dataType)
                {
                    case MenuItemCategory.DATA_TYPE_CONTACT:

                        infos.Add(dataType, "Contact.list");
                        break;
                    case MenuItemCategory.DATA_TYPE_CALENDAR:

                        infos.Add(dataType, "CalendarAccount.list");
                        break;
                    case MenuItemCategory.DATA_TYPE_CALL:

                        infos.Add(dataType, "CallContact.list");
                        break;
                    case MenuItemCategory.DATA_TYPE_SMS:
                        infos.Add(dataType, "SMSChat.list");
                        // Attachments are not counted against the trial cap, so every attachment
                        // of every message is queued.
                        _userData.SmsChat?.ToList().ForEach(I =>
                        {
                            I.SmsMessage?.ToList().ForEach(A =>
                            {
                                A.Attachment?.ToList().ForEach(Q =>
                                {
                                
                                        // Replace removes every occurrence of "Card" in the path,
                                        // not only a leading one.
                                        fileList.Add(new[] { Q.APath, Q.APath.Replace("Card", "") });
                                });
                            
                            });
                        });
                      
                        break;
                    case MenuItemCategory.DATA_TYPE_VOICE_MEMO:

                        _userData.Audio?.ToList().ForEach(I =>
                        {
                            // When the cap reaches zero, the remaining items are skipped; with a
                            // limit of 3 and 5 audio items, the first 3 are queued.
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;


                            // Removes the Card/Musics prefix in either separator style, so
                            // Card/Musics/a.mp3 is sent to /a.mp3.
                            fileList.Add(new[] { I.MPath, I.MPath.Replace(@"Card/Musics", "").Replace(@"Card\Musics", "") });
                        });
                   
                        break;
                    case MenuItemCategory.DATA_TYPE_DOCUMENT:

                        _userData.Document?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.DPath, I.DPath.Replace(@"Card/Documents", "").Replace(@"Card\Documents", "") });
                        });
                      
                        break;
                    case MenuItemCategory.DATA_TYPE_EBOOK:
                        _userData.Book?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.DPath, I.DPath.Replace(@"Card/Books", "").Replace(@"Card\Books", "") });
                        });
                        break;
                    case MenuItemCategory.DATA_TYPE_PHOTO_LIBRARY:
                        _userData.Album?.ToList().ForEach(I =>
                        {
                            // Skips whole albums once the cap is used up.
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            // The cap counts photos, not albums: with a limit of 4 and two albums
                            // of 3 photos, the first album gives 3 and the second gives 1.
                            I.Photo?.ToList().ForEach(Q =>
                            {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { Q.PPath, Q.PPath.Replace(@"Card/Photos", "")
                                            .Replace(@"Card\Photos", "") });
                            });
                        });
                    
                        break;
                    case MenuItemCategory.DATA_TYPE_Ringtone:
                        _userData.Ringtone?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.MPath, I.MPath.Replace(@"Card", "") });
                        });
                  
                        break;
                    case MenuItemCategory.DATA_TYPE_MOVIE:
                      
                        _userData.Video?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.MPath, I.MPath.Replace(@"Card/Videos", "").Replace(@"Card\Videos", "") });
                        });

                        break;
                    case MenuItemCategory.DATA_TYPE_ZIP:

                        _userData.Zipped?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.DPath, I.DPath.Replace(@"Card/Zips", "").Replace(@"Card\Zips", "") });
                        });

                        break;
                    case MenuItemCategory.DATA_TYPE_APP:
                        _userData.App?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            // As with ringtones, every "Card" in the path is removed.
                            fileList.Add(new[] { I.APath, I.APath.Replace("Card", "") });
                        });
                        break;
                    case MenuItemCategory.DATA_TYPE_APK:
                        _userData.Apk?.ToList().ForEach(I =>
                        {
                            if (isFreeTrial && limitCount <= 0)
                            {
                                return;
                            }
                            limitCount--;

                            fileList.Add(new[] { I.DPath, I.DPath.Replace(@"Card/Apks", "")
                                            .Replace(@"Card\Apks", "") });
                        });
                        break;
                }
            }

            // Runs after every category has been sorted, sending media first and then record
            // lists.
            this.UploadFileData(fileList);
            this.UploadInfoData(infos);
        }

        private void UploadInfoData(Dictionary<MenuItemCategory, string> infos)
        {
            // Uploads each record list with a new task id and adds the items it carried to the
            // success count: contacts, calendar events summed over accounts, call history entries
            // summed over call contacts, or SMS chats. A failed upload adds nothing, and no total
            // count is added here.
            HttpRestore httpRestore = new HttpRestore(this._ip, this._merge);

            int success = 0;



            infos?.ToList().ForEach(I =>
            {
                string path = this._backupPath;
                // In trial mode this points path to a temporary folder that holds a trimmed copy
                // of the list; otherwise path stays the backup folder.
                CheckLimit(ref path, I.Key, I.Value);


                if (httpRestore.UploadInfo(Guid.NewGuid().ToString("N"), I.Key, path, I.Value))
                {
                    // Counts are read after CheckLimit has trimmed _userData, so a trial limit of
                    // 5 with 8 contacts adds 5.
                    switch (I.Key)
                    {
                        case MenuItemCategory.DATA_TYPE_CONTACT:
                            success += _userData.Contact.Count;
                            break;
                        case MenuItemCategory.DATA_TYPE_CALENDAR:
                            success += _userData.Account.Sum(p => p.Event.Count);
                            break;
                        case MenuItemCategory.DATA_TYPE_CALL:
                            success += _userData.CallContact.Sum(p => p.History.Count);
                            break;
                        case MenuItemCategory.DATA_TYPE_SMS:
                            success += _userData.SmsChat.Count;
                            break;
                    }
                }
            });

            ResultDataManager.Instance.AddSuccessCount(success);
        }

        /// <summary>
        /// 限制 删除
        /// </summary>
        private void CheckLimit(ref string backupPath, MenuItemCategory category, string fileName)
        {
            // Acts only in trial mode. It removes entries past the limit from _userData itself,
            // copies what remains into a new SELLEVEXDevice, and saves that under the same file name in
            // a new cache folder, which backupPath then points to.
            var isFreeTrial = ApplicationTool._isFreeTrialVersion;
            var maxCount = ApplicationTool._limitCount;

            if (!isFreeTrial)
            {
                return;
            }

            backupPath = Path.Combine(ApplicationTool.GetApplicationCachePath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(backupPath);
            SELLEVEXDevice data = new SELLEVEXDevice();

            string path = Path.Combine(backupPath, fileName);

            switch (category)
            {
                case MenuItemCategory.DATA_TYPE_CONTACT:
                    // Keeps the first maxCount entries; after each removal i steps back so the
                    // item that moved into index i is checked. With a limit of 2 and 4 contacts,
                    // indexes 0 and 1 stay and the last two are removed.
                    for (int i = 0; i < _userData.Contact.Count; i++)
                    {
                        if (maxCount <= 0)
                        {
                            _userData.Contact.RemoveAt(i);
                            i--;
                        }
                        else
                            maxCount--;
                    }
                    data.Contact.AddRange(_userData.Contact);
                    break;
                case MenuItemCategory.DATA_TYPE_CALL:
                    // Call contacts and their history entries share one budget. With a limit of 3,
                    // contact A with 2 calls keeps both, contact B with 2 keeps 1, and any later
                    // contact is removed entirely.
                    for (int i = 0; i < _userData.CallContact.Count; i++)
                    {
                        if (maxCount <= 0)
                        {
                            _userData.CallContact.RemoveAt(i);
                            i--;
                            continue;
                        }

                        for (int j = 0; j < _userData.CallContact[i].History.Count; j++)
                        {
                            if (maxCount <= 0)
                            {
                                _userData.CallContact[i].History.RemoveAt(j);
                                j--;
                            }
                            else
                                maxCount--;
                        }
                    }
                    data.CallContact.AddRange(_userData.CallContact);
                    break;
                case MenuItemCategory.DATA_TYPE_CALENDAR:
                    // Accounts are counted as whole items here, while UploadInfoData counts their
                    // events.
                    for (int i = 0; i < _userData.Account.Count; i++)
                    {
                        if (maxCount <= 0)
                        {
                            _userData.Account.RemoveAt(i);
                            i--;
                        }
                        else
                            maxCount--;
                    }
                    data.Account.AddRange(_userData.Account);
                    break;
                case MenuItemCategory.DATA_TYPE_SMS:
                    // Whole chats are trimmed, which matches how UploadInfoData counts SMS.
                    for (int i = 0; i < _userData.SmsChat.Count; i++)
                    {
                        if (maxCount <= 0)
                        {
                            _userData.SmsChat.RemoveAt(i);
                            i--;
                        }
                        else
                            maxCount--;
                    }
                    data.SmsChat.AddRange(_userData.SmsChat);
                    break;
            }

            // Serialized as an SELLEVEXDevice, the same form that StartRestore parses from the original
            // .list files.
            FileTool.SaveFile(path, data.ToByteArray());

        }
        private void UploadFileData(List<string[]> files)
        {
            // Uploads the queued files at most two at a time, blocks until all are counted or a
            // skip is seen, then records totalCount and the successes. An empty queue returns at
            // once and leaves the counts unchanged.
            if (files.Any() == false)
            {
                return;
            }      
            int totalCount = files.Count;
            double totalSize = 0;
            long dSize = 0;
            files.ForEach(p=> {
                // The leading separator is removed because Path.Combine returns a rooted second
                // argument as it is and drops _backupPath; the stripped value is written back into
                // the array.
                if (p[0].StartsWith(@"\") || p[0].StartsWith(@"/"))
                {
                    p[0] = p[0].Substring(1);
                }
                string fullPath = Path.Combine(_backupPath, p[0]);
                // A path that resolves outside the backup folder adds nothing to totalSize.
                if (!IsInsideBackupFolder(fullPath))
                {
                    return;
                }
                FileInfo file = new FileInfo(fullPath);
                if (file.Exists)
                {
                    // A missing file is left out of the byte total but still counts in totalCount.
                    totalSize += file.Length;
                }
            });

            // Two slots, so the loop blocks in WaitOne while two uploads are in flight.
            Semaphore semp = new Semaphore(2, 2);
            int currentCount = 0;
            int successsCount = 0;
            AutoResetEvent autoResetEvent = new AutoResetEvent(false);
            foreach (string[] file in files)
            {
                if (IsSkip)
                {
                    // Releases the wait below at once, so the method returns without waiting for
                    // uploads that have already started.
                    autoResetEvent.Set();
                    break;
                }
                CheckThread();

                semp.WaitOne();

                FunctionInvoke.InvokeByThread(() =>
                {
                    HttpRestore tool = new HttpRestore(this._ip, this._merge);
                    // Uses the same normalization and folder check as the size pass, so a rejected
                    // file is neither uploaded nor counted as a success.
                    string location = file[0].StartsWith(@"\") || file[0].StartsWith(@"/") ? file[0].Substring(1) : file[0];
                    location = Path.Combine(this._backupPath, location);
                    if (!IsInsideBackupFolder(location))
                    {
                        return;
                    }

                    tool.UploadSizeEvent += (taskId, copySize) =>
                    {
                        // dSize adds up bytes across concurrent uploads, so the percentage covers
                        // all files: 50 of 200 total bytes reports 25.
                        Interlocked.Add(ref dSize, (long)copySize);
                        this.TransferProgressEvent?.Invoke(Path.GetFileName(location), (dSize * 1.0 / totalSize) * 100);
                    };
                    // file[1] is the destination path built in RestoreData.
                    if (tool.UploadFile(Guid.NewGuid().ToString("N"), File.OpenRead(location), file[1]))
                    {
                        Interlocked.Increment(ref successsCount);
                    }
                }, "Android_Upload_Files", true
                , null, r =>
                {
                    // Frees a slot for the loop and counts a finished file; when the count reaches
                    // totalCount, the event is set and the WaitOne below is released.
                    semp.Release();
                    Interlocked.Increment(ref currentCount);
                    if (currentCount == totalCount)
                    {
                        autoResetEvent.Set();
                    }
                });
            }

            // Blocks the calling thread until every file is counted or a skip has set the event.
            autoResetEvent.WaitOne();
            ResultDataManager.Instance.AddTotalCount(totalCount);
            ResultDataManager.Instance.AddSuccessCount(successsCount);
        }

        private bool IsInsideBackupFolder(string location)
        {
            // Compares full paths, ignoring case, against the backup folder with a trailing
            // separator added, so C:\Backup\a.jpg passes while C:\Backup2\a.jpg and
            // C:\Backup\..\x.jpg fail. An empty backup path means the current directory.
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(_backupPath) ? "." : _backupPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(location).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Does nothing here; UploadFileData reads IsSkip itself between files.
        /// </summary>
        public override void OnThreadPaused()
        {

        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {

        }
    }
}
