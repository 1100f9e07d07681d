/*
 * Builds a statistics screen with a two-page ViewPager and two toggle buttons, keeping the visible
 * page and the button states in step. Both a button tap and a pager scroll end in PageToggle,
 * which sets the page, disables the button for that page and enables the other one. The pages come
 * from GetPageAdapter, which subclasses may override. A white cover starts hidden and is shown,
 * together with a login overlay, by ShowOrHideLoginScreenMessage.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.ViewPager.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;
using System;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Droid.Base;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Compete.Droid.Features.Authentication.Views;
using CyleRa.Compete.Navigation.Models;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    public class BaseCoursePlayStatsFragment : BaseFragment
	{
        protected ViewPager viewPager;
        protected TextView header;
        protected Button Btn9, Btn18;
        protected View whiteCoverView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.base_fragment_stats_view, container, false);
            header = view.FindViewById<TextView>(Resource.Id._header);
            header.Text = "Statistics and Scoring";

            Btn9 = view.FindViewById<Button>(Resource.Id._9Btn);
            // Btn9 selects page 1 and Btn18 selects page 0; the button for the page being shown is
            // the disabled one.
            Btn9.Click += (s, e) => PageToggle(true);

            Btn18 = view.FindViewById<Button>(Resource.Id._18Btn);
            Btn18.Click += (s, e) => PageToggle(false);

            viewPager = view.FindViewById<ViewPager>(Resource.Id._viewPager);
            viewPager.NestedScrollingEnabled = true;
            // Every pager scroll, including a swipe, re-syncs the buttons through OnPageScrolled.
            viewPager.PageScrolled += OnPageScrolled;

            whiteCoverView = view.FindViewById(Resource.Id._WhiteCoverLayout);
            whiteCoverView.Visibility = ViewStates.Gone;

            // GetPageAdapter returns null if creating the adapter throws, which leaves the pager
            // with no pages.
            viewPager.Adapter = GetPageAdapter();
            Analytics.SetScreen(ScreenName.Statistics);
           
            return view;
        }

        public virtual void ShowOrHideLoginScreenMessage(bool show)
        {
            whiteCoverView.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            if (show)
            {
                // The cover becomes visible at once, and the overlay is presented 300 ms later
                // through a Handler on the calling thread's looper; hiding dismisses the overlay
                // without delay.
                new Handler().PostDelayed(() =>
                {
                    LoginOverlayView.PresentLoginOverlay(this, FeatureItem.CoursePlayStatistics);
                }, 300);
            }
            else
            { 
                LoginOverlayView.DismissLoginOverlay(this);
            }
        }

        protected virtual void OnPageScrolled(object sender, ViewPager.PageScrolledEventArgs e)
        {
            try
            {
                // Page 1 maps to the 9 state and any other page to the 18 state. Setting
                // CurrentItem to the page already shown leaves the pager where it is. An
                // ObjectDisposedException from the pager or buttons is ignored.
                PageToggle(viewPager.CurrentItem == 1);
            }
            catch(ObjectDisposedException ex)
            {

            }
        }

        protected virtual void PageToggle(bool goingTo9)
        {
            if (goingTo9)
            { 
                viewPager.CurrentItem = 1;
                EnableBtn(Btn18);
                DisableBtn(Btn9);
            }
            else 
            {
                viewPager.CurrentItem = 0;
                EnableBtn(Btn9);
                DisableBtn(Btn18);
            }
        }

        /// <summary>
        /// A disabled button marks the selected page: it cannot be tapped again and is drawn in the
        /// primary button style.
        /// </summary>
        protected virtual void DisableBtn(Button btn)
		{
            btn.Enabled = false;
            ThemingUtil.ApplyStyle(btn, CyleRa.Compete.Util.ControlStyle.PrimaryButton, CyleRa.Compete.Util.TextStyle.ButtonText);
        }

        /// <summary>
        /// The unselected button stays tappable and is drawn with a transparent background and
        /// accent-coloured text.
        /// </summary>
        protected virtual void EnableBtn(Button btn)
        {
            btn.Enabled = true;
            btn.SetBackgroundResource(Android.Resource.Color.Transparent);
            btn.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.primaryAccentColor))));
        }

        public virtual BaseStatsPagerAdapter GetPageAdapter()
        {
            try
            {
                return new BaseStatsPagerAdapter(ChildFragmentManager);
            }
            catch (Exception ex) { return default; }
        }

        protected override void Dispose(bool disposing)
        {
            viewPager?.Dispose();
            base.Dispose(disposing);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
