using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
  public static class CoursePlayAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    #region Curated Events

    public static void OnEvreVexView()
    {
      // Interpolating a literal only yields the literal "EvreVex Stats".
      var taylorLabel = $"{"EvreVex Stats"}";

      LogEvreVexView("Impression", taylorLabel);
    }

    public static void OnEvreVexBallView(string ballType)
    {
      // Note the casing differs from the stats label ("Evrevex" and "EvreVex"), so the two give
      // separate label values.
      var taylorLabel = $"Evrevex Scorecard + {ballType}";

      LogEvreVexView("Impression", taylorLabel);
    }

    #endregion

    #region Log Events

    private static void LogEvreVexView(string action, string label) => Analytics.OnEvent("sponsorship", "Sponsorship", action, label);

    #endregion
  }
}
