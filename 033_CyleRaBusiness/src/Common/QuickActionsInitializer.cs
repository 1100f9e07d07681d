/*
 * Registers one home-screen quick action and routes its activation to the deep-link service.
 * Registration runs on the main thread and every exception is swallowed, including
 * NotSupportedException where app actions are unavailable, so Initialize does not throw to its
 * caller.
 */
using System;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.Util;
using Xamarin.Essentials;

namespace CyleRa.Business.Common
{
    public static class QuickActionsInitializer
    {
        public static void Initialize()
        {
            try
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        //Quick Actions
                        await AppActions.SetAsync
                        (
                            new AppAction("MyReservations", "My Reservations", null, "ic_reservations_calendar")
                        );


                        //Quick Actions Handler
                        AppActions.OnAppAction -= OnAppAction;
                        // The handler is removed before it is added, so calling Initialize more
                        // than once leaves a single subscription.
                        AppActions.OnAppAction += OnAppAction;

                    }
                    catch (NotSupportedException)
                    { }
                    catch (Exception)
                    { }

                });
            }
            catch (Exception)
            { }
        }

        static void OnAppAction(object sender, AppActionEventArgs e)
        {
            // Resolved through Locator on each activation, not once at registration.
            var deeplinkService = Locator.Get<IDeepLinkService>();

            var baseUrl = DeepLinkConstants.BaseDomainUrl;
            var url = string.Empty;

            // Only the "MyReservations" id builds a URL; any other id leaves url empty and still
            // passes it to TryOpenDeepLink.
            switch (e.AppAction.Id)
            {
                case "MyReservations":
                    url = baseUrl + "/account/booking-history";
                    break;
            }
            try
            {
                // Any exception from opening the link is swallowed, so a failed activation shows
                // nothing to the user.
                deeplinkService.TryOpenDeepLink(url);
            }
            catch (Exception)
            {
            }
        }
    }
}
