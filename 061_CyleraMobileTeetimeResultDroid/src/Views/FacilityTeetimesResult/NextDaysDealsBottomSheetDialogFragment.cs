/*
 * Shows a bottom sheet of upcoming deals grouped by day, which requires its target fragment to
 * implement IDealsProvider. OnCreateView groups the provider's non-null deals by day of year and
 * hands the groups to NextDaysDealsAdapter. That adapter shows one vertical row per day with a
 * date label and a horizontal list. Each row gets a new TileAdapter that binds the day's deals as
 * regular or sold-out tiles. Taps on regular tiles call the item's own Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.ViewModels;
using CyleRa.Mobile.AppStyle.Droid;
using static Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.NextDaysDealsBottomSheetDialogFragment;
using Google.Android.Material.BottomSheet;
using static Android.Views.View;
using Android.Animation;
using Java.Security;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using AndroidX.CoordinatorLayout.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult{
    public class NextDaysDealsBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        public static string TagName => "TAG_NextDaysDealsBottomSheetDialogFragment";
        IDealsProvider dealsProvider;
        protected bool useExpandedTeetimeView;

        const string UseExpandedTeetimeViewKey = "use_expanded_teetime_view";

        public NextDaysDealsBottomSheetDialogFragment()
        {
        }

        public NextDaysDealsBottomSheetDialogFragment(bool useExpandedTeetimeView)
        {
            this.useExpandedTeetimeView = useExpandedTeetimeView;
            var args = new Bundle();
            args.PutBoolean(UseExpandedTeetimeViewKey, useExpandedTeetimeView);
            Arguments = args;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The flag is read only when the key is present; otherwise the value set by the
            // constructor, or false, stays.
            if (Arguments != null && Arguments.ContainsKey(UseExpandedTeetimeViewKey))
            {
                useExpandedTeetimeView = Arguments.GetBoolean(UseExpandedTeetimeViewKey);
            }
            // Throws when the target fragment does not supply deals, so OnCreateView can rely on a
            // non-null provider.
            dealsProvider = TargetFragment as IDealsProvider;
            if (dealsProvider == null)
            {
                throw new ViewProviderNotFoundException($"TargetFragment is expected to be of the type:{nameof(IDealsProvider)}");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.layout_next_days_deals, container, false);
            var recyclerview = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            // When the activity is not active or there are no deals, no layout manager or adapter
            // is set and the sheet shows an empty list.
            if (ActivityUtil.IsContextActive(Activity) && dealsProvider?.AvalilableDeals?.Count > 0)
            {
                var manager = new LinearLayoutManager(Activity);
                recyclerview.SetLayoutManager(manager);
                recyclerview.SetItemAnimator(new DefaultItemAnimator());
                // Null deals are dropped before grouping. The key is Time.DayOfYear, so deals
                // dated February 1 share key 32, and each group keeps its deals in source order.
                var dealsPerDay = dealsProvider.AvalilableDeals.Where(d => d != null).ToLookup(d => d.Time.DayOfYear, p => p);
                recyclerview.SetAdapter(new NextDaysDealsAdapter(dealsPerDay, this, useExpandedTeetimeView));
            }
            return view;
        }
    }

    /// <summary>
    /// Outer vertical adapter with one row per day group; each row hosts its own horizontal
    /// TileAdapter.
    /// </summary>
    public class NextDaysDealsAdapter : RecyclerView.Adapter
    {
        ILookup<int, ItemTeetimeResult> dealsPerDay;
        NextDaysDealsBottomSheetDialogFragment fragment;
        protected bool useExpandedTeetimeView;

        /// <summary>
        /// The row count is the number of distinct day keys, not the number of deals.
        /// </summary>
        public override int ItemCount => dealsPerDay?.Count ?? 0;

        public NextDaysDealsAdapter(ILookup<int, ItemTeetimeResult> dealsPerDay, NextDaysDealsBottomSheetDialogFragment fragment, bool useExpandedTeetimeView)
        {
            this.dealsPerDay = dealsPerDay;
            this.fragment = fragment;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (TilesViewHolder)holder;
            // ElementAt walks the lookup's groups in enumeration order to reach the group for this
            // position.
            var item = dealsPerDay.ElementAt(position);
            var day = item.Key;
            var items = item.ToList();

            // The date label comes from the first deal's Time; a lookup group always holds at
            // least one item, so FirstOrDefault finds one here.
            viewHolder.Date.Text = DateUtils.FormatSearchActiveDate(items.FirstOrDefault().Time, false, true, false);

            // A new TileAdapter is made on every bind and swapped in, with existing views removed
            // and recycled, so a recycled row never shows another day's tiles. Its previousPos
            // restarts at -1, so the row's tiles animate again on each rebind.
            viewHolder.RecyclerView.SwapAdapter(new TileAdapter(day, items, fragment, useExpandedTeetimeView), true);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new TilesViewHolder(itemView);

        }

        public override int GetItemViewType(int position)
        {
            // Every row uses the same layout, and the returned resource id is what
            // OnCreateViewHolder inflates.
            return Resource.Layout.layout_hot_deal_tiles_advance;
        }
    }

    /// <summary>
    /// Finds the row's date label and inner RecyclerView and gives the inner list a horizontal
    /// layout.
    /// </summary>
    public class TilesViewHolder : RecyclerView.ViewHolder
    {
        public RecyclerView RecyclerView { get; private set; }
        public TextView Date { get; private set; }

        public TilesViewHolder(View itemView) : base(itemView)
        {
            RecyclerView = itemView.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            Date = itemView.FindViewById<TextView>(Resource.Id.date_value);

            var manager = new LinearLayoutManager(ItemView.Context, LinearLayoutManager.Horizontal, false);
            RecyclerView.SetLayoutManager(manager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
        }
    }

    /// <summary>
    /// Binds one day's deals as tiles. Unlike HotdealTileAdapter it has no next-day tile, and it
    /// treats a deal as sold out when Available is 0.
    /// </summary>
    public class TileAdapter : RecyclerView.Adapter
    {
        int day;
        List<ItemTeetimeResult> hotdeals;
        NextDaysDealsBottomSheetDialogFragment fragment;
        int previousPos = -1;
        protected bool useExpandedTeetimeView;

        public TileAdapter(int day, List<ItemTeetimeResult> hotdeals, NextDaysDealsBottomSheetDialogFragment fragment, bool useExpandedTeetimeView)
        {
            this.day = day;
            this.hotdeals = hotdeals;
            this.fragment = fragment;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public override int ItemCount => hotdeals?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only positions beyond the last bound one animate, so scrolling back does not replay
            // the slide-in.
            var animate = position > previousPos;
            previousPos = position;
            if (holder is SoldoutTileViewHolder)
            {
                SoldoutTileViewHolder soldoutTileViewHolder = holder as SoldoutTileViewHolder;
                var item = hotdeals[position];
                soldoutTileViewHolder.Time.Text = item.TimeFormated;
            }
            else
            {
                var item = hotdeals[position];
                var tileHolder = holder as TileViewHolder;

                tileHolder.Time.Text = item.TimeFormated;
                tileHolder.Price.Text = item.PriceFormatted;
                tileHolder.Details.Text = item.Available >= 4 ? item.PlayerRuleFormatted ?? "" : $"{item.Available} left";
                if (item.Available < 4)
                    UiUtils.AddHighlightLink(tileHolder.Details, $"{item.Available} left", Android.Graphics.Color.Red);
                else
                    UiUtils.AddHighlightLink(tileHolder.Details, item.PlayerRuleFormatted ?? "", Android.Graphics.Color.Gray);
                // Details is made non-clickable after its text is highlighted; the whole tile's
                // Click is assigned on the next line.
                tileHolder.Details.Clickable = false;
                tileHolder.Click = new Action(() => item.Click(item));

                if (item.ShowGPBadge)
                {
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
                    tileHolder.SaveView.Visibility = ViewStates.Gone;
                    tileHolder.BadgeView.Visibility = ViewStates.Visible;
                }
                else if (!string.IsNullOrEmpty(item.MarketingLabel))
                {
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, 0, 0);
                    tileHolder.SaveExtra.Text = item.MarketingLabel;
                    tileHolder.SaveView.Visibility = ViewStates.Visible;
                    tileHolder.BadgeView.Visibility = ViewStates.Gone;
                }
                else
                {
                    var timeDrawable = useExpandedTeetimeView ? Resource.Drawable.ic_elrelix_deal_tag_white : Resource.Drawable.ic_hot_deal_midium;
                    tileHolder.Time.SetCompoundDrawablesRelativeWithIntrinsicBounds(timeDrawable, 0, 0, 0);
                    tileHolder.SaveView.Visibility = ViewStates.Gone;
                    tileHolder.BadgeView.Visibility = ViewStates.Gone;
                }

            }

            if (animate)
            {
                // The tile is moved to the animation's starting offset before the delay, so it
                // does not rest at its final position before sliding.
                holder.ItemView.TranslationX = 400f;
                var animators = new Animator[]
                {
                    ObjectAnimator.OfFloat(holder.ItemView, "translationX", 400f, 0f),
                    ObjectAnimator.OfFloat(holder.ItemView, "alpha", 0f, 1f)
                };
                var animatorSet = new AnimatorSet();
                animatorSet.PlayTogether(animators);
                animatorSet.SetDuration(500);
                // Staggers the tiles: position 0 starts at once and position 3 starts 300 ms
                // later, each animation then running 500 ms.
                animatorSet.StartDelay = position * 100;
                animatorSet.Start();
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.layout_item_hot_deal_soldout_tile)
            {
                return new SoldoutTileViewHolder(itemView);
            }
            else
            {
                return new TileViewHolder(itemView);
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = hotdeals[position];
            // Only an available count of exactly 0 selects the sold-out layout; any other count,
            // such as 1, gets the regular tile showing "1 left".
            if (item.Available == 0)
            {
                return Resource.Layout.layout_item_hot_deal_soldout_tile;
            }
            else
            {
                return Resource.Layout.layout_item_hot_deal_tile;
            }
        }
    }
}
