/*
 * Platform helpers. Actions are posted to the main looper's queue, so they run later on the UI
 * thread even when the call comes from it. A null action is skipped.
 */
using System;
using Android.App;
using Android.OS;
using CyleRa.Business.Common;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;

namespace CyleRa.Droid.Common
{
    public class PlatformService : IPlatformService
    {
        public bool IsLoginViewShowing { get; set; }
        public virtual void InvokeActionOnUiThread(Action action)
        {
            new Handler(Looper.MainLooper).Post(() => { action?.Invoke(); });
        }

        public virtual int ToPlatformMeasure(int n)
        {
            return UiUtils.DipToPx(global::Android.App.Application.Context.ApplicationContext, n);
        }
    }
}
