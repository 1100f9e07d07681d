using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// Competitions near the device: the filter chips of CompetitionSearchViewModel (distance,
    /// sort, price, dates, round type) over the paged results. Opened with the area flag, it
    /// starts on the distance filter.
    /// </summary>
    public abstract class BaseCompetitionSearchActivity : BaseXActivity, ICompetitionSearchViewManager
    {
        public const string SearchTextParamName = "SearchTextParamName";
        public const string LatitudeParamName = "LatitudeParamName";
        public const string LongitudeParamName = "LongitudeParamName";
        public const string RedirectToLocationSearchParamName = "RedirectToLocationSearchParamName";

        protected CompetitionSearchViewModel viewModel;
        protected CompetitionSearchAdapter adapter;

        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.competition_search_list);
        protected LinearLayout FiltersView => FindViewById<LinearLayout>(Resource.Id.competition_search_filters);

        public abstract CompetitionSearchViewModel CreateViewModel();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_competition_search);

            viewModel = CreateViewModel();
            viewModel.Initialize();

            adapter = new CompetitionSearchAdapter { LoadMoreAction = viewModel.LoadMore };
            RecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            RecyclerView.SetAdapter(adapter);
            UpdateFilters();

            IsBusy(true);
            viewModel.Load();

            if (Intent.GetBooleanExtra(RedirectToLocationSearchParamName, false))
            {
                var distanceFilter = viewModel.Filters.First(x => x is SearchDistanceFilterItem);
                distanceFilter.SelectFilterAction?.Invoke(distanceFilter);
            }
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// One chip a filter, showing its value; a tap asks the view model to open it.
        /// </summary>
        protected virtual void UpdateFilters()
        {
            FiltersView.RemoveAllViews();
            foreach (var filter in viewModel.Filters)
            {
                var chip = new TextView(this) { Text = FilterText(filter) };
                chip.Click += (sender, e) => filter.SelectFilterAction?.Invoke(filter);
                FiltersView.AddView(chip);
            }
        }

        protected static string FilterText(BaseSearchFilterItem filter)
        {
            switch (filter)
            {
                case SearchDistanceFilterItem distance:
                    return FilterUtil.GetRadiusDistanceValue(distance.Distance);
                case SearchSortFilterItem sort:
                    return sort.SortingType.GetSortingTypeValue();
                default:
                    return filter.ToString();
            }
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(this, isBusy);
        }

        public void CompetitionsResponse(List<BaseGeoSearchItem> competitions)
        {
            IsBusy(false);
            adapter.UpdateItems(competitions, false);
        }

        public void LoadMoreCompetitionResponse(List<BaseGeoSearchItem> competitions)
        {
            adapter.UpdateItems(competitions, true);
        }

        /// <summary>
        /// The filter's choices in a sheet; a choice sets the filter and reloads the results.
        /// </summary>
        public void ShowFilterBottomView(BaseSearchFilterItem filter)
        {
            var builder = new Alert.Builder().SetStyle(AlertStyle.Sheet);
            foreach (var option in FilterOptions(filter))
            {
                builder.AddAction(option.Key, AlertActionStyle.Default, x =>
                {
                    option.Value();
                    UpdateFilters();
                    filter.SetFilterAction?.Invoke();
                });
            }
            builder.AddAction("Cancel", AlertActionStyle.Cancel, null);
            builder.Build().PresentAlert();
        }

        protected virtual List<KeyValuePair<string, Action>> FilterOptions(BaseSearchFilterItem filter)
        {
            var options = new List<KeyValuePair<string, Action>>();
            switch (filter)
            {
                case SearchDistanceFilterItem distance:
                    foreach (var miles in new[] { 10, 25, 50, 100 })
                    {
                        options.Add(Option(FilterUtil.GetRadiusDistanceValue(miles), () => distance.Distance = miles));
                    }
                    break;
                case SearchSortFilterItem sort:
                    foreach (FilterSortingType sorting in Enum.GetValues(typeof(FilterSortingType)))
                    {
                        options.Add(Option(sorting.GetSortingTypeValue(), () => sort.SortingType = sorting));
                    }
                    break;
                case SearchPriceRangeFilterItem price:
                    foreach (var until in new int?[] { SearchPriceRangeFilterItem.Max, 0, 25, 50 })
                    {
                        var range = new SearchPriceRangeFilterItem { From = SearchPriceRangeFilterItem.Min, Until = until };
                        options.Add(Option(range.ToString(), () => { price.From = range.From; price.Until = range.Until; }));
                    }
                    break;
                case SearchDateRangeFilterItem dates:
                    foreach (var days in new int?[] { null, 0, 7, 30 })
                    {
                        var range = new SearchDateRangeFilterItem { From = days == null ? (DateTime?)null : DateTime.Today, Until = days == null ? (DateTime?)null : DateTime.Today.AddDays(days.Value) };
                        options.Add(Option(range.ToString(), () => { dates.From = range.From; dates.Until = range.Until; }));
                    }
                    break;
                case SearchRoundTypeFilterItem roundType:
                    foreach (var type in roundType.RoundTypes ?? new List<RoundTypeFilter>())
                    {
                        options.Add(Option(type.Title, () => roundType.RoundTypeFilterSelected = type));
                    }
                    break;
            }
            return options;
        }

        static KeyValuePair<string, Action> Option(string text, Action select) => new KeyValuePair<string, Action>(text, select);

        public void ShowCompetitionDetail(long competitionId)
        {
            CompetitionDetailActivity.ShowCompetitionDetails(this, competitionId);
        }
    }

    /// <summary>
    /// Search results: a competition a row, the empty message, and the load-more cell, whose
    /// showing asks for the next page once.
    /// </summary>
    public class CompetitionSearchAdapter : RecyclerView.Adapter
    {
        bool isFetching;

        public List<BaseGeoSearchItem> Items { get; set; } = new List<BaseGeoSearchItem>();

        public Action LoadMoreAction { get; set; }

        public override int ItemCount => Items?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.competition_detail_row, parent, false);
            return new CompetitionDetailRowViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = holder as CompetitionDetailRowViewHolder;
            row.Clear();

            switch (Items[position])
            {
                case GeoSearchCompItem competition:
                    var detail = string.Join(" · ", new[] { competition.CourseName, competition.Address, competition.StartDate, competition.EntryFee }.Where(x => !string.IsNullOrWhiteSpace(x)));
                    row.Set(competition.CompetitionName, detail, null, null, competition.SelectCompetitionAction);
                    break;
                case GeoSearchEmptyItem empty:
                    row.Set(empty.Title, empty.Description, null, null);
                    break;
                case LoadMoreGeoSearchItem _:
                    if (!isFetching)
                    {
                        isFetching = true;
                        LoadMoreAction?.Invoke();
                    }
                    break;
            }
        }

        /// <summary>
        /// A further page takes the place of the load-more cell.
        /// </summary>
        public void UpdateItems(List<BaseGeoSearchItem> items, bool isLoadMore)
        {
            if (!isLoadMore)
            {
                Items.Clear();
            }
            Items.RemoveAll(x => x is LoadMoreGeoSearchItem);
            Items.AddRange(items ?? new List<BaseGeoSearchItem>());
            isFetching = false;
            NotifyDataSetChanged();
        }
    }
}
