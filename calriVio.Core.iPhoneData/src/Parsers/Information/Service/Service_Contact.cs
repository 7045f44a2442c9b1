/*
 * Moves contacts between ContactEntity objects and the device's sync service. It builds
 * property-list messages and sends them all through one shared mobieSyncInstence. Reading stores
 * each contact record from a query session in AllPersionDic, then keeps pulling child records
 * (phones, e-mails, addresses and the rest) and files each one under its owning contact before the
 * whole map is converted to entities. Inserting sends the contact records first, replaces each
 * entity's temporary Key with the key the reply maps it to, and only then posts each child domain,
 * because child items carry their owner's Key as ContactKey. Each operation opens a session,
 * sends, and ends the session. QueryContactKeys fills AllKeys, so it must run before
 * DeleteAllContacts.
 */
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace calriVio.Core.iPhoneData.Parsers.Information.Service
{
    /// <summary>
    /// One instance owns one MobieSyncBase and the state fields below. _isModify, AllKeys and
    /// AllPersionDic are read and written by several methods, so calls on the same instance share
    /// that state.
    /// </summary>
    public class Service_Contact : Interface.IServiceContact, Interface.IContactBase
    {
        #region ------------ Members field ------------

        /// <summary>
        /// Set by ModifyContacts while it posts. When true, PostSingleDomainPlistInContact adds one
        /// blank item to an empty child list, so a record for that domain is still sent.
        /// </summary>
        private bool _isModify = false;
        /// <summary>
        /// When true, InsertContacts sends nothing for the batch, reports every contact through
        /// FailOrSkipEvent with isFail false, and returns an empty list.
        /// </summary>
        public bool isSkip = false;
        private IPod _ipod;
        /// <summary>
        /// Created in the constructor and used by every method. Its ipod is set by the devicePod
        /// setter and set again by OpenContactService just before the service is opened.
        /// </summary>
        private Service.MobieSyncBase mobieSyncInstence;

        /// <summary>
        /// Field inside each child record that names its domain. QueryContacts uses its value to
        /// pick the group under the owning contact, and the readers copy it into RecordEntityName.
        /// </summary>
        public const string RECORD_ENTITY_NAME = "com.apple.syncservices.RecordEntityName";
        public const string RECORD_DISPLAY_AS_COMPANY = "display as company";
        /// <summary>
        /// Field names of a contact record, used both by ConvertContactEntityToDictionary and by
        /// ConvertDictionaryToContactEntity. RECORD_TITLE carries ContactEntity.Prefix, and "middle
        /// name yomi" is written as a literal in both converters rather than as a constant.
        /// </summary>
        public const string RECORD_FIRST_NAME = "first name";
        public const string RECORD_FIRST_NAME_YOMI = "first name yomi";
        public const string RECORD_MIDDLE_NAME = "middle name";
        public const string RECORD_LAST_NAME = "last name";
        public const string RECORD_LAST_NAME_YOMI = "last name yomi";
        public const string RECORD_NICK_NAME = "nickname";
        public const string RECORD_BIRTHDAY = "birthday";
        public const string RECORD_COMPANY_NAME = "company name";
        public const string RECORD_DEPARTMENT = "department";
        public const string RECORD_JOB_NAME = "job title";
        public const string RECORD_SUFFIX = "suffix";
        public const string RECORD_TITLE = "title";
        public const string RECORD_NOTES = "notes";
        public const string RECORD_IMAGE = "image";
        
        /// <summary>
        /// Entity names of the contact record and its child domains. They serve as the group keys
        /// inside each AllPersionDic entry, as the switch cases in
        /// ConvertDictionaryToContactEntityList, and as the entity named in
        /// SyncDeviceLinkEntityNamesKey of every outgoing message.
        /// </summary>
        public const string DOMAIN_CONTACT = "com.apple.contacts.Contact";
        public const string DOMAIN_DATE = "com.apple.contacts.Date";
        public const string DOMAIN_URL = "com.apple.contacts.URL";
        public const string DOMAIN_STREET_ADDRESS = "com.apple.contacts.Street Address";
        public const string DOMAIN_PHONE_NUMBER = "com.apple.contacts.Phone Number";
        public const string DOMAIN_EMAIL_ADDRESS = "com.apple.contacts.Email Address";
        public const string DOMAIN_RELATED_NAME = "com.apple.contacts.Related Name";
        public const string DOMAIN_IM = "com.apple.contacts.IM";

        /// <summary>
        /// Field names inside a child record. ITEM_CONTACT_KEY holds a list of owning contact keys.
        /// The writers always put exactly one key in it, and the readers take only the first
        /// element.
        /// </summary>
        public const string ITEM_CONTACT_KEY = "contact";
        public const string ITEM_LABEL_KEY = "label";
        public const string ITEM_TYPE_KEY = "type";
        public const string ITEM_VALUE_KEY = "value";
        public const string ITEM_CITY_KEY = "city";
        public const string ITEM_COUNTRY_KEY = "country";
        public const string ITEM_COUNTRY_CODE_KEY = "country code";
        public const string ITEM_POSTAL_CODE_KEY = "postal code";
        public const string ITEM_STATE_KEY = "state";
        public const string ITEM_STREET_KEY = "street";
        public const string ITEM_SERVICE_KEY = "service";
        public const string ITEM_USER_KEY = "user";

        /// <summary>
        /// Contact keys from the last QueryContactKeys call whose reply held at least one contact.
        /// DeleteAllContacts sends one delete entry per key and does not clear the list afterwards.
        /// </summary>
        List<string> AllKeys = new List<string>();
        /// <summary>
        /// Maps a contact key to a dictionary of entity name to data. The DOMAIN_CONTACT entry
        /// holds the contact record itself, and each child entry maps record id to record. For
        /// example: "12" → { DOMAIN_CONTACT: {fields}, DOMAIN_PHONE_NUMBER: { "40": {...}, "41":
        /// {...} } }. Cleared and refilled by QueryContacts.
        /// </summary>
        Dictionary<string, object> AllPersionDic = new Dictionary<string, object>();
        #endregion
        /// <summary>
        /// Raised once for each contact of a batch whose insert reply held a key map. The message
        /// is LastName followed directly by FirstName, with no separator.
        /// </summary>
        public delegate void AddContactHandler(string message);
        public event AddContactHandler AddContactEvent;

        /// <summary>
        /// isFail is true when the insert reply was null or held no key map. It is false when
        /// isSkip made InsertContacts skip the whole batch.
        /// </summary>
        public delegate void FailOrSkipHandler(ContactEntity item, bool isFail);
        public event FailOrSkipHandler FailOrSkipEvent;

        #region ------------ Constructors ------------
        public Service_Contact()
        {
            // No device is attached here; devicePod or OpenContactService supplies it later.
            mobieSyncInstence = new Service.MobieSyncBase();
        }
        #endregion
        #region ------------ Methods - public ------------

        /// <summary>
        /// Asks the sync wrapper about the Contacts service type and returns its answer unchanged.
        /// </summary>
        public bool CheckIsIcloudOpen()
        {
            return mobieSyncInstence.IsICloudOpen(ServiceType.Contacts);
        }

        /// <summary>
        /// Zero-based paging. pageNum 2 with pageSize 50 skips 100 items and returns items 100 to
        /// 149, or fewer at the end of the list. A page past the end returns an empty list.
        /// </summary>
        private List<ContactEntity> Page(List<ContactEntity> list, int pageNum, int pageSize)
        {
            return list.Skip(pageNum * pageSize).Take(pageSize).ToList();
        }

        public List<ContactEntity> InsertContacts(List<ContactEntity> contacts)
        {

            // The whole list goes to the device as a single batch.
            return InsertContacts_New(contacts);
        }

        /// <summary>
        /// Returns the batch after the device answers the contact insert with a non-empty key map.
        /// It returns an empty list for null or empty input, when isSkip is set, when the reply
        /// holds no map, or when an exception comes before the final AddRange. Entities are changed
        /// in place: Key ends as the value from the reply, and child items get new Key and
        /// ContactKey values.
        /// </summary>
        private List<ContactEntity> InsertContacts_New(List<ContactEntity> partContacts)
        {
            List<ContactEntity> AddSucessList = new List<ContactEntity>();
            if (partContacts != null && partContacts.Count > 0)
            {
                if (isSkip)
                {
                    foreach (ContactEntity item in partContacts)
                    {
                        if (FailOrSkipEvent != null)
                        {
                            FailOrSkipEvent(item, false);
                        }
                    }
                }
                else
                {

                    // Gives each contact a temporary key at the top of the Int32 range, so reply
                    // keys can be matched back in order. With 3 contacts the keys are 2147483645,
                    // 2147483646 and 2147483647. Every key has ten digits, so string order equals
                    // list order, which the merge below depends on.
                    for (int j = 0; j < partContacts.Count; j++)
                    {
                        //0是保留的不能使用
                        partContacts[j].Key = (Int32.MaxValue - (partContacts.Count - 1) + j).ToString();
                    }
                    // This session is closed by EndSession after the try/catch, even when sending
                    // throws.
                    mobieSyncInstence.InsertSession(ServiceParameter.ContactDomain, ServiceParameter.ContactAnchor);
                    try
                    {
                        // Contact records must go first. Their reply maps each temporary key to
                        // the key that later becomes the entity's Key.
                        List<object> receiveObj = PostSingleDomainPlist_Insert(DOMAIN_CONTACT, partContacts);
                        if (receiveObj != null)
                        {
                            Dictionary<string, object> receiveDict = mobieSyncInstence.GetDictionaryFromReply(receiveObj);

                            if (receiveDict != null && receiveDict.Count > 0)
                            {
                                // A count mismatch is only logged. Matching still runs, and
                                // contacts without a reply entry keep their temporary key.
                                if (partContacts.Count != receiveDict.Count)
                                {
                                    Trace.TraceInformation(string.Format("InsertContacts Method Error. Source Couont: {0},  Receive Count: {1}", partContacts.Count, receiveDict.Count));
                                }
                                // Merge of two sorted sequences. Reply keys are sorted, and contactIndex
                                // walks partContacts only once. For each reply key, contacts whose
                                // temporary key sorts lower are passed over for good. A match
                                // copies the reply value into Key and moves contactIndex on. A higher
                                // contact key keeps contactIndex for the next reply key. For example, the
                                // reply {"2147483646":"17","2147483645":"16"} sets keys "16" and
                                // "17", and the third contact keeps 2147483647.
                                var sortedReply = new SortedDictionary<string, object>(receiveDict);
                                int contactIndex = 0;
                                foreach (KeyValuePair<string, object> item in sortedReply)
                                {
                                    for (; contactIndex < partContacts.Count; contactIndex++)
                                    {
                                        ContactEntity contact = partContacts[contactIndex];
                                        // Both this comparison and the SortedDictionary use the
                                        // default string ordering, so the two sequences are sorted
                                        // by the same rule.
                                        int comparison = item.Key.CompareTo(contact.Key);
                                        if (comparison < 0)
                                        {
                                            break;
                                        }
                                        else if (comparison == 0)
                                        {
                                            contact.Key = item.Value.ToString();
                                            contactIndex++;
                                            break;
                                        }
                                    }
                                }

                                // Every contact of the batch is reported, including any whose key
                                // was not replaced.
                                foreach (ContactEntity item in partContacts)
                                {
                                    if (AddContactEvent != null)
                                    {
                                        this.AddContactEvent(item.LastName + item.FirstName);
                                    }
                                }
                                // Child domains are posted only after the keys above are final,
                                // since each child item copies its owner's Key into ContactKey. A
                                // domain with no items in the whole batch sends nothing, and none
                                // of these replies is checked.
                                PostSingleDomainPlist_Insert(DOMAIN_EMAIL_ADDRESS, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_PHONE_NUMBER, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_STREET_ADDRESS, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_RELATED_NAME, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_IM, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_DATE, partContacts);
                                PostSingleDomainPlist_Insert(DOMAIN_URL, partContacts);

                                // The whole batch is returned, whatever the child posts returned.
                                AddSucessList.AddRange(partContacts);

                            }
                            else
                            {
                                // The reply held no usable key map, so every contact is reported
                                // as failed and none is returned.
                                foreach (ContactEntity item in partContacts)
                                {
                                    if (FailOrSkipEvent != null)
                                    {
                                        FailOrSkipEvent(item, true);
                                    }
                                }
                                Trace.TraceInformation("receiveDict is null.");
                            }
                        }
                        else
                        {
                            foreach (ContactEntity item in partContacts)
                            {
                                if (FailOrSkipEvent != null)
                                {
                                    FailOrSkipEvent(item, true);
                                }
                            }
                            Trace.TraceInformation("ReceiveObj is null.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is only logged. No FailOrSkipEvent is raised, and if it
                        // came before AddRange the returned list stays empty.
                        Trace.TraceError(string.Format("InsertContacts method , message:{0},Stack:{1}", ex.Message, ex.StackTrace));
                    }
                    // Runs after success, failure and exception alike, but not on the isSkip path.
                    // The batch then ends with CloseContactService, the counterpart of
                    // OpenContactService.
                    mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);

                    CloseContactService();
                }

            }
            return AddSucessList;
        }


        /// <summary>
        /// Updates only contacts[0]; any other entries are ignored. Returns false for null or empty
        /// input. Otherwise it returns true without checking any reply. Inside one modify session,
        /// the contact record and then each child domain are posted separately, in the same domain
        /// order as an insert.
        /// </summary>
        public bool ModifyContacts(List<ContactEntity> contacts)
        {
            if (contacts == null || contacts.Count == 0)
                return false;

            //修改操作需要设置此标记，表示可以接受返回的空值。
            _isModify = true;

            ContactEntity contact = contacts[0];

            mobieSyncInstence.ModifySession(ServiceParameter.ContactDomain, ServiceParameter.ContactAnchor);
            // relatedContactKey is null for the contact record itself, which is keyed by
            // contact.Key inside ConvertContactEntityToDictionary.
            PostSingleDomainPlistInContact(DOMAIN_CONTACT, null, contact);

            // Each call renumbers that list's items from 0 and sets their ContactKey to
            // contact.Key, changing the caller's entity. With _isModify set, an empty list also
            // gets one blank item added to it.
            PostSingleDomainPlistInContact(DOMAIN_EMAIL_ADDRESS, contact.Key, contact.EmailAddressList);
            PostSingleDomainPlistInContact(DOMAIN_PHONE_NUMBER, contact.Key, contact.PhoneNumberList);
            PostSingleDomainPlistInContact(DOMAIN_STREET_ADDRESS, contact.Key, contact.AddressLit);
            PostSingleDomainPlistInContact(DOMAIN_RELATED_NAME, contact.Key, contact.RelatedNameList);
            PostSingleDomainPlistInContact(DOMAIN_IM, contact.Key, contact.IMList);
            PostSingleDomainPlistInContact(DOMAIN_DATE, contact.Key, contact.DateList);
            PostSingleDomainPlistInContact(DOMAIN_URL, contact.Key, contact.UrlList);
            mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);

            _isModify = false;
            return true;
        }


        /// <summary>
        /// Deletes the given contacts by key in one message inside a delete session, and always
        /// returns true without reading the reply. Duplicate keys collapse into one entry, because
        /// the dictionary indexer overwrites.
        /// </summary>
        public bool DeleteContacts(List<ContactEntity> contacts)
        {
            mobieSyncInstence.DeleteSession(ServiceParameter.ContactDomain, ServiceParameter.ContactAnchor);

            //遍历所有联系人的key信息，然后进行操作。
            List<object> message = new List<object>();
            // Message layout: command name, contact domain, a map of contact key to the marker
            // string, true, then the entity-name dictionary naming contacts and groups.
            // DeleteAllContacts builds the same layout.
            message.Add("SDMessageProcessChanges");
            message.Add(ServiceParameter.ContactDomain);
            Dictionary<string, object> deleteObject = new Dictionary<string, object>();
            foreach (ContactEntity item in contacts)
            {
                // Every entry carries the same marker string; only the keys differ between
                // contacts.
                deleteObject[item.Key] = "___EmptyParameterString___";
            }
            message.Add(deleteObject);
            message.Add(true);
            Dictionary<string, object> keyDict = new Dictionary<string, object>();
            keyDict["SyncDeviceLinkAllRecordsOfPulledEntityTypeSentKey"] = true;
            List<object> keyList = new List<object>();
            keyList.Add(DOMAIN_CONTACT);
            keyList.Add("com.apple.contacts.Group");
            keyDict["SyncDeviceLinkEntityNamesKey"] = keyList;
            message.Add(keyDict);
            string sendMsg = PListReadWrite.writeXml(message);

            mobieSyncInstence.SendMessageGetReply(sendMsg, false);
            // A fixed one-second pause comes after sending and before EndSession. Batches of more
            // than 2000 contacts wait one more second after the session has ended.
            Thread.Sleep(1000);

            mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);

            if (contacts.Count > 2000)
            {
                Thread.Sleep(1000);
            }
            return true;
        }

        /// <summary>
        /// Counts the entries of the last dictionary found in the query-session reply. The count is
        /// 0 when the reply is null, empty or holds no dictionary. EndSession runs on both branches
        /// before the count is returned.
        /// </summary>
        public int QueryContactsCount()
        {
            List<object> reply = mobieSyncInstence.StartQuerySession(ServiceParameter.ContactDomain);
            Dictionary<string, object> tempDict = null;
            if (reply != null && reply.Count > 0)
            {
                foreach (object obj in reply)
                {
                    // IsAssignableFrom also accepts subclasses of Dictionary<string, object>. A
                    // later dictionary overwrites an earlier one, so the last one counted wins.
                    if (typeof(Dictionary<string, object>).IsAssignableFrom(obj.GetType()))
                    {
                        tempDict = (Dictionary<string, object>)obj;
                    }
                }

            }
            else
            {
                Trace.TraceInformation("Start Query Session Is Error.");
            }

            int count = tempDict != null ? tempDict.Count : 0;
            mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);
            return count;
        }

        #region ------------ Properties - public ------------
        /// <summary>
        /// Setting the device also hands it to mobieSyncInstence. OpenContactService passes _ipod
        /// again right before opening.
        /// </summary>
        public IPod devicePod { get { return _ipod; } set { _ipod = value; mobieSyncInstence.ipod = _ipod; } }
        #endregion
        /// <summary>
        /// Returns this same instance, typed as object.
        /// </summary>
        public object getContactObject()
        {
            return this;
        }

        /// <summary>
        /// Fills AllKeys with the contact keys of a query session. Returns false only when an
        /// exception is thrown. A null or empty result leaves AllKeys as it was and still returns
        /// true.
        /// </summary>
        public bool QueryContactKeys()
        {
            try
            {
                List<object> reply = mobieSyncInstence.StartQuerySession(ServiceParameter.ContactDomain);

                if (reply == null)
                {
                    Trace.TraceInformation("Contacts StartQuerySession Method Return null.");
                }
                Trace.TraceInformation("Save AllContacts DOMAIN_CONTACT Data");
                Dictionary<string, object> dicContact = mobieSyncInstence.GetDictionaryFromReply(reply);
                if (dicContact != null && dicContact.Count > 0)
                {
                    // The list is replaced wholesale, not merged with keys from earlier calls.
                    AllKeys = dicContact.Keys.ToList();
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The session is ended only while MobileSyncStatus reports it open, whether or not
                // the query threw.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {//如果没有关闭的话需要关闭进程
                    mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);
                }
            }
            return true;
        }

        /// <summary>
        /// Sends one delete entry for each key in AllKeys, so QueryContactKeys must run first. With
        /// AllKeys empty, nothing is sent. Always returns true. The session is opened with
        /// InsertSession, and the message layout matches DeleteContacts.
        /// </summary>
        public bool DeleteAllContacts()
        {
            if (AllKeys.Any())
            {
                //遍历所有联系人的key信息，然后进行操作。


                mobieSyncInstence.InsertSession(ServiceParameter.ContactDomain, ServiceParameter.ContactAnchor);

                List<object> message = new List<object>();
                message.Add("SDMessageProcessChanges");
                message.Add(ServiceParameter.ContactDomain);
                Dictionary<string, object> deleteObject = new Dictionary<string, object>();
                
                foreach (string item in AllKeys)
                {
                    deleteObject[item] = "___EmptyParameterString___";
                }
                message.Add(deleteObject);
                message.Add(true);
                Dictionary<string, object> keyDict = new Dictionary<string, object>();
                keyDict["SyncDeviceLinkAllRecordsOfPulledEntityTypeSentKey"] = true;
                List<object> keyList = new List<object>();
                keyList.Add(DOMAIN_CONTACT);
                keyList.Add("com.apple.contacts.Group");
                keyDict["SyncDeviceLinkEntityNamesKey"] = keyList;
                message.Add(keyDict);
                string sendMsg = PListReadWrite.writeXml(message);

                mobieSyncInstence.SendMessageGetReply(sendMsg, false);
                // Same one-second pause before EndSession as in DeleteContacts, with no extra wait
                // for large sets.
                Thread.Sleep(1000);

                mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);


            }
            return true;

        }

        /// <summary>
        /// Reads every contact together with its child records. Phase one stores each contact
        /// record from the query session. Phase two keeps requesting changes and files each child
        /// record under its owner. Exceptions are logged, and whatever was gathered before them is
        /// still converted and returned.
        /// </summary>
        public List<ContactEntity> QueryContacts()
        {
            // Results of a previous call are dropped, so the returned list holds only this
            // session's contacts.
            if (AllPersionDic.Keys.Count > 0)
            {
                AllPersionDic.Clear();
                Trace.TraceInformation("Clear Contacts AllPersionDic.");
            }
            try
            {
                List<object> reply = mobieSyncInstence.StartQuerySession(ServiceParameter.ContactDomain);

                if (reply == null)
                {
                    Trace.TraceInformation("Contacts StartQuerySession Method Return null.");
                }

                Trace.TraceInformation("Save AllContacts DOMAIN_CONTACT Data");
                Dictionary<string, object> dicContact = mobieSyncInstence.GetDictionaryFromReply(reply);
                if (dicContact != null && dicContact.Count > 0)
                {
                    // Each contact starts as a one-entry group map, DOMAIN_CONTACT → its record.
                    // Child groups are added to the same map later, so DOMAIN_CONTACT is always
                    // inserted first.
                    foreach (KeyValuePair<string, object> item in dicContact)
                    {
                        Dictionary<string, object> tempDict = new Dictionary<string, object>();
                        tempDict[DOMAIN_CONTACT] = dicContact[item.Key];
                        AllPersionDic[item.Key] = tempDict;
                    }
                }
                else
                {
                    if (dicContact == null)
                    {
                        Trace.TraceInformation("Contacts dictionary is null!");
                    }
                    else
                    {
                        Trace.TraceInformation("Contacts dictionary is empty!");
                    }
                    // When no contacts came back, the .NET type name of each reply element is
                    // logged to show what was received.
                    if (reply != null)
                    {
                        #region --------- Print log ---------
                        Trace.TraceInformation("---------------------------Printf list type start---------------------------");
                        foreach (object obj in reply)
                        {
                            Trace.TraceInformation(obj.GetType().FullName);
                        }
                        Trace.TraceInformation("---------------------------Printf list type end---------------------------");
                        #endregion
                    }
                }

                Trace.TraceInformation("Save AllContacts Other Data");

                // signal counts null or empty replies over the whole loop and is never reset. It
                // increments from 0 up to 21, and the 22nd such reply ends the loop. Replies that
                // yield no dictionary are skipped without counting.
                int signal = 0;
                while (true)
                {
                    // Each pass resends mobieSync.SendMsg and reads the next reply.
                    reply = mobieSyncInstence.SendMessageGetReply(mobieSyncInstence.mobieSync.SendMsg, true);

                    if (reply != null && reply.Count > 0)
                    {
                        // This first element marks the end of the data. The loop stops without
                        // reading the rest of that reply.
                        if (reply[0].ToString().Trim() == "SDMessageDeviceReadyToReceiveChanges")
                        {
                            Trace.TraceInformation("Quit Query Contacts Other Data Reason:" + reply[0].ToString().Trim());
                            break;
                        }

                        Dictionary<string, object> everyPersonDict = mobieSyncInstence.GetDictionaryFromReply(reply);

                        if (everyPersonDict == null)
                            continue;
                        if (everyPersonDict.Keys.Count() <= 0)
                            continue;

                        // Each entry is one child record keyed by its record id. Its
                        // RECORD_ENTITY_NAME picks the group, and each key in its ITEM_CONTACT_KEY
                        // list picks an owner. For example, record "40" with entity
                        // DOMAIN_PHONE_NUMBER and contact ["12"] ends up at
                        // AllPersionDic["12"][DOMAIN_PHONE_NUMBER]["40"].
                        foreach (KeyValuePair<string, object> item in everyPersonDict)
                        {
                            //Value is <string, object>
                            var TempDict = item.Value as Dictionary<string, object>;
                            string recordEntityName = null;
                            if (TempDict.ContainsKey(RECORD_ENTITY_NAME))
                            {
                                // A null entity name becomes an empty string, which then serves as
                                // the group key.
                                recordEntityName = TempDict[RECORD_ENTITY_NAME] != null ? (string)TempDict[RECORD_ENTITY_NAME] : "";
                            }

                            List<object> contactList = null;
                            if (TempDict.ContainsKey(ITEM_CONTACT_KEY))
                            {
                                contactList = TempDict[ITEM_CONTACT_KEY] != null ? (List<object>)TempDict[ITEM_CONTACT_KEY] : null;

                            }
                            if (contactList != null && contactList.Count > 0)
                            {
                                foreach (object ckey in contactList)
                                {
                                    // A record whose owner was not among the phase-one contacts is
                                    // logged and dropped.
                                    if (AllPersionDic.ContainsKey(ckey.ToString()))
                                    {
                                        var temp = AllPersionDic[ckey.ToString()] as Dictionary<string, object>;

                                        if (temp.ContainsKey(recordEntityName))
                                        {
                                            // dicContact is reused here to hold the current group.
                                            // The contact map it held in phase one has already
                                            // been copied into AllPersionDic.
                                            dicContact = temp[recordEntityName] as Dictionary<string, object>;
                                        }
                                        else
                                        {
                                            dicContact = new Dictionary<string, object>();

                                            temp[recordEntityName] = dicContact;
                                        }
                                        // A record that names several owners is stored under each
                                        // of them.
                                        dicContact[item.Key] = everyPersonDict[item.Key];


                                    }
                                    else
                                    {
                                        Trace.TraceInformation(item.Key + " 's parent key doesn't not exist in contact set.");
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        if (signal > 20)
                        {
                            Trace.TraceInformation("Get Contacts Other Data Is Null After 20 Times. ********");
                            break;
                        }
                        else
                        {
                            signal++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get contact exception:" + ex.Message.ToString());
            }
            finally
            {
                // Ends the session only if it is still open, after success or exception.
                if (mobieSyncInstence.mobieSync.MobileSyncStatus)
                {                    
                    //如果没有关闭的话需要关闭进程
                    mobieSyncInstence.EndSession(ServiceParameter.ContactDomain);
                }

            }
            Trace.TraceInformation("Convert Contact Dictionary To Contact Entity");
            // Conversion runs even after an exception, on whatever AllPersionDic holds at that
            // point.
            List<ContactEntity> contacts = ConvertDictionaryToContactEntityList(AllPersionDic);
            Trace.TraceInformation("Close Mobile Sync. Read Contacts Completed!");

            return contacts;
        }



        /// <summary>
        /// Posts one domain of one contact inside a modify session. A child domain sends two
        /// messages: first idMessage, holding 100 record ids of the form
        /// "&lt;prefix&gt;/&lt;contactKey&gt;/&lt;n&gt;", each mapped to itself, then recordMessage with
        /// the current records. DOMAIN_CONTACT sends only recordMessage. Only recordMessage's reply is returned,
        /// and list arguments are changed in place.
        /// </summary>
        public List<object> PostSingleDomainPlistInContact(string domainName, string relatedContactKey, object domainObjectInContact)
        {
            // idMessage is completed and sent only for child domains: command, domain, the id map, the
            // flag, then the entity-name dictionary.
            List<object> idMessage = new List<object>();
            idMessage.Add("SDMessageProcessChanges");
            idMessage.Add(ServiceParameter.ContactDomain);

            // For a child domain, recordMessage ends as command, domain, records (if any), the flag, the
            // entity-name dictionary and the flag again. For DOMAIN_CONTACT it ends as command,
            // domain, records, true, then the entity-name dictionary.
            List<object> recordMessage = new List<object>();
            recordMessage.Add("SDMessageProcessChanges");
            recordMessage.Add(ServiceParameter.ContactDomain);

            Dictionary<string, object> keys = new Dictionary<string, object>();
            string valueKeyFormat = "";

            if (domainName != null)
            {
                // Accepts either a single ContactEntity or a List<ContactEntity>. Anything else
                // sends an empty record map.
                if (domainName == DOMAIN_CONTACT)
                {
                    List<ContactEntity> contactList = new List<ContactEntity>();
                    ContactEntity contact = domainObjectInContact as ContactEntity;
                    if (contact != null)
                    {
                        contactList.Add(contact);
                    }
                    else
                    {
                        List<ContactEntity> list = domainObjectInContact as List<ContactEntity>;
                        if (list != null)
                        {
                            contactList = list;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactEntityToDictionary(contactList);
                    recordMessage.Add(valueDict);
                    recordMessage.Add(true);
                }
                else if (domainName == DOMAIN_EMAIL_ADDRESS)
                {
                    // With relatedContactKey "57", the first message lists ids "4/57/0" through
                    // "4/57/99". Each domain uses its own prefix in the same pattern.
                    valueKeyFormat = "4" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactKeyValueEntity>;
                    // An empty list during a modify gets one item holding only ContactKey. The
                    // item is added to the caller's list, so recordMessage still carries a record for
                    // this domain. A null list sends no records.
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactKeyValueEntity item = new ContactKeyValueEntity(DOMAIN_EMAIL_ADDRESS);
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        // Items are renumbered 0, 1, 2 and so on within this contact, replacing
                        // any Key read from the device.
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_PHONE_NUMBER)
                {
                    valueKeyFormat = "3" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactKeyValueEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactKeyValueEntity item = new ContactKeyValueEntity(DOMAIN_PHONE_NUMBER);
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_STREET_ADDRESS)
                {
                    valueKeyFormat = "5" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactAddressEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactAddressEntity item = new ContactAddressEntity();
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertContactAddressToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_RELATED_NAME)
                {
                    valueKeyFormat = "23" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactKeyValueEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactKeyValueEntity item = new ContactKeyValueEntity(DOMAIN_RELATED_NAME);
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_IM)
                {
                    valueKeyFormat = "13" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactIMEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactIMEntity item = new ContactIMEntity();
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertIMToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_DATE)
                {
                    valueKeyFormat = "12" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactDateEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactDateEntity item = new ContactDateEntity();
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertDateToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
                else if (domainName == DOMAIN_URL)
                {
                    valueKeyFormat = "22" + "/" + relatedContactKey + "/{0}";
                    var contact_list = domainObjectInContact as List<ContactKeyValueEntity>;
                    if (_isModify && contact_list != null && contact_list.Count == 0)
                    {
                        ContactKeyValueEntity item = new ContactKeyValueEntity(DOMAIN_URL);
                        item.ContactKey = relatedContactKey;
                        contact_list.Add(item);
                    }
                    if (contact_list != null && contact_list.Count > 0)
                    {
                        for (int i = 0; i < contact_list.Count; i++)
                        {
                            contact_list[i].ContactKey = relatedContactKey;
                            contact_list[i].Key = i.ToString();
                        }
                        Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(contact_list);
                        recordMessage.Add(valueDict);
                    }
                }
            }

            // The flag is false only for DOMAIN_DATE. DOMAIN_CONTACT skips this block, and its
            // recordMessage already received true above.
            bool sePropertyValueDictionary = false;
            if (domainName != DOMAIN_CONTACT)
            {
                // Indexes 0 through 99 are formatted into valueKeyFormat; each id is both key and
                // value in the map.
                for (int i = 0; i < 100; i++)
                {
                    string key = string.Format(valueKeyFormat, i);
                    keys.Add(key, key);
                }
                idMessage.Add(keys);
                sePropertyValueDictionary = domainName != DOMAIN_DATE;
                idMessage.Add(sePropertyValueDictionary);
                recordMessage.Add(sePropertyValueDictionary);
            }

            Dictionary<string, object> keyDict = new Dictionary<string, object>();
            keyDict["SyncDeviceLinkAllRecordsOfPulledEntityTypeSentKey"] = true;
            List<object> keyList = new List<object>();
            keyList.Add(domainName);
            // The contact record also names the group entity, as the insert and delete messages
            // do.
            if (domainName == DOMAIN_CONTACT)
            {
                keyList.Add("com.apple.contacts.Group");
            }
            keyDict["SyncDeviceLinkEntityNamesKey"] = keyList;
            recordMessage.Add(keyDict);

            // idMessage goes out first and its reply is discarded. The method returns the reply to
            // recordMessage.
            if (domainName != DOMAIN_CONTACT)
            {
                recordMessage.Add(sePropertyValueDictionary);
                idMessage.Add(keyDict);
                string sendMsg = PListReadWrite.writeXml(idMessage);
                mobieSyncInstence.SendMessageGetReply(sendMsg, true);
            }

            string sendMsg2 = PListReadWrite.writeXml(recordMessage);
            return mobieSyncInstence.SendMessageGetReply(sendMsg2, true);
        }

        /// <summary>
        /// Builds and sends one insert message for a whole batch: command, domain, records, flag,
        /// entity-name dictionary. For a child domain it gathers every contact's items, numbers
        /// them across the batch, and returns null without sending when there are none.
        /// </summary>
        public List<object> PostSingleDomainPlist_Insert(string domainName, List<ContactEntity> contactList)
        {
            List<object> message = new List<object>();
            message.Add("SDMessageProcessChanges");
            message.Add(ServiceParameter.ContactDomain);
            if (domainName != null)
            {

                if (domainName == DOMAIN_CONTACT)
                {
                    Dictionary<string, object> valueDict = ConvertContactEntityToDictionary(contactList);
                    message.Add(valueDict);
                }
                else if (domainName == DOMAIN_EMAIL_ADDRESS)
                {
                    // Items are numbered across the whole batch, not per contact. Two e-mails on
                    // the first contact and one on the second get keys "0", "1" and "2", each with
                    // ContactKey set to its owner's Key. The entities are changed in place.
                    List<ContactKeyValueEntity> EmailList = new List<ContactKeyValueEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        // Every contact in the batch needs a non-null EmailAddressList, since
                        // Count is read on each one.
                        for (int i = 0; i < item.EmailAddressList.Count; i++)
                        {
                            var contact_item = item.EmailAddressList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            EmailList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(EmailList);
                    // An empty map means the batch has no items in this domain; null tells the
                    // caller that nothing was sent.
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }

                }
                else if (domainName == DOMAIN_PHONE_NUMBER)
                {
                    List<ContactKeyValueEntity> PhoneList = new List<ContactKeyValueEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {

                        for (int i = 0; i < item.PhoneNumberList.Count; i++)
                        {
                            var contact_item = item.PhoneNumberList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            PhoneList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(PhoneList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (domainName == DOMAIN_STREET_ADDRESS)
                {
                    List<ContactAddressEntity> StreetAddressList = new List<ContactAddressEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        for (int i = 0; i < item.AddressLit.Count; i++)
                        {
                            var contact_item = item.AddressLit[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            StreetAddressList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactAddressToDictionary(StreetAddressList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (domainName == DOMAIN_RELATED_NAME)
                {
                    List<ContactKeyValueEntity> RelatedNameList = new List<ContactKeyValueEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        for (int i = 0; i < item.RelatedNameList.Count; i++)
                        {
                            var contact_item = item.RelatedNameList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            RelatedNameList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(RelatedNameList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (domainName == DOMAIN_IM)
                {
                    List<ContactIMEntity> IMList = new List<ContactIMEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        for (int i = 0; i < item.IMList.Count; i++)
                        {
                            var contact_item = item.IMList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            IMList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertIMToDictionary(IMList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (domainName == DOMAIN_DATE)
                {
                    List<ContactDateEntity> DateList = new List<ContactDateEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        for (int i = 0; i < item.DateList.Count; i++)
                        {
                            var contact_item = item.DateList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            DateList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertDateToDictionary(DateList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
                else if (domainName == DOMAIN_URL)
                {
                    List<ContactKeyValueEntity> URLList = new List<ContactKeyValueEntity>();
                    int count = 0;
                    foreach (ContactEntity item in contactList)
                    {
                        for (int i = 0; i < item.UrlList.Count; i++)
                        {
                            var contact_item = item.UrlList[i];
                            contact_item.ContactKey = item.Key;
                            contact_item.Key = count.ToString();
                            URLList.Add(contact_item);
                            count++;
                        }
                    }
                    Dictionary<string, object> valueDict = ConvertContactKeyValueEntityToDictionary(URLList);
                    if (valueDict != null && valueDict.Count > 0)
                    {
                        message.Add(valueDict);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            // DOMAIN_DATE sends false here. Every other domain, DOMAIN_CONTACT included, sends
            // true, the same as the modify path.
            bool sePropertyValueDictionary = domainName != DOMAIN_DATE;

            message.Add(sePropertyValueDictionary);


            List<object> keyList = new List<object>();
            keyList.Add(domainName);
            if (domainName == DOMAIN_CONTACT)
            {
                keyList.Add("com.apple.contacts.Group");
            }
            Dictionary<string, object> keyDict = new Dictionary<string, object>()
            {
                {"SyncDeviceLinkAllRecordsOfPulledEntityTypeSentKey", true},
                {"SyncDeviceLinkEntityNamesKey",keyList}
            };

            message.Add(keyDict);

            string sendMsg = PListReadWrite.writeXml(message);
            return mobieSyncInstence.SendMessageGetReply(sendMsg, true);
        }


        /// <summary>
        /// Turns input shaped like AllPersionDic (contact key → entity name → records) into
        /// entities. Returns null for null input. Each entity's Key comes from the outer key, not
        /// from the record itself.
        /// </summary>
        public List<ContactEntity> ConvertDictionaryToContactEntityList(Dictionary<string, object> contactDict)
        {
            // signal caps the type-error logs at five in a row. It resets on each dictionary value
            // and after each added contact.
            int signal = 0;
            List<ContactEntity> entityList = new List<ContactEntity>();
            if (contactDict == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, object> kv in contactDict)
            {
                ContactEntity temp = new ContactEntity();
                Dictionary<string, object> tempDict = new Dictionary<string, object>();

                // While under the cap, a non-dictionary value is logged and its contact is
                // skipped.
                if (kv.Value != null && kv.Value is Dictionary<string, object>)
                {
                    signal = 0;
                    tempDict = kv.Value as Dictionary<string, object>;
                }
                else
                {
                    if (kv.Value != null && signal < 5)
                    {
                        Trace.TraceInformation("Convert contact data error:" + kv.Value.GetType().FullName);
                        signal++;
                        continue;
                    }
                }
                foreach (string key in tempDict.Keys)
                {
                    Dictionary<string, object> tempContactDict = null;
                    if (tempDict[key] != null && tempDict[key] is Dictionary<string, object>)
                    {
                        tempContactDict = tempDict[key] as Dictionary<string, object>;
                    }
                    else
                    {
                        if (tempDict[key] != null && signal < 5)
                        {
                            Trace.TraceInformation("Contact details type is:" + tempDict[key].GetType().FullName);
                            signal++;
                            continue;
                        }
                    }
                    // Only dictionary values reach the switch. Other values under the cap were
                    // skipped above, and null values never reach it.
                    if (tempContactDict != null && key != null)
                    {
                        switch (key)
                        {
                            case DOMAIN_PHONE_NUMBER:
                                temp.PhoneNumberList = ConvertDictionaryToContactKeyValueEntity(tempContactDict);
                                break;
                            // Replaces temp with a fresh entity, so any lists set earlier on the
                            // old temp are dropped. QueryContacts puts DOMAIN_CONTACT into each
                            // entry before any child group.
                            case DOMAIN_CONTACT:
                                temp = ConvertDictionaryToContactEntity(tempContactDict);
                                if (temp == null)
                                {
                                    continue;
                                }
                                temp.Key = kv.Key;
                                break;
                            case DOMAIN_EMAIL_ADDRESS:
                                temp.EmailAddressList = ConvertDictionaryToContactKeyValueEntity(tempContactDict);
                                break;
                            case DOMAIN_STREET_ADDRESS:
                                temp.AddressLit = ConvertDictionaryToStreetAddress(tempContactDict);
                                break;
                            case DOMAIN_URL:
                                temp.UrlList = ConvertDictionaryToContactKeyValueEntity(tempContactDict);
                                break;
                            case DOMAIN_RELATED_NAME:
                                temp.RelatedNameList = ConvertDictionaryToContactKeyValueEntity(tempContactDict);
                                break;
                            case DOMAIN_IM:
                                temp.IMList = ConvertDictionaryToIM(tempContactDict);
                                break;
                            case DOMAIN_DATE:
                                temp.DateList = ConvertDictionaryToDates(tempContactDict);
                                break;
                            // Entity names with no case here are ignored.
                            default:
                                continue;
                        }
                    }
                }
                // After a contact is added, the error cap starts again for the next one.
                signal = 0;
                entityList.Add(temp);
            }

            return entityList;
        }
        /// <summary>
        /// Builds one ContactDateEntity per record id, with the record id as Key. Records whose
        /// value is not a dictionary are skipped.
        /// </summary>
        private List<ContactDateEntity> ConvertDictionaryToDates(Dictionary<string, object> tempDict)
        {
            List<ContactDateEntity> entityList = new List<ContactDateEntity>();
            foreach (KeyValuePair<string, object> kv in tempDict)
            {
                ContactDateEntity ContactDate = new ContactDateEntity();
                ContactDate.Key = kv.Key;

                Dictionary<string, object> tempDateDict = null;
                if (kv.Value != null && kv.Value is Dictionary<string, object>)
                    tempDateDict = kv.Value as Dictionary<string, object>;

                if (tempDateDict != null)
                {
                    foreach (string key in tempDateDict.Keys)
                    {
                        if (key != null)
                        {
                            switch (key)
                            {
                                case ITEM_TYPE_KEY:
                                    ContactDate.Type = tempDateDict[key] != null ? (string)tempDateDict[key] : "";
                                    break;
                                case ITEM_LABEL_KEY:
                                    ContactDate.Label = tempDateDict[key] != null ? (string)tempDateDict[key] : "";
                                    break;
                                case ITEM_VALUE_KEY:
                                    // A null value becomes DateTime.Now. A value that is not a
                                    // DateTime leaves Value unset; the loop moves on to the next
                                    // field and the entity is still added.
                                    try
                                    {
                                        ContactDate.Value = tempDateDict[key] != null ? (DateTime)tempDateDict[key] : DateTime.Now;
                                    }
                                    catch
                                    {
                                        continue;
                                    }
                                    break;
                                case RECORD_ENTITY_NAME:
                                    ContactDate.RecordEntityName = tempDateDict[key] != null ? (string)tempDateDict[key] : "";
                                    break;
                                // Only the first owner in the list is used, and a null element
                                // gives an empty ContactKey.
                                case ITEM_CONTACT_KEY:
                                    List<object> contactList = null;
                                    if (tempDateDict[key] != null && tempDateDict[key] is List<object>)
                                    {
                                        contactList = (List<object>)tempDateDict[key];
                                    }
                                    if (contactList != null && contactList.Count > 0)
                                    {
                                        foreach (object obj in contactList)
                                        {
                                            string ckey = obj != null ? (string)obj : "";
                                            ContactDate.ContactKey = ckey;
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    continue;
                            }
                        }
                    }
                    entityList.Add(ContactDate);
                }
            }
            return entityList;
        }
        /// <summary>
        /// Messaging-account reader with the same shape as ConvertDictionaryToDates. Fields with no
        /// case fall through to break and are ignored, and a non-dictionary record is skipped.
        /// </summary>
        private List<ContactIMEntity> ConvertDictionaryToIM(Dictionary<string, object> tempDict)
        {
            List<ContactIMEntity> entityList = new List<ContactIMEntity>();
            foreach (KeyValuePair<string, object> kv in tempDict)
            {
                ContactIMEntity ContactIM = new ContactIMEntity();
                ContactIM.Key = kv.Key;

                Dictionary<string, object> tempURLDict = null;
                if (kv.Value != null && kv.Value is Dictionary<string, object>)
                    tempURLDict = kv.Value as Dictionary<string, object>;

                if (tempURLDict != null)
                {
                    foreach (string key in tempURLDict.Keys)
                    {
                        if (key != null)
                        {
                            switch (key)
                            {
                                case ITEM_SERVICE_KEY:
                                    ContactIM.Service = tempURLDict[key] != null ? (string)tempURLDict[key] : "";
                                    break;
                                case ITEM_TYPE_KEY:
                                    ContactIM.Type = tempURLDict[key] != null ? (string)tempURLDict[key] : "";
                                    break;
                                case ITEM_LABEL_KEY:
                                    ContactIM.Label = tempURLDict[key] != null ? (string)tempURLDict[key] : "";
                                    break;
                                case RECORD_ENTITY_NAME:
                                    ContactIM.RecordEntityName = tempURLDict[key] != null ? (string)tempURLDict[key] : "";
                                    break;
                                case ITEM_USER_KEY:
                                    ContactIM.User = tempURLDict[key] != null ? (string)tempURLDict[key] : "";
                                    break;
                                case ITEM_CONTACT_KEY:
                                    if (tempURLDict[key] != null && tempURLDict[key] is List<object>)
                                    {
                                        List<object> contactList = (List<object>)tempURLDict[key];
                                        foreach (object obj in contactList)
                                        {
                                            string ckey = obj != null ? (string)obj : "";
                                            ContactIM.ContactKey = ckey;
                                            break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    entityList.Add(ContactIM);
                }
            }
            return entityList;
        }

        /// <summary>
        /// Records whose value is empty or not a dictionary are skipped. Each other record becomes
        /// one ContactAddressEntity keyed by its record id.
        /// </summary>
        private List<ContactAddressEntity> ConvertDictionaryToStreetAddress(Dictionary<string, object> tempDict)
        {
            List<ContactAddressEntity> entityList = new List<ContactAddressEntity>();
            foreach (KeyValuePair<string, object> kv in tempDict)
            {
                ContactAddressEntity ContactAddress = new ContactAddressEntity();
                ContactAddress.Key = kv.Key;

                Dictionary<string, object> tempAddressDict = new Dictionary<string, object>();
                if (kv.Value != null && kv.Value is Dictionary<string, object>)
                    tempAddressDict = kv.Value as Dictionary<string, object>;

                if (tempAddressDict.Count == 0)
                    continue;

                foreach (string key in tempAddressDict.Keys)
                {
                    if (key != null)
                    {
                        switch (key)
                        {
                            case ITEM_POSTAL_CODE_KEY:
                                ContactAddress.PostalCode = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_TYPE_KEY:
                                ContactAddress.Type = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_LABEL_KEY:
                                ContactAddress.Label = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_CITY_KEY:
                                ContactAddress.City = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case RECORD_ENTITY_NAME:
                                ContactAddress.RecordEntityName = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_STATE_KEY:
                                ContactAddress.State = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_CONTACT_KEY:
                                List<object> contactList = null;
                                if (tempAddressDict[key] != null && tempAddressDict[key] is List<object>)
                                {
                                    contactList = (List<object>)tempAddressDict[key];
                                }
                                // continue moves to the next field, not the next record, so an
                                // address without owners is still added without a ContactKey.
                                if (contactList == null || contactList.Count <= 0)
                                    continue;

                                foreach (object obj in contactList)
                                {
                                    string ckey = obj != null ? (string)obj : "";
                                    ContactAddress.ContactKey = ckey;
                                    break;
                                }
                                break;
                            case ITEM_COUNTRY_KEY:
                                ContactAddress.Country = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            case ITEM_STREET_KEY:
                                ContactAddress.Street = tempAddressDict[key] != null ? (string)tempAddressDict[key] : "";
                                break;
                            default:
                                continue;
                        }
                    }
                }
                entityList.Add(ContactAddress);
            }
            return entityList;
        }


        /// <summary>
        /// Shared reader for phones, e-mails, URLs and related names. Returns null for null input.
        /// A record whose value is not a dictionary still yields an entity holding only Key.
        /// </summary>
        private List<ContactKeyValueEntity> ConvertDictionaryToContactKeyValueEntity(Dictionary<string, object> tempDict)
        {
            List<ContactKeyValueEntity> entityList = new List<ContactKeyValueEntity>();
            if (tempDict == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, object> kv in tempDict)
            {
                ContactKeyValueEntity ContactKeyValue = new ContactKeyValueEntity();
                ContactKeyValue.Key = kv.Key;

                Dictionary<string, object> tempEmailDict = new Dictionary<string, object>();
                if (kv.Value != null && kv.Value is Dictionary<string, object>)
                    tempEmailDict = kv.Value as Dictionary<string, object>;

                foreach (string key in tempEmailDict.Keys)
                {
                    if (key != null)
                    {
                        switch (key)
                        {
                            case ITEM_TYPE_KEY:
                                ContactKeyValue.Type = tempEmailDict[key] != null ? (string)tempEmailDict[key] : "";
                                break;
                            case ITEM_VALUE_KEY:
                                ContactKeyValue.Value = tempEmailDict[key] != null ? (string)tempEmailDict[key] : "";
                                break;
                            case RECORD_ENTITY_NAME:
                                ContactKeyValue.RecordEntityName = tempEmailDict[key] != null ? (string)tempEmailDict[key] : "";
                                break;
                            case ITEM_LABEL_KEY:
                                ContactKeyValue.Label = tempEmailDict[key] != null ? (string)tempEmailDict[key] : "";
                                break;
                            // The value is cast to List<object> without a type check. A null value
                            // keeps the empty list, and no ContactKey is set.
                            case ITEM_CONTACT_KEY:
                                List<object> contactList = new List<object>();
                                if (tempEmailDict[key] != null)
                                {
                                    contactList = (List<object>)tempEmailDict[key];
                                }
                                if (contactList != null && contactList.Count > 0)
                                {
                                    foreach (object obj in contactList)
                                    {
                                        string ckey = obj != null ? (string)obj : "";
                                        ContactKeyValue.ContactKey = ckey;
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                }
                entityList.Add(ContactKeyValue);
            }
            return entityList;
        }

        /// <summary>
        /// Maps the known fields of one contact record onto a new ContactEntity, and returns null
        /// for null input. Unknown fields are ignored, and a null field value becomes an empty
        /// string.
        /// </summary>
        public ContactEntity ConvertDictionaryToContactEntity(Dictionary<string, object> contactDict)
        {
            ContactEntity contact = new ContactEntity();
            if (contactDict == null)
            {
                return null;
            }
            foreach (String key in contactDict.Keys)
            {
                if (key != null)
                {
                    switch (key)
                    {
                        case RECORD_FIRST_NAME:
                            contact.FirstName = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;

                        case RECORD_FIRST_NAME_YOMI:
                            contact.FirstNameYomi = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;

                        case RECORD_MIDDLE_NAME:
                            contact.MiddleName = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;

                        case "middle name yomi":
                            contact.MiddleNameYomi = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_LAST_NAME:
                            contact.LastName = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;

                        case RECORD_LAST_NAME_YOMI:
                            contact.LastNameYomi = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_TITLE:
                            contact.Prefix = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_SUFFIX:
                            contact.Suffix = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_NICK_NAME:
                            contact.Nickname = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_NOTES:
                            contact.Notes = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        // A null value becomes DateTime.Now. A value that is not a DateTime is
                        // ignored, and Birthday stays unset.
                        case RECORD_BIRTHDAY:
                            try
                            {
                                contact.Birthday = contactDict[key] != null ? (DateTime)contactDict[key] : DateTime.Now;
                            }
                            catch
                            {
                            }
                            break;
                        case RECORD_DISPLAY_AS_COMPANY:
                            contact.DisplayAsCompany = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_COMPANY_NAME:
                            contact.CompanyName = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_JOB_NAME:
                            contact.JobTitle = contactDict[key] != null ? (string)contactDict[key] : "";
                            break;
                        case RECORD_DEPARTMENT:
                            contact.Department = contactDict[key] != null ? (string)contactDict[key] : "";

                            break;
                        // A value that is not a byte array is logged as a warning with the first
                        // name, and Image stays unset.
                        case RECORD_IMAGE:
                            try
                            {
                                contact.Image = contactDict[key] != null ? (byte[])contactDict[key] : null;
                            }
                            catch (Exception e)
                            {
                                Trace.TraceWarning("get contact(<" + contact.FirstName + ">)'s head failed: " + e.Message);
                            }
                            break;
                    }
                }
            }
            return contact;
        }
        /// <summary>
        /// Writes one record per item under item.Key, including only non-empty fields. Callers
        /// number the keys uniquely; a repeated Key would make Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, object> ConvertDateToDictionary(List<ContactDateEntity> list)
        {
            var tempDict = new Dictionary<string, object>();
            foreach (ContactDateEntity item in list)
            {
                Dictionary<string, object> value = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(item.Type))
                {
                    value.Add(ITEM_TYPE_KEY, item.Type);
                }

                if (!string.IsNullOrEmpty(item.Label))
                {
                    value.Add(ITEM_LABEL_KEY, item.Label);
                }

                // The nullable DateTime is stored boxed, as it is.
                if (item.Value.HasValue)
                {
                    value.Add(ITEM_VALUE_KEY, item.Value);
                }

                if (!string.IsNullOrEmpty(item.RecordEntityName))
                {
                    value.Add(RECORD_ENTITY_NAME, item.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(item.ContactKey))
                {
                    List<object> contactList = new List<object>();
                    contactList.Add(item.ContactKey);
                    // The owner is wrapped in a one-element list, the shape the readers expect.
                    value.Add(ITEM_CONTACT_KEY, contactList);
                }

                tempDict.Add(item.Key, value);
            }
            return tempDict;
        }
        /// <summary>
        /// Same rules for messaging accounts: Service, Type, Label, RecordEntityName, User and the
        /// owner are each written only when non-empty.
        /// </summary>
        private Dictionary<string, object> ConvertIMToDictionary(List<ContactIMEntity> list)
        {
            var tempDict = new Dictionary<string, object>();
            foreach (ContactIMEntity item in list)
            {
                var value = new Dictionary<string, object>();

                if (!string.IsNullOrEmpty(item.Service))
                {
                    value.Add(ITEM_SERVICE_KEY, item.Service);
                }

                if (!string.IsNullOrEmpty(item.Type))
                {
                    value.Add(ITEM_TYPE_KEY, item.Type);
                }

                if (!string.IsNullOrEmpty(item.Label))
                {
                    value.Add(ITEM_LABEL_KEY, item.Label);
                }

                if (!string.IsNullOrEmpty(item.RecordEntityName))
                {
                    value.Add(RECORD_ENTITY_NAME, item.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(item.User))
                {
                    value.Add(ITEM_USER_KEY, item.User);
                }

                if (!string.IsNullOrEmpty(item.ContactKey))
                {
                    List<object> contactList = new List<object>();
                    contactList.Add(item.ContactKey);
                    value.Add(ITEM_CONTACT_KEY, contactList);
                }

                tempDict.Add(item.Key, value);
            }
            return tempDict;
        }

        /// <summary>
        /// Address fields are written only when non-empty, and the owner goes into a one-element
        /// list. A repeated Key would make Add throw.
        /// </summary>
        private Dictionary<string, object> ConvertContactAddressToDictionary(List<ContactAddressEntity> list)
        {
            var tempDict = new Dictionary<string, object>();
            foreach (ContactAddressEntity item in list)
            {
                var value = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(item.PostalCode))
                {
                    value.Add(ITEM_POSTAL_CODE_KEY, item.PostalCode);
                }

                if (!string.IsNullOrEmpty(item.Type))
                {
                    value.Add(ITEM_TYPE_KEY, item.Type);
                }

                if (!string.IsNullOrEmpty(item.Label))
                {
                    value.Add(ITEM_LABEL_KEY, item.Label);
                }

                if (!string.IsNullOrEmpty(item.City))
                {
                    value.Add(ITEM_CITY_KEY, item.City);
                }

                if (!string.IsNullOrEmpty(item.RecordEntityName))
                {
                    value.Add(RECORD_ENTITY_NAME, item.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(item.State))
                {
                    value.Add(ITEM_STATE_KEY, item.State);
                }

                if (!string.IsNullOrEmpty(item.ContactKey))
                {
                    List<object> contactList = new List<object>();
                    contactList.Add(item.ContactKey);
                    value.Add(ITEM_CONTACT_KEY, contactList);
                }

                if (!string.IsNullOrEmpty(item.Country))
                {
                    value.Add(ITEM_COUNTRY_KEY, item.Country);
                }

                if (!string.IsNullOrEmpty(item.Street))
                {
                    value.Add(ITEM_STREET_KEY, item.Street);
                }

                tempDict.Add(item.Key, value);
            }
            return tempDict;
        }

        /// <summary>
        /// Unlike the other writers, this one renames an item whose Key is already taken instead of
        /// throwing. It tries Count+1, then Count+2, and so on. With "0" and "1" present, an item
        /// keyed "1" becomes "3". The item's Key is changed in place.
        /// </summary>
        private Dictionary<string, object> ConvertContactKeyValueEntityToDictionary(List<ContactKeyValueEntity> list)
        {
            var tempDict = new Dictionary<string, object>();
            foreach (ContactKeyValueEntity item in list)
            {
                var value = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(item.Type))
                {
                    value.Add(ITEM_TYPE_KEY, item.Type);
                }

                if (!string.IsNullOrEmpty(item.Value))
                {
                    value.Add(ITEM_VALUE_KEY, item.Value);
                }

                if (!string.IsNullOrEmpty(item.RecordEntityName))
                {
                    value.Add(RECORD_ENTITY_NAME, item.RecordEntityName);
                }

                if (!string.IsNullOrEmpty(item.Label))
                {
                    value.Add(ITEM_LABEL_KEY, item.Label);
                }

                if (!string.IsNullOrEmpty(item.ContactKey))
                {
                    List<object> contactList = new List<object>();
                    contactList.Add(item.ContactKey);
                    value.Add(ITEM_CONTACT_KEY, contactList);
                }

                try
                {
                    int offset = 1;
                    while (tempDict.ContainsKey(item.Key))
                    {
                        item.Key = (tempDict.Count + offset).ToString();
                        offset++;
                    }


                    if (!tempDict.ContainsKey(item.Key))
                        tempDict.Add(item.Key, value);
                }
                catch (Exception e)
                {
                    // Any exception while adding is logged, and that item is left out of the map.
                    Trace.TraceInformation(string.Format("Message{0},Stack:{1}", e.Message, e.StackTrace));
                }
            }
            return tempDict;
        }

        /// <summary>
        /// Writes each contact's non-empty text fields, Birthday when it has a value, and Image
        /// when it is non-null. The record id is item.Key, or DOMAIN_CONTACT when Key is empty, so
        /// only one keyless contact fits in a single call.
        /// </summary>
        Dictionary<string, object> ConvertContactEntityToDictionary(List<ContactEntity> list)
        {
            var tempDict = new Dictionary<string, object>();
            foreach (ContactEntity item in list)
            {
                var value = new Dictionary<string, object>();

                if (!string.IsNullOrEmpty(item.FirstName))
                {
                    value.Add(RECORD_FIRST_NAME, item.FirstName);
                }

                if (!string.IsNullOrEmpty(item.MiddleName))
                {
                    value.Add(RECORD_MIDDLE_NAME, item.MiddleName);
                }

                if (!string.IsNullOrEmpty(item.LastName))
                {
                    value.Add(RECORD_LAST_NAME, item.LastName);
                }

                if (!string.IsNullOrEmpty(item.FirstNameYomi))
                {
                    value.Add(RECORD_FIRST_NAME_YOMI, item.FirstNameYomi);
                }

                if (!string.IsNullOrEmpty(item.MiddleNameYomi))
                {
                    value.Add("middle name yomi", item.MiddleNameYomi);
                }

                if (!string.IsNullOrEmpty(item.LastNameYomi))
                {
                    value.Add(RECORD_LAST_NAME_YOMI, item.LastNameYomi);
                }

                if (!string.IsNullOrEmpty(item.Prefix))
                {
                    value.Add(RECORD_TITLE, item.Prefix);
                }

                if (!string.IsNullOrEmpty(item.Suffix))
                {
                    value.Add(RECORD_SUFFIX, item.Suffix);
                }

                if (!string.IsNullOrEmpty(item.Nickname))
                {
                    value.Add(RECORD_NICK_NAME, item.Nickname);
                }

                if (!string.IsNullOrEmpty(item.Notes))
                {
                    value.Add(RECORD_NOTES, item.Notes);
                }

                if (item.Birthday.HasValue)
                {
                    value.Add(RECORD_BIRTHDAY, item.Birthday);
                }

                if (!string.IsNullOrEmpty(item.DisplayAsCompany))
                {
                    value.Add(RECORD_DISPLAY_AS_COMPANY, item.DisplayAsCompany);
                }

                if (!string.IsNullOrEmpty(item.CompanyName))
                {
                    value.Add(RECORD_COMPANY_NAME, item.CompanyName);
                }

                if (!string.IsNullOrEmpty(item.JobTitle))
                {
                    value.Add(RECORD_JOB_NAME, item.JobTitle);
                }

                if (!string.IsNullOrEmpty(item.Department))
                {
                    value.Add(RECORD_DEPARTMENT, item.Department);
                }

                if (item.Image != null)
                {
                    value.Add(RECORD_IMAGE, item.Image);
                }

                if (!string.IsNullOrEmpty(item.RecordEntityName))
                {
                    value.Add(RECORD_ENTITY_NAME, item.RecordEntityName);
                }

                // Inserted contacts carry the temporary keys assigned in InsertContacts_New here,
                // and the reply is matched against those keys.
                if (!string.IsNullOrEmpty(item.Key))
                {
                    tempDict.Add(item.Key, value);
                }
                else
                {
                    tempDict.Add(DOMAIN_CONTACT, value);
                }
            }


            return tempDict;
        }

        /// <summary>
        /// Hands _ipod to mobieSyncInstence right before opening the Contacts service, so the
        /// device set through devicePod is used. Returns what OpenMobileSync returns.
        /// </summary>
        public bool OpenContactService()
        {
            mobieSyncInstence.ipod = _ipod;
            return mobieSyncInstence.OpenMobileSync(ServiceType.Contacts);
        }

        /// <summary>
        /// InsertContacts_New also calls this at the end of every batch that was not skipped.
        /// </summary>
        public void CloseContactService()
        {
            mobieSyncInstence.CloseMobileSync();
        }
        #endregion            
    }
}
