using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewModels;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// Rows of the competitions home and of the user's own competitions: strips of competitions,
    /// the search, join-code, create and message rows, past competitions and the configured
    /// tiles. The view type is the row's layout id.
    /// </summary>
    public class CompetitionHomeAdapter : RecyclerView.Adapter
    {
        public List<BaseCompetitionHomeItem> Items { get; } = new List<BaseCompetitionHomeItem>();

        /// <summary>
        /// Asks for the next page of a strip, when its load-more cell shows.
        /// </summary>
        public Action LoadMoreStripAction { get; set; }

        /// <summary>
        /// Asks for the next page of the list, when its load-more row shows.
        /// </summary>
        public Action LoadMoreListAction { get; set; }

        protected Dictionary<CompetitionHomeItem, CompetitionItemsAdapter> StripAdapters { get; } = new Dictionary<CompetitionHomeItem, CompetitionItemsAdapter>();

        public override int ItemCount => Items.Count;

        public void UpdateData(List<BaseCompetitionHomeItem> items)
        {
            Items.Clear();
            Items.AddRange(items ?? new List<BaseCompetitionHomeItem>());
            StripAdapters.Clear();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Adds a page to the list, in place of its load-more row.
        /// </summary>
        public void LoadMoreItems(List<BaseCompetitionHomeItem> items)
        {
            Items.RemoveAll(x => x is CompetitionLoadMoreItem);
            Items.AddRange(items ?? new List<BaseCompetitionHomeItem>());
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Adds a page to the first strip.
        /// </summary>
        public void LoadMoreStripItems(List<BaseCompetitionItem> items)
        {
            StripAdapters.Values.FirstOrDefault()?.LoadMoreItems(items ?? new List<BaseCompetitionItem>());
        }

        public void RemoveStripLoadMore()
        {
            var strip = StripAdapters.Values.FirstOrDefault();
            if (strip?.Items.Count > 0)
            {
                strip.RemoveLoadMoreItem();
            }
        }

        public override int GetItemViewType(int position)
        {
            var item = Items[position];

            if (item is CompetitionHomeHostCompItem)
            {
                return Resource.Layout.competition_host_comp_tile;
            }

            if (item is CompetitionUSGAHandicapItem)
            {
                return Resource.Layout.competition_handicap_tile;
            }

            return Resource.Layout.competition_home_row;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);

            if (viewType == Resource.Layout.competition_host_comp_tile)
            {
                return new CompetitionHomeHostCompItemViewHolder(view);
            }

            if (viewType == Resource.Layout.competition_handicap_tile)
            {
                return new CompetitionsTileViewHolder(view);
            }

            return new CompetitionHomeRowViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = Items[position];

            if (holder is CompetitionHomeHostCompItemViewHolder hostCompHolder)
            {
                hostCompHolder.SetUi(item as CompetitionHomeHostCompItem);
                return;
            }

            if (holder is CompetitionsTileViewHolder tileHolder)
            {
                tileHolder.SetUI(item as CompetitionUSGAHandicapItem);
                return;
            }

            var row = holder as CompetitionHomeRowViewHolder;
            row.Clear();

            switch (item)
            {
                case CompetitionHomeItem homeItem:
                    var competitions = homeItem.Competitions ?? new List<BaseCompetitionItem>();
                    row.Set(homeItem.Title, competitions.Count == 0 ? homeItem.EmptyMessage : homeItem.Subtitle, homeItem.ShowAllCompetitionsAction == null ? null : "See All", homeItem.ShowAllCompetitionsAction);
                    // A rebound row keeps its strip's adapter, with the pages loaded into it.
                    if (!StripAdapters.TryGetValue(homeItem, out var stripAdapter))
                    {
                        StripAdapters[homeItem] = stripAdapter = new CompetitionItemsAdapter(competitions, LoadMoreStripAction);
                    }
                    row.List.SetLayoutManager(new LinearLayoutManager(row.ItemView.Context, LinearLayoutManager.Horizontal, false));
                    row.List.SetAdapter(stripAdapter);
                    row.List.Visibility = ViewStates.Visible;
                    break;
                case CompetitionHomeSearchItem searchItem:
                    row.Set(searchItem.Title, null, null, null, searchItem.SelectAction);
                    break;
                case CompetitionEasyCodeSearchItem codeItem:
                    row.Set(codeItem.Title, codeItem.Description, "Search", () => codeItem.EasySerachAction?.Invoke(row.Code.Text));
                    row.Code.Hint = codeItem.PlaceHolder;
                    row.Code.Visibility = ViewStates.Visible;
                    break;
                case CompetitionHomeCreateItem createItem:
                    row.Set(createItem.Title, createItem.Description, createItem.ActionValue, createItem.CreateCompetitionAction);
                    break;
                case CompetitionHomeMessageItem messageItem:
                    row.Set(messageItem.Title, messageItem.Message, messageItem.ActionValue, messageItem.Action, messageItem.SubtitleAction);
                    break;
                case CompetitionHomeAddItem addItem:
                    row.Set(null, null, null, null, addItem.Action);
                    break;
                case CompetitionEmptyListItem emptyItem:
                    row.Set(null, emptyItem.Message, null, null);
                    break;
                case CompetitionTitleItem titleItem:
                    row.Set(titleItem.Title, null, null, null);
                    break;
                case PastCompetitionItem pastItem:
                    row.Set(pastItem.CompetitionName, string.Join(" · ", new[] { pastItem.CourseName, pastItem.Status, pastItem.Rank }.Where(x => !string.IsNullOrWhiteSpace(x))), null, null, pastItem.ShowCompetitionAction);
                    break;
                case CompetitionLoadMoreItem _:
                    LoadMoreListAction?.Invoke();
                    break;
            }
        }
    }

    /// <summary>
    /// A home row: title, detail, an action button, a code field and a strip of competitions,
    /// each shown only when the row sets it.
    /// </summary>
    public class CompetitionHomeRowViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.homeRowTitle);
        public TextView DetailLabel => ItemView.FindViewById<TextView>(Resource.Id.homeRowDetail);
        public TextView ActionButton => ItemView.FindViewById<TextView>(Resource.Id.homeRowAction);
        public EditText Code => ItemView.FindViewById<EditText>(Resource.Id.homeRowCode);
        public RecyclerView List => ItemView.FindViewById<RecyclerView>(Resource.Id.homeRowList);

        Action action;
        Action rowAction;

        public CompetitionHomeRowViewHolder(View itemView) : base(itemView)
        {
            ActionButton.Click += (sender, e) => action?.Invoke();
            ItemView.Click += (sender, e) => rowAction?.Invoke();
        }

        public void Clear()
        {
            action = null;
            rowAction = null;
            Code.Visibility = ViewStates.Gone;
            List.Visibility = ViewStates.Gone;
        }

        public void Set(string title, string detail, string actionText, Action action, Action rowAction = null)
        {
            this.action = action;
            this.rowAction = rowAction;
            Show(TitleLabel, title);
            Show(DetailLabel, detail);
            Show(ActionButton, actionText);
        }

        static void Show(TextView label, string text)
        {
            label.Text = text;
            label.Visibility = string.IsNullOrWhiteSpace(text) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
