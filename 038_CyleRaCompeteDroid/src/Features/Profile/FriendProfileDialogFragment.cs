/*
 * Shows a popup with a friend's photo, name, location, invite status and two buttons. The data
 * comes from the target fragment set by NewInstance, which must implement
 * IProfileDialogFragmentData. OnCreate copies the FriendItem values into fields, or dismisses at
 * once if there is no FriendDetailPopUp. OnCreateView then inflates the layout, and
 * InititalizeView binds those fields and wires the clicks. The action button runs the item's main
 * action, tapping the photo opens the full profile for friends not added by email, and the close
 * controls just dismiss.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Social.Droid.Friends;
using CyleRa.Social.ViewModels.Friends;
using CyleRa.Social.ViewModels.Friends.DataWrappers;
using Cylera.AmazingViews.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Social.Model;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendProfileDialogFragment : DialogFragment
    {
        /// <summary>
        /// These values are copied from the FriendItem in Inititalize. They are not written to the
        /// saved-state bundle and are read again from the target whenever OnCreate runs.
        /// </summary>
        protected long profileId;
        protected string photoUrl;
        protected string status;
        protected ReservationInviteStatus? statusObj;
        protected string name;
        protected string nameInitials;
        protected string address;

        protected RelativeLayout imageContainer;
        protected ImageView imgClose;
        protected ImageView imgProfile;
        protected TextCircleView circleViewProfile;
        protected ImageView imgStatus;
        protected TextView statusText;
        protected TextView nameText;
        protected TextView addressText;
        protected TextView btnClose;
        protected TextView btnAction;

        public string ViewTag => "FriendProfileDialogFragment";

        /// <summary>
        /// Null when the target is missing, does not implement the interface, or has no popup data;
        /// every later step depends on this being non-null.
        /// </summary>
        protected FriendDetailPopUp FriendDetailPopUp => ViewManager?.FriendDetailPopUp;
        protected IProfileDialogFragmentData ViewManager => TargetFragment as IProfileDialogFragmentData;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Inititalize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            Dialog.SetCanceledOnTouchOutside(true);

            // A null return leaves the dialog without content, which matches the dismissal already
            // queued in Inititalize.
            if (FriendDetailPopUp == null)
                return null;

            var view = inflater.Inflate(Resource.Layout.friendProfileDialog, container, false);

            InititalizeView(view);

            return view;
        }

        protected virtual void InititalizeView(View view)
        {
            imageContainer = view.FindViewById<RelativeLayout>(Resource.Id.imageContainer);
            imgClose = view.FindViewById<ImageView>(Resource.Id.imgClose);
            imgProfile = view.FindViewById<ImageView>(Resource.Id.imgProfile);
            circleViewProfile = view.FindViewById<TextCircleView>(Resource.Id.TextCircle);
            imgStatus = view.FindViewById<ImageView>(Resource.Id.imgStatus);
            statusText = view.FindViewById<TextView>(Resource.Id.statusText);
            nameText = view.FindViewById<TextView>(Resource.Id.nameText);
            addressText = view.FindViewById<TextView>(Resource.Id.addressText);
            btnClose = view.FindViewById<TextView>(Resource.Id.btnCancel);
            btnAction = view.FindViewById<TextView>(Resource.Id.btnAccept);

            nameText.Text = name;
            addressText.Text = address;

            AddImageProfile();
            AddStatusImage();
            // Only whether Action1btnColor has a value is checked. With no value the button gets a
            // red-bordered style, and an email invite also hides it; with a value the plain white
            // background is used.
            if (!FriendDetailPopUp.Action1btnColor.HasValue)
            {
                if (FriendDetailPopUp.FriendItem?.IsByEmail ?? false)
                {
                    btnAction.Visibility = ViewStates.Gone;
                }
                btnAction.SetBackgroundResource(Resource.Drawable.btnWhiteBordersRed);
            }
            else
            {
                btnAction.SetBackgroundResource(Resource.Drawable.buttonWhite);
            }

            // The button captions come from the popup data, so the same dialog serves different
            // actions.
            btnAction.Text = FriendDetailPopUp.Btn1Text;
            btnClose.Text = FriendDetailPopUp.Btn2Text;


            btnAction.Click += (a, c) =>
            {
                // Runs whatever main action the FriendItem defines, then closes the dialog.
                FriendDetailPopUp.FriendItem.InvokeMainAction();
                DismissAllowingStateLoss();
            };

            imageContainer.Click += (a, c) =>
            {
                // A missing popup or item is treated like an email entry through the ?? true, so
                // the tap does nothing. Only a known non-email friend opens the profile.
                if (!(FriendDetailPopUp?.FriendItem?.IsByEmail ?? true))
                {
                    FriendDetailPopUp.FriendItem.ShowFriendProfile();
                    DismissAllowingStateLoss();
                }
            };

            btnClose.Click += (a, c) =>
            {
                DismissAllowingStateLoss();
            };

            imgClose.Click += (a, c) =>
            {
                DismissAllowingStateLoss();
            };
        }

        protected virtual void AddImageProfile()
        {
            // Clears the image and shows the initials first, so something is visible while the
            // photo loads.
            imgProfile.SetImageBitmap(null);
            circleViewProfile.SetValue(nameInitials);
            circleViewProfile.Visibility = ViewStates.Visible;

            ImageService.Instance.LoadUrl(photoUrl)
                        .Success(() =>
                        {
                            // If the fragment is no longer attached to an activity,
                            // InvokeActionOnMainThread drops the action and the circle keeps its
                            // current visibility.
                            InvokeActionOnMainThread(() => circleViewProfile.Visibility = ViewStates.Gone);
                        })
                        .Error((obj) =>
                        {
                            InvokeActionOnMainThread(() => circleViewProfile.Visibility = ViewStates.Visible);
                        })
                        .Transform(new CircleTransformation())
                        .Into(imgProfile);
        }

        protected virtual void AddStatusImage()
        {
            imgStatus.Visibility = ViewStates.Visible;
            // statusObj is nullable, and null falls through to default, which hides the badge and
            // shows the request-friend text. For example, Invited gives a yellow circle, a clock
            // icon and the pending text.
            switch (statusObj)
            {
                case ReservationInviteStatus.Accepted:
                    imgStatus.SetBackgroundResource(Resource.Drawable.greenCircleBg);
                    imgStatus.SetImageResource(Resource.Drawable.whiteCheck);
                    statusText.Text = Context.GetString(Resource.String.status_confirmed);
                    break;
                case ReservationInviteStatus.Declined:
                    imgStatus.SetBackgroundResource(Resource.Drawable.redCircleBg);
                    imgStatus.SetImageResource(Resource.Drawable.exclamation);
                    statusText.Text = Context.GetString(Resource.String.status_declined);
                    break;
                case ReservationInviteStatus.Invited:
                    imgStatus.SetBackgroundResource(Resource.Drawable.yellowCircleBg);
                    imgStatus.SetImageResource(Resource.Drawable.clock);
                    statusText.Text = Context.GetString(Resource.String.status_pending);
                    break;
                default:
                    imgStatus.SetImageBitmap(null);
                    imgStatus.Visibility = ViewStates.Gone;
                    statusText.Text = Context.GetString(Resource.String.request_friend);
                    break;
            }
        }

        protected virtual void Inititalize()
        {
            if (FriendDetailPopUp == null)
            {
                // Dismissal is queued, so OnCreateView may still run afterwards; it then returns
                // no view.
                DismissAllowingStateLoss();
                return;
            }

            // Read once when the fragment is created, so later changes to the FriendItem do not
            // reach an open dialog.
            photoUrl = FriendDetailPopUp?.FriendItem.UserImageUrl;
            statusObj = FriendDetailPopUp?.FriendItem.InviteStatus;
            name = FriendDetailPopUp?.FriendItem.FullName;
            nameInitials = FriendDetailPopUp?.FriendItem.FullNameInitials;
            address = FriendDetailPopUp?.FriendItem.FormattedLocation;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public static FriendProfileDialogFragment Show(FragmentManager fragmentManager, Fragment targetFragment)
        {
            var dialogFragment = NewInstance(targetFragment);
            // Without a manager the fragment is returned unshown, and the event is reported as an
            // exception as well as written to the console.
            if (fragmentManager == null)
            {
                Console.WriteLine("FragmentManager null in FriendProfileDialogFragment.Show");
                ReportingUtil.ReportException(new Exception($"fragmentManager null in FriendProfileDialogFragment.Show"));
                return dialogFragment;
            }
            // CommitAllowingStateLoss lets the dialog be added even after the activity has saved
            // its state.
            fragmentManager.BeginTransaction()
                .Add(dialogFragment, dialogFragment.ViewTag)
                .CommitAllowingStateLoss();

            return dialogFragment;
        }

        public static FriendProfileDialogFragment NewInstance(Fragment targetFragment)
        {
            var f = new FriendProfileDialogFragment();
            f.SetTargetFragment(targetFragment, 0);

            return f;
        }

        /// <summary>
        /// Activity is null once the fragment is detached; the pattern check then returns without
        /// running the action.
        /// </summary>
        public virtual void InvokeActionOnMainThread(Action action)
        {
            if (Activity is not Android.App.Activity act)
                return;

            ActivityUtil.RunActionOnUiThread(act, action);
        }
    }
}
