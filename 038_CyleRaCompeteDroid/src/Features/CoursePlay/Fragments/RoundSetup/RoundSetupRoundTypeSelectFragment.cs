/*
 * Lists round types in a RecyclerView and reports a tap through the adapter's SelectionChanged
 * callback. The adapter is built in the constructor, so its owner can set SupportedTypes,
 * SelectedItem and the callback before any view exists. OnCreateView inflates the layout and
 * attaches the adapter, and OnResume refreshes it. A tap does not change SelectedItem: the check
 * mark only moves when the owner updates SelectedItem and the list is rebound.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Views;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using RoundType = CyleRa.Compete.CoursePlay.Models.RoundType;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class RoundSetupRoundTypeSelectFragment : BaseXFragment
    {
        public RoundTypeAdapter Adapter { get; }
        protected RecyclerView RecyclerView { get; set; }

        public RoundSetupRoundTypeSelectFragment() : base()
        {
            Adapter = new RoundTypeAdapter();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.view_round_starting_view_selector, container, false);

            // SetupView must run first, because SetupRecyclerView uses the RecyclerView reference
            // that SetupView finds.
            SetupView(view);
            SetupRecyclerView();

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            RefreshViewAdapterSafely(RecyclerView);
        }

        protected void SetupView(View view)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
        }

        protected void SetupRecyclerView()
        {
            var recyclerViewLayoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(recyclerViewLayoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());
            RecyclerView.SetAdapter(Adapter);
        }

        public class RoundTypeAdapter : RecyclerView.Adapter
        {
            public IList<RoundType> SupportedTypes { get; set; }
            public RoundType SelectedItem { get; set; }
            public Action<RoundType> SelectionChanged { get; set; }
            /// <summary>
            /// A null SupportedTypes counts as an empty list, not an error.
            /// </summary>
            public override int ItemCount => SupportedTypes?.Count ?? 0;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.basic_title_detail_item, parent, false);

                return new BasicTitleDetailXViewHolder(itemView);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // Holders are recycled, so state left by an earlier binding is cleared before the
                // new one.
                holder.TryPrepareForReuse();

                var roundType = SupportedTypes[position];
                // The static Equals copes with a null SelectedItem. The result is false unless
                // both values are null.
                var isSelected = Equals(roundType, SelectedItem);

                var typeItem = ViewItemFactory.CreateForList<SetupRoundTypeItem, RoundType>(roundType);
                typeItem.SetCheckedDecoration(isSelected);

                if (holder is BasicTitleDetailXViewHolder castHolder)
                {
                    castHolder.TitleLabel.Text = typeItem.GetRoundTypeTitle(typeItem.Value);
                }

                // The lambda reads SelectionChanged when the tap happens, so a callback set after
                // binding is still used, and a null callback is ignored.
                holder.TrySetClick(() => SelectionChanged?.Invoke(typeItem.Value));

                holder.TryConfigure(typeItem, false);
            }
        }
    }
}
