/*
 * Bottom sheet that shows the selectable values of one privacy setting through
 * PrivacySettingsValuesAdapter. The setting and the view manager arrive only through the
 * two-argument constructor. When the sheet is built with the parameterless constructor, the
 * setting is null: OnCreate then dismisses the sheet and OnCreateView returns no view.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Social.Model;
using Google.Android.Material.BottomSheet;

namespace CyleRa.Mobile.Social.Droid.PrivacySettings
{
    public class BasePrivacySettingsValueFragment : BottomSheetDialogFragment
    {

        private IPrivacySettingsViewManager _viewManager;
        private IList<Cylera.Social.Model.PrivacySettingOption> _settingsOptionsList;
        public int _selectedSettingId;
        public int _userSelectedOption;
        private PrivacySetting _selectedSetting;

        /// <summary>
        /// Fragment-manager tag used when the list screen shows this sheet.
        /// </summary>
        public static string TagName { get => "TAG_BasePrivacySettingsValueFragment"; }
        public override void OnCreate(Bundle savedInstanceState)
        {


            base.OnCreate(savedInstanceState);
            // A null setting means the sheet was built without data, for example through the
            // parameterless constructor. DismissAllowingStateLoss closes it even if state has
            // already been saved.
            if (_selectedSetting == null)
                DismissAllowingStateLoss();

        }

        public BasePrivacySettingsValueFragment()
        {
        }

        public BasePrivacySettingsValueFragment(IPrivacySettingsViewManager viewManager, Cylera.Social.Model.PrivacySetting selectedSetting)
        {
            _viewManager = viewManager;
            _selectedSettingId = selectedSetting.SettingId;
            _selectedSetting = selectedSetting;

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Returning null avoids building an adapter on a null setting while the dismissal
            // takes effect.
            if (_selectedSetting == null)
                return null;
            var view = inflater.Inflate(Resource.Layout.layout_privacy_settings_values, container, false);
            var recyclerView = view.FindViewById<RecyclerView>(Resource.Id.privacy_settings_values_recycler_view);
            var layoutManager = new LinearLayoutManager(Activity);
            recyclerView.SetLayoutManager(layoutManager);
            // The adapter receives this fragment so it can dismiss the sheet once a value is
            // chosen.
            recyclerView.SetAdapter(new PrivacySettingsValuesAdapter(_viewManager, this, _selectedSetting));


            return view;
        }



    }
}
