/*
 * Hosts the customer profile editing screen. Show starts it with the editing mode and an optional
 * default handicap as intent extras, and the base activity gets its fragment from
 * GetBaseCustomerProfileEditFragment.
 */
using Android.Content;
using Android.OS;

using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Droid.Social.ProfileScreen
{
    [Android.App.Activity ]
    public class CustomerProfileEditActivity : BaseCustomerProfileEditActivity
    {
        public override BaseCustomerProfileEditFragment GetBaseCustomerProfileEditFragment() => CustomerProfileEditFragment.NewInstance();

        public static void Show(Context context, CustomerProfileEditingMode profileEditingMode = CustomerProfileEditingMode.All, float? defaultHandicap = null)
        {
            var intent = new Intent(context, typeof(CustomerProfileEditActivity));
            // The mode enum is stored as its int value.
            intent.PutExtra("ProfileEditingModeExtra", (int)profileEditingMode);
            // The handicap extra is written only when a value is given, so readers must treat a
            // missing extra as "no default".
            if (defaultHandicap != null)
            {
                intent.PutExtra("DefaultGolfHandicapExtra", (float)defaultHandicap);
            }
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Styling runs after base.OnCreate, with no toolbar passed.
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }
    }
}
