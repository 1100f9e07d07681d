using System;
using CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert;

namespace Cylera.Mobile.Services.Common.Exceptions
{
    /// <summary>
    /// Turns an exception into the text an error dialog shows.
    /// </summary>
    public static class RenbeToErrorMessages
    {
        /// <summary>
        /// The server's own message where the error carries a fault body, else the exception's
        /// message.
        /// </summary>
        public static string TranslateExceptionMessage(Exception ex)
        {
            var fault = FaultContractUtil.ConvertException(ex);
            return string.IsNullOrWhiteSpace(fault?.Message) ? ex?.Message : fault.Message;
        }
    }
}
