/*
 * Backs the membership checkout screen. Its display properties read the checkout manager's data
 * and the chosen credit card, falling back to empty text or a zero amount when anything along the
 * way is null. Initialize runs on a background task in a fixed order: it checks sign-in, loads the
 * user profile, loads the preferred card and queries the invoice. The last two steps need
 * UserProfile and throw without it. CompletePurchase builds user data from the profile and passes
 * it, with the card and CVV, to the checkout manager. GetPolicyTitleByUrl maps policy links to
 * titles, and GetPoliciesTexts picks the agreement text according to which policy bodies the plan
 * has.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.VIP;
using CyleRa.Model;

namespace CyleRa.Business.OnlineStore.ViewModels.Membership.Checkout
{
    public class MembershipCheckoutViewModel : BaseViewModel<IMembershipCheckoutViewManager> 
    {
        public enum Section
        {
            ProductInfo,
            PaymentMethod,
        }

        #region Properties
        
        protected readonly ICyleRaPaymentService paymentService;
        private readonly IMembershipsStoreService _membershipStoreService;
        private readonly IAuthenticationService authService;
        /// <summary>
        /// Read through the manager on every access, so both are null until the manager holds
        /// checkout data, and the invoice is null until it has been queried.
        /// </summary>
        public MembershipInfoViewModel MembershipInfo => MembershipCheckoutManager?.CheckoutData?.MembershipInfo;
        public ProductInvoice MembershipInvoice => MembershipCheckoutManager?.CheckoutData?.ProductInvoice;
        
        public string CourseName => MembershipInfo?.CourseName ?? string.Empty;
        public string SelectedPlanName => MembershipInfo?.SelectedPlan?.Name ?? string.Empty;
        public string MembershipName => MembershipInfo?.MembershipName ?? string.Empty;
        public string MembershipDescription => MembershipInfo?.MembershipDescription ?? string.Empty;
        public string ImageUrl => MembershipInfo?.ImageUrl;
        
        /// <summary>
        /// Empty when no plan is selected. Otherwise the title comes from the plan's payment
        /// frequency.
        /// </summary>
        public string PaymentFrequencyTitle => GetTagPriceTitle();
        public string PaymentFrequencyText => GetTagPriceText();
        
        public string OneTimeInitiationFeeTitle => "One Time Initiation Fee";
        /// <summary>
        /// With no selected plan this shows a formatted 0.
        /// </summary>
        public string OneTimeInitiationFeeText => OnlineStoreUtils.FormatMoney(MembershipInfo?.SelectedPlan?.InitiationFee ?? 0);

        public string SubtotalTitle => "Subtotal";
        /// <summary>
        /// The subtotal, taxes and total all show a formatted 0 until QueryCheckoutInvoice has
        /// filled the invoice.
        /// </summary>
        public string SubtotalText => OnlineStoreUtils.FormatMoney(MembershipInvoice?.Subtotal?.Value ?? 0m);

        public string TaxesTitle => "Taxes";
        public string TaxesText => OnlineStoreUtils.FormatMoney(MembershipInvoice?.Taxes?.Value ?? 0m);

        public string TotalTitle => "Total";
        public string TotalText => OnlineStoreUtils.FormatMoney(MembershipInvoice?.GrandTotal?.Value ?? 0m);
        
        public string TermsOfUseTitle => CourseAppsResources.OnlineStoreTermsOfUse;
        public string TermsOfUseUrl => CheckoutConstant.TermsOfUseUrl;
        
        public string PrivacyPolicyTitle => CourseAppsResources.OnlineStorePrivacyPolicy;
        /// <summary>
        /// Null when the app configuration or its app info is missing.
        /// </summary>
        public string PrivacyPolicyUrl => AppConfigService.Configs?.AppInfo?.PrivacyPolicyUrl;
        
        public string MembershipTermsPolicyTitle => CourseAppsResources.OnlineStoreMembershipTermsAndConditions;
        /// <summary>
        /// Fixed value compared in GetPolicyTitleByUrl. The policy text itself comes from the
        /// selected plan.
        /// </summary>
        public string MembershipTermsPolicyUrl => "http://membership.terms";
        public string MembershipTermsPolicyBody => MembershipInfo?.SelectedPlan?.TermsAndConditions ?? string.Empty;
        
        public string MembershipCancellationPolicyTitle => CourseAppsResources.OnlineStoreMembershipCancellationPolicy;
        /// <summary>
        /// Fixed value compared in GetPolicyTitleByUrl, like MembershipTermsPolicyUrl.
        /// </summary>
        public string MembershipCancellationPolicyUrl => "http://membership.cancellation";
        public string MembershipCancellationPolicyBody => MembershipInfo?.SelectedPlan?.CancellationPolicy ?? string.Empty;

        private string GetTagPriceText()
        {
            var price = MembershipInfo?.SelectedPlan?.TagPrice ?? 0;
            var formatted = OnlineStoreUtils.FormatMoney(price);
            return formatted;
        }

        private string GetTagPriceTitle()
        {
            var plan = MembershipInfo?.SelectedPlan;
            if (plan == null)
                    return string.Empty;

            return OnlineStoreUtils.GetPaymentFrequencyTitle(plan.PaymentFrequency);
        }

        public UserProfile UserProfile { get; protected set; }
        public bool AcceptTermsAndConditions { get; set; }
        public MembershipCheckoutManager MembershipCheckoutManager { get; }
        /// <summary>
        /// Falls back to 0 when checkout data is missing, and that 0 is then sent to the invoice
        /// query.
        /// </summary>
        private int FacilityId => MembershipCheckoutManager?.CheckoutData?.FacilityId ?? 0;
        private int MembershipPlanId => MembershipCheckoutManager?.CheckoutData?.MembershipInfo?.SelectedPlanId ?? 0;

        #endregion

        public IPaymentManager PaymentManager { get; }

        public CreditCardPaymentOption PaymentOption { get; private set; }
        
        public string CreditCardType => PaymentOption?.Type;

        public string CreditCardLastFour => PaymentOption?.LastFour;
        
        /// <summary>
        /// Null when no card is loaded. Otherwise it builds the expiration text from the card's
        /// month and year.
        /// </summary>
        public string CreditCardExpiration => PaymentOption is null 
            ? null 
            : VipResource.CreditCardExpirationDateCopy(PaymentOption?.ExpirationMonth, PaymentOption?.ExpirationYear);
        
        public Task<bool> IsAuthenticated() => authService.IsAuthenticated();

        /// <summary>
        /// False when no card is loaded, so a missing card is never reported as expired.
        /// </summary>
        public bool CreditCardIsExpired => PaymentOption?.IsExpired() ?? false;

        public string CompletePurchaseButtonText => "Complete Purchase".ToUpperInvariant();

        /// <summary>
        /// Not null-guarded because the constructor rejects a null manager.
        /// </summary>
        public bool IsUserActionAllowed => MembershipCheckoutManager.IsUserActionAllowed();
        
        /// <summary>
        /// Only the checkout manager is null-checked. The other dependencies are stored as given.
        /// The view manager is registered as the manager's checkout presenter.
        /// </summary>
        public MembershipCheckoutViewModel(IMembershipCheckoutViewManager viewManager, IAuthenticationService authenticationService, IAccountManager accountManager, IPaymentManager paymentManager, ICyleRaFacilityService facilityService, ICyleRaPaymentService paymentService, IMembershipsStoreService membershipsStoreService, MembershipCheckoutManager membershipCheckoutManager) : base(viewManager)
        {
            _membershipStoreService = membershipsStoreService;
            PaymentManager = paymentManager;
            authService = authenticationService;
            this.paymentService = paymentService;
            MembershipCheckoutManager = membershipCheckoutManager ?? throw new ArgumentNullException(nameof(membershipCheckoutManager));
            
            MembershipCheckoutManager.SetCheckoutPresenter(viewManager);
        }
        
        #region Command Actions

        /// <summary>
        /// Returns at once and does its work on a thread pool task. Results reach the screen only
        /// through view manager callbacks. A signed-out user gets OnNotAuthenticated and nothing is
        /// loaded. Any exception in the chain goes to OnError. Busy is cleared on every path.
        /// </summary>
        public void Initialize()
        {
            Task.Run(async () =>
            {
                ViewManager.IsBusy(true);

                try
                {
                    var isSignedIn = await IsAuthenticated();
                    if (!isSignedIn)
                    {
                        ViewManager.OnNotAuthenticated();
                        ViewManager.IsBusy(false);
                        return;
                    }

                    // The order matters: GetPaymentOption and GetProductInformationAndInvoice both
                    // throw unless GetUserProfile has set UserProfile.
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

        /// <summary>
        /// Compared with ordinal equality in this order: terms of use, privacy, membership terms,
        /// cancellation. An unmatched value returns an empty string. If TermsOfUseUrl is not null
        /// and PrivacyPolicyUrl is null, a null argument returns the privacy title.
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
            else if (string.Equals(absoluteString, MembershipTermsPolicyUrl))
            {
                return MembershipTermsPolicyTitle;
            }
            else if (string.Equals(absoluteString, MembershipCancellationPolicyUrl))
            {
                return MembershipCancellationPolicyTitle;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds UserData from the loaded profile and queries the invoice for the current facility
        /// and selected plan ids. Either id is 0 when checkout data is missing.
        /// </summary>
        protected async Task GetProductInformationAndInvoice()
        {
            if (UserProfile is null)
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

            await MembershipCheckoutManager.QueryCheckoutInvoice(user, FacilityId, MembershipPlanId);
        }

        /// <summary>
        /// Throws when no profile is loaded. The card may be null if the wallet has none, and cvv
        /// defaults to null.
        /// </summary>
        public void CompletePurchase(bool isTermsAccepted, string cvv = null)
        {
            if (UserProfile is null)
            {
                ThrowUserProfileNullException();
            }

            var paymentOption = PaymentOption;

            var user = new UserData
            {
                Email = UserProfile.EmailAddress,
                FirstName = UserProfile.FirstName,
                LastName = UserProfile.LastName,
                Phone = UserProfile.PhoneNumber
            };

            MembershipCheckoutManager.PurchaseAsync(user, paymentOption, isTermsAccepted, cvv);
        }

        protected async Task<UserProfile> GetUserProfile()
        {
            // Stored before the null check, so a null result leaves UserProfile null and then
            // throws.
            UserProfile = await authService.GetUserProfileAsync(true);

            if (UserProfile is null)
            {
                ThrowUserProfileNullException();
            }

            return UserProfile;
        }

        protected async Task<CreditCardPaymentOption> GetPaymentOption()
        {
            if (UserProfile is null)
            {
                ThrowUserProfileNullException();
            }

            // A new AccountPaymentManager keyed by the profile email is created on each call. The
            // injected PaymentManager is not used here.
            var paymentManager = new AccountPaymentManager(paymentService, UserProfile.EmailAddress);
            
            var walletPassFail = await paymentManager.GetWalletAsync(false);
            
            // Called before Data is read. When this runs from Initialize or RefreshPaymentOption,
            // anything it throws ends in ViewManager.OnError.
            walletPassFail.ThrowException();
            var wallet = walletPassFail.Data;
            
            // With no wallet, PaymentOption becomes null, and the view manager is still notified
            // with that null.
            var preferredPaymentOptionId = wallet?.GetPreferredPaymentOptionId() ?? default(int);
            PaymentOption = wallet?.GetCreditCard(preferredPaymentOptionId);

            ViewManager.OnPaymentOptionReceived(PaymentOption);

            return PaymentOption;
        }

        /// <summary>
        /// Reloads the card in the background. If no profile is loaded yet, it does nothing but
        /// toggle busy.
        /// </summary>
        public void RefreshPaymentOption()
        {
            Task.Run( async () =>
            {
                ViewManager.IsBusy(true);

                try
                {
                    if (UserProfile != null)
                    {
                        await GetPaymentOption();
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
        /// Always throws. Callers' code after the call runs only when a profile exists.
        /// </summary>
        protected void ThrowUserProfileNullException()
        {
            throw new BaseVipAccountViewModel.UserProfileNullException();
        }

        public void ShowPaymentOptions()
        {
            ViewManager.ShowPaymentOptions();
        }

        /// <summary>
        /// Picks the agreement format by which plan bodies are non-empty. With both, the two-extra
        /// format gets all four titles. With only one, the one-extra format gets that policy's
        /// title third. With neither, the none-extra format gets the terms and privacy titles only.
        /// All four titles are always passed to the result.
        /// </summary>
        public OnlineStorePolicyText GetPoliciesTexts()
        {
            string bodyText = null;
            var agreeTitle = CourseAppsResources.OnlineStoreTermsOfUse;
            var shareTitle = CourseAppsResources.OnlineStorePrivacyPolicy;
            var termsAndCondTitle = CourseAppsResources.OnlineStoreMembershipTermsAndConditions;
            var cancelTitle = CourseAppsResources.OnlineStoreMembershipCancellationPolicy;

            var hasTermsText = !string.IsNullOrEmpty(MembershipTermsPolicyBody);
            var hasCancelText = !string.IsNullOrEmpty(MembershipCancellationPolicyBody);
            
            if (hasTermsText && hasCancelText)
            {
                bodyText = string.Format(CourseAppsResources.OnlineStoreAgreeToMembershipPoliciesTwoExtra, agreeTitle, shareTitle, termsAndCondTitle, cancelTitle);
            }
            else if (hasTermsText)
            {
                bodyText = string.Format(CourseAppsResources.OnlineStoreAgreeToMembershipPoliciesOneExtra, agreeTitle, shareTitle, termsAndCondTitle);
            }
            else if (hasCancelText)
            {
                bodyText = string.Format(CourseAppsResources.OnlineStoreAgreeToMembershipPoliciesOneExtra, agreeTitle, shareTitle, cancelTitle);
            }
            else
            {
                bodyText = string.Format(CourseAppsResources.OnlineStoreAgreeToMembershipPoliciesNoneExtra, agreeTitle, shareTitle);
            }

            var policyText = new OnlineStorePolicyText(bodyText, agreeTitle, shareTitle, termsAndCondTitle, cancelTitle);
            return policyText;
        }
        #endregion
    }
}
