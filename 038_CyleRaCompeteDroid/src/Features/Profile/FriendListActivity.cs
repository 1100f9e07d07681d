using Android.App;
using Android.Content;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// Shows the friends list of a profile full screen.
    /// </summary>
    [Activity]
    public class FriendListActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => FriendListViewFragment.NewInstance();

        public static void ShowFriendList(Context context, long profileId)
        {
            var intent = new Intent(context, typeof(FriendListActivity));
            intent.PutExtra("FriendProfileId", profileId);

            context.StartActivity(intent);
        }
    }
}
