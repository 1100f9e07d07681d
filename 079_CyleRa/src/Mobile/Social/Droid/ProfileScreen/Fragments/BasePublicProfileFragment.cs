/*
 * Base fragment for viewing a profile by id, with ProfileId set by BasePublicProfileActivity or
 * the constructor. OnCreate builds the photo and action view models, and OnViewCreated initializes
 * the action view model and requests the profile. The view model reports back through the
 * IPublicUserProfileActionViewManager callbacks, and those implemented here do their UI work
 * through InvokeActionOnMainThread. When a profile arrives, the fragment loads the photo, shows
 * the private or public layout, and refreshes the action button and options menu. Menu item ids
 * are indexes into MenuProfileActions, which links OnMoreActionsEvent to OnOptionsItemSelected.
 */
using System;
using Android.Animation;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Work;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Helpers;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Mobile.Social.Droid.Util;
using Java.Interop;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using Cylera.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using static CyleRa.Social.ViewModels.ProfileScreen.PublicProfileActionViewModel;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    public abstract class BasePublicProfileFragment : BaseProfileScreenFragment, IPublicUserProfileActionViewManager
    {

        protected UserProfilePhotoViewModel ProfilePhotoViewModel { get; set; }
        protected PublicProfileActionViewModel ProfileViewModel { get; set; }
        protected View CurrentView { get; set; }
        /// <summary>
        /// Null means no id was given; OnViewCreated then calls GetProfile with no argument.
        /// </summary>
        public long? ProfileId { get; set; }

        /// <summary>
        /// Subclasses supply these services. The view models read them in OnCreate, so the services
        /// must be ready by then.
        /// </summary>
        protected abstract IAuthenticationService AuthenticationService { get; }

        protected abstract ISocialProfileService SocialProfileService { get; }
        protected abstract IFriendRequestService FriendRequestService { get; }
        protected abstract IBitmapPhotoRepository BitmapPhotoRepository { get; }
        protected abstract ISocialGeneralProviderService GeneralProviderService { get; }

        public BasePublicProfileFragment()
        {

        }

        public BasePublicProfileFragment(long profileId)
        {
            ProfileId = profileId;
        }

        public abstract void OnNotAuthenticated();
        public abstract void OnShowFriendListView();
        public abstract void OnShowScorecardsView();
        public abstract void OnShowReservationHistoryView();
        public abstract void OnShowPersonalProfileView();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Both view models are built here, before OnViewCreated uses ProfileViewModel, and
            // ProfileViewModel gets this fragment as its view manager.
            ProfilePhotoViewModel = CreateProfilePhotoViewModel();
            ProfileViewModel = CreatePublicProfileActionViewModel();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Initialize runs before the profile request. Because this happens on every view
            // creation, returning to this fragment from the back stack requests the profile again.
            ProfileViewModel.Initialize();
            if (ProfileId.HasValue)
            {
                ProfileViewModel.GetProfile(ProfileId.Value);
            }
            else
            {
                ProfileViewModel.GetProfile();
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The shown view goes with the content view; a view made again (back from a screen
            // shown over this one) gets its own.
            CurrentView = null;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // The view model is created once in OnCreate and serves every view the fragment makes,
            // so it is disposed with the fragment rather than in OnDestroyView.
            ProfileViewModel.Dispose();
        }

        protected virtual UserProfilePhotoViewModel CreateProfilePhotoViewModel()
        {
            return new UserProfilePhotoViewModel(BitmapPhotoRepository);
        }

        protected virtual PublicProfileActionViewModel CreatePublicProfileActionViewModel()
        {
            return new PublicProfileActionViewModel(this, AuthenticationService, SocialProfileService, FriendRequestService, GeneralProviderService);
        }

        protected override void SetupNavigationBar(View view, ViewGroup container)
        {
            base.SetupNavigationBar(view, container);
        }

        protected override void SetupUserPhotoView(View view, ViewGroup container)
        {
            base.SetupUserPhotoView(view, container);

            // Gone removes the photo edit button from the layout, not just from sight.
            EditUserPhotoButton.Visibility = ViewStates.Gone;
        }

        protected override void SetupProfileActionButton(View view, ViewGroup container)
        {
            base.SetupProfileActionButton(view, container);

            // The action button starts hidden; UpdateProfileActionButton sets its visibility once
            // a profile arrives.
            SetProfileActionButtonHidden(true, false, 0.3f);
        }

        protected override void SetupContentView(View view, ViewGroup container)
        {
            // This override does not call base; it only pads the content area by 20 dp, and the
            // profile layouts are added later through SetView.
            var padding = DisplayMetricsUtil.DipToPx(Resources, 20);
            ContentView.SetPadding(padding, padding, padding, padding);
        }

        protected virtual void SetView(View newView, bool animated = true, float duration = 0.3f, float? margins = null)
        {
            // ContentView holds at most one layout from here. Passing the same view does nothing;
            // otherwise the previous view is removed before the new one is added and recorded.
            if (CurrentView == newView)
            {
                return;
            }

            if (CurrentView != null)
            {
                ContentView.RemoveView(CurrentView);
            }

            ContentView.AddView(newView);
            CurrentView = newView;
        }

        protected virtual void ShowPublicView()
        {
            var inflater = LayoutInflater.FromContext(Context);

            PublicUserProfileView view = null;
            // A public layout already on screen is reused and only bound again. Otherwise a new
            // one is inflated with attachToRoot false, because SetView does the adding.
            if (CurrentView != null && CurrentView is PublicUserProfileView existedView)
            {
                view = existedView;
            }
            else
            {
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent, 0);

                view = (PublicUserProfileView)inflater.Inflate(
                    CyleRa.Social.Droid.Resource.Layout.layout_profile_public_view, ContentView, false);
                view.LayoutParameters = layoutParams;
            }

            ViewBindingHelper.Bind(view, ProfileViewModel);

            SetView(view);
        }

        protected virtual void ShowPrivateView()
        {
            var inflater = LayoutInflater.FromContext(Context);

            PrivateUserProfileView view = null;
            // Same reuse rule as ShowPublicView, applied to the private layout. Switching between
            // the two types inflates the other layout, and SetView swaps them.
            if (CurrentView != null && CurrentView is PrivateUserProfileView existedView)
            {
                view = existedView;
            }
            else
            {
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent, 0);

                view = (PrivateUserProfileView)inflater.Inflate(
                    CyleRa.Social.Droid.Resource.Layout.layout_profile_private_view, ContentView, false);
                view.LayoutParameters = layoutParams;
            }

            ViewBindingHelper.Bind(view, ProfileViewModel);

            SetView(view);
        }


        protected virtual void UpdateProfileActionButton()
        {
            // Enabled state, text and visibility all come from the view model, so this runs after
            // every profile or relationship change.
            ProfileActionButton.Enabled = ProfileViewModel.ProfileActionEnabled;
            ProfileActionButton.Text = ProfileViewModel.ProfileActionText;

            SetProfileActionButtonHidden(!ProfileViewModel.ProfileActionVisible, true, 0.3f);
        }

        protected virtual void UpdateMenuProfileActions()
        {
            // The menu is enabled only while MenuProfileActions is non-null. Invalidating it makes
            // the system call OnPrepareOptionsMenu again, which rebuilds the items.
            var setHasOptionMenu = !(ProfileViewModel.MenuProfileActions == null);
            HasOptionsMenu = setHasOptionMenu;
            Activity?.InvalidateOptionsMenu();
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            base.OnPrepareOptionsMenu(menu);
            OnMoreActionsEvent(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;

            // Item ids are list indexes assigned in OnMoreActionsEvent, so the third action has id
            // 2. Ids at or past Count, such as toolbar items, go to the base handler.
            if (ProfileViewModel.MenuProfileActions != null && id < ProfileViewModel.MenuProfileActions.Count)
            {
                var action = ProfileViewModel.MenuProfileActions[id];
                action.OnClick?.Invoke();

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }


        protected virtual void OnMoreActionsEvent(IMenu menu)
        {
            if (ProfileViewModel.MenuProfileActions != null && menu != null)
            {
                // The menu is cleared first so that each preparation rebuilds the items instead of
                // adding duplicates.
                menu.Clear();

                int order = 0;
                foreach (var action in ProfileViewModel.MenuProfileActions)
                {
                    // The id order++ equals the action's index (0, 1, 2, …), which
                    // OnOptionsItemSelected relies on.
                    menu.Add(0, order++, 0, action.TitleText);
                }
            }
        }

        protected override void OnProfileActionEvent(object sender, EventArgs e)
        {
            // Button taps go straight to the view model, which decides what the current action
            // does.
            ProfileViewModel.InvokeProfileAction();
        }

        public override void InvokeActionOnMainThread(Action action)
        {
            // When no Activity is attached, the action is dropped without running.
            Activity?.RunOnUiThread(action);
        }

        public virtual void OnError(object sender, Exception error)
        {
            InvokeActionOnMainThread(() =>
            {
                // Friend request failures get their own message; every other error shows the
                // general profile error.
                if (error is FriendRequestException)
                {
                    AlertUtil.ShowErrorMessage(this, Resource.FriendRequestError);
                }
                else
                {
                    AlertUtil.ShowErrorMessage(this, Resource.ProfileError);
                }
            });
        }

        public virtual void IsBusy(object sender, bool isBusy) => InvokeActionOnMainThread(() =>
        {
            // The busy state drives the pull-to-refresh spinner.
            SwipeRefresh.Refreshing = isBusy;
        });

        public virtual void OnSocialProfileReceived(SocialProfile socialProfile)
        {
            // The photo URL is worked out on the calling thread. A blank or null URL skips the
            // image load and leaves the current photo.
            var photoUrl = ProfilePhotoViewModel.GetProfilePhotoUrl(socialProfile);
            if (!string.IsNullOrWhiteSpace(photoUrl))
            {
                InvokeActionOnMainThread(() =>
                {
                    // The fade runs only on success, taking alpha from 0 to 1 over 300 ms. Into
                    // starts the load, so Success has to be attached before it.
                    var pending = ImageService.Instance.LoadUrl(photoUrl);

                    pending.Success(() =>
                        {
                            var animator = ObjectAnimator.OfFloat(UserPhotoView, "alpha", 0f, 1f);
                            animator.SetDuration(300);
                            animator.Start();
                        });
                    
                    pending.Into(UserPhotoView);
                });
            }

            InvokeActionOnMainThread(() =>
            {
                // IsPrivate chooses the layout; either way, the action button and menu are
                // refreshed afterwards.
                if (ProfileViewModel.IsPrivate)
                {
                    ShowPrivateView();
                }
                else
                {
                    ShowPublicView();
                }
                UpdateProfileActionButton();
                UpdateMenuProfileActions();
            });
        }


        public virtual void OnSocialProfileIsCurrentUser() => InvokeActionOnMainThread(() =>
        {
            // For the current user's own profile, only the toolbar title changes.
            Toolbar.Title = Resource.MyProfile;
        });

        public virtual void OnSocialProfileRelationshipChanged() => InvokeActionOnMainThread(() =>
        {
            // A relationship change refreshes the button and menu but keeps the layout that is
            // shown.
            UpdateProfileActionButton();
            UpdateMenuProfileActions();
        });
    }
}
