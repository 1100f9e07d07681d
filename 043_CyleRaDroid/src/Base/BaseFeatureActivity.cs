namespace CyleRa.Droid.Base
{
    /// <summary>
    /// An activity that shows feature screens; feature fragments opened from it go into its
    /// FragmentContainerId.
    /// </summary>
    public class BaseFeatureActivity : BaseActivity
    {
    }
}
