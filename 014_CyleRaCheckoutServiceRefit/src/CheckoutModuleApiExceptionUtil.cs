/*
 * Turns API fault contracts into checkout error decisions and user-facing messages by installing
 * delegates on CheckoutModuleExceptionUtil and PromoCodeUtil. Each delegate converts the exception
 * with FaultContractUtil, branches on its ErrorCode, and falls back to resource strings when the
 * code does not match or no fault contract is produced. These hooks have this behavior only after
 * SetCheckoutModuleExceptionLogic has run.
 */
using System;
using System.Linq;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Mobile.ErrorCodeConvert.Refit;
using ErrorCodeConvert = CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Models.WebFaults;

namespace CyleRa.Checkout.Service.Refit
{
    public static class CheckoutModuleApiExceptionUtil
    {
        /// <summary>
        /// Public form that falls back to the unknown-error text, whereas the hook installed below
        /// falls back to an empty string.
        /// </summary>
        public static string GetErrorMessage(Exception exception)
        {
            return GetErrorMessage(exception, TeeTimeCheckoutFlowResource.ErrorUnknown);
        }

        private static string GetErrorMessage(Exception exception, string defaultMessage)
        {
            var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
            return faultContract?.Message ?? defaultMessage;
        }

        /// <summary>
        /// True when the fault's code equals any of the given codes; false when no fault contract
        /// is produced or no codes are passed.
        /// </summary>
        private static bool IsError(Exception exception, params ErrorCode[] errorCodes)
        {
            var result = false;
            var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
            if (faultContract != null)
            {
                foreach (var errorCode in errorCodes)
                {
                    if (errorCode == faultContract.ErrorCode)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public static void SetCheckoutModuleExceptionLogic()
        {
            CheckoutModuleExceptionUtil.GetErrorMessage = exception => GetErrorMessage(exception, "");

            // An empty or null diff gives false whatever the exception is; otherwise only
            // InvalidPromoCode counts as an add failure.
            PromoCodeUtil.IsAddFail = (exception, diff) =>
            {
                var result = false;
                if (!string.IsNullOrEmpty(diff))
                {
                    var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                    result = faultContract != null && faultContract.ErrorCode == ErrorCode.InvalidPromoCode;
                }
                return result;
            };

            PromoCodeUtil.GetAddFailMessage = exception =>
            {
                var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                return faultContract?.Message ?? PaymentManagerResource.ErrorInvalidPromoCode;
            };

            // Card-data faults whose message mentions "zip code" are excluded. For example,
            // InvalidPaymentData with "Invalid Zip Code" yields false, while the same code with
            // "Card expired" yields true.
            CheckoutModuleExceptionUtil.IsManagePaymentCreditCardInformationError = exception =>
            {
                var result = IsError(exception, ErrorCode.InvalidPaymentData, ErrorCode.CreditCardAuthTransactionError, ErrorCode.BadModelBindingType);
                if (result)
                {
                    // Converted again here; result being true means a fault contract was found, so
                    // it is not null at this point.
                    var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                    if (faultContract.Message.ToLower().Contains("zip code"))
                    {
                        result = false;
                    }
                }
                return result;
            };

            CheckoutModuleExceptionUtil.GetManagePaymentErrorMessage = exception =>
            {
                var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                // BadModelBindingType gets the fixed invalid-card-number text rather than the
                // server's message; any other fault uses its own message, or the unknown-error
                // text when there is none.
                return faultContract?.ErrorCode == ErrorCode.BadModelBindingType ? PaymentManagerResource.ErrorInvalidCreditCardNumber : GetErrorMessage(exception, TeeTimeCheckoutFlowResource.ErrorUnknown);
            };

            CheckoutModuleExceptionUtil.IsUnknownTeeTimeError = exception =>
            {
                return IsError(exception, ErrorCode.PriceCheckRunFailed, ErrorCode.TeeTimeNotAvailable, ErrorCode.NoInvoiceFound);
            };

            CheckoutModuleExceptionUtil.GetUnknownTeeTimeMessage = exception =>
            {
                var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                var errorCode = faultContract?.ErrorCode;
                switch (errorCode)
                {
                    case ErrorCode.PriceCheckRunFailed: return TeeTimeCheckoutFlowResource.ErrorFindingTeeTime;
                    case ErrorCode.TeeTimeNotAvailable:
                    case ErrorCode.NoInvoiceFound: return TeeTimeCheckoutFlowResource.ErrorUnavailableInvoice;
                }
                return GetErrorMessage(exception, TeeTimeCheckoutFlowResource.ErrorUnknown);
            };

            // Integer form of the three codes that IsUnknownTeeTimeError accepts, for callers that
            // hold only a numeric code.
            CheckoutModuleExceptionUtil.IsUnknownTeeTimeErrorCode = (code) =>
            {
                switch (code)
                {
                    case (int)ErrorCode.PriceCheckRunFailed:
                    case (int)ErrorCode.TeeTimeNotAvailable:
                    case (int)ErrorCode.NoInvoiceFound: return true;
                }
                return false;
            };

            CheckoutModuleExceptionUtil.GetUnknownTeeTimeMessageFromCode = (errorMessageCode) =>
            {
                // Only PriceCheckRunFailed is replaced. Other codes, including
                // TeeTimeNotAvailable, keep the server's message, which differs from
                // GetUnknownTeeTimeMessage above.
                if (errorMessageCode.Code == (int)ErrorCode.PriceCheckRunFailed) return TeeTimeCheckoutFlowResource.ErrorFindingTeeTime;
                return errorMessageCode.Message;
            };

            CheckoutModuleExceptionUtil.GetGiftCardErrorMessage = exception =>
            {
                var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                var errorCode = faultContract?.ErrorCode;
                if (errorCode == ErrorCode.InvalidGiftCardNumber) return PaymentManagerResource.ErrorInvalidGiftCardNumber;
                // errorCode matched, so faultContract is not null here and its raw message is
                // returned.
                if (errorCode == ErrorCode.InvalidPaymentData) return faultContract.Message;
                return PaymentManagerResource.ErrorGiftCard;
            };
        }
    }
}
