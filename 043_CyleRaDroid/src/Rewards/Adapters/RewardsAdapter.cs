using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Rewards.Model.RewardItems;

namespace CyleRa.Droid.Rewards.Adapters
{
    /// <summary>
    /// The rows of the rewards list, one per item of the view model: a title, a detail and an
    /// action text, each tap going to the item's own action.
    /// </summary>
    public class RewardsAdapter : RecyclerView.Adapter
    {
        public List<RewardItemBase> Items { get; set; }

        public override int ItemCount => Items?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.rewards_list_item, parent, false);
            var holder = new RewardRowViewHolder(view);
            holder.TitleView.Click += (sender, e) => OnTitleClick(Items[holder.AdapterPosition]);
            holder.DetailView.Click += (sender, e) => OnDetailClick(Items[holder.AdapterPosition]);
            holder.ActionView.Click += (sender, e) => OnActionClick(Items[holder.AdapterPosition]);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var holder = (RewardRowViewHolder)viewHolder;
            switch (Items[position])
            {
                case RewardGaugeItem gauge:
                    holder.SetUi(gauge.RewardPoints, gauge.RewardPointsOutOF, null);
                    break;
                case RewardSponsorItem sponsor:
                    holder.SetUi(null, null, sponsor.Url);
                    break;
                case RewardHeaderItem header:
                    holder.SetUi(header.Header, null, header.HasViewAllAction ? header.ActionTitle : null);
                    break;
                case RewardItem reward:
                    holder.SetUi(reward.RewardName, reward.RewardExpirationDate, reward.RewardCode);
                    break;
                case RewardSideBySideCardsDisplayItem cards:
                    holder.SetUi(Card(cards.LeftCardSubTitle, cards.LeftCardDisplayNumber),
                        Card(cards.MidCardSubTitle, cards.MidCardDisplayNumber),
                        Card(cards.RightCardSubTitle, cards.RightCardDisplayNumber));
                    break;
                case RewardLearnMoreItem learnMore:
                    holder.SetUi(learnMore.Text, null, null);
                    break;
                case RewardPlainText plainText:
                    holder.SetUi(plainText.Text, null, null);
                    break;
            }
        }

        static string Card(string subTitle, string number) => subTitle == null ? null : $"{number} {subTitle}";

        protected virtual void OnTitleClick(RewardItemBase item)
        {
            switch (item)
            {
                case RewardItem reward:
                    reward.ItemClick();
                    break;
                case RewardSideBySideCardsDisplayItem cards:
                    cards.LeftItemClick();
                    break;
                case RewardLearnMoreItem learnMore:
                    learnMore.ClickAction?.Invoke();
                    break;
                case RewardPlainText plainText:
                    plainText.ItemClick();
                    break;
            }
        }

        protected virtual void OnDetailClick(RewardItemBase item)
        {
            if (item is RewardSideBySideCardsDisplayItem cards)
            {
                cards.MidItemClick();
            }
            else
            {
                OnTitleClick(item);
            }
        }

        protected virtual void OnActionClick(RewardItemBase item)
        {
            switch (item)
            {
                case RewardHeaderItem header:
                    if (header.HasViewAllAction) header.ItemClick();
                    break;
                case RewardSideBySideCardsDisplayItem cards:
                    cards.RightItemClick();
                    break;
                case RewardSponsorItem sponsor:
                    sponsor.OnClick();
                    break;
                default:
                    OnTitleClick(item);
                    break;
            }
        }

        public class RewardRowViewHolder : RecyclerView.ViewHolder
        {
            public TextView TitleView { get; }
            public TextView DetailView { get; }
            public TextView ActionView { get; }

            public RewardRowViewHolder(View itemView) : base(itemView)
            {
                TitleView = itemView.FindViewById<TextView>(Resource.Id.reward_item_title);
                DetailView = itemView.FindViewById<TextView>(Resource.Id.reward_item_detail);
                ActionView = itemView.FindViewById<TextView>(Resource.Id.reward_item_action);
            }

            /// <summary>
            /// A null text hides its view, so a recycled row shows nothing of the previous item.
            /// </summary>
            public void SetUi(string title, string detail, string action)
            {
                SetText(TitleView, title);
                SetText(DetailView, detail);
                SetText(ActionView, action);
            }

            static void SetText(TextView view, string text)
            {
                view.Text = text;
                view.Visibility = text == null ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
