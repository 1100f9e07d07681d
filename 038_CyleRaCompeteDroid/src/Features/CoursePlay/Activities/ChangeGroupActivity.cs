using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts moving a golfer of the active round to another tee group (ChangeGroupFragment), which
    /// reads the golfer from the course-play data container.
    /// </summary>
    [Activity]
    public class ChangeGroupActivity : FragmentHostActivity
    {
        public static void Start(Activity activity, RoundGolferItem golferItem)
        {
            Locator.Get<ICoursePlayDataContainer>().Put(golferItem, "RoundGolferItemKey");
            activity?.StartActivity(new Intent(activity, typeof(ChangeGroupActivity)));
        }

        protected override Fragment CreateFragment() => new ChangeGroupFragment();
    }
}
