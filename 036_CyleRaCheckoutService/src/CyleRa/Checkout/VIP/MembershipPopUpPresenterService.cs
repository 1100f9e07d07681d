/*
 * Decides when to show a membership pop-up and hands its URL to a Presenter. Each public entry
 * point starts fire-and-forget Task.Run work and reports failures through
 * Presenter.OnVipPopUpError instead of throwing. A PresentationData record, stored in the secure
 * cache under one key, holds when the pop-up was last shown and which delay applies next.
 * PresentVipPopUpIfNeeded reads that record to decide whether to show, PresentPopUp and
 * OnVipPopUpAction overwrite it, and ResetVipPopUpPresentation removes it. The ids of the last
 * offer are kept in _vipProduct and passed on to VipPopUpActionSelected handlers.
 */
using CyleRa.Checkout.Service;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.Services.IoC;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace CyleRa.Checkout.VIP
{
    public class MembershipPopUpPresenterService : IMembershipPopUpService
    {
        /// <summary>
        /// Every read, write and invalidate below uses this key; changing it orphans records that
        /// are already stored.
        /// </summary>
        protected const string PresentationDataCacheKey = "VipPopUpPresenterService.PresentationData";

        /// <summary>
        /// Written from several background tasks. It holds the latest offer's ids,
        /// VipConfig.Default after a fallback, or null after a reset.
        /// </summary>
        private VipProduct _vipProduct;

        /// <summary>
        /// Resolved from the service locator on every access rather than captured once.
        /// </summary>
        protected ISecureCacheProvider CacheProvider => ServiceLocator.Get<ISecureCacheProvider>();
        protected IAuthenticationService AuthService => ServiceLocator.Get<IAuthenticationService>();

        /// <summary>
        /// Whole seconds since the Unix epoch, taking the DateTime's value as it is with no
        /// time-zone conversion; only differences between two such stamps are used.
        /// </summary>
        private long GetUnixTimestamp(DateTime dateTime) => (long)(dateTime - new DateTime(1970, 1, 1)).TotalSeconds;

        /// <summary>
        /// Integer division truncates: 7199 seconds gives 1 hour, and a negative span truncates
        /// toward zero.
        /// </summary>
        private long SecondsToHours(long seconds) => seconds / 3600;
        private long SecondsToMinutes(long seconds) => seconds / 60;

        #region Implementation of IMembershipPopUpService

        /// <summary>
        /// May be null. Every call on it is null-conditional, so with no presenter nothing is shown
        /// and errors go unreported.
        /// </summary>
        public IMembershipPopUpPresenter Presenter { get; set; }

        public event EventHandler<MembershipPopupEventArgs> VipPopUpActionSelected;
        /// <summary>
        /// Shows the pop-up regardless of config, country or delay, and leaves the cached
        /// PresentationData untouched because it passes updatePresentationData as false.
        /// </summary>
        public void PresentVipPopUp(Business.Membership.Service.CustomerProductOffer offer)
        {
            // Returns before anything is shown; exceptions are caught inside the task and sent to
            // the presenter.
            Task.Run(async () =>
            {
                try
                {
                    await PresentPopUp(offer, false);
                }
                catch (Exception ex)
                {
                    Presenter?.OnVipPopUpError(ex);
                }
            });
        }


        /// <summary>
        /// Gated display. It exits when config disables the pop-up, the user's country is not
        /// eligible, the offer disables the interstitial, or the offer's version is on the ignore
        /// list. Otherwise it compares the hours since the last display with the stored delay.
        /// </summary>
        public void PresentVipPopUpIfNeeded(Business.Membership.Service.CustomerProductOffer offer)
        {
            // Checked synchronously, before any background work starts.
            if (!VipConfig.IsPopupEnabled)
                return;

            Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentVipPopUpIfNeeded - Start");

            Task.Run(async () =>
            {
                try
                {
                    //only present if user is from eligible country
                    var shouldPresentPopup = await ShouldShowVipPopUp();
                    // Once the country check passes, a null offer throws here and the exception
                    // reaches OnVipPopUpError.
                    if (!shouldPresentPopup || offer.IsInterstitialDisabled)
                        return;

                    // Check if the backend is sending a version to ignore
                    if (!string.IsNullOrWhiteSpace(offer.InterstitialVersion) && TeeTimeCheckoutFlowResource.IgnoreInterstitialsVersions?.Count > 0)
                    {
                        foreach (var version in TeeTimeCheckoutFlowResource.IgnoreInterstitialsVersions)
                        {
                            // Substring match: an ignore entry "2" would also suppress version
                            // "12".
                            if (offer.InterstitialVersion.Contains(version))
                            {
                                Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentVipPopUpIfNeeded - Ignoring version({version}): {offer.InterstitialVersion}");
                                return;
                            }
                        }
                    }

                    // Save VIP product info
                    _vipProduct = GetVipProduct(offer);

                    // get delay hours
                    var presentationData = await GetPresentationData();
                    // A missing record gives DateTime.MinValue and therefore a huge delta, but its
                    // Delay.None shows the pop-up anyway.
                    var datePresentedTs = GetUnixTimestamp(presentationData.DatePresented);
                    var nowTs = GetUnixTimestamp(DateTime.Now);
                    // Example: if the pop-up was shown 30 hours ago with a Short delay and
                    // VIPShorDelay is 24, then 30 >= 24 and it shows again.
                    var hoursDelta = SecondsToHours(nowTs - datePresentedTs);

                    var reminderShortHours = TeeTimeCheckoutFlowResource.VIPShorDelay;
                    var reminderLongHours = TeeTimeCheckoutFlowResource.VIPLongDelay;

                    var presentPopUp = false;
                    // A Delay value outside these three cases leaves presentPopUp false.
                    switch (presentationData.CurrentDelay)
                    {
                        case PresentationData.Delay.Long:
                            presentPopUp = hoursDelta >= reminderLongHours;
                            break;
                        case PresentationData.Delay.Short:
                            presentPopUp = hoursDelta >= reminderShortHours;
                            break;
                        case PresentationData.Delay.None:
                            presentPopUp = true;
                            break;
                    }

                    Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentVipPopUpIfNeeded - Present: {presentPopUp}");

                    if (presentPopUp)
                    {
                        // Uses the default updatePresentationData, so this display records a Short
                        // delay starting now.
                        await PresentPopUp(offer);
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentVipPopUpIfNeeded - Exception: {ex?.Message}");
                    Presenter?.OnVipPopUpError(ex);
                }
            });
        }

        /// <summary>
        /// Removes the cached record, so the next PresentVipPopUpIfNeeded sees Delay.None and shows
        /// at once if its other checks pass. It also clears the stored product.
        /// </summary>
        public void ResetVipPopUpPresentation()
        {
            Task.Run(async () =>
            {
                try
                {
                    await CacheProvider.InvalidateObjectAsync<PresentationData>(PresentationDataCacheKey);
                    _vipProduct = null;
                }
                catch (Exception ex)
                {
                    Presenter?.OnVipPopUpError(ex);
                }
            });
        }

        /// <summary>
        /// Maps the user's response to the next delay: LearnMore and DismissByX get Short, and
        /// every other action gets Long. It stores that delay with the current time and then raises
        /// VipPopUpActionSelected.
        /// </summary>
        public void OnVipPopUpAction(MembershipPopUpAction action)
        {
            Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - OnVipPopUpAction: {action}");
            Task.Run(async () =>
            {
                try
                {
                    var delay = PresentationData.Delay.None;
                    switch (action)
                    {
                        case MembershipPopUpAction.LearnMore:
                        case MembershipPopUpAction.DismissByX:
                            delay = PresentationData.Delay.Short;
                            break;
                        default:
                            delay = PresentationData.Delay.Long;
                            break;
                    }

                    // The record is written before the event is raised; if the write throws, the
                    // event is not raised.
                    await SetPresentationData(delay);

                    // Passes whatever _vipProduct holds at this moment, which is null if no offer
                    // was stored or after a reset.
                    VipPopUpActionSelected?.Invoke(this, new MembershipPopupEventArgs(action, _vipProduct));
                }
                catch (Exception ex)
                {
                    Presenter?.OnVipPopUpError(ex);
                }
            });
        }

        #endregion

        /// <summary>
        /// Shows the offer's interstitial URL, or the backup URL from VipConfig when there is no
        /// offer or no URL. When updatePresentationData is true, it first records a Short delay
        /// starting now.
        /// </summary>
        protected virtual async Task PresentPopUp(Business.Membership.Service.CustomerProductOffer offer, bool updatePresentationData = true)
        {
            // save vip product id
            _vipProduct = offer == null ? null : GetVipProduct(offer);

            Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentPopUp - Start: {updatePresentationData}");

            if (updatePresentationData)
            {
                // Recorded before presenting, so the delay runs even if the presenter is null or
                // the display fails.
                await SetPresentationData(PresentationData.Delay.Short);
            }

            if (offer == null || string.IsNullOrWhiteSpace(offer.InterstitialUrl))
            {
                //force VipConfig to be default, so that we don't need to append too many backup logic after this
                _vipProduct = VipConfig.Default;
                Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentPopUp - Fallback: no offer or url");
                PresentBackUpInterstitial();
                return;
            }

            Presenter?.PresentVipPopUp(offer.InterstitialUrl);
        }

        /// <summary>
        /// Shows nothing when VipConfig.InterstitialBackUpUrl is blank. It calls
        /// PresentVipPopUpUrl, not the PresentVipPopUp used on the main path.
        /// </summary>
        protected virtual void PresentBackUpInterstitial()
        {
            Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - PresentBackUpInterstitial");

            if (!String.IsNullOrWhiteSpace(VipConfig.InterstitialBackUpUrl))
            {
                Presenter?.PresentVipPopUpUrl(VipConfig.InterstitialBackUpUrl);
            }
        }

        /// <summary>
        /// Never returns null: a cache miss yields a record with DatePresented set to
        /// DateTime.MinValue and Delay.None, which PresentVipPopUpIfNeeded treats as "show now".
        /// </summary>
        protected virtual async Task<PresentationData> GetPresentationData()
        {
            var presentationData = await CacheProvider.GetObjectAsync<PresentationData>(PresentationDataCacheKey);
            if (presentationData == null)
                presentationData = new PresentationData { DatePresented = DateTime.MinValue, CurrentDelay = PresentationData.Delay.None };
            return presentationData;
        }

        /// <summary>
        /// Replaces the whole record, stamping DateTime.Now as the new start of the delay.
        /// </summary>
        protected virtual async Task SetPresentationData(PresentationData.Delay delay)
        {
            var presentationData = new PresentationData { CurrentDelay = delay, DatePresented = DateTime.Now };
            await CacheProvider.InsertObjectAsync<PresentationData>(PresentationDataCacheKey, presentationData);
        }

        /// <summary>
        /// Defaults to eligible. Guests, users without an address, and a null CountryAvailability
        /// list all yield true; only an authenticated user whose upper-cased country code is
        /// missing from a non-null list yields false.
        /// </summary>
        protected virtual async Task<bool> ShouldShowVipPopUp()
        {
            var isFromEligibleCountry = true;
            if (await AuthService.IsAuthenticated())
            {
                var userProfile = await AuthService.GetUserProfileAsync(false);

                if (userProfile?.Address != null)
                {
                    // A null country becomes an empty string, which counts as eligible only if the
                    // list contains an empty entry.
                    var countryCode = (userProfile.Address.Country ?? string.Empty).ToUpper();
                    isFromEligibleCountry = TeeTimeCheckoutFlowResource.CountryAvailability?.Contains(countryCode) ?? true;
                }
            }

            Debug.WriteLine($"[VIP] MembershipPopUpPresenterService - ShouldShowVipPopUp - {isFromEligibleCountry}");
            return isFromEligibleCountry;
        }

        /// <summary>
        /// ProductTypeId comes from configuration, not from the offer. A null offer throws here,
        /// which is why PresentPopUp checks for null before calling this.
        /// </summary>
        private VipProduct GetVipProduct(Business.Membership.Service.CustomerProductOffer offer)
        {
            return new VipProduct
            {
                ProductId = offer.ProductId,
                ProductPriceId = offer.ProductPriceId,
                ProductTypeId = TeeTimeCheckoutFlowResource.VipProductTypeId
            };
        }
    }

    /// <summary>
    /// Event payload carrying the chosen action and the product ids held when it was chosen.
    /// </summary>
    public class MembershipPopupEventArgs : EventArgs
    {
        public MembershipPopUpAction MembershipPopUpAction { get; set; }
        public VipProduct Product { get; set; }

        public MembershipPopupEventArgs(MembershipPopUpAction action, VipProduct product)
        {
            MembershipPopUpAction = action;
            Product = product;
        }
    }
}
