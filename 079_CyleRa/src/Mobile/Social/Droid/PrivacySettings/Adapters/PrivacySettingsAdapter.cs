/*
 * Feeds a RecyclerView with one privacy-policy header row followed by one row per privacy setting,
 * so list index equals adapter position minus one. Each row's view type is a layout resource id,
 * which OnCreateViewHolder inflates directly. A tap on the header calls the view manager's
 * OnPrivacyPolicyTapped. A tap on a setting row calls OnSettingRowSelected with the setting at
 * that row.
 */
using CyleRa.Mobile.Social.Droid.PrivacySettings.ViewHolders;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Social.Model;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Runtime;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Content;


namespace CyleRa.Mobile.Social.Droid.PrivacySettings.Adapters
{
  public class PrivacySettingsAdapter:RecyclerView.Adapter
  {
    protected IList<Cylera.Social.Model.PrivacySetting> _settingsList;
    protected IPrivacySettingsViewManager _viewManager;

    public PrivacySettingsAdapter(IList<Cylera.Social.Model.PrivacySetting> settingsList, IPrivacySettingsViewManager viewManager) : base() 
    {
      _settingsList = settingsList;
      _viewManager = viewManager;

    }
    /// <summary>
    /// One extra row for the header; a null list still yields 1, so only the header is shown.
    /// </summary>
    public override int ItemCount =>
     (_settingsList?.Count ?? 0)+1;

    public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
    {
      
        // Position 0 is the policy header, which has no bound data here.
        if(position != 0)
        {
          // Shifts past the header.
          position = position - 1;
          var psHolder = holder as PrivacySettingsViewHolder;
          var setting = _settingsList[position];
          psHolder.SettingName.Text = setting.Description;
          // Picks the option whose id equals the user's stored choice; when no option matches,
          // ValueName is not written.
          var selectedValue = _settingsList[position].SettingOptions.Where(x => x.SettingDataValueId == _settingsList[position].UserSelectedValue).FirstOrDefault();
          if (selectedValue !=null)
          psHolder.ValueName.Text = selectedValue.DataValue;
        }
      
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
      var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
      var holder = new PrivacySettingsViewHolder(itemView);
      var policyHolder = new WELTERENPolicyViewHolder(itemView);
      // The view type is the layout id from GetItemViewType, so comparing it against the main
      // layout tells setting rows from the header.
      if (viewType == Resource.Layout.layout_privacy_settings_main)
      {
        holder.ActionViewSettings.Click += (a, b) =>
        {
          // AdapterPosition is read at tap time rather than captured, so it stays right after rows
          // shift. Subtracting one for the header gives the list index. The header, or a holder
          // with no position (-1 gives -2), yields a negative index and is ignored.
          var index = holder.AdapterPosition - 1;
          if (index < 0)
            return;
          var settingSelected = _settingsList[index];
          _viewManager.OnSettingRowSelected(settingSelected);
        };
        return holder;
      }
      else
      {
        policyHolder.PolicyActionView.Click += (a, b) =>
        {
          _viewManager.OnPrivacyPolicyTapped();
        };
        return policyHolder;
      }

    }

    public override int GetItemViewType(int position)
    {
      // Position 0 gets the policy header layout and every later position gets the setting row
      // layout.
      if (position == 0)
        return Resource.Layout.layout_privacy_settings_privacy_policy;
      else
       return Resource.Layout.layout_privacy_settings_main;
    }
  }
}
