using System;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.ViewModels.MenuSettings;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Droid.Views.MenuSettings
{
    /// <summary>
    /// A settings row that reports its adapter position when tapped.
    /// </summary>
    public class SettingsRowViewHolder : RecyclerView.ViewHolder
    {
        public event EventHandler<IntEventArgs> OnAdapterIndexSelectEvent;

        public SettingsRowViewHolder(View view) : base(view)
        {
            view.Click += (s, e) => OnAdapterIndexSelectEvent?.Invoke(this, new IntEventArgs(AdapterPosition));
        }
    }

    /// <summary>
    /// Title and subtitle on the left, a value and an arrow on the right.
    /// </summary>
    public class SettingsThreeTextViewHolder : SettingsRowViewHolder, ISettingsThreeTextView
    {
        public TextView MainView { get; }
        public TextView SubView { get; }
        public TextView EndView { get; }
        public ImageView ArrowView { get; }

        public SettingsThreeTextViewHolder(View view) : base(view)
        {
            MainView = view.FindViewById<TextView>(Resource.Id.settings_main_text);
            SubView = view.FindViewById<TextView>(Resource.Id.settings_sub_text);
            EndView = view.FindViewById<TextView>(Resource.Id.settings_end_text);
            ArrowView = view.FindViewById<ImageView>(Resource.Id.settings_arrow);
        }

        public string MainText { get => MainView.Text; set => MainView.Text = value; }

        public string SubText
        {
            get => SubView.Text;
            set
            {
                SubView.Text = value;
                SubView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public string EndText { get => EndView.Text; set => EndView.Text = value; }

        public void SetHiddenArrow(bool hidden)
        {
            ArrowView.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
        }
    }

    /// <summary>
    /// Title and subtitle with a switch at the end.
    /// </summary>
    public class SettingsTwoTextSwitchViewHolder : SettingsRowViewHolder, ISettingsTwoTextSwitchView
    {
        public TextView MainView { get; }
        public TextView SubView { get; }
        public SwitchCompat EndView { get; }

        public SettingsTwoTextSwitchViewHolder(View view) : base(view)
        {
            MainView = view.FindViewById<TextView>(Resource.Id.settings_main_text);
            SubView = view.FindViewById<TextView>(Resource.Id.settings_sub_text);
            EndView = view.FindViewById<SwitchCompat>(Resource.Id.settings_switch);
        }

        public string MainText { get => MainView.Text; set => MainView.Text = value; }

        public string SubText { get => SubView.Text; set => SubView.Text = value; }

        public bool IsSwitchOn { get => EndView.Checked; set => EndView.Checked = value; }
    }

    /// <summary>
    /// An image with a title and a subtitle.
    /// </summary>
    public class SettingsTwoTextImageViewHolder : SettingsRowViewHolder
    {
        public ImageView ImageView { get; }
        public TextView TitleTextView { get; }
        public TextView SubTextView { get; }

        public SettingsTwoTextImageViewHolder(View view) : base(view)
        {
            ImageView = view.FindViewById<ImageView>(Resource.Id.settings_image);
            TitleTextView = view.FindViewById<TextView>(Resource.Id.settings_main_text);
            SubTextView = view.FindViewById<TextView>(Resource.Id.settings_sub_text);
        }
    }
}
