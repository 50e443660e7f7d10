/*
 * Holds one string key and its string value for the "parameter" table, with ParameterID flagged as
 * the primary key. Both properties call CanReadProperty or CanWriteProperty before touching their
 * field, and each setter reports its own name to PropertyHasChanged.
 */
using GalneVio;
using GalneVio.Attribute;

namespace ColdCallBlockerCommonLib
{
	public class Parameter : GalneVio.Class
	{
        private string _parameterID;
        private string _parameterValue;

        [Property(PrimaryKey = true, TableName = "parameter")]
        public string ParameterID
        {
            get
            {
                CanReadProperty(true);
                return _parameterID;
            }
            set
            {
                CanWriteProperty(true);
                // The string passed to PropertyHasChanged is the property's own name, so renaming
                // the property means changing this literal too.
                _parameterID = value;
                base.PropertyHasChanged("ParameterID");
            }
        }

        [Property(TableName = "parameter")]
        public string ParameterValue
        {
            get
            {
                CanReadProperty(true);
                return _parameterValue;
            }
            set
            {
                CanWriteProperty(true);
                _parameterValue = value;
                base.PropertyHasChanged("ParameterValue");
            }
        }
	}
}
