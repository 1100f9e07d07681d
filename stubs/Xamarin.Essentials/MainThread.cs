// Stands in for Xamarin.Essentials' MainThread (the served 1.8.1 package throws NotImplementedInReferenceAssemblyException on net10.0).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
	public static class MainThread
	{
		// The thread that first touched this class plays the UI thread of the host program.
		static readonly int mainThreadId = Thread.CurrentThread.ManagedThreadId;

		public static bool IsMainThread => Thread.CurrentThread.ManagedThreadId == mainThreadId;

		public static void BeginInvokeOnMainThread(Action action)
		{
			InvokeOnMainThreadAsync(action);
		}

		public static Task InvokeOnMainThreadAsync(Action action)
		{
			if (IsMainThread)
			{
				action();
				return Task.CompletedTask;
			}
			return Task.Run(action);
		}

		public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
		{
			if (IsMainThread)
			{
				return Task.FromResult(func());
			}
			return Task.Run(func);
		}
	}
}
