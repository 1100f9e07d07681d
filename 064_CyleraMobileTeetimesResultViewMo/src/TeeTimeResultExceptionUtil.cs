/*
 * Holds a replaceable static delegate that writes exceptions to debug output by default.
 */
using System;
using System.Diagnostics;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
	public static class TeeTimeResultExceptionUtil
	{
		public static Action<Exception> LogException = (e) =>
		{
			Debug.WriteLine($"Exception {e}");
		};
	}
}
