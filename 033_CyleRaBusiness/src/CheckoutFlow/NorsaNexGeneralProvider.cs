/*
 * Holds checkout state and helpers shared across view models. Charity opt-outs are kept in the
 * Akavache local-machine cache: an entry under a per-charity key means "opted out" until it
 * expires, and GetCharitiesConfigsAsync uses those entries to switch off AutoOptIn on freshly
 * loaded charities. RefreshCustomerProductOfferAsync fetches a membership offer for a tee-time
 * invoice and copies it into the instant-savings properties. SetPurchaseVipUi later reads those
 * properties to choose the side-cart text, so the refresh has to finish first for the offer to
 * show. Every failure in the refresh path resets those properties to their "no offer" values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Membership.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.VIP;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Checkout.Service.Api;
using CustomerProductOffer = CyleRa.Business.Membership.Service.CustomerProductOffer;
using CustomerProductOfferRequest = CyleRa.Business.Membership.Service.CustomerProductOfferRequest;
using CustomerProductOfferTeeTimeInvoice = CyleRa.Business.Membership.Service.CustomerProductOfferTeeTimeInvoice;

namespace CyleRa.Business.CheckoutFlow
{
    /// <summary>
    /// General purpose code reused by multiple view models in the Checkout flow.
    /// </summary>
    public class NorsaNexGeneralProvider : INorsaNexGeneralProvider
    {
        public IList<string> RestrictedPromoCodes { get; set; } = new List<string> { "GPSAVE25" };

        public char PromoCodeSeparator { get; set; } = '|';

        /// <summary>
        /// -1 means no offer is loaded; ResetInstantSavings restores this value.
        /// </summary>
        public int ProductPriceId { get; set; } = -1;

        public int ProductId { get; set; } = -1;


        protected const string KeyPrefix = "CharityOptOut_";

        /// <summary>
        /// Resolved on every access rather than stored, so all reads and writes go to the shared
        /// local-machine cache.
        /// </summary>
        protected IBlobCache Cache { get { return BlobCache.LocalMachine; } }
        protected ICharityConfigProviderRefit CharityConfigProvider { get { return Locator.Get<ICharityConfigProviderRefit>(); } }

        public ICharityConfig LastOpedOutCharity { get; set; }

        /// <summary>
        /// Fire-and-forget: the caller is not made to wait, and the async method swallows all
        /// exceptions, so failures are silent.
        /// </summary>
        public virtual void OptOutOrResetCharityFromCache(ICharityConfig charity, bool reset = false)
           => Task.Run(() => OptOutOrResetCharityFromCacheAsync(charity, reset));

        protected virtual async Task OptOutOrResetCharityFromCacheAsync(ICharityConfig charity, bool reset = false)
        {
            try
            {
                // A null charity throws here, and the outer catch absorbs it.
                string key = GetCacheKey(charity.CharityId);
                try
                {
                    // Any existing entry is removed first, so a reset leaves no opt-out and a new
                    // opt-out always gets a fresh expiry. Removal errors are ignored so the insert
                    // still runs.
                    await Cache.InvalidateObject<bool>(key);
                }
                catch (Exception) { }

                if (!reset)
                {
                    // A non-positive AutoOptInCacheInHours falls back to 720 hours (30 days). For
                    // example, 0 gives a 720-hour entry, while 48 gives 48 hours before the
                    // charity can auto opt in again.
                    await Cache.InsertObject(key, true, TimeSpan.FromHours(charity.AutoOptInCacheInHours > 0 ? charity.AutoOptInCacheInHours : 720)); // Auto cache only for a month
                    LastOpedOutCharity = charity;
                }
            }
            catch (Exception) { }
        }

        protected virtual string GetCacheKey(string charityId) => KeyPrefix + charityId;

        public virtual async Task<IEnumerable<ICharityConfig>> GetCharitiesConfigsAsync()
        {
            // Cleared before loading so an opt-out from an earlier load does not carry over.
            LastOpedOutCharity = null;
            try
            {
                IEnumerable<ICharityConfig> list = await CharityConfigProvider.GetCharitiesConfigsAsync();
                List<Task> tasks = new List<Task>();
                foreach (var item in list)
                {
                    // All cache lookups run at the same time. Each one mutates its own item, so
                    // the returned list already reflects past opt-outs.
                    tasks.Add(SetupAutoOptInStatusBasedOnCache(item));
                }

                await Task.WhenAll(tasks);

                return list;
            }
            catch (Exception) { }


            // Any failure, whether in the provider call or in awaiting the lookups, yields an
            // empty list instead of an exception.
            return new List<ICharityConfig>();
        }

        protected virtual async Task SetupAutoOptInStatusBasedOnCache(ICharityConfig c)
        {
            try
            {
                bool hasOptedOut = await HasUserOptedOutAsync(c.CharityId);
                // Only turns AutoOptIn off, never on, so the provider's own false value is kept.
                if (hasOptedOut) c.AutoOptIn = false;
            }
            catch (Exception) { }
        }

        public virtual async Task<bool> HasUserOptedOutAsync(string charityId)
        {
            try
            {
                string key = GetCacheKey(charityId);
                // Akavache's GetObject throws when the key is missing or expired. Reaching the
                // next line therefore means an opt-out entry exists, whatever the stored bool is.
                await Cache.GetObject<bool>(key);
                return true; // Find in cache we opted out in past!
            }
            catch (Exception) { }


            // Reached on any exception, so a cache error reads as "not opted out".
            return false;
        }

        public virtual string GetMembershipLogoImageUrl(VipProductType productType)
        {
            // When the flag is off, or for any product type without a case, the method returns
            // null.
            if(CheckoutConstant.UseMembershipUrlImage)
            switch (productType)
            {
                case VipProductType.LanreDorMonthly:
                    return VipConfig.LanreDorMonthly?.LogoImageUrl;
                case VipProductType.LanreDorYearly:
                    return VipConfig.LanreDorAnnual?.LogoImageUrl;
                case VipProductType.LanreDorPlus:
                    return VipConfig.LanreDorPlus?.LogoImageUrl;
                case VipProductType.LanreDorUpgrade:
                    return VipConfig.LanreDorUpgrade?.LogoImageUrl;
            }
            return null;
        }

        public virtual void SetPurchaseVipUi(IPurchaseVipView view, VipProductType productType, VipProduct vipProduct
            , decimal? productPrice, Checkout.Model.Invoice.EstimatedSavings estimatedSavings)
        {
            string formattedPrice = CheckoutUiUtil.FormatMoney(productPrice);

            // Instant savings wins whenever an offer set a positive value. After a reset the value
            // is -1, so this branch is skipped.
            if (InstantSavingsValue > 0 && !string.IsNullOrWhiteSpace(InstantSavingsString))
            {
                view.Description = string.Format(AppConfigService.Configs.VipSideCart.InstantSavingsSideCartDescription, InstantSavingsString);

            }
            else if (AppConfigService.Configs.VipSideCart.EnableEstimatedSavingsSideCart
                && productPrice.HasValue
                && estimatedSavings != null
                && ((double)estimatedSavings.Value >= (double)productPrice.Value * (AppConfigService.Configs?.Checkout?.EstimatedSavingsDisplayThresHoldPercentInt ?? 1.1)))
            {
                view.Description = string.Format(AppConfigService.Configs.VipSideCart.EstimatedSavingsSideCartDescription, estimatedSavings.MoneyFormattedValue);
            }
            else
            {
                // The fallback formats the product's side-cart template with the price. A null
                // product gives an empty description.
                view.Description = string.Format(vipProduct?.ProductSidecartDetails ?? string.Empty, formattedPrice);
            }

            view.MoreText = TeeTimeCheckoutFlowResource.PurchaseVipMore;

            view.SetImage(productType);
        }



        public int InstantSavingsValue { get; set; }
        public CustomerProductOffer ProductOffer { get; set; }
        public string InstantSavingsString { get; set; }
        public string SideCartPromoCode { get; set; }
        public string ProductName { get; set; }


        public virtual async Task<CustomerProductOffer> RefreshCustomerProductOfferAsync(TeeTimeInvoice invoice, int productTypeId, string guestEmail = null)
        {
            IInterstitialApi interstitialApi = Locator.Get<IInterstitialApi>();

            var user = await Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>().GetUserProfileAsync(false);

            // for unauth users, get user email and get auth token using auth api
            string email;

            // A signed-in profile's email takes priority over guestEmail. With neither available,
            // the offer state is cleared and null is returned.
            if (user != null)
            {
                email = user.EmailAddress;
            }
            else
            {
                if (guestEmail != null)
                {
                    email = guestEmail;
                }
                else
                {
                    System.Console.WriteLine("Null User Profile when refreshing customer product offer");
                    ResetInstantSavings();
                    return null;
                }
            }

            // A guest token is requested even for signed-in users, because the interstitial call
            // is authorized with this token.
            var tokenResponse = await Locator.Get<Cylera.Mobile.Services.AuthenticationService.IAuthenticationService>().GetGuestTokenAsync(email, true);

            if (tokenResponse == null)
            {
                ResetInstantSavings();
                return null;
            }

            if (!tokenResponse.Success)
            {
                System.Console.WriteLine("ERROR acquiring token from API: " + tokenResponse.Error.Message);
                ResetInstantSavings();
                return null;
            }

            var token = tokenResponse.Result;

            var Productinvoice = new CustomerProductOfferTeeTimeInvoice()
            {
                DueAtCourse = invoice.DueAtCourse,
                DueOnline = invoice.DueOnline,
                TotalDue = invoice.TotalDue,
                PlayerCount = invoice.PlayerCount,
                HoleCount = invoice.HoleCount
            };

            var request = new CustomerProductOfferRequest()
            {
                CustomerEmail = email,
                FacilityId = invoice.FacilityID,
                ProductTypeId = productTypeId,
                IsTradeOnly = invoice.IsHotDeal,
                TeeTimeInvoice = Productinvoice
            };

            var interstitialResponse = await
                interstitialApi.PostCustomerProductOfferAsync(token.Value.Trim('"'), request);

            if (!interstitialResponse.Success)
            {
                System.Console.WriteLine("ERROR accessing interstitial API: " + interstitialResponse.Error.Message);
                ResetInstantSavings();
                return null;
            }

            ProductOffer = interstitialResponse.Result;
            // These properties are overwritten only on success. RestrictedPromoCodes replaces the
            // default list entirely.
            RestrictedPromoCodes = ProductOffer.RestrictedPromoCodes;
            SideCartPromoCode = ProductOffer.SideCartPromoCode;
            InstantSavingsString = ProductOffer.FormattedInstantSavings;
            // The cast to int drops any fractional part, so 12.75 becomes 12.
            InstantSavingsValue = (int)ProductOffer.InstantSavings;
            ProductPriceId = ProductOffer.ProductPriceId;         
            ProductName = ProductOffer.ProductName;         
            ProductId = ProductOffer.ProductId;         

            // The `!` on a nullable bool gives null when the config is missing, and `?? true` then
            // runs this block. Instant savings are therefore suppressed unless the setting is
            // explicitly true. ProductOffer, the product ids and RestrictedPromoCodes are still
            // kept.
            if (!AppConfigService.Configs?.VipUrls?.InstantSavingsEnabled ?? true)
            {
                InstantSavingsValue = -1;
                InstantSavingsString = null;
                SideCartPromoCode = null;
            }

            return ProductOffer;
        }

        /// <summary>
        /// Returns every offer-derived property to its "no offer" value, matching the initial -1
        /// ids, so SetPurchaseVipUi falls back to its other descriptions.
        /// </summary>
        protected virtual void ResetInstantSavings()
        {
            ProductOffer = null;
            SideCartPromoCode = null;
            InstantSavingsString = null;
            ProductId = -1;
            InstantSavingsValue = -1;
            ProductPriceId = -1;
            ProductPriceId = -1;
            ProductName = null;
        }

        public void DebuggingFunction(string context, params object[] contextObj)
        {
            // Nothing here!
        }


        public MembershipProductDataBill GetMembershipProductDataBill(PurchaseDetail productDetail)
        {
            // Every step is null-safe. A missing detail, invoice or subscription gives 0 for that
            // value, and only the first invoice item's pricing id is used.
            var invoice = productDetail?.Invoice;
            var subtotal = invoice?.Subtotal ?? 0;
            var additionalTax = invoice?.AdditionalTax ?? 0;
            var productId = productDetail?.CustomerSubscription?.ProductId ?? 0;
            var productPricingId = invoice?.Items?.FirstOrDefault()?.ProductPricingId ?? 0;

            return VipProductUtil.GetProductDataBill(subtotal, additionalTax, productId, productPricingId);
        }
    }
}
