/*
 * Draws each price cluster item as a custom bitmap marker and tracks which marker is selected. One
 * inflated marker layout is reused: MakeIcon sets its label, hot-deal badge, padding and
 * backgrounds for an item, renders it through IconGenerator and caches the bitmap under a key of
 * price text, selection and hot-deal state. Rendered markers are stored by item index so
 * SelectMarker can swap the icon and z-index of the old and new selection. InitializeImageCache
 * has to run before any marker is drawn, since MakeIcon reads the cache.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using Com.Google.Maps.Android.UI;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Java.Lang;
using Exception = System.Exception;
using String = System.String;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    // Handle the display of markers on the map
    public class PriceRenderer : DefaultClusterRenderer
    {
        /// <summary>
        /// Bitmaps are cached by price text plus selection and hot-deal state, so markers with the
        /// same price and state share one bitmap.
        /// </summary>
        protected MemoryLimitedLruCache memoryCache;
        /// <summary>
        /// Appended on every cache miss, so the same key can appear more than once.
        /// </summary>
        protected IList<string> memoryCacheKeys;

        /// <summary>
        /// The Generator, that from a View, generates an "Icon" <- This way, it smoothly handles wrap_content
        /// </summary>
        IconGenerator IconGenerator
        {
            get;
            set;
        }

        TextView Label
        {
            get;
            set;
        }

        View HotDeal
        {
            get;
            set;
        }

        View Layout
        {
            get;
            set;
        }

        Activity Context
        {
            get;
            set;
        }

        /// <summary>
        /// The marker and item currently drawn as selected; SelectMarker sets both together and
        /// reads them back to redraw the old selection.
        /// </summary>
        Marker SelectedMarker
        {
            get;
            set;
        }

        PriceClusterItem PriceClusterItemSelected
        {
            get;
            set;
        }

        /// <summary>
        /// For faster access of the marker
        /// </summary>
        public Dictionary<int, Marker> Markers
        {
            get;
            private set;
        }

        /// <summary>
        /// Called with the item index after each marker appears on the map.
        /// </summary>
        public Action<int> OnItemRendered
        {
            private get;
            set;
        }

        protected bool useExpandedTeetimeView;

        public PriceRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public PriceRenderer(Activity context, GoogleMap googlMap, ClusterManager clusterManager, bool useExpandedTeetimeView) : base(context, googlMap, clusterManager)
        {
            Markers = new Dictionary<int, Marker>();
            IconGenerator = new IconGenerator(context);
            IconGenerator.SetBackground(null);
            Context = context;

            // Initialize our view
            Layout = context.LayoutInflater.Inflate(Resource.Layout.layout_price_map_marker, null);
            IconGenerator.SetContentView(Layout);
            Label = Layout.FindViewById<TextView>(Resource.Id.price_text);
            HotDeal = Layout.FindViewById(Resource.Id.hot_label);
            // With a minimum cluster size of int.MaxValue no group of items is drawn as a cluster,
            // so every item gets its own price marker.
            MinClusterSize = int.MaxValue;
            this.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public virtual void InitializeImageCache()
        {
            // MaxMemory is in bytes, so dividing by 1024 gives kilobytes and an eighth of that is
            // the limit: a 256 MB heap gives 262144 KB and a 32768 KB limit.
            int maxMemory = (int)(Runtime.GetRuntime().MaxMemory() / 1024);
            int cacheSize = maxMemory / 8;
            memoryCache = new MemoryLimitedLruCache(cacheSize);
            memoryCacheKeys = new List<string>();
        }

        protected override void OnBeforeClusterItemRendered(Java.Lang.Object obj, MarkerOptions markerOptions)
        {
            // The cast requires the cluster manager to hold only PriceClusterItem objects; any
            // other item throws InvalidCastException.
            var clusterItem = (PriceClusterItem)obj;

            // Draw the cluster item for the first time.
            var icon = MakeIcon(clusterItem);
            markerOptions.SetIcon(BitmapDescriptorFactory.FromBitmap(icon));
        }

        protected override void OnClusterItemRendered(Java.Lang.Object obj, Marker marker)
        {
            var item = (PriceClusterItem)obj;
            if (item.IsHotDeal)
            {
                // Hot deals sit at z-index 0.9, above ordinary markers at the default 0 and below
                // the selected marker at 1.
                marker.ZIndex = 0.9f;
            }
            // A later marker for the same index replaces the earlier entry.
            Markers[item.Index] = marker;
            OnItemRendered?.Invoke(item.Index);
        }

        /// <summary>
        /// Allows for selected markers with be a different shape than unselectedMarkers
        /// </summary>
        public void SelectMarker(PriceClusterItem obj)
        {
            // Also returns when obj is null, so the previous selection stays.
            if (obj == null || obj.Index == PriceClusterItemSelected?.Index)
            {// no need to be selected more than once
                return;
            }

            // An index with no rendered marker leaves the selection unchanged.
            Markers.TryGetValue(obj.Index, out Marker marker);

            if (marker != null)
            {
                if (SelectedMarker != null)
                {
                    // The previous selection is redrawn unselected and its z-index restored to 0.9
                    // or 0 before the new one is raised to 1.
                    var unSelIcon = MakeIcon(PriceClusterItemSelected);
                    SelectedMarker.SetIcon(BitmapDescriptorFactory.FromBitmap(unSelIcon));
                    SelectedMarker.ZIndex = PriceClusterItemSelected.IsHotDeal ? 0.9f : 0;
                }

                var icon = MakeIcon(obj, true);
                marker.SetIcon(BitmapDescriptorFactory.FromBitmap(icon));
                marker.ZIndex = 1f;
                PriceClusterItemSelected = obj;
                SelectedMarker = marker;
            }
        }

        // Create a badge using the textView
        Bitmap MakeIcon(PriceClusterItem obj, bool selected = false)
        {
            // The hot-deal flag is part of the key.
            var key = $"{obj.Price.ToString()}{selected.ToString()}{obj.IsHotDeal.ToString()}";
            // A hit returns a bitmap shared with every marker of the same price text and state,
            // and the shared layout is left as it was.
            var value = memoryCache.Get(key) as Bitmap;
            if (value != null)
            {
                return value;
            }

            // The one shared Layout and its children are changed in place, so the bitmap reflects
            // only the state set in this call.
            Label.TextFormatted = obj.Price;
            HotDeal.Visibility = obj.IsHotDeal ? ViewStates.Visible : ViewStates.Gone;

            var margin = UiUtils.DipToPx(Context, 4);
            // Hot-deal markers get an end padding of one margin instead of two.
            if (!obj.IsHotDeal)
            {
                Label.SetPadding(margin * 2, margin, margin * 2, margin);
            }
            else
            {
                Label.SetPadding(margin * 2, margin, margin, margin);
            }

            if (selected)
            {
                // The expanded view swaps in deal-time badge drawables; the label background and
                // text colour depend only on selection.
                int resIdHot = useExpandedTeetimeView ? Resource.Drawable.ic_map_marker_deal_time_selected : Resource.Drawable.ic_map_marker_price_hot_selected;
                HotDeal.Background = Context.GetDrawable(resIdHot);
                Layout.Background = Context.GetDrawable(Resource.Drawable.ic_map_marker_price_selected);
                Label.SetTextColor(Color.White);
            }
            else
            {
                int resIdHot = useExpandedTeetimeView ? Resource.Drawable.ic_map_marker_deal_times_tag : Resource.Drawable.ic_map_marker_price_hot;
                HotDeal.Background = Context.GetDrawable(resIdHot);
                Layout.Background = Context.GetDrawable(Resource.Drawable.ic_map_marker_price);
                Label.SetTextColor(Color.Black);
            }

            var icon = IconGenerator.MakeIcon();
            memoryCacheKeys.Add(key);
            memoryCache.Put(key, icon);
            return icon;
        }
    }
}
