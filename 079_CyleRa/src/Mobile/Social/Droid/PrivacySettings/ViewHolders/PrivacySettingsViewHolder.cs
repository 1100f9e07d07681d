/*
 * Holds the views of one privacy setting row: setting name, current value and the tappable area.
 * The settings adapter binds the texts and hooks the click.
 */
using Android.Runtime;
using Android.Widget;
using CyleRa.Mobile.Social.Droid.SearchFriend;
using CyleRa.Social.Droid;

namespace CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders
{
  public class PrivacySettingsViewHolder : BaseClickableViewHolder
  {
    public TextView SettingName { get; private set; }
    public TextView ValueName { get; private set; }
    /// <summary>
    /// The settings adapter subscribes its row-tap handler to this view.
    /// </summary>
    public Android.Views.View ActionViewSettings { get; private set; }

    public PrivacySettingsViewHolder(Android.Views.View itemView)
      : base(Resource.Id.selectable, itemView)
    {
      SettingName = itemView.FindViewById<TextView>(Resource.Id.privacy_settings_description);
      ValueName = itemView.FindViewById<TextView>(Resource.Id.privacy_settings_value);
      ActionViewSettings = itemView.FindViewById<Android.Views.View>(Resource.Id.action_view);
    }
  }
}
