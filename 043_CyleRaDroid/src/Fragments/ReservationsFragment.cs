/*
 * Shows reservation history in a feature zone, choosing whether to hide its own toolbar and when
 * to report a screen view. A toolbar flag is read from saved state or intent extras on create and
 * again on activity creation, and is saved back so it survives recreation. Analytics is reported
 * on start, except in the navigation zone, where it waits until the fragment becomes user-visible.
 */
using Android.OS;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Checkout.Service;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Setup;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;

namespace CyleRa.Droid.Fragments
{
    public class ReservationsFragment : CyleRa.Droid.CheckoutFlow.ReservationHistoryFragment, IFeatureFragment
    {
        #region IFeatureFragment
        public GnFeatureZone Zone { get; set; }
        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Initialize(savedInstanceState);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            Initialize(savedInstanceState);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            outState.PutBoolean("ToolbarKey", hasToolbarAlready);
            base.OnSaveInstanceState(outState);
        }

        public virtual void Initialize(Bundle bundle)
        {
            // Saved state wins over intent extras; with neither, or with the key absent, the flag
            // keeps its current value, initially true.
            var args = bundle ?? Activity?.Intent?.Extras;
            hasToolbarAlready = args?.GetBoolean("ToolbarKey", hasToolbarAlready) ?? hasToolbarAlready;
        }

        protected override void SetupToolbar(Toolbar toolbar)
        {
            base.SetupToolbar(toolbar);
            if (toolbar != null)
            {
                // Hiding needs all three: the flag, an AppCompat activity and its support action
                // bar; otherwise the fragment keeps and styles its own toolbar.
                if (this.hasToolbarAlready && (this.Activity is AppCompatActivity) && ((AppCompatActivity)this.Activity).SupportActionBar != null)
                {
                    toolbar.Visibility = Android.Views.ViewStates.Gone;
                    var activity = this.Activity as AppCompatActivity;
                    activity.SupportActionBar.Title = ReservationHistoryResource.ReservationHistoryScreenTitle;
                }
                else
                {
                    ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, this.Activity);
                }
            }
        }

        public override void OnStart()
        {
            base.OnStart();

            // In the navigation zone, the view is reported through UserVisibleHint instead, so
            // starting alone does not count as a view.
            if (Zone != GnFeatureZone.WithNavigation)
            {
                OnViewVisible();
            }
        }

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                if (base.UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportReservationHistoryScreen();
        }

        /// <summary>
        /// Indicates if the fragment has a toolbar already.
        /// </summary>
        protected bool hasToolbarAlready = true;
    }
}
