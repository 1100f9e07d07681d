/*
 * Exception that wraps an ErrorMessageCode in a readonly field, so handlers can read its code and
 * metadata.
 */
using System;

namespace CyleRa.Checkout.Model.Order
{
    public class MessageCodeException : Exception
    {
        public readonly ErrorMessageCode ErrorMessageCode;

        public MessageCodeException(ErrorMessageCode errorMessageCode)
        {
            this.ErrorMessageCode = errorMessageCode;
        }
    }
}
