/*
 * Supplies the lookup data the profile screen needs to turn model enums into display text and to
 * bound its inputs. For gender, skill level, golf frequency and play style it keeps an ordered
 * list of selectable values and a dictionary from each value to a Resource string. For skill
 * level, golf frequency, play style and gender, a getter returns null for any value the dictionary
 * lacks. SocialProfileUtil and ErrorMessageUtil read these getters and the InputFieldError
 * template. Every member is a public static field, so the lists, maps, limits and template are
 * shared and can be replaced at runtime.
 */
using System;
using System.Collections.Generic;
using Cylera.Social.Model;
using CyleRa.Mobile.Models.Enumerations;
using static Cylera.Social.Model.PlayStyle;

namespace CyleRa.Social.ViewModels.ProfileScreen.Util
{
    public static class ResourceUtil
    {
        // UI Constraints
        public static int NameFieldMaxCharCount = 50;
        /// <summary>
        /// These limits are plain mutable ints that nothing in this class enforces.
        /// </summary>
        public static int CityFieldMaxCharCount = 100;
        public static int AboutMeFieldMaxCharCount = 280;
        /// <summary>
        /// These match the literal numbers in Resource.AverageScoreError but are not linked to
        /// them.
        /// </summary>
        public static int AverageScoreMinValue = 54;
        public static int AverageScoreMaxValue = 130;

        /// <summary>
        /// This is a delegate field rather than a method, so it can be reassigned. For example,
        /// "first name" gives "A valid first name is required."
        /// </summary>
        public static Func<string, string> InputFieldError = (fieldName) => $"A valid {fieldName} is required.";

        // Gender

        public static IList<Gender> GendersList = new List<Gender>()
        {
            Gender.Male,
            Gender.Female
        };

        /// <summary>
        /// As an extension method on Gender, this returns the label from GendersMap, or null for
        /// any value other than Male and Female.
        /// </summary>
        public static string GetGenderString(this Gender gender)
        {
            if (GendersMap.ContainsKey(gender))
                return GendersMap[gender];

            return null;
        }

        /// <summary>
        /// The labels are read from Resource once, when this class is first initialised.
        /// </summary>
        public static IDictionary<Gender, string> GendersMap = new Dictionary<Gender, string>()
        {            
            { Gender.Male,  Resource.GenderMale},
            { Gender.Female,  Resource.GenderFemale}
        };

        /// <summary>
        /// Multiplies by 10, rounds to the nearest whole number and divides back, keeping one
        /// decimal. For example, 12.34 becomes 123.4, then 123, then 12.3. Math.Round rounds
        /// midpoints to even, so 0.25 becomes 2.5, then 2, then 0.2.
        /// </summary>
        public static float DecimateHandicapValue(float v) => (float)Math.Round(v * 10) / 10;

        /// <summary>
        /// Gender.Female gets the female bounds; every other value, including any undefined one,
        /// gets the male bounds.
        /// </summary>
        public static (float, float) GetHandicapRange(Gender gender)
        {
            if (gender == Gender.Female)
                return (Resource.HandicapFemaleMin, Resource.HandicapFemaleMax);
            else
                return (Resource.HandicapMaleMin, Resource.HandicapMaleMax);
        }

        // SkillLevel

        public static IList<SkillLevel> SkillLevelList = new List<SkillLevel>()
        {            
            SkillLevel.Beginner,
            SkillLevel.Duffer,
            SkillLevel.Intermediate,
            SkillLevel.Advanced,
            SkillLevel.LocalLegend,
            SkillLevel.TournamentChamp
        };

        /// <summary>
        /// The list above omits Undefined, so it offers six values, while this map also labels
        /// Undefined as "Unspecified".
        /// </summary>
        public static IDictionary<SkillLevel, string> SkillLevelMap = new Dictionary<SkillLevel, string>()
        {            
            { SkillLevel.Undefined, Resource.DefaultUnspecified},
            { SkillLevel.Beginner,  Resource.SkillLevelBeginner},
            { SkillLevel.Duffer, Resource.SkillLevelDuffer },
            { SkillLevel.Intermediate, Resource.SkillLevelIntermediate },
            { SkillLevel.Advanced, Resource.SkillLevelAdvanced },
            { SkillLevel.LocalLegend, Resource.SkillLevelLocalLegend },
            { SkillLevel.TournamentChamp, Resource.SkillLevelTournamentChamp }
        };

        /// <summary>
        /// Returns null for a value missing from the map, which SocialProfileUtil.GetSkillLevel
        /// passes straight through.
        /// </summary>
        public static string GetSkillLevelString(SkillLevel skillLevel)
        {
            if (SkillLevelMap.ContainsKey(skillLevel))
                return SkillLevelMap[skillLevel];

            return null;
        }

