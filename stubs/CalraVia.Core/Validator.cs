// Stand-in for the maker's CalraVia.Core.Validation.Validator, which can't be had here.
using System.Text.RegularExpressions;

namespace CalraVia.Core.Validation
{
    public static class Validator
    {
        /// <summary>name@domain.tld, with no blanks.</summary>
        public static bool CheckEmail(string value)
        {
            return Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>One digit at least, and digits only.</summary>
        public static bool CheckIfNumeric(string value)
        {
            return Regex.IsMatch(value, @"^[0-9]+$");
        }

        /// <summary>A time of day written HH:MM, 00:00 to 23:59.</summary>
        public static bool CheckTime(string value)
        {
            return Regex.IsMatch(value, @"^([01][0-9]|2[0-3]):[0-5][0-9]$");
        }
    }
}
