using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    /// <summary>
    /// First step of creating a competition: the kinds of competition from
    /// CreateCompetitionViewModel; the chosen kind goes on to the location step, shown over the
    /// list until back is pressed.
    /// </summary>
    public abstract class BaseCreateCompetitionActivity : BaseXActivity, ICreateCompetitionViewManager
    {
        protected CreateCompetitionViewModel viewModel;
        protected CreateCompetitionAdapter adapter;

        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.create_competition_list);

        public abstract CreateCompetitionViewModel CreateViewModel();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_create_competition);

            adapter = new CreateCompetitionAdapter();
            RecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            RecyclerView.SetAdapter(adapter);

            viewModel = CreateViewModel();
            viewModel.Initialize();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Back from signing in, the list loads; still signed out, the screen closes.
            viewModel.Load();
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            if (SupportFragmentManager.BackStackEntryCount == 0)
            {
                RecyclerView.Visibility = ViewStates.Visible;
            }
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(this, isBusy);
        }

        public void ShowLogin()
        {
            LoginActivity.Show(this, false);
        }

        public void CloseView()
        {
            Finish();
        }

        public void BackAction()
        {
            OnBackPressed();
        }

        public void CompetitionTypeListResponse(List<CompetitionItemBase> items)
        {
            adapter.Items = items ?? new List<CompetitionItemBase>();
            adapter.NotifyDataSetChanged();
        }

        public void ShowLanreDorLandingPage(string url)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        public void ShowCompetitionSelectLocationView()
        {
            RecyclerView.Visibility = ViewStates.Gone;
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.create_competition_container, SelectLocationFragment.NewInstance())
                .AddToBackStack(null)
                .Commit();
        }
    }

    /// <summary>
    /// The create step's rows: the header, the list title, a row a kind of competition (a tap
    /// chooses it) and buttons.
    /// </summary>
    public class CreateCompetitionAdapter : RecyclerView.Adapter
    {
        public List<CompetitionItemBase> Items { get; set; } = new List<CompetitionItemBase>();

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
                case CreateCompetitionHeaderItem header:
                    row.Set(header.Title, string.Join(" · ", new[] { header.Subtitle, header.Description }.Where(x => !string.IsNullOrWhiteSpace(x))), null, null);
                    break;
                case CreateCompetitionHeaderListItem listTitle:
                    row.Set(listTitle.Title, null, null, null);
                    break;
                case CreateCompetitionTypeItem type:
                    row.Set(type.VisibilityText, type.Description, type.ShowLanreDorSection ? type.LanredorText : null, null, type.Enabled ? type.Click : null);
                    break;
                case CreateCompetitionButton button:
                    row.Set(null, null, button.Text, button.ButtonAction);
                    break;
            }
        }
    }
}
