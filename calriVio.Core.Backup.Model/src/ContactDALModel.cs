/*
 * Holds one contact: name parts with their phonetic forms, work details, a birthday value, a photo
 * as bytes, flattened search and text strings, and a list of ContactDetailModel entries. Most
 * strings start as "", but DisplayName, DataGuid, Suffix, Prefix and SearchIM start as null.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class ContactDALModel : DataBaseModel
	{

		public int RowID
		{
			get
			{
				return this._rowID;
			}
			set
			{
				this._rowID = value;
			}
		}

		public string DisplayName { get; set; }

		public string ContactName
		{
			get
			{
				return this._contactName;
			}
			set
			{
				// Non-empty names are trimmed, so "  Ann Lee " becomes "Ann Lee" and a value of
				// only spaces becomes "". Null and "" skip the trim, which would throw on null,
				// and are stored as given.
				if (!string.IsNullOrEmpty(value))
				{
					this._contactName = value.Trim();
					return;
				}
				this._contactName = value;
			}
		}

		public string FirstName { get; set; } = "";

		public string FirstPhonetic { get; set; } = "";

		public string MiddleName { get; set; } = "";

		public string MiddlePhonetic { get; set; } = "";

		public string LastName { get; set; } = "";

		public string LastPhonetic { get; set; } = "";

		public string NickName
		{
			get
			{
				return this._nickName;
			}
			set
			{
				this._nickName = value;
			}
		}

		public string Company
		{
			get
			{
				return this._company;
			}
			set
			{
				this._company = value;
			}
		}

		public string Organization
		{
			get
			{
				return this._organization;
			}
			set
			{
				this._organization = value;
			}
		}

		public string Department { get; set; } = "";

		public string JobTitle { get; set; } = "";

		public double BirthDay { get; set; }

		public string Note { get; set; } = "";

		public byte[] Image { get; set; }

		public string SearchPhone { get; set; } = "";

		public string SearchEmail { get; set; } = "";

		public string SearchURL { get; set; } = "";

		/// <summary>
		/// Has no initializer, unlike the string properties, so it is null until a list is assigned
		/// and must be checked before enumerating.
		/// </summary>
		public List<ContactDetailModel> ContactDetailList { get; set; }

		public string CachesAddress { get; set; } = "";

		public int Property { get; set; }

		public string DataGuid { get; set; }

		public int ModificationDate { get; set; }

		public string Suffix { get; set; }

		public string Prefix { get; set; }

		public string SearchIM { get; set; }

		public string C15PhoneText { get; set; } = "";

		public string C16EmailText { get; set; } = "";

		public string C17AddressText { get; set; } = "";

		public string C19URLText { get; set; } = "";

		public string Value { get; set; } = "";

		private int _rowID;

		private string _contactName = "";

		private string _nickName = "";

		private string _company = "";

		private string _organization = "";
	}
}
