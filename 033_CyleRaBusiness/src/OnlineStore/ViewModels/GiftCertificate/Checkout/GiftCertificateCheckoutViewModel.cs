/*
 * Drives the gift certificate checkout screen: it loads the signed-in user's profile, the
 * preferred card from their wallet and the invoice, then hands the purchase to the shared
 * GiftCertificateCheckoutManager. The certificate details and invoice are never stored here; the
 * display properties read them from the manager's CheckoutData, so they show whatever the manager
 * last produced. Initialize must run first. GetPaymentOption and GetProductInformationAndInvoice
 * throw when UserProfile is still null, so GetUserProfile has to come before them. The loading and
 * refresh work runs on background tasks. Those tasks report progress and failures only through
 * ViewManager callbacks such as IsBusy, OnError and OnNotAuthenticated.
 */
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.VIP;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Model;
using System;
using System.Threading.Tasks;
using static CyleRa.Checkout.VIP.VipResource;
namespace CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Checkout
{
    public class GiftCertificateCheckoutViewModel : Common.BaseViewModel<IGiftCertificateCheckoutViewManager>
    {
        /// <summary>
        /// Both properties are read live from the manager, so they change as soon as
        /// QueryCheckoutInvoice updates CheckoutData.
        /// </summary>
        public GiftCertificateInfoViewModel GiftCertificateInfo => GiftCertificateCheckoutManager?.CheckoutData?.GiftCertificateInfo;
        public ProductInvoice ProductInvoice => GiftCertificateCheckoutManager?.CheckoutData?.ProductInvoice;
        public string CourseName => GiftCertificateInfo?.CourseName ?? string.Empty;
        /// <summary>
        /// Before the invoice arrives, or when an amount is missing, these fall back to the default
        /// currency code and 0, so the view shows a zero amount instead of failing.
        /// </summary>
        public string SubtotalTextFormated => FormatMoneyUtil.Format(ProductInvoice?.Subtotal?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode,
                                                                     (ProductInvoice?.Subtotal?.Value ?? 0.0M));
        public string TaxesTextFormated => FormatMoneyUtil.Format(ProductInvoice?.Taxes?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode,
                                                                     (ProductInvoice?.Taxes?.Value ?? 0.0M));
        public string TotalTextFormated => FormatMoneyUtil.Format(ProductInvoice?.GrandTotal?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode,
                                                                     (ProductInvoice?.GrandTotal?.Value ?? 0.0M));
        public UserProfile UserProfile { get; protected set; }
        public GiftCertificateCheckoutManager GiftCertificateCheckoutManager { get; }
        /// <summary>
        /// This is 0 when no certificate info is loaded, and that 0 is passed on to the invoice
        /// query.
        /// </summary>
        private int FacilityId => GiftCertificateInfo?.FacilityId ?? 0;
        public IPaymentManager PaymentManager { get; }
        protected readonly ICyleRaPaymentService paymentService;
        public string TermsOfUseTitle => CourseAppsResources.OnlineStoreTermsOfUse;
        public string TermsOfUseUrl => CheckoutConstant.TermsOfUseUrl;
        public string PrivacyPolicyTitle => CourseAppsResources.OnlineStorePrivacyPolicy;
        public string PrivacyPolicyUrl => AppConfigService.Configs?.AppInfo?.PrivacyPolicyUrl;
        public string TermsPolicyTitle => CourseAppsResources.OnlineStoreGiftCertificateTermsAndConditions;
        public string TermsPolicyUrl => "http://membership.terms";
        public string TermsPolicyBody => GiftCertificateInfo?.TermsAndConditions ?? string.Empty;
        private readonly IAuthenticationService authService;
        public CreditCardPaymentOption PaymentOption { get; private set; }

        public string CreditCardType => PaymentOption?.Type;

        public string CreditCardLastFour => PaymentOption?.LastFour;
        /// <summary>
        /// This is null when no card was found; otherwise CreditCardExpirationDateCopy, brought in
        /// from the static VipResource import, builds the text from the month and year.
        /// </summary>
        public string CreditCardExpiration
        {
            get
            {
                if (PaymentOption == null)
                {
                    return null;
                }
                return CreditCardExpirationDateCopy(PaymentOption?.ExpirationMonth, PaymentOption?.ExpirationYear);
            }
        }

