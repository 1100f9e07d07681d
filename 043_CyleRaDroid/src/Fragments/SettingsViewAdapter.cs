/*
 * Lays out the settings rows at fixed positions 0 to 6 given by static constants, and each
 * position is also its own view type. Authenticated users see all seven rows. Other users see only
 * the first two: clear search history and rich media. Row taps come back from the view holders
 * through OnAdapterItemSelect, which turns the position into a viewManager call. The four data
 * rows all open the same account URL.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views.MenuSettings;


namespace CyleRa.Droid.Fragments
{
    public class SettingsViewAdapter : RecyclerView.Adapter
    {
        protected ISettingsViewManager viewManager;
        protected SwitchCompat richMediaToggle;
        protected bool isAuthenticated;
        /// <summary>
        /// These constants serve as positions and as view types at once. Adding a row means
        /// updating ItemCount, OnCreateViewHolder, OnBindViewHolder and OnAdapterItemSelect
        /// together.
        /// </summary>
        protected static int ClearSearchHistoryRow = 0, RichMediaRow = 1, PrivacyRow = 2, YourDataSettingsRow = 3, RequestDataCopyRow = 4, RequestDataDeletionRow = 5, OtherDataRequestsRow = 6;

        public SettingsViewAdapter(ISettingsViewManager viewManager, bool isAuthenticated)
        {
            this.viewManager = viewManager;
            this.isAuthenticated = isAuthenticated;
        }

        void OnAdapterItemSelect(object sender, Cylera.Mobile.Services.Common.EventArguments.IntEventArgs args)
        {
            var position = args.Value;
            if(position == ClearSearchHistoryRow)
                viewManager?.OnClearSearchHistory();
            else if(position == RichMediaRow)
            {
                // Tapping the row flips the switch, which raises CheckedChange. OnCheckedChange
                // then reports the new state, so no viewManager call is made here. richMediaToggle
                // stays null until that row's holder has been created.
                richMediaToggle?.Toggle(); // Call OnCheckedChange()
            }
            else if(position == PrivacyRow)
                viewManager?.OnPrivacyClicked();
            else if(position == YourDataSettingsRow)
                viewManager?.OnAccountSettings(SettingsResource.AccountUrl);
            else if(position == RequestDataCopyRow)
                viewManager?.OnAccountSettings(SettingsResource.AccountUrl);
            else if(position == RequestDataDeletionRow)
                viewManager?.OnAccountSettings(SettingsResource.AccountUrl);
            else if(position == OtherDataRequestsRow)
                viewManager?.OnAccountSettings(SettingsResource.AccountUrl);
        }

        /// <summary>
        /// With a count of 2, an unauthenticated list ends after RichMediaRow, at positions 0 and
        /// 1.
        /// </summary>
        public override int ItemCount => isAuthenticated ? 7 : 2;

        /// <summary>
        /// Because the position is the view type, a holder is only recycled for the same row.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            // Six of the seven rows share the three-text layout, and only the rich media row uses
            // the switch layout.
            if(viewType == ClearSearchHistoryRow || viewType == PrivacyRow || viewType == YourDataSettingsRow || viewType == RequestDataCopyRow || viewType == RequestDataDeletionRow || viewType == OtherDataRequestsRow)
            {
                var view = inflater.Inflate(Resource.Layout.listitem_settings_three_text_view, parent, false);
                var holder = new SettingsThreeTextViewHolder(view);
                holder.OnAdapterIndexSelectEvent += OnAdapterItemSelect;
                return holder;
            }
            else if(viewType == RichMediaRow)
            {
                var view = inflater.Inflate(Resource.Layout.listitem_settings_two_text_switch_view, parent, false);
                var holder = new SettingsTwoTextSwitchViewHolder(view);
                holder.OnAdapterIndexSelectEvent += OnAdapterItemSelect;
                holder.EndView.CheckedChange += OnCheckedChange;
                // The adapter keeps the switch of the most recently created rich media holder, and
                // row taps toggle that switch.
                richMediaToggle = holder.EndView;
                SwitchCompatStyles.SetPrimaryStyle(richMediaToggle);
                return holder;
            }
            // Every view type from 0 to 6 is handled above. This is reached only if the constants
            // and ItemCount drift apart.
            throw new Exception("Logic is out of date");
        }

        protected virtual void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            viewManager.OnToggleRichMedia(e.IsChecked);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Each branch casts the holder to the type that OnCreateViewHolder made for that row.
            // The rich media switch state comes from viewManager.IsRichMedia on every bind.
            if(position == ClearSearchHistoryRow)
                SettingsViewUtil.SetClearHistoryUi(holder as SettingsThreeTextViewHolder);
            else if (position == RichMediaRow)
                SettingsViewUtil.SetRichMediaUi(holder as SettingsTwoTextSwitchViewHolder, viewManager.IsRichMedia);
            else if (position == PrivacyRow)
                SettingsViewUtil.SetPrivacyUi(holder as SettingsThreeTextViewHolder);
            else if (position == YourDataSettingsRow)
                SettingsViewUtil.SetYourDataSettingsUI(holder as SettingsThreeTextViewHolder);
            else if (position == RequestDataCopyRow)
                SettingsViewUtil.SetRequestDataCopySettingsUI(holder as SettingsThreeTextViewHolder);
            else if (position == RequestDataDeletionRow)
                SettingsViewUtil.SetRequestDataDeletionSettingsUI(holder as SettingsThreeTextViewHolder);
            else if (position == OtherDataRequestsRow)
                SettingsViewUtil.SetOtherDataRequestsSettingsUI(holder as SettingsThreeTextViewHolder);
        }
    }
}
