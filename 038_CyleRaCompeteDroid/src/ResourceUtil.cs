using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Compete.Droid
{
    /// <summary>
    /// Names the app's resources that shared screens look up, by the names those screens use.
    /// </summary>
    public static class ResourceUtil
    {
        public static (float, float) GetHandicapRange(Gender gender)
        {
            return CyleRa.Social.ViewModels.ProfileScreen.Util.ResourceUtil.GetHandicapRange(gender);
        }

        public static class Layouts
        {
            public static int ActivityWrapper => Resource.Layout.ActivityWrapper;
            public static int AnalyticsDebugLogs => Resource.Layout.AnalyticsDebugLogs;
            public static int BasicTitleDetail => Resource.Layout.ListItemBasicTitleDetailX;
            public static int CustomToastXFragment => Resource.Layout.CustomToastXFragment;
            public static int Recycler => Resource.Layout.Recycler;
            public static int SimpleTextCell => Resource.Layout.SimpleTextCell;
        }

        public static class Ids
        {
            public static int activity_wrapper_container => Resource.Id.activity_wrapper_container;
            public static int btnClear => Resource.Id.btnClear;
            public static int btnShare => Resource.Id.btnShare;
            public static int buttonNegate => Resource.Id.buttonNegate;
            public static int closeButton => Resource.Id.closeButton;
            public static int description => Resource.Id.description;
            public static int header => Resource.Id.header;
            public static int image => Resource.Id.image;
            public static int progressBar => Resource.Id.progressBar;
            public static int recycler_view => Resource.Id.recycler_view;
            public static int switchTracking => Resource.Id.switchTracking;
            public static int title => Resource.Id.title;
            public static int toast_alert => Resource.Id.toast_alert;
            public static int toast_screen => Resource.Id.toast_screen;
        }

        public static class Menus
        {
            public static int AnalyticsDebug => Resource.Menu.AnalyticsDebug;
        }

        public static class Strings
        {
            public static int AppName => Resource.String.AppName;
        }
    }
}
