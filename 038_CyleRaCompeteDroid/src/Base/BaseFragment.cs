namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The base of the app's fragments.
    /// </summary>
    public abstract class BaseFragment : AndroidX.Fragment.App.Fragment
    {
    }
}
