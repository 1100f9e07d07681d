/*
 * Presents course play settings as a two-row list, unit of measurement and then average driving
 * distance, backed by a view model that the subclass supplies. Tapping a row opens a dialog
 * fragment targeted at this fragment. The dialog reports back through the listener interfaces,
 * which write the new value into the view model and redraw the list. Between OnStart and OnStop
 * this fragment is the view model's view manager, and the OnInitialized callback redraws the list
 * on the UI thread.
 */
using System;
using System.Collections.Generic;
using AndroidX.Fragment.App;
using AndroidX.SwipeRefreshLayout.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.Service.Settings;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.CoursePlay.Droid.ViewHolders;
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.CoursePlay.Droid.Settings
{
    public abstract class BaseCoursePlaySettingsFragment : BaseCoursePlayModuleFragment,
        ICoursePlaySettingsViewManager,
        IUnitMeasurementSelectListener, IOnChangeDrivingDistanceListener
    {
        protected SwipeRefreshLayout _swipeRefresh;
        protected RecyclerView _recyclerView;
        protected SettingsViewAdapter _viewAdapter;

        protected abstract CoursePlaySettingsViewModel SettingsViewModel { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_course_play_settings, container, false);
            _swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            SwipeRefreshUtil.SetSwipeRefreshColors(_swipeRefresh);
            // Pull to refresh is switched off and no refresh listener is attached; the layout is
            // used only for its colours and the list inside it.
            _swipeRefresh.Enabled = false;

            _recyclerView = view.FindViewById<RecyclerView>(Resource.Id.list);
            RecyclerViewUtil.SetupBasicListStyle(_recyclerView);
            // The adapter outlives the view, so a rebuilt view reuses it.
            if (_viewAdapter == null)
            {
                _viewAdapter = GetViewAdapter();
            }
            _recyclerView.SetAdapter(_viewAdapter);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Set in OnStart and cleared in OnStop, so the view model has a view manager only
            // while the fragment is started.
            SettingsViewModel.ViewManager = this;
        }

        public override void OnResume()
        {
            base.OnResume();
            BaseCoursePlayModuleActivity.SetScreenTitle(this, CoursePlayModuleResource.SettingsScreenTitle);
        }

        public override void OnStop()
        {
            SettingsViewModel.ViewManager = null;
            base.OnStop();
        }

        protected virtual SettingsViewAdapter GetViewAdapter()
        {
            return new SettingsViewAdapter(this);
        }

        protected void ShowDialogFragment(string tag, Func<DialogFragment> fragmentProducer)
        {
            // The tag check stops a duplicate dialog on repeated taps, and fragmentProducer only
            // runs when a dialog is actually needed.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var fragment = fragmentProducer();
                // The settings dialogs in this module look for their listener on the host activity
                // first and then on this target fragment.
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, tag);
            }
        }

        internal UnitMeasurement SelectedUnitMeasurement
        {
            get
            {
                return SettingsViewModel.UnitMeasurement;
            }
        }

        protected internal virtual void OnChangeUnitMeasurement(string selected)
        {
            // selected is the unit's display text, not the enum value; the selection list checks
            // the row whose text equals it.
            ShowDialogFragment("unitMeasurementSelect", () => new UnitMeasurementSelectFragment(selected));
        }

        internal int AverageDrivingDistance
        {
            get
            {
                return SettingsViewModel.AverageDrivingDistance;
            }
        }

        protected internal virtual void OnChangeDrivingDistance()
        {
            ShowDialogFragment("averageDriveDistance", () => DrivingDistanceDialogFragment.NewInstance(AverageDrivingDistance));
        }

        #region IUnitMeasurementSelectListener
        public IList<UnitMeasurement> GetUnits()
        {
            // The unit list is static on the view model type, not taken from this fragment's
            // instance.
            return CoursePlaySettingsViewModel.Units;
        }

        public void OnUnitSelected(UnitMeasurement unit)
        {
            SettingsViewModel.UnitMeasurement = unit;
            // Both rows are redrawn, because the driving distance row also shows the unit text.
            RefreshViewAdapterSafely(_recyclerView);
        }
        #endregion

        #region IOnChangeDrivingDistanceListener
        public void OnChangeDrivingDistance(int distance)
        {
            // Receives only distances above zero, because the dialog drops other values before
            // calling here.
            SettingsViewModel.AverageDrivingDistance = distance;
            RefreshViewAdapterSafely(_recyclerView);
        }
        #endregion

        #region ICoursePlaySettingsViewManager
        public void OnInitialized()
        {
            // The view model may call this from a background thread, so the redraw is moved onto
            // the UI thread.
            RunActionOnUiThread(() =>
            {
                RefreshViewAdapterSafely(_recyclerView);
            });
        }
        #endregion
    }

    public class SettingsViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Fixed row positions. ItemCount returns 2 and has to stay in step with these, and
        /// OnBindViewHolder and OnItemSelect branch on them.
        /// </summary>
        private static int UnitMeasurementRow = 0;
        private static int DrivingDistanceRow = 1;

        private readonly BaseCoursePlaySettingsFragment Fragment;

        public SettingsViewAdapter(BaseCoursePlaySettingsFragment fragment) : base()
        {
            this.Fragment = fragment;
        }

        protected virtual void OnItemSelect(object sender, IntEventArgs args)
        {
            // Value is the adapter position of the tapped row, compared with the fixed row
            // constants.
            var index = args.Value;
            if (index == UnitMeasurementRow)
            {
                // Passes the current unit's display text, so the selection list can mark the unit
                // already chosen.
                Fragment.OnChangeUnitMeasurement(UnitOfMeasureText);
            }
            else if (index == DrivingDistanceRow)
            {
                Fragment.OnChangeDrivingDistance();
            }
        }

        public override int ItemCount
        {
            get
            {
                return 2;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_course_play_settings, parent, false);
            var holder = new CoursePlaySettingsItemViewHolder(view);
            // Each holder is subscribed once when it is created, and recycling reuses it without
            // subscribing again.
            holder.AdapterPositionSelectEvent += OnItemSelect;
            return holder;
        }

        protected virtual string UnitOfMeasureText
        {
            get
            {
                // Recomputed on every read from the view model's current unit, so it follows a
                // change as soon as the list is redrawn.
                return CoursePlayModuleResource.UnitMeasurementText(Fragment.SelectedUnitMeasurement);
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (holder as CoursePlaySettingsItemViewHolder);
            if (position == UnitMeasurementRow)
            {
                viewHolder.SetText(CoursePlayModuleResource.UnitOfMeasure, UnitOfMeasureText, CoursePlayModuleResource.UnitOfMeasureSubText);
            }
            else if (position == DrivingDistanceRow)
            {
                // The distance text combines the stored number with the unit text, so a unit
                // change also changes this row.
                viewHolder.SetText(
                    CoursePlayModuleResource.AverageDrivingDistance,
                    CoursePlayModuleResource.AverageDrivingDistanceText(Fragment.AverageDrivingDistance, UnitOfMeasureText),
                    CoursePlayModuleResource.AverageDrivingDistanceSubText);
            }
        }
    }
}
