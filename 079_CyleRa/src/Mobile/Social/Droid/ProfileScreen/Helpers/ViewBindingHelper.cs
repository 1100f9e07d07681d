/*
 * Copies profile view-model data into the Android profile views, with one Bind overload for each
 * view type. Every read goes through null-conditional access, so a null view model, profile or
 * address leaves text fields null rather than throwing, though the view itself must not be null.
 * Some fields are set only when the view exposes them as non-null. The public profile overload
 * also makes the friend, average score and rounds labels clickable, routes their taps to
 * view-model navigation methods, colours them by clickability and shows or hides section
 * containers depending on which profile data is present.
 */
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Mobile.Social.Droid.Util;
using CyleRa.Social.ViewModels.ProfileScreen;
using PlayStyle = Cylera.Social.Model.PlayStyle;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Helpers
{
    public static class ViewBindingHelper
    {
        // Client Profile
        public static void Bind(CustomerProfileView profileView, CustomerProfileViewModel viewModel)
        {
            // The address fields below chain through Address as well, so a profile without an
            // address leaves those fields empty.
            var userProfile = viewModel?.Profile;

            profileView.FirstNameField.Text = userProfile?.FirstName;
            profileView.LastNameField.Text = userProfile?.LastName;
            profileView.EmailAddressField.Text = userProfile?.EmailAddress;
            profileView.PhoneNumberField.Text = userProfile?.PhoneNumber;
            profileView.DateOfBirthField.Text = viewModel?.DateOfBirth;
            profileView.UsernameField.Text = userProfile?.Username;
            profileView.AddressLine1Field.Text = userProfile?.Address?.Line1;
            profileView.CityField.Text = userProfile?.Address?.City;
            profileView.PostalCodeField.Text = userProfile?.Address?.PostalCode;

            // The fields from here on may be null on a given view and are filled only when
            // present; the fields above are assumed to exist.
            if (profileView.GenderField != null)
            {
                profileView.GenderField.Text = viewModel?.Gender;
            }
            if (profileView.CountryField != null)
            {
                profileView.CountryField.Text = userProfile?.Address?.Country;
            }
            if (profileView.StateProvinceField != null)
            {
                profileView.StateProvinceField.Text = userProfile?.Address?.StateProvinceCode;
            }
            if (profileView.GolfHandicapField != null)
            {
                profileView.GolfHandicapField.Text = viewModel?.Handicap;
            }
        }

        // Social Profile
        public static void Bind(SocialProfileView profileView, SocialProfileViewModel viewModel)
        {
            // The about-me text reads the profile through the view model directly, while the play
            // style below uses this local; both give null when either is missing.
            var profile = viewModel?.Profile;

            profileView.AboutMeField.Text = viewModel?.Profile?.Biography;
            profileView.AverageScoreField.Text = viewModel?.AverageScore;

            if (profileView.SkillLevelField != null)
            {
                profileView.SkillLevelField.Text = viewModel?.SkillLevel;
            }
            if (profileView.GolfFrequencyField != null)
            {
                profileView.GolfFrequencyField.Text = viewModel?.GolfFrequency;
            }

            profileView.PlayStyleOptionsView.SetPlayStyle(profile?.PlayStyle);
        }

        // Public Profile
        public static void Bind(PublicUserProfileView profileView, PublicProfileViewModel viewModel)
        {
            var profile = viewModel?.Profile;

            profileView.NameLabel.Text = viewModel?.Name;
            // The badge shows only when IsSubscriptionActive is exactly true; a null view model
            // counts as false and hides it.
            profileView.BadgeImageView.Visibility = (viewModel?.IsSubscriptionActive == true) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            profileView.LocationLabel.Text = viewModel?.Location;
            profileView.UsernameLabel.Text = profile?.NickName;
            profileView.AboutMeLabel.Text = profile?.Biography;
            profileView.SkillLevelLabel.Text = viewModel?.SkillLevel;
            profileView.GolfFrequencyLabel.Text = viewModel?.GolfFrequency;
            profileView.BestRoundScoredLabel.Text = viewModel?.BestRoundScored;
            profileView.PlayStyleOptionsView.SetPlayStyle(profile?.PlayStyle);
            profileView.FooterLabel.Text = viewModel?.FooterText;

            int enabledColorId = Resource.Color.control_normal;
            int disabledColorId = Resource.Color.grey_600;
            // Picks control_normal for clickable labels and grey_600 otherwise, so it must run
            // after the label's Clickable flag has been set.
            void SetOpenButtonTextColor(Android.Widget.TextView textView)
            {
                var textColor = textView.Context.GetColorStateList(textView.Clickable ? enabledColorId : disabledColorId);
                textView.SetTextColor(textColor);
            }

            profileView.FriendCountLabel.Text = viewModel?.FriendCount;
            // A null view model or a null tappable flag falls back to false, making the label not
            // clickable.
            profileView.FriendCountLabel.Clickable = viewModel?.FriendCountTappable ?? false;
            // The handler captures viewModel; if it is null, a tap does nothing.
            profileView.OnFriendCountTapped = () => viewModel?.TryOpenFriendList();
            SetOpenButtonTextColor(profileView.FriendCountLabel);

            profileView.AverageScoreLabel.Text = viewModel?.AverageScore;
            profileView.AverageScoreLabel.Clickable = viewModel?.AverageScoreTappable ?? false;
            profileView.OnAverageScoreTapped = () => viewModel?.TryOpenScorecards();
            SetOpenButtonTextColor(profileView.AverageScoreLabel);

            profileView.RoundPlayCountLabel.Text = viewModel?.RoundsPlayed;
            profileView.RoundPlayCountLabel.Clickable = viewModel?.RoundsPlayedTappable ?? false;
            profileView.OnRoundPlayCountTapped = () => viewModel?.TryOpenReservationHistory();
            SetOpenButtonTextColor(profileView.RoundPlayCountLabel);

            // Maps a hidden flag to Gone and anything else to Visible; for example, a profile with
            // no SkillLevel hides the whole skill level container.
            Android.Views.ViewStates ShowIfNotHidden(bool hidden) => hidden ? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;
            profileView.SkillLevelContainerView.Visibility = ShowIfNotHidden(profile?.SkillLevel == null);
            profileView.GolfFrequencyContainerView.Visibility = ShowIfNotHidden(profile?.GolfFrequency == null);
            // Passing true means the best round container is hidden on every bind, even though its
            // label text was set above.
            profileView.BestRoundScoredContainerView.Visibility = ShowIfNotHidden(true);
            profileView.PlayStyleContainerView.Visibility = ShowIfNotHidden(profile?.PlayStyle == null);
            // Reads the footer label's text as set earlier in this method, so the footer text must
            // be assigned before this line.
            profileView.FooterContainerView.Visibility = ShowIfNotHidden(string.IsNullOrEmpty(profileView.FooterLabel.Text));
        }

        /// <summary>
        /// The private profile view gets only the display name.
        /// </summary>
        public static void Bind(PrivateUserProfileView profileView, PublicProfileViewModel viewModel)
        {
            var profile = viewModel?.Profile;
            profileView.NameLabel.Text = viewModel?.Name;
        }
    }
}
