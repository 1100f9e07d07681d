/*
 * Lists the notification preference switches defined in app config in a RecyclerView. When
 * notifications are off, it puts an extra first row above them that opens the app's system
 * settings page. Each switch starts from the item's default value, which a matching registration
 * attribute from MarketingCloudSdk overrides while that SDK is usable. Flipping a switch writes
 * the new value as a profile attribute through the SFMCSdk instance that Ready stores. The host
 * sets NotificationsEnabled before binding: when it is false, row positions shift by one and every
 * switch is shown off, disabled and dimmed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.Widget;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.Droid.Views.MenuSettings;
using SolreZo.AppConfig;
using Xamarin.Essentials;
using View = Android.Views.View;

namespace CyleRa.Droid.Fragments
{
	public class NotificationPreferenceCenterViewAdapter : RecyclerView.Adapter, ISFMCSdkReadyListener
	{
		/// <summary>
		/// Read from AppConfigService on every access rather than cached. It is null when configs
		/// or settings are missing, and ItemCount counts that as zero items.
		/// </summary>
		public List<NotificationPreferenceCenterItem> Items => AppConfigService.Configs?.Settings?.NotificationCenterItems;

		public IDictionary<string, string> Attributes
		{
			get
			{
				var marketingCloudSdk = MarketingCloudSdk.Instance;
				// Returns null unless the SDK instance exists and reports a usable initialization
				// status. The check runs again on each access, so attributes show up once the SDK
				// finishes starting.
				if (marketingCloudSdk != null && marketingCloudSdk.InitializationStatus.IsUsable)
					return marketingCloudSdk.RegistrationManager?.Attributes;
				return null;
			}
		}

		public bool NotificationsEnabled { get; set; }
		public SFMCSdk SFMCSdk { get; set; }

		/// <summary>
		/// Example: 3 config items with notifications disabled gives 4 rows, the banner at 0 and
		/// the items at 1 to 3. With notifications enabled it gives 3 rows.
		/// </summary>
		public override int ItemCount => (Items?.Count ?? 0) + (NotificationsEnabled ? 0 : 1);

		public override int GetItemViewType(int position)
		{
			// The layout resource ID doubles as the view type, so OnCreateViewHolder can inflate
			// it directly.
			if (position == 0 && NotificationsEnabled == false)
				return Resource.Layout.SettingsItemImageTwoText;
			return Resource.Layout.SettingsItemSwitchTwoText;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (position == 0 && NotificationsEnabled == false)
			{
				var notificationSettingViewHolder = holder as SettingsTwoTextImageViewHolder;
				if (notificationSettingViewHolder != null)
				{
					notificationSettingViewHolder.TitleTextView.Text = SettingsResource.NotificationDisabledTitleText;
					notificationSettingViewHolder.TitleTextView.SetTextSize(ComplexUnitType.Dip, 16);
					notificationSettingViewHolder.TitleTextView.SetTextColor(Color.Black);
					notificationSettingViewHolder.TitleTextView.SetPadding(0, 10, 0, 5);

					notificationSettingViewHolder.SubTextView.Text = SettingsResource.NotificationDisabledSubText;
					notificationSettingViewHolder.SubTextView.SetTextSize(ComplexUnitType.Dip, 14);
					notificationSettingViewHolder.SubTextView.SetTextColor(Color.Black);
					notificationSettingViewHolder.SubTextView.SetPadding(0, 5, 0, 10);

					notificationSettingViewHolder.ImageView.SetImageResource(Resource.Drawable.ic_notifications_black);
					notificationSettingViewHolder.SubTextView.SetCompoundDrawablesWithIntrinsicBounds(0, 0, Resource.Drawable.roundarrow, 0);
				}

				return;
			}
			// Removes the banner offset, so adapter position 1 maps to Items[0] while the banner
			// is shown.
			if (NotificationsEnabled == false)
				position--;

			var viewHolder = holder as SettingsTwoTextSwitchViewHolder;
			var item = Items[position];
			if (viewHolder != null && item != null)
			{
				viewHolder.MainText = item.Title;
				viewHolder.SubText = item.SubTitle;
				// Keeps the item index, already shifted past the banner, so OnCheckedChange can
				// find the item.
				viewHolder.EndView.Tag = position;

				bool isChecked = item.DefaultValue;
				// Attribute values are strings. Only a case-insensitive "true" checks the switch,
				// so "True" is on and "yes" is off. A missing key or empty value keeps
				// DefaultValue.
				if (Attributes?.ContainsKey(item.Key) == true)
				{
					var value = Attributes[item.Key];
					if (!string.IsNullOrEmpty(value))
						isChecked = value.ToLower() == "true";
				}

				viewHolder.EndView.Visibility = ViewStates.Visible;
				// The handler is detached while Checked is set, so a recycled holder being rebound
				// does not send a profile update. Removing it first also stops a second
				// subscription from piling up on each rebind.
				viewHolder.EndView.CheckedChange -= OnCheckedChange;
				viewHolder.EndView.Checked = isChecked && NotificationsEnabled;
				viewHolder.EndView.Enabled = NotificationsEnabled;
				viewHolder.EndView.CheckedChange += OnCheckedChange;
				viewHolder.ItemView.Alpha = NotificationsEnabled ? 1.0f : 0.5f;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			var layoutInflater = LayoutInflater.From(parent.Context);
			var view = layoutInflater.Inflate(viewType, parent, false);
			if (viewType == Resource.Layout.SettingsItemImageTwoText)
			{
				var holder = new SettingsTwoTextImageViewHolder(view);
				// Xamarin.Essentials AppInfo opens this app's page in the system settings.
				holder.OnAdapterIndexSelectEvent += (obj, args) => { AppInfo.ShowSettingsUI(); };
				return holder;
			}
			return new SettingsTwoTextSwitchViewHolder(view);
		}

		protected virtual void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			var view = sender as SwitchCompat;
			if (view != null)
			{
				// The value is sent as bool.ToString(), "True" or "False". Until Ready has run,
				// SFMCSdk is null and the change is not sent.
				var item = Items[(int)view.Tag];
				SFMCSdk?.Identity.SetProfileAttribute(item.Key, view.Checked.ToString());
			}
		}

		/// <summary>
		/// Callback from the SDK ready listener. It stores the instance that OnCheckedChange uses.
		/// </summary>
		public void Ready(SFMCSdk sdk)
		{
			SFMCSdk = sdk;
		}
	}
}
