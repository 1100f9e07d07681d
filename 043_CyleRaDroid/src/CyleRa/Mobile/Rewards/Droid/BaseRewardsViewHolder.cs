using System;
using Android.Support.V7.Widget;
using Android.Views;

namespace CyleRa.Mobile.Rewards.Droid
{
    /// <summary>
    /// Base of the rewards holders: a tap on the item view is reported to OnClick with the
    /// holder's position.
    /// </summary>
    public class BaseRewardsViewHolder : RecyclerView.ViewHolder
    {
        public Action<int> OnClick;

        public BaseRewardsViewHolder(View itemView)
            : base(itemView)
        {
            itemView.Click += (sender, e) => OnClick?.Invoke(AdapterPosition);
        }
    }
}
