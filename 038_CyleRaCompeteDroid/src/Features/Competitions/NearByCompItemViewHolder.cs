/*
 * Binds one nearby-competition entry onto a recycled RecyclerView row. SetUi stores the item,
 * copies its text fields into the row's text views, and loads the course picture, logo and invite
 * avatars through FFImageLoading. It also rebuilds the invites stack from scratch on each call.
 * The click handler attached in the constructor reads whichever item SetUi stored last, so a tap
 * before the first bind does nothing.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Util;
using Cylera.AmazingViews.Droid;
using FFImageLoading;
using Xamarin.Essentials;
using FFImageLoading.Work;
using FFImageLoading.Transformations;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    public class NearByCompItemViewHolder : RecyclerView.ViewHolder
    {
        private NearbyCompetitionItem item;

        /// <summary>
        /// Each of these properties runs FindViewById on the row every time it is read; no
        /// reference is kept, so every read in SetUi repeats the lookup.
        /// </summary>
        private ImageView CourseImage => ItemView.FindViewById<ImageView>(Resource.Id.courseImage);
        private TextView CourseName => ItemView.FindViewById<TextView>(Resource.Id.courseNameText);
        private TextView CourseAddress => ItemView.FindViewById<TextView>(Resource.Id.addressText);
        private TextView CompDates => ItemView.FindViewById<TextView>(Resource.Id.datesText);
        private TextView CompName => ItemView.FindViewById<TextView>(Resource.Id.competitionNameText);
        private TextView CompEntryFee => ItemView.FindViewById<TextView>(Resource.Id.entryFeeText);
        private TextView CompPlayers => ItemView.FindViewById<TextView>(Resource.Id.playersText);
        private FrameLayout InvitesContainer => ItemView.FindViewById<FrameLayout>(Resource.Id.invitesContainer);
        private ImageView CompImageLogo => ItemView.FindViewById<ImageView>(Resource.Id.compImageLogo);

        public NearByCompItemViewHolder(View itemView) : base(itemView)
        {
            // The handler reads the field at tap time, so it follows rebinding. After the action
            // runs it is set to null on the item, so further taps on the same item object do
            // nothing unless something else assigns a new action.
            ItemView.Click += (a, e) =>
            {
                item?.SelectCompetitionAction?.Invoke();

                if (item?.SelectCompetitionAction != null)
                    item.SelectCompetitionAction = null;
            };
        }

        /// <summary>
        /// item must not be null, because its properties are read directly. On each call every view
        /// is either set or hidden, so nothing from the previously bound item stays visible.
        /// </summary>
        public void SetUi(NearbyCompetitionItem item)
        {
            this.item = item;
            CourseName.Text = item.CourseName;
            CourseAddress.Text = item.CourseAddress;
            CompDates.Text = item.Dates;
            CompName.Text = item.CompetitionName;
            CompEntryFee.Text = item.EntryFee;
            CompPlayers.Text = item.Friends;

            // With no URL the course image is cleared, so a recycled row does not show the
            // previous item's picture.
            if (!string.IsNullOrWhiteSpace(item.CourseImageUrl))
            {
                ImageService.Instance
                    .LoadUrl(item.CourseImageUrl)
                    .Into(CourseImage);
            }
            else
            {
                ImageService.Instance.CancelWorkForView(CourseImage);
                CourseImage.SetImageDrawable(null);
            }

            // A missing logo hides the view rather than clearing its image.
            if (string.IsNullOrWhiteSpace(item.CompetitionLogoUrl))
            {
                CompImageLogo.Visibility = ViewStates.Gone;
            }
            else
            {
                CompImageLogo.Visibility = ViewStates.Visible;

                ImageService.Instance
                .LoadUrl(item.CompetitionLogoUrl)
                .Into(CompImageLogo);
            }

            // With no invites the container is emptied and hidden, so a recycled row does not
            // show another item's invites.
            if (item.Invites?.Count > 0)
            {
                // A null Invites list makes the comparison above false, so it takes the else
                // branch just like an empty list.
                InvitesContainer.Visibility = ViewStates.Visible;
                InvitesContainer.ClipToOutline = false;

                var inflater = LayoutInflater.From(ItemView.Context);

                // The old invite views are removed first; otherwise rebinding would append to the
                // previous item's stack.
                if (InvitesContainer.ChildCount > 0)
                    InvitesContainer.RemoveAllViews();

                for (int i = 0; i < item.Invites.Count; i++)
                {
                    Invite invite = item.Invites[i];
                    // The view is inflated against the container but not attached, so it gets the
                    // container's layout params, which the cast below relies on. AddView attaches
                    // it at the end.
                    var view = inflater.Inflate(Resource.Layout.competition_own_invite_item, InvitesContainer, false);
                    var layoutMargin = (ViewGroup.MarginLayoutParams)view.LayoutParameters;
                    // Each invite is shifted right by 20 dp per index, so the invites overlap in
                    // the FrameLayout: index 0 at 0, index 1 at 20 dp and index 2 at 40 dp,
                    // converted to pixels. Later invites draw over earlier ones.
                    layoutMargin.SetMargins(GraphicsUtil.DipToPx(20 * i), 0, 0, 0);

                    var inviteInitials = view.FindViewById<TextCircleView>(Resource.Id.inviteInitials);
                    var inviteImage = view.FindViewById<ImageView>(Resource.Id.inviteImage);

                    inviteInitials.SetValue(invite.Initials);

                    if (!string.IsNullOrWhiteSpace(invite.ImageUrl))
                    {
                        ImageService.Instance
                        .LoadUrl(invite.ImageUrl)
                        .Transform(new CircleTransformation())
                        .Into(inviteImage);
                    }

                    view.ClipToOutline = false;

                    InvitesContainer.AddView(view);
                }
            }
            else
            {
                InvitesContainer.RemoveAllViews();
                InvitesContainer.Visibility = ViewStates.Gone;
            }
        }
    }
}
