namespace CyleRa.Business.Inbox.ViewModels
{
    /// <summary>
    /// The inbox tab a message belongs to. The screens call the tabs by other names; those share
    /// the tab's value.
    /// </summary>
    public enum NotificationZoneType
    {
        Notification,
        Promotion,
        Inbox,
        InAppNotification = Notification,
        Promotions = Promotion
    }
}
