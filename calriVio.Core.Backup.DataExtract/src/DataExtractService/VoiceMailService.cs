/*
 * Reads voicemail rows through IVoiceMail and links each one to its audio file in the backup.
 * QueryDataBaseData first loads the HomeDomain manifest entries with FileType 1 into a field, and
 * only then builds a model per row and calls MatchBackupFile, which searches that field. When the
 * decrypt callback is given, the matched entry's record is passed to it and the returned path is
 * stored. Rows with a duration of zero or less are dropped after matching.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Db.iOSDeviceDbService;
using PhoneTrans.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class VoiceMailService
    {
        private readonly IVoiceMail _voiceMail;
        private List<ManifestDataModel> ManifestDatas;
        IVoiceMail voiceMail;
        Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;
        Func<MBFileRecord, string> _decryptFileCallBack;
        List<VoiceMailModel> ViewMailList = new List<VoiceMailModel>();
        public VoiceMailService(IVoiceMail voiceMail, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest, Func<MBFileRecord, string> decryptFileCallBack)
        {
            this.voiceMail = voiceMail;
            this.getManifest = getManifest;
            this._voiceMail = voiceMail;
            this._decryptFileCallBack = decryptFileCallBack;
        }

        public List<VoiceMailModel> QueryDataBaseData()
        {
            ViewMailList.Clear();
            if (_voiceMail == null)
            {
                Trace.TraceWarning("----Query VoiceMail _voiceMail is Null-----");
                return null;
            }

            // The manifest delegate is invoked with a null filter. A missing delegate, a null
            // result or no HomeDomain group leaves an empty list, so matching then finds nothing.
            var temp_manifest = this.getManifest?.Invoke(null);
            var manifestGroup = temp_manifest?.GroupBy(p => p.FileDomain);
            var firstGroup = manifestGroup?.FirstOrDefault(p => p.Key.Equals("HomeDomain"));
            this.ManifestDatas = firstGroup?.ToList().FindAll(p => p.FileType == 1) ?? new List<ManifestDataModel>();

            var voicemodels = _voiceMail.GetVoiceMail();
            foreach (var item in voicemodels)
            {
                var model = new VoiceMailModel();
                model.RowId = (int)item.ROWID;
                model.Sender = item.sender;
                model.RemoteUid = item.remote_uid.ToString();
                // A null flags value becomes 2.
                model.Flags = item.flags.HasValue ? item.flags.Value : 2L;

                model.Token = item.token;
                model.CallbackNum = item.callback_num;
                // An empty receiver falls back to the sender, and an empty callback number falls
                // back to the sender as well.
                model.Receiver = String.IsNullOrEmpty(item.receiver) ? item.sender : item.receiver;
                if (String.IsNullOrEmpty(model.CallbackNum))
                    model.CallbackNum = model.Sender;
                model.Date = item.date.GetValueOrDefault();
                model.Duration = item.duration.GetValueOrDefault();
                model.TrashedDate = item.trashed_date.GetValueOrDefault();
                model.Expiration = item.expiration.GetValueOrDefault();

                //MaTchBackFile
                MatchBackupFile(model);

                if (model.Duration <= 0)
                {
                    continue;
                }
                ViewMailList.Add(model);
            }
            return ViewMailList;
        }

        private void MatchBackupFile(VoiceMailModel model)
        {
            if (this._decryptFileCallBack != null)
            {
                // The first manifest entry whose path ends with the model's FileName is used, and
                // its size is copied along with the decrypted path.
                var temp_manifest_data = this.ManifestDatas.Find(p => p.FilePath.EndsWith(model.FileName));
                if (temp_manifest_data != null)
                {
                    model.FilePath = _decryptFileCallBack.Invoke(temp_manifest_data.MbFileRecord);
                    model.FileSize = temp_manifest_data.FileSize;
                }
            }
        }


    }
}
