/*
 * Notification row that holds only a title text.
 */
namespace CyleRa.Social.ViewModels.Notifications
{
	public class HeaderNotificationItem : NotificationItem
	{
		public string Title { get; protected set; }
		
		public HeaderNotificationItem(string title)
		{
			Title = title;
		}
	}
}
