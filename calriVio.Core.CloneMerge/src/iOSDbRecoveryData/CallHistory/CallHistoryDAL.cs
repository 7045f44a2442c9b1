/*
 * Copies call records and their handles into a target call-history store, either from a source
 * store or from grouped call log entries. Each path reads the rows, writes them through the
 * target's insert methods, and then sets the target's stored key counters for the CallRecord and
 * Handle entities from the IDs it inserted. The merge path drops triggers, reads the target's
 * entity numbers first, and links each call to its handle through the join table using the newly
 * issued IDs. TotalCount, TransferdCount and SuccessCount report progress while this runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.CallHistoryModel;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.CallHistory
{
    class CallHistoryDAL : DALBase
    {
        private ICallHistory _sourceCallHistory;
        private ICallHistory _targetCallHistory;
        /// <summary>
        /// Maps the target's entity names (Z_NAME) to their Z_ENT numbers. CreatePrimaryKeyDic
        /// fills it. Lookups of "CallRecord" or "Handle" throw KeyNotFoundException if the target
        /// has no such row.
        /// </summary>
        Dictionary<string, long> tZENTDic = new Dictionary<string, long>();

        public CallHistoryDAL(ICallHistory sourceCallHistory, ICallHistory targetCallHistory)
        {
            _sourceCallHistory = sourceCallHistory;
            _targetCallHistory = targetCallHistory;
        }

        /// <summary>
        /// With only a target set, CloneDataBaseTables and InsertDataBaseTables return false at
        /// once; InsertUniversalToDataBase needs no source.
        /// </summary>
        public CallHistoryDAL(ICallHistory targetCallHistory)
        {
            _targetCallHistory = targetCallHistory;
        }

        internal override bool CloneDataBaseTables()
        {
            bool bRet = true;
            try
            {
                if (_sourceCallHistory == null || _targetCallHistory == null)
                {
                    return false;
                }
                _targetCallHistory.BeginTran();
                // Clearing inside the transaction makes the clone a full replacement, and an
                // exception rolls the target back to its former rows.
                _targetCallHistory.ClearTable();
                var callHistory = _sourceCallHistory.GetZCALLRECORD();
                TotalCount = callHistory.Count;
                // The callback receives the insert's running count, so TransferdCount tracks
                // progress. The insert's return value becomes the stored CallRecord key counter.
                _targetCallHistory.UpdateZ_PRIMARYKEY("CallRecord", _targetCallHistory.InsertZCALLRECORD(callHistory, (x) => { TransferdCount = x; }));
                // Handles are copied as one list here, not handle by handle per call.
                _targetCallHistory.UpdateZ_PRIMARYKEY("Handle", _targetCallHistory.InsertZHANDLE(_sourceCallHistory.GetZHANDLES()));

                _targetCallHistory.CreateTrigger();

                // SuccessCount takes the last count the insert callback reported.
                SuccessCount = TransferdCount;
                _targetCallHistory.CommitTran();
                _targetCallHistory.CheckPoint();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Clone callhistory failed:" + ex.Message);
                if (_targetCallHistory != null) { _targetCallHistory.RollBackTrans(); }
                bRet = false;
            }
            return bRet;
        }

        internal override bool InsertDataBaseTables()
        {
            bool bRet = true;
            try
            {
                if (_sourceCallHistory == null || _targetCallHistory == null)
                {
                    return false;
                }
                _targetCallHistory.BeginTran();
                // Triggers stay off while rows are merged and are created again just before the
                // commit.
                _targetCallHistory.ClearTrigger();
                // This must run before the loop, because every inserted row takes its Z_ENT from
                // tZENTDic.
                CreatePrimaryKeyDic();
                var callHistory = _sourceCallHistory.GetZCALLRECORD();
                TotalCount = callHistory.Count;
                var handleList = _sourceCallHistory.GetZHANDLES();
                var joinData = _sourceCallHistory.GetZ_2REMOTEPARTICIPANTHANDLES();
                ILookup<long, long> souJoinDic = null;

                if (joinData != null)
                {
                    // Maps each source call's Z_PK to the Z_PKs of its handles: a call with several
                    // participants, such as a group call, has a join row for each.
                    souJoinDic = joinData.ToLookup(p => p.Z_2REMOTEPARTICIPANTCALLS, s => s.Z_3REMOTEPARTICIPANTHANDLES);
                }

                if (callHistory.Any())
                {
                    long tZHANDLELastInsertID = 0;
                    long tZCALLRECORDHandleLastInsertID = 0;
                    foreach (var i in callHistory)
                    {
                        // The row is given the target's entity number in place of the one read
                        // from the source.
                        i.Z_ENT = tZENTDic["CallRecord"];
                        // The returned ID is the call's new key in the target, which the join row
                        // below uses.
                        tZCALLRECORDHandleLastInsertID = _targetCallHistory.InsertZCALLRECORD(i);
                        
                        foreach (var souHandlePK in souJoinDic?[i.Z_PK] ?? Enumerable.Empty<long>())
                        {
                            // Example: source call 5 joined to handle 12 inserts handle 12's row
                            // again, then links the new call ID to the new handle ID. A handle
                            // shared by two calls is therefore written once for each call, and a
                            // call joined to handles 12 and 13 gets both.
                            var tZHandle = handleList.FirstOrDefault(predicate => predicate.Z_PK.Equals(souHandlePK));
                            if (tZHandle != null)
                            {
                                tZHandle.Z_ENT = tZENTDic["Handle"];
                                tZHANDLELastInsertID = _targetCallHistory.InsertZHANDLE(tZHandle);
                            }
                            else
                            {
                                // With no matching source handle, a handle is built from the
                                // call's address bytes, and its normalized value is those bytes
                                // decoded as UTF-8.
                                var zdHandle = new ZHANDLEModel
                                {
                                    Z_ENT = tZENTDic["Handle"],
                                    Z_OPT = 1,
                                    ZTYPE = 2,
                                    ZNORMALIZEDVALUE = Encoding.UTF8.GetString(i.ZADDRESS),
                                    ZVALUE = i.ZADDRESS
                                };
                                tZHANDLELastInsertID = _targetCallHistory.InsertZHANDLE(zdHandle);
                            }
                            _targetCallHistory.InsertZ_2REMOTEPARTICIPANTHANDLES(new Z_2REMOTEPARTICIPANTHANDLESModel
                            {
                                Z_2REMOTEPARTICIPANTCALLS = tZCALLRECORDHandleLastInsertID,
                                Z_3REMOTEPARTICIPANTHANDLES = tZHANDLELastInsertID
                            });
                        }
                        TransferdCount++;
                        SuccessCount++;
                    }
                    // The counters take the last IDs inserted. If no call had a join row, no
                    // handle was inserted and the Handle counter keeps its value.
                    _targetCallHistory.UpdateZ_PRIMARYKEY("CallRecord", tZCALLRECORDHandleLastInsertID);
                    if (tZHANDLELastInsertID > 0)
                    {
                        _targetCallHistory.UpdateZ_PRIMARYKEY("Handle", tZHANDLELastInsertID);
                    }
                }
                else
                {
                    // With no source calls the method returns false, but it still recreates the
                    // triggers and commits.
                    bRet = false;
                }

                _targetCallHistory.CreateTrigger();
                _targetCallHistory.CommitTran();
            }
            catch (Exception ex)
            {
                _targetCallHistory.RollBackTrans();
                Trace.TraceError("Insert callhistory failed:" + ex.Message);
                bRet = false;
            }
            return bRet;
        }

        private void CreatePrimaryKeyDic()
        {
            // If two rows share a Z_NAME, the later one's Z_ENT is kept.
            _targetCallHistory.getPRIMARYKEY().ForEach(p => { tZENTDic[p.Z_NAME] = p.Z_ENT; });
        }

        /// <summary>
        /// 插入通用的通话记录数据
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            if (datas != null && datas.Any())
            {
                List<CallHistoryModel> callLog = new List<CallHistoryModel>();

                // Each item is either a CallHistoryGroupModel or an object whose RiginalData
                // property holds one. Any other value of RiginalData is skipped, and an object
                // without that property makes the dynamic access throw.
                datas.ForEach(p =>
                {
                    CallHistoryGroupModel tempDataModel = p as CallHistoryGroupModel;
                    if (tempDataModel != null)
                    {
                        callLog.AddRange(tempDataModel.History);
                    }
                    else
                    {
                        CallHistoryGroupModel dataModel = ((dynamic)p).RiginalData as CallHistoryGroupModel;
                        if (dataModel != null)
                        {
                            callLog.AddRange(dataModel.History);
                        }
                    }
                });
                TotalCount = callLog.Count;

                long tZCALLRECORDHandleLastInsertID = 0;
                long tZHANDLELastInsertID = 0;
                CreatePrimaryKeyDic();
                foreach (var i in callLog)
                {
                    // Null entries are skipped, but the counter update at the end of the loop body
                    // still runs with the previous IDs.
                    if (i != null)
                    {
                        var tempCallModel = i;
                        var tZCALLRECORD = new ZCALLRECORDModel
                        {
                            Z_ENT = tZENTDic["CallRecord"],
                            Z_OPT = 2,
                            ZANSWERED = tempCallModel.Answered,
                            ZCALLTYPE = 1,
                            ZORIGINATED = tempCallModel.ZOriginated,
                            ZREAD = tempCallModel.Read,
                        };

                        // ByteToInt returns null when there are no FaceTime bytes.
                        tZCALLRECORD.ZFACE_TIME_DATA = ByteToInt(tempCallModel.FaceTimeByte);
                        tZCALLRECORD.ZISO_COUNTRY_CODE = tempCallModel.CountryCode;
                        tZCALLRECORD.ZDATE = tempCallModel.Date;
                        tZCALLRECORD.ZDURATION = (double)tempCallModel.Duration;
                        // The address is stored as UTF-8. The handle below encodes the
                        // address the same way, so ZVALUE matches ZADDRESS. A null Address throws
                        // here, and nothing catches it.
                        tZCALLRECORD.ZADDRESS = Encoding.UTF8.GetBytes(tempCallModel.Address);
                        // Every record gets a fresh upper-case GUID as its unique ID.
                        tZCALLRECORD.ZUNIQUE_ID = Guid.NewGuid().ToString().ToUpper();
                        // A ZCalltype of 8 selects the FaceTime provider string, and any other
                        // value selects the telephony one.
                        tZCALLRECORD.ZSERVICE_PROVIDER = tempCallModel.ZCalltype == 8 ? "com.apple.FaceTime" : "com.apple.Telephony";
                        tZCALLRECORD.ZHANDLE_TYPE = 2;
                        // An empty location is stored as null rather than an empty string.
                        tZCALLRECORD.ZLOCATION = string.IsNullOrEmpty(tempCallModel.ZLocation) ? null : tempCallModel.ZLocation;
                        tZCALLRECORD.ZCALL_CATEGORY = 1;
                        tZCALLRECORD.ZFILTERED_OUT_REASON = 0;
                        tZCALLRECORD.ZJUNKCONFIDENCE = 0;


                        tZCALLRECORDHandleLastInsertID = _targetCallHistory.InsertZCALLRECORD(tZCALLRECORD);

                        // A new handle is written for every record, even when the address repeats.
                        var ZHANDLE = new ZHANDLEModel()
                        {
                            Z_ENT = tZENTDic["Handle"],
                            Z_OPT = 1,
                            ZTYPE = 2,
                            ZNORMALIZEDVALUE = tempCallModel.Address,
                            ZVALUE = Encoding.UTF8.GetBytes(tempCallModel.Address),
                        };
                        tZHANDLELastInsertID = _targetCallHistory.InsertZHANDLE(ZHANDLE);
                        _targetCallHistory.InsertZ_2REMOTEPARTICIPANTHANDLES(new Z_2REMOTEPARTICIPANTHANDLESModel
                        {
                            Z_2REMOTEPARTICIPANTCALLS = tZCALLRECORDHandleLastInsertID,
                            Z_3REMOTEPARTICIPANTHANDLES = tZHANDLELastInsertID
                        });
                        TransferdCount++;
                        SuccessCount++;
                    }
                    // These updates are inside the loop, so the counters follow the latest IDs
                    // after every entry.
                    _targetCallHistory.UpdateZ_PRIMARYKEY("CallRecord", tZCALLRECORDHandleLastInsertID);
                    _targetCallHistory.UpdateZ_PRIMARYKEY("Handle", tZHANDLELastInsertID);
                }
            }

            // Always returns true, even when nothing was inserted.
            return true;
        }

        public int? ByteToInt(byte[] faceTimeByte)
        {
            int? result = null;
            if (faceTimeByte == null)
                return result;
            try
            {
                if (faceTimeByte != null) { result = 0; }
                // Reads index 7 down to 0, shifting left by 8 and then OR-ing in each byte, so
                // index 0 ends up least significant. Because int holds 32 bits, bytes 7 to 4 are
                // shifted out. Example: {1,2,0,0,0,0,0,0} gives 0x0201 = 513.
                for (int m = 7; m > -1; m--)
                {
                    int? j = result << 8;

                    result = j;
                    result = result | faceTimeByte[m];
                }
            }
            catch (Exception ex)
            {
                // An array shorter than 8 bytes throws on the first index. The error is traced and
                // the method returns 0, since result was set to 0 before the loop.
                Trace.TraceError("ByteToInt method failed.Message:" + ex.ToString());
            }

            return result;
        }

    }
}
