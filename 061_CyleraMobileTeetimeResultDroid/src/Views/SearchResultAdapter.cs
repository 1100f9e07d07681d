using System;
using System.Collections.Generic;

using Android.Animation;
using Android.Views;

using AndroidX.RecyclerView.Widget;

using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.ViewModels;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    /// <summary>
    /// A subclass of <see cref="RecyclerView.Adapter"/> to support binding <see cref="ItemResult"/> objects to an Android RecyclerView.
    /// </summary>
    public class SearchResultAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The rendered <see cref="AndroidX.Fragment.App.Fragment"/> where this grid resides.
        /// </summary>
        protected AndroidX.Fragment.App.Fragment fragment;

        /// <summary>
        /// Bit flag denoting if the expanded view layout should be used.
        /// </summary>
        protected bool useExpandedTeetimeView;

        /// <summary>
        /// Bit flag denoting if Rich Media is on.
		/// </summary>
        protected bool isMediaOn;

        /// <summary>
        /// Gets a <see cref="List{ItemResult}"/> of the current results.
        /// </summary>
        public List<ItemResult> Items { get; protected set; }

        /// <summary>
        /// Gets or sets a value indicating whether to add margintop to the tee time items in this Adapter instance
        /// </summary>
        public bool AddMarginTop { get; set; }

        /// <summary>
        /// This value is used both as the view type and as the layout resource to inflate, so it
        /// must not equal any other layout id returned by GetItemViewType.
        /// </summary>
        private readonly int errorLayout;

        /// <summary>
        /// Constructor for <see cref="SearchResultAdapter"/>.
        /// </summary>
        /// <param name="fragment">An instance of the rendered <see cref="AndroidX.Fragment.App.Fragment"/></param>
        /// <param name="errorLayout">The Xml layout to render when there are no results.</param>
        public SearchResultAdapter(AndroidX.Fragment.App.Fragment fragment, int errorLayout)
        {
            this.fragment = fragment;
            this.errorLayout = errorLayout;
        }

        /// <summary>
        /// Constructor for <see cref="SearchResultAdapter"/>.
        /// </summary>
        /// <param name="fragment">An instance of the rendered <see cref="AndroidX.Fragment.App.Fragment"/></param>
        /// <param name="items">A <see cref="List{ItemResult}"/> of results to bind to the RecyclerView.</param>
        /// <param name="useExpandedTeetimeView">A bit flag denoting if the expanded view layout should be used.</param>
        public SearchResultAdapter(AndroidX.Fragment.App.Fragment fragment, List<ItemResult> items, bool useExpandedTeetimeView, bool isMediaOn)
        {
            this.Items = items;
            this.fragment = fragment;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
            this.isMediaOn = isMediaOn;
            // This constructor always uses the default no-results layout.
            errorLayout = Resource.Layout.layout_error_noresult;

            if (useExpandedTeetimeView)
            {
                // A new cache id is created for each expanded-view adapter, so data cached for
                // earlier results is not reused.
                TeetimeSharedCache.UpdateCacheId(Guid.NewGuid());
            }
        }

        /// <summary>
        /// This holds the last bound position and is used to animate only rows bound while
        /// scrolling forward. It starts at -1 so the first row at position 0 animates.
        /// </summary>
        private int previousPos = -1;

        /// <summary>
        /// Gets a count of the items if there are any, otherwise returns 1 for the no results layout.
        /// </summary>
        public override int ItemCount => Items?.Count > 0 ? Items.Count : 1;

        /// <summary>
        /// Delegates the binding of items of type <see cref="ItemSummaryResult"/>, otherwise binds the no results layout.
        /// </summary>
        /// <param name="holder">The <see cref="RecyclerView.ViewHolder"/> instance being bound.</param>
        /// <param name="position">The position in the collection of the item being bound.</param>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is SummaryItemResultViewHolder)
            {
                // The cast assumes summary holders are only created for ItemSummaryResult
                // positions, which GetItemViewType decides.
                ItemSummaryResult itemResult = (ItemSummaryResult)Items[position];
                if (holder is ExpandedSummaryItemResultViewHolder expandedHolder)
                {
                    // Callbacks are copied from the item on each bind, so a recycled expanded
                    // holder acts for the item it currently shows.
                    expandedHolder.OnTeetimeSelectedAction = itemResult.OnTeetimeSelectedAction;
                    expandedHolder.OnRollTeeTimeSelectedAction = itemResult.OnRollTeeTimeSelectedAction;
                    expandedHolder.ShowMultipleRateItemAction = itemResult.ShowMultipleRateItemAction;
                    expandedHolder.OnErrorAction = itemResult.OnErrorAction;
                    expandedHolder.IsMediaOn = isMediaOn;
                }

                SummaryItemResultViewHolder viewHolder = (SummaryItemResultViewHolder)holder;
                // Rich media is not passed here, so SetUi uses its default of false and badge
                // spacers are hidden.
                viewHolder.SetUi(fragment.Activity, itemResult, position, AddMarginTop);
            }
            else if (holder is AnnouncementViewHolder)
            {
                AnnouncementViewHolder announcementVH = holder as AnnouncementViewHolder;
                var aditem = (ItemAdsResult)Items[position];

                announcementVH.WebView.LoadUrl(aditem.UrlPath);
            }

            // The direction is taken from the previous bind, so rows re-bound while scrolling back
            // up appear without animation.
            bool forwards = position > previousPos;
            previousPos = position;

            // The error row has no backing item, so indexing Items for it would fail.
            if (holder is not ErrorViewHolder)
            {
                (holder as BaseResultViewHolder).Click = () => Items[position].Click?.Invoke(Items[position]);
                if (forwards)
                {
                    // Each new row slides up 400 px while fading in, and both animations run
                    // together over 500 ms.
                    ObjectAnimator[] animatorSet = { ObjectAnimator.OfFloat(holder.ItemView, "translationY", 400, 0), ObjectAnimator.OfFloat(holder.ItemView, "alpha", 0, 1) };
                    var animator = new AnimatorSet();
                    animator.PlayTogether(animatorSet);
                    animator.SetDuration(500);
                    animator.Start();
                }
            }
        }

        /// <summary>
        /// Creates a view holder instance to represent the current item.
        /// </summary>
        /// <param name="parent">The parent view group (The RecyclerView)</param>
        /// <param name="viewType">The resource Id of the view to inflate.</param>
        public override RecyclerView.ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
        {
            // The view type is itself a layout resource id, so it is inflated directly.
            View view = Android.Views.LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == errorLayout)
            {
                var errorVH = new ErrorViewHolder(view, 0);
                errorVH.OnErrorActionClickEvent += OnErrorActionClick;
                return errorVH;
            }

            if (viewType == Resource.Layout.layout_expanded_summary_item_result)
            {
                return new ExpandedSummaryItemResultViewHolder(view, Resource.Id.selectable).Initialize();
            }
            
            if (viewType == Resource.Layout.layout_expanded_summary_item_results_no_image)
            {
                return new ExpandedSummaryItemResultViewHolder(view, Resource.Id.selectable).Initialize();
            }

            if (viewType == Resource.Layout.layout_summary_item_result_tile)
            {
                return new SummaryItemResultImageViewHolder(view, Resource.Id.selectable).Initialize();
            }
            
            if (viewType == Resource.Layout.layout_summary_item_no_image_result_tile)
            {
                return new SummaryItemResultViewHolder(view, Resource.Id.selectable).Initialize();
            }

            if (viewType == Resource.Layout.layout_summary_result_tile_top_pick || viewType == Resource.Layout.layout_summary_result_tile_top_pick_no_image)
            {
                return new SummaryItemResultImageViewHolder(view, Resource.Id.selectable).Initialize();
            }

            // Any view type not matched above is treated as an announcement; this covers the
            // layout_announcement type returned for non-summary items.
            return new AnnouncementViewHolder(view, Resource.Id.selectable);
        }

        /// <summary>
        /// Determines the layout Xml file that the item will be assigned to.
        /// </summary>
        /// <param name="position">The item being evaluated.</param>
        public override int GetItemViewType(int position)
        {
            // The empty check must come first, because with no items the single reported row has
            // no element at position 0.
            if (Items is null || Items?.Count == 0)
            {
                return errorLayout;
            }

            // In expanded mode every row uses the expanded layout, so announcements are not given
            // their own layout in this mode.
            if (useExpandedTeetimeView)
            {
                return isMediaOn ? Resource.Layout.layout_expanded_summary_item_result : Resource.Layout.layout_expanded_summary_item_results_no_image;
            }

            // Items that are not summary results, such as ads, fall through to the announcement
            // layout.
            ItemSummaryResult item = Items[position] as ItemSummaryResult;
            if (item == null)
            {
                return Resource.Layout.layout_announcement;
            }

            if (item.IsTopPick)
            {
                return isMediaOn ? Resource.Layout.layout_summary_result_tile_top_pick : Resource.Layout.layout_summary_result_tile_top_pick_no_image;
            }

            return isMediaOn ? Resource.Layout.layout_summary_item_result_tile : Resource.Layout.layout_summary_item_no_image_result_tile;
        }

        protected virtual void OnErrorActionClick(object sender, EventArgs args)
        {
            Console.WriteLine("On error action");
        }
    }
}
