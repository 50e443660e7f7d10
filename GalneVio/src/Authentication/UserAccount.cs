/*
 * Models a user account row. Each property getter calls CanReadProperty, and each setter calls
 * CanWriteProperty and then PropertyHasChanged with the property name. Register and Authenticate
 * load search values into Data.Criteria and then call DALRead, DALUpdate or DALInsert. Lookups for
 * other rows use fresh UserAccount instances that share this object's database connection. Login
 * outcomes are written as UserAccountTransaction rows with numeric type codes.
 */
using System;
using System.Security.Cryptography;

using GalneVio.Attribute;
using GalneVio.Email;
using GalneVio.Utils;

namespace GalneVio.Authentication
{
    [Serializable()]
    public class UserAccount : Class
    {
        private Guid? _userAccountID;
        private String _emailAddress = "";
        private String _password = "";
        private String _passwordUnencrypted = "";
        private String _emailAddressNew = "";
        private String _emailAddressAuthCode = "";
        private DateTime _createdDate;
        private DateTime _lastAuthenticatedDate;

        #region Member Variables
        [Property(PrimaryKey = true, TableName = "useraccount")]
        public Guid? UserAccountID
        {
            get { CanReadProperty(true); return this._userAccountID; }
            set { CanWriteProperty(true); this._userAccountID = value; PropertyHasChanged("UserAccountID"); }
        }
        [Property(TableName = "useraccount")]
        public String EmailAddress
        {
            get { CanReadProperty(true); return this._emailAddress; }
            set { CanWriteProperty(true); this._emailAddress = value; PropertyHasChanged("EmailAddress"); }
        }
        [Property(Password = true, TableName = "useraccount")]
        public String Password
        {
            get { CanReadProperty(true); return this._password; }
            set { CanWriteProperty(true); this._password = value; PropertyHasChanged("Password"); }
        }
        /// <summary>
        /// Carries no Property attribute, unlike the other fields; Authenticate passes this value,
        /// not Password, as the password criterion.
        /// </summary>
        public String PasswordUnencrypted
        {
            get { CanReadProperty(true); return this._passwordUnencrypted; }
            set { CanWriteProperty(true); this._passwordUnencrypted = value; PropertyHasChanged("PasswordUnencrypted"); }
        }
        [Property(TableName = "useraccount")]
        public String EmailAddressNew
        {
            get { CanReadProperty(true); return this._emailAddressNew; }
            set { CanWriteProperty(true); this._emailAddressNew = value; PropertyHasChanged("EmailAddressNew"); }
        }
        [Property(TableName = "useraccount")]
        public String EmailAddressAuthCode
        {
            get { CanReadProperty(true); return this._emailAddressAuthCode; }
            set { CanWriteProperty(true); this._emailAddressAuthCode = value; PropertyHasChanged("EmailAddressAuthCode"); }
        }
        [Property(TableName = "useraccount")]
        public DateTime CreatedDate
        {
            get { CanReadProperty(true); return this._createdDate; }
            set { CanWriteProperty(true); this._createdDate = value; PropertyHasChanged("CreatedDate"); }
        }
        [Property(TableName = "useraccount")]
        public DateTime LastAuthenticatedDate
        {
            get { CanReadProperty(true); return this._lastAuthenticatedDate; }
            set { CanWriteProperty(true); this._lastAuthenticatedDate = value; PropertyHasChanged("LastAuthenticatedDate"); }
        }
        #endregion

