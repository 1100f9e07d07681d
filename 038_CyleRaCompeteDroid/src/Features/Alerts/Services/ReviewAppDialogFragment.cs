/*
 * Hosts the review-app flow in a dialog: a view pager whose pages are switched only in code. The
 * fragment implements IReviewAppViewManager, so the view model created in OnCreate can move
 * between pages, dismiss the dialog or open the store listing. OnCreate must run before
 * OnCreateView, because SetupView hands that view model to the pager adapter.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.ReviewApp;
using CyleRa.Compete.Models;
using CyleRa.Compete.Services.ReviewApp;
using Java.Lang;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public class ReviewAppDialogFragment : DialogFragment, IReviewAppViewManager
    {
        public const string DialogTag = "ReviewAppDialogFragment";

        /// <summary>
        /// Created in OnCreate with this fragment as its view manager, then shared with the pager
        /// adapter.
        /// </summary>
        protected ReviewAppViewModel viewModel;

        private CustomViewPager viewPager;

        public static ReviewAppDialogFragment GetInstance()
        {
            var dialogFragment = new ReviewAppDialogFragment();
            return dialogFragment;
        }

        public void BackToHomeView()
        {
            this.DismissAllowingStateLoss();
        }

        public void GotoView(ReviewAppLayout reviewAppView)
        {
            // The enum value is used directly as the page index, so ReviewAppLayout values must
            // line up with the adapter's three positions.
            this.viewPager.SetCurrentItem((int)reviewAppView, true);
        }

        public void IsBusy(bool isBusy)
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            this.viewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.dialog_review_app_layout, container, false);
            SetupView(view);
            return view;
        }

        protected virtual void SetupView(View view)
        {
            this.viewPager = view.FindViewById<CustomViewPager>(Resource.Id.viewPager);
            // Swiping is turned off, so pages change only through GotoView, ShowSendFeedback and
            // ShowFeedbackSuccessView.
            this.viewPager.SetPagingEnabled(false);
            this.viewPager.Adapter = new ReviewAppPagerAdapter(this.Activity, viewModel);
            this.viewPager.Measure(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        public void ShowFeedbackSuccessView()
        {
            this.viewPager.SetCurrentItem((int)ReviewAppLayout.FEEDBACK_SUCCESS, true);
        }

        public void ShowReviewApp()
        {
            try
            {
                // Opens the store listing for the current activity's package. If parsing or
                // StartActivity throws, the exception is swallowed and the dismiss below is
                // skipped, so the dialog stays open.
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + CrossCurrentActivity.Current.Activity.PackageName);
                Intent goToMarket = new Intent(Intent.ActionView);
                goToMarket.SetData(uri);
                CrossCurrentActivity.Current.Activity.StartActivity(goToMarket);
                this.DismissAllowingStateLoss();
            }
            catch (System.Exception)
            { }

        }

        public void ShowSendFeedback()
        {
            this.viewPager.SetCurrentItem((int)ReviewAppLayout.SENT_FEEDBACK, true);
        }

        private ReviewAppViewModel CreateViewModel()
        {
            // The review service is resolved from Locator each time a view model is created.
            var reviewAppService = Locator.Get<IReviewAppService>();
            return new ReviewAppViewModel(this, reviewAppService);
        }
    }
}
