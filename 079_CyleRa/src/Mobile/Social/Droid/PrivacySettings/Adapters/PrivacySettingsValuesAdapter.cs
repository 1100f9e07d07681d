/*
 * Lists the options of one privacy setting in the value bottom sheet, one row per option. A check
 * image is shown only on the option whose SettingDataValueId equals the setting's
 * UserSelectedValue. Tapping a row reports the setting id, the option id and both descriptions
 * through OnSettingsUpdated, then dismisses the owning fragment. Every row uses the same value
 * layout, whose resource id doubles as the view type.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Social.Model;

namespace CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters
{
    public class PrivacySettingsValuesAdapter:RecyclerView.Adapter
    {
        private IPrivacySettingsViewManager _viewManager;
        public int _userSelectedOption;
        public int _selectedSettingId;
        public BasePrivacySettingsValueFragment _view;
        private PrivacySetting _selectedSetting;

        /// <summary>
        /// Zero rows when the setting has no option list.
        /// </summary>
        public override int ItemCount =>
        _selectedSetting.SettingOptions!=null? _selectedSetting.SettingOptions.Count:0;

    

        public PrivacySettingsValuesAdapter(IPrivacySettingsViewManager viewManager, BasePrivacySettingsValueFragment view, PrivacySetting selectedSetting)

        {
            _viewManager = viewManager;
            _selectedSetting = selectedSetting;

            _view = view;

        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is PrivacySettingsValueViewHolder)
            {
                var valueHolder = holder as PrivacySettingsValueViewHolder;
                PrivacySettingOption setting;
                // Position maps directly to the option index; this list has no header row.
                setting = _selectedSetting.SettingOptions[position];


                valueHolder.ValueName.Text = setting.DataValue;

                // The handler captures the bound position and reads the option again at tap time.
                // It then passes setting id, option id, setting description and option text to the
                // view manager before closing the sheet.
                valueHolder.ActionView.Click += (a, b) =>
                {
                    var settingOption = _selectedSetting.SettingOptions[position];
                    _viewManager.OnSettingsUpdated(_selectedSetting.SettingId, settingOption.SettingDataValueId,_selectedSetting.Description,settingOption.DataValue);
                    _view.Dismiss();
                };

                // Visible versus Gone is set on every bind, so a recycled row never keeps a stale
                // check mark.
                if (_selectedSetting.SettingOptions[position].SettingDataValueId==_selectedSetting.UserSelectedValue)
                {
                    valueHolder.CheckImage.Visibility = ViewStates.Visible;
                }
                else
                {
                   valueHolder.CheckImage.Visibility = ViewStates.Gone;
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            var valueHolder = new PrivacySettingsValueViewHolder(itemView);
            if (viewType == Resource.Layout.layout_privacy_settings_value_description)
                return valueHolder;
            else
                return valueHolder;
        }


        public override int GetItemViewType(int position)
        {
            // A single view type for all rows.
            return Resource.Layout.layout_privacy_settings_value_description;
        }
    }
}
