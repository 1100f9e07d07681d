/*
 * Turns profile model objects into the strings and flags the profile screen displays. A null
 * profile or null field falls back to a Resource default or false. The ProfileDetails overloads do
 * the work, and the obsolete SocialProfile overloads cast and forward to them. Skill level, golf
 * frequency and play style go through ResourceUtil's maps. IsProfileIncomplete combines several of
 * these checks to decide whether enough fields are missing.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.ProfileScreen.Util
{
    public static class SocialProfileUtil
    {
        // ProfileDetails 

        public static bool IsPrivate(ProfileDetails profileDetails) => profileDetails?.IsPrivate ?? false;

        /// <summary>
        /// A null profile, or a null flag, counts as not accepting requests.
        /// </summary>
        public static bool AcceptsFriendRequests(ProfileDetails profileDetails) => profileDetails?.FriendRequestsAccepted ?? false;

        /// <summary>
        /// This yields the enum's default value when the profile or its relationship is null.
        /// </summary>
        public static ProfileRelationshipType GetRelationship(ProfileDetails profileDetails) => profileDetails?.Relationship?.Type ?? default;

        /// <summary>
        /// Tries Name first, then "FirstName LastName" trimmed, then Resource.DefaultName. For
        /// example, Name null, FirstName null and LastName "Lee" gives " Lee", trimmed to "Lee".
        /// The result then goes through FormattedTextHelper.UppercaseFirst.
        /// </summary>
        public static string GetName(ProfileDetails socialProfile)
        {
            var name = socialProfile?.Name;

            if (string.IsNullOrEmpty(name))
            {
                var firstName = socialProfile?.FirstName ?? string.Empty;
                var lastName = socialProfile?.LastName ?? string.Empty;
                name = $"{firstName} {lastName}".Trim();
            }

            // This is reached when both name parts are null or empty, since the trimmed join is
            // then empty.
            if (string.IsNullOrEmpty(name))
                name = Resource.DefaultName;

            return FormattedTextHelper.UppercaseFirst(name);
        }

        /// <summary>
        /// All formatting is left to FormattedTextHelper.
        /// </summary>
        public static string GetLocation(Location location) => FormattedTextHelper.FormatLocation(location);

        /// <summary>
        /// A null profile, zero or a negative count all show Resource.DefaultValue; for example, 3
        /// shows "3" and 0 shows "-".
        /// </summary>
        public static string GetFriendCount(ProfileDetails profileDetails)
        {
            var friendCount = profileDetails?.FriendCount ?? 0; 
            if (friendCount > 0)
                return friendCount.ToString();
            else
                return Resource.DefaultValue;
        }

        /// <summary>
        /// Any null along the chain counts as zero, so it shows the same dash as zero bookings.
        /// </summary>
        public static string GetRoundsBooked(ProfileDetails profileDetails)
        {
            var roundsBooked = profileDetails?.BookingMetrics?.Data?.TotalReservationsBooked ?? 0;
            if (roundsBooked > 0)
                return roundsBooked.ToString();
            else
                return Resource.DefaultValue;
        }

        /// <summary>
        /// This always gives exactly one decimal, using the current culture's separator; for
        /// example, 12.34f becomes "12.3", or "12,3" where the comma is the decimal mark.
        /// </summary>
        public static string ConvertToString(this float value)
        {
            return value.ToString("0.0", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Set useDefaultIfNull to false to get null instead of the dash, for example to tell a
        /// missing score from one that is set.
        /// </summary>
        public static string GetAverageScore(SocialProfile socialProfile, bool useDefaultIfNull = true)
        {
            if (socialProfile?.AverageScore != null)
                return socialProfile.AverageScore.Value.ToString();

            return useDefaultIfNull ? Resource.DefaultValue : null;
        }

        /// <summary>
        /// A SkillLevel that ResourceUtil's map lacks returns null even when useDefaultIfNull is
        /// true; only a null profile or a null field gets the default.
        /// </summary>
        public static string GetSkillLevel(SocialProfile socialProfile, bool useDefaultIfNull = true)
        {
            if (socialProfile != null)
            {
                if (socialProfile.SkillLevel != null)
                {
                    SkillLevel skillLevel = socialProfile.SkillLevel.Value;
                    return ResourceUtil.GetSkillLevelString(skillLevel);
                }                
            }

            return useDefaultIfNull ? Resource.DefaultUnspecified : null;
        }

        public static string GetGolfFrequency(SocialProfile socialProfile, bool useDefaultIfNull = true)
        {
            if (socialProfile != null)
            {
                if (socialProfile.GolfFrequency != null)
                {
                    GolfFrequency golfFrequency = socialProfile.GolfFrequency.Value;
                    return ResourceUtil.GetGolfFrequencyString(golfFrequency);
                }
            }

            return useDefaultIfNull ? Resource.DefaultUnspecified : null;
        }

        /// <summary>
        /// Unspecified shows only its own label. Otherwise each option in PlayStyleList for which
        /// HasOption is true is added in list order and joined with ", ". If none match, the result
        /// is an empty string rather than the default.
        /// </summary>
        public static string GetPlayStyle(SocialProfile socialProfile, bool useDefaultIfNull = true)
        {
            if (socialProfile != null)
            {
                if (socialProfile.PlayStyle != null)
                {
                    PlayStyle playStyle = socialProfile.PlayStyle.Value;
                    IList<string> combinedPlayStyle = new List<string>();
                    if (playStyle.Value == PlayStyle.Option.Unspecified)
                    {
                        combinedPlayStyle.Add(ResourceUtil.GetPlayStyleString(PlayStyle.Option.Unspecified));
                    }                    
                    else
                    {
                        foreach (PlayStyle.Option styleOption in ResourceUtil.PlayStyleList)
                        {
                            if (playStyle.HasOption(styleOption))
                            {
                                combinedPlayStyle.Add(ResourceUtil.GetPlayStyleString(styleOption));
                            }
                        }
                    }
                    
                    return string.Join(", ", combinedPlayStyle);
                }
            }

            return useDefaultIfNull ? Resource.DefaultUnspecified : null;
        }

        /// <summary>
        /// Counts seven fields that are empty or null; GetName and GetLocation are checked through
        /// their formatted output. A null profile is counted field by field through the ?.
        /// operators.
        /// </summary>
        public static bool IsProfileIncomplete(SocialProfile socialProfile)
        {
            int emptyValues = 0;
            if (string.IsNullOrEmpty(GetName((ProfileDetails)socialProfile)))
                emptyValues++;
            if (string.IsNullOrEmpty(GetLocation(socialProfile?.Location)))
                emptyValues++;
            if (string.IsNullOrEmpty(socialProfile?.Biography))
                emptyValues++;
            if (socialProfile?.AverageScore == null)
                emptyValues++;
            if (socialProfile?.SkillLevel == null)
                emptyValues++;
            if (socialProfile?.GolfFrequency == null)
                emptyValues++;
            if (socialProfile?.PlayStyle == null)
                emptyValues++;

            // The threshold of 0.5 means four or more of the seven: 3/7 is about 0.43 and returns
            // false, while 4/7 is about 0.57 and returns true.
            return (emptyValues / 7.0f) >= 0.5f;
        }

        /// <summary>
        /// Each obsolete overload casts to ProfileDetails and calls the matching overload above, so
        /// both give the same results.
        /// </summary>
        [Obsolete("Use `bool IsPrivate(ProfileDetails profileDetails)` instead.")]
        public static bool IsPrivate(SocialProfile socialProfile) => IsPrivate((ProfileDetails)socialProfile);

        [Obsolete("Use `bool AcceptsFriendRequests(ProfileDetails profileDetails)` instead.")]
        public static bool AcceptsFriendRequests(SocialProfile socialProfile) => AcceptsFriendRequests((ProfileDetails)socialProfile);

        [Obsolete("Use `ProfileRelationshipType GetRelationship(ProfileDetails profileDetails)` instead.")]
        public static ProfileRelationshipType GetRelationship(SocialProfile socialProfile) => GetRelationship((ProfileDetails)socialProfile);

        [Obsolete("Use `string GetName(ProfileDetails profileDetails)` instead.")]
        public static string GetName(SocialProfile socialProfile) => GetName((ProfileDetails)socialProfile);

        [Obsolete("Use `string GetFriendCount(ProfileDetails profileDetails)` instead.")]
        public static string GetFriendCount(SocialProfile socialProfile) => GetFriendCount((ProfileDetails)socialProfile);

        [Obsolete("Use `string GetRoundsBooked(ProfileDetails profileDetails)` instead.")]
        public static string GetRoundsBooked(SocialProfile socialProfile) => GetRoundsBooked((ProfileDetails)socialProfile);
    }
}
