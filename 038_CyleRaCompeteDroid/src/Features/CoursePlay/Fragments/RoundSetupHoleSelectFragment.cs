/*
 * Lists holes 1 to HoleCount for choosing a starting hole. The adapter is created in the
 * constructor, so callers can set its count, selection and callback before the view exists, and
 * OnCreateView binds the RecyclerView to it. Taps report the hole number through SelectionChanged,
 * and the adapter does not update SelectedHole itself.
 */
using System;
using Android.OS;
using Android.Views;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using AndroidX.RecyclerView.Widget;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class RoundSetupHoleSelectFragment : BaseFragment
    {
        public HoleSelectAdapter Adapter { get; }
        
        protected RecyclerView RecyclerView { get; set; }
        
        public RoundSetupHoleSelectFragment ()
        {
            Adapter = new HoleSelectAdapter ();
        }
	
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate (Resource.Layout.fragment_round_setup_hole_select, container, false);
            SetupView (view);
            SetupRecyclerView ();
		
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            
            // Rebinds the list on each resume through the base helper, so adapter values set while
            // away show up.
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
        
        public class HoleSelectAdapter : RecyclerView.Adapter
        {
            public int HoleCount { get; set; }

            public int SelectedHole { get; set; }

            public Action<int> SelectionChanged { get; set; }

            /// <summary>
            /// One row per hole; a HoleCount of 0 gives an empty list.
            /// </summary>
            public override int ItemCount => HoleCount;

            public override RecyclerView.ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType)
            {
                var layout = Resource.Layout.view_holder_basic_title_detail;
                var view = LayoutInflater.From (parent.Context).Inflate (layout, parent, false);
                return new BasicTitleDetailXViewHolder (view);
            }

            public override void OnBindViewHolder (RecyclerView.ViewHolder holder, int position)
            {
                // Reset first because RecyclerView reuses holders across positions.
                holder.TryPrepareForReuse();

                // Positions are zero-based and holes one-based: position 0 binds hole 1, and
                // position 17 binds hole 18.
                var holeNumber = position + 1;

                // A SelectedHole of 0, or any value outside 1..HoleCount, checks no row.
                var isSelected = holeNumber == SelectedHole;

                var viewItem = ViewItemFactory.CreateForList<SetupStartingHoleItem>();
                viewItem.Data = holeNumber;

                viewItem.SetCheckedDecoration(isSelected);
                
                if (holder is BasicTitleDetailXViewHolder basicViewHolder)
                {
                    basicViewHolder.TitleLabel.Text = viewItem.ValueText;
                }
                
                // The click captures this row's holeNumber; while SelectionChanged is null, taps
                // do nothing.
                holder.TrySetClick(new Action(() => { SelectionChanged?.Invoke(holeNumber); }));
                holder.TryConfigure(viewItem, false);
            }
        }
    }
}
