/*
 * Checks an email address's shape with a regular expression that accepts a dotted domain or a
 * bracketed numeric address. Empty input returns false.
 */
using System;
using System.Text.RegularExpressions;

namespace GalneVio.Email
{
	public static class Address
	{
		public static Boolean Validate(String emailAddress)
		{
			if (emailAddress == "") return false;

			String RegexPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
				@"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
				@"([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";

			Regex regex = new Regex(RegexPattern);
			return regex.IsMatch(emailAddress);
		}
	}
}
