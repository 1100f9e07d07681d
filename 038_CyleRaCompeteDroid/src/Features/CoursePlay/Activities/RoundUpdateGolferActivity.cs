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
    /// Hosts one golfer's details in the active round (RoundUpdateGolferFragment), which reads the
    /// golfer from the course-play data container.
    /// </summary>
    [Activity]
    public class RoundUpdateGolferActivity : FragmentHostActivity
    {
        public static void Start(Activity activity, RoundGolferItem golferItem)
        {
            Locator.Get<ICoursePlayDataContainer>().Put(golferItem, "RoundGolferItemKey");
            activity?.StartActivity(new Intent(activity, typeof(RoundUpdateGolferActivity)));
        }

        protected override Fragment CreateFragment() => new RoundUpdateGolferFragment();
    }
}
