/*
 * Result row for errors that raises OnErrorActionClickEvent when the view with id error_action is
 * tapped, in addition to the base row click.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public class ErrorViewHolder : BaseResultViewHolder
    {
        public EventHandler OnErrorActionClickEvent;
        public readonly View ErrorActionView;

        public ErrorViewHolder(View itemView, int selectableId) : base(itemView, selectableId)
        {
            ErrorActionView = itemView.FindViewById(Resource.Id.error_action);
            // Layouts without that view get no handler.
            if (ErrorActionView != null)
            {
                ErrorActionView.Click += (sender, args) =>
                {
                    // The event is read at tap time and may have no subscribers.
                    OnErrorActionClickEvent?.Invoke(this, EventArgs.Empty);
                };
            }
        }
    }
}
