/*
 * Runs the gift certificate details screen. It tracks the chosen price tier, including a custom
 * amount the user types, formats tier prices as US dollar text, and tells the view manager when
 * the tier or delivery date changes. Price state is held only in _activePriceTier and
 * _cardValueCustom, and every price property recomputes from them through GetPriceForTier on each
 * read. InitializeAsync loads facility details, turns them into a FacilitySummary and passes it
 * first to the shared checkout manager and then to the view manager. CheckPreconditions validates
 * a GiftCertificatePurchaseInfo before purchase. It stops at the first failed check and reports
 * it.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.Resources;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models.DataContracts;
using DateTime = System.DateTime;

namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Details
{
    public class GiftCertificateDetailsViewModel : BaseViewModel<IGiftCertificateDetailsViewManager>
    {
        private readonly ICyleRaFacilityService _facilityService;
        /// <summary>
        /// Set to CardValue1 by the constructor and changed only through SelectPriceTier, so a tier
        /// is always selected.
        /// </summary>
        private GiftCertificatePriceTier _activePriceTier;
        /// <summary>
        /// Holds a value only while the custom tier is active. SelectPriceTier resets it to null
        /// for any other tier, so the custom price reads 0 until SetCustomPrice runs again.
        /// </summary>
        private decimal? _cardValueCustom;
        private GiftCertificateCheckoutManager _giftCertificateCheckoutManager;
        
        public string OptionalLabel => CourseAppsResources.FormFieldOptionalLabel;
        /// <summary>
        /// The three fixed tier titles drop the cents for whole amounts: a tier value of 50 shows
        /// as "$50".
        /// </summary>
        public string Price1TierTitleFormatted => FormatPriceTier(GetPriceForTier(GiftCertificatePriceTier.CardValue1));
        public string Price2TierTitleFormatted => FormatPriceTier(GetPriceForTier(GiftCertificatePriceTier.CardValue2));
        public string Price3TierTitleFormatted => FormatPriceTier(GetPriceForTier(GiftCertificatePriceTier.CardValue3));
        public GiftCertificatePriceTier ActivePriceTier => _activePriceTier;
        public string ActivePriceTierFormatted => FormatPriceTier(GetPriceForTier(_activePriceTier));
        /// <summary>
        /// Always shows cents, unlike ActivePriceTierFormatted: 50 gives "$50.00" here and "$50"
        /// there.
        /// </summary>
        public string TotalPriceFormatted => FormatPriceTier(GetPriceForTier(_activePriceTier), true);
        public decimal TotalPrice => GetPriceForTier(_activePriceTier);
        
        public DateTime? ActiveDeliveryDate { get; set; }

        public string ActiveDeliveryDateFormatted =>
            ActiveDeliveryDate?.ToShortDateString() ??
            CourseAppsResources.GiftCertificateDeliveryDateImmediately;

        /// <summary>
        /// False when the custom tier holds 0 (nothing entered or unparsable text), a negative
        /// amount, or an enum value GetPriceForTier does not list.
        /// </summary>
        public bool IsPriceValid => TotalPrice > 0m;

        public GiftCertificateDetailsViewModel(ICyleRaFacilityService facilityService, IGiftCertificateDetailsViewManager viewManager, GiftCertificateCheckoutManager giftCertificateCheckoutManager) : base(viewManager)
        {
            _facilityService = facilityService ?? throw new ArgumentNullException(nameof(facilityService));
            _activePriceTier = GiftCertificatePriceTier.CardValue1;
            _giftCertificateCheckoutManager = giftCertificateCheckoutManager ?? throw new ArgumentNullException(nameof(giftCertificateCheckoutManager));
        }

        /// <summary>
        /// Selecting any fixed tier discards the custom amount. The view manager is notified on
        /// every call, even when the tier does not change.
        /// </summary>
        public void SelectPriceTier(GiftCertificatePriceTier cardValue)
        {
            _activePriceTier = cardValue; 
            if (cardValue != GiftCertificatePriceTier.CardValueCustom)
            {
                _cardValueCustom = null; 
            }
            
            ViewManager.SetActivePriceTier(cardValue);
        }

        /// <summary>
        /// Always uses en-US currency formatting, whatever the device culture. A fractional price
        /// keeps its cents: 25.5 gives "$25.50", while 25 gives "$25" unless showDecimals is set.
        /// </summary>
        private string FormatPriceTier(decimal price, bool showDecimals = false)
        {
            var cultureInfo = new CultureInfo("en-US");
            string format;

            if (showDecimals || (price % 1) > 0)
            {
                format = string.Format(cultureInfo.NumberFormat, "{0:C}", price);
            }
            else
            {
                format = string.Format(cultureInfo.NumberFormat, "{0:C0}", price);
            }

            return format;
        }

        /// <summary>
        /// Fixed tiers read their amounts from resources. The custom tier returns the stored
        /// amount, or 0 when none is stored. Any other enum value returns 0.
        /// </summary>
        private decimal GetPriceForTier(GiftCertificatePriceTier priceTier)
        {
            switch (priceTier)
            {
                case GiftCertificatePriceTier.CardValue1:
                    return CourseAppsResources.GiftCertificateCardValueInUsd1;
                case GiftCertificatePriceTier.CardValue2:
                    return CourseAppsResources.GiftCertificateCardValueInUsd2;
                case GiftCertificatePriceTier.CardValue3:
                    return CourseAppsResources.GiftCertificateCardValueInUsd3;
                case GiftCertificatePriceTier.CardValueCustom:
                    return _cardValueCustom ?? 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Busy is cleared in finally, so the indicator also turns off when the load throws. Each
        /// summary field falls back to its type default when the facility or its rating summary is
        /// null.
        /// </summary>
        public async Task InitializeAsync(int facilityId)
        {
            IsBusy(true);

            try
            {
                var facility = await _facilityService.GetFacilityDetailAsync(facilityId, true);
                
                var facilitySummary = new FacilitySummary
                {
                    GolfRange = facility?.GolfRange ?? default(GolfRange),
                    FacilityName = facility?.Name,
                    Address = facility?.Address,
                    Latitude = facility?.Latitude ?? default(double),
                    Longitude = facility?.Longitude ?? default(double),
                    ReviewCount = facility?.RatingSummary?.Value.TotalReviewCount ?? default(int),
                    ReviewAverage = facility?.RatingSummary?.Value.AverageRating,
                    TimeZoneOffset = facility?.TimeZoneOffset ?? default(decimal),
                };

                // The checkout manager receives the summary before the view manager is told it
                // changed.
                _giftCertificateCheckoutManager.SetFacilitySummary(facilitySummary);
                ViewManager.OnFacilitySummaryUpdated(facilitySummary);
            }
            catch
            {
            }
            finally
            {
                IsBusy(false);
            }
        }

        /// <summary>
        /// While ActiveDeliveryDate is null, ActiveDeliveryDateFormatted shows the "immediately"
        /// text. Once this method sets a date, the short date string appears instead.
        /// </summary>
        public void SetSearchDate(DateTime date)
        {
            ActiveDeliveryDate = date;
            ViewManager.OnDeliveryDateUpdated();
        }
        
        public void SetCustomPrice(string text)
        {
            // Parses with the current culture. "25" stores 25, while "abc" or an empty string
            // stores 0 rather than null, so IsPriceValid becomes false.
            if(decimal.TryParse(text, out var cardValue))
            {
                _cardValueCustom = cardValue;
            }
            else
            {
                _cardValueCustom = default(decimal);
            }

            // Switching to the custom tier keeps the amount just stored, because SelectPriceTier
            // clears it only for other tiers.
            SelectPriceTier(GiftCertificatePriceTier.CardValueCustom);
        }

        /// <summary>
        /// Checks run in this order: price, recipient name, recipient email, delivery date. Only
        /// the first failure is reported. A price of 0 (for example from unparsed custom text)
        /// fails. The email must be non-blank and pass EmailAddressAttribute. A date earlier than
        /// today's midnight fails, and any time today passes.
        /// </summary>
        public bool CheckPreconditions(GiftCertificatePurchaseInfo purchaseInfo)
        {
            if (purchaseInfo.Price <= 0)
            {
                ViewManager?.OnPurchasePreconditionFail(PurchasePrecondition.InvalidPrice);
                return false;
            }
            
            if (string.IsNullOrWhiteSpace(purchaseInfo.RecipientName))
            {
                ViewManager?.OnPurchasePreconditionFail(PurchasePrecondition.MissingRecipientName);
                return false;
            }
            
            if (string.IsNullOrWhiteSpace(purchaseInfo.RecipientEmail) ||
                !new System.ComponentModel.DataAnnotations.EmailAddressAttribute().IsValid(purchaseInfo.RecipientEmail))
            {
                ViewManager?.OnPurchasePreconditionFail(PurchasePrecondition.InvalidRecipientEmail);
                return false;
            }
            
            if (purchaseInfo.DeliveryDate < DateTime.Today)
            {
                ViewManager?.OnPurchasePreconditionFail(PurchasePrecondition.InvalidDeliveryDate);
                return false;
            }

            return true;
        }
    }
}
