/*
 * Supplies the fixed English labels and web addresses for the main menu, such as the title, the
 * login and logout prompts, the confirmation actions and the account-related links. They are
 * writable static fields, so any code can reassign them at runtime.
 */
namespace CyleRa.Business.ViewModels.MenuSettings
{
    public static class MenuResource
    {
        public static string CyleRaPlayCardUrl = "https://memberships.teeapp.example/playcard/";

        public static string MenuScreenTitle = "CyleRa";

        public static string Settings = "Settings";

        public static string ConfirmLogout = "Are you sure you would like to logout?";

        public static string OkAction = "OK";
        public static string CancelAction = "Cancel";

        public static string EditProfile = "View Account";

        public static string LoginText = "Log in to Manage Account";
        public static string Login = "Log In";
        public static string GolfClubTradeInUrl = "https://www.teeapp.example/customer/login?ReturnUrl=%2ftrade-and-play";

        public static string Guest = "Guest";
        
        public static string Logout = "Log Out";
    }
}
