/*
 * Sends a local notification from body, title, optional URL, id and duplicate flag.
 */
namespace CyleRa.Droid.Notifications
{
	public interface ILocalNotificationsService
	{
		void SendNotification(string messageBody, string messageTitle, string url = "", int id = 0, bool allowDuplicates = false);
	}
}
