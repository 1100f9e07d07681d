using System;

namespace CyleRa.Mobile.Models.DataContracts
{
    public static class TeeTimeRateTransportationTypeUtil
    {
        /// <summary>
        /// Reads the transportation a rate names ("Cart", "CartOrWalking"); anything else is None.
        /// </summary>
        public static TeeTimeRateTransportationType GetTransportationType(this string value)
        {
            return Enum.TryParse(value?.Trim(), true, out TeeTimeRateTransportationType type) ? type : TeeTimeRateTransportationType.None;
        }

        /// <summary>
        /// The transportation as shown beside a rate; None shows nothing.
        /// </summary>
        public static string GetText(this TeeTimeRateTransportationType type)
        {
            switch (type)
            {
                case TeeTimeRateTransportationType.Cart:
                    return "Cart";
                case TeeTimeRateTransportationType.CartOrWalking:
                    return "Cart or Walking";
                default:
                    return string.Empty;
            }
        }
    }
}
