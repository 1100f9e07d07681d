/*
 * Tee-time detail manager that logs background exceptions. When the user makes an authentication
 * selection, it sets member-price eligibility on the checkout data and then runs the base handler
 * off the calling thread.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Common;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CloseFlowAlert;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Business.Services.CheckoutFlow
{
    public class TeeTimeDetailManagerPlusLog : TeeTimeDetailManager
    {
        public TeeTimeDetailManagerPlusLog(
            TeeTimeCheckoutData checkoutData,
            IAccountManager accountManager,
            IVipAccountManager vipAccountManager,
            CyleRaRateTagService rateTagService,
            ICyleRaFacilityService facilityService,
            ICyleRaInvoiceService invoiceService,
            IAuthenticationService authenticationService) : base(
            checkoutData,
            accountManager,
            vipAccountManager,
            rateTagService,
            facilityService,
            invoiceService,
            authenticationService
        )
        {
        }

        protected override void OnNonUiException(Exception ex)
        {
            // Logged with class and method names. This also receives failures from the background
            // work in OnAuthenticateSelect.
            ExceptionService.LogException(ex, nameof(TeeTimeDetailManagerPlusLog), nameof(OnNonUiException));
        }

        /// <summary>
        /// Runs on a thread-pool task that nobody awaits, so the base handler runs on a background
        /// thread after eligibility is known, and exceptions inside it are logged through
        /// OnNonUiException.
        /// </summary>
        protected override void OnAuthenticateSelect(object sender, AuthenticateSelectionEventArgs args)
        {
            Task.Run(async () =>
            {
                try
                {
                    // Eligibility is written before the base handler runs, so that handler sees
                    // the updated flag. Swapping the two steps would let it read the previous
                    // value.
                    CheckoutData.IsMemberPriceRateEligible = await IsMemberPricingRateEligible(CheckoutData?.TeeTimeInvoice);

                    base.OnAuthenticateSelect(sender, args);
                }
                catch (Exception ex)
                {
                    // Errors from either the eligibility check or the base handler end up here
                    // instead of staying on an unobserved task.
                    OnNonUiException(ex);
                }
            });
        }
    }
}
