/*
 * View holders for two privacy rows: the policy header, which exposes a description text and a
 * tappable area, and a setting-value row. The value row exposes the option text, the check image
 * and the tappable area. Both pass the selectable id to BaseClickableViewHolder.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.Social.Droid.SearchFriend;
using CyleRa.Social.Droid;

namespace CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders
{
  public class WELTERENPolicyViewHolder:BaseClickableViewHolder
  {
    public TextView Description { get; private set; }
    /// <summary>
    /// The adapter attaches the privacy-policy tap handler to this view.
    /// </summary>
    public View PolicyActionView { get; private set; }

    public WELTERENPolicyViewHolder(Android.Views.View itemView)
      : base(Resource.Id.selectable, itemView)
    {
      Description = itemView.FindViewById<TextView>(Resource.Id.welteren_privacy_policy_description);
      PolicyActionView = itemView.FindViewById<Android.Views.View>(Resource.Id.action_view_welteren_policy);


    }
  }
  public class PrivacySettingsValueViewHolder : BaseClickableViewHolder
  {
    public TextView ValueName { get; private set; }
    public ImageView CheckImage { get; private set; }
    /// <summary>
    /// The values adapter attaches the choose-this-option handler here.
    /// </summary>
    public View ActionView { get; private set; }

    public PrivacySettingsValueViewHolder(View itemView)
      : base(Resource.Id.selectable, itemView)
    {
      ValueName = itemView.FindViewById<TextView>(Resource.Id.privacy_settings_value_description);
      CheckImage = itemView.FindViewById<ImageView>(Resource.Id.privacy_green_check);
      ActionView = itemView.FindViewById<Android.Views.View>(Resource.Id.action_view_values);

    }
  }

}
