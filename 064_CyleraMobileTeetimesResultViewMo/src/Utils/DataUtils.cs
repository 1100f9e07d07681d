/*
 * Static helpers that turn search dates, hour numbers, player rules and rate sets into values the
 * tee-time results screens show or filter by. CorrectFilterDate is the only one with side effects:
 * it can push a new date into the filters provider and report it through a callback. The
 * PlayerRule extensions all switch over the same enumeration, and FormattedGolfersFull combines
 * IsMultiPlayer with FormattedGolfers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.Enumerations;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class DataUtils
    {
        /// <summary>
        /// Moves a search date that is today or earlier to today at midnight. It moves to tomorrow
        /// instead once the current hour reaches config.EndOffNightHour, unless the date's seconds
        /// are zero. For example, at 21:00 with EndOffNightHour 20, a past date carrying 5 seconds
        /// becomes tomorrow at midnight. That date goes to SetActiveSearch(date, false) and then to
        /// OnDateCorrected. A later date skips the provider and the callback.
        /// </summary>
        public static DateTime CorrectFilterDate(
            DateTime date,
            Cylera.Mobile.TeetimesResult.Providers.IConfigurationProvider config,
            Cylera.Mobile.TeetimesResult.Providers.ITeetimesFiltersProvider filters,
			Action<DateTime> OnDateCorrected = null)
        {            
            // Clear out any previous time, So we get just the day.
            date = new DateTime(date.Year, date.Month, date.Day, 0, 0, date.Second);

            var now = DateTime.Now;
            if (date.Year <= now.Year && date.DayOfYear <= now.DayOfYear)
            {
                // The reset above keeps the seconds, so they act as a marker: zero is read as a
                // user-chosen date, which blocks the jump to tomorrow.
                var isChangedByUser = date.Second == 0;
                date = (now.Hour >= config.EndOffNightHour && !isChangedByUser) ?
                        now.AddDays(1) : now;

                date = new DateTime(date.Year, date.Month, date.Day, 0, 0,0);
                filters.SetActiveSearch(date,false);
				OnDateCorrected?.Invoke(date);
			}
            
            // Correct to date with time zero.
            return date;
        }

        /// <summary>
        /// Clamps to 0..24 and prints hh:mm, so 7 gives "07:00" and -3 gives "00:00". A 24-hour
        /// TimeSpan would print "00:00" because hh shows only the hours within a day, so 24 becomes
        /// 23:59.
        /// </summary>
        public static string ConvertHourToString(int hour)
        {
            // Aligned hour just in case.
            hour = hour < 0 ? 0 : hour > 24 ? 24 : hour;

            var indexedTime = new TimeSpan(hour, 0, 0);
            if (hour == 24)
            {
                indexedTime = new TimeSpan(23, 59, 0);
            }
            return string.Format("{0:hh\\:mm}", indexedTime);
        }

        /// <summary>
        /// Only None and SuitsOne are single-player; every other value, listed or not, gives true.
        /// </summary>
        public static bool IsMultiPlayer(this PlayerRule rule)
        {
            switch (rule)
            {
                case PlayerRule.None:
                case PlayerRule.SuitsOne:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the largest group size the rule allows: 0 for None, the highest count named for
        /// one to three, and 4 for the four-player rules and any unlisted value.
        /// </summary>
        public static int AvailableTeetimes(this PlayerRule rule)
        {
            switch (rule)
            {
                case PlayerRule.None:
                    return 0;
                case PlayerRule.SuitsOne:
                    return 1;
                case PlayerRule.SuitsTwo:
                case PlayerRule.SuitsOneOrTwo:
                    return 2;
                case PlayerRule.SuitsThree:
                case PlayerRule.SuitsOneOrThree:
                case PlayerRule.SuitsTwoOrThree:
                case PlayerRule.SuitsOneTwoOrThree:
                    return 3;
                default:
                    return 4;
            }
        }

        /// <summary>
        /// The short form uses "|" for choices that skip a count and "-" for a span, so
        /// SuitsOneTwoOrFour gives "1|2|4" or "1, 2 or 4". Unlisted values get the 1-4 label.
        /// </summary>
        public static string FormattedGolfers(this PlayerRule rule, bool useShortFormat=false)
        {
            switch (rule)
            {
                case PlayerRule.None:
                    return useShortFormat ? "-" : "None";
                case PlayerRule.SuitsOne:
                    return "1";
                case PlayerRule.SuitsTwo:
                    return "2";
                case PlayerRule.SuitsOneOrTwo:
                    return useShortFormat ? "1-2" : "1 - 2";
                case PlayerRule.SuitsThree:
                    return "3";
                case PlayerRule.SuitsOneOrThree:
                    return useShortFormat ? "1|3" : "1 or 3";
                case PlayerRule.SuitsTwoOrThree:
                    return useShortFormat ? "2-3" : "2 - 3";
                case PlayerRule.SuitsOneTwoOrThree:
                    return useShortFormat ? "1-3" : "1 - 3";
                case PlayerRule.SuitsFour:
                    return "4";
                case PlayerRule.SuitsOneOrFour:
                    return useShortFormat ? "1|4" : "1 or 4";
                case PlayerRule.SuitsTwoOrFour:
                    return useShortFormat ? "2|4" : "2 or 4";
                case PlayerRule.SuitsOneTwoOrFour:
                    return useShortFormat ? "1|2|4" : "1, 2 or 4";
                case PlayerRule.SuitsThreeOrFour:
                    return useShortFormat ? "3-4" : "3 - 4";
                case PlayerRule.SuitsOneThreeOrFour:
                    return useShortFormat ? "1|3|4" : "1, 3 or 4";
                case PlayerRule.SuitsTwoThreeOrFour:
                    return useShortFormat ? "2-4" : "2 - 4";
                default:
                    return useShortFormat ? "1-4" : "1 - 4";
            }
        }

        /// <summary>
        /// SuitsOneOrTwo gives "1 - 2 Golfers", SuitsOne gives "1 Golfer" and None gives "None
        /// Golfer".
        /// </summary>
        public static string FormattedGolfersFull(this PlayerRule rule, bool useShortFormat = false)
        {
            var mult = rule.IsMultiPlayer();
            var s = FormattedGolfers(rule, useShortFormat);
            var extra = mult ? "Golfers" : "Golfer";
            return s + " " + extra;
        }

        public static string FormattedTransportation(this TeeTimeRate rate)
        {
            return rate.TransportationType.GetText();
        }

        /// <summary>
        /// When the set has more rates, its distinct hole counts are sorted and joined. Rates of
        /// 18, 9 and 18 holes give "9/18 Holes", and rateList becomes a lazily evaluated 9, 18.
        /// Otherwise the display rate's count is used alone. A null set or a count that is not
        /// positive returns "-" and leaves rateList null.
        /// </summary>
        public static string FormattedHoles(this TeeTimeRateset rate, out IEnumerable<int> rateList)
        {
            rateList = null;
            if (rate?.HasMoreRates ?? false)
            {
                rateList = rate?.Rates?.Select(r => r.HoleCount);
                rateList = rateList?.Distinct()?.OrderBy(r => r);                
                return $@"{string.Join(@"/", rateList)} Holes";
            }
            var def = rate?.DisplayRate?.HoleCount ?? 0;
            if (def > 0)
            {
                rateList = new List<int> { def };
                return $@"{def} Holes";
            }
            return "-";
        }
    }
}
