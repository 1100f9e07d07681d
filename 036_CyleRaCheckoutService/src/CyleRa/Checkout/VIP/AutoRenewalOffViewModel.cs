/*
 * Drives a screen for switching automatic VIP renewal off. Initialize loads the cancellation
 * reasons and then an estimated-savings figure in the background, and hands each result to the
 * view manager on the UI thread. The user's two choices, KeepBenefits and TurnAutoRenewalOff, both
 * go to the shared VipSettingsViewModel through SetAutomaticRenewal. The two loads run one after
 * the other, and any exception is reported through OnError. If loading the reasons fails, the
 * savings are never requested.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Checkout.VIP
{
    public class AutoRenewalOffViewModel
    {
        private readonly IAutoRenewalOffViewManager viewManager;
        private readonly ICyleRaProductService productService;
        private readonly VipSettingsViewModel vipSettingsViewModel;
        private readonly ICyleRaInvoiceService invoiceService;

        public AutoRenewalOffViewModel(IAutoRenewalOffViewManager viewManager, ICyleRaProductService productService, VipSettingsViewModel vipSettingsViewModel, ICyleRaInvoiceService invoiceService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.productService = productService ?? throw new ArgumentNullException(nameof(productService));
            this.vipSettingsViewModel = vipSettingsViewModel ?? throw new ArgumentNullException(nameof(vipSettingsViewModel));
            this.invoiceService = invoiceService ?? throw new ArgumentNullException(nameof(invoiceService));
        }

        public virtual void Initialize()
        {
            // Fire-and-forget: Initialize returns before either load finishes, and InitializeAsync
            // catches its own exceptions because nothing awaits this task.
            Task.Run(InitializeAsync);
        }

        protected virtual async Task InitializeAsync()
        {
            try
            {
                // The reasons load is awaited first, so an exception here skips
                // GetEstimatedSavingsAsync entirely.
                await SetupCancellationDropDown();
                await GetEstimatedSavingsAsync();
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        public virtual void KeepBenefits()
        {
            // Turns renewal back on and passes 0 as the reason id, whereas TurnAutoRenewalOff
            // passes the id the caller chose.
            vipSettingsViewModel.SetAutomaticRenewal(true, 0);
        }

        public virtual async Task GetEstimatedSavingsAsync()
        {
            // UserProfile is read without a null check, so a null profile throws here;
            // InitializeAsync catches that and shows it as an error. Price and currency become
            // null when there is no renewal invoice.
            var estimateSavingsItem = new EstimatedSavingsParameters
            {
                UserEmail = vipSettingsViewModel.UserProfile.EmailAddress,
                ProductPrice = vipSettingsViewModel?.AutomaticRenewalProductInvoice?.Subtotal,
                CurrencyCode = vipSettingsViewModel?.AutomaticRenewalProductInvoice?.CurrencyCode,
                ProductType = VipProductType.None,
                ProductName = vipSettingsViewModel?.ProductName,
                IsPurchasingVip = false
            };

            var estimatedSavings = await invoiceService.GetEstimatedSavingsAsync(estimateSavingsItem);

            // A null estimate leaves the savings area of the view unchanged, without any error.
            if (estimatedSavings != null)
            {
                InvokeActionOnUiThread(() => viewManager.LoadEstimatedSavings(estimatedSavings));
            }
        }

        public virtual void TurnAutoRenewalOff(int cancellationReasonId)
        {
            vipSettingsViewModel.SetAutomaticRenewal(false, cancellationReasonId);
        }

        public virtual async Task SetupCancellationDropDown()
        {
            var reasons = await GetReasonsAsync();
            InvokeActionOnUiThread(() => viewManager.SetupCancellationDropDown(reasons));
        }

        protected virtual async Task<List<string>> GetReasonsAsync()
        {
            var cancellationReasons = await productService.GetAutoRenewalCancellationReasonsAsync();

            var reasonsList = new List<string>();
            // The prompt always sits at index 0, so reason descriptions start at index 1; two
            // service reasons give a three-item list.
            reasonsList.Add("Select a reason for modification");
            foreach (AutoRenewalCancellationReasons.ProductCancellationReason reason in cancellationReasons.ProductCancellationReasons)
            {
                reasonsList.Add(reason.Description);
            }

            return reasonsList;
        }

        /// <summary>
        /// Null actions are dropped silently; every UI update in this class passes through here.
        /// </summary>
        protected virtual void InvokeActionOnUiThread(Action action)
        {
            if (action is null)
            {
                return;
            }
            viewManager?.InvokeActionOnUiThread(action);
        }

        /// <summary>
        /// Errors are marshalled to the UI thread like every other view update.
        /// </summary>
        protected virtual void OnError(Exception ex) => InvokeActionOnUiThread(() => viewManager?.OnError(ex));
    }
}
