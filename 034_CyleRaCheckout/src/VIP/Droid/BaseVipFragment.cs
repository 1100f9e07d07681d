/*
 * Base VIP fragment that keeps a screen title and copies it to the support action bar on every
 * resume. TrySetTitle only fills an empty Title, so a title assigned before OnCreate wins over the
 * subclass default.
 */
using System;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipFragment : BaseCheckoutModuleFragment
    {
        public string Title { get; set; }

        protected virtual void TrySetTitle(string title)
        {
            if (String.IsNullOrEmpty(Title))
            {
                Title = title;
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            var actionBar = SupportActionBar;
            if (actionBar != null && !String.IsNullOrEmpty(Title))
            {
                actionBar.Title = Title;
            }
        }
    }
}
