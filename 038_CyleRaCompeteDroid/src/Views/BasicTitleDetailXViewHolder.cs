/*
 * Row view holder for a RecyclerView item with a leading image, title, subtitle, detail text, a
 * trailing image and a separator. PrepareForReuse resets each present view to default content and
 * style, and binding code then fills them. RefreshLayout afterwards hides each view that ended up
 * empty. Both methods extend the base class's accessory and click handling.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.Util;
using AView = Android.Views.View;

namespace CyleRa.Compete.Droid.Views
{
    public class BasicTitleDetailXViewHolder : BasicXViewHolder, IBasicTitleDetailViewHolder
    {
        /// <summary>
        /// Each of these looks its view up by id on every access and returns null when the inflated
        /// layout lacks that id, hence the null checks below.
        /// </summary>
        public LinearLayout ContainerView => ItemView.FindViewById<LinearLayout>(Resource.Id.ContainerView);
        public ImageView ImageView => ItemView.FindViewById<ImageView>(Resource.Id.ImageView);
        public ImageView PostTitleImageView => ItemView.FindViewById<ImageView>(Resource.Id.PostTitleImageView);
        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.TitleLabel);
        public TextView SubtitleLabel => ItemView.FindViewById<TextView>(Resource.Id.SubtitleLabel);
        public TextView DetailLabel => ItemView.FindViewById<TextView>(Resource.Id.DetailLabel);
        public AView Separetor => ItemView.FindViewById<AView>(Resource.Id.Separetor);
        public EventHandler ItemClickHandler { get; set; }

        public BasicTitleDetailXViewHolder(AView itemView) : base(itemView)
        {
        }

        public override void PrepareForReuse()
        {
            // The base reset clears the click action and the accessory before these views are
            // restored to defaults.
            base.PrepareForReuse();

            if (ImageView is not null)
            {
                ImageView.SetImageDrawable(null);
            }

            if (PostTitleImageView is not null)
            {
                // The trailing image starts hidden; the leading image is only cleared, and
                // RefreshLayout decides its visibility.
                PostTitleImageView.Visibility = ViewStates.Gone;
                PostTitleImageView.SetImageDrawable(null);
            }

            if (TitleLabel is not null)
            {
                TitleLabel.Text = null;
                // Defaults: title and detail are 15 sp bold in gn_black, and the subtitle is 15 sp
                // normal in gn_dark, so any binding that changes style depends on this reset when
                // the row is reused.
                TitleLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, 15);
                TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.gn_black));
                TitleLabel.SetTypeface(null, TypefaceStyle.Bold);
            }

            if (SubtitleLabel is not null)
            {
                SubtitleLabel.Text = null;
                SubtitleLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, 15);
                SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.gn_dark));
                SubtitleLabel.SetTypeface(null, TypefaceStyle.Normal);
            }

            if (DetailLabel is not null)
            {
                DetailLabel.Text = null;
                DetailLabel.SetTextSize(Android.Util.ComplexUnitType.Sp, 15);
                DetailLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.gn_black));
                DetailLabel.SetTypeface(null, TypefaceStyle.Bold);
            }
        }

        public override void RefreshLayout()
        {
            // Run after binding: a view with no drawable or empty text is set Gone so it takes no
            // space, e.g. a row bound with only a title shows just the title and any accessory.
            base.RefreshLayout();

            if (ImageView is not null)
            {
                ImageView.Visibility = ImageView.Drawable == null ? ViewStates.Gone : ViewStates.Visible;
            }

            if (PostTitleImageView is not null)
            {
                PostTitleImageView.Visibility = PostTitleImageView.Drawable == null ? ViewStates.Gone : ViewStates.Visible;
            }

            if (TitleLabel is not null)
            {
                TitleLabel.Visibility = string.IsNullOrEmpty(TitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            }

            if (SubtitleLabel is not null)
            {
                SubtitleLabel.Visibility = string.IsNullOrEmpty(SubtitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            }

            if (DetailLabel is not null)
            {
                DetailLabel.Visibility = string.IsNullOrEmpty(DetailLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
