using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Features;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Setup;

namespace CyleRa.Droid.MenuScreen
{
    /// <summary>
    /// The side menu's rows: one per feature, opening the feature when tapped; the advertisement
    /// item holds the menu's ad fragment instead.
    /// </summary>
    public class MenuViewAdapter : RecyclerView.Adapter
    {
        protected const int FeatureRow = 0, AdRow = 1;

        protected readonly MenuFragment fragment;

        public List<GnFeatureItemBase> Data { get; set; }

        public MenuViewAdapter(MenuFragment fragment)
        {
            this.fragment = fragment;
        }

        public override int ItemCount => Data?.Count ?? 0;

        public override int GetItemViewType(int position) => Data[position].Type == GnFeatureType.Advertisement ? AdRow : FeatureRow;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            if (viewType == AdRow)
            {
                return new MenuAdViewHolder(inflater.Inflate(Resource.Layout.menu_ad_item, parent, false));
            }

            var holder = new MenuItemViewHolder(inflater.Inflate(Resource.Layout.menu_item, parent, false));
            holder.ItemView.Click += (sender, e) =>
            {
                var item = Data[holder.AdapterPosition];
                item.ShowFeature(fragment.Context);
            };
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MenuItemViewHolder itemHolder)
            {
                itemHolder.LabelView.Text = Data[position].Label;
            }
            else if (holder is MenuAdViewHolder adHolder && fragment.AdViewFragment != null)
            {
                fragment.AddContainedRewardGaugeFragment(fragment.AdViewFragment, adHolder.ContainerId);
            }
        }

        public class MenuItemViewHolder : RecyclerView.ViewHolder
        {
            public TextView LabelView { get; }

            public MenuItemViewHolder(View itemView) : base(itemView)
            {
                LabelView = itemView.FindViewById<TextView>(Resource.Id.menu_item_label);
            }
        }

        public class MenuAdViewHolder : RecyclerView.ViewHolder
        {
            public int ContainerId => Resource.Id.menu_ad_container;

            public MenuAdViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
