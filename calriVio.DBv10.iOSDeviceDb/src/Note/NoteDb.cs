/*
 * Reads and writes an iOS notes database through SqlSugar and switches between two table layouts
 * with the _isNew flag chosen at construction. The constructor caches each entity name's Z_ENT
 * number from the primary-key table. Insert methods leave Z_PK out so the database assigns it, and
 * they return that identity. A note's folder is held in the Z_11NOTES link table, which is kept in
 * step whenever a cloud syncing object is inserted or updated. For the older layout, most methods
 * return null or -1 or do nothing; the primary-key, max-row-id and data-check methods still run.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.NoteModel;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DBv10.Entity.NoteEntity.Low;
using calriVio.DBv10.Entity.NoteEntity.New;
// The iOS 10 notes store keeps the same ZICNOTEDATA table as iOS 12.
using ZICNOTEDATA = calriVio.DBv12.Entity.NoteEntity.New.ZICNOTEDATA;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv10.iOSDeviceDb.Note
{
    public class NoteDb : DbContext, INote
    {
        bool _isNew = true;
        /// <summary>
        /// Maps Z_NAME to Z_ENT; it is filled once in the constructor, and
        /// InsertZICCLOUDSYNCINGOBJECT relies on it having an "ICNote" entry.
        /// </summary>
        Dictionary<string, long?> ZENTDic = new Dictionary<string, long?>();
        public NoteDb(string dbPath, bool isNew) : base(dbPath, true)
        {
            // This must be set before GetPRIMARYKEY runs below, because that method picks the Low
            // or New Z_PRIMARYKEY entity from _isNew.
            _isNew = isNew;
            foreach (var p in this.GetPRIMARYKEY().ToList())
            {
                // The indexer overwrites, so a repeated Z_NAME keeps the last Z_ENT instead of
                // throwing.
                ZENTDic[p.Z_NAME] = p.Z_ENT;
            }
        }
        public void ClearTable()
        {
            // Triggers are cleared for both layouts, but rows are deleted only for the newer
            // layout.
            this.ClearTrigger();
            if (_isNew)
            {
                
                Db.Deleteable<Z_11NOTES>().ExecuteCommand();
                Db.Deleteable<ZICCLOUDSYNCINGOBJECT>().ExecuteCommand();
                Db.Deleteable<ZICCLOUDSTATE>().ExecuteCommand();
                Db.Deleteable<ZICNOTEDATA>().ExecuteCommand();
            }
        }
        public List<calriVio.DB.iOSModel.NoteModel.ZICCLOUDSYNCINGOBJECTModel> GetNoteObject()
        {
            // The older layout has no ZICCLOUDSYNCINGOBJECT data to read, so callers must handle
            // null.
            if (!_isNew)
            {
                return null;
            }
            // The date columns are cast to DOUBLE so they come back as numbers, which the model
            // mapping expects.
            var res = Db.Queryable<ZICCLOUDSYNCINGOBJECT>().Select(@"Z_PK,
       Z_ENT,
       Z_OPT,
       ZCRYPTOITERATIONCOUNT,
       ZISPASSWORDPROTECTED,
       ZMARKEDFORDELETION,
       ZMINIMUMSUPPORTEDNOTESVERSION,
       ZNEEDSINITIALFETCHFROMCLOUD,
       ZNEEDSTOBEFETCHEDFROMCLOUD,
       ZNEEDSTOSAVEUSERSPECIFICRECORD,
       ZCLOUDSTATE,
       ZCHECKEDFORLOCATION,
       ZFILESIZE,
       ZHASMARKUPDATA,
       ZIMAGEFILTERTYPE,
       ZORIENTATION,
       ZSECTION,
       ZLOCATION,
       ZMEDIA,
       ZNOTE,
       ZPARENTATTACHMENT,
       ZSCALEWHENDRAWING,
       ZVERSION,
       ZVERSIONOUTOFDATE,
       ZATTACHMENT,
       ZSTATE,
       ZACCOUNT,
       ZTYPE,
       ZACCOUNT1,
       ZATTACHMENT1,
       ZATTACHMENTVIEWTYPE,
       ZINTEGERID,
       ZLEGACYNOTEINTEGERID,
       ZLEGACYNOTEWASPLAINTEXT,
       ZNOTEHASCHANGES,
       ZACCOUNT2,
       ZNOTEDATA,
       ZISHIDDENNOTECONTAINER,
       ZSORTORDER,
       ZOWNER,
       ZACCOUNTTYPE,
       ZDIDCHOOSETOMIGRATE,
       ZDIDFINISHMIGRATION,
       ZDIDMIGRATEONMAC,
       ZFOLDERTYPE,
       ZIMPORTEDFROMLEGACY,
       ZACCOUNT3,
       ZPARENT,
       CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
       ZCROPPINGQUADBOTTOMLEFTX,
       ZCROPPINGQUADBOTTOMLEFTY,
       ZCROPPINGQUADBOTTOMRIGHTX,
       ZCROPPINGQUADBOTTOMRIGHTY,
       ZCROPPINGQUADTOPLEFTX,
       ZCROPPINGQUADTOPLEFTY,
       ZCROPPINGQUADTOPRIGHTX,
       ZCROPPINGQUADTOPRIGHTY,
       ZDURATION,
       CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,
       ZORIGINX,
       ZORIGINY,
       CAST(ZPREVIEWUPDATEDATE AS DOUBLE) AS ZPREVIEWUPDATEDATE,
       ZSIZEHEIGHT,
       ZSIZEWIDTH,
       ZHEIGHT,
       CAST(ZMODIFIEDDATE AS DOUBLE) AS ZMODIFIEDDATE,
       ZSCALE,
       ZWIDTH,
       CAST(ZSTATEMODIFICATIONDATE AS DOUBLE) AS ZSTATEMODIFICATIONDATE,
       ZMODIFICATIONDATEATIMPORT,
       CAST(ZCREATIONDATE1 AS DOUBLE) AS ZCREATIONDATE1,
       CAST(ZFOLDERSMODIFICATIONDATE AS DOUBLE) AS ZFOLDERSMODIFICATIONDATE,
       CAST(ZLASTVIEWEDMODIFICATIONDATE AS DOUBLE) AS ZLASTVIEWEDMODIFICATIONDATE,
       ZLEGACYMODIFICATIONDATEATIMPORT,
       CAST(ZMODIFICATIONDATE1 AS DOUBLE) AS ZMODIFICATIONDATE1,
       CAST(ZDATEFORLASTTITLEMODIFICATION AS DOUBLE) AS ZDATEFORLASTTITLEMODIFICATION,
       CAST(ZPARENTMODIFICATIONDATE AS DOUBLE) AS ZPARENTMODIFICATIONDATE,
       ZIDENTIFIER,
       ZPASSWORDHINT,
       ZZONEOWNERNAME,
       ZSUMMARY,
       ZTITLE,
       ZTYPEUTI,
       ZURLSTRING,
       ZDEVICEIDENTIFIER,
       ZCONTENTHASHATIMPORT,
       ZFILENAME,
       ZLEGACYCONTENTHASHATIMPORT,
       ZLEGACYIMPORTDEVICEIDENTIFIER,
       ZLEGACYMANAGEDOBJECTIDURIREPRESENTATION,
       ZSNIPPET,
       ZTHUMBNAILATTACHMENTIDENTIFIER,
       ZTITLE1,
       ZACCOUNTNAMEFORACCOUNTLISTSORTING,
       ZNESTEDTITLEFORSORTING,
       ZNAME,
       ZUSERRECORDNAME,
       ZTITLE2,
       ZSERVERRECORD,
       ZSERVERSHARE,
       ZUSERSPECIFICSERVERRECORD,
       ZREMOTEFILEURL,
       ZASSETCRYPTOINITIALIZATIONVECTOR,
       ZASSETCRYPTOTAG,
       ZCRYPTOINITIALIZATIONVECTOR,
       ZCRYPTOSALT,
       ZCRYPTOTAG,
       ZCRYPTOWRAPPEDKEY,
       ZENCRYPTEDVALUESJSON,
       ZUNAPPLIEDENCRYPTEDRECORD,
       ZFALLBACKIMAGECRYPTOINITIALIZATIONVECTOR,
       ZFALLBACKIMAGECRYPTOTAG,
       ZMARKUPMODELDATA,
       ZMERGEABLEDATA,
       ZCRYPTOMETADATAINITIALIZATIONVECTOR,
       ZCRYPTOMETADATATAG,
       ZENCRYPTEDMETADATA,
       ZMETADATA,
       ZCRYPTOVERIFIER").ToList().iOSEntityToModel<List<ZICCLOUDSYNCINGOBJECTModel>>();
            // Each link row copies its folder onto the loaded note with the same Z_PK. Every
            // Z_8NOTES value must match a loaded object, because the result of Find is used
            // directly.
            Db.Queryable<Z_11NOTES>().ToList().ForEach(f =>
            {
                res.Find(p => p.Z_PK.Equals(f.Z_8NOTES)).ZFOLDER = f.Z_11FOLDERS;
            });
           

            return res;
        }
        public List<Z_PRIMARYKEYModel> GetPRIMARYKEY()
        {
            // Both layouts map to the same Z_PRIMARYKEYModel list; only the source entity differs.
            if (!_isNew)
            {
                return Db.Queryable<Entity.NoteEntity.Low.Z_PRIMARYKEY>().ToList().iOSEntityToModel<List<Z_PRIMARYKEYModel>>();
            }
            return Db.Queryable<Entity.NoteEntity.New.Z_PRIMARYKEY>().ToList().iOSEntityToModel<List<Z_PRIMARYKEYModel>>();
        }
        public List<ZICNOTEDATAModel> GetNOTEDATA()
        {
            if (!_isNew)
            {
                return null;
            }
            return Db.Queryable<ZICNOTEDATA>().ToList().iOSEntityToModel<List<calriVio.DB.iOSModel.NoteModel.ZICNOTEDATAModel>>();
        }
        public long GetZICCLOUDSTATEMaxRowId()
        {
            // The highest assigned key, which callers can compare against Z_PRIMARYKEY counters.
            return Db.Queryable<ZICCLOUDSTATE>().Max(p => p.Z_PK);
        }

        public long GetZICCLOUDSYNCINGOBJECTMaxRowId()
        {
            return Db.Queryable<ZICCLOUDSYNCINGOBJECT>().Max(p => p.Z_PK);
        }

        public void UpdateZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel exist)
        {
            if (_isNew)
            {
                // The note's link row, if any; when none exists, no folder link is created here.
                var z_note = Db.Queryable<Z_11NOTES>().Where(it => it.Z_8NOTES.Equals(exist.Z_PK)).First();
                if (z_note != null)
                {
                    Db.Updateable<Z_11NOTES>()
                        .SetColumns(it => new Z_11NOTES()
                        {
                            Z_11FOLDERS = exist.ZFOLDER.Value,
                        })
                        .Where(z => z.Z_8NOTES.Equals(z_note.Z_8NOTES))
                        .ExecuteCommand();
                }

                // The whole entity is written back by its key after the folder link is updated.
                Db.Updateable(exist.ModelToiOSEntity<ZICCLOUDSYNCINGOBJECT>()).ExecuteCommand();
            }
        }

        public long InsertZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel model)
        {
            if (!_isNew)
            {
                return -1;
            }
            // Z_PK is left out so the database generates it; the int identity is widened to long
            // on return.
            int note_PK = Db.Insertable(model.ModelToiOSEntity<ZICCLOUDSYNCINGOBJECT>())
    .IgnoreColumns(it => it.Z_PK).ExecuteReturnIdentity();
            // Only rows whose Z_ENT is the note entity get a folder link. For example, if
            // ZENTDic["ICNote"] is 12, model.Z_ENT is 12 and the insert returned 40, a Z_11NOTES
            // row with Z_8NOTES 40 and Z_11FOLDERS set to ZFOLDER is added. ZFOLDER must have a
            // value in that case.
            if (model.Z_ENT.Equals(ZENTDic["ICNote"]))
            {
                Db.Insertable(new Z_11NOTES()
                {
                    Z_11FOLDERS = model.ZFOLDER.Value,
                    Z_8NOTES = note_PK,
                }).ExecuteCommand();
            }
            return note_PK;
        }

        public long InsertZICCLOUDSTATE(ZICCLOUDSTATEModel model)
        {
            if (!_isNew)
            {
                // -1 marks that nothing was inserted on the older layout.
                return -1;
            }
            return Db.Insertable(model.ModelToiOSEntity<ZICCLOUDSTATE>()).IgnoreColumns(p => p.Z_PK).ExecuteReturnIdentity();
        }

        public long InsertZICNOTEDATA(ZICNOTEDATAModel model)
        {
            if (!_isNew)
            {
                return -1;
            }
            return Db.Insertable(model.ModelToiOSEntity<ZICNOTEDATA>()).IgnoreColumns(p => p.Z_PK)
.ExecuteReturnIdentity();
        }

        public void UpdateZICNOTEDATA(ZICNOTEDATAModel model)
        {
            if (!_isNew)
            {
                return;
            }
            // Z_PK is excluded from the SET list and used only in the WHERE, so the row keeps its
            // key.
            Db.Updateable(model.ModelToiOSEntity<ZICNOTEDATA>()).IgnoreColumns(p => p.Z_PK).Where(it => it.Z_PK.Equals(model.Z_PK))
           .ExecuteCommand();
        }

        /// <summary>
        /// Name is matched against Z_ENT, so it takes the entity number, not its name. Value
        /// becomes Z_MAX; for example, after inserting rows up to key 40 for entity 12, a caller
        /// would pass (12, 40).
        /// </summary>
        public void UpdateZ_PrimaryKey(long Name, long Value)
        {
            if (_isNew)
            {
                this.Db.Updateable<Entity.NoteEntity.New.Z_PRIMARYKEY>()
                   .SetColumns(it => new Entity.NoteEntity.New.Z_PRIMARYKEY() { Z_MAX = Value })
                   .Where(it => it.Z_ENT == Name)
                   .ExecuteCommand();
            }
            else
            {
                this.Db.Updateable<Entity.NoteEntity.Low.Z_PRIMARYKEY>()
               .SetColumns(it => new Entity.NoteEntity.Low.Z_PRIMARYKEY() { Z_MAX = Value })
               .Where(it => it.Z_ENT == Name)
               .ExecuteCommand();
            }
           
        }

        public List<calriVio.DB.iOSModel.NoteLowModel.ZNOTEModel> GetNotes()
        {
            // Always null for both layouts.
            return null;
        }

        public List<calriVio.DB.iOSModel.NoteLowModel.ZNOTEBODYModel> GetNoteBodies()
        {
            // Always null for both layouts.
            return null;
        }

        public bool CheckHasData()
        {
            // The ZNOTE table is queried whatever _isNew is; the result is true when it holds at
            // least one row.
            return this.Db.Queryable<ZNOTE>().Any();
        }
    }
}
