/*
 * Abstract screen that lists a user's privacy settings and acts as the IPrivacySettingsViewManager
 * callback for a PrivacySettingsViewModel and both privacy adapters. OnCreateView inflates the
 * layout and sets up the toolbar. It then creates the view model, through the overridable
 * CreateViewModel and the subclass's ServiceProvider, and calls LoadView. Results come back
 * through OnSettingsFetched, which attaches a fresh PrivacySettingsAdapter on the UI thread, or
 * through OnSettingsFailed, which shows an alert whose OK goes back. Selecting a row opens
 * BasePrivacySettingsValueFragment. Picking a value there calls OnSettingsUpdated, which hands the
 * ids to the view model's background update, and IsBusy toggles the progress bar.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.PrivacySettings;
using CyleRa.Social.ViewModels.Utils;
using Cylera.Social.Model;

namespace CyleRa.Mobile.Social.Droid.PrivacySettings
{
    public abstract class BasePrivacySettingsViewFragment :
      BaseSocialModuleFragment, IPrivacySettingsViewManager
    {
        #region Properties && Fields  

        protected RecyclerView recyclerView;
        protected PrivacySettingsAdapter privacySettingsAdapter;
        protected LinearLayoutManager layoutManager;
        protected PrivacySettingsViewModel viewModel;
        protected ProgressBar privacyLoading;

        public abstract BasePrivacySettingsViewFragment PrivacySettingsFragmentView { get; }

        /// <summary>
        /// Supplied by subclasses and handed to the view model in CreateViewModel.
        /// </summary>
        public abstract IPrivacySettingServiceProvider ServiceProvider { get; }

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {


            base.OnCreate(savedInstanceState);
            
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_privacy_settings_view, container, false);
            // IsBusy writes to this bar without a null check, so it must be found before any busy
            // callback arrives.
            privacyLoading = view.FindViewById<ProgressBar>(Resource.Id.privacy_loading);
            SetupToolbar(view);
            SetupRecyclerview(view);
            return view;
        }

        protected virtual void SetupToolbar(View view)
        {
            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.privacy_toolbar);
            // The host must be an AppCompatActivity; otherwise the cast gives null and the next
            // line throws.
            var activity = this.Activity as AndroidX.AppCompat.App.AppCompatActivity;
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = CommonText.PrivacySettingsTitle;
            activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_close_white_24dp);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);
            // The close icon in the toolbar behaves like the back button.
            toolbar.NavigationClick += (sender, e) => activity.OnBackPressed();
        }

        public void ShowMultipleRateItem(Cylera.Social.Model.PrivacySetting selectedSetting)
        {
            // This fragment is passed as the sheet's view manager, so the value chosen there
            // returns through OnSettingsUpdated.
            BasePrivacySettingsValueFragment bottomSheetDialogFragment = new BasePrivacySettingsValueFragment(this, selectedSetting);
            bottomSheetDialogFragment.SetTargetFragment(this, 0);
            bottomSheetDialogFragment.Show(FragmentManager, BasePrivacySettingsValueFragment.TagName);
        }

        protected virtual PrivacySettingsViewModel CreateViewModel()
        {
            var serviceProvider = this.ServiceProvider;
            var viewModel = new PrivacySettingsViewModel(this, serviceProvider);
            return viewModel;
        }

        /// <summary>
        /// Runs while the view is being built, so loading starts before the recycler has an
        /// adapter. The adapter is attached later in OnSettingsFetched.
        /// </summary>
        protected virtual void SetupRecyclerview(View view)
        {
            // An existing view model is reused when the view is recreated, but LoadView runs again
            // on every OnCreateView.
            viewModel = viewModel ?? CreateViewModel();
            viewModel.LoadView();
            layoutManager = new LinearLayoutManager(Activity.ApplicationContext);
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.privacy_settings_recyclerView);
            recyclerView.SetLayoutManager(layoutManager);

        }

        public virtual void OnSettingsFetched(IList<Cylera.Social.Model.PrivacySetting> settingsList)
        {
            // Each fetch replaces the adapter instead of updating the old one.
            privacySettingsAdapter = new PrivacySettingsAdapter(settingsList, this);
            // Attaching the adapter is moved to the UI thread, so this callback may be raised from
            // a background thread.
            Activity.RunOnUiThread(() =>
            {
                recyclerView.SetAdapter(privacySettingsAdapter);
                privacySettingsAdapter.NotifyDataSetChanged();
            });
        }

        public virtual void OnError(Exception ex)
        {

        }

        public virtual void OnSettingsFailed()
        {
            // The dialog is built on the UI thread for the same reason as the fetch callback; OK
            // leaves the screen through OnBackPressed.
            Activity.RunOnUiThread(() =>
            {
                AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this.Context);
                alert.SetTitle("Something went wrong");
                alert.SetMessage("There was an error getting the information.Please make sure your credentails are correct and try again");
                var activity = this.Activity as AndroidX.AppCompat.App.AppCompatActivity;
                alert.SetPositiveButton(Android.Resource.String.Ok, (a, b) => { Activity.OnBackPressed(); });
                alert.Show();
            });
        }

        public virtual void OnSettingsUpdated(int settingId, int dataValue, string settingString, string valueDescription)
        {
            // Only the setting id and the chosen option id reach the view model; the two
            // description strings are left for overrides.
            viewModel.UpdatePrivacySettingsInBackground(settingId, dataValue);
        }

        public virtual void OnSettingRowSelected(Cylera.Social.Model.PrivacySetting settingSelected)
        {
            ShowMultipleRateItem(settingSelected);
        }

        public virtual void OnPrivacyPolicyTapped()
        {
            // Opens the policy URL with a view intent, letting the device pick the app that
            // handles it.
            Android.Net.Uri uri = Android.Net.Uri.Parse(CommonText.PrivacyPolicyDestinationUrl);
            Intent intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);


        }

        /// <summary>
        /// Visible while busy, Gone otherwise, so the bar takes no space when idle.
        /// </summary>
        public virtual void IsBusy(object sender, bool isBusy)
        {
            if (isBusy)
                privacyLoading.Visibility = ViewStates.Visible;
            else
                privacyLoading.Visibility = ViewStates.Gone;
        }
    }
}
