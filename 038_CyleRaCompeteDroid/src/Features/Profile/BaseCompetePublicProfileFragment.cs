using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Profile;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// Another player's profile card: the player's name and a button that sends a
    /// friend request or cancels the pending one. The profile id comes in the "ProfileIdParam"
    /// argument; subclasses supply the services.
    /// </summary>
    public abstract class BaseCompetePublicProfileFragment : BaseXFragment, ICompetePublicProfileCardViewManager
    {
        protected CompetePublicProfileCardViewModel ViewModel { get; set; }
        protected TextView NameLabel { get; set; }
        protected Button FriendRequestButton { get; set; }
        protected bool FriendRequestPending { get; set; }

        public abstract IAuthenticationService AuthenticationService { get; }
        public abstract ISocialProfileService SocialProfileService { get; }
        public abstract Cylera.Social.Services.IFriendRequestService FriendRequestService { get; }

        public long ProfileId => Arguments?.GetLong("ProfileIdParam") ?? 0;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_compete_public_profile, container, false);

            NameLabel = view.FindViewById<TextView>(Resource.Id.textViewPublicProfileName);
            FriendRequestButton = view.FindViewById<Button>(Resource.Id.buttonPublicProfileFriendRequest);
            FriendRequestButton.Click += OnFriendRequestClick;

            ViewModel = new CompetePublicProfileCardViewModel(this, AuthenticationService, SocialProfileService, FriendRequestService);
            ViewModel.Initilize();
            ViewModel.Load();

            return view;
        }

        public override void OnDestroyView()
        {
            ViewModel?.Invalidate();
            base.OnDestroyView();
        }

        protected virtual void OnFriendRequestClick(object sender, EventArgs e)
        {
            if (FriendRequestPending)
            {
                ViewModel.CancelFriendRequest();
            }
            else
            {
                ViewModel.SendFriendRequest();
            }
        }

        public virtual void UpdateProfileData(SocialProfile socialProfile, bool friendRequestPending)
        {
            NameLabel.Text = socialProfile?.Name;
            // A friend is not offered a friend request (as the social profile's actions hold it).
            FriendRequestButton.Visibility = friendRequestPending || SocialProfileUtil.GetRelationship(socialProfile) != ProfileRelationshipType.Friend ? ViewStates.Visible : ViewStates.Gone;
            UpdateToolbarData(friendRequestPending);
        }

        public virtual void UpdateToolbarData(bool friendRequestPending)
        {
            FriendRequestPending = friendRequestPending;
            FriendRequestButton.Text = friendRequestPending ? "Cancel Friend Request" : "Add Friend";
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }
    }
}
