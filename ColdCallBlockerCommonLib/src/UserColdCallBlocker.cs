/*
 * Holds a user's subscription record for the "usercoldcallblocker" table: its ID, expiry date,
 * client quantity, last licence reset date, a beta-tester flag and a linked UserAccount. Most
 * accessors wrap their field with CanReadProperty, CanWriteProperty and PropertyHasChanged.
 * SubscriptionDaysRemaining is only a cached number. It holds 0 until
 * SubscriptionDaysRemainingCalculate is called, and it must be recalculated after
 * SubscriptionExpiryDate changes.
 */
using System;
using GalneVio;
using GalneVio.Attribute;
using GalneVio.Authentication;


namespace ColdCallBlockerCommonLib
{
    public class UserColdCallBlocker : GalneVio.Class
    {
        private Nullable<Guid> _userColdCallBlockerID;
        private DateTime _subscriptionExpiryDate;
        private int _subscriptionDaysRemaining;
        private int _subscriptionClientQuantity;
        /// <summary>
        /// Nullable, unlike the expiry date, so it may hold no date at all.
        /// </summary>
        private Nullable<DateTime> _lastLicenseResetDate;
        private bool _betaTester;

        private UserAccount _userAccount;

        [Property(PrimaryKey = true, TableName = "usercoldcallblocker")]
        public Nullable<Guid> UserColdCallBlockerID
        {
            // Unlike the other attributed properties, the ID accessors skip CanReadProperty,
            // CanWriteProperty and PropertyHasChanged, so setting the ID raises no change
            // notification.
            get
            {
                return _userColdCallBlockerID;
            }
            set
            {
                _userColdCallBlockerID = value;
            }
        }


         [Property(TableName = "usercoldcallblocker")]
        public DateTime SubscriptionExpiryDate
        {
            get
            {
                CanReadProperty(true);
                return _subscriptionExpiryDate;
            }
            set
            {
                CanWriteProperty(true);
                _subscriptionExpiryDate = value;
                base.PropertyHasChanged("SubscriptionExpiryDate");
            }
        }

        /// <summary>
        /// SubscriptionDaysRemaining is not a property of the UserColdCallBlocker Object.
        /// It is calculated from the SubscriptionExpiryDate at run time.
        /// </summary>
        public int SubscriptionDaysRemaining
        {
            // Plain field access with no access checks; the calculate method below writes through
            // this setter.
            get
            {
                return _subscriptionDaysRemaining;
            }
            set
            {
                _subscriptionDaysRemaining = value;
            }
        }

        [Property(TableName = "usercoldcallblocker")]
        public int SubscriptionClientQuantity
        {
            get
            {
                CanReadProperty(true);
                return _subscriptionClientQuantity;
            }
            set
            {
                CanWriteProperty(true);
                _subscriptionClientQuantity = value;
                base.PropertyHasChanged("SubscriptionClientQuantity");
            }
        }

        [Property(TableName = "usercoldcallblocker")]
        public Nullable<DateTime> LastLicenseResetDate
        {
            get
            {
                CanReadProperty(true);
                return _lastLicenseResetDate;
            }
            set
            {
                CanWriteProperty(true);
                _lastLicenseResetDate = value;
                base.PropertyHasChanged("LastLicenseResetDate");
            }
        }

        [Property(TableName = "usercoldcallblocker")]
        public bool BetaTester
        {
            get
            {
                CanReadProperty(true);
                return _betaTester;
            }
            set
            {
                CanWriteProperty(true);
                _betaTester = value;
                base.PropertyHasChanged("BetaTester");
            }
        }

        /// <summary>
        /// No Property attribute, unlike the subscription fields, though it uses the same access
        /// checks.
        /// </summary>
        public UserAccount UserAccount
        {
            get
            {
                CanReadProperty(true);
                return _userAccount;
            }
            set
            {
                CanWriteProperty(true);
                _userAccount = value;
                base.PropertyHasChanged("UserAccount");
            }
        }


        /// <summary>
        /// Calculate the SubscriptionDaysRemaining property (This is not a 
        /// property of the object but is set to indicate the number of days
        /// before the subscription runs out at run time.
        /// </summary>
        public void SubscriptionDaysRemainingCalculate()
        {
            // Reset first, so an expiry date at or before now leaves 0 rather than a stale count.
            SubscriptionDaysRemaining = 0;

            // The expiry date is compared against DateTime.UtcNow, not local time.
            if(this.SubscriptionExpiryDate > DateTime.UtcNow)
            {
                TimeSpan timeSpan = this.SubscriptionExpiryDate.Subtract(DateTime.UtcNow);

                // Days truncates, and the +1 counts the part day. With 36 hours left, Days is 1
                // and the result is 2; with one minute left, the result is 0 + 1 = 1.
                SubscriptionDaysRemaining = timeSpan.Days + 1;
            }

        }
    }
}
