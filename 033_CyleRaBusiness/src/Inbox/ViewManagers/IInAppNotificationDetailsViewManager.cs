namespace CyleRa.Business.Inbox.ViewManagers
{
    /// <summary>
    /// The screen that shows one in-app notification.
    /// </summary>
    public interface IInAppNotificationDetailsViewManager
    {
        void OnNotificationUpdated();
    }
}
