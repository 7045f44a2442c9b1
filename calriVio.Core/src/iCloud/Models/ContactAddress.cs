/*
 * Holds one street address of a contact and converts it between ContactAddressEntity and the
 * device's StreetAddressesModel. One constructor copies every field from an entity, taking
 * ShowType from the entity's Type. Another flattens a device model, joining sub-locality and
 * street and reusing the label text for Type, ShowType and Label. CreateAddressEntity builds a new
 * entity with the same key rules as the other contact field models. Unless the label is custom, it
 * passes the type and label to ConvertHelper's CheckToIosStr with the Address content type.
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
    public class ContactAddress
    {
        #region Contact Address

        /// <summary>
        /// Defaults to StreetAddress, so an address built from a device model carries that category
        /// without it being set.
        /// </summary>
        private ContactInfoCategoryEnum _contactCategory = ContactInfoCategoryEnum.StreetAddress;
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
        private string _contactKey = "";
        public string ContactKey
        {
            get
            {
                return _contactKey;
            }

            set
            {
                _contactKey = value;
            }
        }
        private string _modifiedType;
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
        private string _key = "";
        public string Key
        {
            get
            {
                return _key;
            }

            set
            {
                _key = value;
            }
        }

        private string _country = "";
        public string Country
        {
            get
            {
                return _country;
            }

            set
            {
                _country = value;
            }
        }

        private string _postalCode = "";
        public string PostalCode
        {
            get
            {
                return _postalCode;
            }

            set
            {
                _postalCode = value;
            }
        }

        private string _state = "";
        public string State
        {
            get
            {
                return _state;
            }

            set
            {
                _state = value;
            }
        }

        private string _street = "";
        public string Street
        {
            get
            {
                return _street;
            }

            set
            {
                _street = value;
            }
        }

        /// <summary>
        /// Type is the raw type text, ShowType a copy of it for display, and Label the custom
        /// label; CreateAddressEntity turns Type and Label into the entity's type and label.
        /// </summary>
        private string _type = "";
        public string Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        private string _showType = "";
        public string ShowType
        {
            get
            {
                return _showType;
            }

            set
            {
                _showType = value;
            }
        }

        private string _label = "";
        public string Label
        {
            get
            {
                return _label;
            }

            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// When true, CreateAddressEntity writes type "other" and uses Type as the label, with no
        /// normalization.
        /// </summary>
        private bool _isCustomLable = false;
        public bool IsCustomLable
        {
            get
            {
                return _isCustomLable;
            }

            set
            {
                _isCustomLable = value;
            }
        }

        private string _city = "";
        public string City
        {
            get
            {
                return _city;
            }

            set
            {
                _city = value;
            }
        }
        private string _recordEntityName = "";
        public string RecordEntityName
        {
            get
            {
                return _recordEntityName;
            }

            set
            {
                _recordEntityName = value;
            }
        }

        /// <summary>
        /// A fresh address is tagged with the street-address record entity name; all fields stay
        /// "".
        /// </summary>
        public ContactAddress()
        {
            RecordEntityName = "com.apple.contacts.Street Address";
        }

        /// <summary>
        /// ShowType is taken from the entity's Type, since the entity supplies no separate display
        /// type.
        /// </summary>
        public ContactAddress(ContactAddressEntity addressEntity)
        {
            ContactKey = addressEntity.ContactKey;
            Key = addressEntity.Key;
            ContactCategory = addressEntity.ContactCategory;
            Country = addressEntity.Country;
            PostalCode = addressEntity.PostalCode;
            State = addressEntity.State;
            Street = addressEntity.Street;
            Type = addressEntity.Type;
            ShowType = addressEntity.Type;
            Label = addressEntity.Label;
            City = addressEntity.City;
            RecordEntityName = addressEntity.RecordEntityName;
        }

        /// <summary>
        /// ContactKey, Key and RecordEntityName are not set here and stay "", so
        /// CreateAddressEntity must treat such an address as new or fall back to its numeric key.
        /// </summary>
        public ContactAddress(StreetAddressesModel addressEntity)
        {
            Country = addressEntity.Fields.Country;
            // Sub-locality and street are joined with a space, then trimmed, e.g. a null
            // sub-locality and "1 Main St" give " 1 Main St" and then "1 Main St".
            Street = addressEntity.Fields.SubLocality + " " + addressEntity.Fields.Street;
            Street = Street.Trim();
            // Unlike ContactKeyValue, the label text is copied here without lower-casing.
            Type = addressEntity.LabelText;
            ShowType = addressEntity.LabelText;
            Label = addressEntity.LabelText;
            City = addressEntity.Fields.City;
            State = addressEntity.Fields.State;
            PostalCode = addressEntity.Fields.PostalCode;
        }

        /// <summary>
        /// The recordEntityName argument, not the RecordEntityName property, is written to the
        /// entity.
        /// </summary>
        public ContactAddressEntity CreateAddressEntity(string recordEntityName, bool isModify, int key)
        {
            ContactAddressEntity _addressEntity = new ContactAddressEntity();
            // An edit keeps ContactKey and Key, using the numeric key only when Key is null or
            // empty.
            if (isModify)
            {
                _addressEntity.ContactKey = ContactKey;
                if (!String.IsNullOrEmpty(Key)) _addressEntity.Key = Key;
                else _addressEntity.Key = key.ToString();
            }
            else
            {
                // A new address gets int.MaxValue as text, "2147483647", as its ContactKey.
                _addressEntity.ContactKey = int.MaxValue.ToString();
                _addressEntity.Key = key.ToString();
            }
            _addressEntity.ContactCategory = ContactCategory;
            _addressEntity.Country = Country;
            _addressEntity.PostalCode = PostalCode;
            _addressEntity.State = State;
            _addressEntity.Street = Street;
            if (IsCustomLable)
            {
                _addressEntity.Type = "other";
                _addressEntity.Label = this.Type;
            }
            else
            {
                // Copies are passed by ref so that CheckToIosStr cannot change this object's Type
                // and Label.
                string tempShowType = Type;
                string tempLabel = Label;
                ConvertHelper.GetInstance().CheckToIosStr(ContactContentType.Address, ref tempShowType, ref tempLabel);
                _addressEntity.Type = tempShowType;
                _addressEntity.Label = tempLabel;
            }
            _addressEntity.City = City;
            _addressEntity.RecordEntityName = recordEntityName;
            return _addressEntity;
        }
        #endregion
    }
}
