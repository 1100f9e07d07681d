/*
 * Holds the title view of a section header row and copies the header item's Title into it on each
 * bind.
 */
using Android.OS;
using Android.Text.Style;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Features.Invites.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.Invites.ViewHolders
{
    public class InvitationHeaderViewHolder : RecyclerView.ViewHolder
    {
        protected TextView title;

        public InvitationHeaderViewHolder(Android.Views.View itemView) : base(itemView)
        {
            title = ItemView.FindViewById<TextView>(Resource.Id.title);
        }

        /// <summary>
        /// The adapter passes the item through an as cast, so a mismatched item arrives as null and
        /// throws here.
        /// </summary>
        public virtual void SetUi(InviteHeaderViewItem item)
        {
            title.Text = item.Title;
        }
    }
}
