/*
 * Binds one person row: name, location, a tag chosen by the item's action type, and an avatar. The
 * avatar starts as an initials circle and is replaced by a circular image once the image loads.
 * The bound SearchItem is kept in Item, so taps on the row and on the request tag act on whichever
 * item the recycled holder shows now.
 */
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using CyleRa.Social.Droid;
using CyleRa.Social.ViewModels.SearchFriend;
using Resource = CyleRa.Social.Droid.Resource;

namespace CyleRa.Mobile.Social.Droid.SearchFriend
{
    public class SearchGnProfileSummaryViewHolder : BaseClickableViewHolder
    {
        protected TextView name;
        protected TextView location;
        protected View tagPending;
        protected View tagRequest;
        protected View tagArrow;

        protected ImageView imageView;
        protected TextCircleView textCircleView;

        public SearchItem Item { get; set; }

        public SearchGnProfileSummaryViewHolder(View itemView) : base(Resource.Id.selectable, itemView)
        {
            name = itemView.FindViewById<TextView>(Resource.Id.nameProfile);
            imageView = itemView.FindViewById<ImageView>(Resource.Id.userImage);
            location = itemView.FindViewById<TextView>(Resource.Id.locationProfile);
            tagPending = itemView.FindViewById(Resource.Id.pendingTag);
            tagRequest = itemView.FindViewById(Resource.Id.requestTag);
            tagArrow = itemView.FindViewById(Resource.Id.arrowTag);

            textCircleView = itemView.FindViewById<TextCircleView>(Resource.Id.textCircleView);

            // Sending a request swaps the request tag for the pending tag at once, without waiting
            // for a reply or a rebind.
            tagRequest.Click += OnSendRequestClicked;

            // A row tap selects whichever item is bound at the moment of the tap.
            Click += (a, b) => Item.SelectItem();
        }

        public virtual void OnSendRequestClicked(object sender, System.EventArgs e)
        {
            Item.SendFriendRequest();

            tagPending.Visibility = ViewStates.Visible;
            tagRequest.Visibility = ViewStates.Gone;
        }

        public virtual void SetUi(SearchItem item)
        {
            Item = item;

            name.Text = Item.FullName;
            location.Text = Item.Location;

            // All tags are hidden first because a recycled holder may still show the previous
            // item's tag.
            tagPending.Visibility = tagRequest.Visibility = tagArrow.Visibility = ViewStates.Gone;

            // Any type other than AddFriend or Pending shows the arrow.
            if (Item.Type == SearchItemActionType.AddFriend)
            {
                tagRequest.Visibility = ViewStates.Visible;
            }
            else if (Item.Type == SearchItemActionType.Pending)
            {
                tagPending.Visibility = ViewStates.Visible;
            }
            else
            {
                tagArrow.Visibility = ViewStates.Visible;
            }

            textCircleView.Visibility = ViewStates.Visible;
            textCircleView.SetValue(item.FullNameInitials);
            // Cancels any load started for a previous item, so a slow image cannot land on this
            // row after recycling. The bitmap is cleared for the same reason.
            ImageService.Instance.CancelWorkForView(imageView);
            imageView.SetImageBitmap(null);

            if (!string.IsNullOrWhiteSpace(Item.UserImageUrl))
            {
                // The callbacks post to the row view so visibility changes run on the UI thread.
                // On failure the initials stay visible, and without a URL the initials circle is
                // the only avatar.
                ImageService.Instance.LoadUrl(Item.UserImageUrl)
                            .Success(() => ItemView.Post(() => textCircleView.Visibility = ViewStates.Gone))
                            .Error((e) => ItemView.Post(() => textCircleView.Visibility = ViewStates.Visible))
                            .Transform(new CircleTransformation())
                            .Into(imageView);
            }
        }
    }
}
