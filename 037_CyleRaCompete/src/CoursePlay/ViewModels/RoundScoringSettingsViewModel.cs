/*
 * Shows round settings as two groups, a unit-of-measure choice between imperial and metric and an
 * auto-scoring toggle, built from the RoundSettings held by IRoundSettingsService. Initialize
 * loads the settings from the service once. After that, each click changes the in-memory settings,
 * starts a save without awaiting it and rebuilds the items from memory. ReloadView builds the
 * items on a background task and asks the view manager to redraw on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScoringSettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// Guards ReloadView, so a reload requested while one is running is dropped rather than
        /// queued.
        /// </summary>
        private bool isLoading;
        
        /// <summary>
        /// Resolved by casting the base view manager on each access, and it is null if that manager
        /// does not implement this interface.
        /// </summary>
        protected IRoundScoringSettingsViewManager ViewManager =>
            BaseViewManager as IRoundScoringSettingsViewManager;

        protected IRoundSettingsService RoundSettingsService { get; }

        protected RoundSettings RoundSettings => RoundSettingsService.RoundSettings;


        public IList<ViewGroup> RoundSettingItems { get; protected set; }
        
        public RoundScoringSettingsViewModel(IRoundScoringSettingsViewManager viewManager,
            IRoundSettingsService roundSettingsService)
            : base(viewManager)
        {
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
        }

        public void Initialize()
        {
            ReloadView(true);
        }

        protected void ReloadView(bool forceFetch = false)
        {
            if (isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run(async () =>
            {
                IsBusy(true);

                try
                {
                    if (forceFetch)
                    {
                        await RoundSettingsService.LoadRoundSettings();
                    }

                    RoundSettingItems = BuildRoundSettingItems();
                    RunOnUiThread(ViewManager.UpdateUi);
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }

                IsBusy(false);
                isLoading = false;
            });
        }

        protected virtual IList<ViewGroup> BuildRoundSettingItems()
        {
            var settingGroups = new List<ViewGroup>();

            var unitItem = CreateUnitSettingItem(UnitOfMeasure.Metric);
            var imperialItem = CreateUnitSettingItem(UnitOfMeasure.Imperial);

            // Any unit other than Metric marks imperial as current. The current choice is checked
            // and made unclickable, so only the other unit can be tapped.
            switch (RoundSettings.Unit)
            {
                case UnitOfMeasure.Metric:
                    unitItem.SetCheckedDecoration(true).SetClickable(false);
                    break;

                default:
                    imperialItem.SetCheckedDecoration(true).SetClickable(false);
                    break;
            }

            // Imperial is listed before metric whichever one is selected.
            settingGroups.Add(new ViewGroup { Title = TextResource.UnitOfMeasure, Items = new List<ViewItem> { imperialItem, unitItem } });

            var autoScoringItem = CreateAutoScoringItem(RoundSettings.AutoScoringEnabled);
            settingGroups.Add(new ViewGroup { Title = TextResource.AutoScoring, Items = new List<ViewItem> { autoScoringItem } });

            return settingGroups;
        }

        protected ViewItem CreateUnitSettingItem(UnitOfMeasure unit)
        {
            return new UnitOfMeasureItem(unit)
            {
                Clickable = true,
                Click = () =>
                {
                    SelectUnitMeasurement(unit);
                }
            };
        }

        protected void SelectUnitMeasurement(UnitOfMeasure unit)
        {
            // Changes the shared settings object in place before saving, so the rebuild that
            // follows already shows the new unit.
            RoundSettings.Unit = unit;

            SaveSettings();
        }

        protected ViewItem CreateAutoScoringItem(bool autoScoringEnabled)
        {
            var autoScoringItem = new AutoScoringItem
            {
                Data = autoScoringEnabled,
                Click = ToggleAutoScoring
            };

            return autoScoringItem;
        }

        protected void ToggleAutoScoring()
        {
            RoundSettings.AutoScoringEnabled = !RoundSettings.AutoScoringEnabled;

            SaveSettings();
        }

        protected void SaveSettings()
        {
            // The save runs on its own task and is not awaited. ReloadView is called without
            // forceFetch, so the list is rebuilt from the in-memory settings and not re-read from
            // the service; if a reload is already running, this rebuild is skipped.
            Task.Run(RoundSettingsService.SaveRoundSettings);

            ReloadView();
        }
    }
}
