/*
 * Holds the current user's account and turns a date/time into display text chosen by a short
 * format code. An unrecognised code yields an empty string. The nullable overload unwraps the
 * value, so a null argument throws InvalidOperationException.
 */
using GalneVio.Authentication;
using System;
namespace GalneVio
{
    [Serializable()]
    public class Application
    {
        public const string DateFormatLong = "ddd, MMM dd, yyyy";
        public const string TimeFormatLong = "hh:mmtt";
        public const string TimeFormatShort = "HH:mm";
        /// <summary>
        /// Initialised here so the getter returns an account from the start, unless the setter
        /// later assigns null.
        /// </summary>
        private UserAccount _userAccount = new UserAccount();

        public UserAccount UserAccount
        {
            get { return this._userAccount; }
            set { this._userAccount = value; }
        }

        public string DateTime(DateTime? dateTime, string dateTimeFormat)
        {
            return DateTime(dateTime.Value, dateTimeFormat);
        }
        public string DateTime(DateTime dateTime, string dateTimeFormat)
        {
            string formattedDateTime = "", timeZone = "GMT";

            // Codes: DL is the long date only, DLTS adds 24-hour time, DTL adds 12-hour time with
            // AM/PM and TL is that time alone; DTL and TL append the text " GMT" without
            // converting the value.
            switch (dateTimeFormat) {
                case "DL":
                    formattedDateTime = dateTime.ToString(DateFormatLong);
                    break;
                case "DLTS":
                    formattedDateTime = dateTime.ToString(DateFormatLong) + " " + dateTime.ToString(TimeFormatShort);
                    break;
                case "DTL":
                    formattedDateTime = dateTime.ToString(DateFormatLong + " " + TimeFormatLong) + " " + timeZone;
                    break;
                case "TL":
                    formattedDateTime = dateTime.ToString(TimeFormatLong) + " " + timeZone;
                    break;
            }
            return formattedDateTime;
        }
    }
}