        #region Registration
        /// <summary>
        /// Returns an empty string on success or a message to show the user, and throws only if
        /// this object already has an ID. The address comes from EmailAddressNew; EmailAddress
        /// stays null until a login confirms it.
        /// </summary>
        public string Register()
        {
            if (UserAccountID != null)
                throw new ApplicationException("User already created");

            if (!GalneVio.Email.Address.Validate(EmailAddressNew))
                return "Invalid Email Address";

            // First lookup: a confirmed account whose EmailAddress already equals the new address
            // blocks registration.
            var user = new UserAccount();
            user.Data.DatabaseConnection = this.Data.DatabaseConnection;
            user.Data.Criteria.Add("EmailAddress", this.EmailAddressNew);
            if (user.DALRead())
                return "Email address already registered at this site";

            // Twelve random bytes encode to exactly 16 Base64 characters with no '=' padding,
            // since 12 divides by 3; this becomes the initial password.
            byte[] randomBytes = new byte[12];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(randomBytes);
            this.EmailAddress = null;
            this.Password = Convert.ToBase64String(randomBytes);
            this.CreatedDate = DateTime.UtcNow;

            // Second lookup: a pending row for the same address. One created under three hours ago
            // blocks a resend; an older one is reused by taking its ID and updating it. Example: a
            // row from 2 hours ago is later than now minus 3 hours, so the request is refused,
            // while one from 4 hours ago is overwritten.
            user = new UserAccount();
            user.Data.DatabaseConnection = this.Data.DatabaseConnection;
            user.Data.Criteria.Add("EmailAddress", null);
            user.Data.Criteria.Add("EmailAddressNew", this.EmailAddressNew);
            if (user.DALRead()) {
                if (user.CreatedDate > DateTime.UtcNow.AddHours(-3))
                    return "Registration details already sent to this email address";
                UserAccountID = user.UserAccountID;
                Data.Criteria.Add("UserAccountID", this.UserAccountID);
                if (DALUpdate()) return "";
                return "Registration Failed";
            }

            // No row of either kind exists, so a new pending row is inserted.
            if (DALInsert()) return "";
            return "Registration Failed";
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Tries a confirmed account by address and password, then a pending row by address and
        /// password. If neither matches it returns false, logging type 2 only when the address
        /// alone is found. On success it logs type 3, stamps LastAuthenticatedDate and returns
        /// DALUpdate's result keyed on UserAccountID.
        /// </summary>
        public virtual bool Authenticate()
        {
            if (this.EmailAddress == "" || this.PasswordUnencrypted == "")
                return false;

            this.Data.Criteria.Add("EmailAddress", this.EmailAddress);
            Data.Criteria.Add("Password", this.PasswordUnencrypted);
            if (DALRead()) {
                //authenticated
                AccountTransactionAudit(3);
            }
            else {
                // Logging in to a pending row with the emailed password confirms the address:
                // EmailAddressNew moves into EmailAddress and type 5 is logged after type 3.
                Data.Criteria.Add("EmailAddress", null);
                Data.Criteria.Add("EmailAddressNew", this.EmailAddress);
                Data.Criteria.Add("Password", this.PasswordUnencrypted);
                if (DALRead()) {
                    //authenticated
                    AccountTransactionAudit(3);

                    //authenticated email address verification
                    this.EmailAddress = this.EmailAddressNew;
                    this.EmailAddressNew = "";
                    AccountTransactionAudit(5);
                }
                else {
                    Data.Criteria.Add("EmailAddress", this.EmailAddress);
                    if (DALRead()) {
                        //password failure
                        AccountTransactionAudit(2);
                    }
                    return false;
                }
            }

            this.LastAuthenticatedDate = DateTime.UtcNow;
            Data.Criteria.Add("UserAccountID", this.UserAccountID);
            return DALUpdate();
        }

        public UserAccountTransaction AccountTransactionAudit(int userAccountTransactionTypeID)
        {
            return AccountTransactionAudit(userAccountTransactionTypeID, "");
        }
        /// <summary>
        /// Builds stub account and type objects that carry only their IDs, then stamps the time in
        /// UTC. A failed insert throws ApplicationException, so inside Authenticate it escapes as
        /// an exception rather than a false result.
        /// </summary>
        public UserAccountTransaction AccountTransactionAudit(int userAccountTransactionTypeID, string description)
        {
            UserAccountTransaction transaction = new UserAccountTransaction();
            transaction.Data.DatabaseConnection = this.Data.DatabaseConnection;
            transaction.UserAccount = new UserAccount();
            transaction.UserAccount.UserAccountID = this.UserAccountID;
            transaction.UserAccountTransactionType = new UserAccountTransactionType();
            transaction.UserAccountTransactionType.UserAccountTransactionTypeID = userAccountTransactionTypeID;
            transaction.TransactionDate = DateTime.UtcNow;
            transaction.Description = description;
            if (!transaction.DALInsert())
                throw new ApplicationException("User.Audit UserAccountTransaction creation failed");

            return transaction;
        }
        #endregion
    }
}
