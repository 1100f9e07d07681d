using System;
using System.Collections.Generic;
using Android.OS;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Competitions.Create;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.Models;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// Edits a competition the golfer hosts: the rows of EditCompetitionViewModel (title, golfers,
    /// dates, kind, format, payout, notes), their pickers, and Save.
    /// </summary>
    public abstract class BaseEditCompetitionActivity : BaseXActivity, IEditCompetitionViewManager
    {
        public const string CompetitionIdParamName = "CompetitionIdParamName";

        protected EditCompetitionViewModel viewModel;
        protected EditCompetitionAdapter adapter;

        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.edit_competition_list);
        protected TextView SaveButton => FindViewById<TextView>(Resource.Id.edit_competition_save_btn);

        public long? CompetitionId { get; protected set; }

        public Action<GameFormat, List<ViewItem>> UpdateCompFormatListAction { get; set; }

        public abstract EditCompetitionViewModel CreateViewModel();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_edit_competition);
            CompetitionId = Intent.GetLongExtra(CompetitionIdParamName, 0);

            RecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            SaveButton.Text = "Save";
            SaveButton.Click += (sender, e) => viewModel.SaveCompetition();

            viewModel = CreateViewModel();
            viewModel.Initialize();
            viewModel.Load();
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(this, isBusy);
        }

        public void CloseEditCompetitionView()
        {
            Finish();
        }

        public void CompetitionItemsResponse(List<ViewItem> items)
        {
            adapter = new EditCompetitionAdapter(items);
            RecyclerView.SetAdapter(adapter);
        }

        public void UpdateRowData(int itemPos)
        {
            adapter?.NotifyItemChanged(itemPos);
        }

        public void ShowVisibilitySelectView(CompetitionVisibility visibility)
        {
            var builder = new Alert.Builder().SetStyle(AlertStyle.Sheet).SetTitle("Competition Type");
            foreach (var item in viewModel.VisibilityTypeList ?? new List<SelectableItem<CompetitionVisibility>>())
            {
                builder.AddAction(item.Label, AlertActionStyle.Default, x => item.TriggerOnClick());
            }
            builder.AddAction("Cancel", AlertActionStyle.Cancel, null);
            builder.Build().PresentAlert();
        }

        /// <summary>
        /// The dates are picked in dialogs, so there is no picker row to take out.
        /// </summary>
        public void RemoveSelectDateTimeItem(bool startTime)
        {
        }

        public void ShowSelectTime(CompetitionSelectDateTimeItem item)
        {
            new TimePickerFragment((hour, min) =>
            {
                var date = new DateTime(item.DateTime.Year, item.DateTime.Month, item.DateTime.Day, hour, min, 0);
                item.DateTimeChangedAction?.Invoke(date);
            }, item.DateTime, item.Min).Show(SupportFragmentManager, TimePickerFragment.TAG);
        }

        public void ShowSelectDate(CompetitionSelectDateTimeItem item)
        {
            new DatePickerFragment(date =>
            {
                // The picked day keeps the time of day already set.
                item.DateTimeChangedAction?.Invoke(date.Add(item.DateTime.TimeOfDay));
            }, item.DateTime, item.Min).Show(SupportFragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// A tap on a date row picks its day.
        /// </summary>
        public void DateTimeItemSelected(CompetitionSelectDateTimeItem item)
        {
            ShowSelectDate(item);
        }

        public void ShowRoundTypeSelectView(GameFormat selected)
        {
            var dialog = BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = "Competition Format";
            var listFragment = CompetitionFormatListXFragment.Instance(viewModel.GetGameFormatItems(), (int)selected, () =>
            {
                viewModel.UpdateRoundType();
                dialog.CloseFragmentAction.Invoke();
            });
            // While the list shows, a format tapped in it refreshes the list's selection.
            UpdateCompFormatListAction = (format, items) => listFragment.UpdateCompFormatList((long)format, items);
            dialog.Fragment = listFragment;
            dialog.ShowNow(SupportFragmentManager, "CompetitionFormatDialog");
        }
    }
}
