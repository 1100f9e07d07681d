/*
 * Hosts the GPS round screen. OnCreate sets a frame layout, puts a new GpsRoundFragment in its
 * content frame and then applies the toolbar styles. Start launches it from any context. The
 * golfer image service is resolved through Locator on each access.
 */
using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Android.Content;
using CyleRa.CoursePlay.Service;
using CyleRa.Mobile.ImageService;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity]
    public class GpsRoundActivity : AppCompatActivity, IGolferImageServiceProvider
    {
        public IGolferImageService GolferImageService => Locator.Get<IGolferImageService>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_page_frame);
            var fragment = GpsRoundFragment.NewInstance();
            // Replace swaps out whatever the frame holds, including a fragment restored after
            // recreation, so only one round fragment remains in it.
            SupportFragmentManager.BeginTransaction()
                         .Replace(Resource.Id.content_frame, fragment)
                         .Commit();
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }

        public static void Start(Context context)
        {
            context.StartActivity(typeof(GpsRoundActivity));
        }
    }
}
