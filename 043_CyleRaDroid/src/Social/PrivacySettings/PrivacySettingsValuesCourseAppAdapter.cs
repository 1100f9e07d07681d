/*
 * Course-app variant of the privacy-setting value list. The base adapter does all binding, then
 * any row that is a value holder gets the accent style on its check image.
 */
using Android.OS;
using Android.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.Social.Droid.PrivacySettings;
using CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters;
using CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Social.Model;

namespace CyleRa.Droid.Social.PrivacySettings
{
    public class PrivacySettingsValuesCourseAppAdapter : PrivacySettingsValuesAdapter
    {
        public PrivacySettingsValuesCourseAppAdapter(IPrivacySettingsViewManager viewManager, BasePrivacySettingsValueFragment view, PrivacySetting selectedSetting)
            : base(viewManager, view, selectedSetting)
        {

        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            // Rows of other holder types are bound by the base adapter alone and keep their
            // default style.
            if (holder is PrivacySettingsValueViewHolder privacyValue)
            {
                privacyValue.CheckImage.SetAccentStyle();
            }
        }
    }
}
