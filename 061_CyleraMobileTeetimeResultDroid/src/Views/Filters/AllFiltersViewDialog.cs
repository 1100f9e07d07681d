/*
 * Shows a full-screen dialog that gathers every filter section into a single scrolling list.
 * GetFilters builds one filter manager per section, each with its own inflated layout, and the
 * sections shown depend on the sponsor configuration, on whether the parent fragment is a tee-time
 * filter and on the provider's private-course setting. The apply button writes every manager's
 * value to the provider and then tells the parent once. Reset restores the provider defaults and
 * reloads each section. OnResume sizes the window and plays one of two animations, chosen by a
 * flag kept in shared preferences.
 */
using System.Collections.Generic;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Cylera.Mobile.Services.IoC;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilitySummaryResult.SearchResult.Filters;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using Cylera.Mobile.TeetimesResult.Providers;
using System;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using IO.Taltenix.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;
using static Android.Views.View;
using Android.Runtime;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Filters
{
    public class AllFiltersViewDialog : DialogFragment
    {
        public static string ViewTag => "FILTER_" + nameof(AllFiltersViewDialog);
        public static string AnimationTag => ViewTag + "_first_time_animation";
        protected View sponsorLayout;
        protected ImageView sponsorImageView;
        protected ScrollView scrollView;
        protected List<Func<BaseFilterManager>> filterFuncs;
        /// <summary>
        /// The flag is static, so it is shared by all instances; whatever was last passed to Show
        /// decides which hot-deal layout the next built dialog uses.
        /// </summary>
        protected static bool useExpandedTeetimeView;

        /// <summary>
        /// The host must be the parent fragment, not a target fragment; OnCreateView throws if it
        /// does not implement IViewFilterProvider.
        /// </summary>
        protected IViewFilterProvider ViewProvider => ParentFragment as IViewFilterProvider;

        protected ITeetimesFiltersProvider FilterProvider => ServiceLocator.Get<ITeetimesFiltersProvider>();
        protected IConfigurationProvider ConfigProvider => ServiceLocator.Get<IConfigurationProvider>();
        protected IFilterSponsorConfiguration FilterSponsor => ConfigProvider?.FilterSponsor;
        protected IHotDealSponsorConfiguration HotDealSponsor => ConfigProvider?.HotDealSponsor;

        public static void Show(FragmentManager fm, Fragment fragment, bool useExpandedTeetimeView)
        {
            fm.BeginTransaction().Add(fragment, ViewTag).CommitAllowingStateLoss();
            // The commit only schedules the transaction, so the flag is set before GetFilters
            // reads it while the view is built.
            AllFiltersViewDialog.useExpandedTeetimeView = useExpandedTeetimeView;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (ViewProvider == null)
            {
                throw new ViewProviderNotFoundException("TargetFragment is expected to be of the type:IViewFilterProvider");
            }
            var view = inflater.Inflate(Resource.Layout.layout_filter_all, container, false);
            
            // Making the window background fully transparent lets the layout's own background and
            // margins show around the content.
            Dialog.Window.SetBackgroundDrawable(new ColorDrawable(Color.Argb(0, 255, 255, 255)));
            SetStyle(StyleNormal, 16974401);
            var filters = GetFilters(inflater, view);

            var btnGototeeTimeResult = view.FindViewById(Resource.Id.btn_filter_now);
            var btnReset = view.FindViewById(Resource.Id.btn_reset_filter);
            var btnFinishedFilteed = view.FindViewById(Resource.Id.close_btn);

            btnGototeeTimeResult.Click += (_, __) =>
            {
                // Each manager copies its current on-screen value into the provider, and the
                // parent is notified only after all of them have done so.
                foreach (var b in filters)
                {
                    b.ApplyFilters();
                }
                ViewProvider.OnFiltersUpdated();
                Dismiss();
            };

            btnReset.Click += (_, __) =>
            {
                foreach (var b in filters)
                {
                    // Reset clears the stored value in the provider, and Initialize(false) then
                    // reloads the controls from it without adding a second set of change handlers.
                    // The dialog stays open, but the parent is still notified.
                    b.Reset();
                    b.Initialize(false);
                }
                ViewProvider.OnFiltersUpdated();
            };

            btnFinishedFilteed.Click += (_, __) => { Dismiss(); };

            return view;
        }

        /// <summary>
        /// The order of the list is the order of the sections on screen: an optional sponsor image,
        /// hot deal, then sort, distance and media only outside the tee-time filter, then time,
        /// price, golfers, holes and private courses.
        /// </summary>
        protected virtual IList<BaseFilterManager> GetFilters(LayoutInflater inflater, View view)
        {
            var parent = view.FindViewById<LinearLayout>(Resource.Id.filter_container);
            var filters = new List<BaseFilterManager>();

            if (FilterSponsor.IsEnabled)
            {
                filters.Add(new CustomImageFilterManager(
                    GetView(Resource.Layout.layout_filter_sponsors, parent, inflater), 
                    FilterSponsor.ImageSponsorUrl));
            }

            // The expanded layout is chosen when the dialog was shown with useExpandedTeetimeView
            // set.
            var hotdealEdId = useExpandedTeetimeView ? Resource.Layout.layout_filter_expanded_deal_time  : Resource.Layout.layout_filter_hotdeal;
            filters.Add(new HotdealFilterManager(
                GetView(hotdealEdId, parent, inflater)) );

            if (!ViewProvider.IsTeetimeFilter)
            {
                filters.Add(new SortFilterManager(
                    GetView(Resource.Layout.layout_filter_sortby, parent, inflater)));
                filters.Add(new DistanceFilterManager(
                    GetView(Resource.Layout.layout_filter_distance, parent, inflater)));
                filters.Add(new MediaFilterManager(
                    GetView(Resource.Layout.layout_filter_media, parent, inflater)));
            }

            filters.Add(new TimeFilterManager(
                GetView(Resource.Layout.layout_filter_time, parent, inflater)));

            filters.Add(new PriceFilterManager(
                    GetView(Resource.Layout.layout_filter_price, parent, inflater)));

            filters.Add(new GolfersFilterManager(
                GetView(Resource.Layout.layout_filter_golfers, parent, inflater)));

            filters.Add(new HolesFilterManager(
                GetView(Resource.Layout.layout_filter_holes, parent, inflater)));
            
            // Private courses appear only when the provider does not hide them and the host is not
            // a tee-time filter.
            if (!FilterProvider.HidePrivateCourseFilter && !ViewProvider.IsTeetimeFilter)
            {
                filters.Add(new PrivateCoursesFilterManager(
                    GetView(Resource.Layout.layout_filter_private_courses, parent, inflater)));
            }

            foreach (var filter in filters)
            {
                parent.AddView(filter.ContentView);
                // Each section is attached before it is initialized, and Initialize(true)
                // registers its change handlers once for the life of the dialog.
                filter.Initialize(true);
            }

            return filters;
        }

        protected virtual View GetView(int ly, LinearLayout filterContainer, LayoutInflater inflater)
        {
            // Passing the container but false for attach gives the view the container's layout
            // parameters; GetFilters adds it afterwards.
            return inflater.Inflate(ly, filterContainer, false);
        }

        public override void OnResume()
        {
            base.OnResume();
            int width = Resources.DisplayMetrics.WidthPixels;
            int height = Resources.DisplayMetrics.HeightPixels;

            // The same 20 dp margin is taken from both sides of each dimension. For example, on a
            // 1080 by 1920 px screen where 20 dp is 60 px, the window is 960 by 1800 px.
            int deviceMarginVertical = UiUtils.DipToPx(Activity, 20);
            int dialogHeight = height - (deviceMarginVertical * 2);

            Dialog.Window.SetLayout(width - (deviceMarginVertical * 2), dialogHeight);

            // The first time the dialog is shown, the list scrolls down and back twice after a 500
            // ms delay to hint that it can scroll. Every later opening slides the content up from
            // the dialog's height with a small overshoot.
            if (IsInitialAnimationNeeded)
            {
                new Handler().PostDelayed(() =>
                {
                    var animator = ObjectAnimator.OfInt(scrollView, "scrollY",
                        new int[] {
                            0, 250, 0, 100, 0
                        }).SetDuration(1300);
                    animator.Start();
                }, 500);
                // The flag is cleared as soon as the animation is posted, so later openings take
                // the slide-in path.
                IsInitialAnimationNeeded = false;
            }
            else
            {
                var animator = ObjectAnimator.OfFloat(scrollView, "translationY",
                    new float[] {
                            dialogHeight, -50, 30, -10, 0
                    }).SetDuration(500);
                animator.Start();
            }
        }

        public bool IsInitialAnimationNeeded
        {
            get
            {
                // The preference defaults to true, so a new install plays the scroll hint.
                var prefs = Application.Context.GetSharedPreferences(ViewTag, FileCreationMode.Private);
                var initialAnim = prefs.GetBoolean(AnimationTag, true);

                return initialAnim;
            }
            set
            {
                var prefs = Application.Context.GetSharedPreferences(ViewTag, FileCreationMode.Private);
                var editor = prefs.Edit();
                editor.PutBoolean(AnimationTag, value);
                // Commit writes the value synchronously before returning.
                editor.Commit();
            }
        }
    }
}
