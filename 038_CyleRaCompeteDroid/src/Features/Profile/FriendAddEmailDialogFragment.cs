/*
 * Shows a dialog where the user types an email address to invite a friend. The static Show builds
 * the fragment with NewInstance, which stores the caller as the target fragment, then adds it in a
 * transaction. OnCreateView inflates the layout, and InititalizeView finds the views, fills the
 * texts and wires the buttons. Accept validates the trimmed, lowercased input. If it passes, the
 * address goes to the target, which must implement IFriendAddEmailAction, and the dialog closes;
 * if not, a shake-and-fade error animation plays. Cancel only closes.
 */
using System;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Social.Droid.Friends;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class FriendAddEmailDialogFragment : DialogFragment
    {
        protected TextView title;
        protected TextView message;
        protected EditText emailText;
        protected TextView btnAccept;
        protected TextView btnCancel;

        public string ViewTag => "FriendAddEmailDialogFragment";
        /// <summary>
        /// Null when no target was set or the target does not implement IFriendAddEmailAction; the
        /// Accept handler dereferences it without a check.
        /// </summary>
        protected IFriendAddEmailAction ViewManager => TargetFragment as IFriendAddEmailAction;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Inititalize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // A transparent window background lets the inflated layout's own shape show instead of
            // the default dialog frame, and a touch outside the dialog dismisses it.
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Transparent));
            Dialog.SetCanceledOnTouchOutside(true);

            var view = inflater.Inflate(Resource.Layout.friendAddEmailDialog, container, false);

            InititalizeView(view);

            return view;
        }

        protected virtual void Inititalize()
        {
        }

        protected virtual void InititalizeView(View view)
        {
            title = view.FindViewById<TextView>(Resource.Id.dialogFriendProfileTitle);
            message = view.FindViewById<TextView>(Resource.Id.friendAddEmailMessage);
            emailText = view.FindViewById<EditText>(Resource.Id.editTextView);
            btnAccept = view.FindViewById<TextView>(Resource.Id.btnAccept);
            btnCancel = view.FindViewById<TextView>(Resource.Id.btnCancel);

            title.Text = CommonText.InviteEmailTitle;
            btnAccept.Text = CommonText.InviteEmailActionBtn;

            // The description string is HTML, turned into a styled span in compact mode before it
            // is shown.
            ISpanned txtSpan = HtmlUtil.CreateHtmlSpan(CommonText.InviteEmailDescription, FromHtmlOptions.ModeCompact);
            message.TextFormatted = txtSpan;

            btnCancel.Click += (sender, e) =>
            {
                DismissAllowingStateLoss();
            };

            btnAccept.Click += (sender, e) =>
            {
                var text = emailText.Text.Trim().ToLower();
                var validator = new EmailValidator();
                if (validator.ValidateValue(text) == ValidationReason.Ok)
                {
                    ViewManager.AddFriendViaEmail(emailText.Text);
                    // DismissAllowingStateLoss lets the dialog close even if the activity has
                    // already saved its state.
                    DismissAllowingStateLoss();
                }
                else
                {
                    ShowErrorAnimation();
                }
            };
        }

        protected virtual void ShowErrorAnimation()
        {
            emailText.SetBackgroundResource(Resource.Drawable.inviteEmailBgError);
            // Each keyframe is AnimationPoint(v) = v·sin(v), so the horizontal offset swings by
            // those amounts. The last keyframe is AnimationPoint(0) = 0, which leaves the field at
            // its original position.
            var animator = ObjectAnimator.OfFloat(emailText, "translationX", AnimationPoint(54.6f), AnimationPoint(45.8f), AnimationPoint(36), AnimationPoint(26.9f), AnimationPoint(17.1f),
                AnimationPoint(7.97f), AnimationPoint(4.82f), AnimationPoint(2.3f), AnimationPoint(0f));
            // Opacity runs 0 → 1 → 0 over the same 1000 ms, so the end handler must set alpha back
            // to 1 or the field would stay invisible.
            var alphaAnimator = ObjectAnimator.OfFloat(emailText, "alpha", 0f, 1f, 0f);

            var set = new AnimatorSet();
            set.PlayTogether(animator, alphaAnimator);
            set.SetDuration(1000);
            // Restores the normal background that was swapped for the error one at the start of
            // the animation.
            set.AnimationEnd += (sender, e) =>
            {
                emailText.SetBackgroundResource(Resource.Drawable.inviteEmailBg);
                emailText.Alpha = 1f;
            };
            set.Start();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public static FriendAddEmailDialogFragment Show(FragmentManager fm, Fragment targetFragment)
        {
            var dialogFragment = NewInstance(targetFragment);
            // Without a manager the fragment is returned but never added, so the caller gets an
            // instance that is not shown.
            if (fm == null)
            {
                Console.WriteLine("FragmentManager null in FriendAddEmailDialogFragment.Show");
                return dialogFragment;
            }

            fm.BeginTransaction()
                .Add(dialogFragment, dialogFragment.ViewTag)
                .CommitAllowingStateLoss();

            return dialogFragment;
        }

        public static FriendAddEmailDialogFragment NewInstance(Fragment targetFragment)
        {
            var f = new FriendAddEmailDialogFragment();
            f.SetTargetFragment(targetFragment, 0);

            return f;
        }

        /// <summary>
        /// Multiplies the value by its sine, taking the value as radians, and casts the double
        /// result back to float.
        /// </summary>
        protected virtual float AnimationPoint(float value) => ((float)(value * Math.Sin(value)));
    }
}
