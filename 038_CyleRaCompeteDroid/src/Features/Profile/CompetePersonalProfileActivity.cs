/*
 * Hosts the personal profile screen: ShowPersonalProfile starts this activity with a
 * back-navigation flag in its intent extras, and OnCreate places a CompetePersonalProfileFragment
 * in the layout's container, handing those extras to it as its arguments.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Util;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.Content;

namespace CyleRa.Compete.Droid.Features.Profile
{
    [Java.Lang.Deprecated]
    [Activity(Theme = "@style/MyTheme.Base" )]
    public class CompetePersonalProfileActivity : BaseXActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.SetContentView(Resource.Layout.activity_compete_personal_profile);

            // Without a fragment manager no fragment can be added, so the failure is reported and
            // the activity is left showing only its empty layout.
            if (this.SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("SupportFragmentManager null in CompetePersonalProfileActivity.OnCreate"));
                return;
            }

            var competePersonalProfileFragment = CompetePersonalProfileFragment.NewInstance();
            // Passing the extras through makes the flag set by ShowPersonalProfile available to
            // the fragment as an argument.
            competePersonalProfileFragment.Arguments = this.Intent.Extras;
            this.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.compete_personal_profile_container, competePersonalProfileFragment).Commit();
        }

        public static void ShowPersonalProfile(Context context)
        {
            var createIntent = new Intent(context, typeof(CompetePersonalProfileActivity));
            createIntent.PutExtra("ShowBackNavigationNameParam", true);
            context.StartActivity(createIntent);
        }
    }
}
