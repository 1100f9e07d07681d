/*
 * Base for round-setup screens that share the host activity's RoundSetupManager, seed its selected
 * course from fragment arguments and swap flow fragments into the setup activity's container.
 */
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class BaseRoundSetupFragment : BaseCoursePlayModuleFragment
    {
        private const string COURSE_ID_KEY = "COURSE_ID_KEY";

        /// <summary>
        /// Builds arguments that OnCreate reads back under the same key.
        /// </summary>
        public static Bundle GetCourseIdArguments(string courseId)
        {
            var bundle = new Bundle();
            bundle.PutString(COURSE_ID_KEY, courseId);
            return bundle;
        }

        #region Properties

        /// <summary>
        /// The host activity has to implement IRoundSetupLocator; otherwise the cast yields null.
        /// </summary>
        protected virtual IRoundSetupLocator Locator => Activity as IRoundSetupLocator;
        protected virtual RoundSetupManager RoundSetupManager => Locator.RoundSetupManager;

        #endregion

        #region Lifecycle Methods

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The argument only fills an empty selection: a course already chosen in the manager
            // is kept, and a blank argument is ignored.
            if (string.IsNullOrWhiteSpace(RoundSetupManager.SelectedCourseId))
            {
                var courseId = Arguments?.GetString(COURSE_ID_KEY);
                if (!string.IsNullOrWhiteSpace(courseId))
                {
                    RoundSetupManager.SelectedCourseId = courseId;
                }
            }
        }

        #endregion

        #region Methods

        protected virtual void ShowFragment(Fragment fragment)
        {
            ShowFragment(fragment, null);
        }

        protected virtual void ShowFragment(Fragment fragment, Bundle argments)
        {
            // Arguments already on the fragment are kept when none are passed.
            if (argments != null)
            {
                fragment.Arguments = argments;
            }
            ShowFragment(BaseRoundSetupActivity.FlowFragmentContainerId, fragment);
        }

        #endregion
    }
}
