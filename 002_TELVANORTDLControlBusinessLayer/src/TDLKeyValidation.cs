using TELVANOR.TDLControl.Common;
using System;
using System.Globalization;

namespace TELVANOR.TDLControl.BusinessLayer
{
    /// <summary>
    /// A key is a two-character day-of-week prefix and a hex Unix time. A service key adds '&amp;'
    /// and a date-derived hex part. All parts use UTC.
    /// </summary>
    public static class TDLKeyValidation
    {
        private static string GenerateExpertKeyPart1(DateTime dateTime)
        {
            // Indexed by DayOfWeek, 0 for Sunday to 6 for Saturday. Every entry is two characters,
            // which ValidateKey relies on when it takes the prefix.
            string[] days = new string[] { "S:", "E\\", "C|", "R/", "E_", "T-", "S+", "S+" };
            int dayAsInt = (int)dateTime.DayOfWeek;
            return days[dayAsInt];
        }

        private static string GenerateExpertKeyPart2(DateTime dateTime)
        {
            long timestampInSeconds = ((DateTimeOffset)dateTime).ToUnixTimeSeconds();
            // At least eight upper-case hex digits, with longer values not truncated. Example:
            // 1,700,000,000 seconds gives 6553F100.
            return timestampInSeconds.ToString("X8");
        }

        /// <summary>
        /// Reads two digits at offset DayOfMonth and adds DayOfYear. Seven digits from that offset
        /// are then parsed as decimal and returned as upper-case hex without padding. Example:
        /// digits 42 on day of year 10 start the read at offset 52.
        /// </summary>
        private static string GenerateServiceKey(DateTime dateTime)
        {
            //First part of the calculation is constant.
            string firstPartRes = "141592653589793238462643383279502884197169399375105820974944592307816406286208998628034825342117067921488651328230664709384460955058223172535940812848111745028410270193852110555964462294895493038196442881097566593344612847564823378678316527120190914564856692346034861045432664821339360726024914127372458700660631558817488152092096282925409171536436789259036001133053054882046652138414695194151160943305727036575959195309218611738193261179310511854807446237996274956735188575272489122793818301194912";

            int dayOfMonth = dateTime.Day;
            int dayOfYear = dateTime.DayOfYear;

            //Second part is date-calculated.
            int index = int.Parse(firstPartRes.Substring(dayOfMonth, 2), CultureInfo.InvariantCulture) + dayOfYear;
            string result = int.Parse(firstPartRes.Substring(index, 7), CultureInfo.InvariantCulture).ToString("X"); //Hex.
            return result;
        }

        /// <summary>
        /// Returns an empty string for any mode other than Service or Expert.
        /// </summary>
        private static string GenerateExpertKey(EnumUserModeTypes enumUserModeTypes)
        {
            string keyToReturn = string.Empty;

            //Always use UTC time.
            DateTime utcNow = DateTime.Now.ToUniversalTime();

            //Generate key that is based on UTC time:
            //Part 1 is dependent on day of week.
            //Part 2 is number of seconds in hex (present in all keys).
            string expertKeyPart1 = GenerateExpertKeyPart1(utcNow);
            string expertKeyPart2 = GenerateExpertKeyPart2(utcNow);

            if (enumUserModeTypes == EnumUserModeTypes.Service)
            {
                //This is a service key and will include a third part.
                string serviceKey = GenerateServiceKey(utcNow);
                keyToReturn = expertKeyPart1 + expertKeyPart2 + "&" + serviceKey;
            }
            else if (enumUserModeTypes == EnumUserModeTypes.Expert)
            {
                //This is expert key and will not include a third part.
                keyToReturn = expertKeyPart1 + expertKeyPart2;
            }
            return keyToReturn;
        }

        /// <summary>
        /// Default mode is accepted once the key is non-empty. Otherwise the prefix must match
        /// today's UTC prefix and the hex time must be strictly within 12 hours of now. Service
        /// mode also needs the part after the first '&amp;' to equal today's service code.
        /// </summary>
        public static Tuple<bool, EnumUserModeTypes> ValidateKey(string keyToValidate, EnumUserModeTypes enumUserModeTypes)
        {
            // the allowed time window for the key (they last for 12 hours)
            long defaultTimeout = 12 * 60 * 60;

            // Only emptiness is rejected here; a null key throws NullReferenceException.
            if (!(keyToValidate.Length > 0))
            {
                //Key is empty. Operation cannot proceed
                return Tuple.Create(false, enumUserModeTypes);
            }

            //Verify key is valid format - if it has no & it may be an expert key.
            string expertKey;
            string serviceKey;
            if (keyToValidate.Contains("&"))
            {
                //There is at least one & - only service keys are allowed.
                string[] keyParts = keyToValidate.Split('&');
                // Anything after a second '&' is ignored.
                expertKey = keyParts[0];
                serviceKey = keyParts[1];
            }
            else
            {
                //This looks like an expert key - validate it as such.
                expertKey = keyToValidate;
                serviceKey = string.Empty;
            }

            //Always use UTC time.
            DateTime utcNow = DateTime.Now.ToUniversalTime();

            if (enumUserModeTypes == EnumUserModeTypes.Default)
            {
                //Backup functionallity: in case the user got here with control mode DEFAULT_OPERATOR it means the key was validated 
                //earlier - just return.
                return Tuple.Create(true, EnumUserModeTypes.Default);
            }

            //One for of part 1 of the exper key is the same for every TDL device in the world at the time (not device dependent).
            string expertKeyPart1_MustMatch = GenerateExpertKeyPart1(utcNow);
            // A key shorter than two characters makes Substring throw ArgumentOutOfRangeException.
            string prefix = expertKey.Substring(0, 2); // First two characters
            bool expertKeyPart1Matches = (expertKeyPart1_MustMatch == prefix);

            //Part 2 of the expert key is seconds in hex.
            string expertKeyPart2 = expertKey.Substring(2); //-> Rest of characters
            long utcNowSecconds = ((DateTimeOffset)utcNow).ToUnixTimeSeconds();
            long expertKeyPart2Seconds = 0;
            // If the rest is not valid hex, TryParse leaves 0, which always fails the time window.
            long.TryParse(expertKeyPart2, System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out expertKeyPart2Seconds);

            //Make sure these calculations derived from the key will be in the right boundries also accpount for time deviation in the
            //system clock of client.
            long? minTimeAllowedToFailForExpertKey = expertKeyPart2Seconds - defaultTimeout;
            // Example: key time 6553F100 (1,700,000,000) accepts any current second from
            // 1,699,956,801 to 1,700,043,199.
            long? maxTimeAllowedToFailForExpertKey = expertKeyPart2Seconds + defaultTimeout;

            //Check if key is usable.
            bool timeCheck = (minTimeAllowedToFailForExpertKey < utcNowSecconds && utcNowSecconds < maxTimeAllowedToFailForExpertKey);

            bool isKeyValid = expertKeyPart1Matches && timeCheck;

            if (isKeyValid && enumUserModeTypes == EnumUserModeTypes.Service)
            {
                // The service code is recomputed for the current UTC date, not the time encoded in
                // the key.
                isKeyValid = GenerateServiceKey(utcNow) == serviceKey;
            }

            return Tuple.Create(isKeyValid, enumUserModeTypes);
        }
    }
}
