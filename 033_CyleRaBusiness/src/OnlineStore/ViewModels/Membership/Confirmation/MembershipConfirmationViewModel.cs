/*
 * Builds the data a membership order confirmation screen shows: the course and order number, a
 * membership summary, formatted payment amounts, a shortened card label and the policy entries.
 * The data can be filled in two ways. The parameterless Initialize reuses the checkout data that
 * MembershipCheckoutManager holds right after a purchase. Load instead fetches the order and the
 * facility's memberships on a background task, then finds the membership whose payment plan
 * matches the order. Both paths end in the private Initialize, which sets all four display
 * properties together, and results reach the screen through view manager callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;
using CyleRa.Business.Resources;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.CourseAppsApi.ApiModels;
using CyleRa.Business.Services.CourseAppsApi.ApiModels.Membership;
using CyleRa.Business.Store;
using CyleRa.Business.OnlineStore.Services.Membership;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Model;

namespace CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation
{
    public class MembershipConfirmationViewModel : BaseViewModel<IMembershipConfirmationViewManager>
    {
        private readonly IAuthenticationService authenticationService;
        private readonly IMembershipsStoreService membershipsStoreService;
        private readonly IOnlineStoreOrderService orderService;
        /// <summary>
        /// Holds four entries in a fixed order: terms of use, privacy policy, membership terms and
        /// conditions, then cancellation policy. It stays null until an Initialize call runs.
        /// </summary>
        public IList<Policy> Policies { get; private set; }
        public PaymentSummary PaymentSummary { get; private set; }
        public MembershipSummary MembershipSummary { get; private set; }
        public MembershipOrderConfirmation OrderConfirmation { get; private set; }
        /// <summary>
        /// Set to true only by the parameterless Initialize; the Load path leaves it false.
        /// </summary>
        public bool ShowCloseButton { get; private set; }


        /// <summary>
        /// Source of the checkout data that the parameterless Initialize reads.
        /// </summary>
        public MembershipCheckoutManager MembershipCheckoutManager { get; }

        /// <summary>
        /// Every service argument is checked, and a null one throws ArgumentNullException.
        /// </summary>
        public MembershipConfirmationViewModel(
            IMembershipConfirmationViewManager viewManager,
            IAuthenticationService authenticationService,
            IMembershipsStoreService membershipsStoreService,
            MembershipCheckoutManager membershipCheckoutManager,
            IOnlineStoreOrderService orderService)
            : base(viewManager)
        {
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.membershipsStoreService = membershipsStoreService ?? throw new ArgumentNullException(nameof(membershipsStoreService));
            this.MembershipCheckoutManager = membershipCheckoutManager ?? throw new ArgumentNullException(nameof(membershipCheckoutManager));
            this.orderService = orderService ?? throw new ArgumentNullException(nameof(orderService));
        }

        /// <summary>
        /// Load checks this first so that no order data is fetched for a signed-out user.
        /// </summary>
        public Task<bool> IsAuthenticated() => this.authenticationService.IsAuthenticated();

        /// <summary>
        /// Reads membership.SelectedPlan for the frequency, prices and policy texts, so callers
        /// must set that plan before calling.
        /// </summary>
        private void Initialize(ProductOrder order, MembershipInfoViewModel membership)
        {
            OrderConfirmation = new MembershipOrderConfirmation()
            {
                CourseName = membership.CourseName,
                OrderNumber = order.OrderNumber
            };

            MembershipSummary = new MembershipSummary()
            {
                ImageUrl = membership.ImageUrl,
                MembershipName = membership.MembershipName,
                PaymentPlan = membership.SelectedPlan
            };

            // Only the first payment item is used, and only to build the card label.
            var paymentItem = order.Payment?.PaymentItems?.FirstOrDefault();
            // Missing amounts are shown as formatted zero; for example, a null order.Subtotal
            // becomes FormatMoney(0).
            PaymentSummary = new PaymentSummary()
            {
                PaymentFrequencyTitle = OnlineStoreUtils.GetPaymentFrequencyTitle(membership.SelectedPlan.PaymentFrequency),
                TagPriceText = OnlineStoreUtils.FormatMoney(membership.SelectedPlan.TagPrice ?? 0),
                InitiationFeeText = OnlineStoreUtils.FormatMoney(membership.SelectedPlan.InitiationFee ?? 0),
                SubtotalText = OnlineStoreUtils.FormatMoney(order.Subtotal?.Value ?? 0),
                TaxesText = OnlineStoreUtils.FormatMoney(order.TotalTaxes?.Value ?? 0),
                PaidText = OnlineStoreUtils.FormatMoney(order.Payment?.TotalAmount?.Value ?? 0),
                CreditCard = paymentItem?.CreditCard != null
                                ? $"{paymentItem.CreditCard.Type?.Name ?? string.Empty} {paymentItem.CreditCard.Number.Substring(paymentItem.CreditCard.Number.Length - 4)}"
                                : string.Empty
            };

            // The first two entries carry a Url and the last two carry inline Text. The privacy
            // URL comes from loaded app config and is null if that config is absent.
            Policies = new List<Policy>
            {
                new Policy{ Title = CourseAppsResources.OnlineStoreTermsOfUse, Url = CheckoutConstant.TermsOfUseUrl },
                new Policy{ Title = CourseAppsResources.OnlineStorePrivacyPolicy, Url = AppConfigService.Configs?.AppInfo?.PrivacyPolicyUrl },
                new Policy{ Title = CourseAppsResources.OnlineStoreMembershipTermsAndConditions, Text = membership.SelectedPlan.TermsAndConditions ?? string.Empty },
                new Policy{ Title = CourseAppsResources.OnlineStoreMembershipCancellationPolicy, Text = membership.SelectedPlan.CancellationPolicy ?? string.Empty }
            };
        }

        /// <summary>
        /// Returns at once because the work runs on the thread pool, so callers learn the outcome
        /// only through the view manager callbacks, which run off the UI thread.
        /// </summary>
        public void Load(string orderId, int facilityId)
        {
            Task.Run(async () =>
            {
                if (ViewManager != null)
                {
                    ViewManager.IsBusy(true);
                }
                try
                {
                    if (!await IsAuthenticated())
                    {
                        ViewManager?.OnNotAuthenticated();
                    }
                    else
                    {
                        // Cached order details are used when present; otherwise they are loaded.
                        var order = await orderService.GetOrderDetailsFromCacheOrLoadAsync(facilityId, orderId);
                        // The payment plan id is the first order item's VariantId, or null when
                        // the order has no items.
                        int? paymentPlanId = order.Items.FirstOrDefault()?.VariantId;
                        var memberships = await membershipsStoreService.GetMembershipsFromCacheOrLoadAsync(new[] { facilityId });
                        FacilityMemberships facilityMembership = memberships.FirstOrDefault(x => x.FacilityId == facilityId);
                        MembershipInfoViewModel membershipInfo = null;
                        // Takes the first membership that has a plan whose Id equals
                        // paymentPlanId; if none matches, membershipInfo stays null.
                        foreach (var membership in facilityMembership.Memberships)
                        {
                            bool containsPaymentPlan = membership.PaymentPlans.Any(x => x.Id == paymentPlanId);
                            if (containsPaymentPlan)
                            {
                                membershipInfo = new MembershipInfoViewModel().MapFromBusinessObject(facilityId, membership, facilityMembership.FacilityName);
                                // SelectedPlan must be set here because Initialize reads prices
                                // and policies from it.
                                membershipInfo.SelectedPlan = membershipInfo.PaymentPlans.FirstOrDefault(x => x.Id == paymentPlanId);
                                break;
                            }
                        }
                        Initialize(order, membershipInfo);
                        ViewManager?.OnInitialized();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in authentication, loading or mapping goes to OnError instead of
                    // escaping the background task.
                    ViewManager?.OnError(ex);
                }
                // Placed after the try/catch so the busy indicator is cleared on both success and
                // error.
                ViewManager?.IsBusy(false);
            });
        }

        public void Initialize()
        {
            var checkoutData = MembershipCheckoutManager.CheckoutData;
            // When there is no checkout data, nothing is set and OnInitialized is not raised.
            if (checkoutData != null)
            {
                ShowCloseButton = true;
                Initialize(checkoutData.ProductOrder, checkoutData.MembershipInfo);
                ViewManager.OnInitialized();
            }
        }
    }

    public class MembershipOrderConfirmation
    {
        public string CourseName { get; set; }
        public string OrderNumber { get; set; }
    }

    public class MembershipSummary
    {
        public string ImageUrl { get; set; }
        public string MembershipName { get; set; }
        public PaymentPlanViewModel PaymentPlan { get; set; }
    }

    /// <summary>
    /// Header properties read resource strings on every access; the text properties hold values
    /// already formatted by Initialize.
    /// </summary>
    public class PaymentSummary
    {
        public string PaymentFrequencyTitle { get; set; }
        public string TagPriceText { get; set; }
        public string InitiationFeeHeader => CourseAppsResources.OnlineStorePaymentOneTimeInitiationFeeHeader;
        public string InitiationFeeText { get; set; }
        public string SubtotalHeader => CourseAppsResources.OnlineStorePaymentSubtotalHeader;
        public string SubtotalText { get; set; }
        public string TaxesHeader => CourseAppsResources.OnlineStorePaymentTaxesHeader;
        public string TaxesText { get; set; }
        public string PaidHeader => CourseAppsResources.OnlineStorePaymentPaidHeader;
        public string PaidText { get; set; }
        public string CreditCard { get; set; }
    }

    /// <summary>
    /// Confirmation builds each Policy with either Url or Text, never both.
    /// </summary>
    public class Policy
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string Url { get; set; }
    }
}
