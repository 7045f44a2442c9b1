/*
 * Builds contact records from the backup's contact database: person rows first, then their
 * multi-value details, then thumbnails from a separate image database. QueryDataBaseData is the
 * entry point and always calls QueryDetailData and then QueryImageByORM on the same list, so later
 * steps see any entries added or removed by earlier ones. QueryDetailData fills the _entryList
 * field before any detail is typed, because the address and IM parsers read from that field rather
 * than taking it as a parameter. Each stage catches and traces its own exceptions, so a failing
 * table leaves partial data rather than stopping the extraction.
 */
using calriVio.Core.Backup.Model;
using calriVio.Db.iOSDeviceDbService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using calriVio.Utilities.CorrectString;
using calriVio.DB.iOSModel.ContactModel;
using calriVio.DB.DataAccessBase.Database;
using calriVio.Utilities.ImageConvert;

namespace calriVio.Core.Backup.DataExtract.DataExtractService
{
    /// <summary>
    /// 特别说明，iOS11情况下，contact包含了多个sqlite文件，现在需要把
    /// 逐步的把对contact操作切离这里，为未来模块化做准备。
    /// 特别说明，目前只做copy和完全恢复需求处理，合并需求不处理。
    /// </summary>
    public class ContactService
    {
        /// <summary>
        /// Data source for every table read; when null, QueryDataBaseData returns null instead of
        /// an empty list.
        /// </summary>
        private readonly IContact _contact;
        /// <summary>
        /// Shared cache of multi-value entry rows, loaded once per QueryDetailData call and read by
        /// QueryAddressDetailByORM and QueryIMServiceByORM; it is null until QueryDetailData has
        /// run.
        /// </summary>
        private List<ABMultiValueEntryModel> _entryList;
        /// <summary>
        /// Path of the database holding thumbnails; an empty value makes QueryImageByORM return
        /// without loading any images.
        /// </summary>
        private string _headPath = "";//添加headPath的变量来存储contact的头路径

