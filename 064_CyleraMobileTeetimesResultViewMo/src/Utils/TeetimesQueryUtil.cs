/*
 * Builds tee-time search queries for one facility, runs them, and turns the returned rate sets
 * into display items for a results list. LoadTeetimesAvailableAsync drives the flow:
 * GetTeeTimesPredicate shapes the request from filters and config, and GetApiResultsAsync sends
 * it. When the alternate workflow is enabled, trade-time offers are fetched alongside.
 * IncludeAlternateTeetimeIfNeededAsync then folds matching offers into each rate set as alternate
 * rates, changing the rate objects in place. ToItemResultList maps the result into items, hot
 * deals and eligible promoted campaigns. The mapping must run after the alternates are added,
 * because it picks the item type from the display rate's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.Details;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.Enumerations;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    /// <summary>
    /// The teetimes query util.
    /// </summary>
    public static class TeetimesQueryUtil
    {
        /// <summary>
        /// The get tee times predicate.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="filters">The filters.</param>
        /// <param name="config">The config.</param>
        /// <param name="hotdealOnly">The hotdealOnly optional parameter used for search.</param>
        /// <param name="minDate">The min date.</param>
        /// <param name="maxDate">The max date.</param>
        /// <returns>The <see cref="TeeTimesPredicate"/>.</returns>
        public static TeeTimesPredicate GetTeeTimesPredicate(long facilityId, ITeetimesFiltersProvider filters, IConfigurationProvider config, DateTime? minDate = null, DateTime? maxDate = null, bool? hotdealOnly = null, int pageSize = 800)
        {
            // The facility id goes into the predicate as text, like every other numeric filter
            // below.
            var facilityid = facilityId.ToString();
            // An explicit hotdealOnly argument wins over the saved filter, so a caller can force
            // hot deals on or off for one search.
            var hotDealsOnly = hotdealOnly ?? filters.HotDealsOnly;

            var search = minDate ?? filters.ActiveSearchDate;

            // The start of the window is the search date after DataUtils adjusts it against config
            // and filters, and both the min and max strings derive from this value.
            var mindateCorrected = DataUtils.CorrectFilterDate(search, config, filters);
            // The format drops seconds, so a corrected start of 14:30:45 is sent as 14:30.
            var mindate = $"{mindateCorrected:yyyy-MM-ddTHH:mm}";
            // The end of the window is the last second of either the given maxDate's day or the
            // corrected start's day. With no maxDate and a start at 14:30, the end becomes
            // 23:59:59 of that same day.
            var maxdateTemp = maxDate != null ? new DateTime(maxDate.Value.Year, maxDate.Value.Month, maxDate.Value.Day, 23, 59, 59) : new DateTime(mindateCorrected.Year, mindateCorrected.Month, mindateCorrected.Day, 23, 59, 59);
            // Minutes-only formatting turns the 23:59:59 end into 23:59. The second branch is
            // taken only when that end is not after the corrected start.
            var maxdate = maxdateTemp > mindateCorrected
                              ? $"{maxdateTemp:yyyy-MM-ddTHH:mm}"
                              : $"{maxDate.Value.AddDays(1).AddSeconds(-1):yyyy-MM-ddTHH:mm}";

            var mintime = filters.MinHour;

            var maxtime = filters.MaxHour;

            // A zero or negative hour leaves the bound null, so the predicate carries no time
            // limit on that side.
            var mintimeTxt = mintime > 0 ? DataUtils.ConvertHourToString(mintime) : default;
            var maxtimeTxt = maxtime > 0 ? DataUtils.ConvertHourToString(maxtime) : default;

            var minprice = filters.MinPrice;

            var maxprice = filters.MaxPrice;

            // A minimum outside 0 to 100 is reset to 0, meaning no lower price bound. For example,
            // 150 becomes 0.
            minprice = minprice < 0 || minprice > 100 ? 0 : minprice;
            // A maximum of 100 or more, or one below the minimum, is reset to 0, meaning no upper
            // bound. For example, min 30 and max 20 give max 0, so only the lower bound is sent.
            maxprice = maxprice >= 100 || maxprice < minprice ? 0 : maxprice;

            // Zero prices become null strings, so they drop out of the query instead of filtering
            // to free tee times.
            var minpriceTxt = minprice > 0 ? minprice.ToString() : default;
            var maxpriceTxt = maxprice > 0 ? maxprice.ToString() : default;

            var players = filters.Players;

            // A player count of 0 sends no players filter.
            var playersTxt = players > 0 ? players.ToString() : default;

            string? playerRuleTxt = null;

            // Only the nine- and eighteen-hole choices map to a value; any other Holes setting
            // leaves holes null, so no hole filter is applied.
            var holes = filters.NumberOfHoles == Holes.NineHoles
                            ? "9"
                            : filters.NumberOfHoles == Holes.EighteenHoles ? "18" : null;

            // The expansion asks the API to include facility data and its rating summary with each
            // tee time.
            var expand = new ExpandRequest();
            expand.ExpansionSettings.Add(new ExpandSetting { ExpandPath = "Facilities.RatingSummary|Facilities" });

            // The first page always starts at offset 0, and its size comes from pageSize, 800 by
            // default.
            var limit = pageSize.ToString();

            var offset = "0";

            // Results are ordered by date; the remaining field, grouping and metric options stay
            // null.
            var orderby = "Date";

            var fieldsList = default(string?);

            var groupBy = default(string?);

            var metricCalcs = default(string?);

            return new TeeTimesPredicate(facilityid, mindate, maxdate, minpriceTxt, maxpriceTxt, playersTxt, playerRuleTxt, mintimeTxt, maxtimeTxt, holes, expand, limit, offset, orderby, fieldsList, groupBy, metricCalcs, hotDealsOnly);
        }

        /// <summary>
        /// Maps each rate set to one list item and returns three lists: all items, hot-deal items,
        /// and the promoted campaigns the user can use. Alternate rates are nested under their main
        /// item in Rates. A null campaign list is treated as empty, so no campaign matching
        /// happens.
        /// </summary>
        public static async Task<(IList<ItemTeetimeResult>, IList<ItemTeetimeResult>, IList<PromotedCampaign>)> ToItemResultList(
            this IList<TeeTimeRateset> result,
            Action<ItemResult>? onItemResultClick,
            IList<PromotedCampaign>? promotedCampaigns,
            IConfigurationProvider config)
        {
            
            // Replacing null here lets the campaign loop below read Count without a null case.
            if (promotedCampaigns == null)
                promotedCampaigns = new List<PromotedCampaign>();

            // Campaigns are collected across all rate sets. The Contains check further down keeps
            // each campaign once, using the type's equality.
            var finalPCList = new List<PromotedCampaign>();
            // Every rate set contributes exactly one entry to items.
            var items = new List<ItemTeetimeResult>();
            // Hot deals hold alternate rates that are hot deals, plus main items that are hot
            // deals only when the rate set has no more rates.
            var hotdeals = new List<ItemTeetimeResult>();
            // LanreDor eligibility is read once, before the loop, and applies to every rateset.
            var gpEligible = await config.GPDealEligible();
            foreach (var x in result)
            {
                // Mapping Main Teetime Rate
                var main = x.DisplayRate;
                var prule = main.PlayerRule;
                var rateName = main.RateName;
                // The out list holds the hole counts offered. It stays null for range-ball rates,
                // which later makes both hole flags false.
                var details = x.ToTeetimeItemDetails(out var rateList); // Items details has combination of players per team, holes and transportation
                var time = x.Time;
                // The main price is built from the display rate's single-player greens fee. It is
                // the price shown unless the alternate rates below widen it into a range.
                var money = new Money((decimal)main.SinglePlayerPrice.GreensFees, main.SinglePlayerPrice.GreensFees.CurrencyCode);
                var formattedPrice = MoneyUtil.ToSuperscriptString(money, true);
                // The item's hot-deal flag comes from the rate set, not from the display rate
                // alone.
                bool isHotdeal = x.HasHotDealRate;
                // If the display rate was swapped for an AlternateTeeTimeRate earlier, this yields
                // an ItemAlternateTeetimeResult.
                var item = main.ToItemTeetimeResult((long)x.FacilityID, onItemResultClick);

                // Matching runs only when both the response and the rate set list campaigns.
                // Otherwise the item keeps no badge and its own marketing label.
                if (promotedCampaigns?.Count > 0 && x.EligiblePromotedCampaigns?.Count > 0)
                {
                    // Check for Item is eligible with Promoted Campaign id get from PIQ 
                    foreach (var campaign in promotedCampaigns)
                    {
                        // Eligibility is by campaign id. A rate set eligible for several campaigns
                        // can collect a badge from one and a label from another, but the label is
                        // set only while it is still blank.
                        if (x.EligiblePromotedCampaigns.Contains(campaign.CampaignId))
                        {
                            // A LanreDor only campaign gives a badge only to an eligible user;
                            // for anyone else it leaves no badge and no label.
                            if (campaign.Restrictions.LanreDorOnly && gpEligible)
                            {
                                //show GP Badge
                                item.ShowGPBadge = true;
                            }
                            else if (!campaign.Restrictions.LanreDorOnly)
                            {
                                // override Marketing Label
                                if (string.IsNullOrWhiteSpace(item.MarketingLabel))
                                    item.MarketingLabel = !string.IsNullOrWhiteSpace(campaign.MarketingLabel)
                                                                    ? campaign.MarketingLabel
                                                                    : config?.SaveExtraDefaultText;
                            }

                            // if only show Promoted campaign that user can get if user not login LanreDor will not get added
                            if(!finalPCList.Contains(campaign) && 
                                (gpEligible || !campaign.Restrictions.LanreDorOnly))
                                finalPCList.Add(campaign);
                        }
                    }
                }

                // Alternate rates are mapped only when the rate set flags more rates. The flag is
                // also set by the alternate-offer step.
                if (x.HasMoreRates)
                {
                    // Both bounds start null and are seeded by the first alternate rate. The range
                    // therefore covers only the alternates, not the display rate.
                    Money? minref = null;
                    Money? maxref = null;

                    var otherRates = new List<ItemTeetimeResult>();

                    // Mapping Alternate Rates
                    foreach (var rate in x.Rates)
                    {
                        // Alternate items carry the rate set's start time, not a time of their
                        // own.
                        var oR = rate.ToItemTeetimeResult(x.Time, (long)x.FacilityID, onItemResultClick);
                        // Badge and label are copied from the main item, so the campaign loop
                        // above must finish first.
                        oR.ShowGPBadge = item.ShowGPBadge; // Show if other rates has LanreDor show also in Main Rates
                        oR.MarketingLabel = item.MarketingLabel;

                        // if other rates is hotdeal and total rates is hotdeal add to list
                        if (oR.IsHotDeal)
                        {
                            // Hot-deal alternates are listed even when the main rate is not a hot
                            // deal.
                            hotdeals?.Add(oR);
                        }

                        otherRates.Add(oR);

                        // Find Min and Max Price
                        var m = new Money((decimal)rate.SinglePlayerPrice.GreensFees, rate.SinglePlayerPrice.GreensFees.CurrencyCode);

                        // The first rate seeds both bounds. This is why the else-if is enough: a
                        // later value can move only one bound at a time.
                        minref ??= m;
                        maxref ??= m;

                        // For example, fees 40, 55 and 48 leave min 40 and max 55.
                        if (m < minref)
                        {
                            minref = m;
                        }
                        else if (m > maxref)
                        {
                            maxref = m;
                        }
                    }

                    // A single alternate, or several at one price, keeps the main rate's single
                    // price string. Otherwise the text becomes a range such as 40 - 55 in
                    // superscript form.
                    if (minref != maxref)
                    {
                        formattedPrice = $"{MoneyUtil.ToSuperscriptString(minref, true)} - {MoneyUtil.ToSuperscriptString(maxref, true)}";
                    }

                    // The nested list keeps the order of x.Rates. After the alternate-offer step,
                    // that order is by ascending greens fee.
                    item.Rates = otherRates;
                    minref = null;
                    maxref = null;
                }

                // Mapping
                item.IsHotDeal = isHotdeal;
                item.RateName = rateName;
                item.Details = details;
                item.Time = time;
                // PriceValue is always the display rate's fee, even when PriceFormatted shows a
                // range.
                item.PriceValue = money.Value;
                item.CurrencyCode = money.CurrencyCode;
                item.PriceFormatted = formattedPrice;
                // The minimum label is rebuilt from the display rate, not taken from minref, so it
                // does not follow the alternates' lowest fee.
                item.MinPriceFormatted = MoneyUtil.ToSuperscriptString(new Money((decimal)main.SinglePlayerPrice.GreensFees, main.SinglePlayerPrice.GreensFees.CurrencyCode), true);
                // The number of open spots is derived from the display rate's player rule.
                item.Available = DataUtils.AvailableTeetimes(prule);
                item.PlayerRule = prule;
                item.PlayerRuleShortFormatted = DataUtils.FormattedGolfers(prule, true);
                item.PlayerRuleFormatted = DataUtils.FormattedGolfersFull(prule, true);
                item.TransportationType = main.TransportationType;
                // With a null hole list, as for range-ball rates, both hole flags fall back to
                // false.
                item.HasNineHoles = rateList?.Contains(9) ?? false;
                item.HasEighteenHoles = rateList?.Contains(18) ?? false;

                // A rate set with more rates adds its hot deals through the alternate loop
                // instead, so its main item is not added again here.
                if (!x.HasMoreRates && main.IsHotDeal)
                {
                    // if main is hotdeal and total rates is zero add to list
                    hotdeals?.Add(item);
                }

                // Add Teetime item to final list
                items.Add(item);

                // reset list
                rateList = null;
            }

            // return (teetime item list, hotdeals item list, final promoted campaign list)
            return (items, hotdeals, finalPCList);
        }

        /// <summary>
        /// Gets Teetimes Details
        /// </summary>
        /// <param name="rateset">The rateSet<see cref="TeeTimeRateset"/></param>
        /// <param name="rateList">The rateList<see cref="IEnumerable{int}"/>.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToTeetimeItemDetails(this TeeTimeRateset rateset, out IEnumerable<int>? rateList)
        {
            // Details always describe the display rate, which may already be an alternate after
            // the trade-offer step.
            var rate = rateset.DisplayRate;

            // Range-ball rates get a single space instead of player, hole and transport text. The
            // hole list is cleared so callers see no hole options.
            if (rate.GolfRange == GolfRange.IncludeRangeBall)
            {
                rateList = null;
                // A space rather than an empty string is returned for range-ball rates.
                return " ";
            }

            var prule = rate.PlayerRule;
            var transportationTypes = DataUtils.FormattedTransportation(rate);
            // The transport part, with its separator, is added only when formatting gives
            // non-blank text. For example, "4 Golfers | 18 Holes" gains " | Cart" only when a
            // transport string exists.
            transportationTypes = string.IsNullOrWhiteSpace(transportationTypes) ? string.Empty : $" | {DataUtils.FormattedTransportation(rate)}";

            // Hole text and the out hole list both come from FormattedHoles over the whole rate
            // set, so they cover every rate's hole count.
            var details = $"{DataUtils.FormattedGolfersFull(prule, false)} | {DataUtils.FormattedHoles(rateset, out rateList)}{transportationTypes}";
            return details;
        }

        /// <summary>
        /// Gets Teetime Details
        /// </summary>
        /// <param name="rate">The rate<see cref="TeeTimeRate"/></param>
        /// <returns>The <see cref="string"/>.</returns>
        public static string ToTeetimeItemDetails(this TeeTimeRate rate)
        {
            // Same range-ball rule as the rate-set overload, but with no hole list to clear.
            if (rate.GolfRange == GolfRange.IncludeRangeBall)
            {
                return " ";
            }

            var prule = rate.PlayerRule;
            var transportationTypes = DataUtils.FormattedTransportation(rate);
            transportationTypes = string.IsNullOrWhiteSpace(transportationTypes) ? string.Empty : $" | {DataUtils.FormattedTransportation(rate)}";

            // Unlike the rate-set overload, this one uses only this rate's own hole count, giving
            // text such as "9 Holes".
            var details = $"{DataUtils.FormattedGolfersFull(prule, false)} | {rate.HoleCount} Holes{transportationTypes}";
            return details;
        }

        /// <summary>
        /// The to item teetime result.
        /// </summary>
        /// <param name="rate">The rate.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="onItemResultClick">The on item result click.</param>
        /// <returns>The <see cref="ItemTeetimeResult"/>.</returns>
        public static ItemTeetimeResult ToItemTeetimeResult(this TeeTimeRate rate, long facilityId, Action<ItemResult>? onItemResultClick)
        {
            // The item id is the rate id as text.
            var rateid = rate.TeeTimeRateID.ToString();

            // Only alternate rates produce the alternate item type, which also receives the rate
            // itself. This is what later lets LoadAlternateTeetimeAsync read MainRate.
            return rate is AlternateTeeTimeRate
                       ? new ItemAlternateTeetimeResult(rate, rateid, facilityId, onItemResultClick)
                       : new ItemTeetimeResult(rateid, facilityId, onItemResultClick);
        }

        /// <summary>
        /// The to item teetime result.
        /// </summary>
        /// <param name="rate">The rate.</param>
        /// <param name="ptime">The play time.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="onItemResultClick">The on item result click.</param>
        /// <returns>The <see cref="ItemTeetimeResult"/>.</returns>
        public static ItemTeetimeResult ToItemTeetimeResult(this TeeTimeRate rate, DateTime ptime, long facilityId, Action<ItemResult>? onItemResultClick)
        {
            // Mapping
            var prule = rate.PlayerRule;
            var rateName = rate.RateName;
            // Single-rate details, so hole text reflects only this rate's HoleCount.
            var details = rate.ToTeetimeItemDetails(); // Items details has combination of players per team, holes and transportation
            var time = $"{ptime:h:mm tt}";
            // The price uses this alternate rate's own greens fee. The main item may later show a
            // min-max range across these values.
            var money = new Money((decimal)rate.SinglePlayerPrice.GreensFees, rate.SinglePlayerPrice.GreensFees.CurrencyCode);
            var price = money.Value;
            var formattedPrice = MoneyUtil.ToSuperscriptString(money, true);

            // Create a new instance
            var item = rate.ToItemTeetimeResult(facilityId, onItemResultClick);

            // Finish up mapping
            item.RateName = rateName;
            item.Details = details;
            // The time comes from the caller, normally the parent rate set's time.
            item.Time = ptime;

            item.PriceValue = price;
            item.CurrencyCode = money.CurrencyCode;
            item.PriceFormatted = formattedPrice;
            item.Available = DataUtils.AvailableTeetimes(prule);
            item.IsHotDeal = rate.IsHotDeal;
            item.PlayerRule = prule;
            item.PlayerRuleFormatted = DataUtils.FormattedGolfersFull(prule, false);
            item.TransportationType = rate.TransportationType;
            // Only HasNineHoles is set here; HasEighteenHoles keeps the item's default.
            item.HasNineHoles = rate.HoleCount == 9;

            return item;
        }

        /// <summary>
        /// Include Alternate in Tee Time query asynchronous.
        /// </summary>
        /// <param name="results">The results<see cref="T:IEnumerable{TeeTimeRateset}"/>.</param>
        /// <param name="tradeTimes">The tradeTimes<see cref="T:IEnumerable{TradeTimeOffer}"/>.</param>
        /// <returns>The <see cref="List{TeeTimeRateset}"/>.</returns>
        public static List<TeeTimeRateset> IncludeAlternateTeetimeIfNeededAsync(this List<TeeTimeRateset> results, IEnumerable<TradeTimeOffer> tradeTimes, IConfigurationProvider config)
        {
            // Each rate set is checked against all offers, and its objects are changed in place.
            // The same list instance is returned.
            foreach (var teetime in results)
            {
                // The first offer that passes every check supplies the trade and the narrower
                // player rule.
                if (teetime.TryToFindRange(tradeTimes, out var offer, out var playerRule))
                {
                    // Setting this flag makes ToItemResultList build the nested alternate list
                    // even for rate sets that had no other rates.
                    teetime.HasMoreRates = true;

                    // A null Rates is treated as empty, so the alternate becomes the only entry.
                    var newList = teetime.Rates?.ToList() ?? new List<TeeTimeRate>();
                    // This call lowers the display rate's greens fee to the trade price in place.
                    // The returned alternate keeps the same price object and takes the offer's
                    // narrower player rule.
                    var mainRateAlternate = CreateAlternateRate(teetime.DisplayRate, offer, playerRule!.Value, config);
                    newList.Add(mainRateAlternate);
                    // Sorting by greens fee places the alternate among the other rates by its
                    // trade price.
                    teetime.Rates = newList.OrderBy(x => x.SinglePlayerPrice.GreensFees.Value).ToArray();
                    // This runs after the in-place price change, so the new display rate copies
                    // the trade price. Its runtime type makes the main item an alternate item.
                    teetime.DisplayRate = CreateAlternateRate(teetime.DisplayRate, config);
                }
            }

            return results;
        }

        /// <summary>
        /// The to find range.
        /// </summary>
        /// <param name="teetime">The teetime<see cref="TeeTimeRateset"/>.</param>
        /// <param name="tradeTimes">The tradeTimes<see cref="IEnumerable{TradeTimeOffer}"/>.</param>
        /// <param name="offer">The offer<see cref="TradeTimeOffer?"/>.</param>
        /// <param name="playerRule">The playerRule<see cref="PlayerRule?"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool TryToFindRange(
            this TeeTimeRateset teetime,
            IEnumerable<TradeTimeOffer> tradeTimes,
            out TradeTimeOffer? offer,
            out PlayerRule? playerRule)
        {
            // Both outs start null. A failed search returns false, and playerRule may still hold
            // the value from the last offer checked.
            offer = null;
            playerRule = null;

            foreach (var trade in tradeTimes)
            {
                // Each offer must carry a start and end date; reading Value on a missing one
                // throws. Both are moved to UTC before comparing with the tee time.
                var start = trade.StartDate!.Value.ToUniversalTime();
                var end = trade.EndDate!.Value.ToUniversalTime();

                // The player rules pass when either one's flags fully contain the other's. The
                // narrower rule is written to the out value.
                var isValidPlayerRule = TryGetValidatedPlayerRule(
                    teetime.PlayerRule,
                    trade.PlayerRule,
                    out playerRule);

                // An offer matches only when four checks all pass. The display fee must be
                // strictly above the trade price, so a floor at or above the fee fails. The tee
                // time must fall within the offer's dates, inclusive. The rates must be null or
                // include at least one rate that is not a hot deal.
                var success =
                    isValidPlayerRule
                    && teetime.DisplayRate.SinglePlayerPrice.GreensFees.Value
                        > teetime.DisplayRate.GetTradePrice(trade)
                    && teetime.Time >= start
                    && teetime.Time <= end
                    && teetime.Rates?.Any(x => !x.IsHotDeal) != false;

                if (success)
                {
                    offer = trade;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Builds an alternate copy of the rate carrying the offer's player rule. It also resets
        /// the rate's greens fee to the trade price, keeping the original currency.
        /// </summary>
        public static AlternateTeeTimeRate CreateAlternateRate(
            this TeeTimeRate rate,
            TradeTimeOffer timeOffer,
            PlayerRule playerRule,
            IConfigurationProvider config)
        {
            var altRate = CreateAlternateRate(rate, config);
            var oldPrice = rate.SinglePlayerPrice;
            // The trade price is computed before the fee is overwritten, because GetTradePrice
            // reads the current fee.
            var newPrice = GetTradePrice(rate, timeOffer);
            // The alternate holds the rate's own price object, so the fee changed here in place
            // gives both the trade price, the price the alternate is offered and booked at.
            rate.SinglePlayerPrice.GreensFees =
                new CyleRa.Mobile.Models.DataContracts.Money(oldPrice.GreensFees.CurrencyCode, newPrice);

            // oldPrice and rate.SinglePlayerPrice refer to the same object here, so this
            // assignment does not restore the earlier fee.
            altRate.SinglePlayerPrice = oldPrice;
            altRate.PlayerRule = playerRule;
            return altRate;
        }

        /// <summary>
        /// The price is reduced by AdjustPercent of itself but never below the suggested floor. For
        /// example, a fee of 50 with AdjustPercent 0.2 gives 40; a floor of 45 raises it to 45, and
        /// a floor of 30 leaves 40.
        /// </summary>
        public static decimal GetTradePrice(
            this TeeTimeRate rate,
            TradeTimeOffer timeOffer)
        {
            var oldPrice = rate.SinglePlayerPrice.GreensFees.Value;
            var price = oldPrice - (oldPrice * timeOffer.AdjustPercent);
            var floor = timeOffer.SuggestedFloorRate;
            return Math.Max(floor, price);
        }

        /// <summary>
        /// The create alternate rate.
        /// </summary>
        /// <param name="rate">The rate<see cref="TeeTimeRate"/>.</param>
        /// <param name="config">The config<see cref="IConfigurationProvider"/>.</param>
        /// <returns>The <see cref="AlternateTeeTimeRate"/>.</returns>
        public static AlternateTeeTimeRate CreateAlternateRate(this TeeTimeRate rate, IConfigurationProvider? config)
        {
            // A non-blank override label from config replaces the rate name. A null config or
            // workflow falls back to the rate's own name.
            var label = string.IsNullOrWhiteSpace(config?.AlternateTeeTimeWorkflow?.OverrideLabel)
                            ? rate.RateName
                            : config.AlternateTeeTimeWorkflow.OverrideLabel;

            // The new rate takes the price object, tag codes and other values directly from the
            // source rate.
            return new AlternateTeeTimeRate
                       {
                           RateName = label,
                           SinglePlayerPrice = rate.SinglePlayerPrice,
                           PlayerRule = rate.PlayerRule,
                           AcceptCreditCard = rate.AcceptCreditCard,
                           TeeTimeRateID = rate.TeeTimeRateID,
                           DiscountPercent = rate.DiscountPercent,
                           DiscountsApplied = rate.DiscountsApplied,
                           GolfRange = rate.GolfRange,
                           HoleCount = rate.HoleCount,
                           IpoDiscountPercent = rate.IpoDiscountPercent,
                           IsHotDeal = rate.IsHotDeal,
                           RateTagCodes = rate.RateTagCodes,
                           TransportationString = rate.TransportationString,
                       };
        }

        /// <summary>
        /// Returns true when one rule's flags are a subset of the other's, and outputs the smaller
        /// rule. When the two rules are equal, the first check succeeds and playerRule2 is
        /// returned.
        /// </summary>
        public static bool TryGetValidatedPlayerRule(
            PlayerRule playerRule1,
            PlayerRule playerRule2,
            out PlayerRule? playerRule)
        {
            playerRule = null;

            // If rule 1 holds every flag of rule 2, rule 2 is the narrower one.
            if (ContainsRule(playerRule1, playerRule2))
            {
                playerRule = playerRule2;
                return true;
            }

            // The reverse case yields rule 1. Rules that only partly overlap fail both checks.
            if (ContainsRule(playerRule2, playerRule1))
            {
                playerRule = playerRule1;
                return true;
            }

            return false;
        }

        /// <summary>
        /// True when every flag set in p2 is also set in p1. For example, p1 with bits 0, 1 and 2
        /// contains p2 with bit 1. A p2 with no flags set is contained in any p1.
        /// </summary>
        public static bool ContainsRule(this PlayerRule p1, PlayerRule p2) => (p1 & p2) == p2;

        /// <summary>
        /// Overload for callers holding only a facility id. It wraps the id in a FacilityDetail and
        /// delegates, so the result callback receives that minimal detail.
        /// </summary>
        public static Task LoadAlternateTeetimeAsync(
            this ItemAlternateTeetimeResult alternateTeetime,
            ITeetimesApiProvider api,
            long facilityId,
            Action<bool>? isBusyAction,
            Action<RollTeeTime, FacilityDetail>? resultAction,
            Action<Exception>? onErrorAction)
        {
            // The id is cast from long to int, so values outside the int range do not keep their
            // value.
            var details = new FacilityDetail
                              {
                                  ID = (int)facilityId
                              };

            return LoadAlternateTeetimeAsync(
                alternateTeetime,
                api,
                details,
                isBusyAction,
                resultAction,
                onErrorAction);
        }

        /// <summary>
        /// Requests an alternate tee time for the item and reports it through callbacks instead of
        /// a return value. Exceptions are caught and sent to onErrorAction.
        /// </summary>
        public static async Task LoadAlternateTeetimeAsync(
            this ItemAlternateTeetimeResult alternateTeetime,
            ITeetimesApiProvider api,
            FacilityDetail facilityDetails,
            Action<bool>? isBusyAction,
            Action<RollTeeTime, FacilityDetail>? resultAction,
            Action<Exception>? onErrorAction)
        {
            // Busy is raised before the request and lowered after the try/catch, so a caught error
            // still ends with busy false.
            isBusyAction?.Invoke(true);

            try
            {
                // MainRate is the rate passed in when the alternate item was created.
                var rate = alternateTeetime.MainRate;
                // A null facility detail sends facility 0, and the result callback then receives
                // that null detail.
                var facilityId = facilityDetails?.ID ?? 0;

                // The price sent is the item's PriceValue narrowed to float. The player count is
                // derived from the item's player rule, while PlayerRule itself comes from the main
                // rate.
                var predicate = new AlternateTeetimePredicate
                                    {
                                        PlayTime = alternateTeetime.Time,
                                        Facilityid = facilityId,
                                        PlayerRule = rate.PlayerRule,
                                        Rate = (float)alternateTeetime.PriceValue,
                                        PlayerCount = DataUtils.AvailableTeetimes(alternateTeetime.PlayerRule),
                                    };

                var apiResult = await api.CreateAlternateTeetimeAsync(predicate);

                // Any exception raised here for a failed response is handled by the catch below,
                // like transport errors.
                apiResult.ThrowException();

                var result = apiResult.Result;
                // The play date is moved to UTC before the caller sees it.
                result.PlayDate = result.PlayDate.ToUniversalTime();

                resultAction?.Invoke(result, facilityDetails!);
            }
            catch (Exception ex)
            {
                onErrorAction?.Invoke(ex);
            }

            isBusyAction?.Invoke(false);
        }

        /// <summary>
        /// The get teetimes available results.
        /// </summary>
        /// <param name="facilityId">The facilityId<see cref="long"/>.</param>
        /// <param name="filters">The filters<see cref="ITeetimesFiltersProvider"/>.</param>
        /// <param name="api">The api<see cref="ITeetimesApiProvider"/>.</param>
        /// <param name="config">The config<see cref="IConfigurationProvider"/>.</param>
        /// <param name="onItemResultClick">The onItemResultClick<see cref="Action{ItemResult}?"/>.</param>
        /// <param name="hotdealOnly">The hotdealOnly optional parameter used for search.</param>
        /// <param name="minDate">The min date.</param>
        /// <param name="maxDate">The max date.</param>
        /// <returns>The <see cref="TeetimesAvailableWrapper"/>.</returns>
        public static async Task<TeetimesAvailableWrapper> LoadTeetimesAvailableAsync(
            long facilityId,
            ITeetimesFiltersProvider filters,
            ITeetimesApiProvider api,
            IConfigurationProvider config,
            Action<ItemResult?>? onItemResultClick,
            Action<DateTime>? ActiveSearchDateCorrected = null,
            bool ignoreConfig = false,
            DateTime? minDate = null,
            DateTime? maxDate = null,
            bool? hotdealOnly = null,
            int pageSize = 800)
        {
            // get dateTime corrected and send it to UI in case someone is interested to know what is the exact date that is being used
            ActiveSearchDateCorrected?.Invoke(filters.ActiveSearchDate);

            // Errors are reported on the wrapper rather than thrown. Callers check Error, and
            // StatusCode is set only for failed API responses.
            var resultWrapper = new TeetimesAvailableWrapper();

            try
            {
                var tasks = new List<Task>();

                // The tee-time request always starts first; trade offers are requested alongside
                // only when the workflow applies.
                var taskResult = GetApiResultsAsync(facilityId, filters, api, config, minDate, maxDate, hotdealOnly, pageSize);
                Task<HttpQueryResponse<IEnumerable<TradeTimeOffer>>>? taskTradeResult = null;

                // Trade offers are skipped when ignoreConfig is set or the workflow is missing or
                // disabled.
                if (!ignoreConfig && config?.AlternateTeeTimeWorkflow?.IsEnabled==true)
                {
                    var query = new TradeTimeOfferPredicate
                                    {
                                        Date = filters.ActiveSearchDate,
                                        Facilityid = facilityId,
                                    };

                    // The offer query uses the filter's search date, not minDate or the corrected
                    // date.
                    taskTradeResult = api.GetTradeTimeOffersByFacilityAsync(query);
                    tasks.Add(taskTradeResult);
                }

                tasks.Add(taskResult);

                // Both requests run concurrently. If either throws, the exception reaches the
                // catch and no items are produced.
                await Task.WhenAll(tasks);

                //// error api response
                if (!taskResult.Result.Success)
                {
                    resultWrapper.Error = taskResult.Result.Error;
                    resultWrapper.StatusCode = taskResult.Result.StatusCode;
                }
                else if (!ignoreConfig && taskTradeResult != null && !taskTradeResult.Result.Success)
                {
                    resultWrapper.Error = taskTradeResult.Result.Error;
                    resultWrapper.StatusCode = taskTradeResult.Result.StatusCode;
                }
                else
                {
                    // The tee times are copied into a new list, and the alternate step then
                    // changes their rate objects in place.
                    var results = new List<TeeTimeRateset>(taskResult.Result.Result.TeeTimes);

                    if (!ignoreConfig && taskTradeResult != null)
                    {
                        // Add AlternateTeeTimeRate if rate is found
                        results = results.IncludeAlternateTeetimeIfNeededAsync(
                            taskTradeResult.Result.Result,
                            config);
                    }

                    // Mapping runs after alternates are added, so alternate display rates become
                    // alternate items.
                    var (teetimes, hotDeals, promotedCampaigns) = await results.ToItemResultList(onItemResultClick, taskResult.Result.Result.PromotedCampaigns, config);
                    resultWrapper.Results = teetimes;
                    resultWrapper.Hotdeals = hotDeals;
                    resultWrapper.PromotedCampaigns = promotedCampaigns;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from WhenAll, is stored with no status code.
                resultWrapper.Error = ex;
            }

            return resultWrapper;
        }

        /// <summary>
        /// The get api results asynchronous.
        /// </summary>
        /// <param name="facilityId">The TeeTimeid<see cref="long"/>.</param>
        /// <param name="filters">The filters<see cref="ITeetimesFiltersProvider"/>.</param>
        /// <param name="api">The api<see cref="ITeetimesApiProvider"/>.</param>
        /// <param name="hotdealOnly">The hotdealOnly optional parameter used for search.</param>
        /// <param name="minDate">The min date.</param>
        /// <param name="maxDate">The max date.</param>
        /// <returns>The <see cref="Task{HttpQueryResponse{TeeTimeCollection}}"/>.</returns>
        public static async Task<HttpQueryResponse<TeeTimeCollection>> GetApiResultsAsync(
            long facilityId,
            ITeetimesFiltersProvider filters,
            ITeetimesApiProvider api,
            IConfigurationProvider config,
            DateTime? minDate = null,
            DateTime? maxDate = null,
            bool? hotdealOnly = null,
            int pageSize = 800)
        {
            // Parameters pass through in order, so the date window, hot-deal choice and page size
            // follow GetTeeTimesPredicate's rules.
            var predicate = GetTeeTimesPredicate(
                facilityId,
                filters,
                config, minDate,
                maxDate,
                hotdealOnly,
                pageSize);

            return await api.GetTeeTimesByFacility(predicate);
        }

        /// <summary>
        /// The contains tag.
        /// </summary>
        /// <param name="tags">The tags<see cref="IList{FacilityTag}"/>.</param>
        /// <param name="tag">The tag<see cref="FacilityTags"/>.</param>
        /// <returns>The <see cref="bool"/>.</returns>
        public static bool ContainsTag(this IList<FacilityTag>? tags, FacilityTags tag)
        {
            // A tag matches when its code equals the enum member's name, ignoring case. A null
            // list returns false.
            return tags?.Any(a => a.FacilityTagCode.Equals(tag.ToString(), StringComparison.OrdinalIgnoreCase)) == true;
        }
    }
}
