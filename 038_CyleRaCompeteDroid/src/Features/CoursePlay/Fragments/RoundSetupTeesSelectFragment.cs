/*
 * Lists the course's tee markers for selection, in the same way as the hole selection screen. The
 * adapter is created with the fragment, so TeeDetails, SelectedItem and SelectionChanged can be
 * set from outside. Each row shows a tee's name and total yardage, with a check on the selected
 * one. Taps pass the tapped TeeMarker to SelectionChanged, and the adapter does not update
 * SelectedItem itself.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class RoundSetupTeesSelectFragment : BaseFragment
    {
        public TeeSelectAdapter Adapter { get; }
        
        protected RecyclerView RecyclerView { get; set; }
        
        public RoundSetupTeesSelectFragment ()
        {
            Adapter = new TeeSelectAdapter ();
        }
	
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Reuses the hole-select layout, which supplies the recycler_view looked up in
            // SetupView.
            var view = inflater.Inflate (Resource.Layout.fragment_round_setup_hole_select, container, false);
            SetupView (view);
            SetupRecyclerView ();
		
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            
            RefreshViewAdapterSafely(RecyclerView);
        }

        protected void SetupView (View view)
        {
            RecyclerView = view.FindViewById<RecyclerView> (Resource.Id.recycler_view);
        }

        protected void SetupRecyclerView ()
        {
            var layoutManager = new LinearLayoutManager (Context);
            RecyclerView.SetLayoutManager (layoutManager);
            RecyclerView.SetItemAnimator (new DefaultItemAnimator ());
            RecyclerView.SetAdapter (Adapter);
        }
        
        public class TeeSelectAdapter : RecyclerView.Adapter
        {
            public IList<TeeMarker> TeeDetails { get; set; }

            public TeeMarker SelectedItem { get; set; }

            public Action<TeeMarker> SelectionChanged { get; set; }

            /// <summary>
            /// A null TeeDetails counts as zero rows, so the list can be shown before tees are
            /// assigned.
            /// </summary>
            public override int ItemCount => TeeDetails?.Count ?? 0;

            public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
            {
                var layout = Resource.Layout.view_holder_basic_title_detail;
                var view = LayoutInflater.From (parent.Context)
                                        .Inflate (layout, parent, false);
                return new BasicTitleDetailXViewHolder (view);
            }

            public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
            {
                holder.TryPrepareForReuse();

                // Position is in range only while TeeDetails still holds the count last reported
                // by ItemCount, so a replaced or shortened list needs the adapter refreshed.
                var teeDetail = TeeDetails[position];
                // Static object.Equals is true for the same reference or when TeeMarker's Equals
                // matches; a null SelectedItem matches only a null entry.
                var isSelected = Equals(teeDetail, SelectedItem);
                
                var viewItem = ViewItemFactory.CreateForList<SetupTeeMarkerItem, TeeMarker>(teeDetail);
                viewItem.SetCheckedDecoration(isSelected);
                
                if (holder is BasicTitleDetailXViewHolder basicViewHolder)
                {
                    basicViewHolder.TitleLabel.Text = viewItem.TeeNameText;
                    basicViewHolder.DetailLabel.Text = viewItem.YardageTotalText;
                }
                
                // Each row's click captures its own TeeMarker, so the callback gets the tee object
                // rather than a position.
                holder.TrySetClick(new Action(() => { SelectionChanged?.Invoke(teeDetail); }));
                holder.TryConfigure(viewItem, false);
            }
        }
    }
}
