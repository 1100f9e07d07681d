/*
 * Row for one game in a leaderboard group: title, description, a circular game icon, an optional
 * challenge amount and status label, and a nested vertical list of players. SetUi fills all of
 * these from a GameLeaderBoardItem. The price and status views are shown only when the item has a
 * challenge, and the status label's background depends on the challenge status. The nested list
 * gets its layout manager once in the constructor and a fresh players adapter on every bind.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using FFImageLoading;
using FFImageLoading.Transformations;

using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Common.Views;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScorecardGameChallengeViewHolder : RecyclerView.ViewHolder
    {
        protected RecyclerView recyclerView;

        protected ScorecardGameChallengePlayersAdapter adapter;

        /// <summary>
        /// These view properties call FindViewById on every access instead of caching the view.
        /// </summary>
        protected TextView PriceText => ItemView.FindViewById<TextView>(Resource.Id.PriceText);

        protected TextView StatusText => ItemView.FindViewById<TextView>(Resource.Id.StatusText);

        protected TextView TitleText => ItemView.FindViewById<TextView>(Resource.Id.TitleText);

        protected TextView SubTitleText => ItemView.FindViewById<TextView>(Resource.Id.SubTitleText);

        protected ImageView Image => ItemView.FindViewById<ImageView>(Resource.Id.item_image);

        public ScorecardGameChallengeViewHolder(View itemView) : base(itemView)
        {
            recyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.ActionList);
            var layoutManager = new LinearLayoutManager(ItemView.Context, LinearLayoutManager.Vertical, false);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());
        }

        public void SetUi(GameLeaderBoardItem item)
        {
            // Hidden first so a recycled row does not keep a previous item's challenge labels; the
            // branch below shows them again when needed.
            PriceText.Visibility = ViewStates.Gone;
            StatusText.Visibility = ViewStates.Gone;
            TitleText.Text = item.NameText;
            SubTitleText.Text = item.DescriptionText;
            // The icon is loaded from its URL through FFImageLoading and cropped to a circle
            // before it is placed in the image view.
            ImageService.Instance
                .LoadUrl(item.GameIconUrl)
                .Transform(new CircleTransformation())
                .Into(Image);
            if (item.HasChallenge)
            {
                PriceText.Visibility = ViewStates.Visible;
                StatusText.Visibility = ViewStates.Visible;
                PriceText.Text = item.ChallengeAmountText;
                StatusText.Text = item.ChallengeStatusText;
                // Open maps to label_good, Pending to label_alert and Concluded to label_unknow;
                // the switch has no default case, so any other status keeps the view's current
                // background.
                switch (item.Data.ChallengeStatus)
                {
                    case ChallengeStatus.Open:
                        StatusText.SetBackgroundResource(Resource.Drawable.label_good);
                        break;
                    case ChallengeStatus.Pending:
                        StatusText.SetBackgroundResource(Resource.Drawable.label_alert);
                        break;
                    case ChallengeStatus.Concluded:
                        StatusText.SetBackgroundResource(Resource.Drawable.label_unknow);
                        break;
                }
            }
            else
            {
                PriceText.Visibility = ViewStates.Gone;
                StatusText.Visibility = ViewStates.Gone;
            }

            // A new players adapter replaces the old one on each bind, so the nested list always
            // shows this item's LeaderBoardItems.
            adapter = new ScorecardGameChallengePlayersAdapter(item.LeaderBoardItems);
                recyclerView.SetAdapter(adapter);
        }
    }
}
