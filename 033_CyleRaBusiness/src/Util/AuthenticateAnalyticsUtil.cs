/*
 * Sends login and forgot-password analytics events, resolving the analytics service from Locator
 * on each use. Both public login methods pass into one private method that differs only by
 * category. An event is dropped whenever the launching screen name is null or blank.
 */
using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
	public static class AuthenticateAnalyticsUtil
	{
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    public static void RecordLoginResult(string launchingScreenName, bool isSuccess, string errorMessage = "")
    {
      RecordLoginResult(launchingScreenName, isSuccess, "Log In", errorMessage);
    }

    public static void RecordGuestLoginResult(string launchingScreenName, bool isSuccess, string errorMessage = "")
    {
      RecordLoginResult(launchingScreenName, isSuccess, "Log In Guest", errorMessage);
    }

    private static void RecordLoginResult(string launchingScreenName, bool isSuccess, string category, string errorMessage)
    {
      if (!string.IsNullOrWhiteSpace(launchingScreenName))
      {
        var actionLabel = isSuccess ? "Success" : "Failure";
        // Error text is appended only when present, e.g. screen "Home" with error "Timeout" gives
        // "Home + Timeout".
        var eventLabel = string.IsNullOrWhiteSpace(errorMessage)
          ? launchingScreenName
          : $"{launchingScreenName} + {errorMessage}";

        Analytics.OnEvent("login", category, actionLabel, eventLabel);
      }
    }

    public static void RecordForgotPassword(string launchingScreenName)
    {
      if (!string.IsNullOrWhiteSpace(launchingScreenName))
      {
        Analytics.OnEvent("forgotPassword", "Log In", "Forgot Password", launchingScreenName);
      }
    }
  }
}
