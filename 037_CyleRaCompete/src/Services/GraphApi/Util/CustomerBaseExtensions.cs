/*
 * Provides name, initials, short-name and gender helpers for graph customer records and
 * leaderboard entries. Most of the text work is delegated to CommonTextUtil. For leaderboard
 * entries, the attached PlayerProfile is preferred and DisplayName is the fallback. The gender
 * methods convert between the graph Gender enum and the mobile model enum.
 */
using System.Linq;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class CustomerBaseExtensions
    {
        /// <summary>
        /// A null customer passes null first and last names through to CommonTextUtil.GetName.
        /// </summary>
        public static string GetName(this CustomerBase customerBase) => CommonTextUtil.GetName(customerBase?.FirstName, customerBase?.LastName);
        /// <summary>
        /// Splits the full name with CommonTextUtil.GetNames and overwrites both name fields; a
        /// null customer is left untouched.
        /// </summary>
        public static void SetName(this CustomerBase customerBase, string fullName) 
        {
            if (customerBase is null) return;

            CommonTextUtil.GetNames(fullName, out var firstName, out var lastName);

            customerBase.FirstName = firstName;
            customerBase.LastName = lastName;
        }

        /// <summary>
        /// Returns null for a null customer or when GetName yields null; otherwise it returns the
        /// Initials of the combined name.
        /// </summary>
        public static string GetInitials(this CustomerBase customerBase)
        {
            if (customerBase is null) return null;

            var name = customerBase.GetName();
            if (name is null) return null;

            return name.Initials();
        }

        /// <summary>
        /// Initials from the profile take priority; without a profile, the raw DisplayName string
        /// is used.
        /// </summary>
        public static string GetInitials(this IndividualLeaderBoardEntryBase entry)
        {
            if (entry.PlayerProfile != null)
                return entry.PlayerProfile.GetInitials();

            var name = entry.DisplayName;
            if (name is null) return null;

            return name.Initials();
        }

        /// <summary>
        /// Abbreviates the first name to one initial and keeps the first word of the last name. For
        /// example, first "mary ann" and last "smith jones" give "M." plus Capitalize("smith").
        /// When one of the names is blank, the other goes to CommonTextUtil.GetShortName on its
        /// own.
        /// </summary>
        public static string GetShortName(this CustomerBase customerBase)
        {
            try
            {
                var firstName = customerBase.FirstName;
                firstName = CommonTextUtil.DeleteExtraSpaces(firstName);

                var lastName = customerBase.LastName;
                lastName = CommonTextUtil.DeleteExtraSpaces(lastName);

                if (string.IsNullOrWhiteSpace(lastName)) return CommonTextUtil.GetShortName(firstName);
                if (string.IsNullOrWhiteSpace(firstName)) return CommonTextUtil.GetShortName(lastName);

                var firstParts = firstName.Split(' ');
                // Every first-name part is turned into an upper-case letter with a dot, but only
                // the first element is used below.
                var firstTrimmed = firstParts.Select(x => $"{x.Substring(0, 1).ToUpper()}.").ToList();
                var lastTrimmed = CommonTextUtil.Capitalize(lastName.Split(' ')[0]);
                var first = firstTrimmed[0];
                var shortName = $"{first} {lastTrimmed}";
                return shortName.Trim();
            }
            catch
            {
                // Any exception here, such as a null customer or Substring on an empty part, falls
                // back to shortening the full name; GetName copes with a null customer.
                return CommonTextUtil.GetShortName(customerBase.GetName());
            }
        }

        /// <summary>
        /// Mirrors the entry overload of GetInitials, with DisplayName going through the string
        /// GetShortName extension.
        /// </summary>
        public static string GetShortName(this IndividualLeaderBoardEntryBase entry)
        {
            if (entry.PlayerProfile != null)
                return entry.PlayerProfile.GetShortName();

            var name = entry.DisplayName;
            if (name is null) return null;

            return name.GetShortName();
        }

        /// <summary>
        /// NotSpecified is labelled "Undefined"; any value outside the three listed cases gives an
        /// empty string.
        /// </summary>
        public static string GetGenderName(this Gender gender)
        {
            switch (gender)
            {
                case Gender.Male:
                    return "Male";
                case Gender.Female:
                    return "Female";
                case Gender.NotSpecified:
                    return "Undefined";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only Male and Female map across; NotSpecified and any other value become Male.
        /// </summary>
        public static Mobile.Models.Enumerations.Gender ToGender(this Gender gender)
        {
            switch (gender)
            {
                case Gender.Male:
                    return Mobile.Models.Enumerations.Gender.Male;

                case Gender.Female:
                    return Mobile.Models.Enumerations.Gender.Female;
            }

            return Mobile.Models.Enumerations.Gender.Male;
        }

        /// <summary>
        /// Reverse mapping; any mobile value other than Male or Female also becomes Male.
        /// </summary>
        public static Gender ToGender(this Mobile.Models.Enumerations.Gender gender)
        {
            switch (gender)
            {
                case Mobile.Models.Enumerations.Gender.Male:
                    return Gender.Male;

                case Mobile.Models.Enumerations.Gender.Female:
                    return Gender.Female;
            }

            return Gender.Male;
        }
    }
}
