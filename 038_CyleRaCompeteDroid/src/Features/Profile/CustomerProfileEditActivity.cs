using Android.App;
using Android.Content;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// Hosts the customer profile edit screen in the editing mode the caller asks for (round setup
    /// opens it to edit the handicap).
    /// </summary>
    [Activity]
    public class CustomerProfileEditActivity : BaseCustomerProfileEditActivity
    {
        public override BaseCustomerProfileEditFragment GetBaseCustomerProfileEditFragment() => new CustomerProfileEditFragment();

        public static void Show(Context context, CustomerProfileEditingMode profileEditingMode)
        {
            var intent = new Intent(context, typeof(CustomerProfileEditActivity));
            intent.PutExtra(ProfileEditingModeExtra, (int)profileEditingMode);
            context.StartActivity(intent);
        }
    }
}
