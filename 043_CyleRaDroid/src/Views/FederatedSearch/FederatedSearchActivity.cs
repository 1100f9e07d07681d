using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.FederatedSearch;
using CyleRa.Business.FederatedSearch.Providers;
using CyleRa.Droid.Base;
using CyleRa.Mobile.Services.FederatedSearch;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Droid.Views.FederatedSearch
{
    /// <summary>
    /// Type-ahead search for a course or a place. A pick becomes the search location (a course as
    /// a FacilityLocation, a place at its position) and the screen closes with Result.Ok.
    /// </summary>
    [Activity]
    public class FederatedSearchActivity : BaseActivity
    {
        EditText searchInput;
        FederatedSearchResultsAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            searchInput = new EditText(this) { Id = Resource.Id.search_editText };
            var resultsList = new RecyclerView(this);
            resultsList.SetLayoutManager(new LinearLayoutManager(this));
            adapter = new FederatedSearchResultsAdapter();
            adapter.ResultSelected += OnResultSelected;
            resultsList.SetAdapter(adapter);
            layout.AddView(searchInput);
            layout.AddView(resultsList);
            SetContentView(layout);

            searchInput.TextChanged += OnSearchTextChanged;
        }

        async void OnSearchTextChanged(object sender, EventArgs e)
        {
            var term = searchInput.Text;
            if (string.IsNullOrWhiteSpace(term))
            {
                adapter.SetResults(new List<FederatedSearchResult>());
                return;
            }

            var response = await Locator.Get<IFederatedSearchApiProvider>().GetSearchResults(term);
            // An answer for text that has since changed is dropped.
            if (term != searchInput.Text)
                return;

            RunOnUiThread(() => adapter.SetResults(response.Success ? response.Result : new List<FederatedSearchResult>()));
        }

        void OnResultSelected(object sender, FederatedSearchResult result)
        {
            var filters = Locator.Get<ITeetimesFiltersProvider>();
            if (result.Type == FederatedSearchResultType.Course && int.TryParse(result.Id, out int courseId))
            {
                filters.Location = new FacilityLocation { Id = result.Id, Name = result.Title, CourseId = courseId };
            }
            else
            {
                filters.Location = new UserPreferedLocation { Id = result.Id, Name = result.Title, Lat = result.Location?.location?.lat ?? 0, Lon = result.Location?.location?.lng ?? 0 };
            }

            SetResult(Result.Ok);
            Finish();
        }
    }

    /// <summary>
    /// One row per result, its title; a tap raises ResultSelected.
    /// </summary>
    public class FederatedSearchResultsAdapter : RecyclerView.Adapter
    {
        IList<FederatedSearchResult> results = new List<FederatedSearchResult>();

        public event EventHandler<FederatedSearchResult> ResultSelected;

        public void SetResults(IList<FederatedSearchResult> items)
        {
            results = items;
            NotifyDataSetChanged();
        }

        public override int ItemCount => results.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = new ResultViewHolder(new TextView(parent.Context) { Id = Resource.Id.title });
            holder.ItemView.Click += (s, e) => ResultSelected?.Invoke(this, results[holder.AdapterPosition]);
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((TextView)holder.ItemView).Text = results[position].Title;
        }

        class ResultViewHolder : RecyclerView.ViewHolder
        {
            public ResultViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