        // GolfFrequency

        public static IList<GolfFrequency> GolfFrequencyList = new List<GolfFrequency>()
        {            
            GolfFrequency.FewTimesPerWeek,
            GolfFrequency.OncePerWeek,
            GolfFrequency.OncePerMonth,
            GolfFrequency.OnceEveryThreeMonths,
            GolfFrequency.OncePerYear
        };

        /// <summary>
        /// Like SkillLevelMap, this also covers Undefined, which GolfFrequencyList leaves out.
        /// </summary>
        public static IDictionary<GolfFrequency, string> GolfFrequencyMap = new Dictionary<GolfFrequency, string>()
        {            
            { GolfFrequency.Undefined, Resource.DefaultUnspecified},
            { GolfFrequency.FewTimesPerWeek, Resource.GolfFrequencyFewTimesPerWeek },
            { GolfFrequency.OncePerWeek, Resource.GolfFrequencyOncePerWeek },
            { GolfFrequency.OncePerMonth, Resource.GolfFrequencyOncePerMonth },
            { GolfFrequency.OnceEveryThreeMonths, Resource.GolfFrequencyOnceEveryThreeMonths },
            { GolfFrequency.OncePerYear, Resource.GolfFrequencyOncePerYear }
        };

        /// <summary>
        /// Returns null for any value the map lacks.
        /// </summary>
        public static string GetGolfFrequencyString(GolfFrequency golfFrequency)
        {
            if (GolfFrequencyMap.ContainsKey(golfFrequency))
                return GolfFrequencyMap[golfFrequency];

            return null;
        }

        // PlayStyle

        public static IList<PlayStyle.Option> PlayStyleList = new List<PlayStyle.Option>()
        {            
            Option.Competitive,
            Option.Friendly,
            Option.Wager,
            Option.Drinks,
            Option.TeamPlay,
            Option.Couples,
            Option.Mulligans
        };

        /// <summary>
        /// Only this map contains Unspecified. The order of PlayStyleList, not this map, sets the
        /// order of labels in GetPlayStyle's joined text.
        /// </summary>
        public static IDictionary<PlayStyle.Option, string> PlayStyleMap = new Dictionary<Option, string>()
        {            
            { Option.Unspecified, Resource.PlayStyleUnspecified},
            { Option.Competitive, Resource.PlayStyleCompetitive },
            { Option.Friendly, Resource.PlayStyleFriendly },
            { Option.Wager, Resource.PlayStyleWager },
            { Option.Drinks, Resource.PlayStyleDrinks },
            { Option.TeamPlay, Resource.PlayStyleTeamPlay },
            { Option.Couples, Resource.PlayStyleCouples },
            { Option.Mulligans, Resource.PlayStyleMulligans }
        };

        /// <summary>
        /// Returns null for any option the map lacks.
        /// </summary>
        public static string GetPlayStyleString(PlayStyle.Option playStyle)
        {
            if (PlayStyleMap.ContainsKey(playStyle))
                return PlayStyleMap[playStyle];

            return null;
        }

        // Postal Code
        // List of Countries by ISO code, for which we enable the "State or Province" field
        public static string[] FirstCountries = new[] { "US", "ENG", "IE", "NIR", "SCT", "WLS" };
        /// <summary>
        /// The HashSet copies FirstCountries when it is built, so later edits to that array do not
        /// reach this set. The default comparer is case-sensitive, so lookups must use the same
        /// upper-case codes.
        /// </summary>
        public static ISet<string> StateProvinceEnabledForCountries = new HashSet<string>(FirstCountries);

        /// <summary>
        /// This set is independent of the state set, so a code can be in both, as "IE" is. Lookups
        /// here are also case-sensitive.
        /// </summary>
        public static ISet<string> PostalCodeDisabledForCountries = new HashSet<string>(new [] { "AO", "AG", "AW", "BS", "BZ", "BJ", "BW", "BF", "BI", "CM", "CF", "KM", "CG", "CD", "CK", "CI", "DJ", "DM", "GQ", "ER", "FJ", "TF", "GM", "GH", "GD", "GN", "GY", "HK", "IE", "JM", "KE", "KI", "MO", "MW", "ML", "MR", "MU", "MS", "NR", "AN", "NU", "KP", "PA", "QA", "RW", "KN", "LC", "ST", "SA", "SC", "SL", "SB", "SO", "ZA", "SR", "SY", "TZ", "TL", "TK", "TO", "TT", "TV", "UG", "AE", "VU", "YE", "ZW" });
    }
}
