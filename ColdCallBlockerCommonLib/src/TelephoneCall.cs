/*
 * Represents one recorded telephone call for the "telephonecall" table. It links the call to a
 * UserColdCallBlocker, a Country and a Contact by object reference, and stores caller details,
 * timing and cold-call flags. It can also render the caller ID with spaces. Every getter calls
 * CanReadProperty, and every setter calls CanWriteProperty, stores the value, then passes the
 * property name to PropertyHasChanged. CallerIDFormat reads CallerID through its getter, so it
 * goes through the same read check.
 */
using System;
using GalneVio;
using GalneVio.Attribute;

namespace ColdCallBlockerCommonLib
{
	public class TelephoneCall : GalneVio.Class
	{
        /// <summary>
        /// Nullable, so a call can exist before it has an identifier; this is the field behind the
        /// property flagged as primary key.
        /// </summary>
        private Nullable<Guid> _telephoneCallID;
        private UserColdCallBlocker _userColdCallBlocker;
        private Country _country;
        private DateTime _callDateTime;
        /// <summary>
        /// The three caller string fields start as empty strings rather than null, so
        /// CallerIDFormat on a fresh call sees length 0 and returns an empty string.
        /// </summary>
        private string _callerID = "";
        private string _callerName = "";
        private string _productName = "";
        private Contact _contact;
        private bool _coldCall;
        private int _duration;
        private bool _callerChecked;
        private bool _reportedAsColdCaller;

        /// <summary>
        /// Inserts spaces into CallerID only when countryCode is 44 and the ID has 10 or 11
        /// characters; any other code or length returns the ID as it stands. The characters
        /// themselves are never changed, only spaced.
        /// </summary>
        public string CallerIDFormat(int countryCode)
        {
            string telephoneNumber = CallerID.ToString();

            if (countryCode == 44)
            {
                switch (CallerID.Length)
                {
                    // Ten characters split 4-3-rest: "0123456789" becomes "0123 456 789".
                    case 10:
                        telephoneNumber = telephoneNumber.Substring(0, 4) + " " + telephoneNumber.Substring(4, 3) + " " + telephoneNumber.Substring(7);
                        break;
                    case 11:

                        // && binds tighter than ||, so this reads (second char is 1 and fourth
                        // char is not 1) or second char is 7. "01234567890" has second char 1 and
                        // fourth char 3, giving "01234 567890"; "07123456789" gives "07123
                        // 456789".
                        if (telephoneNumber.Substring(1, 1) == "1" && telephoneNumber.Substring(3, 1) != "1" 
                            || telephoneNumber.Substring(1, 1) == "7")
                        {
                            telephoneNumber = telephoneNumber.Substring(0, 5) + " " + telephoneNumber.Substring(5);
                        }
                        else
                        {
                            // Other 11-character IDs split 4-3-rest: "01214567890" (fourth char 1)
                            // becomes "0121 456 7890", and "02012345678" becomes "0201 234 5678".
                            telephoneNumber = telephoneNumber.Substring(0, 4) + " " + telephoneNumber.Substring(4, 3) + " " + telephoneNumber.Substring(7);
                        }
                        break;
                }
            }

            return telephoneNumber;
        }

        [Property(PrimaryKey = true, TableName = "telephonecall")]
        public Nullable<Guid> TelephoneCallID
        {
            get
            {
                CanReadProperty(true);
                return _telephoneCallID;
            }
            set
            {
                CanWriteProperty(true);
                _telephoneCallID = value;
                base.PropertyHasChanged("TelephoneCallID");
            }
        }

        /// <summary>
        /// The property holds the whole object while DatabaseFieldName names an ID column; Country
        /// and Contact below follow the same pattern.
        /// </summary>
        [Property(TableName = "telephonecall", DatabaseFieldName="UserColdCallBlockerID")]
        public UserColdCallBlocker UserColdCallBlocker
        {
            get
            {
                CanReadProperty(true);
                return _userColdCallBlocker;
            }
            set
            {
                CanWriteProperty(true);
                _userColdCallBlocker = value;
                base.PropertyHasChanged("UserColdCallBlocker");
            }
        }

        [Property(TableName = "telephonecall", DatabaseFieldName = "CountryID")]
        public Country Country
        {
            get
            {
                CanReadProperty(true);
                return _country;
            }
            set
            {
                CanWriteProperty(true);
                _country = value;
                base.PropertyHasChanged("Country");
            }
        }

        [Property(TableName = "telephonecall")]
        public DateTime CallDateTime
        {
            get
            {
                CanReadProperty(true);
                return _callDateTime;
            }
            set
            {
                CanWriteProperty(true);
                _callDateTime = value;
                base.PropertyHasChanged("CallDateTime");
            }
        }

     
        [Property(TableName = "telephonecall")]
        public string CallerID
        {
            get
            {
                CanReadProperty(true);
                return _callerID;
            }
            set
            {
                CanWriteProperty(true);
                _callerID = value;
                base.PropertyHasChanged("CallerID");
            }
        }

        [Property(TableName = "telephonecall")]
        public string CallerName
        {
            get
            {
                CanReadProperty(true);
                return _callerName;
            }
            set
            {
                CanWriteProperty(true);
                _callerName = value;
                base.PropertyHasChanged("CallerName");
            }
        }

        [Property(TableName = "telephonecall")]
        public string ProductName
        {
            get
            {
                CanReadProperty(true);
                return _productName;
            }
            set
            {
                CanWriteProperty(true);
                _productName = value;
                base.PropertyHasChanged("ProductName");
            }
        }

        [Property(TableName = "telephonecall", DatabaseFieldName = "ContactID")]
        public Contact Contact
        {
            get
            {
                CanReadProperty(true);
                return _contact;
            }
            set
            {
                CanWriteProperty(true);
                _contact = value;
                base.PropertyHasChanged("Contact");
            }
        }

        [Property(TableName = "telephonecall")]
        public bool ColdCall
        {
            get
            {
                CanReadProperty(true);
                return _coldCall;
            }
            set
            {
                CanWriteProperty(true);
                _coldCall = value;
                base.PropertyHasChanged("ColdCall");
            }
        }

        [Property(TableName = "telephonecall")]
        public int Duration
        {
            get
            {
                CanReadProperty(true);
                return _duration;
            }
            set
            {
                CanWriteProperty(true);
                _duration = value;
                base.PropertyHasChanged("Duration");
            }
        }

        /// <summary>
        /// CallerChecked and ReportedAsColdCaller carry no Property attribute, unlike every other
        /// value property in this class. Their accessors still use the read check, the write check
        /// and the change call.
        /// </summary>
        public bool CallerChecked
        {
            get
            {
                CanReadProperty(true);
                return _callerChecked;
            }
            set
            {
                CanWriteProperty(true);
                _callerChecked = value;
                base.PropertyHasChanged("CallerChecked");
            }
        }

        public bool ReportedAsColdCaller
        {
            get
            {
                CanReadProperty(true);
                return _reportedAsColdCaller;
            }
            set
            {
                CanWriteProperty(true);
                _reportedAsColdCaller = value;
                base.PropertyHasChanged("ReportedAsColdCaller");
            }
        }
	}
}
