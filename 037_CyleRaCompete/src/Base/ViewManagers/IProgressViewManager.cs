/*
 * Contract for a view that can show or hide a busy indicator.
 */
namespace CyleRa.Compete.Base.ViewManagers
{
	public interface IProgressViewManager
	{
		void IsBusy(bool isBusy);
	}
}
