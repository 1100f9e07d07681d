/*
 * Base settings activity that places the subclass's initial fragment in the default container only
 * when the container is empty, so a fragment restored on recreation is kept.
 */
using AndroidX.Fragment.App;

namespace CyleRa.CoursePlay.Droid.Settings
{
    public abstract class BaseCoursePlaySettingsActivity : BaseCoursePlayModuleActivity
    {
        protected static int FragmentContainerId
        {
            get
            {
                return DefaultFragmentContainerId;
            }
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction().Add(FragmentContainerId, GetInitialFragment()).Commit();
            }
        }

        /// <summary>
        /// Called only when the container holds no fragment, not again on recreation.
        /// </summary>
        protected abstract Fragment GetInitialFragment();
    }
}
