/*
 * Base fragment for editing a social bio: skill level, golf frequency, play style, biography and
 * average score. OnCreate builds SocialProfileEditViewModel with this fragment as its view
 * manager, and OnViewCreated initializes it once the view exists. The editing view reads values
 * through the IValueProvider properties and reports edits through the IValueChangeHandler methods.
 * Those methods write into the view model's Profile and mark unsaved changes. Saving calls
 * UpdateProfile, and the callbacks that report results run their work through
 * InvokeActionOnMainThread.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Interop;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.Media;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Helpers;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Util;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using CyleRa.Mobile.Social.Droid.Util;
using Cylera.Social.Model;
using CyleRa.Social.Services;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments
{
    public abstract class BaseSocialProfileEditFragment : BaseProfileEditFragment, ISocialProfileEditViewManager,
        SocialProfilePresenter.IValueProvider, SocialProfilePresenter.IValueChangeHandler
    {
        protected abstract IAuthenticationService AuthenticationService { get; }

        protected abstract ISocialProfileService SocialProfileService { get; }

        protected abstract SocialProfileValidationService ValidationService { get; }

        protected SocialProfileEditingView EditingView { get; set; }

        protected SocialProfileEditViewModel EditViewModel { get; set; }
        public abstract void OnNotAuthenticated();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            EditViewModel = CreateSocialProfileEditViewModel();
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Initialize comes after the view exists because OnSocialProfileReceived binds into
            // EditingView.
            EditViewModel.Initialize();
        }

        protected virtual SocialProfileEditViewModel CreateSocialProfileEditViewModel()
        {
            return new SocialProfileEditViewModel(this, AuthenticationService, SocialProfileService, ValidationService);
        }

        protected override void SetupNavigationBar(View view, ViewGroup container)
        {
            base.SetupNavigationBar(view, container);

            Toolbar.Title = Resource.SocialBio;
        }

        protected override void SetupContentView(View view, ViewGroup container)
        {
            var inflater = LayoutInflater.FromContext(Context);
            var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent, 0);

            // The view is inflated with attachToRoot false and added to ContentView below. This
            // fragment acts as both its value source and its change handler.
            EditingView = (SocialProfileEditingView) inflater.Inflate(
                CyleRa.Social.Droid.Resource.Layout.layout_profile_social_editing_view, container, false);
            EditingView.ValueProvider = this;
            EditingView.ValueChangeHandler = this;
            EditingView.LayoutParameters = layoutParams;

            ContentView.AddView(EditingView);

            var padding = DisplayMetricsUtil.DipToPx(Resources, 20);
            ContentView.SetPadding(padding, padding, padding, padding);
        }

        protected override void OnSaveEvent(object sender, EventArgs e)
        {
            // The outcome arrives later through OnSocialProfileUpdateSuccess,
            // OnSocialProfileUpdateFailed or OnSocialProfileValidationFailed.
            EditViewModel.UpdateProfile();
        }

        public virtual void InvokeActionOnMainThread(Action action)
        {
            Activity?.RunOnUiThread(action);
        }

        public virtual void OnError(object sender, Exception error)
        {
            InvokeActionOnMainThread(() =>
            {
                AlertUtil.ShowErrorMessage(this, Resource.ProfileUpdateError);
            });
        }

        public virtual void IsBusy(object sender, bool isBusy) => InvokeActionOnMainThread(() =>
        {
            SwipeRefresh.Refreshing = isBusy;
        });

        public virtual void OnSocialProfileReceived(SocialProfile socialProfile)
        {
            InvokeActionOnMainThread(() =>
            {
                // Binding and spinner setup run inside the view's IgnoreTextChanges and
                // IgnoreSpinnerChanges wrappers. Any change callback that did reach this fragment
                // would call SetHasUnsavedChanges(true).
                EditingView.IgnoreTextChanges(() =>
                {
                    ViewBindingHelper.Bind(EditingView, EditViewModel);
                });

                EditingView.IgnoreSpinnerChanges(EditingView.SkillLevelSpinner, () =>
                {
                    // Each spinner gets its data before its selection, because SetSelection picks
                    // a position in the adapter's list.
                    SetSkillLevelSpinnerData();
                    UpdateSkillLevelSpinner();
                });

                EditingView.IgnoreSpinnerChanges(EditingView.GolfFrequencySpinner, () =>
                {
                    SetGolfFrequencySpinnerData();
                    UpdateGolfFrequencySpinner();
                });

                // The about-me counter is refreshed by hand after the text is bound.
                EditingView.UpdateAboutMeCharCountLabel();
            });
        }
        public virtual void OnSocialProfileUpdateSuccess() => InvokeActionOnMainThread(() =>
        {
            OnSaveOperationSuccess();
        });

        public virtual void OnSocialProfileUpdateFailed(string message, IList<UserProfileField> errors) => InvokeActionOnMainThread(() =>
        {
            // Update failures show details built from the failing fields; validation failures
            // below also include the messages.
            var details = ErrorMessageUtil.GetErrorDetails(errors);
            AlertUtil.ShowErrorMessage(this, details);
        });

        public virtual void OnSocialProfileValidationFailed(IList<string> messages, IList<UserProfileField> errors)
            => InvokeActionOnMainThread(() =>
            {
                var details = ErrorMessageUtil.GetErrorDetails(messages, errors);
                AlertUtil.ShowErrorMessage(this, details);
            });

        protected virtual void SetSkillLevelSpinnerData()
        {
            // The adapter gets a new list copied from ResourceUtil.SkillLevelList, not the shared
            // list itself.
            var list = new List<SkillLevel>(ResourceUtil.SkillLevelList);

            EditingView.SkillLevelAdapter.Data = list;
            EditingView.SkillLevelAdapter.NotifyDataSetChanged();
        }

        protected virtual void UpdateSkillLevelSpinner()
        {
            var profile = EditViewModel?.Profile;
            if (profile?.SkillLevel is SkillLevel skillLevel)
            {
                // The position is the enum's numeric value minus one, so a value of 1 selects item
                // 0. This holds only while SkillLevelList lists the values in order starting from
                // 1.
                EditingView.SkillLevelSpinner.SetSelection(((int)skillLevel) - 1);
            }
        }

        protected virtual void SetGolfFrequencySpinnerData()
        {
            var list = new List<GolfFrequency>(ResourceUtil.GolfFrequencyList);

            EditingView.GolfFrequencyAdapter.Data = list;
            EditingView.GolfFrequencyAdapter.NotifyDataSetChanged();
        }

        protected virtual void UpdateGolfFrequencySpinner()
        {
            var profile = EditViewModel?.Profile;
            if (profile?.GolfFrequency is GolfFrequency golfFrequency)
            {
                // Same value-minus-one mapping as the skill level spinner, applied to
                // ResourceUtil.GolfFrequencyList.
                EditingView.GolfFrequencySpinner.SetSelection(((int)golfFrequency) - 1);
            }
        }

        /// <summary>
        /// These are the IValueProvider values; each is null until the view model has a profile, or
        /// when that field is unset.
        /// </summary>
        public virtual SkillLevel? SkillLevel => EditViewModel?.Profile?.SkillLevel;

        public virtual GolfFrequency? GolfFrequency => EditViewModel?.Profile?.GolfFrequency;

        public virtual PlayStyle? PlayStyle => EditViewModel?.Profile?.PlayStyle;

        public virtual void OnFieldChanged(UserProfileField field, string value)
        {
            // Edits that arrive before a profile is loaded are ignored and do not mark unsaved
            // changes.
            if (EditViewModel.Profile == null)
            {
                return;
            }

            // Only biography and average score are stored here, but any other field still reaches
            // SetHasUnsavedChanges(true) below.
            switch (field)
            {
                case UserProfileField.ProfileDetails_Biography:
                    EditViewModel.Profile.Biography = value;
                    break;
                case UserProfileField.ProfileDetails_AverageScore:
                    // The current culture is tried first so a local decimal separator such as
                    // "72,5" parses as typed; invariant culture is the fallback. NumberStyles.Float
                    // accepts signs and exponents but not thousands separators or currency symbols.
                    if (float.TryParse(value ?? string.Empty, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out var averageScore)
                        || float.TryParse(value ?? string.Empty, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out averageScore))
                    {
                        EditViewModel.Profile.AverageScore = averageScore;
                    }
                    else
                    {
                        // Empty, null or unparseable text such as "abc" clears the score to null
                        // instead of keeping the old value.
                        EditViewModel.Profile.AverageScore = null;
                    }
                    break;
            }

            SetHasUnsavedChanges(true);
        }

        public virtual void OnSkillLevelChanged(SkillLevel skillLevel)
        {
            if (EditViewModel.Profile == null)
            {
                return;
            }

            // Picker changes are written straight into the profile; nothing is sent to the service
            // until save.
            EditViewModel.Profile.SkillLevel = skillLevel;
            SetHasUnsavedChanges(true);
        }

        public virtual void OnGolfFrequencyChanged(GolfFrequency golfFrequency)
        {
            if (EditViewModel.Profile == null)
            {
                return;
            }

            EditViewModel.Profile.GolfFrequency = golfFrequency;
            SetHasUnsavedChanges(true);
        }

        public virtual void OnPlayStyleChanged(PlayStyle playStyle)
        {
            if (EditViewModel.Profile == null)
            {
                return;
            }

            EditViewModel.Profile.PlayStyle = playStyle;
            SetHasUnsavedChanges(true);
        }
    }
}
