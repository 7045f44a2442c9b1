/*
 * Holds one detail line of a contact: a label and value, a ContactContentType tag, address parts,
 * a service string, a date and ids linking it to its record. All properties pass straight through
 * to fields, and every string starts as "", so a detail that carries only a label and value still
 * returns "" for Street or City rather than null.
 */
using System;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class ContactDetailModel
	{

		public long UID
		{
			get
			{
				return this._uID;
			}
			set
			{
				this._uID = value;
			}
		}

		public int Identifier
		{
			get
			{
				return this._identifier;
			}
			set
			{
				this._identifier = value;
			}
		}

		public string Label
		{
			get
			{
				return this._label;
			}
			set
			{
				this._label = value;
			}
		}

		public string Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		/// <summary>
		/// Has no initializer, so a new detail holds the ContactContentType value 0 until the
		/// reader sets the real kind.
		/// </summary>
		public ContactContentType ContentType
		{
			get
			{
				return this._contentType;
			}
			set
			{
				this._contentType = value;
			}
		}

		public string PotalCode
		{
			get
			{
				return this._potalCode;
			}
			set
			{
				this._potalCode = value;
			}
		}

		public string CountryCode
		{
			get
			{
				return this._countryCode;
			}
			set
			{
				this._countryCode = value;
			}
		}

		public string Country
		{
			get
			{
				return this._country;
			}
			set
			{
				this._country = value;
			}
		}

		public string State
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		public string Street
		{
			get
			{
				return this._street;
			}
			set
			{
				this._street = value;
			}
		}

		public string City
		{
			get
			{
				return this._city;
			}
			set
			{
				this._city = value;
			}
		}

		public string Service
		{
			get
			{
				return this._service;
			}
			set
			{
				this._service = value;
			}
		}

		public double Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}

		public int Property
		{
			get
			{
				return this._property;
			}
			set
			{
				this._property = value;
			}
		}

		/// <summary>
		/// RecordId and UID are separate numbers, one int and one long; nothing here ties either to
		/// ContactDALModel.RowID, so the link is whatever the reader stores.
		/// </summary>
		public int RecordId
		{
			get
			{
				return this._recordId;
			}
			set
			{
				this._recordId = value;
			}
		}

		private long _uID;

		private int _identifier;

		private string _label = "";

		private string _value = "";

		private ContactContentType _contentType;

		private string _potalCode = "";

		private string _countryCode = "";

		private string _country = "";

		private string _state = "";

		private string _street = "";

		private string _city = "";

		private string _service = "";

		private double _date;

		private int _property;

		private int _recordId;
	}
}
