using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    /// <summary>
    /// Location step of creating a competition: the chosen course and the courses nearby or found
    /// by name (CompetitionSearchCourseViewModel); picking one goes on to the setup cards.
    /// </summary>
    public abstract class BaseSelectLocationFragment : BaseXFragment, ICompetitionSearchCourseViewManager
    {
        protected CompetitionSearchCourseViewModel viewModel;
        protected SelectLocationAdapter adapter;

        protected RecyclerView RecyclerView => View?.FindViewById<RecyclerView>(Resource.Id.select_location_list);
        protected EditText SearchText => View?.FindViewById<EditText>(Resource.Id.select_location_search);

        public abstract CompetitionSearchCourseViewModel CreateViewModel();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_select_location, container, false);
            viewModel = CreateViewModel();
            viewModel.Initialize();
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            adapter = new SelectLocationAdapter();
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetAdapter(adapter);
            SearchText.TextChanged += (sender, e) => viewModel.SearchLocation(SearchText.Text);
            viewModel.Load();
        }

        public override void OnDestroy()
        {
            viewModel?.Dispose();
            base.OnDestroy();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public void UpdateScreenTitle(string visibility)
        {
            InitToolbar(View, visibility);
        }

        /// <summary>
        /// The chosen courses come first, then the list.
        /// </summary>
        public void LocationResponse(List<CompetitionLocationItemBase> locations, IList<CompetitionLocationItem> selectedLocations)
        {
            adapter.Items = (selectedLocations ?? new List<CompetitionLocationItem>()).Cast<CompetitionLocationItemBase>()
                .Concat(locations ?? new List<CompetitionLocationItemBase>())
                .ToList();
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// The setup cards go on with the chosen kind and course; this step closes.
        /// </summary>
        public void ShowCreateCompetitionDetail()
        {
            SetupCompetitionActivity.ShowCreateCompetition(Context);
            Activity?.Finish();
        }
    }

    /// <summary>
    /// Rows of the location step: a course (checked when chosen), a title with its action, and
    /// the empty or virtual-competition message.
    /// </summary>
    public class SelectLocationAdapter : RecyclerView.Adapter
    {
        public List<CompetitionLocationItemBase> Items { get; set; } = new List<CompetitionLocationItemBase>();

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

            var item = Items[position];
            switch (item)
            {
                case CompetitionLocationItem location:
                    row.Set(location.Decoration == ViewItem.DecorationStyle.Checked ? "✓ " + location.CourseName : location.CourseName, location.Address, null, null, item.Click);
                    break;
                case CompetitionLocationTitleItem title:
                    row.Set(title.Title, null, title.ActionText, title.Action);
                    break;
                case CompetitionLocationEmptyItem empty:
                    row.Set(empty.Title, empty.Message, null, null, item.Click);
                    break;
            }
        }
    }
}
