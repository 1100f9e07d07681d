/*
 * Pushes a CoursePlayLandingViewModel onto a CoursePlayLandingView. It copies the model's texts
 * and enabled flags, wires its two actions to the view's buttons, picks title colors by
 * competition mode, and shows the user's initials until a profile photo loads. Every field is
 * written on each call, so rebinding the same view with a new model leaves nothing behind from the
 * previous one.
 */
using Android.Graphics;
using Android.Views;
using FFImageLoading;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.CoursePlay.Views;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Util
{
    public static class ViewBindingHelper
    {
        public static void Bind(this CoursePlayLandingView view, CoursePlayLandingViewModel viewModel)
        {
            view.HandicapLabel.Text = viewModel.HandicapText;
            view.UserNameLabel.Text = viewModel.NameText;
            view.Field1NameLabel.Text = viewModel.Field1NameText;
            view.Field2NameLabel.Text = viewModel.Field2NameText;
            view.Field3NameLabel.Text = viewModel.Field3NameText;
            view.Field1ValueLabel.Text = viewModel.Field1ValueText;
            view.Field2ValueLabel.Text = viewModel.Field2ValueText;
            view.Field3ValueLabel.Text = viewModel.Field3ValueText;

            view.TitleTextLabel.Text = viewModel.RoundLabelText;
            view.SubtitleTextLabel.Text = viewModel.RoundInfoText;

            // The view's click handlers call these delegates when tapped, so replacing them here
            // is enough to rebind the buttons.
            view.PrimaryAction = viewModel.PerformPrimaryAction;
            view.SecondaryAction = viewModel.PerformSecondaryAction;

            view.PrimaryActionButton.Enabled = viewModel.PrimaryActionEnabled;
            view.SecondaryActionButton.Enabled = viewModel.SecondaryActionEnabled;
            view.PrimaryActionButton.Text = viewModel.PrimaryActionText;
            view.SecondaryActionButton.Text = viewModel.SecondaryActionText;

            // Scoring competitions get black text on a white band; everything else gets white text
            // on a transparent background.
            view.TitleTextLabel.SetBackgroundColor(viewModel.IsScoringCompetition ? Color.White : Color.Transparent);
            view.TitleTextLabel.SetTextColor(viewModel.IsScoringCompetition ? Color.Black : Color.White);

            // The old photo is cleared and the initials are shown before loading, so a blank URL
            // or a failed load leaves the initials visible.
            view.UserPhotoView.SetImageDrawable(null);
            view.UserInitialsView.Visibility = ViewStates.Visible;
            view.UserInitialsView.SetValue(viewModel.InitialsText);

            if (!string.IsNullOrWhiteSpace(viewModel.UserPhotoUrl))
            {
                ImageService.Instance
                        .LoadUrl(viewModel.UserPhotoUrl)
                        .Success(() => setUserInitialsViewVisibility(true))
                        .Error(e => setUserInitialsViewVisibility(false))
                        .Into(view.UserPhotoView);
            }

            // true hides the initials because the photo loaded; false shows them. The change is
            // wrapped in RunOnUiThread so it happens on the UI thread, whichever thread the loader
            // calls back on.
            void setUserInitialsViewVisibility(bool hidden)
            {
                ThreadingUtil.RunOnUiThread(() =>
                {
                    view.UserInitialsView.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
                });
            }
        }
    }
}
