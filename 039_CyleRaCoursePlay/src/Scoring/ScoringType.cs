/*
 * Describes each scoring kind by a key plus fixed capability flags. Static lookups map a key to a
 * display name, a player count to the kinds allowed, and a key to a ScoringType instance.
 * Subclasses only pass fixed flags to a constructor, so a kind's behavior is set at construction
 * and read through readonly fields. ScoringMap builds one instance per key, and GetScoringType
 * hands out those shared instances, so the same key always yields the same object.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Scoring
{
    public class ScoringType
    {
        /// <summary>
        /// Display names by key. A key missing here gets an empty name from GetDisplayName.
        /// </summary>
        public static readonly IDictionary<ScoringTypeEnum, string> DisplayMap = new Dictionary<ScoringTypeEnum, string>
        {
            { ScoringTypeEnum.StrokePlay, "Stroke Play" },
            { ScoringTypeEnum.MatchPlay, "Match Play" },
            { ScoringTypeEnum.TeamFourball, "Fourball" },
            { ScoringTypeEnum.TeamFoursome, "Foursome/Alternate Shot" },
            { ScoringTypeEnum.TeamGreensome, "Greensome/Alternate Shot" },
            { ScoringTypeEnum.IndividualSkins, "Individual Skins" },
            { ScoringTypeEnum.TeamSkins, "Team Skins" },
            { ScoringTypeEnum.StandardStableford, "Standard Stableford" },
            { ScoringTypeEnum.ModifiedStableford, "Modified Stableford" },
        };

        /// <summary>
        /// Kinds offered for each player count from 1 to 4. Stroke play is open to every count,
        /// match play only to two players, and foursome and greensome only to four; any other count
        /// gets an empty list.
        /// </summary>
        public static readonly IDictionary<int, IList<ScoringTypeEnum>> PlayerCountScoringTypes =
            new Dictionary<int, IList<ScoringTypeEnum>>
            {
                { 1, new List<ScoringTypeEnum> { ScoringTypeEnum.StrokePlay } },
                { 2, new List<ScoringTypeEnum>
                    {
                        ScoringTypeEnum.StrokePlay,
                        ScoringTypeEnum.MatchPlay,
                        ScoringTypeEnum.IndividualSkins,
                        ScoringTypeEnum.StandardStableford,
                        ScoringTypeEnum.ModifiedStableford,
                    }
                },
                { 3, new List<ScoringTypeEnum>
                    {
                        ScoringTypeEnum.StrokePlay,
                        ScoringTypeEnum.TeamFourball,
                        ScoringTypeEnum.IndividualSkins,
                        ScoringTypeEnum.TeamSkins,
                        ScoringTypeEnum.StandardStableford,
                        ScoringTypeEnum.ModifiedStableford,
                    }
                },
                { 4, new List<ScoringTypeEnum>
                    {
                        ScoringTypeEnum.StrokePlay,
                        ScoringTypeEnum.TeamFourball,
                        ScoringTypeEnum.TeamFoursome,
                        ScoringTypeEnum.TeamGreensome,
                        ScoringTypeEnum.IndividualSkins,
                        ScoringTypeEnum.TeamSkins,
                        ScoringTypeEnum.StandardStableford,
                        ScoringTypeEnum.ModifiedStableford,
                    }
                },
            };

        /// <summary>
        /// One instance per key, created when the class is first used. Every key in DisplayMap has
        /// an entry here.
        /// </summary>
        public static readonly IDictionary<ScoringTypeEnum, ScoringType> ScoringMap = new Dictionary<ScoringTypeEnum, ScoringType>
        {
            { ScoringTypeEnum.StrokePlay, new StrokePlayScoringType() },
            { ScoringTypeEnum.MatchPlay, new MatchPlayScoringType() },
            { ScoringTypeEnum.TeamFourball, new TeamFourballScoringType() },
            { ScoringTypeEnum.TeamFoursome, new TeamFoursomeScoringType() },
            { ScoringTypeEnum.TeamGreensome, new TeamGreensomeScoringType() },
            { ScoringTypeEnum.IndividualSkins, new IndividualSkinsScoringType() },
            { ScoringTypeEnum.TeamSkins, new TeamSkinsScoringType() },
            { ScoringTypeEnum.StandardStableford, new StandardStablefordScoringType() },
            { ScoringTypeEnum.ModifiedStableford, new ModifiedStablefordScoringType() },
        };

        /// <summary>
        /// TryGetValue leaves result null on a miss, so an unknown key yields an empty string
        /// rather than null.
        /// </summary>
        public static string GetDisplayName(ScoringTypeEnum typeEnum)
        {
            string result;
            DisplayMap.TryGetValue(typeEnum, out result);
            return result ?? "";
        }

        /// <summary>
        /// For a known count this returns the shared list itself, so changing it changes later
        /// results. Unknown counts, such as 0 or 5, get a fresh empty list.
        /// </summary>
        public static IList<ScoringTypeEnum> GetSupportedScorings(int playerCount)
        {
            IList<ScoringTypeEnum> scoringTypeEnum;
            PlayerCountScoringTypes.TryGetValue(playerCount, out scoringTypeEnum);
            return scoringTypeEnum ?? new List<ScoringTypeEnum>();
        }

        /// <summary>
        /// Throws a plain Exception naming the key when it has no instance, for example an int cast
        /// to the enum that is outside its values.
        /// </summary>
        public static ScoringType GetScoringType(ScoringTypeEnum typeEnum)
        {
            ScoringType type;
            if (ScoringMap.TryGetValue(typeEnum, out type))
                return type;
            else
                throw new Exception(string.Format("Unsupported game type {0}", typeEnum));
        }

        public readonly ScoringTypeEnum Key;
        public readonly bool IsTeamEvent;
        public readonly bool IsSkinsEvent;
        public readonly bool IsAlternateShot;
        public readonly bool IsAllowPickups;
        public readonly bool IsAllowCarryover;
        public readonly bool IsAllowHandicapPercentage;
        public readonly bool IsAllowStatTracking;

        /// <summary>
        /// Short form for kinds that are neither skins nor alternate shot: carryover is off, and
        /// handicap percentage and stat tracking are on. Match play passes (MatchPlay, false, true)
        /// and so gets pickups allowed.
        /// </summary>
        protected ScoringType(
            ScoringTypeEnum key,
            bool isTeamEvent,
            bool isAllowPickups) : this(key, isTeamEvent, isAllowPickups, false, false, false, true, true)
        {
        }

        /// <summary>
        /// The argument order is key, team, pickups, skins, alternate shot, carryover, handicap
        /// percentage, stat tracking. This differs from the field order, so positional calls must
        /// follow it.
        /// </summary>
        public ScoringType(
            ScoringTypeEnum key,
            bool isTeamEvent,
            bool isAllowPickups,
            bool isSkinsEvent,
            bool isAlternateShot,
            bool isAllowCarryover,
            bool isAllowHandicapPercentage,
            bool isAllowStatTracking)
        {
            this.Key = key;
            this.IsTeamEvent = isTeamEvent;
            this.IsSkinsEvent = isSkinsEvent;
            this.IsAlternateShot = isAlternateShot;
            this.IsAllowPickups = isAllowPickups;
            this.IsAllowCarryover = isAllowCarryover;
            this.IsAllowHandicapPercentage = isAllowHandicapPercentage;
            this.IsAllowStatTracking = isAllowStatTracking;
        }

        /// <summary>
        /// By default the name comes from DisplayMap through Key, and an unknown key gives an empty
        /// string.
        /// </summary>
        public virtual string GetDisplayName()
        {
            return GetDisplayName(this.Key);
        }
    }
}
