/*
 * Wraps IsBusy in RunOnUiThread so the busy indicator can be toggled from background threads, as
 * BaseViewModel's IsLoading setter does.
 */
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Base.ViewManagers
{
	public static class IProgressViewManagerExtensions
	{
		public static void InvokeIsBusy(this IProgressViewManager viewManager, bool isBusy)
		{
			viewManager.RunOnUiThread(() => viewManager.IsBusy(isBusy));
		}
	}
}
