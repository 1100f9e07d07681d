/*
 * Edits the social profile section in the course app. Services and a validation service come from
 * the Locator. Once the view exists, the fields get dark styles, and each spinner's shown item is
 * restyled whenever a selection changes. The spinner handlers are added in SetStyles and removed
 * in OnDestroy. Play-style options are restyled when the profile arrives, on the main thread, and
 * again whenever the play style changes.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Business.Services.ProfileScreen;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using ActivityUtil = CyleRa.Droid.Util.ActivityUtil;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class SocialProfileEditFragment : BaseSocialProfileEditFragment
    {
        private Toolbar toolbar;
        private Button cancel;
        private Button save;

        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();

        /// <summary>
        /// Asks the Locator for SocialProfileValidationApiErrorService and returns it as a
        /// SocialProfileValidationService.
        /// </summary>
        protected override SocialProfileValidationService ValidationService => Locator.Get<SocialProfileValidationApiErrorService>();

        public static SocialProfileEditFragment NewInstance()
        {
            return new SocialProfileEditFragment();
        }

        public override void OnNotAuthenticated()
        {
        }

        /// <summary>
        /// Buttons and toolbar must be found before SetStyles, which styles them.
        /// </summary>
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            cancel = view.FindViewById<Button>(Resource.Id.cancel);
            save = view.FindViewById<Button>(Resource.Id.save);
            SetStyles();
        }

        private void SetStyles()
        {
            EditingView.AboutMeField.SetDarkStyle();
            EditingView.AverageScoreField.SetDarkStyle();
            EditingView.SkillLevelField.SetDarkStyle();
            EditingView.GolfFrequencyField.SetDarkStyle();
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
            // Both spinners share one handler; OnDestroy removes these same subscriptions.
            EditingView.SkillLevelSpinner.ItemSelected += OnItemSelected;
            EditingView.GolfFrequencySpinner.ItemSelected += OnItemSelected;
            ButtonStyles.SetInversePrimaryStyleWithBorder(cancel);
            ButtonStyles.SetPrimaryStyle(save);
        }

        public override void OnSocialProfileReceived(SocialProfile socialProfile)
        {
            base.OnSocialProfileReceived(socialProfile);
            // The profile may arrive off the main thread, so the options view is styled on the
            // main thread.
            this.InvokeActionOnMainThread(() =>
            {
                this.EditingView.PlayStyleOptionsView.OptionsPlayStyle();
            });
        }

        /// <summary>
        /// A spinner's child 0 is the view showing the current selection. It is cast to TextView,
        /// so the spinner item layout must be a TextView.
        /// </summary>
        protected virtual void OnItemSelected(object sender, AdapterView.ItemSelectedEventArgs args)
        {
            var spinner = (Spinner)sender;
            ((TextView)spinner.GetChildAt(0)).SetDarkStyle();
        }

        public override void OnDestroy()
        {
            // Handlers are removed before the base teardown, while EditingView is still available.
            EditingView.SkillLevelSpinner.ItemSelected -= OnItemSelected;
            EditingView.GolfFrequencySpinner.ItemSelected -= OnItemSelected;
            base.OnDestroy();
        }

        public override void OnPlayStyleChanged(PlayStyle playStyle)
        {
            base.OnPlayStyleChanged(playStyle);
            // Called straight after the base, with no main-thread dispatch, so it relies on being
            // called on the main thread.
            this.EditingView.PlayStyleOptionsView.OptionsPlayStyle();
        }
    }
}
