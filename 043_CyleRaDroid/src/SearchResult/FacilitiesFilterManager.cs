/*
 * Builds one row per facility, with a label and a switch, inside the filter view. Each
 * FacilityFilter's IsChecked is kept in step with its switch. ApplyFilters then writes the IDs of
 * the checked facilities to the provider's FacilitiesSelected. Initialize first lets the provider
 * reset its selection if needed, then seeds each switch from FacilitiesSelected. Reset removes the
 * rows and restores the provider's defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CyleRa.Business.Services.TeetimesResult;
using CyleRa.Business.TeetimesResult;
using CyleRa.Droid;
using CyleRa.Mobile.Models.DataContracts;
using  CyleRa.Model;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using CyleRa.CoursePlay.Droid.Util;
using View = Android.Views.View;
using AndroidX.Core.View;
using Java.Lang;
namespace CyleRa.Droid.SearchResult
{
    public class FacilitiesFilterManager : Cylera.Mobile.TeetimeResult.Droid.Views.Filters.BaseFilterManager
    {
        private TeetimesFiltersProviderCourseApp _provider;
        private IEnumerable<FacilityFilter> _facilities;

        public FacilitiesFilterManager(View view, IEnumerable<FacilityFilter> facilities) : base(view)
        {
            // The base FilterProvider is cast to the course-app provider, so any other provider
            // type throws InvalidCastException here.
            _provider = (TeetimesFiltersProviderCourseApp) FilterProvider;
            _facilities = facilities ?? throw new ArgumentNullException(nameof(facilities));
        }

        public override void ApplyFilters()
        {
            // The result keeps the order of _facilities and reflects switch states only through
            // IsChecked.
            _provider.FacilitiesSelected = _facilities.Where(r => r.IsChecked).Select(r => r.ID).ToArray();
        }

        public override void Initialize(bool registerEvent = true)
        {
            _provider.ResetSelectedFacilitiesToDefaultsIfNeeded();

            var parentView = (LinearLayout)view;

            // With zero or one facility no rows are built, so the user has nothing to toggle.
            if (_facilities?.Count() > 1)
            {
                _facilities?.ToList()?.ForEach(facilityFilter =>
                {
                    AndroidX.ConstraintLayout.Widget.ConstraintLayout rowLayout =
                        new AndroidX.ConstraintLayout.Widget.ConstraintLayout(view.Context);
                    rowLayout.SetPadding(10,10,10,10);
                    rowLayout.LayoutParameters = new ViewGroup.LayoutParams(-1, -2);
                    var facilitySwitch = new Switch(this.view.Context);

                    var textView = new TextView(this.view.Context);
                    textView.Text = facilityFilter.Name;
                    textView.SetTextColor(Color.Black);

                    SwitchCompatStyles.SetPrimaryStyle(facilitySwitch);

                    // A facility starts on only if its ID is in FacilitiesSelected; a null
                    // selection leaves every switch off.
                    facilitySwitch.Checked = _provider.FacilitiesSelected?.Contains(facilityFilter.ID) ?? false;
                    facilitySwitch.Id = CyleRa.Resource.Id.soundswitch;
                    // The filter is synced to the initial switch state so ApplyFilters matches the
                    // screen even if the user changes nothing.
                    _facilities.First(q => q.ID == facilityFilter.ID).IsChecked = facilitySwitch.Checked;
                    parentView.AddView(rowLayout);
                    rowLayout.AddView(textView);
                    rowLayout.AddView(facilitySwitch);

                    // The lambda captures this row's facility ID, so each switch updates only its
                    // own filter.
                    facilitySwitch.CheckedChange += (sender, e) =>
                        Facility_CheckedChange(sender, e, facilityFilter.ID);

                    AndroidX.ConstraintLayout.Widget.ConstraintSet rowConstraints = new AndroidX.ConstraintLayout.Widget.ConstraintSet();
                    // The target 0 is ConstraintSet's parent id, so the switch is pinned to the
                    // row's right, top and left edges.
                    rowConstraints.Connect(facilitySwitch.Id, AndroidX.ConstraintLayout.Widget.ConstraintSet.Right, 0, AndroidX.ConstraintLayout.Widget.ConstraintSet.Right);
                    rowConstraints.Connect(facilitySwitch.Id, AndroidX.ConstraintLayout.Widget.ConstraintSet.Top, 0, AndroidX.ConstraintLayout.Widget.ConstraintSet.Top);
                    rowConstraints.Connect(facilitySwitch.Id, AndroidX.ConstraintLayout.Widget.ConstraintSet.Left, 0, AndroidX.ConstraintLayout.Widget.ConstraintSet.Left);
                    rowConstraints.ApplyTo(rowLayout);
                });
            }
        }

        private void SetDefaults()
        {
            _provider.FacilitiesSelected = CyleraConfigConstant.FacilityIds.ToArray();
        }

        private void Facility_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e, int id)
        {
            // Example: two facilities on, one turned off gives a count of 2, so that facility's
            // IsChecked becomes false. Turning off the remaining one gives a count of 1, so its
            // switch is forced back on, and the handler runs again with IsChecked true.
            if (!e.IsChecked && _facilities.Where(r => r.IsChecked).Count() == 1)
            {
                var facilitySwitch = (Switch)sender;
                facilitySwitch.Checked = true;
            }
            else
                _facilities.First(r => r.ID == id).IsChecked = e.IsChecked;
        }

        public override void Reset()
        {
            var parentView = (LinearLayout) view;
            if (_facilities?.Count() > 1)
                parentView.RemoveViews(2, _facilities.Count());
            _provider.ResetSelectedFacilitiesToDefaults();
        }
    }
}
