using System;
using Android.App;
using Android.Content;
using CyleRa.CoursePlay.Service.RoundSetup;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    /// <summary>
    /// Hosts the round setup flow: the setup fragments follow one another in its container and
    /// reach the round setup manager through it; the flow ends by closing it.
    /// </summary>
    public abstract class BaseRoundSetupActivity : BaseCoursePlayModuleActivity, IRoundSetupLocator, IRoundSetupFlowCoordinator
    {
        public static int FlowFragmentContainerId = DefaultFragmentContainerId;

        public abstract RoundSetupManager RoundSetupManager { get; }

        /// <summary>
        /// Opens the setup activity; the course id reaches the first fragment as its arguments.
        /// </summary>
        public static void Start(Context context, Type activityType, string courseId)
        {
            var intent = new Intent(context, activityType);
            intent.PutExtras(BaseRoundSetupFragment.GetCourseIdArguments(courseId));
            context.StartActivity(intent);
        }

        /// <summary>
        /// The first fragment goes in only while the container is empty, so a restored flow keeps
        /// the screen it was on.
        /// </summary>
        protected void CheckSetInitialFragment(Func<Fragment> makeFragment)
        {
            if (SupportFragmentManager.FindFragmentById(FlowFragmentContainerId) == null)
            {
                var fragment = makeFragment();
                fragment.Arguments = Intent?.Extras;
                SupportFragmentManager.BeginTransaction().Replace(FlowFragmentContainerId, fragment).Commit();
            }
        }

        public void BeginRoundSetupFlow(string courseId = "")
        {
            Start(this, GetType(), courseId);
        }

        public void EndRoundSetupFlow()
        {
            Finish();
        }
    }
}
