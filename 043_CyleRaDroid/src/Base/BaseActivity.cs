namespace CyleRa.Droid.Base
{
    /// <summary>
    /// Base of the app's own screens: the toolbar, screen title and fragment container of
    /// CourseAppsBaseActivity.
    /// </summary>
    public class BaseActivity : CourseAppsBaseActivity
    {
    }
}
