/*
 * Turns Google-style contact details (from the online service or CSV imports) into the key-value,
 * IM, date and address entities of an iPhone contact, and maps iPhone labels back to Google types.
 * Two lookup tables, one per side, list the label strings each side uses for each content type.
 * Each entry also carries a shared ContactDetailType value. Label conversion finds the entry whose
 * string matches on one side, then takes the entry with the same ContactDetailType on the other
 * side. The tables are filled once, when GetInstance first creates the shared object, and every
 * conversion method relies on them being there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.GoogleManage.Model.contact;
using calriVio.Utilities.TimeStamp;
using calriVio.Core.iCloud.Entity;
using calriVio.Core.GoogleManage.Model.contactDetail;

namespace calriVio.Core.iCloud.Utility
{
    /// <summary>
    /// Shared converter whose methods read typeDic_GoogleCloud and typeDic_Ios, so it must be
    /// obtained through GetInstance rather than constructed directly, or the tables stay null and
    /// GetTypeStr fails on its first dictionary lookup.
    /// </summary>
    public class ConvertHelper
    {
        /// <summary>
        /// The single shared object, created and filled with both lookup tables on the first
        /// GetInstance call.
        /// </summary>
        private static ConvertHelper _instance;

        /// <summary>
        /// Record entity names; GetRecordEntityName picks one per content type and every entity
        /// built here carries it in RecordEntityName.
        /// </summary>
        private const string PHONE_NUMBER_ENTITY_NAME = "com.apple.contacts.Phone Number";

        private const string EMAIL_ADDRESS_ENTITY_NAME = "com.apple.contacts.Email Address";

        private const string STREET_ADDRESS_ENTITY_NAME = "com.apple.contacts.Street Address";

        //是被Related的属性name, not relative
        private const string RELATED_NAME_ENTITY_NAME = "com.apple.contacts.Related Name";

        private const string IM_ENTITY_NAME = "com.apple.contacts.IM";
        /// <summary>
        /// 联系人日期
        /// </summary>
        private const string DATE_ENTITY_NAME = "com.apple.contacts.Date";
        /// <summary>
        /// 联系人url
        /// </summary>
        private const string URL_ENTITY_NAME = "com.apple.contacts.URL";

        /// <summary>
        /// Google-side labels per content type, paired with ContactDetailType values; filled by
        /// InitTypeDic_GoogleCloud and used as the source table when GetTypeStr converts toward
        /// iOS.
        /// </summary>
        public Dictionary<ContactContentType, List<DetailModel>> typeDic_GoogleCloud;
        /// <summary>
        /// iOS-side labels per content type with the same ContactDetailType values, so an entry
        /// here is found from a Google entry by comparing TypeEnum.
        /// </summary>
        public Dictionary<ContactContentType, List<DetailModel>> typeDic_Ios;

        /// <summary>
        /// Builds and fills both tables only on the first call; every later call returns the same
        /// object with the tables unchanged.
        /// </summary>
        public static ConvertHelper GetInstance() 
        {
            if (_instance == null)
            {
                _instance = new ConvertHelper();
                _instance.InitTypeDic_GoogleCloud();
                _instance.InitTypeDic_Ios();
                return _instance;
            }
            return _instance;
        }

        /// <summary>
        /// Fills the Google table only while it is still null, so a repeated call leaves the
        /// existing entries untouched; every content type gets its own list.
        /// </summary>
        private void InitTypeDic_GoogleCloud()
        {
            if (typeDic_GoogleCloud == null)
            {
                typeDic_GoogleCloud = new Dictionary<ContactContentType, List<DetailModel>>();
                // Phone, e-mail and address types are Google schema URIs ending in a fragment such
                // as #home, so a match needs the whole URI after case folding and space removal.
                List<DetailModel> list_0 = new List<DetailModel> 
                {
                    new DetailModel("http://schemas.google.com/g/2005#home", ContactDetailType.Home),
                    new DetailModel("http://schemas.google.com/g/2005#work", ContactDetailType.Work),
                    new DetailModel("http://schemas.google.com/g/2005#other", ContactDetailType.Other),
                    new DetailModel("http://schemas.google.com/g/2005#mobile", ContactDetailType.Mobile),
                    new DetailModel("http://schemas.google.com/g/2005#main", ContactDetailType.Main),
                    new DetailModel("http://schemas.google.com/g/2005#home_fax", ContactDetailType.HomeFax),
                    new DetailModel("http://schemas.google.com/g/2005#work_fax", ContactDetailType.WorkFax),
                    new DetailModel("http://schemas.google.com/g/2005#pager", ContactDetailType.Pager)
                };
                typeDic_GoogleCloud.Add(ContactContentType.Phone, list_0);

                List<DetailModel> list_2 = new List<DetailModel> 
                {
                    new DetailModel("http://schemas.google.com/g/2005#home", ContactDetailType.Home),
                    new DetailModel("http://schemas.google.com/g/2005#work", ContactDetailType.Work),
                    new DetailModel("http://schemas.google.com/g/2005#other", ContactDetailType.Other)
                };
                typeDic_GoogleCloud.Add(ContactContentType.Email, list_2);

                // URL types are plain words; Profile and Blog have no counterpart in the iOS URL
                // list, so GetTypeStr returns an empty string for them.
                List<DetailModel> list_1 = new List<DetailModel> 
                { 
                    new DetailModel("profile", ContactDetailType.Profile),
                    new DetailModel("blog", ContactDetailType.Blog),
                    new DetailModel("home-page", ContactDetailType.HomePage),
                    new DetailModel("work", ContactDetailType.Work)
                };
                typeDic_GoogleCloud.Add(ContactContentType.Url, list_1);

                List<DetailModel> list_3 = new List<DetailModel> 
                {
                    new DetailModel("http://schemas.google.com/g/2005#home", ContactDetailType.Home),
                    new DetailModel("http://schemas.google.com/g/2005#work", ContactDetailType.Work),
                    new DetailModel("http://schemas.google.com/g/2005#other", ContactDetailType.Other)
                };
                typeDic_GoogleCloud.Add(ContactContentType.Address, list_3);

                // Related-name labels; "relative", "referred-by" and "partner"
                // (ContactDetailType.Partner) have no entry with the same enum in the iOS list, so
                // they convert to an empty type string.
                List<DetailModel> list_5 = new List<DetailModel> 
                { 
                    new DetailModel("spouse", ContactDetailType.Spouse),
                    new DetailModel("child", ContactDetailType.Child),
                    new DetailModel("mother", ContactDetailType.Mother),
                    new DetailModel("father", ContactDetailType.Father),
                    new DetailModel("parent", ContactDetailType.Parent),
                    new DetailModel("brother", ContactDetailType.Brother),
                    new DetailModel("sister", ContactDetailType.Sister),
                    new DetailModel("friend", ContactDetailType.Friend),
                    new DetailModel("relative", ContactDetailType.Relative),
                    new DetailModel("manager", ContactDetailType.Manager),
                    new DetailModel("assistant", ContactDetailType.Assistant),
                    new DetailModel("referred-by", ContactDetailType.ReferredBy),
                    new DetailModel("partner", ContactDetailType.Partner),
                    new DetailModel("domestic-partner", ContactDetailType.DomesticPartner)
                };
                typeDic_GoogleCloud.Add(ContactContentType.RelatedName, list_5);

                // IM protocols are schema URIs ending in an upper-case service name; the case
                // folding in GetTypeStr makes the match ignore that case.
                List<DetailModel> list_6 = new List<DetailModel> 
                { 
                    new DetailModel("http://schemas.google.com/g/2005#GOOGLE_TALK", ContactDetailType.GoogleTalk),
                    new DetailModel("http://schemas.google.com/g/2005#AIM", ContactDetailType.AIM),
                    new DetailModel("http://schemas.google.com/g/2005#YAHOO", ContactDetailType.Yahoo),
                    new DetailModel("http://schemas.google.com/g/2005#SKYPE", ContactDetailType.Skype),
                    new DetailModel("http://schemas.google.com/g/2005#QQ", ContactDetailType.QQ),
                    new DetailModel("http://schemas.google.com/g/2005#MSN", ContactDetailType.MSN),
                    new DetailModel("http://schemas.google.com/g/2005#ICQ", ContactDetailType.ICQ),
                    new DetailModel("http://schemas.google.com/g/2005#JABBER", ContactDetailType.Jabber)
                };
                typeDic_GoogleCloud.Add(ContactContentType.IMId, list_6);

                // Event labels; "other" maps to ContactDetailType.Other on both sides.
                List<DetailModel> list_7 = new List<DetailModel>()
                {
                    new DetailModel("anniversary", ContactDetailType.Anniversary),
                    new DetailModel("other", ContactDetailType.Other)
                };
                typeDic_GoogleCloud.Add(ContactContentType.DateTime, list_7);
            }
        }

        /// <summary>
        /// Fills the iOS table only while it is null, with plain lower-case words such as "home
        /// fax" that the lookups compare after removing spaces.
        /// </summary>
        private void InitTypeDic_Ios()
        {
            if (typeDic_Ios == null)
            {
                typeDic_Ios = new Dictionary<ContactContentType, List<DetailModel>>();
                List<DetailModel> list_0 = new List<DetailModel> 
                {
                    new DetailModel("home", ContactDetailType.Home),
                    new DetailModel("work", ContactDetailType.Work),
                    new DetailModel("other", ContactDetailType.Other),
                    new DetailModel("mobile", ContactDetailType.Mobile),
                    new DetailModel("main", ContactDetailType.Main),
                    new DetailModel("home fax", ContactDetailType.HomeFax),
                    new DetailModel("work fax", ContactDetailType.WorkFax),
                    new DetailModel("pager", ContactDetailType.Pager)
                };
                typeDic_Ios.Add(ContactContentType.Phone, list_0);

                List<DetailModel> list_2 = new List<DetailModel> 
                {
                    new DetailModel("home", ContactDetailType.Home),
                    new DetailModel("work", ContactDetailType.Work),
                    new DetailModel("other", ContactDetailType.Other)
                };
                typeDic_Ios.Add(ContactContentType.Email, list_2);

                // The iOS URL list has "home" and "other", which the Google URL list lacks, so
                // those two convert to an empty string in the Google direction.
                List<DetailModel> list_1 = new List<DetailModel> 
                { 
                    new DetailModel("home", ContactDetailType.Home),
                    new DetailModel("other", ContactDetailType.Other),
                    new DetailModel("home-page", ContactDetailType.HomePage),
                    new DetailModel("work", ContactDetailType.Work)
                };
                typeDic_Ios.Add(ContactContentType.Url, list_1);

                List<DetailModel> list_3 = new List<DetailModel> 
                {
                    new DetailModel("home", ContactDetailType.Home),
                    new DetailModel("work", ContactDetailType.Work),
                    new DetailModel("other", ContactDetailType.Other)
                };
                typeDic_Ios.Add(ContactContentType.Address, list_3);

                // Here "partner" carries ContactDetailType.DomesticPartner, so Google
                // "domestic-partner" converts to "partner", and iOS "other" has no Google
                // counterpart.
                List<DetailModel> list_5 = new List<DetailModel> 
                { 
                    new DetailModel("spouse", ContactDetailType.Spouse),
                    new DetailModel("child", ContactDetailType.Child),
                    new DetailModel("mother", ContactDetailType.Mother),
                    new DetailModel("father", ContactDetailType.Father),
                    new DetailModel("parent", ContactDetailType.Parent),
                    new DetailModel("brother", ContactDetailType.Brother),
                    new DetailModel("sister", ContactDetailType.Sister),
                    new DetailModel("friend", ContactDetailType.Friend),
                    new DetailModel("manager", ContactDetailType.Manager),
                    new DetailModel("assistant", ContactDetailType.Assistant),
                    new DetailModel("partner", ContactDetailType.DomesticPartner),
                    new DetailModel("other", ContactDetailType.Other)
                };
                typeDic_Ios.Add(ContactContentType.RelatedName, list_5);

                // Gadugadu and Facebook exist only on this side, so GetDetailTypeStr gives them
                // its AIM fallback when converting toward Google.
                List<DetailModel> list_6 = new List<DetailModel> 
                { 
                    new DetailModel("googletalk", ContactDetailType.GoogleTalk),
                    new DetailModel("aim", ContactDetailType.AIM),
                    new DetailModel("yahoo", ContactDetailType.Yahoo),
                    new DetailModel("skype", ContactDetailType.Skype),
                    new DetailModel("qq", ContactDetailType.QQ),
                    new DetailModel("msn", ContactDetailType.MSN),
                    new DetailModel("icq", ContactDetailType.ICQ),
                    new DetailModel("jabber", ContactDetailType.Jabber),
                    new DetailModel("gadugadu", ContactDetailType.Gadugadu),
                    new DetailModel("facebook", ContactDetailType.Facebook)
                };
                typeDic_Ios.Add(ContactContentType.IMId, list_6);

                List<DetailModel> list_7 = new List<DetailModel>()
                {
                    new DetailModel("anniversary", ContactDetailType.Anniversary),
                    new DetailModel("other", ContactDetailType.Other)
                };
                typeDic_Ios.Add(ContactContentType.DateTime, list_7);
            }
        }

        /// <summary>
        /// Builds a phone, e-mail, related-name or URL entry. A type that converts is stored as
        /// Type with an empty Label. A type that does not convert keeps Type "other" and moves the
        /// raw text into Label. Example: related-name type "relative" gives Type "other", Label
        /// "relative". The label argument is used only when type is null or empty.
        /// </summary>
        public ContactKeyValueEntity CreateKeyValueEntity(int key, string type, string label, string value, ContactContentType contentType, bool isCsv = false)
        {
            //KeyValue
            ContactKeyValueEntity keyValueEntity = new ContactKeyValueEntity();
            // Every entity built in this class gets int.MaxValue as ContactKey, and the caller's
            // key is its position among the entries actually kept.
            keyValueEntity.ContactKey = int.MaxValue.ToString();
            keyValueEntity.Key = key.ToString();
            keyValueEntity.ContactCategory = ContactInfoCategoryEnum.KeyValue;
            if (!string.IsNullOrEmpty(type))
            {
                // Always converts toward iOS; isCsv switches matching from label strings to enum
                // names, as GetTypeStr describes.
                string model_type = GetTypeStr(contentType, type, true, isCsv);
                if (!string.IsNullOrEmpty(model_type))
                {
                    keyValueEntity.Type = model_type;
                    keyValueEntity.Label = "";
                }
                else
                {
                    keyValueEntity.Type = "other";
                    keyValueEntity.Label = type;
                }
            }
            else
            {
                keyValueEntity.Type = "other";
                keyValueEntity.Label = label ?? "";
            }
            keyValueEntity.Value = value;
            keyValueEntity.RecordEntityName = GetRecordEntityName(contentType);
            return keyValueEntity;
        }

        /// <summary>
        /// Builds an IM entry. Type is fixed at "other" and the converted protocol goes into
        /// Service. An unknown protocol leaves Service empty and keeps the protocol text as Label.
        /// With no protocol at all, rel becomes the Label. imModel must not be null, since its
        /// fields are read directly.
        /// </summary>
        public ContactIMEntity CreateIMEntity(int key, ContactIM imModel, ContactContentType contentType, bool isCsv = false)
        {
            ContactIMEntity imEntity = new ContactIMEntity();
            imEntity.ContactKey = int.MaxValue.ToString();
            imEntity.Key = key.ToString();
            imEntity.ContactCategory = ContactInfoCategoryEnum.IM;
            imEntity.Type = "other";
            if (!string.IsNullOrEmpty(imModel.protocol))
            {
                // Example with isCsv true: protocol "Yahoo!" is rewritten by GetTypeStr to
                // "yahoo", matches ContactDetailType.Yahoo, and Service becomes "yahoo".
                string model_type = GetTypeStr(contentType, imModel.protocol, true, isCsv);
                if (!string.IsNullOrEmpty(model_type))
                {
                    imEntity.Service = model_type;
                    imEntity.Label = "";
                }
                else
                {
                    imEntity.Service = "";
                    imEntity.Label = imModel.protocol;
                }
            }
            else
            {
                imEntity.Service = "";
                imEntity.Label = imModel.rel ?? "";
            }
            imEntity.User = imModel.address;
            imEntity.RecordEntityName = GetRecordEntityName(contentType);
            return imEntity;
        }

        /// <summary>
        /// Builds a date entry. An unmatched rel is kept as Label under Type "other", and a missing
        /// rel gives Type "other" with an empty Label.
        /// </summary>
        public ContactDateEntity CreateDateEntity(int key, ContactEvent dateModel, ContactContentType contentType,bool isCsv=false)
        {
            ContactDateEntity dateEntity = new ContactDateEntity();
            dateEntity.ContactKey = int.MaxValue.ToString();
            dateEntity.Key = key.ToString();
            dateEntity.ContactCategory = ContactInfoCategoryEnum.Date;
            if (!string.IsNullOrEmpty(dateModel.rel))
            {
                string model_type = GetTypeStr(contentType, dateModel.rel, true, isCsv);
                if (!string.IsNullOrEmpty(model_type))
                {
                    dateEntity.Type = model_type;
                    dateEntity.Label = "";
                }
                else
                {
                    dateEntity.Type = "other";
                    dateEntity.Label = dateModel.rel;
                }
            }
            else 
            {
                dateEntity.Type = "other";
                dateEntity.Label = "";
            }
            // A missing when block or start time yields a null Value, and text that neither
            // Convert.ToDateTime nor AnalysisStr can read also leaves Value null.
            dateEntity.Value = ConvertStrToDateTime(dateModel.when?.startTime);
            dateEntity.RecordEntityName = GetRecordEntityName(contentType);
            return dateEntity; 
        }

        /// <summary>
        /// Builds an address entry. Each part comes from the part's t text, and a missing part
        /// stays null rather than failing. The address model itself must be non-null.
        /// </summary>
        public ContactAddressEntity CreateAddressEntity(int key, Address addressModel, ContactContentType contentType, bool isCsv = false) 
        { 
            ContactAddressEntity addressEntity = new ContactAddressEntity();
            addressEntity.ContactKey = int.MaxValue.ToString();
            addressEntity.Key = key.ToString();
            addressEntity.ContactCategory = ContactInfoCategoryEnum.Address;
            addressEntity.Country = addressModel.country?.t;
            addressEntity.PostalCode = addressModel.postcode?.t;
            addressEntity.State = addressModel.region?.t;
            addressEntity.Street = addressModel.street?.t;
            // The type rules match CreateKeyValueEntity, except that the fallback Label comes from
            // the address model's own label field.
            if (!string.IsNullOrEmpty(addressModel.rel))
            {
                string model_type = GetTypeStr(contentType, addressModel.rel, true, isCsv);
                if (!string.IsNullOrEmpty(model_type))
                {
                    addressEntity.Type = model_type;
                    addressEntity.Label = "";
                }
                else
                {
                    addressEntity.Type = "other";
                    addressEntity.Label = addressModel.rel;
                }
            }
            else
            {
                addressEntity.Type = "other";
                addressEntity.Label = addressModel.label ?? "";
            }
            addressEntity.City = addressModel.city?.t;
            addressEntity.RecordEntityName = GetRecordEntityName(contentType);
            return addressEntity; 
        }

        /// <summary>
        /// Variant for a ContactDetailModel whose Label already holds an iOS type string.
        /// CheckToIosStr checks that string against the iOS table instead of converting from
        /// Google. An unknown string ends up as Label with Type "other".
        /// </summary>
        public ContactKeyValueEntity CreateKeyValueEntity_1(int key, ContactDetailModel detailModel, ContactContentType contentType)
        {
            //KeyValue
            ContactKeyValueEntity keyValueEntity = new ContactKeyValueEntity();
            keyValueEntity.ContactKey = int.MaxValue.ToString();
            keyValueEntity.Key = key.ToString();
            keyValueEntity.ContactCategory = ContactInfoCategoryEnum.KeyValue;
            string type = detailModel.Label;
            string label = "";
            CheckToIosStr(contentType, ref type, ref label);
            keyValueEntity.Type = type;
            keyValueEntity.Label = label;
            keyValueEntity.Value = detailModel.Value;
            keyValueEntity.RecordEntityName = GetRecordEntityName(contentType);
            return keyValueEntity;
        }

        /// <summary>
        /// Address variant of the ContactDetailModel path; the postal code is read from the
        /// PotalCode property as it is named.
        /// </summary>
        public ContactAddressEntity CreateAddressEntity_1(int key, ContactDetailModel detailModel, ContactContentType contentType)
        {
            //Address
            ContactAddressEntity addressEntity = new ContactAddressEntity();
            addressEntity.ContactKey = int.MaxValue.ToString();
            addressEntity.Key = key.ToString();
            addressEntity.ContactCategory = ContactInfoCategoryEnum.Address;
            addressEntity.Country = detailModel.Country;
            addressEntity.PostalCode = detailModel.PotalCode;
            addressEntity.State = detailModel.State;
            addressEntity.Street = detailModel.Street;
            string type = detailModel.Label;
            string label = "";
            CheckToIosStr(contentType, ref type, ref label);
            addressEntity.Type = type;
            addressEntity.Label = label;
            addressEntity.City = detailModel.City;
            addressEntity.RecordEntityName = GetRecordEntityName(contentType);
            return addressEntity;
        }

        /// <summary>
        /// IM variant: the model's Service is what gets checked against the iOS IM list, while its
        /// Label is kept unless the service is unknown, in which case the service text replaces it.
        /// </summary>
        public ContactIMEntity CreateIMEntity_1(int key, ContactDetailModel detailModel, ContactContentType contentType)
        {
            ContactIMEntity imEntity = new ContactIMEntity();
            imEntity.ContactKey = int.MaxValue.ToString();
            imEntity.Key = key.ToString();
            imEntity.ContactCategory = ContactInfoCategoryEnum.IM;
            imEntity.Type = "other";
            string service = detailModel.Service;
            string label = detailModel.Label;
            // For IM content, CheckToIosStr resets the service to an empty string, not "other",
            // when nothing matches or the service is empty.
            CheckToIosStr(contentType, ref service, ref label);
            imEntity.Service = service;
            imEntity.Label = label;
            imEntity.User = detailModel.Value;
            imEntity.RecordEntityName = GetRecordEntityName(contentType);
            return imEntity;
        }

        /// <summary>
        /// Date variant: the Date field is a timestamp converted by TimeStampConverter rather than
        /// text, so AnalysisStr is not involved.
        /// </summary>
        public ContactDateEntity CreateDateEntity_1(int key, ContactDetailModel detailModel, ContactContentType contentType)
        {
            ContactDateEntity dateEntity = new ContactDateEntity();
            dateEntity.ContactKey = int.MaxValue.ToString();
            dateEntity.Key = key.ToString();
            dateEntity.ContactCategory = ContactInfoCategoryEnum.Date;
            string type = detailModel.Label;
            string label = "";
            CheckToIosStr(contentType, ref type, ref label);
            dateEntity.Type = type;
            dateEntity.Label = label;
            dateEntity.Value = TimeStampConverter.GetDateTimeFromTimeStamp2001(detailModel.Date);
            dateEntity.RecordEntityName = GetRecordEntityName(contentType);
            return dateEntity;
        }

        /// <summary>
        /// 获取cacheEntity的entityName属性，用作（com.apple.contacts.Street Address、com.apple.contacts.Date、com.apple.contacts.Email Address、com.apple.contacts.IM、etc.）
        /// 这個東西插入sql的Entity表，對有唯一key的entity的組（如Label(com.apple.contacts.Label)、Email Address（com.apple.contacts.Email Address））也會插入重曾數據到Entity表； 
        /// 可是隻要對應entityName的唯一key（Label的key固定為2，Email Address的唯一key為3固定）確保不重複，重複插入的entity的entityName也不會生效
        /// entityName備份表還原時，所有私有數據的entityName都要正確；如果少了entityName，那這條私有數據將不會存儲在特定的表中（如電話號碼就不會存儲在ABPhoneNumber中），所以導致了丟失問題
        ///（如電話排在郵箱後面，以為郵箱是先添加的，得到郵箱的entityName，便為通用類型，但這條紀錄是電話所持有的，固然丟失電話）
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        private string GetRecordEntityName(ContactContentType contentType)
        {
            // Returns an empty string for any content type outside the seven handled cases.
            string str_Out = "";
            switch (contentType)
            {
                case ContactContentType.Address: str_Out = STREET_ADDRESS_ENTITY_NAME; break;
                case ContactContentType.DateTime: str_Out = DATE_ENTITY_NAME; break;
                case ContactContentType.Email: str_Out = EMAIL_ADDRESS_ENTITY_NAME; break;
                case ContactContentType.IMId: str_Out = IM_ENTITY_NAME; break;
                case ContactContentType.Phone: str_Out = PHONE_NUMBER_ENTITY_NAME; break;
                case ContactContentType.RelatedName: str_Out = RELATED_NAME_ENTITY_NAME; break;
                case ContactContentType.Url: str_Out = URL_ENTITY_NAME; break;
                default: break;
            }
            return str_Out;
        }

        /// <summary>
        /// Converts a type label between the two tables and returns the target side's string, or an
        /// empty string when no entry matches. isToIos picks which table is searched and which
        /// supplies the answer. compareStr must be non-null because ToLower is called on it; every
        /// caller checks for that first.
        /// </summary>
        public string GetTypeStr(ContactContentType contentType, string compareStr, bool isToIos, bool isCsv)
        {
             string result = "";
             Dictionary<ContactContentType, List<DetailModel>> tempDic = null;
             Dictionary<ContactContentType, List<DetailModel>> tempDic_New = null;
             if (isToIos)
             {
                 tempDic = typeDic_GoogleCloud;
                 tempDic_New = typeDic_Ios;
             }
             else
             {
                 tempDic = typeDic_Ios;
                 tempDic_New = typeDic_GoogleCloud;
             }
             // CSV exports write a few labels differently, so two forms are rewritten before
             // matching: an e-mail "* Home" becomes "home" and an IM "Yahoo!" becomes "yahoo".
             if (isCsv)
             {
                 switch (contentType)
                 {
                     case ContactContentType.Email:
                         if (compareStr.ToLower().Replace(" ", "") == "*home")
                         {
                             compareStr = "home";
                         }
                         break;
                     case ContactContentType.IMId:
                         if (compareStr.ToLower().Replace(" ", "") == "yahoo!")
                         {
                             compareStr = "yahoo";
                         }
                         break;
                     default:
                         break;

                 }
             }
             if (tempDic.ContainsKey(contentType) && tempDic[contentType] != null && tempDic[contentType].Count > 0)
             {
                 DetailModel oldModel = null;
                 // CSV mode matches against the enum name, not the stored string: "Home Fax"
                 // becomes "homefax", which equals HomeFax.ToString() folded the same way, so the
                 // iOS result is "home fax".
                 if (isCsv)
                 {
                     oldModel = tempDic[contentType].Find(p => p.TypeEnum.ToString().ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
                 }
                 else
                 {
                     // Non-CSV mode matches the stored string itself, e.g. the Google phone URI
                     // ending in #mobile matches and gives iOS "mobile".
                     oldModel = tempDic[contentType].Find(p => p.TypeStr.ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
                 }
                 
                 if (oldModel != null)
                 {
                     if (tempDic_New.ContainsKey(contentType) && tempDic_New[contentType] != null && tempDic_New[contentType].Count > 0)
                     {
                         // The bridge between the two tables is the ContactDetailType value, and
                         // Find returns the first entry that carries it.
                         DetailModel newModel = tempDic_New[contentType].Find(p => p.TypeEnum == oldModel.TypeEnum);
                         if (newModel != null)
                         {
                             result = newModel.TypeStr;
                         }
                     }
                 }
             }
             return result;
        }

        /// <summary>
        /// Converts an iOS label toward the Google side; a null, empty or unmatched label falls
        /// back to a per-type default.
        /// </summary>
        public string GetDetailTypeStr(ContactContentType contentType, string compareStr)
        {
            string result = "";
            if (!string.IsNullOrEmpty(compareStr))
            {
                string str = GetTypeStr(contentType, compareStr, false, false);
                if (!string.IsNullOrEmpty(str))
                {
                    result = str;
                }
            } 
            // Example: IM "facebook" has no Google entry and gets the AIM schema URI; URL "home"
            // gets "profile"; an unmatched phone, e-mail or address gets the Google "other" schema
            // URI.
            if(string.IsNullOrEmpty(result))
            {
                switch (contentType)
                {
                    case ContactContentType.RelatedName:
                        result = "friend";
                        break;
                    case ContactContentType.IMId:
                        result = "http://schemas.google.com/g/2005#AIM";
                        break;
                    case ContactContentType.Url:
                        result = "profile";
                        break;
                    case ContactContentType.DateTime:
                        result = "other";
                        break;
                    default:
                        result = "http://schemas.google.com/g/2005#other";
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the ContactDetailType name for a known iOS label, e.g. "home fax" gives
        /// "HomeFax". An unknown non-empty label is returned unchanged. An empty label gets the
        /// per-type default name.
        /// </summary>
        public string GetToGoogleContentTypeStr(ContactContentType contentType, string compareStr)
        {
            string result = "";
            if (!string.IsNullOrEmpty(compareStr))
            {
                result = compareStr;
                if (typeDic_Ios != null && typeDic_Ios.ContainsKey(contentType) && typeDic_Ios[contentType] != null)
                {
                    DetailModel sourcemodel = typeDic_Ios[contentType].Find(p => p.TypeStr.ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
                    if (sourcemodel != null)
                    {
                        result = sourcemodel.TypeEnum.ToString();
                    }
                }
            }
            else 
            {
                switch (contentType)
                {
                    case ContactContentType.Phone:
                    case ContactContentType.Email:
                    case ContactContentType.Address:
                    case ContactContentType.DateTime:
                        result = ContactDetailType.Other.ToString();
                        break;
                    case ContactContentType.IMId:
                        result = ContactDetailType.AIM.ToString();
                        break;
                    case ContactContentType.RelatedName:
                        result = ContactDetailType.Friend.ToString();
                        break;
                    case ContactContentType.Url:
                        result = ContactDetailType.HomePage.ToString();
                        break;
                    // Content types without a default here return an empty string.
                    default:
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Enum form of the same lookup; returns NoSet for an empty label, a missing list or an
        /// unmatched label, so callers can tell "not found" apart.
        /// </summary>
        public ContactDetailType GetToGoogleContentType(ContactContentType contentType, string compareStr)
        {
            ContactDetailType result = ContactDetailType.NoSet;
            if (!string.IsNullOrEmpty(compareStr) && typeDic_Ios != null && typeDic_Ios.ContainsKey(contentType) && typeDic_Ios[contentType] != null)
            {
                DetailModel sourcemodel = typeDic_Ios[contentType].Find(p => p.TypeStr.ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
                if (sourcemodel != null)
                {
                    result = sourcemodel.TypeEnum;
                }
            }
            return result;
        }

        /// <summary>
        /// 创建keyValue（phone，email，relativename，url）列表
        /// </summary>
        /// <param name="contactData"></param>
        /// <param name="contentType"></param>
        /// <param name="typeList">来源type列表：iOS的，如"home"、"work"</param>
        /// <param name="valueList"></param>
        public void CreateKeyValueList(ContactEntity contactData, ContactContentType contentType, List<string> typeList, List<string> valueList) 
        {
            if (contactData != null && typeList != null && valueList != null)
            {
                if (typeList.Count > 0 && typeList.Count == valueList.Count)
                {
                    int key = 0;
                    for (int i = 0; i < typeList.Count; i++)
                    {
                        //不为空null则认为该数据有效存在
                        if (!string.IsNullOrEmpty(valueList[i]))
                        {
                            switch (contentType)
                            {
                                case ContactContentType.Phone:
                                    // isCsv is passed as true, so labels are matched by enum name
                                    // and the CSV spellings are rewritten first.
                                    contactData.PhoneNumberList.Add(CreateKeyValueEntity(key, typeList[i], "", valueList[i], contentType, true));
                                    break;
                                case ContactContentType.Email:
                                    contactData.EmailAddressList.Add(CreateKeyValueEntity(key, typeList[i], "", valueList[i], contentType, true));
                                    break;
                                case ContactContentType.RelatedName:
                                    contactData.RelatedNameList.Add(CreateKeyValueEntity(key, typeList[i], "", valueList[i], contentType, true));
                                    break;
                                case ContactContentType.Url:
                                    contactData.UrlList.Add(CreateKeyValueEntity(key, typeList[i], "", valueList[i], contentType, true));
                                    break;
                                // A content type other than these four adds nothing, yet the key
                                // still advances for a non-empty value.
                                default: break;
                            }
                            key++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 创建IM列表
        /// </summary>
        /// <param name="contactData"></param>
        /// <param name="imList"></param>
        public void CreateIMList(ContactEntity contactData, List<ContactIM> imList)
        {
            // Null entries and entries without an address are skipped and do not advance the key;
            // contactData itself is not checked for null here.
            if (imList != null && imList.Count > 0)
            {
                int key = 0;
                foreach (var item in imList)
                {
                    if (item != null && !string.IsNullOrEmpty(item.address))
                    {
                        contactData.IMList.Add(CreateIMEntity(key, item, ContactContentType.IMId, true));
                        key++;
                    }
                }
            }
        }

        /// <summary>
        /// 创建日期列表
        /// </summary>
        /// <param name="contactData"></param>
        /// <param name="dateList"></param>
        public void CreateDateList(ContactEntity contactData, List<ContactEvent> dateList) 
        {
            if (dateList != null && dateList.Count > 0)
            {
                int key = 0;
                foreach (var item in dateList)
                {
                    if (item != null)
                    {
                        // Only events with a start time are kept; one whose text cannot be parsed
                        // is still added, with a null Value.
                        if (!string.IsNullOrEmpty(item.when?.startTime))
                        {
                            contactData.DateList.Add(CreateDateEntity(key, item, ContactContentType.DateTime, true));
                            key++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 创建地址列表
        /// </summary>
        /// <param name="contactData"></param>
        /// <param name="addressList"></param>
        public void CreateAddressList(ContactEntity contactData, List<Address> addressList) 
        {
            if (addressList != null && addressList.Count > 0)
            {
                int key = 0;
                foreach (var item in addressList)
                {
                    // Every non-null address is kept, even one with all parts empty, and the key
                    // is its position among the kept addresses.
                    if (item != null)
                    {
                        contactData.AddressLit.Add(CreateAddressEntity(key, item, ContactContentType.Address, true));
                        key++;
                    }
                }
            }
        }

        /// <summary>
        /// 检查更改iOS的类型（此Label非彼Label，前者是电话联系人的类型Label，后者是特定id为2的强关系关联标识）
        /// </summary>
        /// <param name="typeStr">要更改的类型字符串</param>
        /// <param name="label">更改iOS的类型失败以后可以存储进特定id为2的强关系关联标识</param>
        public void CheckToIosStr(ContactContentType contentType, ref string typeStr, ref string label)
        {
            // Checks a type string against the iOS list for the content type. On a match, typeStr
            // becomes the list's own spelling. Otherwise typeStr becomes "other" (or "" for IM),
            // and the original text goes into label. label is changed only when the content type
            // has a list and nothing in it matched, so otherwise it keeps the caller's value.
            string compareStr = typeStr;
            typeStr = "other";
            if (contentType == ContactContentType.IMId)
            {
                typeStr = "";
            }
            if (!string.IsNullOrEmpty(compareStr))
            {
                // "Home Page" or "homepage" is rewritten to "home-page", the URL spelling in the
                // iOS list, so it matches instead of landing in label.
                if (compareStr.ToLower().Replace(" ", "") == "homepage")
                {
                    compareStr = "home-page";
                }
                if (typeDic_Ios != null && typeDic_Ios.ContainsKey(contentType) && typeDic_Ios[contentType] != null)
                {
                    // Example: phone "Home Fax" folds to "homefax", matches "home fax", and
                    // typeStr becomes "home fax"; URL "Blog" has no match, so typeStr is "other"
                    // and label is "Blog".
                    DetailModel sourcemodel = typeDic_Ios[contentType].Find(p=>p.TypeStr.ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
                    if (sourcemodel != null)
                    {
                        typeStr = sourcemodel.TypeStr;
                    }
                    else
                    {
                        label = compareStr;
                    }
                }
            }
        }

        /// <summary>
        /// 转DateTime
        /// </summary>
        /// <param name="str"></param>
        public DateTime? ConvertStrToDateTime(string str)
        {
            DateTime? time = null;
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    time = Convert.ToDateTime(str);
                }
                catch (Exception){
                    time = AnalysisStr(str);
                }
            }
            return time;
        }

        /// <summary>
        /// Last-resort date parser for text that Convert.ToDateTime rejects. It returns null unless
        /// it finds both a month and a day, and any failure inside gives null instead of an
        /// exception.
        /// </summary>
        private DateTime? AnalysisStr(string str)
        {
            DateTime? time = null;
            int year = 0, month = 0, day = 0;
            try
            {
                long value;
                // An eight-digit number is read as year, month and day: "20161008" gives 2016, 10,
                // 8. A month or day of 00 leaves that field at zero, so the result is null.
                if (str.Length == 8 && long.TryParse(str, out value)) //20161008
                {
                    year = Convert.ToInt32(str.Substring(0,4));
                    month = Convert.ToInt32(str.Substring(4,2));
                    day = Convert.ToInt32(str.Substring(6,2));
                }
                else if (str.Contains("-") || str.Contains("/"))
                {
                    string[] strArray = null;
                    // When both separators appear, only "-" is used to split.
                    if (str.Contains("-"))
                    {
                        strArray = str.Split('-');
                    }
                    else if (str.Contains("/"))
                    {
                        strArray = str.Split('/');
                    }
                    if (strArray != null && strArray.Length > 0)
                    {
                        // Parts are taken in order, and a part that is not a number is skipped.
                        // The first part from 1 to 12 becomes the month and the next part from 1
                        // to 31 becomes the day. A year is never read on this path, so
                        // "2016-10-08" skips 2016 (out of range) and gives month 10 and day 8.
                        foreach (var item in strArray)
                        {
                            try
                            {
                                int num = Convert.ToInt32(item);
                                if (month == 0)
                                {
                                    if (num >= 1 && num <= 12)
                                    {
                                        month = num;
                                    }
                                }
                                else
                                {
                                    if (day == 0)
                                    {
                                        if (num >= 1 && num <= 31)
                                        {
                                            day = num;
                                        }
                                    }
                                }
                            }
                            catch (Exception){}
                        }
                    }
                }
                // Without a year from the eight-digit form, the current UTC year is used: "10/08"
                // becomes October 8 of this year.
                if (month != 0 && day != 0)
                {
                    if (year == 0)
                    {
                        //取当前年份
                        year = DateTime.UtcNow.Year;
                    }
                    // An impossible date such as month 2 with day 31 makes the DateTime
                    // constructor throw, and the catch below turns that into null.
                    time = new DateTime(year, month, day);
                }
            }
            catch (Exception) 
            {
                time = null;
            }
            return time;
        }
    }

    /// <summary>
    /// One row of a lookup table: the label string one side uses and the ContactDetailType that
    /// links it to the matching row in the other table.
    /// </summary>
    public class DetailModel 
    {
        public DetailModel(string str, ContactDetailType detailType) 
        {
            TypeStr = str;
            TypeEnum = detailType;
        }
        /// <summary>
        /// The shared value GetTypeStr compares across the two tables; in CSV mode its name is also
        /// what labels are matched against.
        /// </summary>
        public ContactDetailType TypeEnum { get; set; }
        public string TypeStr { get; set; } = "";
    }
}
