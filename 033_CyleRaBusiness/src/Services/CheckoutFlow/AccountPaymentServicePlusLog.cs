/*
 * Account payment service that sends background exceptions to the exception log. It takes the
 * subscriber key from the device's information instead of deriving it from the customer.
 */
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using CyleRa.Business.Service;
using CyleRa.Checkout.Common;
using CyleRa.Checkout.Exceptions;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;

namespace CyleRa.Business.Services.CheckoutFlow
{
    public class AccountPaymentServicePlusLog : AccountPaymentService
    {
        /// <summary>
        /// Gets the device information service.
        /// </summary>
        /// <value>
        /// The device information service.
        /// </value>
        protected virtual IDeviceInfoService DeviceInfoService => Locator.Get<IDeviceInfoService>();

        public AccountPaymentServicePlusLog(
            IAuthenticationService authenticationService,
            ICyleRaPaymentService paymentService,
            IVipAccountManager vipAccountManager
            ) : base(
                authenticationService, 
                paymentService, 
                vipAccountManager)
        {
        }

        protected override void OnNonUiException(Exception ex)
        {
            // Tagged with the class and method names so each log entry shows where it came from.
            ExceptionService.LogException(ex, nameof(AccountPaymentServicePlusLog), nameof(OnNonUiException));
        }

        public override Task<string> GetSubscriberKeyByCustomerInfoAsync(CustomerInfo customerInfo)
        {
            try
            {
                // customerInfo is ignored; the key is the device's SFMCContactKey. A null
                // DeviceInfoService gives a completed task holding null.
                string subscriberKey = DeviceInfoService?.SFMCContactKey;
                return Task.FromResult(subscriberKey);
            }
            catch (Exception e)
            {
                // Failures while reading the key are logged instead of being passed on to the
                // caller.
                ExceptionService.LogException(e, nameof(AccountPaymentServicePlusLog), nameof(this.GetSubscriberKeyByCustomerInfoAsync));
            }

            return null;
        }
    }
}
