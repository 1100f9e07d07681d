/*
 * Shows a list of game formats in a bottom dialog, with a check mark on the one whose Id matches
 * SelectedId and a button that closes the dialog. The fragment gets its items, selection and close
 * callback through Instance and passes items and selection to its adapter in SetupView.
 * UpdateCompFormatList later swaps both and redraws. The adapter draws every row with one
 * title-and-detail layout, filling selectable formats as titled rows and string items as HTML
 * description text.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
	public class CompetitionFormatListXFragment : AndroidX.Fragment.App.Fragment
	{
		private RecyclerView recyclerView;
        private CompetitionFormatListXAdapter adapter;
        public List<ViewItem> Items { get; set; }

        /// <summary>
        /// Initial selection handed to the adapter; later changes go straight to the adapter, not
        /// to this property.
        /// </summary>
        public int SelectedId { get; set; }

        public Action CloseBottomDialog { get; set; }

        public static CompetitionFormatListXFragment Instance(List<ViewItem> items, int selected, Action close)
        {
            return new CompetitionFormatListXFragment()
            {
                Items = items,
                SelectedId = selected,
                CloseBottomDialog = close
            };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(ResourceUtil.Layouts.Recycler, container, false);

            SetupView(view);

            return view;
        }

        protected void SetupView(View view)
        {
            recyclerView = view.FindViewById<RecyclerView>(ResourceUtil.Ids.recycler_view);

            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            recyclerView.SetLayoutManager(layoutManager);
            recyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The button found under the buttonNegate id does nothing but run CloseBottomDialog,
            // if one was given.
            TextView SelectBtn = view.FindViewById<TextView>(ResourceUtil.Ids.buttonNegate);
            SelectBtn.ApplyStyle(ControlStyle.BrandGold, TextStyle.TextButtonBrandWhite);
            SelectBtn.Click += SelectBtnClick;

            adapter = new CompetitionFormatListXAdapter(Items, SelectedId);
            recyclerView.SetAdapter(adapter);
        }

        private void SelectBtnClick(object sender, EventArgs e)
        {
            CloseBottomDialog?.Invoke();
        }

        /// <summary>
        /// Needs the view created first, because adapter is only assigned in SetupView. selectedId
        /// is narrowed to int to match the adapter, and NotifyDataSetChanged rebinds every row so
        /// the check mark moves.
        /// </summary>
        public void UpdateCompFormatList(long selectedId, List<ViewItem> items)
        {
            adapter.SelectedId = (int)selectedId;
            adapter.Items = items;
            adapter.NotifyDataSetChanged();
        }
    }

    public class CompetitionFormatListXAdapter : RecyclerView.Adapter
    {
        public List<ViewItem> Items { get; set; }
        /// <summary>
        /// The selected gameformat id
        /// </summary>
        public int SelectedId { get; set; }

        #region Overrides
        /// <summary>
        /// A null list counts as empty, so no rows are drawn.
        /// </summary>
        public override int ItemCount => Items?.Count ?? 0;
        #endregion

        public CompetitionFormatListXAdapter(List<ViewItem> items, int selectedId)
        {
            Items = items;
            SelectedId = selectedId;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ViewItem item = Items[position];

            // Rows are recycled, so reuse preparation runs before either branch writes into the
            // holder's labels.
            Views.BasicTitleDetailXViewHolder view = holder as Views.BasicTitleDetailXViewHolder;
            ViewHolderUtil.TryPrepareForReuse(view);

            if (item is SelectableItem<GameFormat> selectable)
            {
                // Only a SelectableItem<GameFormat> can be checked: with SelectedId 3, the item
                // with Id 3 gets the checked decoration and every other selectable item has it
                // cleared.
                bool isSelected = (selectable.Id == SelectedId);
                item.SetCheckedDecoration(isSelected);

                view.TitleLabel.Text = selectable.Label;
                // The typeface is reset to normal on each bind so a recycled holder keeps no
                // earlier style.
                view.TitleLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Normal);

                ViewHolderUtil.TrySetClick(view, selectable.Click);
            }
            else if (item is ViewItem<string> descriptor)
            {
                // For Android version 24+ (Android 7.0/Nougat and higher)
                if ((int)Android.OS.Build.VERSION.SdkInt >= 24)
                {
                    // The FromHtml overload with options exists only from API 24; older devices
                    // use the single-argument form.
                    view.SubtitleLabel.TextFormatted = Android.Text.Html.FromHtml(descriptor.Data, Android.Text.FromHtmlOptions.ModeCompact);
                }
                // For Android versions prior to 24
                else
                {
                    view.SubtitleLabel.TextFormatted = Android.Text.Html.FromHtml(descriptor.Data);
                }

                // Removes any line limit so the full description shows.
                view.SubtitleLabel.SetMaxLines(int.MaxValue);
            }

            // Runs for every item, whichever branch matched or if none did.
            ViewHolderUtil.TryConfigure(view, item, false);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the layout resource id returned by GetItemViewType, so it is inflated
            // directly.
            View view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            return new Views.BasicTitleDetailXViewHolder(view);
        }

        public override int GetItemViewType(int position)
        {
            // Every position uses the same layout, so the view type doubles as its resource id.
            return ResourceUtil.Layouts.BasicTitleDetail;
        }
    }
}
