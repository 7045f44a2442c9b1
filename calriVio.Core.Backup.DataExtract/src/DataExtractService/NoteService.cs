/*
 * Reads notes from a backup's notes database through an INote query object and turns them into a
 * tree of NoteFolderModel objects holding NoteModel entries and their NoteAttachment items.
 * QueryDataBaseData is the single entry point. It first caches the notes domain's manifest entries
 * and the map from entity name to Z_ENT. If GetNoteObject returns rows, it builds the newer layout
 * by recursing from root folders through CreateFolder, CreateNote and CreateAttach; otherwise it
 * puts every older-layout note under one folder named Root. The cached fields and ICDATAList are
 * state that the private builders read, so they must be filled before any builder runs.
 */
using calriVio.Core.Backup.Model.ManifestModel;
using System;
using System.Collections.Generic;
using calriVio.Db.iOSDeviceDbService;
using calriVio.Core.Backup.Model;
using System.Diagnostics;
using System.Linq;
using calriVio.DB.iOSModel.NoteModel;
using calriVio.DB.iOSModel.NoteLowModel;
using System.Linq.Expressions;
using calriVio.DB.iOSDbManage;
using calriVio.Utilities.NoteData;
using calriVio.Utilities.TimeStamp;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    /// <summary>
    /// Each QueryDataBaseData call refills ManifestDatas and ICDATAList and overwrites ZENTDic
    /// entries by name; the private builders read all three.
    /// </summary>
    public class NoteService
    {

        /// <summary>
        /// 备忘录查询接口
        /// </summary>
        private readonly INote _note;

        /// <summary>
        /// 新备忘录NoteData数据
        /// </summary>
        private List<ZICNOTEDATAModel> ICDATAList;
        /// <summary>
        /// Manifest数据
        /// </summary>
        private List<ManifestDataModel> ManifestDatas = new List<ManifestDataModel>();
        /// <summary>
        /// Z_ENT键值
        /// </summary>
        private Dictionary<string, long?> ZENTDic = new Dictionary<string, long?>();

        /// <summary>
        /// 查询manifestdb数据
        /// </summary>
        private Func<Expression<Func<MBFileRecord, bool>>, List<ManifestDataModel>> getManifest;

        /// <summary>
        /// Receives the manifest record of an attachment or preview file and returns a path string,
        /// which MatchAttchmentMbFile stores as is.
        /// </summary>
        private Func<MBFileRecord,string> _decryptFileCallBack;

        /// <summary>
        /// With only this constructor, getManifest and the callback stay null, so ManifestDatas is
        /// empty and every matched attachment path is an empty string.
        /// </summary>
        public NoteService(INote note)
        {
            _note = note;
        }

        /// <summary>
        /// getManifest is invoked with a null predicate, and QueryDataBaseData then groups its
        /// entries by domain.
        /// </summary>
        public NoteService(INote note,Func<Expression<Func<MBFileRecord,bool>>,List<ManifestDataModel>> getManifest
            ,Func<MBFileRecord,string> decryptFileCallBack)
            :this(note)
        {
            this.getManifest = getManifest;
            this._decryptFileCallBack = decryptFileCallBack;
        }
        /// <summary>
        /// 查询数据库里的备忘录数据。
        /// </summary>
        /// <returns></returns>
        public List<NoteFolderModel> QueryDataBaseData()
        {
            // This list is returned even when an exception stops the build, so callers may get
            // only the folders finished before the failure; only a null _note gives a null result.
            List<NoteFolderModel> noteModelList = new List<NoteFolderModel>();
            try
            {
                if (_note == null)
                {
                    Trace.TraceError("----Query Note _note is Null----");
                    return null;
                }
                //获取manifest文件
                var manifest = getManifest?.Invoke(null)
                    ?.GroupBy(p => p.FileDomain)
                    .FirstOrDefault(p => p.Key.Equals("AppDomainGroup-group.com.apple.notes"));
                // Keeps only FileType 1 entries of the notes app group domain; when getManifest is
                // absent or that domain has no entries, an empty list is used so later lookups
                // still have a list to search.
                ManifestDatas = manifest?.ToList().FindAll(p => p.FileType == 1) ?? new List<ManifestDataModel>();

                var primaryKeys = _note.GetPRIMARYKEY();
                foreach (var primaryKey in primaryKeys.ToList())
                {
                    // Maps each entity name to its Z_ENT number; the builders look up ICFolder,
                    // ICAttachment, ICMedia and ICAttachmentPreviewImage here, and a name that is
                    // not present throws KeyNotFoundException, which the catch below logs.
                    ZENTDic[primaryKey.Z_NAME] = primaryKey.Z_ENT;
                }

                // A non-null result selects the newer object-table layout; null falls back to the
                // older ZNOTE and ZNOTEBODY tables.
                var NoteObjectList = _note.GetNoteObject();
                if (NoteObjectList != null)
                {
                    Trace.TraceInformation("Start Query New Note DB");
                    // Loaded before any folder is built because CreateNote looks up each note's
                    // data blob here by ZNOTEDATA.
                    ICDATAList = _note.GetNOTEDATA();

                    // Root folders are ICFolder rows with no ZPARENT; each starts a recursive
                    // CreateFolder walk over the same object list.
                    var rootFolderList = NoteObjectList.FindAll(p => p.Z_ENT.Equals(ZENTDic["ICFolder"]) && !p.ZPARENT.HasValue);
               
                    foreach (ZICCLOUDSYNCINGOBJECTModel folder in rootFolderList)
                    {
                        var folderModel = CreateFolder(folder, NoteObjectList);
                        noteModelList.Add(folderModel);
                    }

                }
                else
                {
                    Trace.TraceInformation("Start Query Low Note DB");
                    // All older-layout notes go into this one folder, so the result always holds
                    // exactly one folder on this path.
                    var rootFolder = new NoteFolderModel();
                    rootFolder.Name = "Root";
                    List<ZNOTEModel> noteList = _note.GetNotes();
                    List<ZNOTEBODYModel> noteBodyList = _note.GetNoteBodies();
                    foreach (ZNOTEModel note in noteList)
                    {
                       // Links a note to its body row by matching the note's ZBODY to the body's
                       // Z_PK.
                       ZNOTEBODYModel body = noteBodyList.Find(p => p.Z_PK.Equals(note.ZBODY));
                        var noteModel = new NoteModel()
                        {
                            Title = note.ZTITLE,
                            RowId = (int)note.Z_PK,
                            CreatDate = (double)note.ZCREATIONDATE.GetValueOrDefault(),
                            ModifyDate = (double)note.ZMODIFICATIONDATE.GetValueOrDefault(),
                            Content = body.ZCONTENT,
                        };
                        rootFolder.NoteList.Add(noteModel);
                    }

                    noteModelList.Add(rootFolder);

                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

            return noteModelList;
        }

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="objectList"></param>
        /// <returns></returns>
        private NoteFolderModel CreateFolder(ZICCLOUDSYNCINGOBJECTModel folder, List<ZICCLOUDSYNCINGOBJECTModel> objectList)
        {
            var folderModel = new NoteFolderModel();
            folderModel.Z_Pk = (int)folder.Z_PK;
            folderModel.Name = folder.ZTITLE2;
            folderModel.Guid = folder.ZIDENTIFIER;

            // Direct children are rows whose ZPARENT equals this folder's key; they are built
            // after the folder's own notes, so NoteList is filled before FolderList.
            var childFolderList = objectList.FindAll(p => p.ZPARENT.Equals(folder.Z_PK));

            // Notes are rows whose ZFOLDER points here, excluding those whose ZMARKEDFORDELETION
            // is 1; a null flag is not 1, so such rows are kept.
            var noteList = objectList.FindAll(p => p.ZFOLDER.Equals(folder.Z_PK)
            && !(p.ZMARKEDFORDELETION == 1));
            foreach (ZICCLOUDSYNCINGOBJECTModel note in noteList)
            {
                folderModel.NoteList.Add(CreateNote(note, objectList));
            }

            foreach (ZICCLOUDSYNCINGOBJECTModel childFolder in childFolderList)
            {
                var childFolderModel = CreateFolder(childFolder, objectList);
                folderModel.FolderList.Add(childFolderModel);
            }

            return folderModel;
        }

        /// <summary>
        /// 创建Note
        /// </summary>
        /// <param name="child"></param>
        /// <param name="objectList"></param>
        /// <returns></returns>
        private NoteModel CreateNote(ZICCLOUDSYNCINGOBJECTModel child, List<ZICCLOUDSYNCINGOBJECTModel> objectList)
        {
            var noteM = new NoteModel();
            noteM.RowId = (int)child.Z_PK;
            noteM.Title = child.ZTITLE1;
            noteM.NoteSnippet = child.ZSNIPPET;

            if (child.ZNOTEDATA != null)
            {
                // ZNOTEDATA refers to an ICDATAList row by Z_PK; the raw blob is kept, and when it
                // is non-empty it is parsed into text, with the snippet used if parsing returns
                // null.
                noteM.NoteData = ICDATAList.Find(p => p.Z_PK.Equals(child.ZNOTEDATA)).ZDATA;
                if (noteM.NoteData.Length > 0)
                {
                    noteM.Content = NoteDataManager.AnalysisNoteData(noteM.NoteData, true) ?? noteM.NoteSnippet;
                }
            }

            noteM.Zowner = child.ZOWNER?.ToString();

            // A missing date becomes 0 and is still formatted into the text fields below.
            noteM.CreatDate = (double)child.ZCREATIONDATE1.GetValueOrDefault();
            noteM.ModifyDate = (double)child.ZMODIFICATIONDATE1.GetValueOrDefault();

            noteM.ModifyDateText = TimeStampConverter.ConvertDecimalDateTimeToString(noteM.ModifyDate, "yyyy-MM-dd HH:mm:ss");
            noteM.NoteCreateTime = TimeStampConverter.ConvertDecimalDateTimeToString(noteM.CreatDate, "yyyy-MM-dd HH:mm:ss");
            noteM.DataGuid = child.ZIDENTIFIER;
            // Any non-zero ZISPASSWORDPROTECTED marks the note locked and a null flag counts as
            // unlocked; only locked notes keep their salt, IV, tag and wrapped key.
            noteM.IsLocked = Convert.ToBoolean(child.ZISPASSWORDPROTECTED.GetValueOrDefault());
            if (noteM.IsLocked)
            {
                noteM.EncryptoModel = new NoteEncryptoModel()
                {
                    CryptosaltBytes = child.ZCRYPTOSALT,
                    InitializationVectorBytes = child.ZCRYPTOINITIALIZATIONVECTOR,
                    CryptotagBytes = child.ZCRYPTOTAG,
                    CryptoWrappedKeyBytes = child.ZCRYPTOWRAPPEDKEY
                };
            }
            noteM.AttachmentList = CreateAttach(child, objectList);

            return noteM;
        }

        /// <summary>
        /// 创建附件
        /// </summary>
        /// <param name="child"></param>
        /// <param name="objectList"></param>
        private List<NoteAttachment> CreateAttach(ZICCLOUDSYNCINGOBJECTModel child, List<ZICCLOUDSYNCINGOBJECTModel> objectList)
        {
            var attachList = new List<NoteAttachment>();
            // Attachments are ICAttachment rows whose ZNOTE is this note's key; their crypto
            // fields are copied whether or not the attachment is locked.
            foreach (ZICCLOUDSYNCINGOBJECTModel att in objectList.FindAll(p =>
            p.ZNOTE.Equals(child.Z_PK) && p.Z_ENT.Equals(ZENTDic["ICAttachment"])))
            {
                NoteAttachment noteAttach = new NoteAttachment();
                noteAttach.RowID = (int)att.Z_PK;
                noteAttach.NoteID = (int)att.ZNOTE.GetValueOrDefault();
                noteAttach.FileSize = att.ZFILESIZE.GetValueOrDefault();
                noteAttach.Identifer = att.ZIDENTIFIER;
                noteAttach.ModifyDate = (double)att.ZMODIFICATIONDATE.GetValueOrDefault();
                noteAttach.CreationDate = (double)att.ZCREATIONDATE.GetValueOrDefault();
                noteAttach.UTI = att.ZTYPEUTI;
                noteAttach.TableMergableDatas = att.ZMERGEABLEDATA1;
                noteAttach.Height = att.ZSIZEHEIGHT.GetValueOrDefault();
                noteAttach.Width = att.ZSIZEWIDTH.GetValueOrDefault();
                noteAttach.PreviewDate = att.ZPREVIEWUPDATEDATE.GetValueOrDefault();
                noteAttach.Duration = att.ZDURATION.GetValueOrDefault();
                noteAttach.CreationDate = att.ZCREATIONDATE.GetValueOrDefault();
                noteAttach.IsLocked = Convert.ToBoolean(att.ZISPASSWORDPROTECTED.GetValueOrDefault());
                noteAttach.AttachEncryptoModel = new NoteEncryptoModel()
                {
                    CryptosaltBytes = att.ZCRYPTOSALT,
                    CryptotagBytes = att.ZCRYPTOTAG,
                    CryptoWrappedKeyBytes = att.ZCRYPTOWRAPPEDKEY,
                    InitializationVectorBytes = att.ZCRYPTOINITIALIZATIONVECTOR
                };

                //匹配ICMedia 与 ICAttachmentPreviewImage
                foreach (ZICCLOUDSYNCINGOBJECTModel media in objectList.FindAll(
                    p => (p.Z_ENT.Equals(ZENTDic["ICMedia"]) && p.ZATTACHMENT1.Equals(att.Z_PK)
                    || p.Z_ENT.Equals(ZENTDic["ICAttachmentPreviewImage"]) && p.ZATTACHMENT.Equals(att.Z_PK))
                    ))
                {
                    // A matched row is either a preview image, linked through ZATTACHMENT, or the
                    // media row, linked through ZATTACHMENT1. Previews are keyed by their resolved
                    // file path, so a preview whose file is not found is dropped, and two previews
                    // resolving to the same path keep the later one.
                    if (media.Z_ENT.Equals(ZENTDic["ICAttachmentPreviewImage"]))
                    {
                       string filePath = MatchAttchmentMbFile(media.ZIDENTIFIER);
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            noteAttach.AttachProptiesDict[filePath] = new Dictionary<string, object>()
                            {
                                { "Height", media.ZHEIGHT },
                                { "Width", media.ZWIDTH },
                                { "CryptInfo", new NoteEncryptoModel()
                                {
                                    CryptosaltBytes = media.ZCRYPTOSALT,
                                    CryptotagBytes = media.ZCRYPTOTAG,
                                    CryptoWrappedKeyBytes = media.ZCRYPTOWRAPPEDKEY,
                                    InitializationVectorBytes = media.ZCRYPTOINITIALIZATIONVECTOR
                                } }
                            };
                        }     
                    }
                    else
                    {
                        // The media row also supplies the asset IV and tag, plus the attachment's
                        // file path and name; if several media rows match, the last one processed
                        // wins.
                        noteAttach.MediaEncryptoModel = new NoteEncryptoModel()
                        {
                            CryptosaltBytes = media.ZCRYPTOSALT,
                            CryptotagBytes = media.ZCRYPTOTAG,
                            CryptoWrappedKeyBytes = media.ZCRYPTOWRAPPEDKEY,
                            InitializationVectorBytes = media.ZCRYPTOINITIALIZATIONVECTOR,
                            AssetInitializationVectorBytes = media.ZASSETCRYPTOINITIALIZATIONVECTOR,
                            AssetCryptotagBytes = media.ZASSETCRYPTOTAG
                        };
                        noteAttach.MediaGuid = media.ZIDENTIFIER;
                        noteAttach.BackUpFilePath = MatchAttchmentMbFile(media.ZIDENTIFIER);
                        noteAttach.FileName = media.ZFILENAME;
                    }
                  
                }

                attachList.Add(noteAttach);
            }

            return attachList;
        }

        /// <summary>
        /// Returns the callback's result for the first cached manifest entry whose path contains
        /// the identifier as a substring. It returns an empty string when nothing matches or no
        /// callback was given.
        /// </summary>
        private string MatchAttchmentMbFile(string identifier)
        {
            string filePath = "";
            var model = ManifestDatas.Find(p => p.FilePath.Contains(identifier));
            if (model != null && _decryptFileCallBack != null)
            {
                filePath = _decryptFileCallBack.Invoke(model.MbFileRecord);
            }
            return filePath;
        }
    }
}
