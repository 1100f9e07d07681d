/*
 * Holds the category, action and label for a friend request event in static fields and sends them
 * as a "friendRequest" event. Callers store the parameters first with SetFriendRequestEventParams.
 * The event then fires either when they call LogFriendRequestEvent or when the friend request
 * service reports an accepted response. Stored values stay until they are overwritten or cleared,
 * so every later log reuses them.
 */
using CyleRa.Business.Service;
using Cylera.Social.Services;
using Cylera.Social.Model;
using Newtonsoft.Json;

namespace CyleRa.Business.Util
{
  /// <summary>
  /// Util class for handling Analytics related to sending a friend request.
  /// Utilizes the IAnalyticsService service for sending the analytics data.
  /// </summary>
  public static class FriendRequestAnalyticsUtil
  {
    private static string _friendRequestEventCategory = null;
    private static string _friendRequestEventAction = null;
    private static string _friendRequestEventLabel = null;
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    static FriendRequestAnalyticsUtil()
    {
      // Runs on first use of the class, so the hook is attached without an explicit call; each
      // further call to the public method adds one more handler.
      RegisterFriendRequestAnalyticsHooks();
    }

    public static void RegisterFriendRequestAnalyticsHooks()
    {
      var friendRequestService = Locator.Get<IFriendRequestService>();

      friendRequestService.FriendRequestResponse += (sender, e) =>
      {
        var friendRequestStatus = e.Status;

        switch (friendRequestStatus)
        {
          // Only accepted responses log, and this path needs category, action and label all set.
          case FriendRequestStatus.Accepted:
            LogFriendRequestEvent();
            break;
          default:
            break;
        }
      };
    }
    #region Analytic Events

    public static void SetFriendRequestEventParams(
      string category,
      string label)
    {
      // Leaves the action null, so only the overload that takes an action can send this event.
      SetFriendRequestEventParams(
        category,
        null,
        label);
    }

    public static void SetFriendRequestEventParams(
      string category,
      string action,
      string label)
    {
      _friendRequestEventCategory = category;
      _friendRequestEventAction = action;
      _friendRequestEventLabel = label;
    }

    public static void ClearFriendRequestEventParams()
    {
      _friendRequestEventLabel = null;
      _friendRequestEventAction = null;
      _friendRequestEventCategory = null;
    }

    public static void LogFriendRequestEvent(string action)
    {
      if(!string.IsNullOrEmpty(_friendRequestEventCategory)
        && !string.IsNullOrEmpty(_friendRequestEventLabel))
        Analytics.OnEvent("friendRequest", _friendRequestEventCategory, action, _friendRequestEventLabel);
    }

    public static void LogFriendRequestEvent()
    {
      if(!string.IsNullOrEmpty(_friendRequestEventCategory)
        && !string.IsNullOrEmpty(_friendRequestEventAction)
        && !string.IsNullOrEmpty(_friendRequestEventLabel))
        Analytics.OnEvent("friendRequest", _friendRequestEventCategory, _friendRequestEventAction, _friendRequestEventLabel);
    }
    #endregion
  }
}
