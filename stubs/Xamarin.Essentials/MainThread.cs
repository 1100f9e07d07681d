// Stands in for Xamarin.Essentials' MainThread (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
// While an app runs on the Android stand-in's host, the main thread is its main looper's and work
// from another thread is posted to that looper, as on a device; with no app running, the thread
// that first touched this class plays the UI thread and other threads' work runs on the pool.
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		static readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

		static bool OnHost => Android.App.ActivityThread.Application != null;

		public static bool IsMainThread => OnHost ? Looper.MyLooper() == Looper.MainLooper : Thread.CurrentThread.ManagedThreadId == mainThreadId;

		public static void BeginInvokeOnMainThread(Action action)
		{
			InvokeOnMainThreadAsync(action);
		}

		public static Task InvokeOnMainThreadAsync(Action action)
		{
			return InvokeOnMainThreadAsync(() =>
			{
				action();
				return true;
			});
		}

		public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
		{
			if (IsMainThread)
			{
				return Task.FromResult(func());
			}
			if (!OnHost)
			{
				return Task.Run(func);
			}
			var result = new TaskCompletionSource<T>();
			new Handler(Looper.MainLooper).Post(() =>
			{
				try
				{
					result.SetResult(func());
				}
				catch (Exception e)
				{
					result.SetException(e);
				}
			});
			return result.Task;
		}
	}
}
