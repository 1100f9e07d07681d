namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The base of the app's AndroidX fragments.
    /// </summary>
    public abstract class BaseXFragment : AndroidX.Fragment.App.Fragment
    {
    }
}
