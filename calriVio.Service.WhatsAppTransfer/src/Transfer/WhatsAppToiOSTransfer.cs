/*
 * Moves WhatsApp chats from an iOS, Android or Google backup into an iOS backup at _targetPath.
 * Chats are read into WAChat objects. ToiOS then writes them to the target database and copies
 * attachments from _sourcePath, and RestoreiOS takes the resulting media list to finish the
 * restore while reporting manifest progress. All stages feed one MergeProgress event with offsets
 * of 0, 40 and 80, and no device address is involved.
 */
using AppTrans.Interactive.Enums.Transfer;
using calriVio.DB.WhatsApp.Model;
using calriVio.Service.WhatsApp.Merge;
using calriVio.Service.WhatsApp.Restore;
using System;
using System.Collections.Generic;

namespace calriVio.Service.WhatsAppTransfer.Transfer
{
    public class WhatsAppToiOSTransfer
    {
        /// <summary>
        /// False reads with FromiOS and true with FromAndroid in StartTransfer; the Google path
        /// ignores this flag.
        /// </summary>
        bool _android;
        string _sourcePath;
        string _targetPath;

        public event Action<double, string> MergeProgress;
        public event Action<TransferStepEnums> CurrentStep;

        public WhatsAppToiOSTransfer(bool android, string sourcePath, string targetPath)
        {
            _android = android;
            _sourcePath = sourcePath;
            _targetPath = targetPath;
        }

        public bool StartTransfer()
        {
            // Any exception from reading, writing or restoring becomes a false result here, while
            // TransSelectGoogleChatRestore lets exceptions reach its caller.
            try
            {
                List<WAChat> chats = new List<WAChat>();
                if (!_android)
                {
                    FromiOS fromiOS = new FromiOS(_sourcePath);
                    fromiOS.ConvertUniversalProgress += FromiOS_ConvertUniversalProgress;
                    chats = fromiOS.GetWAChats();
                    fromiOS.ConvertUniversalProgress -= FromiOS_ConvertUniversalProgress;
                }
                else
                {
                    FromAndroid fromAndroid = new FromAndroid(_sourcePath);
                    fromAndroid.ConvertUniversalProgress += FromiOS_ConvertUniversalProgress;
                    chats = fromAndroid.GetWAChats();
                    fromAndroid.ConvertUniversalProgress -= FromiOS_ConvertUniversalProgress;
                }
                ToiOS toiOS = new ToiOS(chats, _targetPath);
                toiOS.TransferProgress += ToiOS_TransferProgress;
                // StartWriteData is the only step this method raises; no StartRestore is raised
                // before Restore here, unlike the Google path.
                CurrentStep?.Invoke(TransferStepEnums.StartWriteData);
                toiOS.InsertDb();
                // The media list from CopyAttachments must be passed to RestoreiOS, so this call
                // runs after InsertDb and before the restore.
                List<WAMedia> medias = toiOS.CopyAttachments(_sourcePath);
                toiOS.TransferProgress -= ToiOS_TransferProgress;

                RestoreiOS restoreiOS = new RestoreiOS(_targetPath, medias);
                restoreiOS.UpdateManifestProgress += RestoreiOS_UpdateManifestProgress;
                var restored = restoreiOS.Restore();
                restoreiOS.UpdateManifestProgress -= RestoreiOS_UpdateManifestProgress;
                return restored;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool TransSelectGoogleChatRestore(List<string> SessionNameList)
        {
            // An empty selection returns false before the backup is opened.
            if (SessionNameList.Count == 0)
                return false;

            FromGoogleBackup fromGoogleBackup = new FromGoogleBackup(_sourcePath);
            fromGoogleBackup.ConvertUniversalProgress += FromiOS_ConvertUniversalProgress;
            List<WAChat> chats = fromGoogleBackup.GetWAChats(SessionNameList);
            fromGoogleBackup.ConvertUniversalProgress -= FromiOS_ConvertUniversalProgress;

            // ToiOS receives only the chats already limited to the selected sessions.
            ToiOS toiOS = new ToiOS(chats, _targetPath);
            toiOS.TransferProgress += ToiOS_TransferProgress;
            CurrentStep?.Invoke(TransferStepEnums.StartWriteData);
            toiOS.InsertDb();
            List<WAMedia> medias = toiOS.CopyAttachments(_sourcePath);
            toiOS.TransferProgress -= ToiOS_TransferProgress;


            RestoreiOS restoreiOS = new RestoreiOS(_targetPath, medias);
            restoreiOS.UpdateManifestProgress += RestoreiOS_UpdateManifestProgress;
            // StartRestore is raised after the manifest handler is attached and just before
            // Restore runs.
            CurrentStep?.Invoke(TransferStepEnums.StartRestore);
            var restored = restoreiOS.Restore();
            restoreiOS.UpdateManifestProgress -= RestoreiOS_UpdateManifestProgress;
            return restored;
        }

        /// <summary>
        /// Manifest progress is scaled as progress / 20 + 80. For example, progress = 100 gives 85.
        /// </summary>
        private void RestoreiOS_UpdateManifestProgress(double progress, string currentItem)
        {
            MergeProgress?.Invoke(progress / 20 + 80, currentItem);
        }

        /// <summary>
        /// Write progress is scaled as progress / 40 + 40, the same as the Android path.
        /// </summary>
        private void ToiOS_TransferProgress(double progress, string currentItem)
        {
            MergeProgress?.Invoke(progress / 40 + 40, currentItem);
        }

        /// <summary>
        /// All three readers use this handler. It divides by 40 with no offset, so progress = 200
        /// gives 5.
        /// </summary>
        private void FromiOS_ConvertUniversalProgress(double progress, string currentItem)
        {                         
            MergeProgress?.Invoke(progress / 40, currentItem);
        }
    }
}
