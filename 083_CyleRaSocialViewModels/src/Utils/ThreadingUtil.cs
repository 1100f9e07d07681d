/*
 * Runs work on the UI thread through Xamarin.Essentials MainThread, inline when the caller is
 * already on it. The void overloads don't wait for queued work, while the generic overload awaits
 * and returns the function's result.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace CyleRa.Social.ViewModels.Utils
{
	public static class ThreadingUtil
	{
		public static void RunOnUiThread(Action action)
		{
			if (MainThread.IsMainThread)
			{
				action?.Invoke();
			}
			else
			{
				MainThread.InvokeOnMainThreadAsync(() => { action?.Invoke(); });
			}
		}

		public static async Task<T> RunOnUiThreadForResultAsync<T>(Func<T> function)
		{
			if (MainThread.IsMainThread)
			{
				return function.Invoke();
			}

			var result = await MainThread.InvokeOnMainThreadAsync(function);
			return result;
		}

		public static void RunOnUiThread(this object _, Action action)
		{
			RunOnUiThread(action);
		}
	}
}
