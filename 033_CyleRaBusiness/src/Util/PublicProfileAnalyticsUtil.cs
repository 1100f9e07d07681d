/*
 * Records a profile screen view whose name depends on the viewer and privacy; viewing yourself
 * takes precedence over the private flag.
 */
using CyleRa.Business.Service;

namespace CyleRa.Business.Util
{
  public class PublicProfileAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    #region screen view events
    public static void LogPublicProfileScreenView(bool isViewingSelf, bool isPrivate)
    {
      Analytics?.OnScreenView(isViewingSelf ? "Your Profile" : isPrivate ? "Private Profile" : "Profile");
    }

    #endregion
  }
}
