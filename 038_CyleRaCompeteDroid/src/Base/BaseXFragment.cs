namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The base of the app's AndroidX fragments: the same helpers as BaseFragment.
    /// </summary>
    public abstract class BaseXFragment : BaseFragment
    {
    }
}
