/*
 * Holds one dated contact field and converts it between ContactDateEntity and the device's
 * ContactDates model. From a device model, the date text is parsed with ConvertHelper's
 * ConvertStrToDateTime. CreateDateEntity builds a new entity with the same key and custom-label
 * rules as the other contact field models. It passes the type and label to ConvertHelper's
 * CheckToIosStr with the Date content type and never writes a null date.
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
	public class ContactDate
	{
        public string ContactKey { get; set; } = "";
        public string Type { get; set; } = "";
        public string ShowType { get; set; } = "";
        public string Label { get; set; } = "";
        /// <summary>
        /// Nullable, so a date that could not be read from the device model can be held until
        /// CreateDateEntity substitutes a default.
        /// </summary>
        public DateTime? Value { get; set; }
        public string RecordEntityName { get; set; } = "";
        public string Key { get; set; } = "";
        public string ModifiedType { get; set; }
        public ContactInfoCategoryEnum ContactCategory { get; set; } = ContactInfoCategoryEnum.Birthday;

        public bool IsCustomLable { get; set; }

		public ContactDate(string recordEntityName)
		{
			RecordEntityName = recordEntityName;
            // A new date starts with type "home" instead of "".
            Type = "home";
		}

		public ContactDate(ContactDateEntity contactDateEntity)
		{
			ContactKey = contactDateEntity.ContactKey;
			Key = contactDateEntity.Key;
			ContactCategory = contactDateEntity.ContactCategory;
			Type = contactDateEntity.Type;
			ShowType = contactDateEntity.Type;
			Label = contactDateEntity.Label;//Use for modify(here should not do trans)
			Value = contactDateEntity.Value;
			RecordEntityName = contactDateEntity.RecordEntityName;
		}

		public ContactDate(ContactDates contactDateEntity)
		{
			Type = contactDateEntity.LabelText;
			ShowType = contactDateEntity.LabelText;
			Label = contactDateEntity.LabelText;
			Value = ConvertHelper.GetInstance().ConvertStrToDateTime(contactDateEntity.FieldText);
		}

		public ContactDateEntity CreateDateEntity(string recordEntityName, bool isModify, int key)
		{
			ContactDateEntity _dateEntity = new ContactDateEntity();
			if (isModify)
			{
				// An edit keeps ContactKey and Key, using the numeric key only when Key is null or
				// empty; a new date gets "2147483647" as its ContactKey.
				_dateEntity.ContactKey = ContactKey;
				if (!String.IsNullOrEmpty(Key)) _dateEntity.Key = Key;
				else _dateEntity.Key = key.ToString();
			}
			else
			{
				_dateEntity.ContactKey = int.MaxValue.ToString();
				_dateEntity.Key = key.ToString();
			}
			_dateEntity.ContactCategory = ContactCategory;
			if (IsCustomLable)
			{
				_dateEntity.Type = "other";
				_dateEntity.Label = this.Type;
			}
			else
			{
				string tempShowType = Type;
				string tempLabel = Label;
				ConvertHelper.GetInstance().CheckToIosStr(ContactContentType.Date, ref tempShowType, ref tempLabel);
				_dateEntity.Type = tempShowType;
				_dateEntity.Label = tempLabel;
			}
			// A missing date becomes today at midnight, local time.
			_dateEntity.Value = Value ?? DateTime.Now.Date;
			_dateEntity.RecordEntityName = recordEntityName;
			return _dateEntity;
		}
	}
}
