using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimeResult.Droid.Helpers
{
    public static class Extensions
    {
		/// <summary>
		/// Passes null as the third argument of ActivityUtil.RunActionOnUiThread.
		/// </summary>
		public static void InvokeActionOnUiThread(this Activity activity, Action action) =>
            ActivityUtil.RunActionOnUiThread(activity, action, null);

        /// <summary>
        /// Tells the item at the position that it is on screen; a position outside the list does
        /// nothing.
        /// </summary>
        public static void ExecuteWillDisplay<T>(this IList<T> items, int position, bool fromMap = false) where T : ItemResult
        {
            if (position >= 0 && position < items.Count)
                items[position].WillDisplay(fromMap);
        }
    }
}
