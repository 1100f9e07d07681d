using System;
using Android.App;
using Android.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace Cylera.Mobile.TeetimeResult.Droid.Helpers
{
    public static class Extensions
    {
		/// <summary>
		/// Passes null as the third argument of ActivityUtil.RunActionOnUiThread.
		/// </summary>
		public static void InvokeActionOnUiThread(this Activity activity, Action action) =>
            ActivityUtil.RunActionOnUiThread(activity, action, null);
    }
}
