/*
 * Adds course-app behaviour to the all-filters dialog. After the base view is created,
 * OnViewCreated finds the sliders, buttons, segmented groups and hot-deal switch, then SetStyles
 * styles them and keeps each segmented group's children styled to match the checked option.
 * GetFilters takes the base filter managers and adds a facility filter only when more than one
 * facility was given. It also drops the hot-deal filter manager and its view, because the switch
 * here takes its place. ShowNew adds a new dialog to a fragment's child fragment manager and sets
 * a static flag shared with the base class.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using Cylera.Mobile.TeetimesResult.Models;
using CyleRa.Business.TeetimesResult;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.SearchResult;
using CyleRa.Droid.Views;
using Cylera.Mobile.TeetimeResult.Droid.Views.Filters;
using IO.Taltenix.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Droid
{
    public class AllFiltersViewCourseAppDialog : AllFiltersViewDialog
    {
        TextView resetBtn;
        TextView filterNowBtn;
        MultiSlider hourBar;
        MultiSlider priceBar;
        CyleRa.Droid.Views.SegmentedGroup golfers, holes;
        SwitchCompat hotDealSwitch;
        /// <summary>
        /// Never null: the constructor rejects null. It is read in GetFilters to decide whether a
        /// facility filter is added.
        /// </summary>
        IEnumerable<FacilityFilter> _facilities;
        public AllFiltersViewCourseAppDialog(IEnumerable<FacilityFilter> facilities): base()
        {
            _facilities = facilities ?? throw new ArgumentNullException(nameof(facilities));
        }

        /// <summary>
        /// Relies on every field being assigned by the lookups in OnViewCreated, so it must run
        /// after them. Calling it earlier would hit null controls.
        /// </summary>
        void SetStyles()
        {
            TextViewStyles.SetPrimaryStyleAsButton(filterNowBtn);
            TextViewStyles.SetPrimaryStyle(resetBtn);
            SliderStyles.SetPrimaryStyle(priceBar, true);
            SliderStyles.SetPrimaryStyle(hourBar, true);
            golfers.CheckedChange += CheckChanged;
            holes.CheckedChange += CheckChanged;

            // Applies the starting styles once, because CheckChanged only runs on later changes.
            // When nothing is checked, GetInxChecked returns 0, so the first segment looks
            // selected.
            SetStyleChecks(golfers, GetInxChecked(golfers));
            SetStyleChecks(holes, GetInxChecked(holes));
            SwitchCompatStyles.SetButtonColorStyle(hotDealSwitch);
        }

        void CheckChanged(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // The checked id is resolved through the dialog's root view and then turned into a
            // position within the group. If the view is not a child of that group, IndexOfChild
            // gives -1, and every child gets the unselected style.
            var inxChecked = ((ViewGroup)sender).IndexOfChild(View.FindViewById<TextView>(e.CheckedId));
            SetStyleChecks(sender, inxChecked);
        }

        /// <summary>
        /// The sender must be a SegmentedGroup whose children are all TextViews; otherwise the cast
        /// or ChildCount throws. For example, with three children and inxSelected 1, child 1 gets
        /// the selected style and children 0 and 2 the unselected one.
        /// </summary>
        void SetStyleChecks(object sender, int inxSelected)
        {
            var segmented = sender as CyleRa.Droid.Views.SegmentedGroup;
            for (int i = 0; i < segmented.ChildCount; i++)
                if (i == inxSelected) TextViewStyles.SetSelectedRadio((TextView)segmented.GetChildAt(i));
                else TextViewStyles.SetNoSelectedRadio((TextView)segmented.GetChildAt(i), false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            priceBar = view.FindViewById<MultiSlider>(Resource.Id.price_slider);
            hourBar = view.FindViewById<MultiSlider>(Resource.Id.time_slider);
            resetBtn = view.FindViewById<TextView>(Resource.Id.reset_btn);
            filterNowBtn = view.FindViewById<TextView>(Resource.Id.filter_btn);
            golfers = view.FindViewById<CyleRa.Droid.Views.SegmentedGroup>(Resource.Id.players);
            holes = view.FindViewById<CyleRa.Droid.Views.SegmentedGroup>(Resource.Id.holes);
            hotDealSwitch = view.FindViewById<SwitchCompat>(Resource.Id.hotdeals_switcher);
            SetStyles();
        }

        int GetInxChecked(CyleRa.Droid.Views.SegmentedGroup segmented)
        {
            // Returns the first checked child's index, or 0 when none is checked. A child that is
            // not ICheckable becomes null here and throws.
            for (int i = 0; i < segmented.ChildCount; i ++) if ((segmented.GetChildAt(i) as ICheckable).Checked) return i;
            return 0;
        }

        public static void ShowNew(AndroidX.Fragment.App.Fragment fm, bool useExpandedTeetimeView, IEnumerable<FacilityFilter> facilities)
        {
            // If the fragment or its child manager is null, nothing is added, but the static flag
            // below is still assigned. A commit is scheduled rather than run at once, so the flag
            // is set before the dialog builds its views.
            fm?.ChildFragmentManager?.BeginTransaction().Add(new AllFiltersViewCourseAppDialog(facilities), ViewTag).CommitAllowingStateLoss();
            AllFiltersViewDialog.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        protected override IList<BaseFilterManager> GetFilters(LayoutInflater inflater, View view)
        {
            // ToList copies the base result so managers can be added and removed without changing
            // the base list.
            var controllers = base.GetFilters(inflater, view).ToList();
            var filterContainer = view.FindViewById<LinearLayout>(Resource.Id.advance_filterContainer);
            // With zero or one facility no facility filter is added; for example, two facilities
            // add one.
            if(_facilities?.Count() > 1)
            {
                // Inflated with attachToRoot false so the view can then be inserted at a chosen
                // index. Inserting at index 1 needs the container to already hold at least one
                // child.
                var facilityManager = new FacilitiesFilterManager(inflater.Inflate(Resource.Layout.all_filters_faciliites_view, filterContainer, false), _facilities);
                controllers.Add(facilityManager);
                //inject facility filter as the second entry of the container
                filterContainer.AddView(facilityManager.ContentView, 1);
                facilityManager.Initialize(true);
            }

            //We are not using the hot deals filter manager, but rather the switch in this view so we need to remove it from the manager and container.
            var hotDealFilterManager = controllers.FirstOrDefault(r => r is HotdealFilterManager);
            // Only the first hot-deal manager found is removed, both from the returned list and
            // from the container.
            if(hotDealFilterManager != null)
            {
                filterContainer.RemoveView(hotDealFilterManager.ContentView);
                controllers.Remove(hotDealFilterManager);
            }
            return controllers;
        }
    }
}
