/*
 * Deep-link helpers: a process-wide flag recording that a startup deep link arrived, and a check
 * of whether opening a given link must wait for sign-in.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business.Services.DeepLinks.Util
{
    public static class DeepLinkUtil
    {
        public static bool StartupDeeplinkReceived
        {
            get
            {
                lock (StartupDeeplinkLock)
                {
                    return _startupDeeplinkReceived;
                }
            }
        }

        /// <summary>
        /// Reads and writes both take the same lock. The flag only goes from false to true; nothing
        /// in this class resets it.
        /// </summary>
        private static bool _startupDeeplinkReceived;
        private static readonly object StartupDeeplinkLock = new object();

        public static void SetStartupDeeplinkReceived()
        {
            lock (StartupDeeplinkLock)
            {
                _startupDeeplinkReceived = true;
            }
        }

        public static async Task<bool> DeepLinkOpenRequiresAuthentication(DeepLink deepLink)
        {
            // These eleven link kinds need a signed-in user, so the authentication service is
            // asked, and true means the user must sign in first. Every other kind returns false
            // without asking.
            switch (deepLink.Kind)
            {
                case DeepLink.Type.FacilityReservations:
                case DeepLink.Type.FacilityReservationsWithPayment:
                case DeepLink.Type.FriendInvitation:
                case DeepLink.Type.FriendInvite:
                case DeepLink.Type.FriendInviteStart:
                case DeepLink.Type.GoogleAssistMyBookings:
                case DeepLink.Type.MyBookings:
                case DeepLink.Type.MyBookingsReport:
                case DeepLink.Type.MyBookingsReport1:
                case DeepLink.Type.Profile:
                case DeepLink.Type.SmartPlayPayCheckIn:
                {
                    var authenticationService = Locator.Get<IAuthenticationService>();

                    bool isAuthenticated = await authenticationService.IsAuthenticated();

                    return !isAuthenticated;    
                }
                default:
                    return false;
            }
        }
    }
}
