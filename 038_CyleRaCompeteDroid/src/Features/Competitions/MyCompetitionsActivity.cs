using Android.App;
using Android.Content;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// Hosts the golfer's own competitions, opened from the competitions home's "View All".
    /// </summary>
    [Activity]
    public class MyCompetitionsActivity : FragmentHostActivity
    {
        public static void ShowMyCompetitions(Context context)
        {
            context.StartActivity(new Intent(context, typeof(MyCompetitionsActivity)));
        }

        protected override Fragment CreateFragment() => MyCompetitionsFragment.NewInstance();
    }
}
