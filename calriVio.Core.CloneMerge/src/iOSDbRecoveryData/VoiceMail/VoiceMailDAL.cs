/*
 * Copies voicemail rows from a source voicemail database, or from generic backup records, into a
 * target voicemail database inside a single transaction, updating inherited progress counters as
 * it goes. A clone empties the target and copies rows, properties and sequences wholesale. A merge
 * keeps the existing target rows, matches messages by token and moves remote ids until they are
 * free. Each inserted message records two "/{id}.amr" audio names, one for the row id and one for
 * the remote id, so the audio files can be placed afterwards. Triggers are dropped or left absent
 * during the writes and recreated just before commit.
 */
using calriVio.DB.iOSModel.VoiceMail;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.Utilities.PTApplication;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.VoiceMail
{
    /// <summary>
    /// 语音信箱数据库操作类
    /// </summary>
    public class VoiceMailDAL :DALBase
    {
        /// <summary>
        /// 源设备语音信箱数据库
        /// </summary>
        private IVoiceMail _sourceVoiceMail;
        /// <summary>
        /// 目标设备语音信箱数据库
        /// </summary>
        private IVoiceMail _targetVoiceMail;

        /// <summary>
        /// 初始化恢复数据专用的语音信箱数据库操作类
        /// </summary>
        /// <param name="targetDb">目标数据库</param>
        public VoiceMailDAL(IVoiceMail targetDb)
        {
            this._targetVoiceMail = targetDb;
        }

        /// <summary>
        /// 初始合并数据专用的语音信箱数据库操作类
        /// </summary>
        /// <param name="sourceDb">源数据库</param>
        /// <param name="targetDb">目标数据库</param>
        public VoiceMailDAL(IVoiceMail sourceDb, IVoiceMail targetDb)
            : this(targetDb)
        {
            this._sourceVoiceMail = sourceDb;
        }

        #region 克隆语音信箱

        /// <summary>
        /// Replaces the whole target voicemail table with the source's rows, then copies the
        /// database properties and sqlite_sequence rows. Returns false without touching anything
        /// when the target is null.
        /// </summary>
        internal override bool CloneDataBaseTables()
        {
            try
            {
                if (_targetVoiceMail == null)
                {
                    System.Diagnostics.Trace.TraceWarning("Target voicemail is null.");
                    return false;
                }

                // The transaction is opened before ClearTable, so a failure later rolls back the
                // clearing as well and the target keeps its old rows.
                _targetVoiceMail.BeginTran();
                _targetVoiceMail.ClearTable();

                List<voicemailModel> voiceMails = _sourceVoiceMail.GetVoiceMail();
                if (voiceMails.Any())
                {
                    // TotalCount is set only when there are rows, so an empty source leaves the
                    // progress counters as they were.
                    base.TotalCount = voiceMails.Count;
                    // The callback passes the running number of inserted rows, which drives
                    // TransferdCount during the bulk insert.
                    _targetVoiceMail.InsertVoiceMails(voiceMails, p =>
                    {
                        base.TransferdCount = p;
                    });

                    // Rows keep their source ROWID here, so ROWID 12 with remote_uid 40 yields
                    // "/12.amr" and "/40.amr" in attachmentFiles.
                    voiceMails.ForEach(p =>
                        {
                            string originName = string.Format("/{0}.amr", p.ROWID);
                            string remoteName = string.Format("/{0}.amr", p.remote_uid);

                            attachmentFiles.Add(originName);
                            attachmentFiles.Add(remoteName);
                        });
                }

                //_SqliteDatabaseProperties
                _targetVoiceMail.Insert_SqliteDatabaseProperties(_sourceVoiceMail.Get_SqliteDatabaseProperties());
                //sqlite_sequence
                List<sqlite_sequenceModel> sqlite_sequences = _sourceVoiceMail.GetSqlite_Sequence();
                // The sqlite_sequence rows are copied so that autoincrement ids in the target
                // carry on from the source's values.
                if (sqlite_sequences != null && sqlite_sequences.Any())
                {
                    _targetVoiceMail.InsertSqlite_Sequence(sqlite_sequences);
                }
                
                // Success is taken from the last progress value reported by the bulk insert, not
                // counted separately.
                base.SuccessCount = base.TransferdCount;

                // Triggers are recreated only after all inserts, and the checkpoint runs after the
                // commit so the committed data is written into the database file.
                _targetVoiceMail.CreateTrigger();
                _targetVoiceMail.CommitTran();
                _targetVoiceMail.CheckPoint();
                return true;
            }
            catch (Exception e)
            {
                // Any failure, including one from ClearTable, undoes the transaction and the
                // method returns false.
                _targetVoiceMail.RollBackTrans();
                System.Diagnostics.Trace.TraceError(string.Format("Clone VoiceMail Error：{0}", e));
            }
            return false;
        }

        #endregion

        #region 合并语音信箱

        /// <summary>
        /// Merges source voicemails into the target, keyed by token. A match is deleted and
        /// reinserted from the source; any other message is inserted with a remote_uid that is
        /// moved to the next free value.
        /// </summary>
        internal override bool InsertDataBaseTables()
        {
            try
            {
                List<voicemailModel> sourceVoiceMail = _sourceVoiceMail.GetVoiceMail();
                base.TotalCount = sourceVoiceMail.Count;

                _targetVoiceMail.BeginTran();
                // Triggers are removed for the whole merge and recreated just before commit, so
                // the deletes and inserts below run without them.
                _targetVoiceMail.ClearTrigger();
                // This snapshot is read once, before the loop, and every token and remote_uid
                // check below runs against it.
                List<voicemailModel> targetVoiceMail = _targetVoiceMail.GetVoiceMail();
                List<voicemailModel> insertedVoiceMail = new List<voicemailModel>();

                foreach (var item in sourceVoiceMail)
                {
                    TransferdCount++;
                    var result = targetVoiceMail.FirstOrDefault(p => p.token.Equals(item.token));

                    //在目标中已存在 先删除在插入
                    if (result != null)
                    {
                        // The source row replaces the target row. Its new row id comes back from
                        // the insert and names the ".amr" file, and the source remote_uid is kept
                        // as it is.
                        _targetVoiceMail.DeleteVoicemail(result);
                        var insertId = _targetVoiceMail.InsertVoiceMail(item);

                        string originName = string.Format("/{0}.amr", insertId);
                        string remoteName = string.Format("/{0}.amr", item.remote_uid);

                        attachmentFiles.Add(originName);
                        attachmentFiles.Add(remoteName);
                    }
                    else
                    {
                        // Example: a source remote_uid of 5 with 5 and 6 already taken in the
                        // snapshot becomes 7. The new value is written back onto the source item
                        // before it is inserted.
                        while (targetVoiceMail.Any(p => p.remote_uid.Equals(item.remote_uid))
                            || insertedVoiceMail.Any(p => p.remote_uid.Equals(item.remote_uid)))
                        {
                            item.remote_uid += 1;
                        }

                        var insertId = _targetVoiceMail.InsertVoiceMail(item);
                        insertedVoiceMail.Add(item);
                        string originName = string.Format("/{0}.amr", insertId);
                        string remoteName = string.Format("/{0}.amr", item.remote_uid);

                        attachmentFiles.Add(originName);
                        attachmentFiles.Add(remoteName);
                    }

                    // Every source message counts as a success, whether it was inserted new or
                    // replaced an existing row.
                    base.SuccessCount++;
                }

                //清理的个数
                var fileCountSource = _sourceVoiceMail.Get_SqliteDatabaseProperties().FirstOrDefault(p => p.key.Equals("FilesCleaned"))?.value;
                var fileCountTarget = _targetVoiceMail.Get_SqliteDatabaseProperties().FirstOrDefault(p => p.key.Equals("FilesCleaned"))?.value;
                // If either value is missing or empty, the target counter stays as it was. A
                // non-numeric value makes Convert.ToInt32 throw, and the whole merge is rolled
                // back.
                if (!string.IsNullOrEmpty(fileCountSource) && !string.IsNullOrEmpty(fileCountTarget))
                {
                    var sumCount = Convert.ToInt32(fileCountSource) + Convert.ToInt32(fileCountTarget);
                    _targetVoiceMail.Update_SqliteProperties("FilesCleaned", sumCount.ToString());
                }

                _targetVoiceMail.CreateTrigger();
                _targetVoiceMail.CommitTran();
                return true;
            }
            catch (Exception e)
            {
                _targetVoiceMail.RollBackTrans();
                System.Diagnostics.Trace.TraceError(string.Format("Merge VoiceMail Error：{0}", e));
            }
            return false;
        }
        #endregion

        #region 通用备份合并

        /// <summary>
        /// Imports generic backup records, which arrive as dynamic objects, into the target. Items
        /// that are not VoiceMailModel are skipped without being counted. Returns true with no
        /// transaction when the list is null or empty.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<dynamic> datas)
        {
            try
            {
                if (datas != null && datas.Any())
                {
                    _targetVoiceMail.BeginTran();
                    _targetVoiceMail.ClearTrigger();
                    List<voicemailModel> targetVoiceMail = _targetVoiceMail.GetVoiceMail();
                    int count = 0;
                    base.TotalCount = datas.Count;

                    foreach (dynamic d in datas)
                    {
                        VoiceMailModel model = d as VoiceMailModel;
                        if (model != null)
                        {
                            // Flags equal to 0x1403 are stored as 0x1102. This happens before the
                            // duplicate check and the 0xFB1 count.
                            if (model.Flags == 0x1403)
                            {
                                model.Flags = 0x1102;
                            }

                            base.TransferdCount++;
                            //已存在数据
                            var result = targetVoiceMail.FirstOrDefault(p => p.token.Equals(model.Token));
                            if (result != null)
                            {
                                // A token already in the target is recorded as Existing and
                                // skipped. It still counts as transferred but not as a success.
                                ResultDataManager.Instance.Record(TransmissionType.VoiceMail, EnumTransferResult.Existing, model.Sender);
                                continue;
                            }

                            // Every newly inserted record whose flags equal 0xFB1 adds one to the
                            // target's FilesCleaned counter after the loop.
                            if (model.Flags.Equals(0xFB1))
                            {
                                count++;
                            }

                            #region 同步(处理)

                            long remote_uid = 1;
                            // A missing or non-numeric RemoteUid falls back to 1 and then moves
                            // up, so "abc" becomes 1, or 3 when 1 and 2 are taken.
                            if (!long.TryParse(model.RemoteUid, out remote_uid))
                            {
                                remote_uid = 1;
                            }

                            while (targetVoiceMail.Any(p => p.remote_uid.Equals(remote_uid)))
                            {
                                remote_uid += 1;
                            }
                            #endregion

                            #region 创建数据模型

                            if (string.IsNullOrEmpty(model.CallbackNum))
                            {
                                model.CallbackNum = model.Sender;
                            }
                            // When a record has no token, it gets a new GUID written as 32
                            // uppercase hex digits, so later imports can find it as a duplicate.
                            if (string.IsNullOrEmpty(model.Token))
                            {
                                model.Token = Guid.NewGuid().ToString("N").ToUpper();
                            }

                            calriVio.DB.iOSModel.VoiceMail.voicemailModel voicemailItem = new calriVio.DB.iOSModel.VoiceMail.voicemailModel()
                            {
                                callback_num = model.CallbackNum,
                                date = model.Date,
                                duration = model.Duration,
                                expiration = model.Expiration,
                                flags = model.Flags,
                                receiver = model.Receiver,
                                remote_uid = remote_uid,
                                sender = model.Sender,
                                token = model.Token,
                                trashed_date = model.TrashedDate,
                                label = model.label
                            };

                            //记录以防下次插入相同remote_uid
                            targetVoiceMail.Add(voicemailItem);

                            #endregion

                            #region 进行数据库插入并记录录音文件

                            var insertId = _targetVoiceMail.InsertVoiceMail(voicemailItem);
                            string valueKey1 = string.Format("/{0}.amr", insertId);
                            string valueKey2 = string.Format("/{0}.amr", remote_uid);
                            // attaDataDic maps each ".amr" name to the backup audio path. The
                            // first mapping for a name wins, so both the row-id name and the
                            // remote-id name point to the same source file.
                            if (!attaDataDic.ContainsKey(valueKey1))
                            {
                                attaDataDic.Add(valueKey1, model.FilePath);
                            }
                            if (!attaDataDic.ContainsKey(valueKey2))
                            {
                                attaDataDic.Add(valueKey2, model.FilePath);
                            }
                            base.SuccessCount++;

                            #endregion
                        }
                    }
                    var fileCountTarget = _targetVoiceMail.Get_SqliteDatabaseProperties().FirstOrDefault(p => p.key.Equals("FilesCleaned"))?.value;
                    // The target counter is updated only when it already has a value. For example,
                    // "10" plus 2 counted records becomes "12".
                    if (!string.IsNullOrEmpty(fileCountTarget))
                    {
                        var sumCount = Convert.ToInt32(fileCountTarget) + count;
                        _targetVoiceMail.Update_SqliteProperties("FilesCleaned", sumCount.ToString());
                    }
                    _targetVoiceMail.CreateTrigger();
                    _targetVoiceMail.CommitTran();
                }

                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError(e.Message);
                // On failure the error message is traced and the transaction is rolled back, so
                // none of the batch stays in the target.
                _targetVoiceMail.RollBackTrans();
            }
            return false;
        }

        #endregion
    }
}
