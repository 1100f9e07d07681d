using Android.OS;
using CyleRa.Compete.Util;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// An activity that shows one fragment full screen; the intent's extras become the fragment's arguments.
    /// </summary>
    public abstract class FragmentHostActivity : BaseXActivity
    {
        protected abstract Fragment CreateFragment();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.FragmentContainer);

            if (SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new System.Exception($"SupportFragmentManager null in {GetType().Name}.OnCreate"));
                return;
            }

            var fragment = CreateFragment();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.FragmentContainerLayout, fragment).Commit();
        }
    }
}
