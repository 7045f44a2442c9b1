/*
 * Holds one instant-messaging account of a contact and converts it between ContactIMEntity and the
 * device's IMsModel. From an entity it copies the keys, service, type, label and user, taking
 * ShowType from Type. From a device model it fills both TitleName and User from the user name and
 * takes Service from the service data. CreateIMEntity builds a new entity with the usual key rules
 * and always writes type "other". It runs Service and Label through ConvertHelper's CheckToIosStr
 * with the IM content type and stores the results as the entity's service and label.
 */
using System;
using calriVio.Core.Backup.Model;
using calriVio.Core.iCloud.Utility;
using calriVio.Core.iCloudManage.Models;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.Parsers.Information;

namespace calriVio.Core.iCloud.Models
{
	/// <summary>
	/// 用于IOS和website之间辅助转换.
	/// </summary>
	public class ContactIMModel
	{
		public ContactIMModel(String recordEntityName)
		{
			RecordEntityName = recordEntityName;
		}

		public ContactIMModel(ContactIMEntity imEntity)
		{
			ContactKey = imEntity.ContactKey;
			Key = imEntity.Key;
			ContactCategory = imEntity.ContactCategory;
			Service = imEntity.Service;
			Type = imEntity.Type;
			ShowType = imEntity.Type;
            Label = imEntity.Label;//Use for modify(here should not do trans)
			User = imEntity.User;
			RecordEntityName = imEntity.RecordEntityName;
		}

		/// <summary>
		/// Keys and RecordEntityName stay "" here, so CreateIMEntity has to treat such an account
		/// as new or fall back to its numeric key.
		/// </summary>
		public ContactIMModel(IMsModel imEntity)
		{
			TitleName = imEntity.Fields.UserName;
			Service = imEntity.Fields.IMServiceData;
			Type = imEntity.LabelText;
			ShowType = imEntity.LabelText;
			Label = imEntity.LabelText;
			User = imEntity.Fields.UserName;
		}

        /// <summary>
        /// 修改中的ModifiedType.
        /// </summary>
        /// <value>The type of the modified.</value>
        public string ModifiedType { get; set; }

        /// <summary>
        /// key for this field.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; } = "";

        /// <summary>
        /// key for contact.
        /// </summary>
        /// <value>The contact key.</value>
        public string ContactKey { get; set; } = "";

        /// <summary>
        /// contact info type and 
        /// </summary>
        /// <value>The type of the contact category.</value>
        public ContactInfoCategoryEnum ContactCategory { get; set; } = ContactInfoCategoryEnum.IMEntity;

        /// <summary>
        /// icloud.
        /// </summary>
        /// <value>The service.</value>
        public string Service { get; set; } = "";

        /// <summary>
        /// icloud site.
        /// </summary>
        /// <value>The type.</value>
        public string Type { get; set; } = "";

        /// <summary>
        /// ios.
        /// </summary>
        /// <value>The type of the show.</value>
        public string ShowType { get; set; } = "";

        /// <summary>
        /// ios.
        /// </summary>
        /// <value>The label.</value>
        public string Label { get; set; } = "";

        /// <summary>
        /// ios.
        /// </summary>
        /// <value>The user.</value>
        public string User { get; set; } = "";

        /// <summary>
        /// com.apple.contacts.IM.
        /// </summary>
        /// <value>The name of the record entity.</value>
        public string RecordEntityName { get; set; } = "";

		public string TitleName { get; set; } = "";
            

        public ContactIMEntity CreateIMEntity(String recordEntityName, bool isModify, int key)
		{
			ContactIMEntity _imEntity = new ContactIMEntity();
			// An edit keeps ContactKey and Key, using the numeric key only when Key is null or
			// empty; a new account gets "2147483647" as its ContactKey.
			if (isModify)
			{
				_imEntity.ContactKey = ContactKey;
				if (!string.IsNullOrEmpty(Key)) _imEntity.Key = Key;
				else _imEntity.Key = key.ToString();
			}
			else
			{
				_imEntity.ContactKey = int.MaxValue.ToString();
				_imEntity.Key = key.ToString();
			}
			_imEntity.ContactCategory = ContactCategory;
			// Type is always "other" for IM entities; the account kind is carried by Service
			// instead, and there is no custom-label path.
			_imEntity.Type = "other";
            // Service, not Type, is sent as the type argument, and copies are used so that this
            // object's Service and Label stay unchanged.
            string serviceTemp = Service;
            string labelTemp = Label;
			ConvertHelper.GetInstance().CheckToIosStr(ContactContentType.IM, ref serviceTemp, ref labelTemp);
			_imEntity.Service = serviceTemp;
            _imEntity.Label = labelTemp;
			_imEntity.User = User;
			_imEntity.RecordEntityName = recordEntityName;
			return _imEntity;
		}
	}
}
