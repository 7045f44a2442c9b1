/*
 * Copies notes from one notes store into another through INote (the store of iOS 9 and later,
 * ZICCLOUDSYNCINGOBJECT and ZICNOTEDATA; the older ZNOTE store has no writer). The source folders
 * are read as a tree of ICFolderModel: a folder, its notes with their data, and each note's
 * attachments with their media and previews. A merge reuses the target folder of the same name
 * under the same parent and adds the notes the target does not hold (by ZIDENTIFIER), all under
 * the target's account; a clone empties the target first and brings the source accounts along. Every
 * copied row gets a new key in the target, so its references are rewritten from the source keys to
 * the new ones once all rows are in, and entity numbers are matched by entity name. The media files
 * of the copied attachments ("Media/<identifier>/<file name>") are listed in attachmentFiles for
 * NotesRecoverDetail to copy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.NoteModel;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Note
{
    class NoteDAL : DALBase
    {
        private INote _sourceNote;
        private INote _targetNote;
        /// <summary>
        /// Source entity rows by Z_ENT, and target entity numbers by name.
        /// </summary>
        private Dictionary<long, Z_PRIMARYKEYModel> _sourceEntities;
        private Dictionary<string, Z_PRIMARYKEYModel> _targetEntities;
        /// <summary>
        /// Source Z_PK to target Z_PK, for objects and for note data.
        /// </summary>
        private Dictionary<long, long> _idMap = new Dictionary<long, long>();
        private Dictionary<long, long> _dataIdMap = new Dictionary<long, long>();
        /// <summary>
        /// Copied objects, holding their source references until RewriteReferences.
        /// </summary>
        private List<ZICCLOUDSYNCINGOBJECTModel> _inserted = new List<ZICCLOUDSYNCINGOBJECTModel>();
        private List<ZICCLOUDSYNCINGOBJECTModel> _sourceObjects;
        private List<ZICCLOUDSYNCINGOBJECTModel> _targetObjects;
        private List<ZICNOTEDATAModel> _sourceDatas;
        /// <summary>
        /// The target's account, which the copied rows belong to in a merge.
        /// </summary>
        private long? _targetAccount;

        /// <summary>
        /// ZIDENTIFIER of the account the notes go to; from iOS 13 the attachment files sit under
        /// Accounts/&lt;this&gt;/.
        /// </summary>
        public string DefualtAccountZIDENTIFIER { get; private set; } = "LocalAccount";

        public NoteDAL(INote targetNote, Version version)
        {
            _targetNote = targetNote;
            iOSVersion = version;
        }

        public NoteDAL(INote sourceNote, INote targetNote, Version version, bool isiPhone) : this(targetNote, version)
        {
            _sourceNote = sourceNote;
        }

        internal override bool CloneDataBaseTables()
        {
            return CopyNotes(true);
        }

        internal override bool InsertDataBaseTables()
        {
            return CopyNotes(false);
        }

        private bool CopyNotes(bool isClone)
        {
            if (_sourceNote == null || _targetNote == null)
            {
                return false;
            }
            _sourceObjects = _sourceNote.GetNoteObject();
            _targetObjects = _targetNote.GetNoteObject();
            if (_sourceObjects == null || _targetObjects == null)
            {
                Trace.TraceInformation("Copy notes skipped: a store without ZICCLOUDSYNCINGOBJECT.");
                return false;
            }
            try
            {
                _targetNote.BeginTran();
                if (isClone)
                {
                    _targetNote.ClearTable();
                    _targetObjects = new List<ZICCLOUDSYNCINGOBJECTModel>();
                }
                else
                {
                    _targetNote.ClearTrigger();
                }
                LoadEntities();
                _sourceDatas = _sourceNote.GetNOTEDATA() ?? new List<ZICNOTEDATAModel>();
                TakeAccount();

                var folders = _sourceObjects.FindAll(p => IsKindOf(p.Z_ENT, "ICFolder") && !p.ZPARENT.HasValue).Select(CreateFolder).ToList();
                TotalCount = folders.Sum(CountNotes);
                foreach (var folder in folders)
                {
                    CopyFolder(folder, null);
                }
                RewriteReferences();
                UpdatePrimaryKeys();

                _targetNote.CreateTrigger();
                _targetNote.CommitTran();
                _targetNote.CheckPoint();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Copy notes failed:" + ex);
                _targetNote.RollBackTrans();
            }
            return false;
        }

        private void LoadEntities()
        {
            _sourceEntities = new Dictionary<long, Z_PRIMARYKEYModel>();
            _sourceNote.GetPRIMARYKEY().ForEach(p => _sourceEntities[p.Z_ENT] = p);
            _targetEntities = new Dictionary<string, Z_PRIMARYKEYModel>();
            _targetNote.GetPRIMARYKEY().ForEach(p => _targetEntities[p.Z_NAME] = p);
        }

        /// <summary>
        /// True when the entity (a source one, unless the target's are given) is the named one or
        /// derives from it.
        /// </summary>
        private bool IsKindOf(long? ent, string name, Dictionary<long, Z_PRIMARYKEYModel> entities = null)
        {
            while (ent.HasValue && (entities ?? _sourceEntities).TryGetValue(ent.Value, out var entity))
            {
                if (entity.Z_NAME == name)
                {
                    return true;
                }
                ent = entity.Z_SUPER;
            }
            return false;
        }

        /// <summary>
        /// The target's number for a source entity, found by name.
        /// </summary>
        private long? MapEntity(long? ent)
        {
            if (ent.HasValue && _sourceEntities.TryGetValue(ent.Value, out var entity) && _targetEntities.TryGetValue(entity.Z_NAME, out var target))
            {
                return target.Z_ENT;
            }
            return ent;
        }

        /// <summary>
        /// A merge puts everything under the target's account; a target without one (and every
        /// clone) gets the source accounts.
        /// </summary>
        private void TakeAccount()
        {
            var targetEntities = _targetEntities.Values.ToDictionary(p => p.Z_ENT);
            var targetAccount = _targetObjects.Find(p => IsKindOf(p.Z_ENT, "ICAccount", targetEntities) && p.ZMARKEDFORDELETION != 1);
            if (targetAccount != null)
            {
                _targetAccount = targetAccount.Z_PK;
                DefualtAccountZIDENTIFIER = targetAccount.ZIDENTIFIER ?? DefualtAccountZIDENTIFIER;
                return;
            }
            foreach (var account in _sourceObjects.FindAll(p => IsKindOf(p.Z_ENT, "ICAccount")))
            {
                Insert(account);
                if (_targetAccount == null)
                {
                    _targetAccount = _idMap[account.Z_PK];
                    DefualtAccountZIDENTIFIER = account.ZIDENTIFIER;
                }
            }
        }

        private ICFolderModel CreateFolder(ZICCLOUDSYNCINGOBJECTModel folder)
        {
            var model = new ICFolderModel() { Folder = folder };
            foreach (var note in _sourceObjects.FindAll(p => p.ZFOLDER == folder.Z_PK && IsKindOf(p.Z_ENT, "ICNote") && p.ZMARKEDFORDELETION != 1))
            {
                var noteModel = new ICNoteModel() { Note = note, NoteData = _sourceDatas?.Find(p => p.Z_PK == note.ZNOTEDATA) };
                foreach (var attach in _sourceObjects.FindAll(p => p.ZNOTE == note.Z_PK && !IsKindOf(p.Z_ENT, "ICNote")))
                {
                    noteModel.Attach.Add(new ICATTACHModel()
                    {
                        Attach = attach,
                        ICMedia = _sourceObjects.Find(p => p.Z_PK == attach.ZMEDIA || (p.ZATTACHMENT1 == attach.Z_PK && IsKindOf(p.Z_ENT, "ICMedia"))),
                        ICPreViews = _sourceObjects.FindAll(p => p.ZATTACHMENT == attach.Z_PK && IsKindOf(p.Z_ENT, "ICAttachmentPreviewImage")),
                    });
                }
                model.NoteList.Add(noteModel);
            }
            model.FolderList = _sourceObjects.FindAll(p => p.ZPARENT == folder.Z_PK && IsKindOf(p.Z_ENT, "ICFolder")).Select(CreateFolder).ToList();
            return model;
        }

        private long CountNotes(ICFolderModel folder)
        {
            return folder.NoteList.Count + folder.FolderList.Sum(CountNotes);
        }

        /// <summary>
        /// targetParent is the target key of the folder's parent (null at the top).
        /// </summary>
        private void CopyFolder(ICFolderModel folder, long? targetParent)
        {
            var same = _targetObjects.Find(p => p.ZTITLE2 == folder.Folder.ZTITLE2 && p.ZPARENT == targetParent && p.Z_ENT == MapEntity(folder.Folder.Z_ENT) && p.ZMARKEDFORDELETION != 1);
            if (same != null)
            {
                _idMap[folder.Folder.Z_PK] = same.Z_PK;
            }
            else
            {
                Insert(folder.Folder);
            }
            foreach (var note in folder.NoteList)
            {
                TransferdCount++;
                if (_targetObjects.Any(p => p.ZIDENTIFIER == note.Note.ZIDENTIFIER))
                {
                    continue;
                }
                Insert(note.Note);
                if (note.NoteData != null)
                {
                    long sourceData = note.NoteData.Z_PK;
                    note.NoteData.Z_ENT = MapEntity(note.NoteData.Z_ENT);
                    note.NoteData.ZNOTE = _idMap[note.Note.Z_PK];
                    _dataIdMap[sourceData] = _targetNote.InsertZICNOTEDATA(note.NoteData);
                }
                foreach (var attach in note.Attach)
                {
                    Insert(attach.Attach);
                    if (attach.ICMedia != null && !_idMap.ContainsKey(attach.ICMedia.Z_PK))
                    {
                        Insert(attach.ICMedia);
                        attachmentFiles.Add("Media/" + attach.ICMedia.ZIDENTIFIER + "/" + attach.ICMedia.ZFILENAME);
                    }
                    attach.ICPreViews.ForEach(Insert);
                }
                SuccessCount++;
            }
            foreach (var child in folder.FolderList)
            {
                CopyFolder(child, _idMap[folder.Folder.Z_PK]);
            }
        }

        private void Insert(ZICCLOUDSYNCINGOBJECTModel model)
        {
            long sourceKey = model.Z_PK;
            if (_idMap.ContainsKey(sourceKey))
            {
                return;
            }
            model.Z_ENT = MapEntity(model.Z_ENT);
            _idMap[sourceKey] = _targetNote.InsertZICCLOUDSYNCINGOBJECT(model);
            _inserted.Add(model);
        }

        /// <summary>
        /// Points every reference of the copied rows at the target keys. A reference to a row that
        /// was not copied is dropped, except one to an account, which goes to the target's.
        /// </summary>
        private void RewriteReferences()
        {
            foreach (var model in _inserted)
            {
                model.Z_PK = _idMap[model.Z_PK];
                model.ZACCOUNT = Map(model.ZACCOUNT, true);
                model.ZACCOUNT1 = Map(model.ZACCOUNT1, true);
                model.ZACCOUNT2 = Map(model.ZACCOUNT2, true);
                model.ZACCOUNT3 = Map(model.ZACCOUNT3, true);
                model.ZACCOUNT4 = Map(model.ZACCOUNT4, true);
                model.ZOWNER = Map(model.ZOWNER, true);
                model.ZPARENT = Map(model.ZPARENT, false);
                model.ZFOLDER = Map(model.ZFOLDER, false);
                model.ZNOTE = Map(model.ZNOTE, false);
                model.ZATTACHMENT = Map(model.ZATTACHMENT, false);
                model.ZATTACHMENT1 = Map(model.ZATTACHMENT1, false);
                model.ZMEDIA = Map(model.ZMEDIA, false);
                model.ZPARENTATTACHMENT = Map(model.ZPARENTATTACHMENT, false);
                model.ZTITLESOURCEATTACHMENT = Map(model.ZTITLESOURCEATTACHMENT, false);
                model.ZLOCATION = Map(model.ZLOCATION, false);
                model.ZACCOUNTDATA = Map(model.ZACCOUNTDATA, false);
                model.ZNOTEDATA = model.ZNOTEDATA.HasValue && _dataIdMap.TryGetValue(model.ZNOTEDATA.Value, out long data) ? data : (long?)null;
                model.ZCLOUDSTATE = null;
                _targetNote.UpdateZICCLOUDSYNCINGOBJECT(model);
            }
        }

        private long? Map(long? key, bool isAccount)
        {
            if (key.HasValue && _idMap.TryGetValue(key.Value, out long target))
            {
                return target;
            }
            return key.HasValue && isAccount ? _targetAccount : null;
        }

        /// <summary>
        /// Raises Z_MAX of the entities whose tables got rows, so new rows the phone makes take
        /// keys after the copied ones.
        /// </summary>
        private void UpdatePrimaryKeys()
        {
            foreach (var table in _inserted.GroupBy(p => RootEntity(p.Z_ENT)))
            {
                UpdatePrimaryKey(table.Key, table.Max(p => p.Z_PK));
            }
            if (_dataIdMap.Count > 0 && _targetEntities.TryGetValue("ICNoteData", out var noteData))
            {
                UpdatePrimaryKey(noteData, _dataIdMap.Values.Max());
            }
        }

        private void UpdatePrimaryKey(Z_PRIMARYKEYModel entity, long max)
        {
            if (entity != null && max > entity.Z_MAX.GetValueOrDefault())
            {
                _targetNote.UpdateZ_PrimaryKey(entity.Z_ENT, max);
            }
        }

        private Z_PRIMARYKEYModel RootEntity(long? ent)
        {
            var entity = _targetEntities.Values.FirstOrDefault(p => p.Z_ENT == ent);
            while (entity != null && entity.Z_SUPER.GetValueOrDefault() != 0)
            {
                entity = _targetEntities.Values.FirstOrDefault(p => p.Z_ENT == entity.Z_SUPER);
            }
            return entity;
        }

        /// <summary>
        /// Notes handed in from outside (NoteModel, or an item whose RiginalData is one) with their
        /// note data go into the target's first folder, with the account columns of a note the
        /// target already holds. Their attachments are not written.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            _targetObjects = _targetNote?.GetNoteObject();
            if (datas == null || _targetObjects == null)
            {
                return false;
            }
            var targetEntities = _targetNote.GetPRIMARYKEY().ToDictionary(p => p.Z_ENT);
            _targetEntities = targetEntities.Values.ToDictionary(p => p.Z_NAME);
            var template = _targetObjects.Find(p => IsKindOf(p.Z_ENT, "ICNote", targetEntities));
            var folder = _targetObjects.Find(p => IsKindOf(p.Z_ENT, "ICFolder", targetEntities) && p.ZFOLDERTYPE.GetValueOrDefault() == 0 && p.ZMARKEDFORDELETION != 1);
            if (template == null || folder == null)
            {
                Trace.TraceInformation("Insert notes skipped: the target holds no note or folder to add to.");
                return false;
            }
            var notes = datas.Select(p => p as NoteModel ?? ((dynamic)p).RiginalData as NoteModel).Where(p => p != null).ToList();
            TotalCount = notes.Count;
            try
            {
                _targetNote.BeginTran();
                foreach (var note in notes)
                {
                    TransferdCount++;
                    if (note.NoteData == null || _targetObjects.Any(p => p.ZIDENTIFIER == note.DataGuid))
                    {
                        continue;
                    }
                    var row = new ZICCLOUDSYNCINGOBJECTModel()
                    {
                        Z_ENT = template.Z_ENT,
                        Z_OPT = 1,
                        ZACCOUNT = template.ZACCOUNT,
                        ZACCOUNT1 = template.ZACCOUNT1,
                        ZACCOUNT2 = template.ZACCOUNT2,
                        ZACCOUNT3 = template.ZACCOUNT3,
                        ZACCOUNT4 = template.ZACCOUNT4,
                        ZFOLDER = folder.Z_PK,
                        ZTITLE1 = note.Title,
                        ZSNIPPET = note.NoteSnippet,
                        ZCREATIONDATE1 = note.CreatDate,
                        ZMODIFICATIONDATE1 = note.ModifyDate,
                        ZIDENTIFIER = string.IsNullOrEmpty(note.DataGuid) ? Guid.NewGuid().ToString().ToUpper() : note.DataGuid,
                    };
                    row.Z_PK = _targetNote.InsertZICCLOUDSYNCINGOBJECT(row);
                    var data = new ZICNOTEDATAModel() { Z_ENT = _targetEntities.TryGetValue("ICNoteData", out var ent) ? ent.Z_ENT : (long?)null, Z_OPT = 1, ZNOTE = row.Z_PK, ZDATA = note.NoteData };
                    row.ZNOTEDATA = _targetNote.InsertZICNOTEDATA(data);
                    _targetNote.UpdateZICCLOUDSYNCINGOBJECT(row);
                    _inserted.Add(row);
                    _dataIdMap[row.Z_PK] = row.ZNOTEDATA.Value;
                    SuccessCount++;
                }
                UpdatePrimaryKeys();
                _targetNote.CommitTran();
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Insert notes failed:" + ex);
                _targetNote.RollBackTrans();
            }
            return false;
        }
    }
}
