/*
 * Sets up and tears down the tee-time checkout flow by building a fresh TeeTimeCheckoutData and a
 * set of managers, then registering them in the Locator container so later screens resolve the
 * same instances. Both StartNewCheckout overloads go through ResetCheckoutState and then start a
 * background cycling of the VIP product. The overload that takes a facility and a tee time also
 * picks a player count the tee time allows and copies facility summary fields onto the new
 * checkout data. EndCheckout reuses the reset with an empty facility and rate, and the remaining
 * helpers read the current checkout data without throwing, turn accepted invites into reservation
 * confirmations and map tee-time rate sets into course-app result items with price ranges and
 * hot-deal lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.FeaturedProducts;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.CheckoutFlow;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.Services.Membership;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using Cylera.Smart.Play.Services;
using Cylera.Social.Services;
using Unity.Lifetime;
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Model;
using IMembershipPopUpService = CyleRa.Checkout.VIP.IMembershipPopUpService;
using Money = Cylera.Mobile.TeetimesResult.ViewModels.Money;

namespace CyleRa.Business.Util
{
    /// <summary>
    /// Holds no state of its own; all checkout state lives in the instances it registers with
    /// Locator, so each reset replaces what earlier callers resolved.
    /// </summary>
    public static class TeeTimeCheckoutFlowUtil
    {
        /// <summary>
        /// Note: this should be use for any deeplink or external triggered checkout[web, Eagle, Etc.]
        /// </summary>
        public static void StartNewCheckout(int facilityId, long rateId, int playerCount,
            int? primaryReservationId = null, bool isPnas = false)
        {
            // The VIP product cycling starts only after the new checkout state has been built and
            // registered.
            ResetCheckoutState(facilityId, rateId, playerCount, primaryReservationId, isPnas);
            CycleVipProductOffering();
        }

        /// <summary>
        /// Note: this should be use when user triggered checkout in CZ flow
        /// </summary>
        public static void StartNewCheckout(FacilityDetail facility, ItemTeetimeResult teeTime, int filterPlayerCount, bool isPnas = false)
        {
            // A null facility gives facility id 0 and a null tee time gives rate id 0; a tee time
            // whose Id is not a whole number makes long.Parse throw before any state is reset.
            var facilityId = facility?.ID ?? 0;
            var rateId = teeTime == null ? 0 : long.Parse(teeTime.Id);

            var playerCount = filterPlayerCount;
            if (teeTime != null)
            {
                // The filter count is kept only if its mapped rule is a flag in the tee time's
                // PlayerRule; for example, if 3 maps to a flag missing from a rule that holds only
                // Two and Four, GetPlayerCount returns 2.
                PlayerRule player = playerCount.FromCount();
                if (player == PlayerRule.None || !teeTime.PlayerRule.HasFlag(player))
                {
                    playerCount = teeTime.PlayerRule.GetPlayerCount();
                }
            }

            // On this path the primary reservation id is always null.
            ResetCheckoutState(facilityId, rateId, playerCount, null, isPnas);

            // Facility fields are written onto the checkout data that ResetCheckoutState has just
            // registered, so this must follow the reset; without a facility the summary keeps
            // whatever the constructor gave it.
            if (facility != null)
            {
                var reviewCount = facility?.RatingSummary?.Value?.TotalReviewCount ?? 0;
                var reviewAverage = facility?.RatingSummary?.Value?.AverageRating ?? 0m;
                // Address must not be null here or this throws; the text has the form "Line1,
                // City, StateProvinceCode PostalCode".
                var addressString = string.Format("{0}, {1}, {2} {3}", facility.Address.Line1,
                    facility.Address.City, facility.Address.StateProvinceCode, facility.Address.PostalCode);

                var checkoutData = Locator.Get<TeeTimeCheckoutManager>().CheckoutData;
                // A missing latitude or longitude becomes 0, and missing rating data becomes 0
                // reviews with a 0 average.
                checkoutData.Facility = new FacilitySummary
                {
                    GolfRange = facility.GolfRange,
                    Address = facility.Address,
                    AddressString = addressString,
                    FacilityName = facility.Name,
                    Latitude = (double)(facility.Latitude ?? 0),
                    Longitude = (double)(facility.Longitude ?? 0),
                    ReviewCount = reviewCount,
                    ReviewAverage = reviewAverage
                };
                // Guest-rate, partner-booking, alternate-rate and featured-product fields are
                // copied only for course-app facility details; for other facility types they keep
                // their defaults.
                if (facility is FacilityCourseAppDetails courseAppDetail)
                {
                    checkoutData.Facility.IsGuestRateActive = courseAppDetail.IsGuestRateActive;
                    checkoutData.Facility.GuestRate = courseAppDetail.GuestRate;
                    checkoutData.Facility.IsPartnerBookingActive = courseAppDetail.IsPartnerBookingActive;
                    checkoutData.Facility.AlternateRateId = courseAppDetail.AlternateRateId;
                    checkoutData.Facility.IsFeaturedProductsActive = courseAppDetail.IsFeaturedProductsActive;
                }
                
                // The tee time's date is set only when a facility is also given.
                if (teeTime != null)
                    checkoutData.TeeTimeDateTime = teeTime.Time;
            }

            CycleVipProductOffering();
        }

        /// <summary>
        /// Returns the smallest count whose flag is set, checking from one player upward; a rule
        /// with Two and Four set returns 2, and a rule with none of Single, Two or Three set,
        /// including None, returns 4.
        /// </summary>
        public static int GetPlayerCount(this PlayerRule playerCountRule)
        {
            if (playerCountRule.HasFlag(PlayerRule.Single)) return 1;
            if (playerCountRule.HasFlag(PlayerRule.Two)) return 2;
            if (playerCountRule.HasFlag(PlayerRule.Three)) return 3;
            return 4;
        }

        /// <summary>
        /// Builds a whole new checkout session from app config: the checkout data, a detail
        /// manager, the checkout manager and the opt-in manager. Each is registered in Locator and
        /// replaces the earlier registration for its type, so code that kept a reference to an old
        /// manager keeps the old data.
        /// </summary>
        public static void ResetCheckoutState(int facilityId, long rateId, int playerCount = 1,
            int? primaryReservationId = null, bool isPnas = false)
        {
            // Apple Pay is switched off through this constant for every checkout built here.
            const bool giftCardUseWalletFlow = false;

            // Any auto-apply promo code is read once here and stored in the new checkout data.
            var autoApplyPromoCode = TeeTimeCheckoutPromoUtil.GetAutoApplyPromoCode();
            
            var config = AppConfigService.Configs;
            // Welcome emails are never requested by the checkout data built here.
            const bool sendWelcomeEmail = false;
            
            var checkoutData = new TeeTimeCheckoutData(facilityId, CyleraConfigConstant.ApplicationId, rateId,
                playerCount, config.AlternateTeeTimes.IsEnabled, config.Vip.IsEnabled,
                config.CheckoutExtraItem.IsEnabled, config.VipIds.ProductId, config.VipIds.ProductPriceId,
                autoApplyPromoCode, Locator.Get<VipProductSelector>(), sendWelcomeEmail,
                primaryReservationId, isPnas);

            // The same MasterPass flag decides below whether the client script URL is set.
            var masterPassIsEnabled = config.Masterpass.IsEnabled;
            checkoutData.Payment.IsMasterPassEnabled = masterPassIsEnabled;
            checkoutData.Payment.IsApplePayEnabled = giftCardUseWalletFlow;
            // Country codes and currencies are copied into new sets, so later changes to the
            // config lists do not reach this checkout.
            checkoutData.VipProduct.VipCountryCodeAvailability = new HashSet<string>(config.Vip.CountryAvailability.ToList());
            checkoutData.VipProduct.VipAcceptedCourseCurrency = new HashSet<string>(config.VipSideCart.AcceptedCourseCurrency);
            // ProductTypeId is written onto the shared VipConfig.Default, so it affects every user
            // of that default and not only this checkout.
            VipConfig.Default.ProductTypeId = config.VipIds.ProductTypeId;

            var accountManager = Locator.Get<IAccountManager>();
            // The account refresh is fire-and-forget: it is not awaited and its exceptions are not
            // observed here. Once the account is known, the membership is offered to a golfer who
            // is no member yet and lives in a country it is offered in.
            _ = Task.Run(async () =>
            {
                await accountManager.QueryUpdatedAccountAsync();
                checkoutData.VipProduct.IsEligibleUser = !accountManager.IsVip()
                    && checkoutData.VipProduct.IsCountryCodeEligible(accountManager.AddressCountryCode);
            });

            var rateTagService = Locator.Get<CyleRaRateTagService>();
            var facilityService = Locator.Get<ICyleRaFacilityService>();
            var apiService = Locator.Get<CyleRaApiService>();
            var detailManager = new TeeTimeDetailManagerPlusLog(checkoutData, accountManager, rateTagService,
                facilityService, apiService);
            // Registered with a container-controlled lifetime, so each later
            // Locator.Get<TeeTimeDetailManager>() returns this instance until the next reset
            // registers another; GetTeeTimeDetailDataOrNull reads through it.
            Locator.RegisterInstance<TeeTimeDetailManager>(detailManager, GetCheckoutFlowLifetimeManager());

            var paymentManager = Locator.Get<IPaymentManager>();
            var historyManager = Locator.Get<ReservationHistoryManager>();
            var sidecartCreateAccountService = Locator.Get<SidecartCreateAccountService>();
            // The previous checkout manager is disposed before the new one is built; until the
            // registration below, Locator still returns the disposed instance.
            if (Locator.IsRegistered<TeeTimeCheckoutManager>())
                Locator.Get<TeeTimeCheckoutManager>()?.Dispose();
            var membershipPopUpService = Locator.Get<IMembershipPopUpService>();
            var checkoutUiResolver = Locator.Get<INorsaNexGeneralProvider>();
            var featuredProductsService = Locator.Get<IFeaturedProductsService>();
            var configurationProvider = Locator.Get<IConfigurationProvider>();
            var filterProvider = Locator.Get<ITeetimesFiltersProvider>();
            var authService = Locator.Get<IAuthenticationService>();
            var vipSelector = Locator.Get<VipProductSelector>();
            // apiService fills two constructor parameters, and both managers are built from the
            // same checkoutData object.
            var checkoutManager = new TeeTimeCheckoutManagerPlusLog(
                checkoutData,
                accountManager,
                rateTagService,
                facilityService,
                apiService,
                membershipPopUpService,
                paymentManager,
                apiService,
                sidecartCreateAccountService,
                historyManager,
                checkoutUiResolver,
                featuredProductsService,
                configurationProvider,
                filterProvider,
                authService,
                vipSelector)
            {
                ClientMetadataProvider = Locator.Get<IClientMetadataProvider>()
            };

            // Initialize runs before registration, so code that resolves the manager never
            // receives one that has not been initialized.
            checkoutManager.Initialize();
            Locator.RegisterInstance<TeeTimeCheckoutManager>(checkoutManager, GetCheckoutFlowLifetimeManager());

            var optinService = Locator.Get<ICyleRaCustomerOptInService>();
            var optinConfig = Locator.Get<IUniversalOptinConfig>();
            var customerOptInAccessTokenProvider = Locator.Get<ICyleRaEmailOptInAccessTokenProvider>();
            var checkoutOptinManager = new CheckoutOptinManager(optinService, accountManager, optinConfig, customerOptInAccessTokenProvider);
            Locator.RegisterInstance<CheckoutOptinManager>(checkoutOptinManager, GetCheckoutFlowLifetimeManager());

            // The script URL is set only when MasterPass is enabled; otherwise it keeps its
            // previous value.
            if (masterPassIsEnabled) ConfigureMasterPass();

            // The guest wallet is cleared on every reset, EndCheckout included, so guest wallet
            // contents do not carry into the next session.
            Locator.Get<IPaymentManager>().ClearGuestWallet();
        }

        /// <summary>
        /// Fire-and-forget: the task is not awaited, so callers return before the selector finishes
        /// cycling and its exceptions are not observed here.
        /// </summary>
        private static void CycleVipProductOffering()
        {
            _ = Task.Run(async () =>
            {
                var productSelector = Locator.Get<VipProductSelector>();
                await productSelector.CycleCurrentProduct();
            });
        }

        private static void ConfigureMasterPass()
        {
            MasterPassLoginUtil.MasterPassClientScriptUrl =
                "https://static.masterpass.com/dyn/js/switch/integration/MasterPass.client.js";
        }

        /// <summary>
        /// A new lifetime manager is created for each registration.
        /// </summary>
        private static LifetimeManager GetCheckoutFlowLifetimeManager()
        {
            return new ContainerControlledLifetimeManager();
        }


        /// <summary>
        /// Ending a checkout does not remove the registrations; it replaces them with an empty
        /// session of facility 0, rate 0 and one player, so the OrNull getters keep returning data
        /// afterward.
        /// </summary>
        public static void EndCheckout()
        {
            ResetCheckoutState(0, 0, 1);
        }

        /// <summary>
        /// Returns null instead of throwing when the detail manager cannot be resolved, for example
        /// before any reset, and attaches the tag as a custom value before logging so the calling
        /// site can be told apart.
        /// </summary>
        public static TeeTimeCheckoutData GetTeeTimeDetailDataOrNull(string tag = "")
        {
            try
            {
                return Locator.Get<TeeTimeDetailManager>().CheckoutData;
            }
            catch (Exception ex)
            {
                ExceptionService.SetCustomValue("MissingCheckoutManager", tag);
                ExceptionService.LogException(ex, nameof(TeeTimeCheckoutFlowUtil), nameof(GetTeeTimeDetailDataOrNull));
                return null;
            }
        }

        /// <summary>
        /// Works like the detail getter but reads through the checkout manager; after a reset both
        /// managers were built with the same checkout data object.
        /// </summary>
        public static TeeTimeCheckoutData GetTeeTimeCheckoutDataOrNull(string tag = "")
        {
            try
            {
                return Locator.Get<TeeTimeCheckoutManager>().CheckoutData;
            }
            catch (Exception ex)
            {
                ExceptionService.SetCustomValue("MissingCheckoutManager", tag);
                ExceptionService.LogException(ex, nameof(TeeTimeCheckoutFlowUtil), nameof(GetTeeTimeCheckoutDataOrNull));
                return null;
            }
        }

        /// <summary>
        /// Only non-group invites are kept, and an invite with no reservation detail or no group
        /// flag counts as non-group; a null list from the service stays null and yields null.
        /// </summary>
        public static async Task<IList<ReservationConfirmation>> GetExternalReservations()
        {
            var service = Locator.Get<IInvitePlayService>();
            var invites = await service.GetAllAcceptedInvites(null, 200);

            invites = invites?.Where(x => !(x.ReservationDetail?.IsGroupReservation ?? false))?.ToList();

            return ToReservationConfirmations(invites);
        }

        /// <summary>
        /// Each invite becomes one confirmation with status Success; null input gives null and
        /// empty input gives an empty list.
        /// </summary>
        public static IList<ReservationConfirmation> ToReservationConfirmations(
            IList<Cylera.Social.Model.ReservationInviteDetail> invites)
        {
            if (invites == null)
            {
                return null;
            }

            var externalReservations = new List<ReservationConfirmation>();
            ReservationConfirmation reservation = null;
            foreach (var invite in invites)
            {
                FacilityDetail facilityDetails = null;

                var facilityDetail = invite.ReservationDetail?.FacilityDetail;
                // Facility stays null when the invite has none, and the rating wrapper is created
                // only when the facility has a rating.
                if (facilityDetail != null)
                {
                    Expandable<RatingSummary> rating = null;
                    var facilityRating = facilityDetail?.Rating;
                    if (facilityRating != null)
                    {
                        rating = new Expandable<RatingSummary>();
                        rating.Value = new RatingSummary
                        {
                            AverageRating = facilityRating.AverageRating,
                            ProductReviewID = facilityRating.ProductReviewID,
                            TotalRecommended = facilityRating.TotalRecommended,
                            TotalReviewCount = facilityRating.TotalReviewCount,
                        };
                    }

                    facilityDetails = new FacilityDetail
                    {
                        ID = facilityDetail.Id,
                        Name = facilityDetail.Name,
                        ThumbnailImagePath = facilityDetail.ThumbnailImagePath,
                        FullSizeImagePath = facilityDetail.FullSizeImagePath,
                        RatingSummary = rating,
                        Address = facilityDetail.Address,
                        TimeZoneOffset = facilityDetail.TimeZoneOffset
                    };
                }

                TeeTimeInvoice invoice = null;

                // An invoice is always created, while FacilityID, Time and PlayerCount are filled
                // only when their source is present.
                invoice = new TeeTimeInvoice();
                if (facilityDetails != null)
                {
                    invoice.FacilityID = facilityDetails.ID;
                }

                if (invite.ReservationDetail != null)
                {
                    invoice.Time = invite.ReservationDetail.Time;
                    invoice.PlayerCount = invite.ReservationDetail.Players;
                }

                // The same FacilityDetail object is used for both Facility and ExpandedFacility.
                reservation = new ReservationConfirmationDetail
                {
                    ReservationID = invite.ReservationId,
                    Facility = facilityDetails,
                    ExpandedFacility = facilityDetails,
                    Invoice = invoice,
                    Status = ReservationStatus.Success
                };

                externalReservations.Add(reservation);
            }

            return externalReservations;
        }

        /// <summary>
        /// Converts by serializing data to JSON with Newtonsoft.Json and reading it back as T, so
        /// members match by name, members absent from the JSON keep T's defaults, and the result
        /// shares no references with data.
        /// </summary>
        public static T ConvertToType<T>(object data)
        {
            var dataString = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            var result = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(dataString);
            return result;
        }

        /// <summary>
        /// Copies the display fields of a result item into a course-app item and adds the
        /// member-rate flag and the alternate rate id.
        /// </summary>
        public static ItemTeetimeResultCourseApp ConvertToTeeTimeResultCourseApp(this ItemTeetimeResult item, bool isMemberRate, long? alternateRateId)
        {
            return new ItemTeetimeResultCourseApp(item.Id, item.FacilityId, item.Click)
            {
                PlayerRule = item.PlayerRule,
                PlayerRuleFormatted = item.PlayerRuleFormatted,
                IsHotDeal = item.IsHotDeal,
                RateName = item.RateName,
                Details = item.Details,
                Time = item.Time,
                PriceValue = item.PriceValue,
                PriceFormatted = item.PriceFormatted,
                CurrencyCode = item.CurrencyCode,
                Available = item.Available,
                Sold = item.Sold,
                Rates = item.Rates,
                MinPriceFormatted = item.MinPriceFormatted,
                TransportationType = item.TransportationType,
                PlayerRuleShortFormatted = item.PlayerRuleFormatted,
                HasNineHoles = item.HasNineHoles,
                HasEighteenHoles = item.HasEighteenHoles,
                IsMemberRate = isMemberRate,
                AlternateRateId = alternateRateId,
            };
        }

        /// <summary>
        /// Builds one item for each rate set from its display rate, and sets with more rates also
        /// get a child list and a price range. The tuple's first element holds all items and its
        /// second the hot deals; a set contributes hot deals from its child rates when it has more
        /// rates and from its main item otherwise, never from both.
        /// </summary>
        public static (IList<ItemTeetimeResultCourseApp> defaultResult, IList<ItemTeetimeResultCourseApp> items) ToItemResultListCourseApp(this IList<TeeTimeRateset> result, Action<ItemResult> onItemResultClick)
        {
            var items = new List<ItemTeetimeResultCourseApp>();
            var hotDealList = new List<ItemTeetimeResultCourseApp>();

            var teeTimesCourseApp = result
                .Select(r => r as TeeTimesCourseApp)
                .ToList();
            foreach (var rateSet in teeTimesCourseApp)
            {
                var main = rateSet.DisplayRate;
                var playerRule = main.PlayerRule;
                var rateName = main.RateName;
                // holes receives the hole counts used below for the nine-hole and eighteen-hole
                // flags.
                var details = rateSet.ToTeetimeItemDetails(out var holes);
                var time = rateSet.Time;
                var mainPrice = new Money((decimal)main.SinglePlayerPrice.GreensFees, main.SinglePlayerPrice.GreensFees.CurrencyCode);
                var priceFormatted = mainPrice.ToSuperscriptString(true);
                var isHotDeal = rateSet.HasHotDealRate;

                // The rate entry whose id matches the display rate supplies the member flag and
                // the alternate rate id; with no match these become false and null.
                var rateTag = rateSet.Rates
                    .FirstOrDefault(x => x.TeeTimeRateID == main.TeeTimeRateID);

                var item = rateSet.DisplayRate.ToItemTeetimeResult(rateSet.FacilityID, onItemResultClick)
                    .ConvertToTeeTimeResultCourseApp(rateTag?.IsMemberRate ?? false, rateTag?.AlternateRateId);

                if (rateSet.HasMoreRates)
                {
                    Money minPrice = null;
                    Money maxPrice = null;
                    var latestRates = new List<ItemTeetimeResult>();
                    foreach (var r in rateSet.Rates)
                    {
                        var resultItem = r.ToItemTeetimeResult(rateSet.Time, rateSet.FacilityID, onItemResultClick)
                            .ConvertToTeeTimeResultCourseApp(r.IsMemberRate, r.AlternateRateId);

                        //Hot Deal rates will become visible outside of More
                        if (resultItem.IsHotDeal)
                        {
                            hotDealList?.Add(resultItem);
                        }

                        latestRates.Add(resultItem);
                        var ratePrice = new Money((decimal)r.SinglePlayerPrice.GreensFees, r.SinglePlayerPrice.GreensFees.CurrencyCode);
                        // The first rate seeds both bounds and later rates widen them; for prices
                        // 30, 25 and 40, the bounds go from 30/30 to 25/30 and then to 25/40.
                        if (minPrice == null) minPrice = ratePrice;
                        if (maxPrice == null) maxPrice = ratePrice;
                        if (ratePrice < minPrice) minPrice = ratePrice;
                        else if (ratePrice > maxPrice) maxPrice = ratePrice;
                    }

                    // When the bounds compare equal, the display rate's single price text is kept.
                    if (minPrice != maxPrice)
                        priceFormatted = minPrice.ToSuperscriptString(true) + " - " + maxPrice.ToSuperscriptString(true);

                    item.Rates = latestRates;
                }

                // These assignments overwrite values copied during conversion with rate-set
                // values; the hot-deal flag here covers the whole set, not only the display rate.
                item.IsHotDeal = isHotDeal;
                item.RateName = rateName;
                item.Details = details;
                item.Time = time;

                // PriceValue and CurrencyCode stay the display rate's single-player greens fee
                // even when PriceFormatted shows a range.
                item.PriceValue = mainPrice.Value;
                item.CurrencyCode = mainPrice.CurrencyCode;
                item.PriceFormatted = priceFormatted;

                // MinPriceFormatted uses the display rate's price, not the minPrice found among
                // the rates.
                item.MinPriceFormatted = new Money((decimal)main.SinglePlayerPrice.GreensFees, main.SinglePlayerPrice.GreensFees.CurrencyCode).ToSuperscriptString(true);
                item.Available = playerRule.AvailableTeetimes();
                item.PlayerRule = playerRule;
                item.PlayerRuleShortFormatted = playerRule.FormattedGolfers(true);
                item.PlayerRuleFormatted = playerRule.FormattedGolfersFull(true);
                item.TransportationType = main.TransportationType;
                // A null holes collection sets both hole flags to false.
                item.HasNineHoles = holes?.Contains(9)??false;
                item.HasEighteenHoles = holes?.Contains(18)??false;
                // main
                if (!rateSet.HasMoreRates && main.IsHotDeal)
                {
                    // The main item is collected only when no child rates were scanned, which
                    // keeps to the one-source rule above.
                    hotDealList?.Add(item);
                }

                items.Add(item);
            }

            return (items, hotDealList);
        }
    }
}
