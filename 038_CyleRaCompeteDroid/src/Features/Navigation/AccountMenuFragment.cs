using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Profile;
using CyleRa.Compete.Navigation.Models;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Droid.Features.Navigation
{
    /// <summary>
    /// The Account feature: the signed-in user's profile card over the "more" menu, the features
    /// that have a screen and no tab; a row opens its feature on the main screen. Signed out, only
    /// the menu shows.
    /// </summary>
    public class AccountMenuFragment : BaseXFragment, ICompetePersonalProfileCardViewManager
    {
        /// <summary>
        /// The rows of the "more" menu, in their order.
        /// </summary>
        public static readonly IList<FeatureItem> MoreMenuFeatures = new List<FeatureItem>
        {
            FeatureItem.Profile,
            FeatureItem.FriendsList,
            FeatureItem.RoundHistory,
            FeatureItem.Settings,
            FeatureItem.DebugLogs,
        };

        protected CompetePersonalProfileCardViewModel ViewModel { get; set; }
        protected View ProfileCard { get; set; }

        public static AccountMenuFragment NewInstance() => new AccountMenuFragment();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_account_menu, container, false);
            ProfileCard = view.FindViewById(Resource.Id.profileCard);
            ProfileCard.Visibility = ViewStates.Gone;
            var moreMenu = view.FindViewById<RecyclerView>(Resource.Id.moreMenuRecyclerView);
            moreMenu.SetLayoutManager(new LinearLayoutManager(Context));
            var adapter = new MoreMenuAdapter(MoreMenuFeatures.Select(item => new BottomNavigationItem { FeatureItem = item }).ToList());
            adapter.ItemClick += (sender, item) => (Activity as MainActivity)?.ShowFeature(item.FeatureItem);
            moreMenu.SetAdapter(adapter);

            ViewModel = new CompetePersonalProfileCardViewModel(this, Locator.Get<IAuthenticationService>(), Locator.Get<ISocialProfileService>());
            ViewModel.Initilize();
            ViewModel.Load();

            return view;
        }

        public virtual void UpdateProfileData(UserProfile userProfile, SocialProfile socialProfile)
        {
            ProfileCard.FindViewById<TextView>(Resource.Id.profileNameTextView).Text = $"{userProfile.FirstName} {userProfile.LastName}";
            ProfileCard.FindViewById<TextView>(Resource.Id.profileEmailTextView).Text = userProfile.EmailAddress;
            ProfileCard.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Signed out (or without a profile): the menu alone.
        /// </summary>
        public virtual void ShowMoreMenuOption()
        {
            ProfileCard.Visibility = ViewStates.Gone;
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }
    }
}
