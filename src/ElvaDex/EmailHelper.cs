/*
 * Checks the format of an e-mail address with one case-insensitive regular expression, built once
 * when the class is first used.
 */
using System.Text.RegularExpressions;

namespace ElvaDex
{
	public class EmailHelper
	{
		internal static bool EmailIsValid(string emailAddress)
		{
			return ValidEmailRegex.IsMatch(emailAddress);
		}

		static Regex ValidEmailRegex = CreateValidEmailRegex();

        private static Regex CreateValidEmailRegex()
		{
			string validEmailPattern = @"^(?!\.)(""([^""\r\\]|\\[""\r\\])*""|" // https://stackoverflow.com/questions/201323/how-to-validate-an-email-address-using-a-regular-expression
				+ @"([-a-z0-9!#$%&'*+/=?^_`{|}~]|(?<!\.)\.)+)(?<!\.)@[a-z0-9][\w\.-]*[a-z0-9]\.[a-z][a-z\.]*[a-z]$";

			return new Regex(validEmailPattern, RegexOptions.IgnoreCase);
		}
	}
}
