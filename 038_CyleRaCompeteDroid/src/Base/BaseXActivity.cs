namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The AndroidX activities' base: the same start as BaseActivity.
    /// </summary>
    public abstract class BaseXActivity : BaseActivity
    {
    }
}
