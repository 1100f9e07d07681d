namespace CyleRa.Compete.Droid.Base
{
    /// <summary>
    /// The base of the app's AndroidX fragments: the same helpers as BaseFragment.
    /// </summary>
    public abstract class BaseXFragment : BaseFragment
    {
        /// <summary>
        /// Runs the action on the UI thread of the host activity; does nothing when detached.
        /// Public, as the social view managers the fragments implement call for it.
        /// </summary>
        public new virtual void InvokeActionOnMainThread(System.Action action)
        {
            Activity?.RunOnUiThread(action);
        }
    }
}
