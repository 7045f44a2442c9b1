/*
 * Holds one labelled contact field (phone number, URL, e-mail or related name) and converts it
 * between ContactKeyValueEntity and the device models PhoneModel, URLsModel, EmailsModel and
 * RelatedNames. Built from an entity, it copies the entity's type into both Type and ShowType and
 * keeps the label untranslated. Built from a device model, it keeps the label text as Type and
 * lower-cases it into ShowType and Label. CreateKeyValueEntity goes the other way: it picks keys
 * by whether the call is an edit, then either writes a custom label as-is or normalizes the type
 * and label through CheckToIosStr against the ConvertHelper singleton's type table.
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
	public class ContactKeyValue
	{ 
		#region recordEntityName

		/// <summary>
		/// Record entity names for each field kind; CreateKeyValueEntity's switch matches the same
		/// strings as literals, so both places must change together.
		/// </summary>
		static readonly string PHONE_NUMBER_ENTITY_NAME = "com.apple.contacts.Phone Number";
		static readonly string EMAIL_ADDRESS_ENTITY_NAME = "com.apple.contacts.Email Address";
		static readonly string STREET_ADDRESS_ENTITY_NAME = "com.apple.contacts.Street Address";
		static readonly string RELATED_NAME_ENTITY_NAME = "com.apple.contacts.Related Name";
		static readonly string IM_ENTITY_NAME = "com.apple.contacts.IM";
		static readonly string DATE_ENTITY_NAME = "com.apple.contacts.Date";
		static readonly string URL_ENTITY_NAME = "com.apple.contacts.URL";
		private string _type = "";
		private string _showType = "";
		private string _label = "";
		private string _value = "";
		private string _recordEntityName = "";
		private string _contactKey = "";
		private string _key = "";
		/// <summary>
		/// When true, CreateKeyValueEntity skips the type-table lookup and writes type "other" with
		/// Type as the label.
		/// </summary>
		private bool _isCustomLable = false;
		private string _modifiedType;
		private ContactInfoCategoryEnum _contactCategory;


		public string Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string ShowType
		{
			get { return _showType; }
			set { _showType = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public bool IsCustomLable
		{
			get { return _isCustomLable; }
			set { _isCustomLable = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string RecordEntityName
		{
			get { return _recordEntityName; }
			set { _recordEntityName = value; }
		}

		public string ContactKey
		{
			get { return _contactKey; }
			set { _contactKey = value; }
		}

		public string Key
		{
			get { return _key; }
			set { _key = value; }
		}
        public string ModifiedType
        {
            get
            {
                return _modifiedType;
            }

            set
            {
                _modifiedType = value;
            }
        }

        public ContactInfoCategoryEnum ContactCategory
        {
            get
            {
                return _contactCategory;
            }

            set
            {
                _contactCategory = value;
            }
        }

        #endregion

        #region ContactKeyValue

        /// <summary>
        /// Only sets the record name; every other string stays "" and ContactCategory keeps the
        /// enum's default value.
        /// </summary>
        public ContactKeyValue(String recordName)
		{
			RecordEntityName = recordName;
		}

		public ContactKeyValue(ContactKeyValueEntity keyValueEntity)
		{
			ContactKey = keyValueEntity.ContactKey;
			Key = keyValueEntity.Key;
			ContactCategory = keyValueEntity.ContactCategory;
			Type = keyValueEntity.Type;
			ShowType = keyValueEntity.Type;
            Label = keyValueEntity.Label;//Use for modify(here should not do trans)
            Value = keyValueEntity.Value;
			RecordEntityName = keyValueEntity.RecordEntityName;
		}

		/// <summary>
		/// Type keeps the original casing while ShowType and Label are lower-cased, e.g. "Mobile"
		/// gives Type "Mobile" and ShowType "mobile"; a null or empty label leaves ShowType and
		/// Label at "".
		/// </summary>
		public ContactKeyValue(PhoneModel keyValueEntity)
		{
			Type = keyValueEntity.LabelText;
			if (!String.IsNullOrEmpty(keyValueEntity.LabelText))
			{
				ShowType = keyValueEntity.LabelText.ToLower();
				Label = keyValueEntity.LabelText.ToLower();
			}
			Value = keyValueEntity.FieldText;
		}

		public ContactKeyValue(URLsModel keyValueEntity)
		{
			Type = keyValueEntity.LabelText;
			if (!String.IsNullOrEmpty(keyValueEntity.LabelText))
			{
				ShowType = keyValueEntity.LabelText.ToLower();
				Label = keyValueEntity.LabelText.ToLower();
			}
			Value = keyValueEntity.FieldText;
		}

		public ContactKeyValue(EmailsModel keyValueEntity)
		{
			Type = keyValueEntity.LabelText;
			if (!String.IsNullOrEmpty(keyValueEntity.LabelText))
			{
				ShowType = keyValueEntity.LabelText.ToLower();
				Label = keyValueEntity.LabelText.ToLower();
			}
			Value = keyValueEntity.FieldText;
		}

		public ContactKeyValue(RelatedNames keyValueEntity)
		{
			Type = keyValueEntity.LabelText;
			if (!String.IsNullOrEmpty(keyValueEntity.LabelText))
			{
				ShowType = keyValueEntity.LabelText.ToLower();
				Label = keyValueEntity.LabelText.ToLower();
			}
			Value = keyValueEntity.FieldText;
		}

		/// <summary>
		/// The recordEntityName argument, not the RecordEntityName property, selects the type table
		/// and is written to the entity.
		/// </summary>
		public ContactKeyValueEntity CreateKeyValueEntity(String recordEntityName, bool isModify, int key)
		{
			ContactKeyValueEntity _contactKeyValueEntity = new ContactKeyValueEntity();
			// An edit keeps the existing ContactKey and Key, falling back to the numeric key only
			// when Key is null or empty.
			if (isModify)
			{
				_contactKeyValueEntity.ContactKey = ContactKey;
				if (!String.IsNullOrEmpty(Key)) _contactKeyValueEntity.Key = Key;
				else _contactKeyValueEntity.Key = key.ToString();
			}
			else
			{
				// A new field gets int.MaxValue as text, "2147483647", as its ContactKey and the
				// numeric key as its Key.
				_contactKeyValueEntity.ContactKey = int.MaxValue.ToString();
				_contactKeyValueEntity.Key = key.ToString();
            }
			_contactKeyValueEntity.ContactCategory = ContactCategory;
			if (IsCustomLable)
			{
				_contactKeyValueEntity.Type = "other";
				_contactKeyValueEntity.Label = this.Type;
			}
			else
			{
				// Any record name not listed below, such as the IM or Date names, falls back to
				// the phone-number table.
				ContactContentType contentType = ContactContentType.PhoneNumber;
				switch (recordEntityName)
				{
					case "com.apple.contacts.Phone Number":
						contentType = ContactContentType.PhoneNumber;
						break;
					case "com.apple.contacts.URL":
						contentType = ContactContentType.URL;
						break;
					case "com.apple.contacts.Email Address":
						contentType = ContactContentType.EmailAddress;
						break;
					case "com.apple.contacts.Related Name":
						contentType = ContactContentType.RelatedName;
						break;
				}
				// Copies go to CheckToIosStr by ref so that this object's own Type and Label stay
				// unchanged.
				string tempShowType = Type;
				string tempLabel = Label;
				CheckToIosStr(contentType, ref tempShowType, ref tempLabel);
				_contactKeyValueEntity.Type = tempShowType;
				_contactKeyValueEntity.Label = tempLabel;
			}
			_contactKeyValueEntity.Value = Value;
			_contactKeyValueEntity.RecordEntityName = recordEntityName;
			return _contactKeyValueEntity;
		}

		/// <summary>
		/// 转换为标准的Ios类型.
		/// </summary>
		/// <param name="contentType">Content type.</param>
		/// <param name="typeStr">Type string.</param>
		/// <param name="label">Label.</param>
		public void CheckToIosStr(ContactContentType contentType, ref string typeStr, ref string label)
		{
			// Keeps the incoming type because typeStr is reset at once to the default: "" for IM
			// and "other" for every other content type.
			string compareStr = typeStr;

			typeStr = contentType == ContactContentType.IM ? "" : "other";
			// For an empty or null type, typeStr keeps that default and label is left as passed
			// in.
			if (!string.IsNullOrEmpty(compareStr))
			{ 
                // Spaces are ignored and case is folded, so "Home Page" and "homepage" are both
                // looked up as "home-page".
                if (compareStr.ToLower().Replace(" ", "") == "homepage")
                {
                    compareStr = "home-page";
                }
				// When the singleton has no table for this content type, typeStr stays at the
				// default and label is untouched.
				if (ConvertHelper.GetInstance().typeDic_Ios != null
					&& ConvertHelper.GetInstance().typeDic_Ios.ContainsKey(contentType)
					&& ConvertHelper.GetInstance().typeDic_Ios[contentType] != null)
				{
					// The match ignores case and spaces on both sides, and on a hit the table
					// entry's own spelling is returned as the type.
					DetailModel detailModel = ConvertHelper.GetInstance().typeDic_Ios[contentType].Find(p => p.TypeStr.ToLower().Replace(" ", "").Equals(compareStr.ToLower().Replace(" ", "")));
					if (detailModel != null)
					{
						typeStr = detailModel.TypeStr;
					}
					else
					{
						// An unknown type becomes the label under the default type, e.g. "Gym"
						// gives type "other" and label "Gym".
						label = compareStr;
					}
				}
			}
		}

		#endregion
	}
}
