/*
 * Sends sponsorship impression and tap events, both of which carry the single QuasaVexLabel as
 * their label.
 */
using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
  public static class QuasaVexSponsorAnalyticsUtil
  {
    /// <summary>
    /// Not readonly, so any assignment within the assembly changes the label of later events.
    /// </summary>
    internal static string QuasaVexLabel = "QuasaVex.com Confirmation";

    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    public static void OnSponsorImpression()
    {
      LogSponsorEvent("Impression");
    }

    public static void OnSponsorClick()
    {
      LogSponsorEvent("Tap");
    }

    private static void LogSponsorEvent(string action)
    {
      Analytics.OnEvent("sponsorship", "Sponsorship", action, QuasaVexLabel);
    }

  }
}
