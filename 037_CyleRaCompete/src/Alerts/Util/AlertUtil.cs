using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Interfaces;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Util;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Alerts.Util
{
    public static class AlertUtil
    {
        /// <summary>
        /// Must be assigned before any alert is shown, because both methods dereference it without
        /// a check.
        /// </summary>
        public static IAlertPresenter Presenter { get; set; }

        /// <summary>
        /// Presents the alert asynchronous.
        /// </summary>
        /// <param name="alert">The alert.</param>
        /// <remarks>Typically top level shoudl be callin this method, users of ccore services should use the <see cref="PresentAlertAsync(Alert)"/> method</remarks>
        public static void PresentAlert(this Alert alert)
        {
            // The returned task is dropped, so the caller never sees the chosen action, nor the
            // cancellation when the alert is queued.
            Presenter.PresentAlertAsync(alert);
        }

        /// <summary>
        /// Presents the alert asynchronous.
        /// </summary>
        /// <param name="alert">The alert.</param>
        /// <returns>Task&lt;Alerts.Models.AlertAction&gt;.</returns>
        public static Task<AlertAction> PresentAlertAsync(Alert alert)
        {
            return Presenter.PresentAlertAsync(alert);
        }

        public static void PresentSessionExpiredAlert()
        {
            // Resolved when the alert is built; if none is resolved, the Log In handler invokes
            // nothing.
            var authService = Locator.Get<IAuthenticationService>();
            // Two actions are added, so Build does not append the default OK action.
            var alert = new Alert.Builder()
                .SetCode(100) //SessionExpiredAlert
                .SetTitle("Your Session Has Expired")
                .SetMessage("Please login and try again.")
                .AddAction("Log In",
                           AlertActionStyle.Default,
                             a => authService?.ShowAuthentication()
                     )
                .AddAction("Cancel", AlertActionStyle.Cancel, null)
                .Build();
            PresentAlert(alert);
        }
    }
}
