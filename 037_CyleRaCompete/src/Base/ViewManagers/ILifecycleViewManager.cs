/*
 * Lets callers ask whether a view manager's view is currently visible.
 */
namespace CyleRa.Compete.Base.ViewManagers
{
	public interface ILifecycleViewManager
	{
		bool IsVisible { get; }
	}
}
