using Android.App;
using Android.Content;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// Shows the friend search full screen.
    /// </summary>
    [Activity]
    public class SearchFriendActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new SearchGnFriendViewFragment();

        public static void Show(Context context) => context.StartActivity(new Intent(context, typeof(SearchFriendActivity)));
    }
}
