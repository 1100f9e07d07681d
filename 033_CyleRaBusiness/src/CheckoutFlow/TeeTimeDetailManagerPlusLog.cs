/*
 * Subclasses the tee time detail manager only to send non-UI exceptions to ExceptionService,
 * tagged with the class and method name. The constructor passes every dependency straight to the
 * base class.
 */
using System;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Service.TeeTimeRateTag;

namespace CyleRa.Business.CheckoutFlow
{
    public class TeeTimeDetailManagerPlusLog : TeeTimeDetailManager
    {
        public TeeTimeDetailManagerPlusLog(
            TeeTimeCheckoutData checkoutData, IAccountManager accountManager, CyleRaRateTagService rateTagService,
            ICyleRaFacilityService facilityService, ICyleRaInvoiceService invoiceService) 
            : base(checkoutData, accountManager, rateTagService, facilityService, invoiceService)
        {
        }

        /// <summary>
        /// This does not call the base implementation and does not rethrow; the exception is only
        /// logged here.
        /// </summary>
        protected override void OnNonUiException(System.Exception ex)
        {
            ExceptionService.LogException(ex, "TeeTimeDetailManagerPlusLog",
                nameof(OnNonUiException));
        }
    }
}
