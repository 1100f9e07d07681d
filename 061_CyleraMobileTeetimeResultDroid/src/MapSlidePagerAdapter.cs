/*
 * Supplies one MapSlidePageFragment per item to a view pager, handing each page its position, the
 * expanded-view flag and the MapSearchView as its target fragment. The page count follows Items,
 * and a null list gives zero pages; the pages read their item data from the target rather than
 * from this adapter.
 */
using AndroidX.Fragment.App;
using Android.OS;
using Java.Lang;
using System.Collections.Generic;
using Cylera.Mobile.TeetimeResult.Droid.Views;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class MapSlidePagerAdapter : FragmentStatePagerAdapter
    {
        readonly MapSearchView _fragment;

        /// <summary>
        /// Gets or sets the items to show in the adapter
        /// </summary>
        /// <value>The items.</value>
        public IList<Cylera.Mobile.TeetimesResult.Models.ItemSummaryResult> Items
        {
            get;
            set;
        }
        public bool UseExpandedTeetimeView
        {
            get;
            protected set;
        }

        public MapSlidePagerAdapter(FragmentManager fm, MapSearchView fragment, IList<Cylera.Mobile.TeetimesResult.Models.ItemSummaryResult> items, bool useExpandedTeetimeView)
            : base(fm)
        {
            _fragment = fragment;
            Items = items;
            UseExpandedTeetimeView = useExpandedTeetimeView;
        }

        public override int Count
        {
            get { return Items?.Count ?? 0; }
        }
        
        public override Fragment GetItem(int position)
        {
            var fragment = new MapSlidePageFragment();
            var args = new Bundle();
            args.PutInt(MapSlidePageFragment.TagId, position);
            args.PutBoolean(MapSlidePageFragment.ExtendedTagId, UseExpandedTeetimeView);
            fragment.Arguments = args;
            // Setting the target here lets a freshly created page find its provider without
            // searching the fragment manager.
            fragment.SetTargetFragment(_fragment, 0);
            return fragment;
        }
                
        /// <summary>
        /// Got this from: http://stackoverflow.com/questions/7263291/viewpager-pageradapter-not-updating-the-view
        /// This will refresh views appropriately when NotifyDataSetChanged is called
        /// </summary>
        /// <returns>The item position.</returns>
        /// <param name="object">Object.</param>
        public override int GetItemPosition(Object @object)
        {
            // Returning PositionNone makes the pager treat every existing page as gone, so
            // NotifyDataSetChanged recreates all pages through GetItem.
            return PositionNone;
        }
    }
}
