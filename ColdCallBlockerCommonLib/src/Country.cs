/*
 * Holds a country's ID, name and numeric code, marked for the "country" table. Each getter calls
 * CanReadProperty before returning its field. Each setter calls CanWriteProperty, stores the
 * value, then passes the property's name to PropertyHasChanged.
 */
using GalneVio;
using GalneVio.Attribute;

namespace ColdCallBlockerCommonLib
{
	public class Country : GalneVio.Class
	{
		public Country() : base()
		{
		}
		private int _countryID;
		/// <summary>
		/// Only CountryID is flagged PrimaryKey and AutoIncrement; Name and CountryCode carry
		/// Default=true instead.
		/// </summary>
		[Property(TableName="country", AutoIncrement=true,PrimaryKey=true)]
		public int CountryID
		{
			get
			{
				CanReadProperty(true);
				return _countryID;
			}
			set
			{
				CanWriteProperty(true);
				_countryID = value;
				base.PropertyHasChanged("CountryID");
			}
		}
		private string _name;
		[Property(TableName="country", Default=true)]
		public string Name
		{
			get
			{
				CanReadProperty(true);
				return _name;
			}
			set
			{
				CanWriteProperty(true);
				_name = value;
				base.PropertyHasChanged("Name");
			}
		}
		private int _countryCode;
		[Property(TableName="country", Default=true)]
		public int CountryCode
		{
			get
			{
				CanReadProperty(true);
				return _countryCode;
			}
			set
			{
				CanWriteProperty(true);
				_countryCode = value;
				base.PropertyHasChanged("CountryCode");
			}
		}
	}
}
