/*
 * A result row view holder that adds a horizontal list of tee times to the base summary row. The
 * first SetUi call runs Init once, which creates the row's own TeetimeExpandedViewModel, the
 * horizontal layout and the adapter, and hooks the deals-only tap. Each SetUi then binds the
 * summary, the distance label, the image and the header height, and loads tee times for the item's
 * numeric id. The view model answers through the ITeetimeExpandedViewManager methods:
 * RefreshResults fills the list, and the other methods forward to Action properties that the owner
 * sets.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Models.Api;
using Cylera.Mobile.TeetimesResult.ViewModels;
using Android.OS;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.TeetimesResult.ViewModels.Utils;
using FFImageLoading;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
	public class ExpandedSummaryItemResultViewHolder : SummaryItemResultViewHolder, ITeetimeExpandedViewManager
	{
		protected TeetimeExpandedViewModel viewModel;
		protected TeetimeExpandedRow result;
		protected ExpandedTeetimesResultsAdapter Adapter;
		protected bool isInitialized;
        public bool IsMediaOn { get; internal set; }

		public virtual Action<ItemTeetimeResult> OnTeetimeSelectedAction { get; set; }
		public virtual Action<RollTeeTime> OnRollTeeTimeSelectedAction { get; set; }
        public virtual Action<ItemTeetimeResult> ShowMultipleRateItemAction { get; set; }
		public virtual Action<Exception, string> OnErrorAction { get; set; }

		/// <summary>
		/// These properties call FindViewById on every access rather than caching the view.
		/// </summary>
		public TextView ViewAllDeals => ItemView?.FindViewById<TextView>(Resource.Id.viewAllBtn);
		public RecyclerView ExpandedItemRecyclerView => ItemView?.FindViewById<RecyclerView>(Resource.Id.recyclerView);

		public LinearLayout DealOnlyLayout => ItemView?.FindViewById<LinearLayout>(Resource.Id.expanded_deals_only_linearLayout);
		public ImageView DealOnlyImage => ItemView?.FindViewById<ImageView>(Resource.Id.expanded_deals_only_imageview);
		public TextView DealOnlyText => ItemView?.FindViewById<TextView>(Resource.Id.expanded_deals_only_textview);
		protected View ImageContainer => ItemView?.FindViewById(Resource.Id.ImageContainer);
		public ImageView CourseImage => ItemView?.FindViewById<ImageView>(Resource.Id.course_image);

		public ExpandedSummaryItemResultViewHolder(View itemView, int selectableId) : base(itemView, selectableId)
		{
			// False until the first SetUi, so Init runs once per holder and recycled holders keep
			// their setup.
			this.isInitialized = false;
		}

		protected virtual void Init()
		{
			this.viewModel = new TeetimeExpandedViewModel(this, 2);
			this.ExpandedItemRecyclerView.NestedScrollingEnabled = true;
			var linearLayoutManager = new LinearLayoutManager(ItemView.Context, LinearLayoutManager.Horizontal, false);
			this.ExpandedItemRecyclerView.SetLayoutManager(linearLayoutManager);
			this.ExpandedItemRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            this.Adapter = new ExpandedTeetimesResultsAdapter();
			// Attached in Init, so the handler is added only once per holder.
			this.DealOnlyLayout.Click += (s, e) => DealsOnlyToggle();
			(ImageContainer as ViewGroup).SetClipChildren(false);

			this.isInitialized = true;
		}

		void DealsOnlyToggle()
		{
			// Reads the row from the latest RefreshResults; a tap before the first results arrive
			// does nothing.
			result?.FlipOnlyDeals();
		}

        public override void SetUi(Activity activity, ItemSummaryResult item, int position, bool addMarginTop, bool isRichMediaOn = false)
		{
			if(!isInitialized) Init();

            base.SetUi(activity, item, position, addMarginTop, IsMediaOn);

			// Example: ratings present, ShortAddress "Springfield" and Distance 3.46 give dist 3.5
			// and "| Springfield | 3.5 mi". With no ratings and Distance 0.04, dist rounds to 0.0
			// and the label is just "Springfield".
			bool hasMultipleRates = item.AverageRatings > 0;
			var dist = System.Math.Round((double)item.Distance, 1);
			bool hasDistance = dist > 0;
			string distString = string.Empty;
			if(hasMultipleRates) distString += "| ";
			distString += item.ShortAddress;
			if(hasDistance) distString += " | ";
			distString += hasDistance ? $"{dist} mi" : string.Empty;

            // Removes any icons the base SetUi may have put beside the distance text.
            this.CourseDistance.SetCompoundDrawables(null, null, null, null);
			this.CourseDistance.Text = distString;

			// Clearing the image when media is off stops a recycled holder from showing an earlier
			// row's picture.
			if (IsMediaOn)
			{
				ImageService.Instance.LoadUrl(item.ImagePath).Into(CourseImage);
			}
			else
			{
				CourseImage.SetImageDrawable(null);
			}

            // Header height in dp: 130 with media on. With media off it is 36 when any badge shows
            // and 0 otherwise, and the grey background becomes transparent.
            var customTopMarge = 130;
            int backColor = Resource.Color.grey_800;
			if (!IsMediaOn)
            {
                var customTopMarginBool = (item.HasPromotedCampaign
                               || item.IsHotDeal
                               || item.IsTopPick
                               || item.IsFeatured
                               || Cylera.Mobile.TeetimesResult.ViewModels.Utils.BadgeUtil.IsBadgeVisible(item, BadgeType.CourseBadgeType)
                               || item.IsSmartPlay) || item.IsGPBadgeVisible;
                customTopMarge = customTopMarginBool ? 36 : 0;
                backColor = Android.Resource.Color.Transparent;
            }
		
			this.ImageContainer.SetBackgroundResource(backColor);
		   // -1 is MATCH_PARENT for the width, and the height is converted from dp to pixels.
		   this.ImageContainer.LayoutParameters = new LinearLayout.LayoutParams(-1, UiUtils.DipToPx(Android.App.Application.Context, customTopMarge));



            var intTeeTimeid = 0L;

			// A non-numeric or null Id leaves the id at 0, and the load runs with 0.
			long.TryParse(item.Id, out intTeeTimeid);
			this.viewModel.Load(intTeeTimeid);
		}

        /// <summary>
        /// Always posts to the main looper, so the action runs later even when called from the main
        /// thread.
        /// </summary>
        public virtual void InvokeActionOnUiThread(Action action)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                action?.Invoke();
            });
        }
        public virtual void IsBusy(bool isBusy)
        {
        }

        public virtual void OnError(Exception ex, string unknownErrorMessage)
        {
            this.OnErrorAction?.Invoke(ex, unknownErrorMessage);
        }

        public virtual void OnTeetimeSelected(ItemTeetimeResult teetimeResult)
        {
            this.OnTeetimeSelectedAction?.Invoke(teetimeResult);
        }

        public virtual void OnTeetimeSelected(RollTeeTime teetimeResult)
        {
		    this.OnRollTeeTimeSelectedAction?.Invoke(teetimeResult);
        }

        public virtual void RefreshItemData()
        {
        }

        /// <summary>
        /// Storing the row lets the deals-only tap flip the most recent result. The list shows
        /// Deals or Items depending on OnlyDeals, and the adapter is set again on each call so the
        /// new list binds.
        /// </summary>
        public virtual void RefreshResults(TeetimeExpandedRow result, string moreTeetimesText, string justDealsText, bool singleCell)
        {
            this.result = result;
			this.Adapter.items = result.OnlyDeals ? result.Deals : result.Items;
            this.ExpandedItemRecyclerView.SetAdapter(Adapter);

			// The deals-only toggle is hidden when there is no label text for it.
			this.DealOnlyLayout.Visibility = string.IsNullOrEmpty(justDealsText) ? ViewStates.Gone : ViewStates.Visible;
			this.DealOnlyText.Text = justDealsText;

			this.ViewAllDeals.Text = moreTeetimesText;

            // The tag icon reflects the current OnlyDeals state.
            int imageId = result.OnlyDeals ? Resource.Drawable.ic_elrelix_deal_tag_hide : Resource.Drawable.ic_elrelix_deal_tag_show;
			this.DealOnlyImage.SetImageResource(imageId);
        }

        public virtual void ShowMultipleRateItem(ItemTeetimeResult item)
        {
            this.ShowMultipleRateItemAction?.Invoke(item);
		}
    }
}
