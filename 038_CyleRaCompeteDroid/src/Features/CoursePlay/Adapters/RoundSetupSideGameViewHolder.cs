/*
 * Binds a side-game row: it sets the title, a pending-status icon and a chevron. Each view is
 * looked up on every access and null-checked, so a layout that lacks a view still binds the rest.
 * The click handler goes on ActionView once, guarded by isInitialized, and reads sideGameItem at
 * click time. Rebinding a recycled holder therefore changes what a click does without stacking
 * handlers.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Adapters
{
    using Android.Widget;
    using AndroidX.RecyclerView.Widget;
    using CyleRa.Compete.CoursePlay.Models;
    using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
    using System;

    public class RoundSetupSideGameViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Holds the item from the latest SetUi; until the first bind it is null and clicks do
        /// nothing.
        /// </summary>
        protected SideGameItem sideGameItem;

        /// <summary>
        /// Stays true for the holder's lifetime, so only the first SetUi subscribes to
        /// ActionView.Click.
        /// </summary>
        protected bool isInitialized;

        public RoundSetupSideGameViewHolder(Android.Views.View itemView) : base(itemView)
        {
        }

        public ImageView ImageView => ItemView.FindViewById<ImageView>(Resource.Id.ItemViewEndingIconImageView);

        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.TitleLabel);

        public ImageView IconView => ItemView.FindViewById<ImageView>(Resource.Id.ItemViewLoadingIcon);

        public Android.Views.View ActionView => ItemView.FindViewById<Android.Views.View>(Resource.Id.ActionView);

        public virtual void SetUi(SideGameItem sideGameParam)
        {
            sideGameItem = sideGameParam;

            // The null check and the assignment each call FindViewById.
            if (TitleLabel != null)
            {
                // A null sideGameParam throws here when a title view exists.
                TitleLabel.Text = sideGameItem.Title;
            }

            if (IconView != null)
            {
                IconView.SetImageResource(Resource.Drawable.ic_tournament_icon_round_setup_status_pending_list);
            }

            if (ImageView != null)
            {
                ImageView.SetImageResource(Resource.Drawable.ic_chevron_right_black_24dp);
            }

            // If ActionView is missing on the first bind, the flag is still set and no handler is
            // ever attached later.
            if (!this.isInitialized)
            {
                this.isInitialized = true;

                if (this.ActionView != null)
                {
                    this.ActionView.Click += this.OnClicked;
                }
            }
        }

        /// <summary>
        /// Virtual so that subclasses can change click behavior; the base version invokes the
        /// current item's Click.
        /// </summary>
        protected virtual void OnClicked(object sender, EventArgs e)
        {
            this.sideGameItem?
                .Click?
                .Invoke();
        }
    }
}
