using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using Splat;

namespace CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders.SideGames
{
    /// <summary>
    /// One golfer's net total for the round, in the owes colour when it is a loss.
    /// </summary>
    public class PayoutViewHolder : RecyclerView.ViewHolder
    {
        public TextView NameTextView { get; set; }
        public TextView AmountTextView { get; set; }

        public PayoutViewHolder(View itemView) : base(itemView)
        {
            NameTextView = itemView.FindViewById<TextView>(Resource.Id.payoutNameTextView);
            AmountTextView = itemView.FindViewById<TextView>(Resource.Id.payoutAmountTextView);
        }

        public void SetUi(ChallengeTotalDistribution payoutData, System.Drawing.Color owesColor)
        {
            NameTextView.Text = payoutData?.CustomerDetails?.GetShortName();
            AmountTextView.Text = payoutData?.NetTotal.GetStringValue();
            if (payoutData?.NetTotal.Amount < 0)
            {
                AmountTextView.SetTextColor(owesColor.ToNative());
            }
        }
    }

    public class PayoutHeaderViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleTextView { get; set; }

        public PayoutHeaderViewHolder(View itemView) : base(itemView)
        {
            TitleTextView = itemView.FindViewById<TextView>(Resource.Id.payoutHeaderTextView);
        }

        public void SetUi(PayoutHeaderItem item)
        {
            TitleTextView.Text = item?.Title;
        }
    }

    public class PayoutPendingViewHolder : RecyclerView.ViewHolder
    {
        public TextView HeaderTextView { get; set; }
        public TextView BodyTextView { get; set; }

        public PayoutPendingViewHolder(View itemView) : base(itemView)
        {
            HeaderTextView = itemView.FindViewById<TextView>(Resource.Id.payoutPendingHeaderTextView);
            BodyTextView = itemView.FindViewById<TextView>(Resource.Id.payoutPendingBodyTextView);
        }

        public void SetUi(PayoutPendingItem item)
        {
            HeaderTextView.Text = TextResource.PendingResultsNoticeHeader;
            BodyTextView.Text = item?.HasNotificationPermission == true ? TextResource.PendingResultsNoticeBodyWithPermission : TextResource.PendingResultsNoticeBody;
        }
    }

    /// <summary>
    /// Nothing to bind: the layout holds its own text.
    /// </summary>
    public class PayoutEmptyViewHolder : RecyclerView.ViewHolder
    {
        public PayoutEmptyViewHolder(View itemView) : base(itemView)
        {
        }
    }
}
