/*
 * Hosts the public profile screen: ShowPublicProfile starts this activity with the profile id
 * under "ProfileIdParam", and OnCreate inflates the layout and puts a new profile fragment into
 * the main frame.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using System;
using AndroidX.Fragment.App;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.Profile
{
    [Activity()]
    public class CompetePublicProfileActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_compete_public_profile);

            var fragment = CompetePublicProfileFragment.NewInstance();
            // Passing the whole extras bundle as arguments lets the fragment read the same
            // "ProfileIdParam" key the launcher wrote.
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.content_main_frame_layout, fragment)
                .Commit();
        }

        public static void ShowPublicProfile(Context context, long profileId)
        {
            var intent = new Intent(context, typeof(CompetePublicProfileActivity));
            intent.PutExtra("ProfileIdParam", profileId);

            context.StartActivity(intent);
        }
    }
}
