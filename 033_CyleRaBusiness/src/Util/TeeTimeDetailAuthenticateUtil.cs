/*
 * Tracks in one static flag whether a tee-time detail screen has started authentication, and while
 * the flag is set, records the sign-in result on the checkout data read through
 * TeeTimeCheckoutFlowUtil. Callers set the flag first, then report a member or guest result, then
 * read and clear it with TakeIsAuthenticating.
 */
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.Util
{
    public static class TeeTimeDetailAuthenticateUtil
    {
        /// <summary>
        /// Shared by all callers with no locking, and only TakeIsAuthenticating clears it.
        /// </summary>
        private static bool _isTeeTimeDetailAuthenticating;

        public static void SetInAuthentication()
        {
            _isTeeTimeDetailAuthenticating = true;
        }

        public static bool IsAuthenticating() => _isTeeTimeDetailAuthenticating;

        private static TeeTimeCheckoutData GetCheckoutData()
        {
            return TeeTimeCheckoutFlowUtil.GetTeeTimeDetailDataOrNull();
        }

        public static void SetAuthenticated()
        {
            // Results reported while the flag is clear, or when no detail data can be read, are
            // ignored.
            if (_isTeeTimeDetailAuthenticating)
            {
                var checkoutData = GetCheckoutData();
                if (checkoutData != null)
                    checkoutData.AuthenticateSelection = AuthenticateSelection.Authenticate;
            }
        }

        public static void SetGuestAuthenticated(string guestEmail, string guestPhone)
        {
            if (_isTeeTimeDetailAuthenticating)
            {
                guestEmail = guestEmail?.Trim();
                guestPhone = guestPhone?.Trim();

                var checkoutData = GetCheckoutData();

                // Both guest values must be non-blank after trimming; otherwise nothing is
                // recorded.
                if (checkoutData != null && !string.IsNullOrWhiteSpace(guestEmail) &&
                    !string.IsNullOrWhiteSpace(guestPhone))
                {
                    checkoutData.AuthenticateSelection = AuthenticateSelection.GuestAuthenticate;
                    checkoutData.GuestEmailAddress = guestEmail;
                    checkoutData.GuestPhoneNumber = guestPhone;
                }
            }
        }

        /// <summary>
        /// Reads and clears in one call, so a second call returns false until SetInAuthentication
        /// runs again.
        /// </summary>
        public static bool TakeIsAuthenticating()
        {
            var authenticating = _isTeeTimeDetailAuthenticating;
            _isTeeTimeDetailAuthenticating = false;
            return authenticating;
        }
    }
}
