/*
 * Reports promotion screen views and primary-action taps, labeled by promotion name.
 */
using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
  public static class PromotionViewAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    public static void OnScreenView(string promotionName)
    {
      // A promotion named "Summer" gives "Promotion (Summer)", and a null name gives "Promotion
      // ()".
      Analytics.OnScreenView($"{"Promotion"} ({promotionName ?? string.Empty})");
    }

    #region Curated Events

    /// <summary>
    /// The tap event uses the raw name as its label, with no null substitution.
    /// </summary>
    public static void OnPrimaryActionTap(string promotionName)
    {
      LogPromotionViewEvent("Tap", promotionName);
    }

    #endregion

    #region Log Event

    private static void LogPromotionViewEvent(string action, string label) => Analytics.OnEvent("promotion", "Promotion", action, label);

    #endregion
  }
}
