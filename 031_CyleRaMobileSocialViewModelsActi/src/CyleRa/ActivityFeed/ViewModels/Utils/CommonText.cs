/*
 * Static properties that hand out fixed user-facing text for the friend-finding screen, activity
 * feed errors, dialog buttons, privacy settings, the pending request list and notifications. Each
 * getter returns a literal, so every read yields the same string, and nothing here is localized or
 * can change at run time.
 */
namespace CyleRa.ActivityFeed.ViewModels.Utils
{
    public static class CommonText
    {
        public static string FindFriendTitle { get { return "Find Friends"; } }
        /// <summary>
        /// The three tab labels differ only by the number in their names, so a caller must know
        /// which screen position each number stands for.
        /// </summary>
        public static string FindFriendTab1 { get { return "CyleRa"; } }
        public static string FindFriendTab2 { get { return "Contacts"; } }
        public static string FindFriendTab3 { get { return "Facebook"; } }
        public static string FindFriendGnPlaceholder { get { return "Search by name, email or phone"; } }

        public static string ImportContactsError { get { return "We're sorry, in order to import your contacts you must first allow CyleRa to access your contacts. Go to your devices settings to turn on permissions. "; } }

        // Activity Feed Error
        public static string ErrorNoInternet { get { return "Internet is not available."; } }
        public static string ErrorUnknown { get { return "An unexpected error has occurred."; } }
        public static string ErrorAuthenticationRequired { get { return "User needs authentication"; } }

        public static string ErrorUserNotFound { get { return "User not found"; } }
        public static string AcknowledgeDialogAction { get { return "OK"; } }
        public static string ErrorActionClose { get { return "Close"; } }

        // Privacy Settings
        public static string PrivacySettingsTitle { get { return "Privacy Settings"; } }
        public static string PrivacySettingsDescription { get { return "Determine who can see your information and how you interact with other CyleRa users. Full privacy policy can be found here."; } }
        /// <summary>
        /// This address is kept apart from the privacy description text, and nothing in this class
        /// joins the two, so whatever shows the description must read this property as well.
        /// </summary>
        public static string PrivacyPolicyDestinationUrl { get { return "https://www.media-group.example/privacy"; } }

        // Pending Friend Requests
        public static string NoPendingFriendRequest { get { return "Empty"; } }

        // Notifications
        public static string NotificationsTitle { get { return "Notifications"; } }
        public static string NotificationsRemove { get { return "Remove"; } }
    }
}
