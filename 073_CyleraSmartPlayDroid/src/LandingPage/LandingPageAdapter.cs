/*
 * Shows landing page items in a RecyclerView, choosing one row layout and view holder per item
 * type. GetItemViewType maps each item to a layout resource id and uses that id as the view type.
 * OnCreateViewHolder inflates that same id and picks the matching holder class. OnBindViewHolder
 * then checks the holder's class and passes the item cast to the type that holder expects. A new
 * item type needs a matching branch in all three methods, or an unexpected-type exception is
 * thrown.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace Cylera.Smart.Play.Droid.LandingPage
{
    public class LandingPageAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is stored as given; ToggleSmartPlayInfo in the fragment changes items inside it
        /// and then notifies the adapter.
        /// </summary>
        public IList<LandingPageItem> Items { get; }

        public LandingPageAdapter(IList<LandingPageItem> landingPageItems)
        {
            Items = landingPageItems;
        }

        /// <summary>
        /// A null list shows no rows rather than throwing.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Items are read by position with no bounds check; RecyclerView only asks for
            // positions below ItemCount.
            var landingPageItem = Items[position];
            // The holder class decides the cast, so the item here must be the type its view type
            // was chosen from; otherwise the as-cast hands null to SetUi.
            if (holder is LandingPageCollapsedViewHolder)
            {
                var viewHolder = holder as LandingPageCollapsedViewHolder;
                viewHolder.SetUi(landingPageItem as SmartPlayInfoItem);
            }
            else if (holder is LandingPageExpandedViewHolder)
            {
                var viewHolder = holder as LandingPageExpandedViewHolder;
                viewHolder.SetUi(landingPageItem as SmartPlayInfoItem);
            }
            else if (holder is LandingPageCourseViewHolder)
            {
                var viewHolder = holder as LandingPageCourseViewHolder;
                viewHolder.SetUi(landingPageItem as CourseGeneralInfoItem);
            }
            else if (holder is LandingPageHeaderViewHolder)
            {
                var viewHolder = holder as LandingPageHeaderViewHolder;
                viewHolder.SetUi(landingPageItem as LandingPageHeaderItem);
            }
            else if (holder is LandingPageOrderViewHolder)
            {
                var viewHolder = holder as LandingPageOrderViewHolder;
                viewHolder.SetUi(landingPageItem as LatestOrderCellItem);
            }
            else if (holder is LandingPageFacilityNotFoundViewHolder)
            {
                var viewHolder = holder as LandingPageFacilityNotFoundViewHolder;
                viewHolder.SetUi(landingPageItem as FindCourseInfoItem);
            }
            else if (holder is LandingPageCheckInViewHolder)
            {
                var viewHolder = holder as LandingPageCheckInViewHolder;
                viewHolder.SetUi(landingPageItem as CheckInCellItem);
            }
            else if (holder is LandingPageNotAtThisCourseViewHolder)
            {
                var viewHolder = holder as LandingPageNotAtThisCourseViewHolder;
                viewHolder.SetUi(landingPageItem as NotAtThisCourseItem);
            }
            else if (holder is LandingPagePermissionViewHolder)
            {
                var viewHolder = holder as LandingPagePermissionViewHolder;
                viewHolder.SetUi(landingPageItem as PermissionCheckItem);
            }
            else if (holder is ReservationInfoViewHolder viewHolder)
            {
               viewHolder.SetUi(landingPageItem as ReservationCardInfoItem);
            }
            else
            {
                // Reached only for a holder class not listed above. The message names the item's
                // type, or has nothing after the colon for a null item.
                throw new TypeLoadException("Unnespected type:" + landingPageItem?.GetType()?.FullName);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The view type is itself a layout id, so it is inflated directly; the RecyclerView
            // attaches the view later rather than now.
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.layout_landing_page_collapsed_item)
            {
                return new LandingPageCollapsedViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_expanded_item)
            {
                return new LandingPageExpandedViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_course_item)
            {
                return new LandingPageCourseViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_header_item)
            {
                return new LandingPageHeaderViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_order_item)
            {
                return new LandingPageOrderViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_not_found_facility)
            {
                return new LandingPageFacilityNotFoundViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_check_in_item)
            {
                return new LandingPageCheckInViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_not_at_this_course_item)
            {
                return new LandingPageNotAtThisCourseViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_permission_item)
            {
                return new LandingPagePermissionViewHolder(view);
            }
            else if (viewType == Resource.Layout.layout_landing_page_reservation_info_item)
            {
                return new ReservationInfoViewHolder(view);
            }
            else throw new TypeLoadException(string.Format("Unnespected layout: {0}", view));
        }

        public override int GetItemViewType(int position)
        {
            // Checks run in order and the first matching type wins, which matters only if an item
            // matches more than one.
            var item = this.Items[position];
            if (item is FindCourseInfoItem)
            {
                return Resource.Layout.layout_landing_page_not_found_facility;
            }
            else if (item is SmartPlayInfoItem)
            {
                var smartplaInfoItem = item as SmartPlayInfoItem;
                // For example, an item with Collapsed true gets the collapsed layout, which
                // OnCreateViewHolder turns into a LandingPageCollapsedViewHolder. Flipping the
                // flag and notifying gives the expanded layout and holder.
                if (smartplaInfoItem.Collapsed)
                {
                    return Resource.Layout.layout_landing_page_collapsed_item;
                }
                else
                {
                    return Resource.Layout.layout_landing_page_expanded_item;
                }
            }
            else if (item is CourseGeneralInfoItem)
            {
                return Resource.Layout.layout_landing_page_course_item;
            }
            else if (item is ReservationCardInfoItem)
            {
                return Resource.Layout.layout_landing_page_reservation_info_item;
            }
            else if (item is LandingPageHeaderItem)
            {
                return Resource.Layout.layout_landing_page_header_item;
            }
            else if (item is LatestOrderCellItem)
            {
                return Resource.Layout.layout_landing_page_order_item;
            }
            else if (item is NotAtThisCourseItem)
            {
                return Resource.Layout.layout_landing_not_at_this_course_item;
            }
            else if (item is CheckInCellItem)
            {
                return Resource.Layout.layout_landing_page_check_in_item;
            }
            else if (item is PermissionCheckItem)
            {
                return Resource.Layout.layout_landing_page_permission_item;
            }

            // Null items and unlisted types end here. A null item gives a message with nothing
            // after the colon.
            throw new TypeLoadException("Unnespected type:" + this.Items[position]?.GetType()?.FullName);
        }
    }
}
