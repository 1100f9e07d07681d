/*
 * Builds the quick-links configuration from the user's profile, device location, region name and
 * sign-in state. It also registers this launch for install-date tracking. GetConfigAsync awaits
 * each lookup in turn, picks the target Uri through SetQuicklinksPaths and packs the results into
 * a QuickLinksConfig. Every service comes from Locator each time its property is read. The helpers
 * for reservation history, VIP subscription, savings, location and region catch exceptions and
 * return null, so callers get partial data rather than failures. The JSON helpers report failure
 * through a bool instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.VIP;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Model;

namespace CyleRa.Business.QuickLinks
{
    public class QuickLinksGeneralProvider : IQuickLinksGeneralProvider
    {
        protected RewardsProfile rewardsProfile;

        /// <summary>
        /// The "as" cast yields null when the registered IGeolocatorProvider is another type;
        /// GetRegionNameAsync checks for that, while GetUserLocationAsync lets the resulting
        /// exception land in its catch.
        /// </summary>
        protected virtual CrossGeolocatorProvider GeolocatorProvider => Locator.Get<IGeolocatorProvider>() as CrossGeolocatorProvider;
        protected virtual IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected virtual ICyleRaReservationConfirmationApi ReservationConfirmationApi => Locator.Get<ICyleRaReservationConfirmationApi>();
        protected virtual IChannelIdProvider ChannelIdProvider => Locator.Get<IChannelIdProvider>();
        protected virtual ICyleRaInvoiceService InvoiceApi => Locator.Get<ICyleRaInvoiceService>();
        protected virtual IFacilityApiProvider FacilityApiProvider => Locator.Get<IFacilityApiProvider>();
        protected virtual IStringLocalizerService LocalizerService => Locator.Get<IStringLocalizerService>();
        protected virtual IVipProductProvider VipProductProvider => Locator.Get<IVipProductProvider>();
        /// <summary>
        /// Null whenever AppConfigService.Configs is null; GetReservationInfoFromDate reads it
        /// without a null check, so that case ends in its catch and a null result.
        /// </summary>
        protected SolreZo.AppConfig.QuickLinksWebConfig Config => AppConfigService.Configs?.QuicklinksConfig;

        /// <inheritdoc />
        public virtual async Task<IQuickLinksConfig> GetConfigAsync()
        {
            // Records this launch with VersionTracking and, on the first run, persists the install
            // date in the local cache.
            var numberOfDaysSinceInstall = await StartAppVersionTracking().ConfigureAwait(false);
            var userProfile = await AuthenticationService.GetUserProfileAsync(false).ConfigureAwait(false);
            // Null when permission is off or the lookup fails, which turns Lat and Lon into 0
            // below.
            var location = await GetUserLocationAsync().ConfigureAwait(false);
            var regionName = await GetRegionNameAsync().ConfigureAwait(false);
            var isAuthenticated = await AuthenticationService.IsAuthenticated().ConfigureAwait(false);
            // Only uri is used afterwards; it stays null when neither candidate URL parses as
            // absolute.
            SetQuicklinksPaths(out var stringUrl, out var uri);

            // Url is always the default constant, even when uri came from the remote config.
            var config = new QuickLinksConfig
            {
                Url = QuickLinksConstants.DefaultUrl,
                Data = new QuickLinkDeviceData
                {
                    AppId = QuickLinksConstants.AppId,
                    DataUrl = CyleraConfigConstant.QuickLinksUrl,
                    Lat = location?.Lat ?? 0,
                    Lon = location?.Lon ?? 0,
                    UserId = userProfile?.Guid,
                    RegionName = regionName,
                    IsAuthenticated = isAuthenticated
                },
                EmailAddress = userProfile?.EmailAddress,
                Uri = uri
            };
            return config;
        }

        /// <summary>
        /// The constant default wins whenever it is a valid absolute URI; Config.Url is tried only
        /// when the default fails to parse.
        /// </summary>
        protected virtual void SetQuicklinksPaths(out string stringUrl, out Uri uri)
        {
            // Both outputs are assigned first because out parameters must be set on every path; if
            // both parses fail the caller gets DefaultUrl and a null uri.
            stringUrl = QuickLinksConstants.DefaultUrl;
            uri = null;
            if(Uri.TryCreate(QuickLinksConstants.DefaultUrl, UriKind.Absolute, out var defaultUri))
            {
                stringUrl = QuickLinksConstants.DefaultUrl;
                uri = defaultUri;
            }
            else if(Uri.TryCreate(Config?.Url, UriKind.Absolute, out var configUri))
            {
                stringUrl = Config?.Url;
                uri = configUri;
            }
        }

        /// <summary>
        /// Returns whole days since the stored install date; Math.Round uses round-half-to-even, so
        /// 2.6 days gives 3, 2.4 gives 2 and 2.5 gives 2.
        /// </summary>
        protected virtual async Task<double> StartAppVersionTracking()
        {
            // Registers the current version and build with Xamarin.Essentials before the
            // first-launch flag is read.
            VersionTracking.Track();
            if (VersionTracking.IsFirstLaunchEver)
            {
                var storedDayTask = BlobCache.LocalMachine.GetOrCreateObject("StoredDayOfInstall", () => DateTime.Now).GetAwaiter();
                await storedDayTask;
            }
            // Uses the same key as the first-launch branch, so later launches read back the stored
            // date; if the entry is absent, it is created with now and the result is 0 days.
            var storedDayOfInstallTask = BlobCache.LocalMachine.GetOrCreateObject("StoredDayOfInstall", () => DateTime.Now).GetAwaiter();
            var storedDayOfInstall = await storedDayOfInstallTask;
            var diff = (DateTime.Now - storedDayOfInstall);
            return Math.Round(diff.TotalDays);
        }

        /// <summary>
        /// Looks up the renewal price of the user's subscribed product and passes it to the invoice
        /// service with the next reservation's currency; returns null when there is no subscription
        /// data or any call throws.
        /// </summary>
        protected virtual async Task<decimal?> GetEstimatedSavingsAsync(UserProfile userProfile, PassFail<ProductSubscription> userProduct, ResInfo resInfo)
        {
            try
            {
                // userProfile is not null-checked; a null profile throws in the initializer below
                // and ends as null through the catch.
                if (userProduct?.Data != null)
                {
                    // A missing RenewalProductPriceId becomes 0 through GetValueOrDefault.
                    var renewalProductPrice = await VipProductProvider.FetchProductRenewalPriceByIdAsync(userProduct.Data.Product.ProductTypeId, userProduct.Data.RenewalProductPriceId.GetValueOrDefault());
                    var estimateSavingsItem = new EstimatedSavingsParameters{
                        UserEmail = userProfile.EmailAddress,
                        ProductPrice = renewalProductPrice?.Price,
                        CurrencyCode = resInfo?.NextReservationCurrencyCode,
                        ProductType = VipProductType.LanreDor,
                        ProductName = userProduct.Data.Product.ProductName,
                        IsPurchasingVip = false
                    };

                    var estimatedSavings = await InvoiceApi.GetEstimatedSavingsAsync(estimateSavingsItem);

                    return estimatedSavings?.Value;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Returns the first profile attribute whose name matches the savings key, ignoring case,
        /// parsed with the invariant culture so "12.50" becomes 12.50 whatever the device locale;
        /// returns null when nothing matches or on failure.
        /// </summary>
        protected virtual async Task<decimal?> GetActualSavingsAsync(string UserEmail)
        {
            try
            {
                var customerInfo = await InvoiceApi.GetCustomerInfoAsync(UserEmail);
                // A null customerInfo or attribute list makes the foreach throw, and the catch
                // turns that into null.
                foreach (var attribute in customerInfo?.CustomerProfileAttributes)
                {
                    if (attribute.AttributeName.Equals("LanreDor_SavingsActual", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return Convert.ToDecimal(attribute.AttributeValue, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Fetches up to 100 reservations within the configured window around now and drops
        /// cancelled ones. It splits them by invoice time into past and upcoming and fills a
        /// ResInfo from the latest past and earliest upcoming entry. Returns null when none are
        /// found or any step throws.
        /// </summary>
        protected virtual async Task<ResInfo> GetReservationInfoFromDate(UserProfile userProfile)
        {
            try
            {
                var data = new ResInfo();
                var ReservationCheckDate = new List<ReservationConfirmation>();
                var FutureCheckDate = new List<ReservationConfirmation>();
                var start = DateTime.Now;
                // Both offsets are added to now, so a backward window needs a negative value; for
                // example -30 gives a start 30 days ago.
                var checkDateBack = DateTime.Now.AddDays(Config.CheckForLastReservationFromXDaysBack).ToString("yyyy-MM-ddTHH:mm");
                var checkDateForward = DateTime.Now.AddDays(Config.CheckForNextReservationFromXDaysForward).ToString("yyyy-MM-ddTHH:mm");
                var res = await ReservationConfirmationApi.GetReservations(userProfile.EmailAddress, ChannelIdProvider.ChannelId, null, 100, 0, null, "asc", checkDateBack, checkDateForward);
                if (res.ReservationCount == 0)
                {
                    return null;
                }
                var resList = res?.Reservations.Where(res => res.Status != ReservationStatus.Cancelled);

                foreach (ReservationConfirmation rt in resList)
                {
                    // A reservation whose invoice or time is null, or whose time equals start
                    // exactly, joins neither list, because lifted comparisons with null are false.
                    if (rt?.Invoice?.Time < start)
                    {
                        ReservationCheckDate.Add(rt);
                    }
                    else if(rt?.Invoice?.Time > start)
                    {
                        FutureCheckDate.Add(rt);
                    }
                }
                // The past pick takes the last entry of its list and the next pick takes the first,
                // in the order returned.
                var lastReservation = ReservationCheckDate?.LastOrDefault();
                var NextReservation = FutureCheckDate?.FirstOrDefault();

                data.LastReservationDate = lastReservation?.Invoice?.Time;
                data.NextReservationDate = NextReservation?.Invoice?.Time;
                // Becomes 0 when there is no upcoming reservation, so the nullable property is
                // never left null here.
                data.NextReservationPlayerCount = NextReservation?.Invoice?.PlayerCount ?? 0;
                data.NextReservationCurrencyCode = NextReservation?.Invoice?.CurrencyCode;

                // The course name needs a facility call, made only for an upcoming reservation; if
                // it throws, the whole ResInfo is discarded by the catch.
                if(NextReservation != null)
                {
                    var facilityDetails = await FacilityApiProvider.GetFacilityDetails(NextReservation?.Invoice?.FacilityID.ToString()).ConfigureAwait(false);
                    var resData = facilityDetails?.Result;
                    data.NextReservationCourseName = resData?.Name;
                }

                return data;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// The account manager is resolved per call; any exception gives null, which
        /// GetEstimatedSavingsAsync treats as having no subscription.
        /// </summary>
        protected virtual async Task<PassFail<ProductSubscription>> GetUserProductInfo(UserProfile userProfile)
        {
            try
            {
                var vipAccountManager = Locator.Get<IVipAccountManager>();
                return await vipAccountManager.GetActiveProductSubscription(userProfile?.EmailAddress, false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The position is requested only after the permission check passes; a denied permission or
        /// any failure returns null.
        /// </summary>
        protected virtual async Task<UserCurrentLocation> GetUserLocationAsync()
        {
            try
            {
                var status = await GeolocatorProvider.IsLocationPermissionsEnabledAsync();
                if (status)
                {
                    var result = await GeolocatorProvider.GetLocation();
                    return result?.Result;
                }
            }
            catch
            {

            }
            return null;
        }

        /// <summary>
        /// Reads the administrative area from the cached placemark; returns null when the provider
        /// is missing or the lookup throws.
        /// </summary>
        protected virtual async Task<string> GetRegionNameAsync()
        {
            try
            {
                var provider = GeolocatorProvider;
                if (provider != null)
                {
                    var placemarks = await provider.GetCachedPlacemarkAsync();
                    return provider?.GetLocationAdminArea(placemarks);
                }
            }
            catch
            {

            }
            return null;
        }

        /// <inheritdoc />
        public virtual bool TrySerializeToJson<T>(T data, out string dataString)
        {
            // Left null on failure so callers can rely on the returned bool alone.
            dataString = null;
            try
            {
                dataString = JsonConvert.SerializeObject(data);
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <inheritdoc />
        public virtual bool TryToDeserializeJson<T>(string jsonData, out T obj)
        {
            // Left at default(T) when Json.NET throws, and false is returned.
            obj = default(T);
            try
            {
                obj = JsonConvert.DeserializeObject<T>(jsonData);
                return true;
            }
            catch
            {
            }
            return false;
        }
    }

    /// <summary>
    /// Filled by GetReservationInfoFromDate: LastReservationDate comes from the latest past
    /// reservation, and the Next* values from the earliest upcoming one.
    /// </summary>
    public class ResInfo
    {
        public DateTime? LastReservationDate { get; set; }
        public DateTime? NextReservationDate { get; set; }
        public int? NextReservationPlayerCount { get; set; }
        public string NextReservationCourseName { get; set; }
        public string NextReservationCurrencyCode { get; set; }
    }
}
