/*
 * Binds the empty-state row: it copies the item's title and subtitle, then sets a fixed
 * notifications icon tinted key_blue.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.Invites.Models;

namespace CyleRa.Compete.Droid.Features.Invites.ViewHolders
{
    public class InvitationNoResultViewHolder : RecyclerView.ViewHolder
    {
        public TextView Title { get; set; }
        public TextView SubTitle { get; set; }
        public ImageView ImageView{ get; set; }

        public InvitationNoResultViewHolder(Android.Views.View itemView) : base(itemView)
        {
            this.Title = ItemView.FindViewById<TextView>(Resource.Id.title);
            this.SubTitle = ItemView.FindViewById<TextView>(Resource.Id.subtitle);
            this.ImageView = ItemView.FindViewById<ImageView>(Resource.Id.image);
        }

        public virtual void SetUi(InviteEmptyViewItem item)
        {
            this.Title.Text = item.Title;
            this.SubTitle.Text = item.SubTitle;
            // The icon does not depend on the item, yet it is set again on every bind.
            this.ImageView.SetImageResource(Resource.Drawable.icon_card_emptystate_notifications);
            var filter = new Color(ContextCompat.GetColor(ImageView.Context, Resource.Color.key_blue));
            // SrcAtop paints the colour only where the icon has pixels, so its transparent areas
            // stay clear.
            this.ImageView.SetColorFilter(filter, PorterDuff.Mode.SrcAtop);
        }
    }
}
