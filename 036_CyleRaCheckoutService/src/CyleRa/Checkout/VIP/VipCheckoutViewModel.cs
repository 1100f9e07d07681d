/*
 * Runs a VIP membership checkout. Initialize runs on a background task: it checks sign-in, then
 * loads the profile, the subscription, the product, its invoice and the payment option, and
 * reports each stage through the view manager. All discounts take one path. Rewards or promo codes
 * are merged into, or removed from, a pipe-joined code string, the invoice is requested again with
 * it, and the returned invoice's discount lines are split back into applied rewards and promo
 * codes. When the base price is not above zero, a renewal price is fetched, and a confirmed
 * discount switches the product and price ids to that renewal. Validate must pass before Purchase
 * saves the profile, charges through a purchase manager and links the new subscription.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using static CyleRa.Checkout.Service.Util.FormatMoneyUtil;
using CyleRa.Checkout.Service.Rewards;
using System.Linq;
using CyleRa.Checkout.Service.Util;
using CyleRa.Mobile.ErrorCodeConvert.Refit;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Validation.Data.Validators;
using CyleRa.Mobile.Validation.Data;
using Cylera.Mobile.Services.Common.Resources;

namespace CyleRa.Checkout.VIP
{
    /// <summary>
    /// ViewModel class for VIP checkout (sign-up and renew)
    /// </summary>
    public class VipCheckoutViewModel : BaseVipAccountPaymentViewModel, IRewardsDelegate
    {
        /// <summary>
        /// The alias members share values with the first five, so Section.Payment,
        /// Section.PaymentOption and Section.PaymentMethod are equal. A switch over Section
        /// therefore can't list an alias and its base as separate cases, because they would be
        /// duplicate labels.
        /// </summary>
        public enum Section
        {
            ProductInfo,
            ProductInvoice,
            PaymentMethod,
            UserProfile,
            TermsAndConditions,
            // Names the checkout screens use for the same sections.
            ProductInformation = ProductInfo,
            ReviewAndPay = ProductInvoice,
            Payment = PaymentMethod,
            PaymentOption = PaymentMethod,
            NameAndShippingAddress = UserProfile,
            PostalAddress = UserProfile
        }

        /// <summary>
        /// The same view manager also goes to the base constructor. This typed copy is where every
        /// VIP callback in this class is sent: product, invoice, promo code, validation and
        /// purchase events.
        /// </summary>
        private readonly IVipCheckoutViewManager viewManager;
        private readonly ICyleRaProductService productService;
        private readonly ICyleRaInvoiceService invoiceService;

        private readonly IVipProductProvider vipProductProvider;

        /// <summary>
        /// Built in the constructor with this view model passed in, so OnCustomerRewardsReceived
        /// and OnCustomerRewardsError below forward its results to the view.
        /// </summary>
        public RewardsService RewardsService { get; }

        /// <summary>
        /// Null until a purchase completes. While it is set, Purchase replays the success callback
        /// without charging again. The failure path resets it to null.
        /// </summary>
        public PurchaseDetail PurchaseDetail { get; private set; } = null;

        // Current VIP product
        public ProductInformation ProductInformation { get; private set; }
        /// <summary>
        /// Looked up with TargetVipProduct's ids even when a renewal is being bought. It is null
        /// while ProductInformation has not been loaded.
        /// </summary>
        public ProductInformationPrice ProductInformationPrice => ProductInformation?.GetProductPrice(TargetVipProduct.ProductId, TargetVipProduct.ProductPriceId);

        // VIP product invoice
        public ProductInvoice ProductInvoice { get; private set; }

        /// <summary>
        /// Set only by UpdateRenewalIfNeededAsync during a free trial. Once set, Price prefers it,
        /// and each invoice request also fetches a renewal invoice until isRenewing becomes true.
        /// </summary>
        protected ProductInformationPrice renewalProductPrice;
        /// <summary>
        /// Becomes true only when the buyer confirms the discount popup shown during a free trial.
        /// From then on, invoice requests and the purchase use renewalProductPrice's product and
        /// price ids.
        /// </summary>
        protected bool isRenewing;
        // Renewed VIP product invoice
        public ProductInvoice RenewalProductInvoice { get; private set; }

        /// <summary>
        /// Replaced together with AppliedPromoCodes and AllAppliedCodes by
        /// ProcessAppliedPromoCodes, so the three always describe the same invoice. All three are
        /// null until the first promo-code round trip.
        /// </summary>
        public IList<RewardsItem> AppliedRewards { get; private set; }
        public IList<string> AppliedRewardCodes => AppliedRewards?.Select(i => i.RewardCode)?.ToList();
        public IList<string> AppliedPromoCodes { get; private set; }
        public IList<string> AllAppliedCodes { get; private set; }

        /// <summary>
        /// With a null list, the comparison null &gt; 0 is false, so "no rewards yet" reads the
        /// same as "none applied".
        /// </summary>
        public bool HasRewardsApplied => AppliedRewards?.Count > 0;
        public bool HasPromoCodesApplied => AppliedPromoCodes?.Count > 0;

        public int AppliedRewardsCount => AppliedRewards?.Count ?? 0;
        /// <summary>
        /// Sums the Value of each applied reward as a float. For example, rewards worth 5 and 10
        /// give 15; no rewards give 0.
        /// </summary>
        public float AppliedRewardsValue
        {
            get
            {
                float sum = 0f;
                if (HasRewardsApplied)
                {
                    foreach (RewardsItem reward in AppliedRewards)
                    {
                        sum += reward.Value;
                    }
                }
                return sum;
            }
        }

        /// <summary>
        /// Validate adds a TermsAndConditions error while this is false.
        /// </summary>
        public bool AcceptTermsAndConditions { get; set; }

        /// <summary>
        /// Whether loyalty points are applied without the buyer asking, as set by the screen.
        /// </summary>
        public bool LoyaltyAutoApplyEnabled { get; }

        /// <summary>
        /// The buyer's loyalty points for this purchase; null while none are offered.
        /// </summary>
        public Loyalty Loyalty { get; protected set; }

        /// <summary>
        /// When it has points above zero, it keeps the loyalty section visible even if the allowed
        /// discount is at or below the threshold.
        /// </summary>
        public LoyaltyRedemptionDetail LoyaltyRedemptionDetail { get; protected set; }

        /// <summary>
        /// Changed only through ToggleLoyaltyRewardsApplied, which keeps it in step with
        /// InvoiceItems.LoyaltyDiscountsValue.
        /// </summary>
        public bool LoyaltyRewardsApplied { get; protected set; }

        /// <summary>
        /// Same rule as the tee-time checkout: an allowed discount above the threshold, or points
        /// already redeemed.
        /// </summary>
        public bool LoyaltyPointsIsVisible => Loyalty?.AllowedLoyaltyDiscountAmount > TeeTimeCheckoutFlowResource.LoyaltyDiscountAmountThreshold || LoyaltyRedemptionDetail?.RedemptionPointsApplied > 0;

        /// <summary>
        /// Account credit in the invoice currency, from the wallet loaded with the payment option.
        /// </summary>
        public decimal AccountCreditTotal => Wallet?.GetAccountCreditTotal(ProductInvoice?.CurrencyCode) ?? decimal.Zero;

        /// <summary>
        /// False while no wallet is loaded, because AccountCreditTotal then falls back to zero.
        /// </summary>
        public bool IsAccountCreditAvailable => AccountCreditTotal > decimal.Zero;

        /// <summary>
        /// The credit offered is the wallet's credit, capped at the invoice total.
        /// </summary>
        protected void UpdateAppliedCredit()
        {
            // Example: 30 of credit against 20 due offers 20; with no invoice yet it offers 0. It
            // must run again whenever InvoiceItems is replaced, because the amount is stored on
            // that object.
            InvoiceItems.AppliedCreditAmount = Math.Min(AccountCreditTotal, ProductInvoice?.TotalDue ?? decimal.Zero);
        }

        // Flag to omit validation of state/province for countries without any (i.e. stateProvinceCode should be null in user profile)
        public bool OmitStateProvinceValidation { get; set; }

        /// <summary>
        /// Set before the purchase task starts and cleared when it ends, so a second Purchase call
        /// made meanwhile returns without charging. It is volatile so the reset done on the
        /// background task is seen by later calls from other threads.
        /// </summary>
        volatile bool isPurchasing = false;

        /// <summary>
        /// Falls back to a resource placeholder until product information arrives.
        /// </summary>
        public string ProductName => ProductInformation?.ProductName ?? VipResource.EmptyValueConst;
        /// <summary>
        /// Joins description, benefits and a fixed resource line with newlines. Trim drops the
        /// blank edges left when the description is null, because the text then starts with "\n".
        /// </summary>
        public string ProductInfo => $"{ProductDescription ?? string.Empty}\n{ProductDetails ?? string.Empty}\n{TeeTimeCheckoutFlowResource.JoinLanreDorReferredByName}".Trim();
        public string ProductDescription => ProductInformationPrice?.Description;
        public string ProductDetails => TargetVipProduct?.ProductBenefits;
        public int InvoiceItemCount => InvoiceItems?.Items?.Count ?? 0;
        /// <summary>
        /// Starts as an invoice built from null, so InvoiceItems is never null before the first
        /// invoice arrives. Each fetched invoice replaces this object.
        /// </summary>
        public VipCheckoutInvoice InvoiceItems { get; private set; } = new VipCheckoutInvoice(null);

        /// <summary>
        /// The renewal price wins once it has been fetched. For example, a trial priced 0 with a
        /// renewal at 49.99 gives Price 49.99.
        /// </summary>
        public decimal Price => renewalProductPrice?.Price ?? ProductInformationPrice?.Price ?? decimal.Zero;
        /// <summary>
        /// Written as "not greater than zero", so a price of exactly zero counts as a trial. After
        /// isRenewing is set it is always false, so no second renewal fetch happens.
        /// </summary>
        protected bool IsFreeTrial => !isRenewing && !(ProductInformationPrice.Price > decimal.Zero);
        public EstimatedSavings EstimatedSavings { get; set; }

        /// <summary>
        /// Recomputed on every read from the rewards service and the current invoices.
        /// </summary>
        public string RewardsText => GetRewardsTextCopy();

        public string RewardsTitle => GetRewardsTitleCopy();

        /// <summary>
        /// Returns a "Save ..." line only while no rewards are applied, otherwise null. The amount
        /// is formatted with the USD code.
        /// </summary>
        protected virtual string GetRewardsTitleCopy()
        {
            if (!HasRewardsApplied)
            {
                decimal rd = GetRewardDiscount();
                return $"Save {Format("USD", rd)} on {ProductName}";
            }
            return null;
        }

        /// <summary>
        /// Returns the smaller of the invoice total and the rewards value, and reads the renewal
        /// invoice first when one exists. Example: due 50 with rewards 30 gives 30; due 20 with
        /// rewards 30 gives d = -10, so 20 is returned. Equal values leave d at 0 and return the
        /// total, which is the same amount. One of the two invoices must be loaded.
        /// </summary>
        protected virtual decimal GetRewardDiscount()
        {
            decimal pi = RenewalProductInvoice != null ? RenewalProductInvoice.TotalDue : ProductInvoice.TotalDue;
            decimal rv = (decimal)RewardsService.RewardsValue;
            decimal d = pi - rv;
            d = d > 0 ? rv : pi;
            return d;
        }

        /// <summary>
        /// Before rewards are applied, the count comes from the best combination for Price, while
        /// the amount comes from GetRewardDiscount. The two can describe different totals when a
        /// renewal invoice exists. After rewards are applied, both come from AppliedRewards.
        /// </summary>
        protected virtual string GetRewardsTextCopy()
        {
            RewardsCombination comb;
            comb = RewardsService.GetBestRewardsCombination(Price, null);

            int c = HasRewardsApplied ? AppliedRewardsCount : comb.ItemsCount;
            float d = HasRewardsApplied ? AppliedRewardsValue : (float)GetRewardDiscount();
            // Only a count of exactly 1 is singular; 0 and 2 or more read "rewards".
            string p = c == 1 ? "reward" : "rewards";
            string v = Format("USD", (decimal)d);
            if (HasRewardsApplied)
            {
                return $"You have applied {c} {p} worth {v} towards your purchase".Trim();
            }
            else
            {
                return $"Apply your {c} {p} to save {v}".Trim();
            }
        }

        /// <summary>
        /// The same action undoes rewards when they are applied and applies them otherwise; see
        /// ApplyOrUnapplyRewards.
        /// </summary>
        public string RewardsActionText => HasRewardsApplied ? VipResource.Undo : VipResource.Apply;

        #region DefaultAddressValidatorResponse
        /// <summary>
        /// One validator instance of each kind per view model, shared by the Is*Valid methods
        /// below.
        /// </summary>
        protected PersonNameValidator nameValidator = new PersonNameValidator();
        protected PhoneNumberValidator phoneValidator = new PhoneNumberValidator();
        protected AddressValidator addressValidator = new AddressValidator();
        protected CountryValidator countryValidator = new CountryValidator();
        protected StateValidator stateValidator = new StateValidator();
        protected ZipCodeValidator zipCodeValidator = new ZipCodeValidator();
        protected CityNameValidator cityValidator = new CityNameValidator();

        #endregion

        /// <summary>
        /// Only viewManager, productService, invoiceService and vipProductProvider are null-checked
        /// here. The remaining services go straight to the base constructor or to RewardsService.
        /// </summary>
        public VipCheckoutViewModel(IVipCheckoutViewManager viewManager, IAuthenticationService authService, IVipAccountManager accountManager, ICyleRaPaymentService paymentService, ICyleRaProductService productService, ICyleRaInvoiceService invoiceService, IRewardsProvider rewardsProvider, IVipProductProvider vipProductProvider, bool loyaltyAutoApplyEnabled = false) :
            base(viewManager, authService, accountManager, paymentService)
        {
            LoyaltyAutoApplyEnabled = loyaltyAutoApplyEnabled;
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.productService = productService ?? throw new ArgumentNullException(nameof(productService));
            this.invoiceService = invoiceService ?? throw new ArgumentNullException(nameof(invoiceService));
            this.vipProductProvider = vipProductProvider ?? throw new ArgumentNullException(nameof(vipProductProvider));
            // Built last, after the fields it may read through this view model have been set.
            this.RewardsService = new RewardsService(this, rewardsProvider, authService);
        }

        /// <summary>
        /// Rebuilds the set on each call from the supported country list. A null code becomes an
        /// empty string so Contains never gets null. The default string comparer is exact and
        /// case-sensitive.
        /// </summary>
        public bool IsVipAvailableInCountry(string countryCode)
        {
            var validCountryCodes = new HashSet<string>(VipConfig.SupportedCountries);
            return validCountryCodes.Contains(countryCode ?? string.Empty);
        }

        /// <summary>
        /// Returns at once; loading goes on in the background and reports only through viewManager
        /// callbacks. Each early return clears the busy flag itself, because it skips the final
        /// IsBusy(false).
        /// </summary>
        public void Initialize()
        {
            Task.Run(async () =>
            {
                viewManager.IsBusy(true);
                try
                {
                    // Check whether the customer is authenticated
                    bool isSignedIn = await IsAuthenticated();
                    if (!isSignedIn)
                    {
                        viewManager.OnNotAuthenticated();
                        viewManager.IsBusy(false);
                        return;
                    }

                    // Query customer profile
                    await GetUserProfile();

                    // Must come before IsVipUser, which checks the subscription loaded here.
                    await GetProductSubscription();

                    // Check if customer is already a VIP user
                    if (IsVipUser())
                    {
                        viewManager.OnAlreadyVipUser();
                        viewManager.IsBusy(false);
                        return;
                    }

                    // Must run after GetUserProfile, because the invoice request uses the
                    // profile's email address.
                    await GetProductInformationAndInvoice();

                    // Get customer-selected credit card
                    await GetPaymentOption();
                    // Runs again after the payment option is loaded, because the credit comes from
                    // the wallet loaded with it. The earlier call inside the invoice fetch may
                    // have found no wallet yet.
                    UpdateAppliedCredit();

                    // Check if VIP is available in customer country
                    string countryCode = UserProfile?.Address?.Country;
                    // An empty country is not reported here; Validate handles it at purchase time.
                    // An unsupported country is reported, yet loading still finishes and
                    // OnInitialized is still called.
                    if (!string.IsNullOrEmpty(countryCode) && !IsVipAvailableInCountry(countryCode))
                    {
                        viewManager.OnNotEligibleForVip();
                    }
                    // Rewards are requested last. The delegate methods below forward the results
                    // to the view.
                    RewardsService.GetRewards();
                    viewManager.OnInitialized();
                }
                catch (Exception ex)
                {
                    // A failure at any step above ends loading here, and OnInitialized is not
                    // called.
                    viewManager.OnError(ex);
                }
                viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// Fetches only during a free trial, using the trial price's RenewalProductPricingId. Once
        /// renewing, IsFreeTrial is false, so the stored renewal price is kept as it is.
        /// </summary>
        protected virtual async Task UpdateRenewalIfNeededAsync()
        {
            if (IsFreeTrial)
            {
                this.renewalProductPrice = await vipProductProvider.FetchProductRenewalPriceByIdAsync(this.ProductInformation.ProductTypeId, this.ProductInformationPrice.RenewalProductPricingId);
            }
        }
        /// <summary>
        /// Acts as a toggle. When rewards are applied, their codes are removed without asking;
        /// otherwise the codes of the best reward combination for Price are added to those already
        /// applied.
        /// </summary>
        protected virtual void ApplyOrUnapplyRewards()
        {
            if (HasRewardsApplied)
            {
                UnapplyPromoCodes(AppliedRewardCodes, false);
            }
            else
            {
                RewardsCombination comb = RewardsService.GetBestRewardsCombination(Price, null);
                List<string> list = comb.Items.Select(x => x.RewardCode).ToList();
                ApplyPromoCodes(list);
            }
        }

        /// <summary>
        /// A null list means "toggle rewards"; a list means "add these promo codes".
        /// </summary>
        public virtual void ApplyOrUnapplyDiscount(IList<string> promoCodes = null)
        {
            Action operate = () =>
            {
                if (promoCodes == null)
                {
                    // Apply rewards
                    ApplyOrUnapplyRewards();
                }
                else
                {
                    // Apply promo code(s)
                    ApplyPromoCodes(promoCodes);
                }
            };

            // During a free trial, a discount can only go onto the renewal product, so the buyer
            // is asked first. The discount runs only inside the popup's callback.
            if (IsFreeTrial)
            {
                viewManager?.ShowApplyDiscountPopUp(VipResource.RewardsAndPromoCodesTitle, VipResource.RewardsAndPromoCodesDescription.ToLocalBrand(), VipResource.RewardsAndPromoCodesApplyBtn, VipResource.RewardsAndPromoCodesCancelBtn, () =>
                {
                    // Must be set before operate, so the following invoice request uses the
                    // renewal product and price ids.
                    isRenewing = true;
                    operate();
                });
            }
            else
            {
                operate();
            }
        }

        /// <summary>
        /// Merges the codes already on the invoice with the new ones, without duplicates and in
        /// first-seen order. Example: applied [A] plus [A, B] gives "A|B", and the invoice is
        /// requested again.
        /// </summary>
        protected virtual void ApplyPromoCodes(IList<string> promoCodes)
        {
            string str = new PromoCodeBuilder().Add(AllAppliedCodes).Add(promoCodes).Build();
            QueryUpdatedProductInvoice(str);
        }

        /// <summary>
        /// Removes the given codes from those already applied. Example: [A, B] minus [A] gives "B";
        /// minus both gives null, so the next invoice is requested with no codes.
        /// </summary>
        public virtual void UnapplyPromoCodes(IList<string> promoCodes, bool askForConfirmation = true)
        {
            Action operate = () =>
            {
                string str = new PromoCodeBuilder().Add(AllAppliedCodes).Minus(promoCodes).Build();
                QueryUpdatedProductInvoice(str);
            };
            if (askForConfirmation)
            {
                // The removal is handed to the view as a callback here instead of running
                // directly.
                viewManager.AskForConfirmation(VipResource.AskForRemovePromoCodeTitle, VipResource.AskForRemovePromoCodeDescription, VipResource.AskForRemovePromoCodeOkBtn,
                    VipResource.AskForRemovePromoCodeCancelBtn, true, operate);
            }
            else
            {
                operate();
            }
        }

        /// <summary>
        /// Runs in the background and checks sign-in again before the invoice request. The applied
        /// lists are then rebuilt from the returned invoice, so they hold only the codes that
        /// appear there as discounts.
        /// </summary>
        protected virtual void QueryUpdatedProductInvoice(string promoCodes)
        {
            Task.Run(async () =>
            {
                viewManager.IsBusy(true);
                try
                {
                    // Check whether the customer is authenticated
                    bool isSignedIn = await IsAuthenticated();
                    if (!isSignedIn)
                    {
                        viewManager.OnNotAuthenticated();
                        viewManager.IsBusy(false);
                        return;
                    }
                    // Uses the current renewal state, so after a confirmed trial popup this
                    // requests the renewal product's invoice.
                    await GetProductInformationAndInvoice(promoCodes);

                    // Update applied discount codes
                    ProcessAppliedPromoCodes(ProductInvoice);

                    viewManager.OnPromoCodeOperationSuccess();
                }
                catch (Exception ex)
                {
                    // Splits the pipe-joined string back into codes so the view can tell which
                    // ones failed. Example: "A|B" becomes [A, B]; a null string gives null.
                    string[] codes = promoCodes?.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    viewManager.OnPromoCodeOperationError(ex, codes);
                }
                viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// Collects general errors and the invalid profile fields, reports them to the view, and
        /// returns true only when there are none. Needs UserProfile and its Address to be loaded.
        /// </summary>
        public virtual bool Validate()
        {
            var fields = new List<VipCheckoutInputField>();
            var errors = new List<VipCheckoutValidationError>();

            // Validate payment option (i.e. selected credit card)
            if (PaymentOption == null || PaymentOption.IsExpired())
            {
                errors.Add(VipCheckoutValidationError.NoValidPaymentMethod);
            }

            // Validate TermsAndConditions flag
            if (!AcceptTermsAndConditions)
            {
                errors.Add(VipCheckoutValidationError.TermsAndConditions);
            }

            // A null country becomes an empty string for the availability check and for every
            // validator that takes a country.
            var country = UserProfile.Address.Country ?? string.Empty;
            bool isVipAvailableInCountry = IsVipAvailableInCountry(country);

            // Validate the UserProfile
            bool isStateProvinceRequired = true;
            // Both flags stay true, so state and postal code are always validated as required. The
            // country goes along so the validators can apply rules for that country.
            bool isPostalCodeRequired = true;
            var stateProvinceCode = UserProfile.Address.StateProvinceCode;
            var postalCode = UserProfile.Address.PostalCode;
            if (!IsNameValid(UserProfile.FirstName))
            {
                // Enum member name used as it stands.
                fields.Add(VipCheckoutInputField.FistName);
            }
            if (!IsNameValid(UserProfile.LastName))
            {
                fields.Add(VipCheckoutInputField.LastName);
            }
            if (!IsAddressValid(UserProfile.Address.Line1))
            {
                fields.Add(VipCheckoutInputField.AddressLine1);
            }
            if (!IsCityValid(UserProfile.Address.City))
            {
                fields.Add(VipCheckoutInputField.City);
            }
            if (!IsStateProvinceValid(stateProvinceCode, country, isStateProvinceRequired))
            {
                fields.Add(VipCheckoutInputField.State);
            }
            if (!IsPostalCodeValid(postalCode, country, isPostalCodeRequired))
            {
                fields.Add(VipCheckoutInputField.PostalCode);
            }
            if (!IsCountryValid(country))
            {
                fields.Add(VipCheckoutInputField.Country);
            }
            if (!IsPhoneNumberValid(UserProfile.PhoneNumber))
            {
                fields.Add(VipCheckoutInputField.PhoneNumber);
            }
            // Reported as a general error, not as a field, so it can take priority below.
            if (!isVipAvailableInCountry)
            {
                errors.Add(VipCheckoutValidationError.VipUnavailableInCountry);
            }
            // Any number of bad fields adds a single UserProfileInvalid entry; the fields list
            // carries the detail.
            if (fields.Count > 0)
            {
                errors.Add(VipCheckoutValidationError.UserProfileInvalid);
            }

            bool showError = errors.Count > 0;
            if (showError)
            {
                // When the country is unsupported, only that is reported and the other errors are
                // not sent to the view, although the method still returns false.
                if (errors.Contains(VipCheckoutValidationError.VipUnavailableInCountry))
                {
                    // Vip is unavailable for customer's country
                    viewManager.OnNotEligibleForVip();
                }
                else
                {
                    // Other validation errors
                    viewManager.OnValidationFailed(errors, fields);
                }
            }
            else
            {
                viewManager.OnValidationSuccess();
            }

            return !showError;
        }

        public virtual void Purchase()
        {
            // After a completed purchase, later calls skip validation and charging and replay the
            // success callback with the same detail.
            if (PurchaseDetail != null)
            {
                viewManager.OnPurchaseSuccess(ProductInformation, PurchaseDetail, isRenewing ? this.renewalProductPrice : this.ProductInformationPrice);
                return;
            }
            if (!Validate())
            {
                return;
            }
            // Checked after Validate, so a tap during a running purchase still refreshes the
            // validation state before returning.
            if (isPurchasing)
            {
                return;
            }

            isPurchasing = true;

            Task.Run(async () =>
            {
                viewManager.IsBusy(true);
                viewManager.IsPurchasing(true);
                try
                {
                    // The profile is saved before any charge. If this throws, nothing is charged
                    // and the catch reports the failure.
                    await authService.UpdateUserNamePhoneAddressAsync(UserProfile?.EmailAddress, UserProfile?.FirstName, UserProfile?.LastName,
                         UserProfile?.PhoneNumber, UserProfile?.Address);
                    int productTypeId = ProductInformation.ProductTypeId;
                    int productId = ProductInformation.ProductId;
                    // Uses the renewal price id when renewing, otherwise the target product's.
                    // GetValueOrDefault gives 0 if a renewal was chosen without a loaded renewal
                    // price.
                    int productPriceId = (isRenewing ? this.renewalProductPrice?.ProductPriceId : TargetVipProduct.ProductPriceId).GetValueOrDefault();

                    VipPurchaseManager purchaseManager = new VipPurchaseManager(invoiceService);
                    // Refreshes the subscription of this product type so the purchase call below
                    // gets the current ProductSubscription. Account credit is passed only while
                    // the invoice marks it as used; otherwise 0 is passed.
                    await GetProductSubscriptionOfType(productTypeId);
                    //Creates Invoice and Charges card
                    var passfail = await purchaseManager.PurchaseVipProduct(productPriceId, UserProfile, ProductInvoice, PaymentOption, AllAppliedCodes, ProductSubscription,
                        InvoiceItems.IsUsingAppliedCredit ? InvoiceItems.AppliedCreditAmount : decimal.Zero);
                    // PurchaseDetail is set here, before the subscription lookup. If a later step
                    // throws, the catch clears it again.
                    PurchaseDetail = passfail.ThrowException().Data;
                    // The locally fetched invoice is attached when the purchase result has none,
                    // so the success screen still has totals.
                    if (PurchaseDetail.Invoice == null)
                    {
                        //can attach if null safe, since it's a totals thing, fine to use calculated one
                        PurchaseDetail.Invoice = ProductInvoice;
                    }

                    //call subscription api to get it linked
                    var subPassFail = await accountManager.GetActiveProductSubscriptionOfType(UserProfile.EmailAddress, productTypeId, productId, true);
                    // A failure here also lands in the catch, which clears PurchaseDetail and
                    // reports OnPurchaseFailed.
                    PurchaseDetail.CustomerSubscription = subPassFail.ThrowException().Data;
                }
                catch (Exception err)
                {
                    // When the converted error carries a non-blank message, the exception is
                    // wrapped with that message and the original is kept as the inner exception;
                    // otherwise the original is reported.
                    var checkoutErr = CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert.FaultContractUtil.ConvertException(err);
                    var userMessage = checkoutErr?.Message;
                    if (!String.IsNullOrWhiteSpace(userMessage))
                    {
                        err = new MembershipApiException(userMessage, err);
                    }

                    PurchaseDetail = null;
                    viewManager.OnPurchaseFailed(err);
                }

                // The flags are cleared on both paths before the success callback, so the view is
                // no longer busy when it shows success.
                isPurchasing = false;
                viewManager.IsPurchasing(false);
                viewManager.IsBusy(false);
                if (PurchaseDetail != null)
                {
                    viewManager.OnPurchaseSuccess(ProductInformation, PurchaseDetail, isRenewing ? this.renewalProductPrice : this.ProductInformationPrice);
                }
            });
        }

        #region IBaseAccountPaymentViewModelDelegate Partial

        public void ShowPaymentOptions() => viewManager.ShowPaymentOptions();

        #endregion

        public void ShowApplyPromoCode() => viewManager.ShowApplyPromoCode();

        public void ShowTermsAndConditions() => viewManager.ShowTermsAndConditions();

        public void ShowGiftCard() => viewManager.ShowGiftCard();

        public void ShowAccountCredit() => viewManager.ShowAccountCredit();

        /// <summary>
        /// The gift card amount that can go towards what is left after credit and loyalty: the
        /// wallet's gift card total in the invoice currency, capped at that remainder. Zero while
        /// no gift card is applied.
        /// </summary>
        public decimal GetGiftCardMaxApplicable()
        {
            // Example: 100 due, 30 credit in use, 20 loyalty leaves 50. A gift card total of 80
            // gives 50, and 40 gives 40. A negative remainder is clamped to 0.
            if (InvoiceItems?.IsGiftCardApplied != true)
            {
                return decimal.Zero;
            }
            var giftCardTotal = Wallet?.GetGiftCardTotal(ProductInvoice?.CurrencyCode) ?? decimal.Zero;
            var credit = InvoiceItems.IsUsingAppliedCredit ? InvoiceItems.AppliedCreditAmount : decimal.Zero;
            var remaining = Math.Max(decimal.Zero, (ProductInvoice?.TotalDue ?? decimal.Zero) - credit - InvoiceItems.LoyaltyDiscountsValue);
            return Math.Min(giftCardTotal, remaining);
        }

        /// <summary>
        /// Flips the loyalty points on or off; the invoice shows the allowed discount while on.
        /// </summary>
        public void ToggleLoyaltyRewardsApplied()
        {
            LoyaltyRewardsApplied = !LoyaltyRewardsApplied;
            // Turning it on applies the allowed loyalty amount, or 0 while Loyalty is null;
            // turning it off always sets 0.
            InvoiceItems.LoyaltyDiscountsValue = LoyaltyRewardsApplied ? Loyalty?.AllowedLoyaltyDiscountAmount ?? decimal.Zero : decimal.Zero;
            if (LoyaltyRewardsApplied)
            {
                viewManager.TrackAppliedLoyalty();
            }
            // The same invoice is sent again so the view redraws its totals with the new loyalty
            // amount.
            viewManager.OnProductInvoiceReceived(ProductInvoice);
        }

        /// <summary>
        /// IRewardsDelegate callback from RewardsService. It only tells the view to refresh the
        /// rewards copy.
        /// </summary>
        public virtual void OnCustomerRewardsReceived()
        {
            viewManager.OnRewardsDataUpdated();
        }

        /// <summary>
        /// IRewardsDelegate error callback, passed to the view as it is.
        /// </summary>
        public virtual void OnCustomerRewardsError(Exception error)
        {
            viewManager.OnRewardsDataError(error);
        }

        /// <summary>
        /// Each Is*Valid method runs the matching validator and counts only
        /// ValidationReason.Success as valid.
        /// </summary>
        public virtual bool IsNameValid(string name, bool isRequired = true) => IsValid(nameValidator.ValidateValue(name, isRequired));

        public virtual bool IsPhoneNumberValid(string phoneNumber, bool isRequired = true) => IsValid(phoneValidator.ValidateValue(phoneNumber, isRequired));

        public virtual bool IsAddressValid(string addressLine, bool isRequired = true) => IsValid(addressValidator.ValidateValue(addressLine, isRequired));

        public virtual bool IsCountryValid(string countryCode, bool isRequired = true) => IsValid(countryValidator.ValidateValue(countryCode, isRequired));

        public virtual bool IsStateProvinceValid(string stateProvinceCode, string countryCode, bool isRequired = true) => IsValid(stateValidator.ValidateValue(stateProvinceCode, isRequired, countryCode));

        public virtual bool IsPostalCodeValid(string postalCode, string countryCode, bool isRequired = true) => IsValid(zipCodeValidator.ValidateValue(postalCode, isRequired, countryCode));

        public virtual bool IsCityValid(string city, bool isRequired = true) => IsValid(cityValidator.ValidateValue(city, isRequired));

        public virtual bool IsValid(ValidationReason reason) => reason == ValidationReason.Success;

        /// <summary>
        /// Each error's text is followed by the delimiter, and only the last delimiter is trimmed.
        /// Example with "\n": TermsAndConditions plus UserProfileInvalid with [City] gives
        /// "T\nCityErr\n\n", trimmed to "T\nCityErr\n", because the field text keeps its own
        /// trailing delimiter. An unknown error contributes an empty string and still adds a
        /// delimiter.
        /// </summary>
        public static string GetValidationErrorDetails(IList<VipCheckoutValidationError> errors, IList<VipCheckoutInputField> fields, string delimiter = "\n")
        {
            string processError(VipCheckoutValidationError error)
            {
                switch (error)
                {
                    case VipCheckoutValidationError.NoValidPaymentMethod:
                        return VipResource.PaymentOptionError;
                    case VipCheckoutValidationError.TermsAndConditions:
                        return VipResource.TermsAndConditionsError;
                    case VipCheckoutValidationError.VipUnavailableInCountry:
                        return VipResource.UnsupportedCountryError;
                    case VipCheckoutValidationError.UserProfileInvalid:
                        // With one or more fields, each field's message is followed by the
                        // delimiter. With no fields, the case breaks and the generic profile error
                        // below is returned.
                        if (fields?.Count > 0)
                        {
                            string errorMessage = string.Empty;
                            foreach (VipCheckoutInputField field in fields)
                            {
                                switch (field)
                                {
                                    case VipCheckoutInputField.FistName:
                                        errorMessage += VipResource.UserProfileFieldError("first name");
                                        break;
                                    case VipCheckoutInputField.LastName:
                                        errorMessage += VipResource.UserProfileFieldError("last name");
                                        break;
                                    case VipCheckoutInputField.AddressLine1:
                                        errorMessage += VipResource.UserProfileFieldError("address");
                                        break;
                                    case VipCheckoutInputField.City:
                                        errorMessage += VipResource.UserProfileFieldError("city");
                                        break;
                                    case VipCheckoutInputField.State:
                                        errorMessage += VipResource.UserProfileFieldError("state");
                                        break;
                                    case VipCheckoutInputField.PostalCode:
                                        errorMessage += VipResource.UserProfileFieldError("postal code");
                                        break;
                                    case VipCheckoutInputField.Country:
                                        errorMessage += VipResource.UserProfileFieldError("country");
                                        break;
                                    case VipCheckoutInputField.PhoneNumber:
                                        errorMessage += VipResource.UserProfileFieldError("phone number");
                                        break;
                                    default:
                                        break;
                                }
                                errorMessage += delimiter;
                            }
                            return errorMessage;
                        }
                        break;
                    default:
                        return string.Empty;
                }

                // Reached only for UserProfileInvalid with a null or empty fields list.
                return VipResource.UserProfileError;
            }

            string errorText = string.Empty;
            foreach (var error in errors)
            {
                errorText += processError(error) + delimiter;
            }
            // Remove the last endline
            if (errorText.Length > delimiter.Length)
            {
                errorText = errorText.Substring(0, errorText.Length - delimiter.Length);
            }
            return errorText;
        }

        /// <summary>
        /// Keeps an ordered list of codes without duplicates, compared exactly and
        /// case-sensitively. Add keeps first-seen order, and null inputs are treated as empty.
        /// </summary>
        private class PromoCodeBuilder
        {
            public IList<string> PromoCodes => promoCodes;
            private readonly List<string> promoCodes = new List<string>();

            public PromoCodeBuilder Add(IList<string> promoCodes)
            {
                foreach (var code in promoCodes ?? new List<string>())
                {
                    if (!this.promoCodes.Contains(code))
                    {
                        this.promoCodes.Add(code);
                    }
                }
                return this;
            }

            public PromoCodeBuilder Minus(IList<string> promoCodes)
            {
                foreach (var code in promoCodes ?? new List<string>())
                {
                    if (this.promoCodes.Contains(code))
                    {
                        // Add never stores a code twice, so removing the first match is enough.
                        this.promoCodes.Remove(code);
                    }
                }
                return this;
            }

            public string Build()
            {
                // Joins the codes with "|", the separator that QueryUpdatedProductInvoice splits
                // on. An empty list becomes null, not an empty string.
                var str = string.Join("|", PromoCodes)?.Trim();
                return string.IsNullOrEmpty(str) ? null : str;
            }
        }

        /// <summary>
        /// Picks the renewal or target product, refreshes product information and the renewal
        /// price, then fetches the invoice for the chosen price. During a trial it also fetches the
        /// renewal invoice. It replaces InvoiceItems, recomputes the credit and loads estimated
        /// savings. A null result keeps the previous value.
        /// </summary>
        protected async Task GetProductInformationAndInvoice(string promoCodes = null)
        {
            // GetValueOrDefault gives 0 for both ids if renewing starts without a loaded renewal
            // price.
            int productId = isRenewing ? (renewalProductPrice?.ProductId).GetValueOrDefault() : TargetVipProduct.ProductId;
            int productPriceId = isRenewing ? (renewalProductPrice?.ProductPriceId).GetValueOrDefault() : TargetVipProduct.ProductPriceId;
            var productInformation = await VipProductUtil.GetVipProductInformationAsync(productId, productService);
            if (productInformation != null)
            {
                ProductInformation = productInformation;
                viewManager.OnProductInformationReceived(ProductInformation);
            }

            //Detect new product by the price property
            await UpdateRenewalIfNeededAsync();

            // Uses the price id chosen at the top, so a renewal price fetched just above takes
            // effect only after isRenewing is set.
            var productInvoice = await VipProductUtil.GetVipProductInvoiceAsync(UserProfile.EmailAddress, promoCodes, productPriceId, ProductInformation, productService);

            // During a trial the renewal invoice is also requested with the same codes, so the
            // rewards copy can use its total.
            if (!isRenewing && this.renewalProductPrice != null)
            {
                //Get the product info so that when we request invoice it'll have the years and months pricing pieces in the invoice items set
                var renewalProductInfos = await VipProductUtil.GetVipProductInformationAsync(renewalProductPrice.ProductId, productService);
                var renewalProductInvoice = await VipProductUtil.GetVipProductInvoiceAsync(UserProfile.EmailAddress, promoCodes, renewalProductPrice?.ProductPriceId ?? 0, renewalProductInfos, productService);
                RenewalProductInvoice = renewalProductInvoice;
            }
            if (productInvoice != null)
            {
                ProductInvoice = productInvoice;
                InvoiceItems = new VipCheckoutInvoice(ProductInvoice);
                // The new invoice object starts without the earlier credit amount, so the amount
                // is recomputed from the wallet here.
                UpdateAppliedCredit();
                viewManager.OnProductInvoiceReceived(ProductInvoice);
            }

            await GetEstimatedSavingsAsync();

            // Product information is sent again after the savings load so the view can show them
            // with the product.
            if (EstimatedSavings != null)
            {
                viewManager.OnProductInformationReceived(ProductInformation);
            }
        }

        /// <summary>
        /// Reads Price, which prefers the renewal price, and the invoice currency, so it must run
        /// after the invoice fetch.
        /// </summary>
        protected virtual async Task GetEstimatedSavingsAsync()
        {
            var estimateSavingsItem = new EstimatedSavingsParameters
            {
                UserEmail = UserProfile?.EmailAddress,
                ProductPrice = Price,
                CurrencyCode = ProductInvoice?.CurrencyCode,
                ProductType = VipProductType.None,
                ProductName = ProductName,
                IsPurchasingVip = true
            };

            EstimatedSavings = await invoiceService.GetEstimatedSavingsAsync(estimateSavingsItem);
        }

        /// <summary>
        /// Every discount code on every invoice item is recorded, in invoice order, with repeats
        /// kept if several items share a code. Example: discounts [R1, P1] with R1 among the
        /// available rewards give AppliedRewards [R1], AppliedPromoCodes [P1] and AllAppliedCodes
        /// [R1, P1]. A null invoice gives three empty lists.
        /// </summary>
        protected void ProcessAppliedPromoCodes(ProductInvoice productInvoice)
        {
            List<RewardsItem> rewards = new List<RewardsItem>();
            List<string> promoCodes = new List<string>();
            List<string> allCodes = new List<string>();

            foreach (ProductInvoiceItem invoiceItem in productInvoice?.Items ?? new ProductInvoiceItem[0])
            {
                foreach (DiscountItem discountItem in invoiceItem.Discounts ?? new DiscountItem[0])
                {
                    allCodes.Add(discountItem.Code);

                    RewardsItem item = null;
                    // While no rewards have been loaded, every code is counted as a promo code.
                    if (RewardsService?.RewardsAvailable != null)
                    {
                        foreach (RewardsItem reward in RewardsService?.RewardsAvailable)
                        {
                            // Exact, case-sensitive match against each available reward code; the
                            // first match wins.
                            if (string.Equals(discountItem.Code, reward.RewardCode))
                            {
                                item = reward;
                                break;
                            }
                        }
                    }
                    if (item != null)
                    {
                        rewards.Add(item);
                    }
                    else
                    {
                        promoCodes.Add(discountItem.Code);
                    }
                }
            }

            AppliedRewards = rewards;
            AppliedPromoCodes = promoCodes;
            AllAppliedCodes = allCodes;
        }
    }
}
