/*
 * Moves WhatsApp chats from a source backup into an Android target and restores them to a device.
 * Each run reads chats into WAChat objects. ToAndroid then writes them into the database at
 * _targetPath and copies their attachments from _sourcePath, and the resulting media list goes to
 * RestoreAndroid. The three stages report through one MergeProgress event, each scaled to its own
 * offset of 0, 40 or 80, and CurrentStep marks the start of writing and of restoring. Handlers are
 * attached before each stage and removed after it.
 */
using System;
using System.Collections.Generic;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.DB.WhatsApp.Model;
using calriVio.Service.WhatsApp.Merge;
using calriVio.Service.WhatsApp.Restore;

namespace calriVio.Service.WhatsAppTransfer.Transfer
{
    public class WhatsAppToAndroidTransfer
    {
        /// <summary>
        /// False selects the iOS reader and true the Android reader in StartTransfer; the Google
        /// path ignores this flag.
        /// </summary>
        bool _android;
        /// <summary>
        /// Used by both ToAndroid and RestoreAndroid, while _serialNumber is passed only to
        /// RestoreAndroid.
        /// </summary>
        string _ipAndPort;
        string _serialNumber;
        string _sourcePath;
        string _targetPath;


        public event Action<double, string> MergeProgress;
        public event Action<TransferStepEnums> CurrentStep;

        public WhatsAppToAndroidTransfer(bool android, string ipAndPort, string serialNumber, string sourcePath, string targetPath)
        {
            _android = android;
            _serialNumber = serialNumber;
            _ipAndPort = ipAndPort;
            _sourcePath = sourcePath;
            _targetPath = targetPath;
        }

        public bool StartTransfer()
        {
            List<WAChat> chats = new List<WAChat>();
            if (!_android)
            {
                FromiOS fromiOS = new FromiOS(_sourcePath);
                fromiOS.ConvertUniversalProgress += From_ConvertUniversalProgress;
                chats = fromiOS.GetWAChats();
                fromiOS.ConvertUniversalProgress -= From_ConvertUniversalProgress;
            }
            else
            {
                FromAndroid fromAndroid = new FromAndroid(_sourcePath);
                fromAndroid.ConvertUniversalProgress += From_ConvertUniversalProgress;
                chats = fromAndroid.GetWAChats();
                fromAndroid.ConvertUniversalProgress -= From_ConvertUniversalProgress;
            }
            ToAndroid to = new ToAndroid(chats, _ipAndPort, _targetPath);
            to.TransferProgress += ToAndroid_TransferProgress;
            CurrentStep?.Invoke(TransferStepEnums.StartWriteData);
            to.InsertDb();
            // Runs after InsertDb; the returned media list is the input RestoreAndroid needs to
            // upload attachments.
            List<WAMedia> medias = to.CopyAttachments(_sourcePath);
            to.TransferProgress -= ToAndroid_TransferProgress;

            RestoreAndroid restoreAndroid = new RestoreAndroid(_ipAndPort, _serialNumber, _targetPath, medias);
            restoreAndroid.UploadProgress += RestoreAndroid_UploadProgress;
            CurrentStep?.Invoke(TransferStepEnums.StartRestore);
            // The return value is the restore result alone. This method catches nothing, so a
            // failure while reading or writing throws to the caller instead of returning false.
            var restored = restoreAndroid.Restore();
            restoreAndroid.UploadProgress -= RestoreAndroid_UploadProgress;
            return restored;
        }

        public bool TransGoogleSelectChatRestore(List<string> SessionName)
        {
            // An empty selection returns false before any backup is opened.
            if (SessionName.Count == 0)
                return false;
            List<WAChat> chats = new List<WAChat>();
            FromGoogleBackup fromGoogleBackup = new FromGoogleBackup(_sourcePath);
            fromGoogleBackup.ConvertUniversalProgress += From_ConvertUniversalProgress;
            // Only the named sessions are read, whatever _android says.
            chats = fromGoogleBackup.GetWAChats(SessionName);
            fromGoogleBackup.ConvertUniversalProgress -= From_ConvertUniversalProgress;
            ToAndroid to = new ToAndroid(chats, _ipAndPort, _targetPath);
            to.TransferProgress += ToAndroid_TransferProgress;
            CurrentStep?.Invoke(TransferStepEnums.StartWriteData);
            to.InsertDb();
            List<WAMedia> medias = to.CopyAttachments(_sourcePath);
            to.TransferProgress -= ToAndroid_TransferProgress;
            RestoreAndroid restoreAndroid = new RestoreAndroid(_ipAndPort, _serialNumber, _targetPath, medias);
            // Here StartRestore is raised before UploadProgress is attached; since nothing reports
            // until Restore runs, the order does not change what listeners see.
            CurrentStep?.Invoke(TransferStepEnums.StartRestore);
            restoreAndroid.UploadProgress += RestoreAndroid_UploadProgress;
            var restored = restoreAndroid.Restore();
            restoreAndroid.UploadProgress -= RestoreAndroid_UploadProgress;
            return restored;
        }


        /// <summary>
        /// Restore progress is scaled as progress / 20 + 80. For example, progress = 100 gives 85.
        /// </summary>
        private void RestoreAndroid_UploadProgress(double progress, string currentItem)
        {
             MergeProgress?.Invoke(progress / 20 + 80, currentItem);
        }

        /// <summary>
        /// Write progress is scaled as progress / 40 + 40. For example, progress = 400 gives 50.
        /// </summary>
        private void ToAndroid_TransferProgress(double progress, string currentItem)
        {
            MergeProgress?.Invoke(progress / 40 + 40, currentItem);
        }

        /// <summary>
        /// Read progress is scaled as progress / 40 with no offset. For example, progress = 400 gives 10.
        /// </summary>
        private void From_ConvertUniversalProgress(double progress, string currentItem)
        {                         
            // The iOS, Android and Google readers all use this handler, so all three share the
            // band that starts at 0.
            MergeProgress?.Invoke(progress / 40, currentItem);
        }
    }
}
