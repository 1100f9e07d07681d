/*
 * Builds the confirmation screen shown after a gift certificate order. Data comes in one of two
 * ways. The public Initialize takes the order and certificate straight from the shared checkout
 * manager's CheckoutData. Load fetches them by order id and facility from cache-or-load services
 * and matches the certificate to the order. Both routes go through the private Initialize, which
 * fills the purchase summary, order confirmation, payment summary and policy list that the view
 * binds to. After that the view is told OnInitialized. The small classes at the end only hold
 * display strings.
 */
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Store;
using CyleRa.Checkout.Service.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Policy = CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation.Policy;

namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Confirmation
{
    public class GiftCertificateConfirmationViewModel : Common.BaseViewModel<IGiftCertificateConfirmationViewManager>
    {
        private readonly IAuthenticationService authenticationService;
        private readonly GiftCertificateCheckoutManager giftCertificatesCheckoutManager;
        private readonly IGiftCertificatesStoreService giftCertificatesStoreService;
        private readonly IOnlineStoreOrderService orderService;
        public IList<Policy> Policies { get; private set; }
        public PaymentSummary PaymentSummary { get; private set; }
        public GiftCertificateOrderConfirmation OrderConfirmation { get; private set; }
        public GiftCertificatePurchaseSummary PurchaseSummary { get; private set; }
        /// <summary>
        /// This is a public field rather than a property; the third policy entry uses it as its
        /// URL.
        /// </summary>
        public string TermsAndConditionsUrl = "https://memberships.store.example/giftcard-terms/";
        public GiftCertificateInfoViewModel GiftCertificateInfo => giftCertificatesCheckoutManager?.CheckoutData?.GiftCertificateInfo;
        public ProductOrder ProductOrder => giftCertificatesCheckoutManager?.CheckoutData?.ProductOrder;
        public GiftCertificateConfirmationViewModel(IGiftCertificateConfirmationViewManager viewManager,
            IAuthenticationService authenticationService,
            GiftCertificateCheckoutManager giftCertificatesCheckoutManager,
            IGiftCertificatesStoreService giftCertificatesStoreService,
            IOnlineStoreOrderService orderService) : base(viewManager)
        {
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.giftCertificatesCheckoutManager = giftCertificatesCheckoutManager ?? throw new ArgumentNullException(nameof(giftCertificatesCheckoutManager));
            this.giftCertificatesStoreService = giftCertificatesStoreService ?? throw new ArgumentNullException(nameof(giftCertificatesStoreService));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
        }
        public Task<bool> IsAuthenticated() => authenticationService.IsAuthenticated();
        public void Load(string orderId, int facilityId)
        {
            // Like checkout loading, this runs fire-and-forget, reports failures through OnError
            // and clears the busy flag on every exit.
            _ = Task.Run(async () =>
            {
                ViewManager.IsBusy(true);
                try
                {
                    bool isSignedIn = await IsAuthenticated();
                    if (!isSignedIn)
                    {
                        ViewManager.OnNotAuthenticated();
                        ViewManager.IsBusy(false);
                        return;
                    }
                    ProductOrder orderDetail = await orderService.GetOrderDetailsFromCacheOrLoadAsync(facilityId, orderId);
                    var giftCertificates = await giftCertificatesStoreService.GetGiftCertificatesFromCacheOrLoadAsync(new[] { facilityId });
                    // The order's first item carries the certificate's variant id. With no items
                    // the id is null, nothing matches, and the screen is left uninitialized.
                    var giftCertificateId = orderDetail.Items.FirstOrDefault()?.VariantId;
                    var giftCertificate = giftCertificates.FirstOrDefault(x => x.Id == giftCertificateId);
                    // When no facility certificate matches, neither OnInitialized nor OnError is
                    // called; only the busy flag is cleared.
                    if (giftCertificate != null)
                    {
                        // The facility name is taken from the matched certificate itself.
                        var giftCertificateInfo = new GiftCertificateInfoViewModel().MapFromBusinessObject(facilityId, giftCertificate, giftCertificate.FacilityName);
                        Initialize(orderDetail, giftCertificateInfo);
                        ViewManager.OnInitialized();
                    }
                }
                catch (Exception e)
                {
                    ViewManager.OnError(e);
                }
                ViewManager.IsBusy(false);
            });
        }
        /// <summary>
        /// This route is used right after checkout. It expects CheckoutData to already hold both
        /// ProductOrder and GiftCertificateInfo, because the private Initialize dereferences both.
        /// </summary>
        public void Initialize()
        {
            Initialize(ProductOrder, GiftCertificateInfo);
            ViewManager.OnInitialized();
        }
        private void Initialize(ProductOrder productOrder, GiftCertificateInfoViewModel giftCertificateInfo)
        {
            // The purchase summary is rebuilt only when purchase info exists; otherwise
            // PurchaseSummary keeps its previous value, which is null on first use.
            var purchaseSummary = giftCertificateInfo.PurchaseInfo;
            if (purchaseSummary != null)
            {
                this.PurchaseSummary = new GiftCertificatePurchaseSummary
                {
                    PriceText = FormatMoneyUtil.Format(giftCertificateInfo.CurrencyCode, (purchaseSummary?.Price ?? 0.0M)),
                    RecipientName = purchaseSummary?.RecipientName,
                    RecipientEmail = purchaseSummary?.RecipientEmail,
                    GiftMessage = purchaseSummary?.GiftMessage,
                    DeliveryDateText = purchaseSummary?.DeliveryDate.ToShortDateString()
                };
            }
            // OrderNumber comes from the order, while the course name and address come from the
            // certificate info.
            this.OrderConfirmation = new GiftCertificateOrderConfirmation
            {
                CourseName = giftCertificateInfo.CourseName,
                FacilityAddress = giftCertificateInfo.FacilityAddress,
                OrderNumber = productOrder.OrderNumber
            };
            // Only the first payment item's card is shown, even if the order was split across
            // several.
            var paymentItem = productOrder.Payment?.PaymentItems?.FirstOrDefault();
            // The convenience fee and the amount due at course are always shown as zero, formatted
            // in the subtotal's currency. For example, a subtotal in USD gives both fields a
            // formatted 0 in USD.
            this.PaymentSummary = new PaymentSummary
            {
                GrandTotalText = FormatMoneyUtil.Format(productOrder.GrandTotal?.CurrencyCode, (productOrder.GrandTotal?.Value ?? 0.0M)),
                SubtotalText = FormatMoneyUtil.Format(productOrder.Subtotal?.CurrencyCode, (productOrder.Subtotal?.Value ?? 0.0M)),
                ConvenienceFeeText = FormatMoneyUtil.Format(productOrder.Subtotal?.CurrencyCode, (0.0M)),
                DueAtCourseText = FormatMoneyUtil.Format(productOrder.Subtotal?.CurrencyCode, (0.0M)),
                EstimatedTaxesText = FormatMoneyUtil.Format(productOrder.TotalTaxes?.CurrencyCode, (productOrder.TotalTaxes?.Value ?? 0.0M)),
                PaidText = FormatMoneyUtil.Format(productOrder.Payment?.TotalAmount?.CurrencyCode, (productOrder.Payment?.TotalAmount?.Value ?? 0.0M)),
                CreditCard = paymentItem?.CreditCard == null ? string.Empty : (paymentItem.CreditCard.Type?.Name ?? string.Empty) + "****" + paymentItem.CreditCard.Number.Substring(paymentItem.CreditCard.Number.Length - 4)
            };
            // The three policies appear in a fixed order: terms of use, privacy policy, then gift
            // certificate terms. Only the last carries inline Text alongside its URL.
            this.Policies = new List<Policy>
            {
                new Policy
                {
                    Title = CourseAppsResources.OnlineStoreTermsOfUse,
                    Url = CheckoutConstant.TermsOfUseUrl
                },
                new Policy
                {
                    Title = CourseAppsResources.OnlineStorePrivacyPolicy,
                    Url = AppConfigService.Configs?.AppInfo?.PrivacyPolicyUrl
                },
                new Policy
                {
                    Title = CourseAppsResources.OnlineStoreGiftCertificateTermsAndConditions,
                    Text = giftCertificateInfo.TermsAndConditions ?? string.Empty,
                    Url = TermsAndConditionsUrl
                }
            };
        }
    }
    /// <summary>
    /// This holds the header details for the confirmation screen.
    /// </summary>
    public class GiftCertificateOrderConfirmation
    {
        public string CourseName { get; set; }
        public string FacilityAddress { get; set; }
        public string OrderNumber { get; set; }
    }
    /// <summary>
    /// The purchase summary fields are preformatted strings; DeliveryDateText comes from
    /// ToShortDateString and so follows the current culture.
    /// </summary>
    public class GiftCertificatePurchaseSummary
    {
        public string PriceText { get; set; }
        public string RecipientName { get; set; }
        public string RecipientEmail { get; set; }
        public string GiftMessage { get; set; }
        public string DeliveryDateText { get; set; }
    }
    /// <summary>
    /// The headers are read from resources on each access, while the view model sets the matching
    /// text values.
    /// </summary>
    public class PaymentSummary
    {
        public string SubtotalHeader => CourseAppsResources.OnlineStorePaymentSubtotalHeader;
        public string SubtotalText { get; set; }
        public string ConvenienceFeeHeader => CourseAppsResources.OnlineStorePaymentConvenienceFeeHeader;
        public string ConvenienceFeeText { get; set; }
        public string EstimatedTaxesHeader => CourseAppsResources.OnlineStorePaymentTaxesHeader;
        public string EstimatedTaxesText { get; set; }
        public string PaidHeader => CourseAppsResources.OnlineStorePaymentPaidHeader;
        public string PaidText { get; set; }
        public string GrandTotalHeader => CourseAppsResources.OnlineStorePaymentGrandTotalHeader;
        public string GrandTotalText { get; set; }
        public string DueAtCourseHeader => CourseAppsResources.OnlineStorePaymentDueAtCourseHeader;
        public string DueAtCourseText { get; set; }
        /// <summary>
        /// CreditCard holds the card type name, then "****", then the last four characters of the
        /// number. For example, type "Visa" with number "4111111111111111" gives "Visa****1111". It
        /// is empty when the payment has no card.
        /// </summary>
        public string CreditCard { get; set; }
    }
}
