/*
 * Binds a primary-styled, underlined text link in a list row and forwards each tap to whatever
 * ActionLinkCommand is assigned; a tap while no command is set does nothing.
 */
using AndroidX.RecyclerView.Widget;
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow.ViewHolders
{
    public class ActionLinkViewHolder : RecyclerView.ViewHolder
    {
        public TextView AddButton { get; private set; }
        public Action ActionLinkCommand { get; set; }

        public ActionLinkViewHolder(View itemView) : base(itemView)
        {
            AddButton = itemView.FindViewById<TextView>(Resource.Id.item_guest_add_button);
            AddButton.SetPrimaryStyle();
            // Adds the underline flag to the existing paint flags rather than replacing them.
            AddButton.PaintFlags |= PaintFlags.UnderlineText;
            AddButton.Click += (object sender, EventArgs e) =>
            {
                ActionLinkCommand?.Invoke();
            };
        }
    }
}
