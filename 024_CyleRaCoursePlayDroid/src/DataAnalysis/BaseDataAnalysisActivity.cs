/*
 * Hosts a data analysis screen in the module's default fragment container, adding the subclass's
 * initial fragment only when the container is empty, and then applies the toolbar styles.
 */
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Droid.Util;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace CyleRa.CoursePlay.Droid.DataAnalysis
{
    public abstract class BaseDataAnalysisActivity : BaseCoursePlayModuleActivity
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
            // After the activity is recreated, the fragment manager has already restored the old
            // fragment into the container, so adding again would stack a second copy.
            if (SupportFragmentManager.FindFragmentById(FragmentContainerId) == null)
            {
                SupportFragmentManager.BeginTransaction().Add(FragmentContainerId, GetInitialFragment()).Commit();
            }

            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }

        protected abstract Fragment GetInitialFragment();
    }
}
