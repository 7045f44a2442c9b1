/*
 * Copies the voice memo database, its -wal and -shm companions and the manifest plist from the
 * phone's /Recordings folder into the session temp folder, then reads and edits only those local
 * copies. CheckRecordingDB must run first: it fills the device file list, the local database path,
 * the manifest path and the cloud-database flag that GetRecordingFile and DeleteRecording rely on.
 * Reading builds one entry per row of ZRECORDING and, when the cloud database exists,
 * ZCLOUDRECORDING. Deleting edits the local database with four folder-count triggers dropped and
 * later recreated, deletes the recording files and manifest keys, and then replaces the database
 * and manifest on the phone with the edited local copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using calriVio.Core.iPhoneConnector;
using System.IO;
using calriVio.Utilities.PTApplication;
using calriVio.Utilities.Plist;
namespace calriVio.Core.iPhoneData.Parsers.Recordings
{
    /// <summary>
    /// One instance keeps the state of one copy of the device's recordings; the paths and flag set
    /// while copying are read by every later call, so CheckRecordingDB has to succeed before
    /// reading or deleting gives results.
    /// </summary>
    public class RecordingFile
    {
        /// <summary>
        /// Every device operation goes through this object; the constructor accepts null, and then
        /// only GetDate stays usable, with a zero time zone offset.
        /// </summary>
        private IPod _ipod;
        /// <summary>
        /// Taken from the IPod when it is not null; when it stays null, CheckRecordingDB returns
        /// false before touching anything.
        /// </summary>
        private IPhone _iphone;
        //Path of iPhone are the same no matter what version 
        private string _recordingPath = "/Recordings";

        /// <summary>
        /// Upload target for the edited manifest in DeleteRecording; unlike the database uploads,
        /// it is used without the DriveLetter prefix.
        /// </summary>
        private string recordingPlistPath = "/Recordings/AssetManifest.plist";
        
        //local file path
        private string DestinationPath = "";

        /// <summary>
        /// No matter what the version is, local file path for AssetManifest.plist 
        /// is the same as "Recordings.db" or "CloudRecordings.db".
        /// </summary>
        private string AssetManifestTempPath = "";

        private string RecordingPath = "";

        /// <summary>
        /// The /Recordings listing taken in CopyRecordingsDataBase; ReadRecording later looks up
        /// each recording's size in it, so sizes reflect the moment of copying, not the moment of
        /// reading.
        /// </summary>
        private List<IPhoneFileInfo> _fileList;
        /// <summary>
        /// Set only when CloudRecordings.db is listed; it then decides which local database becomes
        /// DestinationPath, whether ZCLOUDRECORDING is read, trimmed and re-keyed, and which
        /// database file is replaced on the phone.
        /// </summary>
        private bool isExistCloudRecordingsDB = false;//whether the CloudRecordingsDB is exsit or not
        public RecordingFile(IPod ipod)
        {
            _ipod = ipod;
            if (_ipod != null)
            {
                _iphone = _ipod.iPhoneObject;
            }
        }

        /// <summary>
        /// Check whether the Recordings.db or CloudRecordings.db is exist or not in device
        /// </summary>
        /// <returns></returns>
        public bool CheckRecordingDB()
        {
            // Without a phone object there is nothing to list or copy, so the check fails at once.
            if (_iphone == null)
                return false;

            // The && short-circuits, so copying runs only when /Recordings exists; true means a
            // local database path was recorded for later reads and deletes.
            return _iphone.ItemExists(_recordingPath) &&
                   CopyRecordingsDataBase();
        }

        /// <summary>
        /// Copy (CloudRecordings.db or Recordings.db)/(CloudRecordings.db-wal and CloudRecordings.db-shm or Recordings.db-wal and Recordings.db-shm)/AssetManifest.plist 
        /// to computer’s directory "..session.TempFilesPath/Recordings.db" or "..session.TempFilesPath/CloudRecordings.db"
        /// </summary>
        private bool CopyRecordingsDataBase()
        {
            string tempCloudRecordingDBPath = "";
            string tempRecordingDBPath = "";
            // A null or empty listing skips the copy loop; DestinationPath is then set to an empty
            // path below and the method returns false.
            _fileList = _iphone.GetItemsInDirectory(_recordingPath,
                     calriVio.Core.iPhoneConnector.DirectoryItems.None);
            if (_fileList != null && _fileList.Count > 0)
            {
                try
                {
                    foreach (IPhoneFileInfo iPhoneFile in _fileList)
                    {
                        // Any name ending in .db is copied; CloudRecordings.db is tracked
                        // separately, every other .db goes into tempRecordingDBPath, so with
                        // several such files the last one listed wins.
                        if (iPhoneFile.Name.EndsWith(".db"))
                        {
                            string detPath = "";
                            detPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            // A leftover local file of the same name is removed first; if it
                            // cannot be deleted, the copy goes to a fresh time-named subfolder
                            // instead of overwriting.
                            if (File.Exists(detPath))
                            {
                                //try to delete if exist the same file
                                detPath = DeleteFileAndCreateFolder(detPath, iPhoneFile.Name);
                            }

                            // When both databases are present, both are copied, and the cloud one
                            // is chosen later as DestinationPath.
                            if (iPhoneFile.Name == "CloudRecordings.db")
                            {
                                isExistCloudRecordingsDB = true;
                                tempCloudRecordingDBPath = detPath;
                            }
                            else
                                tempRecordingDBPath = detPath;
                            // The path is recorded before the copy; an I/O error while copying
                            // clears it again in the IOException handler below.
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, detPath);
                        }
                        else if ("Recordings.db-shm".Equals(iPhoneFile.Name))
                        {
                            // The -shm and -wal files keep the database's name plus suffix, which
                            // is where SQLite looks for a database's shared-memory and write-ahead
                            // log files when the local copy is opened, as long as both land in the
                            // same folder.
                            string detPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            if (File.Exists(detPath))
                            {
                                detPath = DeleteFileAndCreateFolder(detPath, iPhoneFile.Name);
                            }
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, detPath);
                        }
                        else if ("Recordings.db-wal".Equals(iPhoneFile.Name))
                        {
                            string detPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            if (File.Exists(detPath))
                            {
                                detPath = DeleteFileAndCreateFolder(detPath, iPhoneFile.Name);
                            }
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, detPath);
                        }
                        else if ("CloudRecordings.db-shm".Equals(iPhoneFile.Name))
                        {
                            string detPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            if (File.Exists(detPath))
                            {
                                detPath = DeleteFileAndCreateFolder(detPath, iPhoneFile.Name);
                            }
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, detPath);
                        }
                        else if ("CloudRecordings.db-wal".Equals(iPhoneFile.Name))
                        {
                            string detPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            if (File.Exists(detPath))
                            {
                                detPath = DeleteFileAndCreateFolder(detPath, iPhoneFile.Name);
                            }
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, detPath);
                        }
                        else if ("AssetManifest.plist".Equals(iPhoneFile.Name))
                        {
                            //copy plist file  to computer 
                            AssetManifestTempPath = Path.Combine(_ipod.Session.TempFilesPath, iPhoneFile.Name);
                            // The manifest path is stored in a field because DeleteFile edits this
                            // local copy and DeleteRecording uploads it back to
                            // recordingPlistPath.
                            if (File.Exists(AssetManifestTempPath))
                            {
                                AssetManifestTempPath = DeleteFileAndCreateFolder(AssetManifestTempPath, iPhoneFile.Name);
                            }
                            _iphone.CopyFileFromDevice(iPhoneFile.Path, AssetManifestTempPath);
                        }
                    }
                }
                catch(IOException ex)
                {
                    // Only the low 16 bits of the HResult are compared, so for example 0x80070070
                    // masks to 0x0070, which is 112; any other IOException is logged with its
                    // message. Either way the database paths are cleared, so the check fails.
                    if (HResultPublic(ex) == 112)
                    {
                        System.Diagnostics.Trace.TraceError("There is not enough space on the disk.");
                    }
                    else
                    {
                        System.Diagnostics.Trace.TraceError("Copy recordings to [" + _ipod.Session.TempFilesPath + "] failed. Message:" + ex.Message);
                    }
                    tempCloudRecordingDBPath = "";
                    tempRecordingDBPath = "";
                }
                catch (Exception ex)
                {
                    // Any other failure also stops the loop; files already copied stay in the temp
                    // folder and the return value still depends only on which database paths were
                    // assigned.
                    System.Diagnostics.Trace.TraceError("Copy recordings to ["+_ipod.Session.TempFilesPath+"] failed.");
                    System.Diagnostics.Trace.TraceError("StackTrace:" + ex.StackTrace);
                    System.Diagnostics.Trace.TraceError("Message:" + ex.Message);
                }
            }

            // The cloud database takes precedence, so with both Recordings.db and
            // CloudRecordings.db listed, all later reads and edits use the CloudRecordings.db
            // copy.
            if (isExistCloudRecordingsDB)
            {
                DestinationPath = tempCloudRecordingDBPath;
            }
            else
            {
                DestinationPath = tempRecordingDBPath;
            }

            // An empty path means no .db file was listed in /Recordings or copying failed with
            // an I/O error, so there is nothing to read or delete.
            if (string.IsNullOrEmpty(DestinationPath))
                return false;

            return true;
        }

        /// <summary>
        /// Finds the instance property named HResult among public and non-public properties by
        /// reflection, reads it from the exception and returns only its low 16 bits; it returns 0
        /// when the type reports no properties at all.
        /// </summary>
        public static int HResultPublic(Exception exception)
        {
            int result = 0;
            var props = exception.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if(props != null && props.Count() > 0)
            {
                // The mask keeps the code part of the HResult, so a value of 0x80070070 gives
                // 0x0070, that is 112, the value CopyRecordingsDataBase tests for.
                result = (int)props.Where(z => z.Name.Equals("HResult")).First().GetValue(exception, null) & 0xFFFF;
            }

            return result;
        }

        /// <summary>
        /// Returns the original path when the existing file could be deleted; on any failure it
        /// returns the same file name inside a subfolder of the temp folder named with the current
        /// time to the second (14 digits, year first).
        /// </summary>
        private string DeleteFileAndCreateFolder(string filePath, string fileName)
        {
            string newPath = "";
            try
            {
                File.Delete(filePath);
                newPath = filePath;
            }
            catch
            {
                // Files that fail to delete within the same second share one subfolder, so a
                // database and its -wal and -shm can stay together there.
                string newFolder = Path.Combine(_ipod.Session.TempFilesPath, DateTime.Now.ToString("yyyyMMddHHmmss"));
                if (!Directory.Exists(newFolder))
                {
                    Directory.CreateDirectory(newFolder);
                }
                newPath = Path.Combine(newFolder, fileName);
            }
            return newPath;
        }

        /// <summary>
        /// Read CloudRecordings.db(Recordings.db)- SQLite file 
        /// and AssetManifest.plist/AssetManifest.plist directory on iPhone.
        /// </summary>
        /// <param name="isReadDate"></param>
        /// <returns></returns>
        public List<RecordingEntry> GetRecordingFile(bool isReadDate)
        {
            // Stays null when isReadDate is false, so callers get null rather than an empty list
            // when no read was asked for.
            List<RecordingEntry> _dbRecordingList = null;
            if (isReadDate)
            {
                // Relies on DestinationPath and _fileList left by CheckRecordingDB; with no local
                // database, ReadRecording returns an empty list.
                _dbRecordingList = ReadRecording(DestinationPath,_fileList);
                if (_dbRecordingList != null && _dbRecordingList.Count > 0)
                {
                    // Only the first entry carries the local database path, so callers that need
                    // it read it from index 0.
                    _dbRecordingList[0].ExportPath = DestinationPath;
                }
            }
            return _dbRecordingList;
        }

        /// <summary>
        /// Delete the recordings selected by user,delete these records in sqlite file and on iphone.
        /// </summary>
        /// <param name="Dic_Z_PK">the Z_PK and device path of each recording selected by user</param>
        /// <returns></returns>
        public int DeleteRecording(Dictionary<int,string> Dic_Z_PK)
        {
            // Ends up as the number of rows deleted from ZRECORDING plus, when the cloud
            // database is used, ZCLOUDRECORDING.
            int result = 0; 

            // With no local database recorded, nothing is done and 0 is returned.
            if (!string.IsNullOrEmpty(DestinationPath))
            {
                // A recorded path whose file is gone takes the else branch, where each selected
                // recording is reported as an unsupported delete under its device path.
                if (File.Exists(DestinationPath))
                {
                    // StartSync and EndSync bracket both the local edit and the uploads to the
                    // phone.
                    _ipod.StartSync();
                    try
                    {
                        // Keys are joined with commas, so a dictionary with keys 3 and 7 gives "3,7"
                        // and the query below becomes "... where Z_PK in (3,7)".
                        string whereStr = CreateDeleteWhereSql(Dic_Z_PK);
                        using (SQLiteConnection con = new SQLiteConnection("Data Source=" + DestinationPath + ";Version=3;"))
                        {
                            con.Open();
                            using (SQLiteCommand cmd = new SQLiteCommand(con))
                            {
                                // With the cloud database both tables are read, so one key can
                                // name rows in both; there each key is also matched against the
                                // file name in ZPATH.
                                string rowWhereStr = isExistCloudRecordingsDB ? CreateDeletePathWhereSql(Dic_Z_PK, cmd) : "Z_PK in (" + whereStr + ")";
                                // Rows of the selected keys are removed from the local copy only;
                                // the phone keeps its database until the upload further down.
                                cmd.CommandText = "delete from ZRECORDING where " + rowWhereStr;
                                //1.Delete recording data 
                                result = cmd.ExecuteNonQuery();

                                // All four triggers on ZCLOUDRECORDING are dropped before any cloud
                                // row is deleted, so that delete runs without the trigger bodies:
                                // ZFOLDER counts are not changed by it and the function the triggers
                                // call is never invoked here. Each call returns -1 when its DROP
                                // fails, for example when this database has no such trigger.
                                int deleteTriggerResult = Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE(cmd,true);
                                int insertTriggerResult = Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT(cmd,true);
                                int decrementTriggerResult = Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT(cmd,true);
                                int incrementTriggerResult = Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT(cmd,true);

                                //2.Update primarykey  Z_NAME=Z_Z_PKRecordingcolumn

                                cmd.CommandText = "update Z_PRIMARYKEY set Z_MAX=(select Max(Z_PK) FROM ZRECORDING) WHERE Z_NAME='Recording'";
                                // The same command object is reused for every statement, so
                                // CommandText must be set before each call, as the trigger helpers
                                // also do.
                                cmd.ExecuteNonQuery();

                                // In the cloud case the same keys are deleted from ZCLOUDRECORDING,
                                // and that count is added to result, which then decides whether the
                                // phone's files are changed.
                                if (isExistCloudRecordingsDB)
                                {
                                    cmd.CommandText = "delete from ZCLOUDRECORDING where " + rowWhereStr;
                                    result += cmd.ExecuteNonQuery();

                                    cmd.CommandText = "update Z_PRIMARYKEY set Z_MAX=(select Max(Z_PK) FROM ZCLOUDRECORDING) WHERE Z_NAME='CloudRecording'";
                                    cmd.ExecuteNonQuery();
                                }

                                // A trigger is recreated only if its drop succeeded, so a database
                                // that never had a trigger does not gain one.
                                if (deleteTriggerResult >= 0)
                                {
                                    Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE(cmd, false);
                                }

                                if (insertTriggerResult >= 0)
                                {
                                    Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT(cmd, false);
                                }

                                if (decrementTriggerResult >= 0)
                                {
                                    Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT(cmd, false);
                                }

                                if (incrementTriggerResult >= 0)
                                {
                                    Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT(cmd, false);
                                }
                            }
                            // The connection is closed before QueryMax_Z_PK opens its own and before
                            // the file is uploaded.
                            con.Close();

                            //delete in iphone 
                            if (result > 0)
                            {
                                // Writes the highest remaining key into Z_PRIMARYKEY once more, this
                                // time into the row with the smallest Z_ENT.
                                QueryMax_Z_PK();
                                // Deletes the audio and side files on the phone and removes their keys
                                // from the local manifest, which is uploaded at the end.
                                DeleteFile(Dic_Z_PK);
                                if (isExistCloudRecordingsDB)
                                {
                                    // The phone's database and its -shm and -wal are all deleted, so
                                    // only the main database file uploaded below remains there.
                                    string remoteCloudRecordingPath = "/Recordings/CloudRecordings.db";
                                    _ipod.FileSystem.DeleteFile(remoteCloudRecordingPath);
                                    string remoteCloudRecordingPathShm = "/Recordings/CloudRecordings.db-shm";
                                    string remoteCloudRecordingPathWal = "/Recordings/CloudRecordings.db-wal";
                                    _ipod.FileSystem.DeleteFile(remoteCloudRecordingPathShm);
                                    _ipod.FileSystem.DeleteFile(remoteCloudRecordingPathWal);
                                }
                                else
                                {
                                    string remoteRecordingPath = "/Recordings/Recordings.db";
                                    _ipod.FileSystem.DeleteFile(remoteRecordingPath);
                                    string remoteRecordingPathShm = "/Recordings/Recordings.db-shm";
                                    string remoteRecordingPathWal = "/Recordings/Recordings.db-wal";
                                    _ipod.FileSystem.DeleteFile(remoteRecordingPathShm);
                                    _ipod.FileSystem.DeleteFile(remoteRecordingPathWal);
                                }


                                //cloudrecording
                                if (isExistCloudRecordingsDB)
                                {
                                    // Upload targets are built from the file system's DriveLetter plus
                                    // the relative path, the same prefix FormatPath puts on recording
                                    // paths.
                                    string deviceDbPath = _ipod.FileSystem.DriveLetter + "Recordings/CloudRecordings.db";
                                    _ipod.FileSystem.CopyFileToDevice(DestinationPath, deviceDbPath);
                                }
                                else
                                {
                                    string deviceDbPath = _ipod.FileSystem.DriveLetter + "Recordings/Recordings.db";
                                    _ipod.FileSystem.CopyFileToDevice(DestinationPath, deviceDbPath);
                                }
                                //4.modife plist
                                _ipod.FileSystem.CopyFileToDevice(AssetManifestTempPath, recordingPlistPath);
                            }
                        }
                    }
                    finally
                    {
                        _ipod.EndSync();
                    }
                }
                else
                {
                    // Every selected recording gets its own NotSupported result, keyed by its
                    // device path, so the caller can report each one.
                    foreach(KeyValuePair<int,string> entry in Dic_Z_PK)
                    {
                        ResultDataManager.Instance.Record(
                                                                                                TransmissionType.Delete, 
                                                                                                EnumTransferResult.NotSupported, 
                                                                                                entry.Value
                                                                                               );
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Drops this trigger when isRemove is true and otherwise recreates it under the same name;
        /// it returns ExecuteNonQuery's result, or -1 after logging if the statement fails. It
        /// overwrites the shared command's CommandText, so the caller must set that text again
        /// before reusing the command.
        /// </summary>
        private int Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE(SQLiteCommand targetCmd, bool isRemove)
        {
            int result = 0;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            if (isRemove)
            {
                System.Diagnostics.Trace.TraceInformation("Drop trigger Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE");
                strBuilder.Append("DROP TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE");
                targetCmd.CommandText = strBuilder.ToString();
            }
            else
            {
                // After a ZCLOUDRECORDING row that belongs to a folder is deleted, the trigger
                // lowers that folder's ZCOUNTOFRECORDINGS by one, for example from 4 to 3, then
                // passes the new count to NSCoreDataDATriggerUpdatedAffectedObjectValue.
                strBuilder.Append(@"CREATE TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_DELETE
                                AFTER DELETE
                                    ON ZCLOUDRECORDING
                                    FOR EACH ROW
                                    WHEN(OLD.ZFOLDER NOT NULL)
                                BEGIN 
                                    UPDATE ZFOLDER
                                    SET ZCOUNTOFRECORDINGS = ZCOUNTOFRECORDINGS - 1
                                    WHERE Z_PK = OLD.ZFOLDER;
                                    SELECT NSCoreDataDATriggerUpdatedAffectedObjectValue('ZFOLDER', Z_ENT, Z_PK, 'countOfRecordings', ZCOUNTOFRECORDINGS) 
                                    FROM ZFOLDER WHERE Z_PK = OLD.ZFOLDER;
                                END;
                ");

                targetCmd.CommandText = strBuilder.ToString();
            }


            try
            {
                result = targetCmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
                result = -1;
                System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}",ex.StackTrace,ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Same drop-or-create pattern as the delete trigger; returns -1 after logging when the
        /// statement fails.
        /// </summary>
        private int Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT(SQLiteCommand targetCmd, bool isRemove)
        {
            int result = 0;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            if (isRemove)
            {
                System.Diagnostics.Trace.TraceInformation("Drop trigger Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT");
                strBuilder.Append("DROP TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT");
                targetCmd.CommandText = strBuilder.ToString();
            }
            else
            {
                // On insert of a row with a folder, the folder's count goes up by one; IFNULL
                // makes a NULL count start from 0, so the first recording gives 1.
                strBuilder.Append(@"CREATE TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_INSERT
                                AFTER INSERT
                                    ON ZCLOUDRECORDING
                                    FOR EACH ROW
                                    WHEN (NEW.ZFOLDER NOT NULL) 
                                BEGIN
                                    UPDATE ZFOLDER
                                    SET ZCOUNTOFRECORDINGS = IFNULL(ZCOUNTOFRECORDINGS, 0) + 1
                                    WHERE Z_PK = NEW.ZFOLDER;
                                    SELECT NSCoreDataDATriggerUpdatedAffectedObjectValue('ZFOLDER', Z_ENT, Z_PK, 'countOfRecordings', ZCOUNTOFRECORDINGS) 
                                    FROM ZFOLDER
                                    WHERE Z_PK = NEW.ZFOLDER;
                                END;");

                targetCmd.CommandText = strBuilder.ToString();
            }


            try
            {
                result = targetCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                result = -1;
                System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Same drop-or-create pattern; this trigger fires when a row's ZFOLDER changes and works
        /// on the folder the row left.
        /// </summary>
        private int Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT(SQLiteCommand targetCmd, bool isRemove)
        {
            int result = 0;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            if (isRemove)
            {
                System.Diagnostics.Trace.TraceInformation("Drop trigger Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT");
                strBuilder.Append("DROP TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT");
                targetCmd.CommandText = strBuilder.ToString();
            }
            else
            {
                // Moving a recording from folder 2 to folder 5 lowers folder 2's count by one
                // here, while the increment trigger raises folder 5's count.
                strBuilder.Append(@"CREATE TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_DECREMENT
                                AFTER UPDATE OF ZFOLDER
                                        ON ZCLOUDRECORDING
                                        FOR EACH ROW
                                        WHEN (OLD.ZFOLDER NOT NULL) 
                                BEGIN
                                    UPDATE ZFOLDER
                                    SET ZCOUNTOFRECORDINGS = ZCOUNTOFRECORDINGS - 1
                                    WHERE Z_PK = OLD.ZFOLDER;
                                    SELECT NSCoreDataDATriggerUpdatedAffectedObjectValue('ZFOLDER', Z_ENT, Z_PK, 'countOfRecordings', ZCOUNTOFRECORDINGS) 
                                    FROM ZFOLDER
                                    WHERE Z_PK = OLD.ZFOLDER;
                                END;");

                targetCmd.CommandText = strBuilder.ToString();
            }


            try
            {
                result = targetCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                result = -1;
                System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Same drop-or-create pattern; this trigger fires on ZFOLDER changes and works on the
        /// folder the row moved into.
        /// </summary>
        private int Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT(SQLiteCommand targetCmd, bool isRemove)
        {
            int result = 0;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            if (isRemove)
            {
                System.Diagnostics.Trace.TraceInformation("Drop trigger Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT");
                strBuilder.Append("DROP TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT");
                targetCmd.CommandText = strBuilder.ToString();
            }
            else
            {
                // Raises the new folder's count by one when the row's new ZFOLDER is not NULL, for
                // example from 1 to 2.
                strBuilder.Append(@"CREATE TRIGGER Z_DA_ZCLOUDRECORDING_Folder_countOfRecordings_PARAMETER_UPDATE_INCREMENT
                                AFTER UPDATE OF ZFOLDER
                                    ON ZCLOUDRECORDING
                                    FOR EACH ROW
                                    WHEN (NEW.ZFOLDER NOT NULL) 
                                BEGIN
                                    UPDATE ZFOLDER
                                    SET ZCOUNTOFRECORDINGS = ZCOUNTOFRECORDINGS + 1
                                    WHERE Z_PK = NEW.ZFOLDER;
                                    SELECT NSCoreDataDATriggerUpdatedAffectedObjectValue('ZFOLDER', Z_ENT, Z_PK, 'countOfRecordings', ZCOUNTOFRECORDINGS) 
                                    FROM ZFOLDER
                                    WHERE Z_PK = NEW.ZFOLDER;
                                END;");

                targetCmd.CommandText = strBuilder.ToString();
            }


            try
            {
                result = targetCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                result = -1;
                System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            return result;
        }

        /// <summary>
        /// Builds the comma-separated key list for an IN clause; a null or empty dictionary gives
        /// an empty string.
        /// </summary>
        private string CreateDeleteWhereSql(Dictionary<int, string> Dic_Z_PK)
        {
            string whereSql = "";
            if (Dic_Z_PK != null && Dic_Z_PK.Count > 0)
            {
                foreach (KeyValuePair<int, string> z_PK in Dic_Z_PK)
                {
                    whereSql += z_PK.Key.ToString() + ",";
                }

                // Every key appends a trailing comma, so the last character is always that comma
                // and is removed: keys 3 and 7 give "3,7," and then "3,7".
                int lastIndex = whereSql.LastIndexOf(",");
                if (lastIndex == (whereSql.Length - 1))
                {
                    whereSql = whereSql.Remove(lastIndex, 1);
                }
            }
            return whereSql;
        }

        /// <summary>
        /// Builds a condition that matches each key only on rows whose ZPATH ends with the file
        /// name of its device path; a key without a path is matched by key alone. The names are
        /// added to cmd as parameters.
        /// </summary>
        private string CreateDeletePathWhereSql(Dictionary<int, string> Dic_Z_PK, SQLiteCommand cmd)
        {
            List<string> conditions = new List<string>();
            if (Dic_Z_PK != null)
            {
                foreach (KeyValuePair<int, string> z_PK in Dic_Z_PK)
                {
                    if (string.IsNullOrEmpty(z_PK.Value))
                    {
                        conditions.Add("Z_PK=" + z_PK.Key.ToString());
                    }
                    else
                    {
                        string name = "@path" + conditions.Count;
                        cmd.Parameters.AddWithValue(name, "%/" + Path.GetFileName(z_PK.Value));
                        conditions.Add("(Z_PK=" + z_PK.Key.ToString() + " and ZPATH like " + name + ")");
                    }
                }
            }
            return conditions.Count > 0 ? string.Join(" or ", conditions.ToArray()) : "0";
        }

        /// <summary>
        /// For each selected recording with a non-empty device path, deletes the audio file, the
        /// matching .composition folder and .waveform file, and removes the manifest key equal to
        /// the file name; the local manifest is rewritten only when it could be read.
        /// </summary>
        private void DeleteFile(Dictionary<int, string> Dic_Z_PK)
        {
            Dictionary<string, Object> _plistXmlDic = null;
            if (!string.IsNullOrEmpty(AssetManifestTempPath)
                && File.Exists(AssetManifestTempPath))
            {
                // The manifest is read only when its local copy exists; its top level is treated
                // as a dictionary keyed by recording file name.
                _plistXmlDic = (Dictionary<string, Object>)PListReadWrite.readPlist(AssetManifestTempPath);
            }

            if (Dic_Z_PK != null && Dic_Z_PK.Count > 0)
            {
                foreach (KeyValuePair<int, string> entry in Dic_Z_PK)
                {
                    if (!string.IsNullOrEmpty(entry.Value))
                    {
                        // The manifest key is the bare file name, so "/Recordings/Memo.m4a" maps
                        // to key "Memo.m4a".
                        string recordingPlist = Path.GetFileName(entry.Value);
                        string extensionStr = Path.GetExtension(entry.Value);
                        
                        //delete .m4a
                        if (_ipod.FileSystem.FileExists(entry.Value))
                        {
                            _ipod.FileSystem.DeleteFile(entry.Value);
                        }

                        //delete .composition
                        string compositsPath = entry.Value.Replace(extensionStr, ".composition");
                        // The composition is a folder, so it is checked with DirectoryExists and
                        // removed with DeleteItem, not DeleteFile.
                        if (_ipod.FileSystem.DirectoryExists(compositsPath))
                        {
                            _ipod.FileSystem.DeleteItem(compositsPath);
                        }

                        //delete .waveform
                        string waveForms = entry.Value.Replace(extensionStr, ".waveform");
                        if (_ipod.FileSystem.FileExists(waveForms))
                        {
                            _ipod.FileSystem.DeleteFile(waveForms);
                        }

                        //delete AssetManifest.plist
                        if (_plistXmlDic != null && _plistXmlDic.ContainsKey(recordingPlist))
                        {
                            _plistXmlDic.Remove(recordingPlist);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(AssetManifestTempPath) && _plistXmlDic != null)
                {
                    // Written back to the same temp path, which DeleteRecording then uploads to
                    // the phone.
                    PListReadWrite.writeXml(_plistXmlDic, AssetManifestTempPath);
                }
            }
        }

        /// <summary>
        /// Query Z_PK in table ZRECORDING to update table Z_PRIMARYKEY,then write Max(Z_PK) to temp Recordings.db
        /// </summary>
        private int QueryMax_Z_PK()
        {
            int row = 0;

            int maxZ_PK = 0;

            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + DestinationPath + ";Version=3;"))
            {
                con.Open();
                //execute "select Max(Z_PK)",get the results
                object returned = null;
                using (SQLiteCommand cmd = new SQLiteCommand(con))
                {
                    // The table follows the database in use, so for the cloud database the maximum
                    // comes from ZCLOUDRECORDING rather than ZRECORDING.
                    if (isExistCloudRecordingsDB)
                        cmd.CommandText = "select Max(Z_PK) from ZCLOUDRECORDING";
                    else
                        cmd.CommandText = "select Max(Z_PK) from ZRECORDING";

                    returned = cmd.ExecuteScalar();
                }

                // MAX over an empty table gives NULL, which comes back as DBNull, and the stored
                // value then stays 0.
                if (returned != DBNull.Value)
                {
                    maxZ_PK = Convert.ToInt32(returned);
                }

                //update tabl Z_PRIMARYKEY 
                using (SQLiteCommand cmd2 = new SQLiteCommand("UPDATE Z_PRIMARYKEY SET Z_MAX =" + maxZ_PK.ToString() + " WHERE Z_ENT =(SELECT MIN(Z_ENT) FROM Z_PRIMARYKEY)", con))
                {
                    row = cmd2.ExecuteNonQuery();
                }
                con.Close();
            }
            return row;
        }

        /// <summary>
        /// Read CloudRecordings.db(Recordings.db)- SQLite file and AssetManifest.plist directory on iPhone.
        /// </summary>
        /// <param name="DestinationPath">local CloudRecordings.db(Recordings.db)</param>
        /// <param name="FileList">files of the Recordings directory on iPhone</param>
        private List<RecordingEntry> ReadRecording(string DestinationPath, List<IPhoneFileInfo> FileList)
        {
            List<RecordingEntry> dbRecordingList = new List<RecordingEntry>();
            if (File.Exists(DestinationPath))
            {
                try
                {
                    using (SQLiteConnection con = new SQLiteConnection("Data Source=" + DestinationPath + ";Version=3;"))
                    {
                        con.Open();
                        string strSql = "";
                        // Only devices at version 5.0.0 or later get ZITUNESPERSISTENTID in the
                        // query, and the same test below decides whether Pid is read.
                        if (new Version(_ipod.DeviceInfo.Version) >= new Version("5.0.0"))
                        {
                            strSql = "select Z_PK,ZDATE,ZITUNESPERSISTENTID,ZCUSTOMLABEL,ZPATH,ZDURATION from ZRECORDING order by Z_PK";
                        }
                        else
                        {
                            strSql = "select Z_PK,ZDATE,ZCUSTOMLABEL,ZPATH,ZDURATION from ZRECORDING order by Z_PK";
                        }
                        using (SQLiteCommand cmd = new SQLiteCommand(con))
                        {
                            cmd.CommandText = strSql;
                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    RecordingEntry entry = new RecordingEntry();
                                    // NULL columns become 0 or an empty string, so a row with gaps
                                    // still yields an entry.
                                    entry.Z_PK = reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                    string ZCustomLabel = reader["ZCUSTOMLABEL"] != DBNull.Value ? reader["ZCUSTOMLABEL"].ToString() : "";
                                    entry.Path = reader["ZPATH"] != DBNull.Value ? FormatPath(reader["ZPATH"].ToString()) : "";
                                    if (new Version(_ipod.DeviceInfo.Version) >= new Version("5.0.0"))
                                    {
                                        entry.Pid = reader["ZITUNESPERSISTENTID"] != DBNull.Value ? (long)reader["ZITUNESPERSISTENTID"] : 0;
                                    }
                                    // ZDATE is read by position, so it must stay the second column
                                    // in every query here.
                                    entry.Recorded = reader.IsDBNull(1) ? 0 : reader.GetDouble(1);

                                    entry.Timelength = reader["ZDURATION"] != DBNull.Value ? Convert.ToDouble(reader["ZDURATION"]) : 0;
                                    entry.Name = GetRecordName(entry.Path, ZCustomLabel);
                                    // The size comes from the earlier device listing, not from the
                                    // database.
                                    entry.Sizelength = RecordSize(entry.Path, FileList);
                                    dbRecordingList.Add(entry);
                                }
                            }

                            //read from CloudRecordings.db
                            if (isExistCloudRecordingsDB)
                            {
                                strSql = "select Z_PK,ZDATE,ZFLAGS,ZITUNESPERSISTENTID,ZCUSTOMLABEL,ZPATH,ZDURATION from ZCLOUDRECORDING order by Z_PK";
                                cmd.CommandText = strSql;
                                using (SQLiteDataReader reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // A NULL ZFLAGS counts as 0 and the row is kept; only
                                        // negative values are skipped.
                                        int flog =  reader["ZFLAGS"] != DBNull.Value ? Convert.ToInt32(reader["ZFLAGS"]) : 0;
                                        if (flog >= 0)
                                        {
                                            RecordingEntry entry = new RecordingEntry();
                                            entry.Z_PK =  reader["Z_PK"] != DBNull.Value ? Convert.ToInt32(reader["Z_PK"]) : 0;
                                            string ZCustomLabel = reader["ZCUSTOMLABEL"] != DBNull.Value ? reader["ZCUSTOMLABEL"].ToString() : "";
                                            entry.Path = reader["ZPATH"] != DBNull.Value ? FormatPath(reader["ZPATH"].ToString()) : "";
                                            entry.Pid = reader["ZITUNESPERSISTENTID"] != DBNull.Value ? (long)reader["ZITUNESPERSISTENTID"] : 0;
                                            entry.Recorded = reader.IsDBNull(1) ? 0 : reader.GetDouble(1);

                                            entry.Timelength = reader["ZDURATION"] != DBNull.Value ? Convert.ToDouble(reader["ZDURATION"]) : 0;
                                            entry.Name = GetRecordName(entry.Path, ZCustomLabel);
                                            entry.Sizelength = RecordSize(entry.Path, FileList);
                                            dbRecordingList.Add(entry);
                                        }
                                    }
                                }
                            }
                        }
                        con.Close();
                    }
                }
                catch (SQLiteException ex)
                {
                    System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
                }
                catch (Exception exeptionUnknown)
                {
                    System.Diagnostics.Trace.TraceInformation(string.Format("StackTrace:{0}---Message:{1}", exeptionUnknown.StackTrace, exeptionUnknown.Message));
                }
            }
            return dbRecordingList;
        }

        /// <summary>
        /// Returns the custom label when it is set; otherwise the file name with the DriveLetter
        /// plus "Recordings/" prefix and its last extension removed, so "Memo 12.m4a" becomes "Memo
        /// 12".
        /// </summary>
        private string GetRecordName(string Path, string Zcustomlabel)
        {
            if (string.IsNullOrEmpty(Zcustomlabel))
            {
                string recName = Path.Replace(_ipod.FileSystem.DriveLetter + "Recordings/", "");
                if (recName.Contains("."))
                {
                    recName = recName.Substring(0, recName.LastIndexOf("."));
                }
                return recName;
            }
            return Zcustomlabel;
        }

        /// <summary>
        /// Keeps only the part from the last "/", puts it under "Recordings" and prefixes
        /// DriveLetter, so "a/b/Memo.m4a" becomes DriveLetter + "Recordings/Memo.m4a"; a path
        /// without "/" gives an empty string.
        /// </summary>
        private string FormatPath(string Path)
        {
            if (!string.IsNullOrEmpty(Path) && Path.Contains("/"))
            {
                int index = Path.LastIndexOf("/");
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("/Recordings");
                strBuilder.Append(Path.Substring(index, Path.Length - index));
                Path = strBuilder.ToString();
                // The builder always starts with "/Recordings", so this leading slash is always
                // removed before DriveLetter is added.
                if (Path.StartsWith("/"))
                {
                    Path = Path.Remove(0, 1);
                }
                Path = _ipod.FileSystem.DriveLetter + Path;
                return Path;
            }
            return "";
        }

        /// <summary>
        /// Strips the DriveLetter plus "Recordings/" prefix and looks for a listed item whose name
        /// contains ".m4a" and equals that name exactly; returns 0 when there is no match or no
        /// listing.
        /// </summary>
        private long RecordSize(string Path, List<IPhoneFileInfo> FileList)
        {
            long size = 0;
            if (!string.IsNullOrEmpty(Path) && FileList != null && FileList.Count > 0)
            {
                var name = Path.Replace(_ipod.FileSystem.DriveLetter + "Recordings/", "");
                foreach (var item in FileList.Where(p => p.Name.Contains(".m4a")))
                {
                    if (name == item.Name)
                    {
                        size = item.Size;
                        break;
                    }
                }

            }
            return size;
        }

        private string FormatTime(object RecordLength)
        {
            if (RecordLength != DBNull.Value)
            {
                double number = Convert.ToDouble(RecordLength);
                if (number != -1)
                {
                    if (number < 9)
                    {
                        return string.Format("0:0{0}", Math.Floor(number));
                    }
                    else if (number > 9 && number < 60)
                    {
                        return string.Format("0:{0}", Math.Floor(number));
                    }
                    else
                    {
                        return Math.Round(number / 60, 2).ToString();
                    }
                }
                else
                {
                    return "0:00";
                }
            }
            return "0:00";
        }

        /// <summary>
        /// Returns an empty string for 0; otherwise converts the timestamp with the device's UTC
        /// offset, or 0 without a device, and formats it as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public string GetDate(double date)
        {
            string iPhone_Date = "";
            if (date != 0)
            {
                long timeZone = _ipod != null ? _ipod.DeviceInfo.TimeZoneOffsetFromUTC : 0;
                iPhone_Date = Helpers.GetDateTimeFromTimeStamp2001(date, timeZone).ToString("yyyy-MM-dd HH:mm:ss");
            }
            return iPhone_Date;
        }
    }

}
