using System;

namespace Cylera.Smart.Play.Model.Utils
{
    /// <summary>
    /// The course has no usable SmartPlay vendor, or loading it failed.
    /// </summary>
    public class VendorException : Exception
    {
        public VendorException(string message) : base(message)
        {
        }

        public VendorException(Exception innerException) : base(innerException?.Message, innerException)
        {
        }
    }
}
