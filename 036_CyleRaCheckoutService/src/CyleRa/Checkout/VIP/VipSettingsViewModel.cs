/*
 * Backs the VIP settings screen by turning the signed-in user's subscription, renewal invoice and
 * payment option into display strings and flags. Initialize runs a background sequence
 * (authentication, profile, subscription, VIP check, renewal price and invoice, payment option)
 * and reports each outcome to the view manager. The display properties are computed on each read
 * from ProductSubscription, AutomaticRenewalProductInvoice and PaymentOption, so they reflect
 * whatever the last load stored. SetAutomaticRenewal either asks the view for a cancellation
 * reason or sends the change and then reloads the subscription.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;

using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Util;

using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.VIP
{
    public class VipSettingsViewModel : BaseVipAccountPaymentViewModel
    {
        private readonly IVipSettingsViewManager viewManager;

        private readonly ICyleRaProductService productService;

        public ProductInvoice AutomaticRenewalProductInvoice { get; private set; }

        private readonly IVipProductProvider vipProductProvider;

        /// <summary>
        /// Renewal counts as possible only once Initialize has stored a renewal invoice; without
        /// one every renewal property reports the non-renewing case.
        /// </summary>
        public bool EligibleForRenewal => AutomaticRenewalProductInvoice != null;

        public string ProductName => ProductSubscription?.Product?.ProductName ?? VipResource.EmptyValueConst;

        public string ProductInfo => ProductDescription ?? string.Empty;

        public string ProductDescription => ProductSubscription?.GetCurrentProductPrice()?.Description;

        /// <summary>
        /// Both dates are converted to UTC before being formatted in the local-date-with-timezone
        /// style; a missing subscription yields VipResource.EmptyValueConst.
        /// </summary>
        public string PurchaseDate =>
            ProductSubscription?.PurchaseDate.ToUniversalTime().GetDateTimeString(DateTimeUtil.Style.LocalDateWithTimezoneStyle) ?? VipResource.EmptyValueConst;

        public string ExpirationDate =>
            ProductSubscription?.ExpirationDate.ToUniversalTime().GetDateTimeString(DateTimeUtil.Style.LocalDateWithTimezoneStyle) ?? VipResource.EmptyValueConst;

        /// <summary>
        /// Needs both a renewal invoice and the subscription's own flag; either missing gives
        /// false.
        /// </summary>
        public bool IsAutomaticRenewal => EligibleForRenewal && (ProductSubscription?.IsAutomaticRenewal ?? false);

        public string AutomaticRenewalDate {
            get {
                DateTime renewalDateTime;
                if (IsAutomaticRenewal)
                {
                    // Renewal is shown as the day after expiration, converted to UTC before
                    // formatting like the other dates.
                    renewalDateTime = ProductSubscription.ExpirationDate.AddDays(1).ToUniversalTime();
                }
                else
                {
                    return null;
                }

                return renewalDateTime.GetDateTimeString(DateTimeUtil.Style.LocalDateWithTimezoneStyle);
            }
        }

        public string AutomaticRenewalSubtotal {
            get {
                if (!IsAutomaticRenewal)
                {
                    return null;
                }

                var price = AutomaticRenewalProductInvoice?.Subtotal ?? decimal.Zero;

                // A zero subtotal, or no invoice at all, shows the empty placeholder instead of a
                // formatted amount.
                return price == decimal.Zero ? VipResource.EmptyValueConst : FormatMoneyUtil.Format(AutomaticRenewalProductInvoice?.CurrencyCode, price);
            }
        }

        public string AutomaticRenewalCopy {
            get {
                // Starts from the non-renewing wording and replaces it only when renewal is on.
                var copy = VipResource.IsNotAutomaticRenewalCopy(ProductName, ExpirationDate);

                if (IsAutomaticRenewal)
                {
                    copy = VipResource.IsAutomaticRenewalCopy(ProductName, AutomaticRenewalDate, AutomaticRenewalSubtotal);
                }

                return copy;
            }
        }

        public bool CreditCardExpiresBeforeAutomaticRenewal {
            get {
                try
                {
                    var createExpiresBeforeAutomaticRenewal = false;
                    if (IsAutomaticRenewal && PaymentOption != null)
                    {
                        // Parse failures, and invalid year or month values in DaysInMonth or the
                        // DateTime constructor, throw and are caught below, so they read as false
                        // rather than as a warning.
                        var paymentOptionYear = Int32.Parse(PaymentOption.FourDigitExpirationYear);
                        var paymentOptionMonth = Int32.Parse(PaymentOption.ExpirationMonth);
                        // The card counts as valid through the last day of its expiry month; for
                        // example month 2 gives day 28, or 29 in a leap year.
                        var numberOfDays = DateTime.DaysInMonth(paymentOptionYear, paymentOptionMonth);

                        var paymentOptionDateTime = new DateTime(paymentOptionYear, paymentOptionMonth, numberOfDays);
                        var subscriptionExpirationDate = ProductSubscription.ExpirationDate.Date;

                        // Compared with the expiration date's date part only, so a card valid
                        // through the last day of the expiry month is not flagged.
                        createExpiresBeforeAutomaticRenewal = paymentOptionDateTime < subscriptionExpirationDate;
                    }

                    return createExpiresBeforeAutomaticRenewal;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Only one notice is shown, chosen in order: card expiring before renewal, then card
        /// already expired, then renewal on with no card; otherwise null.
        /// </summary>
        public string CreditCardNoticeCopy {
            get {
                string noticeCopy = null;

                if (CreditCardExpiresBeforeAutomaticRenewal)
                {
                    noticeCopy = VipResource.CreditCardExpiresBeforeAutomaticRenewalCopy(CreditCardType, CreditCardLastFour);
                }
                else if (CreditCardIsExpired)
                {
                    noticeCopy = VipResource.CreditCardExpiredCopy(CreditCardType, CreditCardLastFour);
                }
                else if (IsAutomaticRenewal && PaymentOption == null)
                {
                    noticeCopy = VipResource.NoCreditCardCopy(ProductName, AutomaticRenewalDate);
                }

                return noticeCopy;
            }
        }

        public VipSettingsViewModel(
            IVipSettingsViewManager viewManager,
            IAuthenticationService authService,
            IVipAccountManager accountManager,
            ICyleRaPaymentService paymentService,
            ICyleRaProductService productService,
            IVipProductProvider vipProductProvider) : base(viewManager, authService, accountManager, paymentService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.productService = productService ?? throw new ArgumentNullException(nameof(productService));
            this.vipProductProvider = vipProductProvider ?? throw new ArgumentNullException(nameof(vipProductProvider));
        }

        public void Initialize()
        {
            Task.Run(async () => {
                // The busy flag is cleared on every exit: the two early returns, the error path
                // and normal completion.
                viewManager.IsBusy(true);

                try
                {
                    viewManager.OnInitialized();

                    // A signed-out user stops the sequence right after OnNotAuthenticated; nothing
                    // more is loaded.
                    var isSignedIn = await IsAuthenticated();
                    if (!isSignedIn)
                    {
                        viewManager.OnNotAuthenticated();
                        viewManager.IsBusy(false);
                        return;
                    }

                    await GetUserProfile();

                    // The subscription has to be loaded before IsVipUser, which decides whether
                    // the renewal steps run at all.
                    await GetProductSubscription();
                    if (!IsVipUser())
                    {
                        viewManager.OnNotVipUser();
                        viewManager.IsBusy(false);
                        return;
                    }

                    var renewalProductPrice = await GetRenewalPrice(ProductSubscription);
                    // No renewal price means no invoice, so EligibleForRenewal stays false and the
                    // screen shows the non-renewing text.
                    if (renewalProductPrice != null)
                    {
                        var productInvoice = await productService.CreateProductInvoiceAsync(UserProfile.EmailAddress, renewalProductPrice.ProductPriceId);
                        if (productInvoice != null)
                        {
                            AutomaticRenewalProductInvoice = productInvoice;
                            viewManager.OnProductInvoiceReceived(AutomaticRenewalProductInvoice);
                        }
                    }

                    // The payment option is loaded last, so a failure at any earlier step skips it
                    // and leaves PaymentOption as it was.
                    await GetPaymentOption();
                }
                catch (Exception e)
                {
                    viewManager.OnError(e);
                }

                viewManager.IsBusy(false);
            });
        }

        protected virtual async Task<ProductInformationPrice> GetRenewalPrice(ProductSubscription productSubscription)
        {
            // Needs both a product and a renewal price id; otherwise there is no renewal price and
            // the result is null.
            if (productSubscription?.Product != null && productSubscription?.RenewalProductPriceId != null)
            {
                var productTypeId = productSubscription.Product.ProductTypeId;
                var productPriceId = productSubscription.RenewalProductPriceId.Value;

                var productPrice = await vipProductProvider.FetchProductRenewalPriceByIdAsync(productTypeId, productPriceId);

                return productPrice;
            }

            return null;
        }

        public void SetAutomaticRenewal(bool automaticallyRenews, int? cancellationReasonId = 0)
        {
            // Turning renewal off with the default reason 0 opens the cancellation modal instead,
            // so the caller comes back with a reason; a null reason does not equal 0 and is sent
            // as it is.
            if (!automaticallyRenews && cancellationReasonId == 0)
            {
                viewManager.ShowAutoRenewalCancellationModal();
                return;
            }

            Task.Run(async () => {

                viewManager.IsBusy(true);

                try
                {

                    // A missing subscription sends the id "0".
                    var customerSubscriptionId = $"{ProductSubscription?.CustomerSubscriptionId ?? 0}";
                    var autoRenewResult = await productService.AutoRenewProductSubscriptionAsync(customerSubscriptionId, automaticallyRenews, cancellationReasonId);

                    // The subscription is reloaded after the change so that IsAutomaticRenewal and
                    // the renewal text show the new state; the returned result itself is not
                    // examined.
                    await GetProductSubscription();

                    viewManager.OnAutomaticRenewalChangeSuccess();
                }
                catch (Exception e)
                {
                    viewManager.OnAutomaticRenewalChangeFailed(e);
                }

                viewManager.IsBusy(false);
            });
        }

        public void ShowPaymentOptions()
        {
            viewManager.ShowPaymentOptions();
        }

        public void CallVipCustomerService()
        {
            viewManager.CallVipCustomerService();
        }

        public void ShowCancellationPolicy()
        {
            viewManager.ShowCancellationPolicy();
        }

        public string GetCancellationPolicyHtml()
        {
            var assembly = typeof(VipSettingsViewModel).GetTypeInfo().Assembly;
            // GetManifestResourceStream returns null when no resource has that name, and the
            // StreamReader constructor then throws ArgumentNullException, which reaches the
            // caller.
            var stream = assembly.GetManifestResourceStream("CyleRa.Checkout.Service.CyleRaVIP.Content.vip_cancellation_policy.html");
            string result = string.Empty;

            using (var reader = new System.IO.StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }

            return result;
        }

        public enum InputField
        {
            AutomaticRenewal = 1,
        }

        /// <summary>
        /// Numbers the screen's sections in display order, starting at zero.
        /// </summary>
        public enum Section
        {
            ProductInfo = 0,
            AutoRenewal = 1,
            PaymentMethod = 2,
            AdditionalInfo = 3,
        }
    }
}
