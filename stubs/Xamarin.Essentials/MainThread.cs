// Stands in for Xamarin.Essentials' MainThread (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
// Under the Android host the main thread is the one running the main looper (its synchronization
// context is the looper's): work for it from other threads is posted there, in order, as on a
// device. With no looper seen, the thread that first touched this class plays the UI thread.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		static readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

		// The main looper's context, once the main thread has been seen with it.
		static SynchronizationContext looperContext;

		public static bool IsMainThread
		{
			get
			{
				var current = SynchronizationContext.Current;
				if (current != null && current.GetType().Name == "LooperSynchronizationContext")
				{
					looperContext = current;
					return true;
				}
				return looperContext == null && Thread.CurrentThread.ManagedThreadId == mainThreadId;
			}
		}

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
			if (looperContext == null)
			{
				return Task.Run(func);
			}
			var done = new TaskCompletionSource<T>();
			looperContext.Post(_ =>
			{
				try
				{
					done.TrySetResult(func());
				}
				catch (Exception e)
				{
					done.TrySetException(e);
				}
			}, null);
			return done.Task;
		}
	}
}
