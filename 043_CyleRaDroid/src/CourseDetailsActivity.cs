using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;
using Cylera.Mobile.TeetimeResult.Droid.Views.CourseDetails;

namespace CyleRa.Droid
{
    /// <summary>
    /// Hosts a facility's course details; the facility id travels as the extra the details
    /// fragment reads.
    /// </summary>
    [Activity]
    public class CourseDetailsActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetFragment(() => new CourseDetailsViewFragment { Arguments = Intent.Extras });
        }

        public static void Show(Context context, int facilityId)
        {
            var intent = new Intent(context, typeof(CourseDetailsActivity));
            intent.PutExtra(CourseDetailsView.TagId, facilityId);
            context.StartActivity(intent);
        }
    }
}
