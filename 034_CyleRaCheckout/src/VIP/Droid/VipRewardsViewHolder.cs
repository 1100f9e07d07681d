using System;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// Rewards cell with a title, a label and one action that applies or removes the discount.
    /// </summary>
    public class VipRewardsViewHolder : BaseVipViewHolder
    {
        public TextView Title { get; private set; }
        public TextView Label { get; private set; }
        public Button PrimaryAction { get; private set; }

        public Action OnPrimaryActionClick;

        public VipRewardsViewHolder(View itemView) : base(itemView)
        {
            Title = itemView.FindViewById<TextView>(Resource.Id.vip_rewards_title);
            Label = itemView.FindViewById<TextView>(Resource.Id.vip_rewards_label);
            PrimaryAction = itemView.FindViewById<Button>(Resource.Id.vip_rewards_action);
            PrimaryAction.Click += (sender, e) => OnPrimaryActionClick?.Invoke();
        }
    }
}
