/*
 * Logs add, remove and tap actions on favorite courses as "favoritesAction" events in the "Course
 * Favorites" category. Each public call picks an action string. The FacilityDetail overloads
 * reduce to the name-and-id overload, which builds the label and sends it through the service
 * resolved from Locator.
 */
using CyleRa.Business.Service;
using CyleRa.Mobile.Models.DataContracts;


namespace CyleRa.Business.Util
{
  public static class CourseFavoriteAnalyticsUtil
  {
    private static Service.IAnalyticsService Analytics => Locator.Get<Service.IAnalyticsService>();

    /// <summary>
    /// Screen names that callers pass as eventScreen; FavoriteHome is also the fixed screen for
    /// taps.
    /// </summary>
    public const string FavoriteHome = "Favorite Home";
    public const string FacilityTeeTime = "Facility Tee Time";
    public const string CourseDetails = "Course Details";

    #region Helpers 

    /// <summary>
    /// Label format is screen, then course, then id, e.g. "Favorite Home - Pine Valley | 42".
    /// </summary>
    private static string GetEventLabel(string eventScreen, string courseName, string facilityId) => $"{eventScreen} - {courseName} | {facilityId}";

    #endregion

    #region Curated Events

    public static void OnAddFavorite(FacilityDetail facilityDetail, string eventScreen) => LogFavoritesEvent(facilityDetail, "Add to Favorites", eventScreen);

    public static void OnAddFavorite(string courseName, string facilityId, string eventScreen) => LogFavoritesEvent(courseName, facilityId, "Add to Favorites", eventScreen);

    public static void OnRemoveFavorite(FacilityDetail facilityDetail, string eventScreen) => LogFavoritesEvent(facilityDetail, "Remove from Favorites", eventScreen);

    public static void OnRemoveFavorite(string courseName, string facilityId, string eventScreen) => LogFavoritesEvent(courseName, facilityId, "Remove from Favorites", eventScreen);

    public static void OnTapFavorite(FacilityDetail facilityDetail) => LogFavoritesEvent(facilityDetail, "Tap to View", FavoriteHome);

    #endregion

    #region Log Events

    /// <summary>
    /// Reads Name and ID from the detail, so the detail must not be null.
    /// </summary>
    private static void LogFavoritesEvent(FacilityDetail detail, string action, string eventScreen) => LogFavoritesEvent(detail.Name, detail.ID.ToString(), action, eventScreen);

    private static void LogFavoritesEvent(string courseName, string facilityId, string action, string eventScreen) => Analytics.OnEvent("favoritesAction", "Course Favorites", action, GetEventLabel(eventScreen, courseName, facilityId));

    #endregion
  }
}
