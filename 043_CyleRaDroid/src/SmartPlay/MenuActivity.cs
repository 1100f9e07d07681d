/*
 * Hosts the menu fragment in an empty layout and passes the launching intent's extras through as
 * the fragment's arguments. ShowMenu starts it from any context without extras.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.SmartPlay
{
    [Activity]
    public class MenuActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_empty);

            var fragment = MenuFragment.NewInstance();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content, fragment).Commit();
        }

        public static void ShowMenu(Android.Content.Context context)
        {
            var menuIntent = new Intent(context, typeof(MenuActivity));
            context.StartActivity(menuIntent);
        }
    }
}
