using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.Setup;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid
{
    /// <summary>
    /// Hosts one fragment under the toolbar; the fragment and its arguments come from Show, which
    /// also leaves the arguments in the intent extras.
    /// </summary>
    [Activity]
    public class ToolbarActivity : BaseActivity
    {
        private const string FragmentClassNameKey = "FragmentClassNameKey";
        private const string TitleKey = "TitleKey";

        public AndroidX.AppCompat.Widget.Toolbar Toolbar;
        public override int FragmentContainerId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.base_container_mvp);
            Toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetScreenTitle(Intent.GetStringExtra(TitleKey));
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                var fragment = Fragment.Instantiate(this, Intent.GetStringExtra(FragmentClassNameKey), Intent.Extras);
                SupportFragmentManager.BeginTransaction().Add(FragmentContainerId, fragment).Commit();
            }
            ActivityUtil.SetPrimaryStylesWithToolBar(Toolbar, this);
        }

        public static void Show<T>(Context context, string title, Bundle args) where T : Fragment
        {
            var intent = new Intent(context, typeof(ToolbarActivity));
            if (args != null)
            {
                intent.PutExtras(args);
            }
            intent.PutExtra(TitleKey, title);
            intent.PutExtra(FragmentClassNameKey, typeof(T).GetClassName());
            context.StartActivity(intent);
        }
    }
}
