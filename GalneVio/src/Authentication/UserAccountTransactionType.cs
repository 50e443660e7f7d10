/*
 * Models a lookup row that names a kind of account transaction. Its integer ID is the code passed
 * to AccountTransactionAudit, such as 2, 3 or 5.
 */
using System;

using GalneVio.Attribute;

namespace GalneVio.Authentication
{
    public class UserAccountTransactionType : Class
    {
        private int _userAccountTransactionTypeID;
        private string _name = "";

        #region Member Variables
        /// <summary>
        /// Marked auto-increment, yet the audit path sets it directly to point at an existing type.
        /// </summary>
        [Property(AutoIncrement = true, PrimaryKey = true, TableName = "useraccounttransactiontype")]
        public Int32 UserAccountTransactionTypeID
        {
            get { CanReadProperty(true); return this._userAccountTransactionTypeID; }
            set { CanWriteProperty(true); this._userAccountTransactionTypeID = value; PropertyHasChanged("UserAccountTransactionTypeID"); }
        }
        [Property(TableName = "useraccounttransactiontype")]
        public String Name
        {
            get { CanReadProperty(true); return this._name; }
            set { CanWriteProperty(true); this._name = value; PropertyHasChanged("Name"); }
        }
        #endregion
    }
}
