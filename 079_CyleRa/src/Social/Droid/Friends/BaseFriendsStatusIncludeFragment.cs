/*
 * Base fragment for the invite-status section of a reservation. It reads reservation settings from
 * its arguments, builds a FriendsStatusIncludeViewModel with this fragment as its view manager,
 * and renders what the view model reports. The order is OnCreate (arguments, then view model
 * setup, which reads the subclass's ServiceProvider), then OnCreateView (inflate and look up every
 * view), then OnStart, which calls Load on each start. IsBusy, OnResult, OnErrorMessage and
 * OnUserNotAuthenticatedError update the loading, content and error areas, and subclasses supply
 * navigation through the abstract methods.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.Social.Droid;
using CyleRa.Social.Droid.Friends.Adapters;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.Friends;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using System;
using CyleRa.Social.ViewModels.Base;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.Droid.Friends
{
    public abstract class BaseFriendsStatusIncludeFragment : BaseSocialModuleFragment, IFriendsStatusIncludeViewManager, IBaseSocialViewManager, IProfileDialogFragmentData
    {
        protected FriendsStatusIncludeViewModel viewModel;

        protected LinearLayout container;

        protected RecyclerView recyclerView;

        protected LinearLayoutManager layoutManager;

        protected TextView title;

        protected TextView description1;

        protected TextView link;

        protected TextView description2;

        protected TextView actionButton;

        protected LinearLayout guestView;

        protected TextView guestDescription;

        protected TextView guestLink;

        protected ImageView guestImage;

        protected Cylera.AmazingViews.Droid.TextCircleView guestTextCircle;

        protected RelativeLayout containerLoading;

        protected LinearLayout containerError;

        protected TextView messageError;

        /// <summary>
        /// Run by the action button. OnResult sets it from the view model only when the button is
        /// enabled and sets it to null otherwise.
        /// </summary>
        protected Action btnAction;

        /// <summary>
        /// Read by SetupViewmodel during OnCreate, so a subclass must be able to return it before
        /// any view exists.
        /// </summary>
        protected abstract IFriendsStatusIncludeServiceProvider ServiceProvider { get; }

        public long ReservationId { get; protected set; }

        public int InviteBeforeHours { get; protected set; }

        public int InvitesQueryCount { get; protected set; }

        public int MaxInvitesCount { get; protected set; }

        public bool IsAllowedToShowAutoPopUp { get; protected set; }

        public FriendDetailPopUp FriendDetailPopUp { get; set; }
        
        /// <summary>
        /// The getter is protected and the setter public, so outside code can assign the action but
        /// only this class and its subclasses can read it.
        /// </summary>
        public abstract Action RefreshCellAction { protected get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without arguments every setting keeps its default of 0 or false, and a missing key
            // likewise reads back from the Bundle as 0 or false.
            if (Arguments != null)
            {
                ReservationId = Arguments.GetLong("ReservationId");
                InviteBeforeHours = Arguments.GetInt("InviteBeforeHours");
                InvitesQueryCount = Arguments.GetInt("InvitesQueryCount");
                MaxInvitesCount = Arguments.GetInt("MaxInvitesCount");
                IsAllowedToShowAutoPopUp = Arguments.GetBoolean("IsAllowedToShowAutoPopUp");
            }

            // Built here, before any view exists, so viewModel is ready by the time OnStart calls
            // Load.
            SetupViewmodel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_friend_status_include, container, false);
            SetupView(view);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs on every start, so returning to the screen reloads the section.
            viewModel.Load();
        }

        protected virtual void SetupViewmodel()
        {
            viewModel = new FriendsStatusIncludeViewModel(this, ServiceProvider);
            viewModel.Initialize();
        }

        protected virtual void SetupView(View view)
        {
            container = view.FindViewById<LinearLayout>(Resource.Id.container);

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // The status cells are laid out left to right in one horizontal row.
            layoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Horizontal, false);
            recyclerView.SetLayoutManager(layoutManager);

            title = view.FindViewById<TextView>(Resource.Id.title);
            description1 = view.FindViewById<TextView>(Resource.Id.description_1);
            link = view.FindViewById<TextView>(Resource.Id.link);
            description2 = view.FindViewById<TextView>(Resource.Id.description_2);
            actionButton = view.FindViewById<TextView>(Resource.Id.action_button);
            guestView = view.FindViewById<LinearLayout>(Resource.Id.guest_view);
            guestImage = view.FindViewById<ImageView>(Resource.Id.image_guest);
            guestTextCircle = view.FindViewById<Cylera.AmazingViews.Droid.TextCircleView>(Resource.Id.text_circle_view_guest);
            guestDescription = view.FindViewById<TextView>(Resource.Id.guest_description);
            guestLink = view.FindViewById<TextView>(Resource.Id.guest_link);
            containerLoading = view.FindViewById<RelativeLayout>(Resource.Id.container_loading);
            containerError = view.FindViewById<LinearLayout>(Resource.Id.container_error);
            messageError = view.FindViewById<TextView>(Resource.Id.error_messages);

            // The button makes itself unclickable before it runs the action, so repeated taps
            // cannot run it twice. It becomes clickable again only when OnResult runs with ShowBtn
            // true.
            actionButton.Click += (a, b) =>
            {
                actionButton.Clickable = false;
                btnAction?.Invoke();
            };

            link.Clickable = true;
            link.Click += (a, b) =>
            {
                // The action is read from the view model at tap time, so it follows whatever the
                // latest load set.
                viewModel.SubDescriptionAction?.Invoke();
            };
        }

        public abstract void ShowFindFriends();
        public abstract void ViewOrModifyInvites(bool isSplitPayment, long reservationId, bool isUserInteracting);
        public abstract void ShowProfile(ProfileDetails profile);
        public abstract void ShowHowItWorks();
        public abstract void ShowWriteReview(long courseId, long reviewId);
        
        public void IsBusy(object sender, bool isBusy)
        {
            if (isBusy)
            {
                containerLoading.Visibility = Android.Views.ViewStates.Visible;
                // The container height is 0 before the first layout pass, and then the overlay
                // keeps its own layout height. Otherwise the overlay matches the content; for
                // example, a 240 pixel container gives a 240 pixel overlay.
                if (container.Height > 0)
                {
                    containerLoading.LayoutParameters.Height = container.Height;
                }
            }
            else
            {
                containerLoading.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        public void OnErrorMessage(string message)
        {
            containerError.Visibility = Android.Views.ViewStates.Visible;
            messageError.Text = message;
        }

        public void OnResult()
        {
            title.Visibility = (viewModel.ShowTitle) ? ViewStates.Visible : ViewStates.Gone;
            description1.Visibility = (viewModel.ShowDescription) ? ViewStates.Visible : ViewStates.Gone;
            link.Visibility = (viewModel.ShowSubDescription) ? ViewStates.Visible : ViewStates.Gone;
            recyclerView.Visibility = (viewModel.ShowList) ? ViewStates.Visible : ViewStates.Gone;
            description2.Visibility = (viewModel.ShowDetails) ? ViewStates.Visible : ViewStates.Gone;
            actionButton.Visibility = (viewModel.ShowBtn) ? ViewStates.Visible : ViewStates.Gone;
            // Clickable follows ShowBtn here; the BtnEnabled branch below may turn it off again.
            actionButton.Clickable = viewModel.ShowBtn;
            guestView.Visibility = (viewModel.ShowInviteeView) ? ViewStates.Visible : ViewStates.Gone;
            guestLink.Visibility = (viewModel.ShowInviteeSubDescription) ? ViewStates.Visible : ViewStates.Gone;

            title.TextFormatted = HtmlUtil.CreateHtmlSpan(viewModel.Title, FromHtmlOptions.ModeCompact);
            // Newlines become <br /> tags so line breaks survive HTML parsing, and a null
            // description becomes an empty span. The title gets no such replacement.
            var descHtml = viewModel.Description?.Replace("\n", "<br />") ?? "";
            var description1Html = HtmlUtil.CreateHtmlSpan(descHtml, FromHtmlOptions.ModeCompact);
            description1.TextFormatted = description1Html;
            link.Text = viewModel.SubDescription;

            // A new adapter is made for every result, so the list shows viewModel.Items as it is
            // at that moment. An empty or null list shows the placeholder cell.
            recyclerView.SetAdapter(new FriendStatusAdapter(viewModel.Items));

            var detailsHtml = viewModel.Details?.Replace("\n", "<br />") ?? "";
            var description2Html = HtmlUtil.CreateHtmlSpan(detailsHtml, FromHtmlOptions.ModeCompact);
            description2.TextFormatted = description2Html;

            actionButton.Text = viewModel.BtnText;


            var guestDescriptionHtml = viewModel.InviteeDescription?.Replace("\n", "<br />") ?? "";
            var inviteeDescriptionHtml = HtmlUtil.CreateHtmlSpan(guestDescriptionHtml, FromHtmlOptions.ModeCompact);
            guestDescription.TextFormatted = inviteeDescriptionHtml;
            guestLink.Text = viewModel.InviteeSubDescription;
            AddInviterImage();

            // btnAction is set only when the button is enabled. A disabled result clears it and
            // makes the button not clickable. The disabled look is set here
            // and never reset to the enabled look.
            if (viewModel.BtnEnabled)
            {
                btnAction = viewModel.BtnAction;
            }
            else
            {
                btnAction = null;
                actionButton.Clickable = false;
                actionButton.SetBackgroundResource(Resource.Drawable.sh_primary_button_disable);
            }

            // The content container is shown only here, once a result has been rendered.
            container.Visibility = ViewStates.Visible;
        }

        protected virtual void AddInviterImage()
        {
            // Initials are set and the old bitmap cleared before the URL check. With no inviter
            // picture the method returns early, and the initials circle keeps whatever visibility
            // it already had.
            guestTextCircle.SetValue(viewModel.InviteeInitials);
            guestImage.SetImageBitmap(null);

            if (string.IsNullOrWhiteSpace(viewModel?.InviterProfile?.UserImageUrl))
            {
                return;
            }

            // Success hides the initials and an error shows them. Both changes go through
            // InvokeActionOnMainThread because the image loader's callbacks run them.
            ImageService.Instance.LoadUrl(viewModel.InviterProfile.UserImageUrl)
                .Success(() =>
                {
                    InvokeActionOnMainThread(() =>
                    {
                        guestTextCircle.Visibility = ViewStates.Gone;
                    });
                })
                .Error(e =>
                {
                    InvokeActionOnMainThread(() =>
                    {
                        guestTextCircle.Visibility = ViewStates.Visible;
                    });
                })
                .Transform(new CircleTransformation()).Into(guestImage);
        }

        public void OnUserNotAuthenticatedError()
        {
            containerError.Visibility = ViewStates.Visible;
            // Uses the same error area as OnErrorMessage, with the shared login-needed text.
            messageError.Text = CommonText.LoginNeeded;
        }

        public void ShowItemDetails(FriendDetailPopUp popUp)
        {
            // Stored before the dialog is shown. The dialog receives this fragment as its
            // IProfileDialogFragmentData and can read FriendDetailPopUp from it.
            FriendDetailPopUp = popUp;

            FriendProfileDialogFragment.Show(FragmentManager, this);
        }
    }
}
