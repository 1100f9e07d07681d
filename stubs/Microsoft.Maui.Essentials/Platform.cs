// Stand-in for Microsoft.Maui.Essentials' Platform (Android): the application context and the
// activity on top, both from the Android host stand-in.
using Android.App;
using Android.Content;

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        public static Context AppContext => Application.Context;

        public static Activity CurrentActivity => ActivityThread.CurrentActivity;
    }
}
