using System;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// A purchase was started without a payment method; the message is shown to the user.
    /// </summary>
    public class PaymentMethodRequiredException : Exception
    {
        public PaymentMethodRequiredException(string message) : base(message)
        {
        }
    }
}
