/*
 * Bottom sheet that lists the round's distance features in a three-column grid. NewInstance makes
 * the given fragment this sheet's target, and the round is that fragment's own target, cast to
 * IGpsRound. FeaturesAdapter binds each DistanceFeature's distance and upper-cased label into a
 * DistancesViewHolder.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Droid.RoundScoring
{
	public class DistancesBottomSheetDialogFragment : BottomSheetDialogFragment
	{
		public static string TagName => "DistancesBottomSheetDialogFragment";

		IGpsRound Round => TargetFragment.TargetFragment as IGpsRound;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			var view = inflater.Inflate(Resource.Layout.layout_gps_distances, container, false);
			InitializeView(view);
			return view;
		}

		void InitializeView(View view) {
			var mRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
			var mLayoutManager = new GridLayoutManager(Context, 3);

			mRecyclerView.SetLayoutManager(mLayoutManager);
			mRecyclerView.SetItemAnimator(new DefaultItemAnimator());

			var items = new FeaturesAdapter() { Features = Round.DistanceFeatures };
			// Passing true to SwapAdapter removes and recycles any item views left from a previous
			// adapter.
			mRecyclerView.SwapAdapter(items, true);
		}

		public static DistancesBottomSheetDialogFragment NewInstance(Fragment parent) {
			var f = new DistancesBottomSheetDialogFragment();
			f.SetTargetFragment(parent, 0);
			return f;
		}
	}

	public class FeaturesAdapter : RecyclerView.Adapter
    {
		public IList<DistanceFeature> Features { get; set; }

		/// <summary>
		/// A null feature list counts as empty, so the grid shows no items.
		/// </summary>
		public override int ItemCount => Features?.Count ?? 0;

		/// <summary>
		/// Features is indexed directly by position; ItemCount keeps positions within its range.
		/// </summary>
		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
			var vh = holder as DistancesViewHolder;
			var item = Features[position];

			vh.Value.Text = item.Distance.ToString();
			vh.Label.Text = item.Label.ToUpper();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
			var layout = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_gps_distance_item, parent, false);
			
			return new DistancesViewHolder(layout);
		}
	}

    /// <summary>
    /// Looks up the value and label text views once per item layout, so binding only has to set
    /// text.
    /// </summary>
    public class DistancesViewHolder : RecyclerView.ViewHolder
    {
		public TextView Value { get; private set; }
		public TextView Label { get; private set; }

        public DistancesViewHolder(View itemView) : base(itemView)
        {
			Value = itemView.FindViewById<TextView>(Resource.Id.value);
			Label = itemView.FindViewById<TextView>(Resource.Id.label);
		}
    }
}
