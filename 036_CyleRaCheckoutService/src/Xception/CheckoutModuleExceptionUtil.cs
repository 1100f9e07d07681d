/*
 * Checkout exceptions that carry their failure details, plus public static delegates that map
 * exceptions and error codes to messages and checks. Each delegate starts with a neutral default:
 * no error counts as an unknown tee time or card information error, and the general message is
 * empty. The other messages default to the generic unknown error or gift card text. Other code can
 * replace any delegate at startup, and every later call through it then uses the replacement.
 */
using System;
using Refit;
using CyleRa.Mobile.Models.WebFaults;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.Order;

namespace CyleRa.Checkout.Service.Xception
{
    public class InvalidInvoiceException : Exception
    {
        public ErrorCode Error { get; private set; }
        /// <summary>
        /// Leaves Error at its default value and the message at the base default.
        /// </summary>
        public InvalidInvoiceException()
        {
        }

        public InvalidInvoiceException(string message, ErrorCode error)
            : base(message)
        {
            Error = error;
        }
    }


    public class ReservationNotFoundException : Exception
    {
        public string EmailAddress { get; set; }
        public long ReservationId { get; set; }

        /// <summary>
        /// Carries the email and reservation id for the caller, while the exception message stays
        /// the base default.
        /// </summary>
        public ReservationNotFoundException(string emailAddress, long reservationId)
        {
            EmailAddress = emailAddress;
            ReservationId = reservationId;
        }
    }


    public class VipProductQueryException : Exception
    {
        public VipProductQueryException(string message)
            : base(message)
        {
        }
    }

    public class InvalidCreditException : Exception
    {
        public readonly CreditType CreditType;
        public readonly ErrorCode Error;

        public InvalidCreditException(ErrorCode error, CreditType creditType)
            : base()
        {
            Error = error;
            CreditType = creditType;
        }
    }

    public class ZeroBalanceCreditException : Exception
    {
        public readonly CreditType CreditType;

        public ZeroBalanceCreditException(CreditType creditType)
           : base()
        {
            CreditType = creditType;
        }
    }

    public static class CheckoutModuleExceptionUtil
    {
        /// <summary>
        /// With these defaults, GetFilteredMessages never finds an unknown tee time error and
        /// returns every error in its original order.
        /// </summary>
        public static Func<Exception, string> GetErrorMessage = (e) => string.Empty;
        public static Func<Exception, bool> IsUnknownTeeTimeError = (e) => false;
        public static Func<int, bool> IsUnknownTeeTimeErrorCode = (errorCode) => false;
        public static Func<Exception, string> GetUnknownTeeTimeMessage = (e) => (TeeTimeCheckoutFlowResource.ErrorUnknown);
        public static Func<ErrorMessageCode, string> GetUnknownTeeTimeMessageFromCode = (errorMessageCode) => (TeeTimeCheckoutFlowResource.ErrorUnknown);

        public static Func<Exception, bool> IsManagePaymentCreditCardInformationError = (e) => false;
        public static Func<Exception, string> GetManagePaymentErrorMessage = (e) => TeeTimeCheckoutFlowResource.ErrorUnknown;
        public static Func<Exception, string> GetGiftCardErrorMessage = (e) => PaymentManagerResource.ErrorGiftCard;
    }
}