        public ContactService(IContact contact, string headPath)
        {
            _contact = contact;
            _headPath = headPath;
        }
        /// <summary>
        /// 查询联系人基础数据
        /// </summary>
        /// <returns></returns>
        public List<ContactDALModel> QueryDataBaseData()
        {
            // A null source gives null here, so callers must check for null as well as for an
            // empty list.
            if (_contact == null)
                return null;
            List<ContactDALModel> ContactItemList = new List<ContactDALModel>();
            try
            {
                var listPersons = _contact.GetPersons();
                var listSearchConent = _contact.GetSearchContent();
                foreach (ABPersonModel item in listPersons)
                {
                    ContactDALModel contactModel = new ContactDALModel();
                    contactModel.RowID = Convert.ToInt32(item.ROWID);
                    contactModel.DisplayName = item.DisplayName;
                    // Parts are joined with no separator, and null parts add nothing: "Ann" + null
                    // + "Lee" gives "AnnLee" before CorrectFileName is applied.
                    var contstr = item.First + item.Middle + item.Last;
                    contactModel.ContactName = CorrectStringTool.CorrectFileName(contstr);
                    contactModel.FirstName = item.First;
                    contactModel.FirstPhonetic = item.FirstPhonetic;
                    contactModel.MiddlePhonetic = item.MiddlePhonetic;
                    contactModel.LastPhonetic = item.LastPhonetic;
                    contactModel.MiddleName = item.Middle;
                    contactModel.LastName = item.Last;
                    contactModel.NickName = item.Nickname;
                    contactModel.Suffix = item.Suffix;
                    contactModel.Prefix = item.Prefix;
                    contactModel.Company = item.Organization;
                    contactModel.Department = item.Department;
                    contactModel.JobTitle = item.JobTitle;
                    contactModel.Note = item.Note;
                    // An empty or null birthday becomes 0; a non-numeric text throws, and the
                    // catch below keeps only the persons added before it.
                    contactModel.BirthDay = string.IsNullOrEmpty(item.Birthday) ? 0D : Convert.ToDouble(item.Birthday);
                    // Matched by docid equal to the person's ROWID; with no match dataModel is
                    // null and the four search fields below stay null through the null-conditional
                    // checks.
                    var dataModel = listSearchConent.Find(p => p.docid.Equals(item.ROWID));
                    contactModel.SearchPhone = dataModel?.c16Phone == null ? null : dataModel.c16Phone.ToString();
                    contactModel.SearchEmail = dataModel?.c17Email == null ? null : dataModel.c17Email.ToString();
                    contactModel.SearchURL = dataModel?.c20URL == null ? null : dataModel.c20URL.ToString();
                    contactModel.SearchIM = dataModel?.c22IM == null ? null : dataModel.c22IM.ToString();
                    ContactItemList.Add(contactModel);
                }
            }
            catch (Exception ex)
            {
                // Only the person loop is guarded, so details and images below are still queried
                // for whatever persons were added before the failure.
                Trace.TraceError(string.Format("Query ABPerson table failed.Message:{0},stack:{1}", ex.Message, ex.StackTrace));
            }
            // Must run before the image step: it drops entries with no name and no details, and
            // images are then attached only to the entries that remain.
            QueryDetailData(ContactItemList);
            QueryImageByORM(ContactItemList);
            return ContactItemList;
        }
        /// <summary>
        /// ORM形式获取联系人详细信息（邮件，电话，地址）
        /// </summary>
        /// <param name="ContactItemList">联系人信息集合</param>
        public void QueryDetailData(List<ContactDALModel> ContactItemList)
        {
            if (ContactItemList != null && ContactItemList.Count > 0)
            {
                try
                {
                    // Label numbers in the multi-value rows are 1-based positions in this
                    // dictionary.
                    var labelKey = QueryAllLabel();
                    Dictionary<int, string> keyDic = QueryEntryKey();
                    // Loaded here because GetContactType calls the address and IM parsers, which
                    // search this field for child rows.
                    _entryList = _contact.GetABMultiValueEntry();
                    List<ContactDALModel> removeList = new List<ContactDALModel>();
                    var listMultiValue = _contact.GetABMultiValue(); //每个联系人对应一组这个数据
                    foreach (var item in ContactItemList)
                    {
                        if (item == null)
                            continue;
                        if (item.ContactDetailList == null)
                        {
                            item.ContactDetailList = new List<ContactDetailModel>();
                        }

                        //指定出该联系人的多值属性信息
                        var detailData = listMultiValue.FindAll(p => p.record_id == item.RowID);
                        foreach (var detail in detailData)
                        {
                            ContactDetailModel model = new ContactDetailModel();
                            model.UID = detail.UID;
                            model.Value = CorrectStringTool.CorrectFileName(detail.value);
                            int pro = (int)detail.property;
                            // Rows with an empty value are skipped, except property 5 (address)
                            // and 13 (IM), whose content comes from child entry rows instead of
                            // the value column.
                            if (string.IsNullOrEmpty(model.Value) && pro != 5 && pro != 13)
                            {
                                continue;
                            }
                            model.Identifier = (int)detail.identifier;
                            // Kept as "Other" when the label is null or its number is out of
                            // range.
                            model.Label = "Other";
                            if (detail.label != null)
                            {
                                int labelIndex = Convert.ToInt32(detail.label);
                                // With labels ["_$!<Home>!$_", "_$!<Work>!$_"], labelIndex 2 gives
                                // "work"; 0 or 3 leave "Other".
                                if (labelKey != null && labelIndex > 0 && labelIndex <= labelKey.Count)
                                {
                                    model.Label = labelKey[labelIndex];
                                }
                            }
                            GetContactType(pro, model, keyDic);
                            // Property 12 is typed Date by GetContactType, and its value is
                            // also parsed as a number into Date; a parse failure is traced and the
                            // detail is still added without a date.
                            if (pro == 12)
                            {
                                try
                                {
                                    model.Date = Convert.ToDouble(detail.value);
                                }
                                catch (Exception ex)
                                {
                                    Trace.TraceError("Convert ToDouble Error." + ex.Message);
                                }
                            }
                            item.ContactDetailList.Add(model);
                        }
                        // A nameless person takes the first detail's value as its name, for
                        // example a phone number, so it can still be listed.
                        if (string.IsNullOrEmpty(item.ContactName.Trim()) && item.ContactDetailList.Count > 0)
                        {
                            item.ContactName = item.ContactDetailList[0].Value;
                        }
                        // Nameless persons with no details are only collected here and removed
                        // after the loop, because removing them from ContactItemList while it is
                        // being enumerated would throw.
                        if (string.IsNullOrEmpty(item.ContactName.Trim()) && item.ContactDetailList.Count == 0)
                        {
                            removeList.Add(item);
                        }
                    }
                    foreach (ContactDALModel removeItem in removeList)
                    {
                        ContactItemList.Remove(removeItem);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(string.Format("Query abmultivalue table failed.Message:{0},stack:{1}", ex.Message, ex.StackTrace));
                }
            }
        }
        /// <summary>
        /// ORM形式获取label数据（key,value:例如1:work）
        /// </summary>
        /// <returns></returns>
        Dictionary<int, string> QueryAllLabel()
        {
            // Returned even after a failure, so callers receive an empty or partial dictionary and
            // never null.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            try
            {
                List<string> labelCollection = _contact.GetABMultiValueLabel().Select(it => it.value).ToList();
                // Keys run from 1 in table order: the first label row becomes key 1.
                for (int index = 1; index <= labelCollection.Count; index++)
                    dic.Add(index, labelCollection[index - 1].Replace("_$!<", "").Replace(">!$_", "").ToLower());
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Query QueryAllLabel method, abmultivaluelabel table failed.Message:{0},stack:{1}", ex.Message, ex.StackTrace));
            }
            return dic;
        }
        /// <summary>
        /// ORM形式获取key值（work，iphone，street等值）
        /// </summary>
        /// <returns></returns>
        Dictionary<int, string> QueryEntryKey()
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            try
            {
                // Entry keys are numbered by row position, like the labels, so that the numeric
                // key on each entry row can be looked up by that position.
                List<string> keyCollection = _contact.GetABMultiValueEntryKey().Select(it => it.value).ToList();
                for (int index = 1; index <= keyCollection.Count; index++)
                {
                    // Empty key names are skipped, but the position numbering is not shifted:
                    // ["street", "", "city"] gives {1: street, 3: city}. A missing number sends
                    // the parsers to their numeric fallback.
                    if (!string.IsNullOrEmpty(keyCollection[index - 1]))
                    {
                        dic.Add(index, keyCollection[index - 1].ToLower());
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Query ABMultiValueEntryKey method, ABMultiValueEntryKey table failed.Message:" + ex.Message + ",stack:" + ex.StackTrace);
            }
            return dic;
        }
        /// <summary>
        /// ORM形式获取联系人头像 
        /// </summary>
        /// <param name="contactList">联系人数据集合</param>
        void QueryImageByORM(List<ContactDALModel> contactList)
        {
            // With no thumbnail database path, every contact keeps its current Image value.
            if (string.IsNullOrEmpty(_headPath))
            {
                Trace.TraceWarning("contact head path is empty");
                return;
            }
            if (contactList != null && contactList.Any())
            {
                Dictionary<int, byte[]> Dic = new Dictionary<int, byte[]>();
                try
                {
                    using (var dbContext = new DbContext(_headPath, true))
                    {
                        // Reads only rows whose format is 0, each as a record id and a blob.
                        string querySql = "select record_id,data from ABThumbnailImage where format = 0";
                        string tableSql = "select tbl_name from sqlite_master where tbl_name  like '%Abfullsizeimage%'";
                        // The thumbnail query runs only when the database has a table whose name
                        // matches the pattern; otherwise no images are loaded and no error is
                        // logged.
                        if (dbContext.Db?.Ado.GetScalar(tableSql) != null)
                        {
                            using (var reader = dbContext.Db.Ado.GetDataReader(querySql))
                            {
                                while (reader.Read())
                                {
                                    // A null record id becomes -1, and the check below discards
                                    // that row.
                                    var id = !reader.IsDBNull(0) ? reader.GetInt32(0) : -1;
                                    var rawData = reader["data"] != DBNull.Value ? reader["data"] : null;
                                    byte[] data = null;
                                    if (rawData != null)
                                    {
                                        data = rawData as byte[];
                                    }
                                    // If several rows share one record id, the first row with data
                                    // is kept.
                                    if (id != -1 && data != null && !Dic.ContainsKey(id))
                                    {
                                        Dic.Add(id, data);
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError(" QueryImage method.query abfullsizeimage table failed.Message:" + ex.ToString());
                }
                // Images are matched by contact RowID; contacts without a thumbnail row keep their
                // current Image value.
                if (Dic.Count > 0)
                {
                    var listOld = contactList.Where(item => Dic.ContainsKey(item.RowID));

                    foreach (var item in listOld)
                    {
                        // Blobs over 50000 bytes are passed through
                        // ImageConvertTool.GetImageThumb: an 80000-byte blob is converted, while a
                        // 20000-byte blob is stored unchanged.
                        if (Dic[item.RowID].Length > 50000)
                        {
                            item.Image = ImageConvertTool.GetImageThumb(Dic[item.RowID]);
                        }
                        else
                        {
                            item.Image = Dic[item.RowID];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取联系人信息类型
        /// </summary>
        /// <param name="peroperty">属性值</param>
        /// <param name="valueModel">联系人详细信息类</param>
        /// <param name="keyDic">key字典</param>
        void GetContactType(int peroperty, ContactDetailModel valueModel, Dictionary<int, string> keyDic)
        {
            // Maps the multi-value property number to a content type; addresses and IM entries
            // also fill their fields from child entry rows.
            switch (peroperty)
            {
                case 3: valueModel.ContentType = ContactContentType.Phone; break;
                case 4: valueModel.ContentType = ContactContentType.Email; break;
                case 5:
                    valueModel.ContentType = ContactContentType.Address;
                    QueryAddressDetailByORM(valueModel, keyDic);
                    break;
                case 12: valueModel.ContentType = ContactContentType.Date; break;
                case 13:
                    valueModel.ContentType = ContactContentType.IMService;
                    QueryIMServiceByORM(valueModel, keyDic);
                    break;
                case 22: valueModel.ContentType = ContactContentType.URL; break;
                case 23: valueModel.ContentType = ContactContentType.Related; break;
                // Any property number not listed above is typed as Phone.
                default: valueModel.ContentType = ContactContentType.Phone; break;
            }
        }
        /// <summary>
        /// ORM形式获取联系人地址详细数据
        /// </summary>
        /// <param name="contactDetail">去取出来的详细信息类</param>
        /// <param name="keyDic">key字典</param>
        void QueryAddressDetailByORM(ContactDetailModel contactDetail, Dictionary<int, string> keyDic)
        {
            try
            {
                // Child rows are those whose parent_id equals the detail's UID; the rows come from
                // _entryList, which QueryDetailData must have loaded first.
                var addressDetails = _entryList.FindAll(p => p.parent_id.Equals(contactDetail.UID));
                foreach (ABMultiValueEntryModel item in addressDetails)
                {
                    // Key names from the entry-key table take priority; the numeric switch below
                    // is used only when the key number has no name.
                    if (item.key != null && keyDic.ContainsKey((int)item.key.Value))
                    {
                        switch (keyDic[(int)item.key.Value])
                        {
                            case "country":
                                contactDetail.Country = item.value;
                                break;
                            case "state":
                                contactDetail.State = item.value;
                                break;
                            case "city":
                                contactDetail.City = item.value;
                                break;
                            case "street":
                                if (!string.IsNullOrEmpty(contactDetail.Street))
                                {
                                    // Several street rows are joined with no separator.
                                    contactDetail.Street += item.value;
                                }
                                else
                                {
                                    contactDetail.Street = item.value;
                                }
                                break;
                            case "countrycode":
                                contactDetail.CountryCode = item.value;
                                break;
                            case "zip":
                                contactDetail.PotalCode = item.value;
                                break;
                            case "sublocality":
                                if (!string.IsNullOrEmpty(contactDetail.Street))
                                {
                                    // Sublocality always ends up before the street text, whatever
                                    // the row order: "Downtown" then "5 Main St" gives "Downtown5
                                    // Main St", and the reverse order gives the same result.
                                    contactDetail.Street = item.value + contactDetail.Street;
                                }
                                else
                                {
                                    contactDetail.Street = item.value;
                                }
                                break;
                        }
                    }
                    else if (item.key != null)
                    {
                        // Fallback by raw key number when the key has no name in keyDic; keys not
                        // listed here are ignored.
                        switch (item.key)
                        {
                            case 1:
                                contactDetail.Country = item.value;
                                break;
                            case 2:
                                // Unlike the named "street" case, this overwrites any street text
                                // already collected.
                                contactDetail.Street = item.value;
                                break;
                            case 3:
                                contactDetail.PotalCode = item.value;
                                break;
                            case 4:
                                contactDetail.City = item.value;
                                break;
                            case 5:
                                contactDetail.State = item.value;
                                break;
                            case 8:
                                contactDetail.CountryCode = item.value;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Query QueryAddressDetail method abmultivalueentry table failed.Message:" + ex.Message + ",stack:" + ex.StackTrace);
            }
        }
        /// <summary>
        /// ORM形式获取即时通讯详细数据
        /// </summary>
        /// <param name="model">详细联系人类型数据</param>
        /// <param name="keyDic">key字典</param>
        void QueryIMServiceByORM(ContactDetailModel model, Dictionary<int, string> keyDic)
        {
            if (model != null)
            {
                try
                {
                    // Child rows are found the same way as for addresses, by parent_id equal to
                    // the detail's UID.
                    var entryCollection = _entryList.FindAll(p => p.parent_id.Equals(model.UID));
                    foreach (var item in entryCollection)
                    {
                        if (item.key == null)
                            continue;
                        int key = (int)item.key.Value;
                        string value = item.value;
                        if (keyDic.ContainsKey(key))
                        {
                            // A row keyed "service" sets the service name, and every other named
                            // key sets the account value; when several rows match, later rows
                            // overwrite earlier ones.
                            if (keyDic[key] == "service") { model.Service = value; } else { model.Value = value; }
                        }
                        else
                        {
                            // Without a key name, key 6 is taken as the account value and any
                            // other key as the service name.
                            if (key == 6) { model.Value = value; } else { model.Service = value; }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Query QueryIMService method abmultivalueentry table failed.Message:" + ex.Message + ",stack:" + ex.StackTrace);
                }
            }
        }
    }
}
