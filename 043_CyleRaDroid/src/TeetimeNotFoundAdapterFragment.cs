/*
 * Wraps the "no tee times found" adapter so it can show an optional welcome-message row. That row
 * sits at position 0, or at 1 when the title panel header takes position 0. Every later position
 * is shifted by one before reaching the base adapter. Row taps are turned back into search-option
 * indexes and run that option's search action.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult.Adapters;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.TeetimeDetails;

namespace CyleRa.Droid
{
    public class TeetimeNotFoundAdapterFragment : TeetimeNotFoundAdapter
    {
        string _bookingEngineWelcomeMessage;
        /// <summary>
        /// Zero or one; a null, empty or whitespace-only message counts as absent.
        /// </summary>
        public virtual int BookingEngineWelcomeMessageCount => string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage)? 0 : 1;
        public override int ItemCount => base.ItemCount + BookingEngineWelcomeMessageCount;
        public TeetimeNotFoundAdapterFragment(IList<TeetimeSearchOptions> searchOptions, string bookingEngineWelcomeMessage) : base(searchOptions)
        {
            this.searchOptions = searchOptions;
            // The title panel is shown unless any option is a NearBySearchOptions.
            this.showTitlePanel = !searchOptions.Any(x => x is NearBySearchOptions);
            _bookingEngineWelcomeMessage = bookingEngineWelcomeMessage;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if(holder is SimpleViewHolder simpleViewHolder)
            {
                simpleViewHolder.SetUi(_bookingEngineWelcomeMessage);
            }
            else
            {
                // Removes the message row from the count so the base adapter binds the index it
                // would use without that row.
                base.OnBindViewHolder(holder, position - (string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage) ? 0 : 1));
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // View types here are layout resource ids, so the type itself is inflated.
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, attachToRoot: false);
            if (viewType == Resource.Layout.SimpleUI)
            return new SimpleViewHolder(view);
            
            var button = view.FindViewById<Button>(Resource.Id.button_next_day);
            // When the layout has a next-day button, it is disabled and hidden.
            if (button != null) { button.Enabled = false; button.Visibility = ViewStates.Invisible; }
            var searchResultView = new TeetimeNotFoundCourseAppViewHolder(view, Resource.Id.select_search_container, Resource.Id.tvNotFestivalTeeTimes);
            searchResultView.ItemClick += ItemClick;
            return searchResultView;
            
        }

        void ItemClick(object sender, ItemPositionEventArgs e)
        {
            // use noramilized position to get item position
            var item_position = e.Position - this.IndexPosition - this.BookingEngineWelcomeMessageCount;
            if (item_position >= 0)
            {
                // perform search funciton
                this.searchOptions[item_position]?.PerformSearch?.Invoke();
            }
        }

        public override int GetItemViewType(int position)
        {
            // Example with a title panel and a message: position 0 is the header, 1 is the
            // message, and position 4 asks the base for type 3. With neither, positions go
            // straight to the base.
            if (showTitlePanel && position == 0)
            {
                return Resource.Layout.teetimes_details_none_found_header;
            }
            else if (((position == 0 && !showTitlePanel) || (position == 1 && showTitlePanel)) && !string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage)) 
                return Resource.Layout.SimpleUI;
            else if (!string.IsNullOrWhiteSpace(_bookingEngineWelcomeMessage))
                return base.GetItemViewType(position - 1);
            else
                return base.GetItemViewType(position);
        }
    }
}
