namespace CyleRa.Business.Services.CourseAppsAPI.ApiModels.Notifications
{
    /// <summary>
    /// Where tapping a notification leads: a screen of the app or a web page.
    /// </summary>
    public enum NotificationDirectionType
    {
        AppLocation,
        Url
    }

    /// <summary>
    /// The inbox tab a notification is listed in.
    /// </summary>
    public enum InboxTab
    {
        NotificationsTab,
        PromotionsTab
    }

    /// <summary>
    /// The state of a notification as the notification service numbers it.
    /// </summary>
    public enum NotificationStatus
    {
    }
}