        public Task<bool> IsAuthenticated() => authService.IsAuthenticated();

        /// <summary>
        /// A missing card counts as not expired.
        /// </summary>
        public bool CreditCardIsExpired => PaymentOption?.IsExpired() ?? false;
        /// <summary>
        /// No null guard is needed, because the constructor rejects a null manager.
        /// </summary>
        public bool IsUserActionAllowed => GiftCertificateCheckoutManager.IsUserActionAllowed();
        public GiftCertificateCheckoutViewModel(IGiftCertificateCheckoutViewManager viewManager, 
                                                IAuthenticationService authenticationService, 
                                                IPaymentManager paymentManager, 
                                                ICyleRaPaymentService paymentService, 
                                                GiftCertificateCheckoutManager giftCertificateCheckoutManager) : base(viewManager)
        {
            PaymentManager = paymentManager;
            authService = authenticationService;
            this.paymentService = paymentService;
            this.GiftCertificateCheckoutManager = giftCertificateCheckoutManager ?? throw new ArgumentNullException(nameof(giftCertificateCheckoutManager));
            // Registering the view manager with the shared checkout manager lets that manager
            // report back to this same screen.
            GiftCertificateCheckoutManager.SetCheckoutPresenter(viewManager);
        }
        public void Initialize()
        {
            // This is fire-and-forget on the thread pool, so the caller gets no task and any
            // exception reaches the view only through OnError. The early return clears the busy
            // flag itself because it skips the final IsBusy(false).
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
                    // The order is required: both following steps need the UserProfile set here,
                    // and the invoice step also needs CheckoutData.
                    await GetUserProfile();
                    await GetPaymentOption();
                    await GetProductInformationAndInvoice();
                }
                catch (Exception e)
                {
                    ViewManager.OnError(e);
                }
                ViewManager.IsBusy(false);
            });
        }

        protected async Task GetProductInformationAndInvoice()
        {
            // ThrowUserProfileNullException always throws, so nothing below it runs with a null
            // profile.
            if (UserProfile == null)
            {
                ThrowUserProfileNullException();
            }

            var user = new UserData
            {
                Email = UserProfile.EmailAddress,
                FirstName = UserProfile.FirstName,
                LastName = UserProfile.LastName,
                Phone = UserProfile.PhoneNumber
            };

            // This assumes GiftCertificateInfo and its PurchaseInfo are already set in the
            // manager's CheckoutData; both are dereferenced directly.
            var giftCertificateData = new GiftCertificateData
            {
                Id = GiftCertificateInfo.Id,
                DeliveryDate = GiftCertificateInfo.PurchaseInfo.DeliveryDate,
                Amount = GiftCertificateInfo.PurchaseInfo.Price,
                ToName = GiftCertificateInfo.PurchaseInfo.RecipientName,
                ToEmail = GiftCertificateInfo.PurchaseInfo.RecipientEmail,
                Message = GiftCertificateInfo.PurchaseInfo.GiftMessage
            };

            // The resulting invoice lands in the manager's CheckoutData, where ProductInvoice and
            // the formatted totals pick it up.
            await GiftCertificateCheckoutManager.QueryCheckoutInvoice(user, FacilityId, giftCertificateData, false);
        }
        
        /// <summary>
        /// This sends the card chosen by the most recent GetPaymentOption or RefreshPaymentOption,
        /// which can be null if the wallet had no preferred card. The cvv parameter is optional and
        /// defaults to null.
        /// </summary>
        public void CompletePurchase(bool isTermsAccepted, string cvv = null)
        {
            if (UserProfile == null)
            {
                ThrowUserProfileNullException();
            }
            var creditCardPaymentOption = PaymentOption;
            var user = new UserData
            {
                Email = UserProfile.EmailAddress,
                FirstName = UserProfile.FirstName,
                LastName = UserProfile.LastName,
                Phone = UserProfile.PhoneNumber
            };
            GiftCertificateCheckoutManager.PurchaseAsync(user, creditCardPaymentOption, isTermsAccepted, cvv);
        }
        protected async Task<UserProfile> GetUserProfile()
        {
            // The profile is kept in the property so the payment and invoice steps can build
            // UserData and look up the wallet from it.
            UserProfile = await authService.GetUserProfileAsync(true);
            if (UserProfile == null)
            {
                ThrowUserProfileNullException();
            }

            return UserProfile;
        }
        protected async Task<CreditCardPaymentOption> GetPaymentOption()
        {
            if (UserProfile == null)
            {
                ThrowUserProfileNullException();
            }
            // A fresh AccountPaymentManager is created for each call and keyed by the user's
            // email; it is separate from the injected PaymentManager.
            var paymentManager = new AccountPaymentManager(paymentService, UserProfile.EmailAddress);
            var walletPassFail = await paymentManager.GetWalletAsync(false);
            // Any exception raised here travels up to the catch in Initialize or
            // RefreshPaymentOption, which passes it to OnError.
            walletPassFail.ThrowException();
            var wallet = walletPassFail.Data;

            // With no wallet the id becomes 0 and PaymentOption becomes null. The view is still
            // notified, with null, so it can show that no card is set.
            var preferredPaymentOptionId = wallet?.GetPreferredPaymentOptionId() ?? 0;
            PaymentOption = wallet?.GetCreditCard(preferredPaymentOptionId);
            ViewManager.OnPaymentOptionReceived(PaymentOption);
            return PaymentOption;
        }
        public void RefreshPaymentOption()
        {
            // If the profile has not loaded yet, for example because Initialize is still running,
            // this only toggles the busy flag and returns.
            _ = Task.Run(async () =>
            {
                ViewManager.IsBusy(true);
                try
                {
                    if (UserProfile == null)
                    {
                        ViewManager.IsBusy(false);
                        return;
                    }
                    await GetPaymentOption();
                }
                catch (Exception e)
                {
                    ViewManager.OnError(e);
                }
                ViewManager.IsBusy(false);
            });
        }
        /// <summary>
        /// It throws the exception type declared in BaseVipAccountViewModel, so handlers for that
        /// type also catch failures from this screen.
        /// </summary>
        protected void ThrowUserProfileNullException()
        {
            throw new BaseVipAccountViewModel.UserProfileNullException();
        }
        public void ShowPaymentOptions()
        {
            ViewManager.ShowPaymentOptions();
        }
        public enum Section
        {
            FacilityInfoSection,
            PaymentMethodSection,
            InvoiceSection
        }

        /// <summary>
        /// A non-empty TermsPolicyBody picks the format with three policy names; otherwise the
        /// format gets only terms of use and privacy policy. The cancellation policy title is
        /// always placed in the result, but never in the message.
        /// </summary>
        public OnlineStorePolicyText GetPoliciesTexts()
        {
            string message = null;
            string termsOfUse = CourseAppsResources.OnlineStoreTermsOfUse;
            string privacyPolicy = CourseAppsResources.OnlineStorePrivacyPolicy;
            string termsAndConditions = CourseAppsResources.OnlineStoreGiftCertificateTermsAndConditions;
            string cancellationPolicy = CourseAppsResources.OnlineStoreGiftCertificateCancellationPolicy;
            var hasTermsAndConditions = !string.IsNullOrEmpty(TermsPolicyBody);

            if (hasTermsAndConditions)
            {
                message = string.Format(CourseAppsResources.OnlineStoreAgreeToPoliciesOneExtra, termsOfUse, privacyPolicy, termsAndConditions);
            }
            else
            {
                message = string.Format(CourseAppsResources.OnlineStoreAgreeToPoliciesNoneExtra, termsOfUse, privacyPolicy);
            }

            OnlineStorePolicyText result = new OnlineStorePolicyText(message, termsOfUse, privacyPolicy, termsAndConditions, cancellationPolicy);

            return result;
        }

        /// <summary>
        /// This maps a tapped link back to its title by exact, case-sensitive comparison, checking
        /// in order terms of use, privacy policy, then terms policy; anything else returns an empty
        /// string. If no privacy URL is configured, a null argument matches the privacy check,
        /// because string.Equals(null, null) is true.
        /// </summary>
        public string GetPolicyTitleByUrl(string absoluteString)
        {
            if (string.Equals(absoluteString, TermsOfUseUrl))
            {
                return TermsOfUseTitle;
            }
            else if (string.Equals(absoluteString, PrivacyPolicyUrl))
            {
                return PrivacyPolicyTitle;
            }
            else if (string.Equals(absoluteString, TermsPolicyUrl))
            {
                return TermsPolicyTitle;
            }
            else return string.Empty;
        }
    }
}
