/*
 * Reports whether the sign-in screen is showing by checking whether the current activity is a
 * LoginActivity; the setter discards any assigned value.
 */
using Android.App;
using Android.Content;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Services
{
    public class PlatformService : BasePlatformService
    {
        public override bool IsLoginViewShowing
        {
            get
            {
                // Read fresh on each access. A null current activity yields false.
                var activity = CrossCurrentActivity.Current.Activity;
                return activity is LoginActivity;
            }
            set
            {
                // Do nothing
            }
        }
    }
}
