/*
 * Holds two row holders for the own-competitions list. OwnCompetitionItemViewHolder binds a
 * competition entry with a styled action button, while MyCompetitionTitleViewHolder only exposes a
 * title label. Row taps and button taps have separate handlers, and each runs its own action from
 * the item last passed to SetUi.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Util;
using System;

namespace CyleRa.Compete.Droid.Features.Competitions
{

    public class OwnCompetitionItemViewHolder : RecyclerView.ViewHolder
    {
        OwnCompetitionItem item;

        private ImageView CourseImage => ItemView.FindViewById<ImageView>(Resource.Id.courseImage);
        private TextView HostingText => ItemView.FindViewById<TextView>(Resource.Id.hostingText);
        private LinearLayout HostingContainer => ItemView.FindViewById<LinearLayout>(Resource.Id.hostingContainer);
        private TextView CompDates => ItemView.FindViewById<TextView>(Resource.Id.datesText);
        private TextView CompName => ItemView.FindViewById<TextView>(Resource.Id.competitionNameText);
        private TextView ActionButton => ItemView.FindViewById<TextView>(Resource.Id.actionButton);
        private ImageView CompImageLogo => ItemView.FindViewById<ImageView>(Resource.Id.compImageLogo);

        /// <summary>
        /// Both handlers are wired once per holder and read this.item at tap time. Each one clears
        /// its action on the item after running it, so repeat taps on that item do nothing.
        /// </summary>
        public OwnCompetitionItemViewHolder(View itemView) : base(itemView)
        {
            ActionButton.Click += (a, e) =>
            {
                item?.ButtonAction?.Invoke();
                if (item?.ButtonAction != null)
                    item.ButtonAction = null;
            };

            ItemView.Click += (a, e) =>
            {
                item?.Action?.Invoke();
                if (item?.Action != null)
                    item.Action = null;
            };
        }

        internal void SetUi(OwnCompetitionItem ownCompetitionItem)
        {
            this.item = ownCompetitionItem;

            HostingContainer.Visibility = item.Hosting ? ViewStates.Visible : ViewStates.Gone;
            CompDates.Text = item.Dates;
            CompName.Text = item.CompetitionName;
            ActionButton.Text = item.ButtonActionText;

            // PrimaryButtonAction chooses between the primary and secondary button styles; the
            // text style is the same either way.
            ThemingUtil.ApplyStyle(ActionButton, item.PrimaryButtonAction ? ControlStyle.PrimaryButton : ControlStyle.SecondaryButton, TextStyle.ButtonText);

            if (!string.IsNullOrWhiteSpace(item.CourseImageUrl))
            {
                ImageService.Instance
                    .LoadUrl(item.CourseImageUrl)
                    .Into(CourseImage);
            }

            // Without a logo URL, the logo view is hidden and the method returns. With a URL, the
            // view is made visible before the load starts.
            if (string.IsNullOrWhiteSpace(item.CompetitionLogoUrl))
            {
                CompImageLogo.Visibility = ViewStates.Gone;
                return;
            }


            CompImageLogo.Visibility = ViewStates.Visible;

            ImageService.Instance
            .LoadUrl(item.CompetitionLogoUrl)
            .Into(CompImageLogo);
        }
    }


    public class MyCompetitionTitleViewHolder : RecyclerView.ViewHolder
    {

        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.myCompLabel);

        public MyCompetitionTitleViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
