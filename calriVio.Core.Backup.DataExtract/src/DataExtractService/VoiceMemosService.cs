/*
 * Reads voice memo recordings through IVoiceMemos and links each one to its file among the
 * backup's HomeDomain entries with FileType 1. GetDataBaseData loads those manifest entries into a
 * field before the loop, because MatchRecordingFile searches them. Each record gets a display
 * name, then the first matching entry is passed to the decrypt callback and the returned path
 * becomes RealPath.
 */
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.VoiceMemosModel;
using PhoneTrans.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    public class VoiceMemosService
    {
        private readonly IVoiceMemos  _voiceMemos;
        private List<ManifestDataModel> ManifestDatas;
        Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;
        Func<MBFileRecord, string> _decryptFileCallBack;
        List<VoiceMemoModel> VoiceMemoList = new List<VoiceMemoModel>();
        public VoiceMemosService(IVoiceMemos voiceMemos, Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest, Func<MBFileRecord, string> decryptFileCallBack)
        {
            _voiceMemos = voiceMemos;
            this.getManifest = getManifest;
            this._decryptFileCallBack = decryptFileCallBack;
        }

        public List<VoiceMemoModel> GetDataBaseData()
        {
            if (_voiceMemos == null)
            {
                Trace.TraceError("----Query VoiceMemos _voiceMemos is Null-----");
                return null;
            }

            // A null delegate, a null result or a missing HomeDomain group leaves an empty
            // manifest list, so no memo gets a RealPath.
            VoiceMemoList = new List<VoiceMemoModel>();
            var temp_manifest = this.getManifest?.Invoke(null);
            var manifestGroup = temp_manifest?.GroupBy(p => p.FileDomain);
            var firstGroup = manifestGroup?.FirstOrDefault(p => p.Key.Equals("HomeDomain"));
            this.ManifestDatas = firstGroup?.ToList().FindAll(p => p.FileType == 1) ?? new List<ManifestDataModel>();

            var Zlist = _voiceMemos.GetZRECORD();
            var CloudZList = _voiceMemos.GetCloudZRECORD();

            foreach (var item in Zlist)
            {
                VoiceMemoModel model = new VoiceMemoModel();
                model.ZPK = (int)item.Z_PK;
                model.Date = item.ZDATE.GetValueOrDefault();
                model.Duration = item.ZDURATION.GetValueOrDefault();
                model.Path = item.ZPATH;
                var customLabel = item.ZCUSTOMLABEL;
                var fileName = Path.GetFileName(model.Path);
                // The custom label takes precedence over the file name for Name, while matching
                // searches for the file name. ZPATH "Recordings/a.m4a" gives file name
                // "a.m4a", which matches any manifest path containing "/Recordings/a.m4a".
                if (!String.IsNullOrEmpty(customLabel))
                {
                    model.Name = customLabel;
                }
                else
                {
                    model.Name = fileName;
                }
                MatchRecordingFile(model);
                VoiceMemoList.Add(model);
            }

            return VoiceMemoList;
        }

        private void MatchRecordingFile(VoiceMemoModel model)
        {
            // The match uses Contains rather than EndsWith, so a path with more text after the
            // name also matches, and the first of several matches is used.
            var temp_manifest_data = this.ManifestDatas.FindAll(m => m.FilePath.Contains("/Recordings/" + Path.GetFileName(model.Path)));
            if (temp_manifest_data != null && temp_manifest_data.Count > 0)
            {
                if (this._decryptFileCallBack != null)
                {
                    model.RealPath = this._decryptFileCallBack.Invoke(temp_manifest_data.First().MbFileRecord);
                }
            }
        }
    }
}
