/*
 * Lets the user choose whether a round is public or private. The caller must set RoundIsPublic,
 * ToggleRoundPrivacy and CloseAction. The pending choice lives in SelectionIsPublic, which starts
 * from RoundIsPublic; tapping a container flips it and swaps the two checkbox images. Confirm
 * calls the toggle callback only when the choice differs from the starting value, and then always
 * closes. During setup each view lookup is null-checked, so a view missing from the layout is
 * skipped there.
 */
using System;

using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound
{
    public class PrivacyToggleFragment : BaseXFragment
    {
        /// <summary>
        /// Starting privacy of the round; as a required member it must be set in the object
        /// initializer.
        /// </summary>
        public required bool RoundIsPublic { get; set; }
        /// <summary>
        /// The choice not yet confirmed; the round itself changes only when ConfirmAction calls
        /// ToggleRoundPrivacy.
        /// </summary>
        protected bool SelectionIsPublic { get; set; }

        /// <summary>
        /// Takes no value, so it must flip the round's privacy; it is called at most once, and only
        /// when the choice differs, so one flip brings the round in line with the choice.
        /// </summary>
        public required Action ToggleRoundPrivacy { get; set; }
        public required Action CloseAction { get; set; }

        protected Button ConfirmBtn { get; set; }
        protected ImageView PrivateCheckbox { get; set; }
        protected ImageView PrivateLockImage { get; set; }
        protected ImageView PublicCheckbox { get; set; }
        protected ImageView PublicLockImage { get; set; }

        protected TextView PublicTitle { get; set; }
        protected TextView PublicDescription { get; set; }
        protected TextView PrivateTitle { get; set; }
        protected TextView PrivateDescription { get; set; }

        public ConstraintLayout PublicContainer { get; set; }
        public ConstraintLayout PrivateContainer { get; set; }

        protected Drawable FilledCheckbox { get; set; }
        protected Drawable EmptyCheckbox { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_modify_round_privacy_toggle, container, false);

            // Reset each time the view is built, so an earlier unconfirmed choice is dropped.
            SelectionIsPublic = RoundIsPublic;
            // Must run before the checkbox images are set below, since they use FilledCheckbox and
            // EmptyCheckbox.
            SetupDrawables();

            ConfirmBtn = view.FindViewById<Button>(Resource.Id.modifyRound_confirmBtn);
            if (ConfirmBtn != null)
            {
                ConfirmBtn.Text = TextResource.Confirm;
                ConfirmBtn.Click += ConfirmAction;
                ThemingUtil.ApplyStyle(ConfirmBtn, ControlStyle.Success, TextStyle.Bold);
            }

            PrivateCheckbox = view.FindViewById<ImageView>(Resource.Id.modifyRound_privateCheckbox);
            if (PrivateCheckbox != null)
            {
                // For example, with RoundIsPublic true the private checkbox is empty and the
                // public one, below, is filled.
                PrivateCheckbox.SetImageDrawable(RoundIsPublic ? EmptyCheckbox : FilledCheckbox);
            }

            PrivateLockImage = view.FindViewById<ImageView>(Resource.Id.modifyRound_privateLockImage);
            if (PrivateLockImage != null)
            {
                PrivateLockImage.SetImageResource(Resource.Drawable.lock_private_round_icon);
            }

            PublicCheckbox = view.FindViewById<ImageView>(Resource.Id.modifyRound_publicCheckbox);
            if (PublicCheckbox != null)
            {
                PublicCheckbox.SetImageDrawable(!RoundIsPublic ? EmptyCheckbox : FilledCheckbox);
            }

            PublicLockImage = view.FindViewById<ImageView>(Resource.Id.modifyRound_publicLockImage);
            if (PublicLockImage != null)
            {
                PublicLockImage.SetImageResource(Resource.Drawable.lock_public_round_icon);
            }

            PublicTitle = view.FindViewById<TextView>(Resource.Id.modifyRound_publicTitle);
            if (PublicTitle != null)
            {
                PublicTitle.Text = TextResource.PublicRound;
            }

            PublicDescription = view.FindViewById<TextView>(Resource.Id.modifyRound_publicDescription);
            if (PublicDescription != null)
            {
                PublicDescription.Text = TextResource.PublicDescription;
            }

            PrivateTitle = view.FindViewById<TextView>(Resource.Id.modifyRound_privateTitle);
            if (PrivateTitle != null)
            {
                PrivateTitle.Text = TextResource.PrivateRound;
            }

            PrivateDescription = view.FindViewById<TextView>(Resource.Id.modifyRound_privateDescription);
            if (PrivateDescription != null)
            {
                PrivateDescription.Text = TextResource.PrivateDescription;
            }

            PublicContainer = view.FindViewById<ConstraintLayout>(Resource.Id.modifyRound_publicContainer);
            if (PublicContainer != null)
            {
                PublicContainer.Clickable = true;
                // The whole container row is the tap target, not just the checkbox image.
                PublicContainer.Click += (sender, args) => { PublicTapAction(); };
            }

            PrivateContainer = view.FindViewById<ConstraintLayout>(Resource.Id.modifyRound_privateContainer);
            if (PrivateContainer != null)
            {
                PrivateContainer.Clickable = true;
                PrivateContainer.Click += (sender, args) => { PrivateTapAction(); };
            }

            return view;
        }

        protected virtual void SetupDrawables()
        {
            // Grab the sdk's drawable with a themed color
            var drawable = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_checkmark_checked);
            // SrcAtop paints theme_medium only where the drawable is already drawn, so the
            // checkmark keeps its shape and takes the theme color.
            var dimOverlayColor = new Color(ContextCompat.GetColor(Context, Resource.Color.theme_medium));
            // If the drawable can't be loaded, FilledCheckbox ends up null.
            if (drawable != null)
            {
                drawable.SetColorFilter(BlendModeColorFilterCompat.CreateBlendModeColorFilterCompat(dimOverlayColor.ToArgb(), BlendModeCompat.SrcAtop)); 
            }
            FilledCheckbox = drawable;

            EmptyCheckbox = ContextCompat.GetDrawable(Context, Resource.Drawable.ic_checkmark_unchecked);
        }

        protected virtual void ConfirmAction(object sender, EventArgs e)
        {
            // For example, the round is public and the user taps private: the choice is false,
            // which differs from true, so the toggle runs. Tapping private and then public again
            // leaves them equal, so nothing is toggled.
            if (RoundIsPublic != SelectionIsPublic)
            {
                ToggleRoundPrivacy();
            }

            // Runs whether or not anything changed.
            CloseAction();
        }

        protected virtual void PublicTapAction()
        {
            // Tapping the row that is already chosen does nothing.
            if (SelectionIsPublic)
            {
                return;
            }

            SelectionIsPublic = true;
            // Needs both checkbox views to have been found; unlike the setup code, these lines
            // don't check for null.
            PublicCheckbox.SetImageDrawable(FilledCheckbox);
            PrivateCheckbox.SetImageDrawable(EmptyCheckbox);
        }

        protected virtual void PrivateTapAction()
        {
            if (!SelectionIsPublic)
            {
                return;
            }

            SelectionIsPublic = false;
            // The mirror of PublicTapAction: the private row's checkbox is filled and the public
            // one's emptied.
            PublicCheckbox.SetImageDrawable(EmptyCheckbox);
            PrivateCheckbox.SetImageDrawable(FilledCheckbox);
        }
    }
}
