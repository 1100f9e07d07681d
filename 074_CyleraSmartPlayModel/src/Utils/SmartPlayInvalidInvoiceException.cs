using System;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// An invoice came back that cannot be used; the message is shown to the user.
    /// </summary>
    public class SmartPlayInvalidInvoiceException : Exception
    {
        public SmartPlayInvalidInvoiceException(string message) : base(message)
        {
        }
    }
}
