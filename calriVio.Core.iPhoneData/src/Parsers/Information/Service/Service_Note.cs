/*
 * Manages notes on a connected device through a mobile sync session. It reads all note records,
 * counts them, and inserts, modifies and deletes them. Every operation opens a session on the
 * notes domain, exchanges plist messages through one shared sync helper, and then ends that
 * session. Change messages are built by PrepareNotesPlist, whose changes dictionary maps a note
 * key either to its fields or, for a delete, to an empty placeholder. Callers assign devicePod and
 * call OpenNoteService before any query or change, and call CloseNoteService when done.
 * QueryNoteKeys fills a key list that DeleteAllNotes later uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using calriVio.Core.iPhoneData.Parsers.Information.Interface;
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iTunes;
using calriVio.Utilities.Plist;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneConnector;


namespace calriVio.Core.iPhoneData.Parsers.Information.Service
{
    public class Service_Note:IServiceNote
    {
        #region fields
        /// <summary>
        /// Cancel flag that InsertNotes reads before each note. If it is set while a note is being
        /// sent, that note completes and the loop stops before the next one. InsertNotes resets it
        /// to false, so the next call runs in full.
        /// </summary>
        public  Boolean isSkip = false;
        /// <summary>
        /// Holds the records from the most recent successful query, keyed by note key. Both
        /// QueryNotes and QueryHightDBNotes overwrite it.
        /// </summary>
        private Dictionary<string, object> AllNotesDict = new Dictionary<string, object>();
        public delegate void AddNoteCompleteHandler(string noteTitle);

        /// <summary>
        /// Raised once for every note that InsertNotes sends, with that note's subject, whether or
        /// not the device returned a new key.
        /// </summary>
        public event AddNoteCompleteHandler AddNoteCompleteEvent;
        /// <summary>
        /// The single sync helper used by every method in this class. Each method opens and ends
        /// its own session on it.
        /// </summary>
        MobieSyncBase mobieSyncInstence;
        /// <summary>
        /// Note keys collected by QueryNoteKeys and read by DeleteAllNotes. It is never cleared, so
        /// it keeps the last non-empty key set that was read.
        /// </summary>
        private List<string> notes = new List<string>();
        private IPod _ipod;

        public IPod devicePod
        {
            get
            {
                return _ipod;
            }
            // Also passes the device to the sync helper, so the helper works against the same
            // device this property returns.
            set
            {
                _ipod = value;
                mobieSyncInstence.ipod = _ipod;
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// The helper is created once here, so the devicePod setter can always reach it.
        /// </summary>
        public Service_Note()
        {
            this.mobieSyncInstence = new MobieSyncBase();
        }
        #endregion

        #region long-term query
        /// <summary>
        /// Reads every note and returns them as Note objects. The reply to the session start
        /// carries the records, and these are kept in AllNotesDict before conversion. Returns null
        /// if any step throws, and an empty list if the device holds no notes.
        /// </summary>
        public List<Note> QueryNotes()
        {
            List<Note> list = null;
            try
            {
                List<Object> retObj = mobieSyncInstence.StartQuerySession(ServiceParameter.NoteDomain);
                AllNotesDict = mobieSyncInstence.GetDictionaryFromReply(retObj);

                // Keeps sending the helper's pending message until the first element of the reply
                // is SDMessageDeviceReadyToReceiveChanges, or a null reply ends the loop. An empty
                // reply is simply sent again.
                do
                {
                    retObj = mobieSyncInstence.SendMessageGetReply(mobieSyncInstence.mobieSync.SendMsg, true);
                } while (retObj != null && (retObj.Count <= 0 || retObj[0].ToString().Trim() != "SDMessageDeviceReadyToReceiveChanges"));

                list = ConvertDictionaryToNotes(AllNotesDict);
            }
            catch (Exception e)
            {
                Trace.TraceError(string.Format("QueryNotes Failed!Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Runs on both success and failure, but ends the session only when the helper's
                // MobileSyncStatus is true.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {
                    mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
                }
            }

            return list;
        }
        #endregion

        /// <summary>
        /// Performs the same exchange as QueryNotes, with two differences: EndSession is called
        /// in the finally block without checking MobileSyncStatus, and a failure is logged at
        /// information level. It returns null when any step throws.
        /// </summary>
        public List<Note> QueryHightDBNotes()
        {
            List<Note> list = null;
            try
            {
                List<Object> retObj = mobieSyncInstence.StartQuerySession(ServiceParameter.NoteDomain);
                Dictionary<string, object> noteDict = mobieSyncInstence.GetDictionaryFromReply(retObj);
                AllNotesDict = noteDict;

                do
                {
                    retObj = mobieSyncInstence.SendMessageGetReply(mobieSyncInstence.mobieSync.SendMsg, true);
                } while (retObj != null && (retObj.Count <= 0 || retObj[0].ToString().Trim() != "SDMessageDeviceReadyToReceiveChanges"));

                list = ConvertDictionaryToNotes(AllNotesDict);


            }
            catch (Exception e)
            {
                Trace.TraceInformation(string.Format("QueryHightDBNotes Failed!Message:{0},Stack:{1}", e.Message, e.StackTrace));
            }
            finally
            {
                mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            }

            return list;
        }

        #region Check Notes Valid
        /// <summary>
        /// Returns the helper's IsICloudOpen result for the Notes service and sends nothing to the
        /// device.
        /// </summary>
        public bool CheckNoteValid()
        {
            bool isvalid = mobieSyncInstence.IsICloudOpen(ServiceType.Notes);
            return isvalid;
        }
        #endregion

        #region Insert Notes Into iPhone

        /// <summary>
        /// Sends one Insert message per note within a single session. Returns false for a null or
        /// empty list or when a send throws. A cancel through isSkip still returns true, even
        /// though later notes were not sent.
        /// </summary>
        public Boolean InsertNotes(List<Note> notes)
        {
            if (notes == null || notes.Count == 0)
            {
                return false;
            }

            // The session opens before the try block, so an exception thrown here reaches the
            // caller directly.
            this.mobieSyncInstence.InsertSession(ServiceParameter.NoteDomain, ServiceParameter.NoteAnchor);

            bool isOk = false;
            try
            {
                string plistStr = "";

                foreach (var note in notes)
                {
                    if (isSkip)
                    {
                        isSkip = false;
                        break;
                    }
                    // PrepareNotesPlist rewrites note.NoteKey before the message is built, so the
                    // lookup below uses that newly built key, not the key the caller passed in.
                    var parameterPlist = PrepareNotesPlist(note, InformationOperationType.Insert);
                    // This flag is static and stays false after this method returns.
                    PListReadWrite.IsFilterSpecialCharacter = false;
                    plistStr = PListReadWrite.writeXml(parameterPlist);
                    var recList = this.mobieSyncInstence.SendMessageGetReply(plistStr, true);

                    if (recList != null)
                    {
                        // The last element of the reply, when it is a dictionary, maps the sent
                        // key to the key the device stored the note under. A non-empty value
                        // replaces NoteKey, so a later DeleteNotes call on this note sends that
                        // key.
                        Dictionary<string, object> tempdict = recList.Last() as Dictionary<string, object>;
                        if (tempdict != null && tempdict.Count > 0)
                        {
                            if (tempdict.ContainsKey(note.NoteKey))
                            {
                                string newKey = tempdict[note.NoteKey] as string;
                                if (!string.IsNullOrEmpty(newKey))
                                {
                                    note.NoteKey = newKey;
                                }
                            }
                        }
                    }

                    if (AddNoteCompleteEvent != null)
                    {
                        AddNoteCompleteEvent(note.Subject);
                    }
                }
                isOk = true;
            }
            catch
            {
                // The exception is swallowed without logging. The finally block still ends the
                // session.
                isOk = false;
            }
            finally
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            }

            return isOk;
        }
        #endregion

        #region ModifyNotes
        /// <summary>
        /// Builds one Modify message from the first note of the list and sends it. That note's key
        /// and dates are sent as they are. The reply is not inspected, so true means only that
        /// nothing threw.
        /// </summary>
        public bool ModifyNotes(List<Note> notes)
        {
            if (notes == null || notes.Count == 0)
            {
                return false;
            }
            string xmlString = "";
            Boolean bS = false;

            this.mobieSyncInstence.InsertSession(ServiceParameter.NoteDomain, ServiceParameter.NoteAnchor);
            try
            {
                var parameterPlist = PrepareNotesPlist(notes.First(), InformationOperationType.Modify);
                PListReadWrite.IsFilterSpecialCharacter = false;
                xmlString = PListReadWrite.writeXml(parameterPlist);
                this.mobieSyncInstence.SendMessageGetReply(xmlString, true);
                bS = true;
            }
            catch (Exception ex)
            {
                bS = false;
                Trace.TraceInformation("Modify note data exception:" + ex.Message);
            }
            finally
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            }
            return bS;
        }
        #endregion


        #region Delete Notes
        /// <summary>
        /// Sends one Delete message per note, each mapping the note's key to the empty placeholder.
        /// A throw stops the loop and returns false. Notes already sent before the throw are not
        /// resent or restored here.
        /// </summary>
        public Boolean DeleteNotes(List<Note> notes)
        {
            if (notes == null || notes.Count == 0)
            {
                return false;
            }
            Boolean bRet = false;

            string xmlstr = "";
            this.mobieSyncInstence.InsertSession(ServiceParameter.NoteDomain, ServiceParameter.NoteAnchor);
            try
            {
                foreach (var note in notes)
                {
                    var parameterPlist = PrepareNotesPlist(note, InformationOperationType.Delete);
                    xmlstr = PListReadWrite.writeXml(parameterPlist);
                    this.mobieSyncInstence.SendMessageGetReply(xmlstr, true);
                }
                bRet = true;
            }
            catch (Exception e)
            {
                bRet = false;
                Trace.TraceInformation("Delete note data exception:" + e.Message);
            }
            finally
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            }

            return bRet;
        }
        #endregion

        /// <summary>
        /// Starts a query session only to read the record keys into the notes field. A null or
        /// empty reply leaves the previous key list untouched. Returns false only when a call
        /// throws.
        /// </summary>
        public bool QueryNoteKeys()
        {
            List<Object> retObj = null;
            try
            {
                retObj = mobieSyncInstence.StartQuerySession(ServiceParameter.NoteDomain);
                Dictionary<string, object> noteDict = mobieSyncInstence.GetDictionaryFromReply(retObj);
                if (noteDict!=null&&noteDict.Any())
                {
                    notes = noteDict.Keys.ToList();
                }
                
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            }

            return true;
        }

        /// <summary>
        /// Relies on QueryNoteKeys having filled the notes field. With no keys it returns false
        /// without opening a session.
        /// </summary>
        public bool DeleteAllNotes()
        {
            bool bRet = false;
            string xmlstr = "";
            if (notes.Any())
            {
                this.mobieSyncInstence.InsertSession(ServiceParameter.NoteDomain, ServiceParameter.NoteAnchor);
                try
                {
                    foreach (var note in notes)
                    {
                        // Builds the same five-part delete message that PrepareNotesPlist
                        // produces, but from the bare key string instead of a Note.
                        List<Object> parameterPlist = new List<Object>() { "SDMessageProcessChanges", ServiceParameter.NoteDomain };
                        Dictionary<string, object> records = new Dictionary<string, object>();
                        records[note] = "___EmptyParameterString___";
                        parameterPlist.Add(records);
                        parameterPlist.Add(false);
                        parameterPlist.Add("___EmptyParameterString___");
                        xmlstr = PListReadWrite.writeXml(parameterPlist);
                        this.mobieSyncInstence.SendMessageGetReply(xmlstr, true);
                    }
                    bRet = true;
                }
                catch (Exception e)
                {
                    bRet = false;
                    Trace.TraceInformation("Delete note data exception:" + e.Message);
                }
                finally
                {
                    this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
                }
            }



            return bRet;
        }

        #region QueryNotesCount
        /// <summary>
        /// Get count of notes on iDevice
        /// </summary>
        /// <returns></returns>
        public int QueryNotesCount()
        {
            // The last element of the reply that is a dictionary is the one counted. For example,
            // a dictionary holding three note keys gives 3.
            List<Object> recList = this.mobieSyncInstence.StartQuerySession(ServiceParameter.NoteDomain);
            Dictionary<string, object> dict = null;
            if (recList != null && recList.Count > 0)
            {
                foreach (var rec in recList)
                {
                    // IsAssignableFrom on the runtime type matches Dictionary<string, object> and
                    // any subclass of it.
                    if (typeof(Dictionary<string, object>).IsAssignableFrom(rec.GetType()))
                    {
                        dict = (Dictionary<string, object>)rec;
                    }
                }
            }
            int count = dict != null ? dict.Count : 0;
            this.mobieSyncInstence.EndSession(ServiceParameter.NoteDomain);
            return count;
        }

        #endregion

        #region Prepare Notes Plist
        /// <summary>
        /// Message layout is: command name, notes domain, changes dictionary, false, then the empty
        /// placeholder string. Insert and Modify put the full field dictionary under the note key.
        /// Delete maps the key to the placeholder. Any other operation sends an empty changes
        /// dictionary.
        /// </summary>
        public List<Object> PrepareNotesPlist(Note noteItem, InformationOperationType operationType)
        {
            List<Object> parameterPlist = new List<Object>();
            parameterPlist.Add("SDMessageProcessChanges");
            parameterPlist.Add(ServiceParameter.NoteDomain);
            Dictionary<string, object> dict = new Dictionary<string, object>();
            switch (operationType)
            {
                case InformationOperationType.Insert:
                    dict = ConvertNoteToDictionary(noteItem, true);
                    break;
                case InformationOperationType.Modify:
                    dict = ConvertNoteToDictionary(noteItem, false);
                    break;
                case InformationOperationType.Delete:
                    dict[noteItem.NoteKey] = "___EmptyParameterString___";
                    break;
                default:
                    break;
            }
            parameterPlist.Add(dict);
            parameterPlist.Add(false);
            parameterPlist.Add("___EmptyParameterString___");
            return parameterPlist;
        }
        #endregion

        #region Conver Notes
        /// <summary>
        /// Each top-level key becomes the NoteKey of one Note. A value that is not a dictionary
        /// still yields a Note that carries only its key.
        /// </summary>
        public List<Note> ConvertDictionaryToNotes(Dictionary<string, object> noteDict)
        {
            List<Note> notesList = new List<Note>();
            if (noteDict == null || noteDict.Count == 0)
            {
                return notesList;
            }

            foreach (var nd in noteDict)
            {
                Note noteItem = new Note();
                noteItem.NoteKey = nd.Key;
                Dictionary<string, object> ndItem = new Dictionary<string, Object>();
                if (nd.Value != null && nd.Value is Dictionary<string, Object>)
                {
                    ndItem = (Dictionary<string, object>)nd.Value;
                    if (ndItem != null)
                    {
                        foreach (var item in ndItem.Keys)
                        {
                            if (item == null)
                                continue;
                            // Unknown field names are ignored. Null strings become empty, and null
                            // dates become the current local time. A value of another type makes
                            // its cast throw, which QueryNotes catches by returning null.
                            switch (item)
                            {
                                case "subject":
                                    noteItem.Subject = ndItem[item] != null ? (String)ndItem[item] : "";
                                    break;
                                case "author":
                                    noteItem.Author = ndItem[item] != null ? (String)ndItem[item] : "";
                                    break;
                                case "content":
                                    noteItem.Content = ndItem[item] != null ? (String)ndItem[item] : "";
                                    break;
                                case "dateCreated":
                                    noteItem.DateCreated = ndItem[item] != null ? (DateTime)ndItem[item] : DateTime.Now;
                                    break;
                                case "com.apple.syncservices.RecordEntityName":
                                    noteItem.RecordEntityName = ndItem[item] != null ? (String)ndItem[item] : "";
                                    break;
                                case "dateModified":
                                    noteItem.DateModified = ndItem[item] != null ? (DateTime)ndItem[item] : DateTime.Now;
                                    break;
                                case "contentType":
                                    noteItem.ContentType = ndItem[item] != null ? (String)ndItem[item] : "";
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                notesList.Add(noteItem);
            }

            return notesList;
        }

        /// <summary>
        /// Builds the field dictionary for one note and returns it wrapped under the note key. The
        /// author field is written as a fixed string rather than the note's own Author, and only
        /// when Author is non-empty. Content and subject are left out when empty; contentType is
        /// left out when null.
        /// </summary>
        public Dictionary<string, Object> ConvertNoteToDictionary(Note noteItem, bool isInsert)
        {
            Dictionary<string, Object> dict = new Dictionary<string, object>();
            Dictionary<string, Object> ndItem = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(noteItem.Author))
            {
                ndItem.Add("author", "calriVio");
            }
            ndItem.Add("com.apple.syncservices.RecordEntityName", "com.apple.notes.Note");
            if (!string.IsNullOrEmpty(noteItem.Content))
            {
                ndItem.Add("content", noteItem.Content);
            }
            if (noteItem.ContentType != null)
            {
                ndItem.Add("contentType", noteItem.ContentType);
            }

            DateTime tempTime = noteItem.DateCreated;
            if (isInsert)
            {
                // An insert stamps both dates with the current UTC time. The format-and-parse
                // round trip drops fractional seconds, so 10:15:30.482 becomes 10:15:30.
                DateTime time = Convert.ToDateTime(System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
                ndItem.Add("dateCreated", time);
            }
            else
            {
                // Modify keeps the note's own dates, truncated to whole seconds in the same way.
                DateTime time = System.Convert.ToDateTime(noteItem.DateCreated.ToString("yyyy-MM-dd HH:mm:ss"));
                ndItem.Add("dateCreated", time);
            }
            tempTime = noteItem.DateModified;
            if (isInsert)
            {
                DateTime time = Convert.ToDateTime(System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
                ndItem.Add("dateModified", time);
            }
            else
            {
                DateTime time = System.Convert.ToDateTime(noteItem.DateModified.ToString("yyyy-MM-dd HH:mm:ss"));
                ndItem.Add("dateModified", time);
            }
            if (!string.IsNullOrEmpty(noteItem.Subject))
            {
                ndItem.Add("subject", noteItem.Subject);
            }
            // For an insert, NoteKey is rewritten on the passed note object itself. If the last
            // path segment contains a dash, it is replaced by a new GUID. If the segment is
            // numeric, the digit 1 is appended as text, so Note/7 becomes Note/71. A segment that
            // fails to parse as an Int32 also falls back to a GUID.
            if (isInsert)
            {
                var tempArr = noteItem.NoteKey.Split('/');
                if (tempArr.Length > 0)
                {

                    var tempKey = tempArr[tempArr.Length - 1];
                    try
                    {
                        if (tempKey.Contains("-"))
                        {
                            noteItem.NoteKey = "Note" + "/" + Guid.NewGuid().ToString();
                        }
                        else
                        {
                            noteItem.NoteKey = "Note" + "/" + Convert.ToInt32(tempKey).ToString() + (1).ToString();
                        }
                    }
                    catch
                    {
                        noteItem.NoteKey = "Note" + "/" + Guid.NewGuid().ToString();
                    }

                }


            }


            dict.Add(noteItem.NoteKey, ndItem);

            return dict;
        }
        #endregion

        #region Service
        /// <summary>
        /// Copies _ipod to the helper again before opening the Notes service, then returns whether
        /// the open succeeded.
        /// </summary>
        public bool OpenNoteService()
        {
            mobieSyncInstence.ipod = _ipod;
            bool isNoteServiceOpened = mobieSyncInstence.OpenMobileSync(ServiceType.Notes);
            return isNoteServiceOpened;
        }

        /// <summary>
        /// Closes the helper's sync connection. Sessions themselves are ended by each operation.
        /// </summary>
        public void CloseNoteService()
        {

            mobieSyncInstence.CloseMobileSync();
        }
        #endregion
        /// <summary>
        /// Returns this same instance typed as object, not a copy.
        /// </summary>
        public Object getNoteObject()
        {
            return this;
        }

    }
}
