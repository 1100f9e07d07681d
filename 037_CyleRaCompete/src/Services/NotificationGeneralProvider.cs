using CyleRa.Compete.Bootstrapping;
using Cylera.Mobile.Notification.Model.Service;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Services
{
    public class NotificationGeneralProvider : INotificationGeneralProvider
    {
        public string AppName => "compete";

        public string GetUserImageUrl(string avatar)
        {
            // The repository is resolved through the locator on every call, and avatar is passed
            // through as given.
            return Locator.Get<IBitmapPhotoRepository>().GetPhotoWebUrl(avatar);
        }
    }
}
