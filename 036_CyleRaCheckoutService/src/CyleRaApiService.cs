/*
 * Wraps a set of injected checkout API clients behind one service: most calls add the channel ID
 * captured at construction, then check, reshape or enrich what comes back. Tee-time invoice
 * lookups throw InvalidInvoiceException when the result is unsuccessful or unusable, and order
 * checkout picks a direct or staged endpoint, guest or signed-in, before folding the item results
 * into one OrderConfirmationData. Facility details are cached per instance in a concurrent
 * dictionary. Charities are narrowed to one random round-up charity when any exists, then merged
 * with configuration from a located provider. Credit lookups validate balance and currency before
 * returning, and reservation lists get each reservation linked to its facility object.
 */
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.Services.IoC;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Api;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.Service.Xception;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Mobile.Models.WebFaults;
using CyleRa.Mobile.GeoData.Model;

using ChannelPaymentType = CyleRa.Checkout.Model.ChannelPaymentType;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Implements several service interfaces over the same API clients. The client properties are
    /// public and settable, so they can be replaced after construction; ChannelId cannot.
    /// </summary>
    public class CyleRaApiService : ICyleRaInvoiceService, ICyleRaPaymentService, ICyleRaProductService, ICyleRaReservationConfirmationService, ICyleRaFacilityService,ICyleRaCustomerOptInService
    {
        /// <summary>
        /// Read once from the provider in the constructor and passed to most API calls, so a later
        /// change in the provider is not seen by this instance.
        /// </summary>
        private readonly string ChannelId;
        /// <summary>
        /// Shared by every GetRandomCharityOfType call on this instance and created once in the
        /// constructor.
        /// </summary>
        protected Random random;


        /// <summary>
        /// Scans every entry and keeps the IsSubscribed flag of the last one whose BusinessUnitID
        /// matches the configured one, so a null response or no match gives false. For example,
        /// entries (unit X, true) then (unit X, false) give false.
        /// </summary>
        public async Task<bool> GetUserOptinStatusAsync(string email)
        {
            var response = await CustomerOptInStatusApi.GetUserOptinStatus(email);
            var isSubscribed = false;

            // A null response from the API is treated as an empty list rather than throwing.
            foreach (var item in response ?? new List<SubscribeMarketingEmailsResponse>())
            {
                if (item.BusinessUnitID == CustomerOptInResource.BusinessUnitID)
                {
                    isSubscribed = item.IsSubscribed;
                }
            }


            return isSubscribed;
        }

        /// <summary>
        /// Passes the body straight through; nothing is returned and any failure propagates from
        /// the API client.
        /// </summary>
        public async Task CreateCustomerOptInAsync(Api.CustomerEmailOptInBody body)
        {
            await CustomerOptInCreateApi.CreateCustomerOptIn(body);
        }

        public ICyleRaPaymentApi PaymentApi { get; set; }
        public ICyleRaInvoiceApi InvoiceApi { get; set; }
        public ICourseAppsInvoiceApi CourseAppsInvoiceApi { get; set; }
        public ICyleRaProductApi ProductApi { get; set; }
        public ICyleRaReservationConfirmationApi ReservationConfirmationApi { get; set; }
        public ICyleRaFacilityApi FacilityApi { get; set; }
        public ICyleRaCustomerOptInStatusApi CustomerOptInStatusApi { get; set; }

        public ICyleRaCustomerOptInCreateApi CustomerOptInCreateApi { get; set; }

        /// <summary>
        /// The cache is keyed only by facility ID. Only entries loaded with ratings are stored, so a
        /// cached entry serves requests with or without ratings, until ClearFacilityCache swaps in a
        /// new dictionary.
        /// </summary>
        IDictionary<int, FacilityDetail> facilityCache = new ConcurrentDictionary<int, FacilityDetail>();
        /// <summary>
        /// Swapping the field drops every entry at once. A fetch still awaiting at that moment
        /// writes into whichever dictionary the field holds when it resumes.
        /// </summary>
        public void ClearFacilityCache()
        {
            facilityCache = new ConcurrentDictionary<int, FacilityDetail>();
        }
        /// <summary>
        /// Gets the facility details from server or cache. For greater performance do not expand ratings
        /// </summary>
        /// <param name="expandRatings">If true ratings are loaded. Setting to false gives greater performance.</param>
        public async Task<FacilityDetail> GetFacilityDetailAsync(int facilityId, bool expandRatings = true)
        {
            FacilityDetail facilityDetail;
            // Two concurrent misses may both fetch the facility. The last write wins, and a null
            // result is not cached.
            if (!facilityCache.TryGetValue(facilityId, out facilityDetail)) // cache miss
            {
                // The RatingSummary expansion is requested only when ratings are wanted; otherwise
                // no expansion is sent.
                var expansion = expandRatings ? ExpandRequest.Parse("RatingSummary") : null;
                facilityDetail = await FacilityApi.GetFacility(ChannelId, facilityId, expansion);
                // Results fetched without ratings are returned but never stored, so a later
                // ratings request cannot be served a ratings-less entry from the cache.
                if (expandRatings && facilityDetail != null)
                {
                    facilityCache[facilityId] = facilityDetail;
                }
            }

            return facilityDetail;
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than injected, and may be null;
        /// AddCharitiesDetailsFromConfigurationAsync checks for that.
        /// </summary>
        public INorsaNexGeneralProvider GeneralProvider => ServiceLocator.Get<INorsaNexGeneralProvider>();

        /// <summary>
        /// Every client is stored as given, with no null checks, and the channel ID is taken from
        /// the provider here.
        /// </summary>
        public CyleRaApiService(IChannelIdProvider channelIdProvider, ICyleRaPaymentApi paymentApi, ICyleRaInvoiceApi invoiceApi, ICourseAppsInvoiceApi courseAppsInvoiceApi, ICyleRaProductApi productApi, ICyleRaReservationConfirmationApi reservationConfirmationApi,
            ICyleRaFacilityApi facilityApi, ICyleRaCustomerOptInStatusApi customerOptInStatusApi, ICyleRaCustomerOptInCreateApi customerOptInCreateApi)
        {
            ChannelId = channelIdProvider.ChannelId;
            InvoiceApi = invoiceApi;
            CourseAppsInvoiceApi = courseAppsInvoiceApi;
            PaymentApi = paymentApi;
            ProductApi = productApi;
            ReservationConfirmationApi = reservationConfirmationApi;
            FacilityApi = facilityApi;
            CustomerOptInStatusApi = customerOptInStatusApi;
            CustomerOptInCreateApi = customerOptInCreateApi;
            random = new Random();
        }

        /// <summary>
        /// Returns only the first entry; a null or empty list gives null, and any further entries
        /// are ignored.
        /// </summary>
        public virtual async Task<ChannelPaymentType> GetSupportedFacilityPayments(int facilityId)
        {
            var data = await InvoiceApi.GetSupportedChannelFacilityPayments(ChannelId, facilityId);
            return data?.Count > 0 ? data[0] : null;
        }

        /// <summary>
        /// Guest requests go to the guest endpoint and all others to the signed-in one. An
        /// unsuccessful invoice becomes an InvalidInvoiceException, so callers only ever receive
        /// successful invoices.
        /// </summary>
        public async Task<Service.Model.CourseAppOrderInvoice> CreateTeeTimesInvoiceAsync(int applicationId, CyleRa.Checkout.Model.Invoice.TeeTimeInvoiceRequest invoiceRequest)
        {
            var invoice = invoiceRequest.IsGuest ? await CourseAppsInvoiceApi.CreateGuestTeeTimeInvoice(applicationId, invoiceRequest) : await CourseAppsInvoiceApi.CreateTeeTimeInvoice(applicationId, invoiceRequest);
            if (!invoice.IsSuccessful)
            {
                throw new InvalidInvoiceException(TeeTimeCheckoutFlowResource.ErrorUnavailableInvoice, ErrorCode.InvalidTeeTimeRequest);
            }
            return invoice;
        }
        /// <summary>
        /// A missing invoice or one with PlayerRule.None is treated as unavailable. The method is
        /// virtual, so a subclass can change what is accepted for GetTeeTimeInvoiceAsync.
        /// </summary>
        protected virtual void ValidateInvoice(TeeTimeInvoice invoice)
        {
            if (invoice == null || invoice.PlayerRule == PlayerRule.None)
            {
                throw new InvalidInvoiceException(TeeTimeCheckoutFlowResource.ErrorUnavailableInvoice, ErrorCode.InvalidTeeTimeRequest);
            }
        }

        /// <summary>
        /// Always requests the initial invoice with extend and verify set to false, and passes the
        /// platform flag through. An unsuccessful result throws the same exception as the other
        /// invoice methods.
        /// </summary>
        public async Task<InitialTeeTimeInvoice> GetTeeTimeInitialInvoiceAsync(int applicationId, int facilityId, long rateId, long? alternateRateId, int mainRateCount, int alternateRateCount, int? roundsToHold, int? primaryReservationId, bool isIOS)
        {

            var invoice = await CourseAppsInvoiceApi.GetTeeTimeInitialInvoice(applicationId, facilityId, rateId, alternateRateId, mainRateCount, alternateRateCount, roundsToHold, primaryReservationId, extend: false, verify:false, isIOS);
            if (!invoice.IsSuccessful)
            {
                throw new InvalidInvoiceException(TeeTimeCheckoutFlowResource.ErrorUnavailableInvoice, ErrorCode.InvalidTeeTimeRequest);
            }
            return invoice;
        }

        /// <summary>
        /// Uses the channel-scoped InvoiceApi and validates through ValidateInvoice instead of
        /// IsSuccessful. The API takes verify before extend, so keep that order when editing the
        /// call.
        /// </summary>
        public virtual async Task<TeeTimeInvoice> GetTeeTimeInvoiceAsync(int facilityid, long teetimerateid, int? playercount, bool extend = false, int? roundsToHold = null,
                                                                         int? primaryReservationId = null, bool verify = false)
        {
            var res = await InvoiceApi.GetTeeTimeInvoice(ChannelId, facilityid, teetimerateid, playercount, verify, extend, roundsToHold, primaryReservationId);
            ValidateInvoice(res);
            return res;
        }

        /// <summary>
        /// The offer is extended by ID alone; no channel ID is sent.
        /// </summary>
        public virtual async Task<TeeTimeOfferExpiration> ExtendOfferAsync(long offerId, int minutes)
        {
            return await InvoiceApi.PostExtendOffer(offerId, minutes);
        }

        /// <summary>
        /// The status enum is sent to the API as its integer value.
        /// </summary>
        public virtual async Task SetOfferStatusAsync(long offerId, int playerCount, AlternateOfferStatus offerStatus)
        {
            await InvoiceApi.PostOfferStatus(ChannelId, offerId, playerCount, (int)offerStatus);
        }

        /// <summary>
        /// Mutates the caller's orderCheckout in place before sending, so the dashes remain in the
        /// object afterwards. The guest endpoint receives the email address twice.
        /// </summary>
        public virtual async Task<OrderCheckoutConfirmation> CreateOrderCheckoutAsync(bool isGuest, string emailAddress, OrderCheckout orderCheckout)
        {
            // Workaround: slashes in a restricted-rate message are sent as dashes.
            foreach (var itemDetail in orderCheckout.Details)
            {
                // Only tee-time details with a non-blank restricted-rate message are touched; for
                // example "Mon/Tue" becomes "Mon-Tue".
                if (itemDetail is TeeTimeOrderItemDetail orderItemDetail && !string.IsNullOrWhiteSpace(orderItemDetail.Invoice?.RestrictedRateMessage))
                {
                    orderItemDetail.Invoice.RestrictedRateMessage = orderItemDetail.Invoice.RestrictedRateMessage.Replace("/", "-");
                }
            }
            return isGuest ? await InvoiceApi.CreateOrderCheckoutGuest(ChannelId, emailAddress, orderCheckout, emailAddress)
                : await InvoiceApi.CreateOrderCheckout(ChannelId, emailAddress, orderCheckout);
        }

        /// <summary>
        /// Only the staged ID is sent, wrapped in a StagedOrder; the order contents are held by the
        /// server.
        /// </summary>
        public async Task<OrderCheckoutConfirmation> CreateOrderCheckoutStagedAsync(bool isGuest, string emailAddress, string stagedId)
        {
            var staged = new StagedOrder { StagedOrderId = stagedId };
            var confirmation = isGuest ? await InvoiceApi.CreateOrderCheckoutStagedGuestAsync(ChannelId, emailAddress, staged, emailAddress)
                                        : await InvoiceApi.CreateOrderCheckoutStagedAsync(ChannelId, emailAddress, staged);

            return confirmation;
        }

        /// <summary>
        /// A blank or whitespace stageId, the default being "", selects direct checkout with
        /// orderCheckout. Any other value submits the staged order and orderCheckout is not used.
        /// </summary>
        public async Task<OrderConfirmationData> PurchaseOrderUpdateStateAsync(bool isGuest, string emailAddress, OrderCheckout orderCheckout, string stageId = "")
        {
            OrderCheckoutConfirmation orderConfirmation;
            if (string.IsNullOrWhiteSpace(stageId))
            {
                orderConfirmation = await CreateOrderCheckoutAsync(isGuest, emailAddress, orderCheckout);
            }
            else
            {
                orderConfirmation = await CreateOrderCheckoutStagedAsync(isGuest, emailAddress, stageId);
            }

            var data = ProcessOrderConfirmation(orderConfirmation);
            return data;
        }


        /// <summary>
        /// IsSuccessful becomes true if any item succeeded. A later successful result of the same
        /// kind overwrites an earlier one, and only tee-time failures are recorded. For example,
        /// [failed tee time, successful product] sets IsSuccessful, ProductResult and
        /// TeeTimeFailResult but leaves TeeTimeResult unset.
        /// </summary>
        private OrderConfirmationData ProcessOrderConfirmation(OrderCheckoutConfirmation orderConfirmation)
        {
            var data = new OrderConfirmationData { Confirmation = orderConfirmation };
            // A null confirmation yields data with a null Confirmation and IsSuccessful left at
            // its default.
            var results = orderConfirmation?.Results ?? new List<OrderItemResult>();
            foreach (var result in results)
            {
                bool isTeeTimeResult = result is TeeTimeOrderItemResult;
                if (result.IsSuccessful)
                {
                    data.IsSuccessful = true;
                    if (isTeeTimeResult)
                    {
                        data.TeeTimeResult = (result as TeeTimeOrderItemResult).ReservationConfirmation;
                    }
                    else if (result is ProductOrderItemResult)
                    {
                        data.ProductResult = (result as ProductOrderItemResult).PurchaseDetail;
                        // Set to false on every successful product result; nothing here ever sets
                        // it true.
                        data.IsPurchasingVip = false;
                    }
                }
                else
                {
                    // Failed product results leave no trace beyond the raw Confirmation.
                    if (isTeeTimeResult)
                    {
                        data.TeeTimeFailResult = result as TeeTimeOrderItemResult;
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// If any charity supports RoundUp, the list is reduced to one randomly chosen such
        /// charity; otherwise the full list is kept. Either way the result then goes through the
        /// configuration merge.
        /// </summary>
        public virtual async Task<IList<Charity>> GetCharitiesByFacility(int facilityID)
        {
            var charities = await InvoiceApi.GetCharitiesByFacilityAsync(ChannelId, facilityID);
            var roundupRandomCharity = GetRandomCharityOfType(charities, CharitySupportType.RoundUp);

            charities = roundupRandomCharity != null ? new List<Charity> { roundupRandomCharity } : charities;
            return await AddCharitiesDetailsFromConfigurationAsync(charities);
        }

        /// <summary>
        /// Charities with a null CharitySupportTypes are excluded by the == true test. The filter
        /// is lazy, so Count and ElementAt each re-enumerate it.
        /// </summary>
        protected virtual Charity GetRandomCharityOfType(IList<Charity> charities, CharitySupportType type)
        {
            var charitiesByType = charities.Where(x => x.CharitySupportTypes?.Contains(type) == true);
            var count = charitiesByType?.Count() ?? 0;
            if (count > 0)
            {
                // Next(count) returns a value from 0 to count-1; with three matches, a draw of 2
                // picks the third.
                var randomInt = random.Next(count);
                return charitiesByType.ElementAt(randomInt);
            }
            return null;
        }

        /// <summary>
        /// Configuration entries are keyed by their CharityId string, and each API charity's
        /// numeric Id is formatted as a string to match. A charity with no entry is kept unchanged,
        /// a disabled one is dropped, and an enabled one has its display fields overwritten.
        /// Duplicate CharityIds in the configuration make ToDictionary throw.
        /// </summary>
        protected virtual async Task<IList<Charity>> AddCharitiesDetailsFromConfigurationAsync(IList<Charity> charities)
        {
            // Each access of GeneralProvider resolves it again from the locator.
            if (GeneralProvider != null)
            {
                var charitiesConfigs = await GeneralProvider.GetCharitiesConfigsAsync();
                if (charitiesConfigs != null)
                {
                    var map = charitiesConfigs.ToDictionary(x => x.CharityId);
                    // ToList materialises the filter once, so the field assignments inside run
                    // exactly once per charity.
                    charities = charities.Where(x =>
                    {
                        if (!map.TryGetValue(string.Format("{0}", x.Id), out var configCharity))
                        {
                            return true;
                        }
                        else if (!configCharity.Enabled)
                        {
                            return false;
                        }

                        x.CharityId = configCharity.CharityId;
                        x.ImageUrl = configCharity.ImageUrl;
                        x.CharityUrl = configCharity.CharityUrl;
                        x.PrimaryColor = configCharity.PrimaryColor;
                        x.AutoOptIn = configCharity.AutoOptIn;
                        x.Title = configCharity.Title;
                        x.Subtitle = configCharity.Subtitle;
                        x.AutoOptInCacheInHours = configCharity.AutoOptInCacheInHours;
                        return true;
                    }).ToList();
                }
            }
            return charities;
        }

        /// <summary>
        /// The signed-in variant; the guest variant below also passes the guest email as an extra
        /// final argument.
        /// </summary>
        public virtual Task<IList<PromoCode>> GetEligiblePromoCodesAsync(string customerEmail, long teeTimeRateId, int playerCount)
        {
            return InvoiceApi.GetEligiblePromoCodesAsync(ChannelId, customerEmail, teeTimeRateId, playerCount);
        }

        public virtual Task<IList<PromoCode>> GetGuestEligiblePromoCodesAsync(string guestEmail, long teeTimeRateId, int playerCount)
        {
            return InvoiceApi.GetGuestEligiblePromoCodesAsync(ChannelId, guestEmail, teeTimeRateId, playerCount, guestEmail);
        }

        /// <summary>
        /// Returns null when the profile itself is null.
        /// </summary>
        public virtual async Task<IList<CustomerProfileAttribute>> GetCustomerProfileAttributeListAsync(string customerEmail)
        {
            var customerProfile = await GetCustomerInfoAsync(customerEmail);
            return customerProfile?.CustomerProfileAttributes;
        }

        public virtual Task<CustomerInfo> GetCustomerInfoAsync(string customerEmail)
        {
            return InvoiceApi.GetCustomerInfoAsync(customerEmail);
        }

        /// <summary>
        /// Returns null unless the feature flag is on, the profile has attributes, the configured
        /// attribute parses as a decimal and that value is at least the price plus the threshold. A
        /// null ProductPrice yields a null threshold, and the comparison against null is false, so
        /// nothing is shown.
        /// </summary>
        public virtual async Task<EstimatedSavings> GetEstimatedSavingsAsync(EstimatedSavingsParameters estimatedSavingsItems)
        {
            if (TeeTimeCheckoutFlowResource.ShowEstimatedSavings)
            {
                var customerPofileAttributeList = await GetCustomerProfileAttributeListAsync(estimatedSavingsItems.UserEmail);
                if (customerPofileAttributeList != null && customerPofileAttributeList.Count > 0)
                {
                    var productPricePlusThreshold = GetProductPricePlusThreshold(estimatedSavingsItems.ProductPrice);
                    // Takes the first attribute whose name matches the configured one.
                    var carriedEstimatedSavings = customerPofileAttributeList.FirstOrDefault(x => x.AttributeName.Equals(TeeTimeCheckoutFlowResource.CustomerProfileAttributesAttributeName));
                    // decimal.TryParse uses the current culture here. For example, with price 100
                    // and threshold 5, the bound is 105, so a carried saving of 110 is shown and
                    // one of 104 is not.
                    var getCarriedEstimatedSavigns = decimal.TryParse(carriedEstimatedSavings?.AttributeValue, out var carriedEstimatedSavingsValue)
                                               && carriedEstimatedSavingsValue >= productPricePlusThreshold;
                    if (getCarriedEstimatedSavigns)
                    {
                        // The product name and currency code fall back to resource defaults when
                        // missing.
                        var currentProductName = estimatedSavingsItems.ProductName ?? TeeTimeCheckoutFlowResource.LANREDOR;
                        var moneyFormattedCarriedEstminatedSavingAmountString = FormatMoneyUtil.Format(estimatedSavingsItems.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode, carriedEstimatedSavingsValue);
                        // Every product type other than LanreDorMonthly is labelled per year.
                        var forMonthOrYear = estimatedSavingsItems.ProductType == VipProductType.LanreDorMonthly ? TeeTimeCheckoutFlowResource.Month : TeeTimeCheckoutFlowResource.Year;
                        var estimatedSavingsValuePerTimePeriod = string.Format(TeeTimeCheckoutFlowResource.EstimatedSavingValuePerTimePeriod, moneyFormattedCarriedEstminatedSavingAmountString, forMonthOrYear);
                        // The purchasing and renewing texts share the same two arguments: the
                        // per-period amount and the product name.
                        var estimatedSavingsActionText = estimatedSavingsItems.IsPurchasingVip ?
                             string.Format(TeeTimeCheckoutFlowResource.EstimatedSavingsPurchasingActionText, estimatedSavingsValuePerTimePeriod, currentProductName)
                             : string.Format(TeeTimeCheckoutFlowResource.EstimatedSavingsRenewingActionText, estimatedSavingsValuePerTimePeriod, currentProductName);

                        return new EstimatedSavings
                        {
                            Value = carriedEstimatedSavingsValue,
                            MoneyFormattedValue = moneyFormattedCarriedEstminatedSavingAmountString,
                            IsEstimatedSavingsVisible = true,
                            EstimatedSavingValuePerTimePeriod = TeeTimeCheckoutFlowResource.EstimatedSavings + ": " + estimatedSavingsValuePerTimePeriod,
                            EstimatedSavingWithProduct = string.Format(TeeTimeCheckoutFlowResource.EstimatedSavingWithProduct, currentProductName),
                            EstimatedSavingsActionText = estimatedSavingsActionText
                        };
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The threshold percentage comes from the resource as an integer and is divided by 100. A
        /// value of 5 and a price of 80 give 80 + 4 = 84, and a null price gives null.
        /// </summary>
        protected virtual decimal? GetProductPricePlusThreshold(decimal? productPrice)
        {
            if (productPrice.HasValue)
            {
                int customerProfileAttributeThresholdValue = TeeTimeCheckoutFlowResource.EstimatedSavingsDisplayThresHoldPercentInt;
                decimal customerProfileAttributeThresholdPercent = decimal.Divide(customerProfileAttributeThresholdValue, 100);
                var productPriceByFivePercentInDecimal = productPrice * customerProfileAttributeThresholdPercent;
                return productPrice + productPriceByFivePercentInDecimal;
            }

            return null;
        }

        public async Task<Wallet> GetWalletAsync(string customerEmail)
        {
            return await PaymentApi.GetWallet(customerEmail);
        }

        public virtual Task<List<AccountBalanceHistory>> GetAccountBalanceHistory(string customerEmail)
        {
            return PaymentApi.GetAccountBalanceHistory(customerEmail);
        }

        public async Task SaveCreditCardAsync(string customeremail, CreditCardPaymentOption creditCardPaymentOption)
        {
            // A four-digit expiry year is sent as its last two digits; with four the card could not be activated.
            var exp = creditCardPaymentOption.ExpirationYear;
            // Only a four-character year is shortened, so "2027" becomes "27"; a two-digit year is
            // sent unchanged.
            if (exp.Length == 4)
            {
                creditCardPaymentOption.ExpirationYear = exp.Substring(2);
            }

            await PaymentApi.SavePaymentOption(customeremail, ChannelId, creditCardPaymentOption);

            // A non-zero WalletOptionId marks an edit of an existing card, and only then is a
            // separate primary-card call made for IsDefault. A new card relies on the save call
            // alone.
            var editCC = creditCardPaymentOption.WalletOptionId != 0;
            if (creditCardPaymentOption.IsDefault && editCC)
            {
                await PaymentApi.SetCreditCardAsPrimary(customeremail, creditCardPaymentOption);
            }
        }
        /// <summary>
        /// Only the number is set on the gift card option; no balance check is made here.
        /// </summary>
        public async Task AddGiftCardAsync(string customeremail, string number)
        {
            var paymentOption = new GiftCardPaymentOption { Number = number };
            await PaymentApi.SavePaymentOption(customeremail, ChannelId, paymentOption);
        }

        public async Task<CyleRa.Checkout.Model.Pay.Voucher> GetVoucherAsync(string number, string currencyCode)
        {
            var voucher = await PaymentApi.GetVoucher(number);
            // Validated before returning, so callers receive only a voucher with a non-zero
            // balance in the expected currency.
            ValidateCredit(voucher, CreditType.Voucher, currencyCode);
            return voucher;
        }

        /// <summary>
        /// Checks run in a fixed order: missing balance, then zero balance, then currency mismatch.
        /// A zero balance in the wrong currency therefore raises ZeroBalanceCreditException. The
        /// currency comparison is exact and case-sensitive.
        /// </summary>
        private void ValidateCredit(RedeemableCredit credit, CreditType creditType, string currencyCode)
        {
            if (credit?.Balance == null )
            {
                throw new InvalidCreditException(ErrorCode.UnknownError, creditType);
            }
            if (credit.Balance.Value.Equals(decimal.Zero))
            {
                throw new ZeroBalanceCreditException(creditType);
            }
            if (credit.Balance.CurrencyCode != currencyCode)
            {
                throw new InvalidCreditException(ErrorCode.UnknownError, creditType);
            }
        }

        public async Task<CyleRa.Checkout.Model.Pay.GiftCard> GetGiftCardAsync(string number, string currencyCode)
        {
            var giftCard = await PaymentApi.GetGiftCard(number);
            ValidateCredit(giftCard, CreditType.Voucher, currencyCode);
            return giftCard;
        }

        /// <summary>
        /// After a default card is removed, the wallet is reloaded and its first remaining card
        /// becomes primary. If no cards remain, nothing further happens.
        /// </summary>
        public async Task RemovePaymentOptionAsync(string customeremail, int walletOptionId, bool isDefault)
        {
            var paymentOption = new CreditCardPaymentOption { WalletOptionId = walletOptionId };
            await PaymentApi.RemovePaymentOption(customeremail, ChannelId, paymentOption);

            if (isDefault)
            {
                var wallet = await PaymentApi.GetWallet(customeremail);
                if (wallet?.CreditCards?.Count > 0)
                {
                    var creditCardPaymentOption = wallet.CreditCards[0];
                    creditCardPaymentOption.IsDefault = true;
                    await PaymentApi.SetCreditCardAsPrimary(customeremail, creditCardPaymentOption);
                }
            }
        }

        public async Task SetPrimaryCreditCardAsync(string customeremail, CreditCardPaymentOption creditCard)
        {
            await PaymentApi.SetCreditCardAsPrimary(customeremail, creditCard);
        }

        public async Task<MasterPassAppAuthentication> GetMasterPassAppAuthenticationAsync(string callbackUrl)
        {
            return await PaymentApi.GetMasterPassAppAuthentication(callbackUrl);
        }

        public async Task<IList<ProductSubscription>> GetProductSubscriptionsAsync(string customeremail)
        {
            return await ProductApi.GetProductSubscriptions(ChannelId, customeremail);
        }

        public async Task<IList<CustomerProducts>> GetCustomerProductsInfoByProductTypeIdAsync(string customerEmail, int productTypeId)
        {
            return await ProductApi.GetCustomerProductsInfoByProductTypeIdAsync(ChannelId, customerEmail, productTypeId);
        }

        public async Task<ProductInformation> GetProductInfoAsync(int productId)
        {
            return await ProductApi.GetProductInfo(ChannelId, productId);
        }

        public async Task<ProductInvoice> CreateProductInvoiceAsync(string emailAddress, int productPriceId, string promocodes = null)
        {
            return await ProductApi.CreateProductInvoice(emailAddress, ChannelId, productPriceId, promocodes);
        }

        /// <summary>
        /// Succeeds only when the API response is exactly the string "true"; "True" or null gives
        /// false.
        /// </summary>
        public async Task<bool> PurchaseProductAsync(string customeremail, int productPriceId, int walletOptionId)
        {
            var response = await ProductApi.PurchaseProductSubscription(customeremail, ChannelId, productPriceId, walletOptionId);
            return "true" == response;
        }

        public Task<bool> AutoRenewProductSubscriptionAsync(string customerSubscriptionId, bool isAutoRenew, int? cancellationreasonId)
        {
            return ProductApi.AutoRenewProductSubscription(ChannelId, customerSubscriptionId, isAutoRenew, cancellationreasonId);
        }

        public virtual Task<IEnumerable<ProductInformation>> GetProductsInfoByProductTypeIdAsync(int productTypeId)
        {
            return ProductApi.GetProductsInfoByProductTypeIdAsync(ChannelId, productTypeId);
        }

        public virtual Task<AutoRenewalCancellationReasons> GetAutoRenewalCancellationReasonsAsync()
        {
            return ProductApi.GetAutoRenewalCancellationReasons(ChannelId);
        }

        /// <summary>
        /// Static and works in place. Facilities are mapped by ID, with a later duplicate winning,
        /// and each reservation gets the facility matching its invoice's FacilityID. A reservation
        /// whose facility is absent makes the dictionary lookup throw KeyNotFoundException. Null
        /// Facilities or a null Value leaves everything untouched.
        /// </summary>
        public static void ExpandReservationConfirmationCollection(ReservationConfirmationCollection confirmation)
        {
            var dict = new Dictionary<long, Facility>();
            if (confirmation?.Facilities?.Value != null)
            {
                foreach (var facilityInfo in confirmation.Facilities.Value)
                {
                    dict[facilityInfo.ID] = facilityInfo;
                }

                foreach (var reservationInfo in confirmation.Reservations)
                {
                    reservationInfo.ExpandedFacility = dict[reservationInfo.Invoice.FacilityID];
                }
            }
        }

        public string GetChannelId() => ChannelId;

        public async Task<ReservationConfirmationCollection> GetReservationsAsync(string emailAddress,
            string expandOption,
        int? take = null,
        int? skip = null,
        string sortBy = null,
        string sortDirection = "asc",
        List<int> facilityIds = null)
        {
            // Facility IDs are joined with "|", so [12, 34] is sent as "12|34"; a null list sends
            // null. The sort direction defaults to "asc".
            var confirmation = await ReservationConfirmationApi.GetReservations(emailAddress,
                    ChannelId,
                    ExpandRequest.Parse(expandOption),
                    take,
                    skip,
                    sortBy,
                    sortDirection,
                    null,
                    null,
                    null,
                    facilityIds != null ? String.Join("|", facilityIds) : null);
            // Links each reservation to its facility before the collection is returned, so callers
            // can read ExpandedFacility directly.
            ExpandReservationConfirmationCollection(confirmation);
            return confirmation;
        }

        public async Task<ReservationConfirmationDetail> GetReservationAsync(string emailAddress, long reservationid)
        {
            return await ReservationConfirmationApi.GetReservation(emailAddress, reservationid);
        }

        public async Task<ReservationDetailSanitized> GetReservationSanitizedAsync(long reservationid)
        {
            return await ReservationConfirmationApi.GetReservationSanitized(reservationid);
        }

        public async Task<IList<CancellationReason>> GetReservationCancellationReasons()
        {
            return await ReservationConfirmationApi.GetCancellationReasons();
        }

        public async Task<ReservationDetailChange> UpdateReservation(string emailAddress, long reservationId, ReservationDetail reservationDetail, string reasonId = null)
        {
            return await ReservationConfirmationApi.UpdateReservationDetail(emailAddress, reservationId, reservationDetail, reasonId);
        }

        public async Task<CancellationWorkflow.CancellationDetails> GetCancellationInfoAsync(string emailAddress, long reservationId, int cancellationReasonId, CancellationWorkflow.ReservationDetails reservationDetails)
        {
            return await ReservationConfirmationApi.GetCancellationInfo(emailAddress, reservationId, cancellationReasonId, reservationDetails);
        }

        /// <summary>
        /// Passes the channel and facility IDs straight through.
        /// </summary>
        public async Task<ReviewCollection> GetReviewCollectionAsync(int facilityId)
        {
            return await ReservationConfirmationApi.TakeOneReview(ChannelId, facilityId);
        }
    }
}
