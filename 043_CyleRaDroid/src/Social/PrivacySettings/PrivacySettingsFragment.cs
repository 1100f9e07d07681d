/*
 * The course-app version of the privacy settings list. It builds a view model that excludes some
 * settings, then shows the fetched settings through an adapter that styles each row. Picking a row
 * opens a value picker dialog, with this fragment as its view manager and target. The view model
 * reports fetched settings back through OnSettingsFetched, and the adapter is attached on the UI
 * thread.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using CyleRa.Business.Helpers.SearchFriend;
using CyleRa.Business.MenuSettings;
using CyleRa.Business.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Mobile.Social.Droid.PrivacySettings;
using CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.PrivacySettings;
using System.Collections.Generic;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using ActivityUtil = CyleRa.Droid.Util.ActivityUtil;

namespace CyleRa.Droid.Social.PrivacySettings
{
    public class PrivacySettingsFragment : BasePrivacySettingsViewFragment
    {
        private Toolbar toolbar;
        private IPrivacySettingServiceProvider serviceProvider;

        /// <summary>
        /// Each read builds a new fragment instead of returning this one.
        /// </summary>
        public override BasePrivacySettingsViewFragment PrivacySettingsFragmentView => new PrivacySettingsFragment();

        /// <summary>
        /// Created on first use and cached after that, so CreateViewModel and later callers share a
        /// single provider.
        /// </summary>
        public override IPrivacySettingServiceProvider ServiceProvider => serviceProvider ?? (serviceProvider = new PrivacySettingsServiceProvider());

        public static PrivacySettingsFragment NewInstance()
        {
            return new PrivacySettingsFragment();
        }

        public override void OnSettingsUpdated(int settingId, int dataValue, string settingString, string valueDescription)
        {
            base.OnSettingsUpdated(settingId, dataValue, settingString, valueDescription);
        }
        protected override PrivacySettingsViewModel CreateViewModel()
        {
            var viewModel = new CustomPrivacySettingsViewModel(this, ServiceProvider);
            // Called before the view model is returned, so the excluded settings are set before
            // the base can use it.
            viewModel.SetExcludedPrivacySettings();
            return viewModel;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            SetStyles();
        }

        private void SetStyles()
        {
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar,Activity);
        }

        /// <summary>
        /// Each row tap opens a new value picker for the tapped setting.
        /// </summary>
        public override void OnSettingRowSelected(PrivacySetting settingSelected)
        {
            ShowMultipleRateItemNew(settingSelected);
        }

        public void ShowMultipleRateItemNew(PrivacySetting selectedSetting)
        {
            var dialog = new BasePrivacySettingsValueCourseAppFragment(this, selectedSetting);
            // Request code 0; the dialog sees this list fragment as its target.
            dialog.SetTargetFragment(this, 0);
            dialog.Show(FragmentManager, BasePrivacySettingsValueFragment.TagName);
        }

        public override void OnSettingsFetched(IList<PrivacySetting> settingsList)
        {
            // The new adapter is assigned here, and only attached inside the UI-thread block
            // below.
            privacySettingsAdapter = new PrivacySettingsCourseAppAdapter(settingsList, this);

            // The fetch callback may run off the UI thread, so the RecyclerView is only touched
            // inside RunOnUiThread.
            Activity.RunOnUiThread(() =>
            {
                recyclerView.SetAdapter(privacySettingsAdapter);
                privacySettingsAdapter.NotifyDataSetChanged();
            });
        }
    }
    /// <summary>
    /// Adds course-app styling to each privacy row once the base adapter has bound it.
    /// </summary>
    public class PrivacySettingsCourseAppAdapter : PrivacySettingsAdapter
    {
        public PrivacySettingsCourseAppAdapter(IList<PrivacySetting> settingsList, IPrivacySettingsViewManager viewManager) : base(settingsList, viewManager)
        {
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Row 0 holds the description text, where the literal "Privacy Policy - New" becomes
            // an underlined "Privacy Policy" span in the brand colour. If the literal is absent,
            // the text passes through Html.FromHtml unchanged.
            if (position == 0)
            {
                TextView tv = holder.ItemView.FindViewById<TextView>(Resource.Id.tv_privacySettingDescription);
                string htmlText = tv.Text.Replace("Privacy Policy - New", "<u><span style=\"color:" + ColorUtil.ColorToHashText((int)CyleRa.Mobile.AppTheme.Droid.DroidColors.BrandPrimary) + "\">Privacy Policy</span></u>.");

                tv.TextFormatted = Android.Text.Html.FromHtml(htmlText, Android.Text.FromHtmlOptions.ModeLegacy);
            } else
            {
                // Every other row is assumed to be a PrivacySettingsViewHolder, so its value label
                // can take link styling.
                var mPrivacySettingsHolder = (CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders.PrivacySettingsViewHolder)holder;
                mPrivacySettingsHolder.ValueName.SetLinkStyle();
            }
        }

    }

}
