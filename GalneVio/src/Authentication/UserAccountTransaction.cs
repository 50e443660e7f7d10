/*
 * Models one audit row: the account, the transaction type, a UTC time and an optional description,
 * keyed by a nullable Guid. Each getter calls CanReadProperty, and each setter calls
 * CanWriteProperty and then PropertyHasChanged with the property name.
 * UserAccount.AccountTransactionAudit fills the account and type with stub objects that hold only
 * their IDs, then inserts the row.
 */
using System;

using GalneVio.Attribute;

namespace GalneVio.Authentication
{
    public class UserAccountTransaction : Class
    {
        /// <summary>
        /// AccountTransactionAudit leaves this null when it calls DALInsert.
        /// </summary>
        private Guid? _userAccountTransactionID;
        private UserAccount _userAccount;
        private UserAccountTransactionType _userAccountTransactionType;
        private DateTime _transactionDate;
        private string _description = "";

        #region Member Variables
        [Property(PrimaryKey = true, TableName = "useraccounttransaction")]
        public Guid? UserAccountTransactionID
        {
            get { CanReadProperty(true); return this._userAccountTransactionID; }
            set { CanWriteProperty(true); this._userAccountTransactionID = value; PropertyHasChanged("UserAccountTransactionID"); }
        }
        /// <summary>
        /// Holds an object reference rather than a bare ID; the audit path sets only its
        /// UserAccountID.
        /// </summary>
        [Property(TableName = "useraccounttransaction")]
        public UserAccount UserAccount
        {
            get { CanReadProperty(true); return this._userAccount; }
            set { CanWriteProperty(true); this._userAccount = value; PropertyHasChanged("UserAccount"); }
        }
        [Property(TableName = "useraccounttransaction")]
        public UserAccountTransactionType UserAccountTransactionType
        {
            get { CanReadProperty(true); return this._userAccountTransactionType; }
            set { CanWriteProperty(true); this._userAccountTransactionType = value; PropertyHasChanged("UserAccountTransactionType"); }
        }
        [Property(TableName = "useraccounttransaction")]
        public DateTime TransactionDate
        {
            get { CanReadProperty(true); return this._transactionDate; }
            set { CanWriteProperty(true); this._transactionDate = value; PropertyHasChanged("TransactionDate"); }
        }
        [Property(TableName = "useraccounttransaction")]
        public String Description
        {
            get { CanReadProperty(true); return this._description; }
            set { CanWriteProperty(true); this._description = value; PropertyHasChanged("Description"); }
        }
        #endregion
    }
}
