/*
 * A clickable list cell whose image, label and decoration properties look up their views in the
 * item layout on every access. The constructor sets the label colours and weights once.
 * RefreshLayout hides each label with blank text and each image with no drawable, so callers fill
 * the views first and call it afterwards.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.Droid.ViewHolders;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Util
{
    /// <summary>
    /// Basic cell item that has image, title, subtitle and description views.
    /// </summary>
    [System.Obsolete("Use `BasicTitleDetailViewHolder` instead.")]
    public class BasicCellItemViewHolder : ClickableViewHolder
    {
        public ImageView PrimaryImage => ItemView.FindViewById<ImageView>(Resource.Id.primaryImage);

        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.titleLabel);

        public TextView SubtitleLabel => ItemView.FindViewById<TextView>(Resource.Id.subtitleLabel);

        public TextView DescriptionLabel => ItemView.FindViewById<TextView>(Resource.Id.descriptionLabel);

        public ImageView DecorationImage => ItemView.FindViewById<ImageView>(Resource.Id.decorationImage);

        public BasicCellItemViewHolder(View itemView) : base(itemView, true)
        {
            // The title and subtitle share one colour and the description uses another; colours
            // are resolved from resources through the item view's context.
            TitleLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.color_abbot_black));
            SubtitleLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.color_abbot_black));
            DescriptionLabel.SetTextColor(ColorUtil.GetColorFromResource(ItemView.Context, Resource.Color.color_royal_raspberry));

            // A null typeface with a style picks the default font in that style, so only the
            // weight changes.
            TitleLabel.SetTypeface(null, TypefaceStyle.Bold);
            SubtitleLabel.SetTypeface(null, TypefaceStyle.Bold);
            DescriptionLabel.SetTypeface(null, TypefaceStyle.Normal);
        }

        /// <summary>
        /// Call this after binding data, because visibility depends on the current text and
        /// drawables.
        /// </summary>
        public void RefreshLayout()
        {
            // Whitespace-only text counts as empty, so a label holding " " is hidden. Gone also
            // removes the view from the layout, so the remaining views close up.
            TitleLabel.Visibility = string.IsNullOrWhiteSpace(TitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            SubtitleLabel.Visibility = string.IsNullOrWhiteSpace(SubtitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            DescriptionLabel.Visibility = string.IsNullOrWhiteSpace(DescriptionLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            PrimaryImage.Visibility = PrimaryImage.Drawable == null ? ViewStates.Gone : ViewStates.Visible;
            DecorationImage.Visibility = DecorationImage.Drawable == null ? ViewStates.Gone : ViewStates.Visible;

        }
    }
}
