/*
 * Hosts a web-based review form inside a fragment and reacts to events coming back from the page.
 * OnCreate fetches the view model from the subclass, OnCreateView builds the toolbar and finds the
 * views, and OnResume shows the busy overlay and calls OpenReviewPage on the view model.
 * OpenWebPage posts the request body to the review URL. Page scripts call back through a handler
 * registered under the name "native", and a ReturnPageId key shows the success panel. A sign-in
 * prompt leads either to ShowLoginView or back out of the screen.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Cylera.Mobile.TeetimeResult.Droid.Views.FacilityTeetimesResult;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using AndroidX.Fragment.App;
using Google.Android.Material.BottomSheet;
using System.Collections.Generic;
using Android.Widget;
using Android.Webkit;
using Android.App;
using System;
using System.Text;
using CyleRa.Mobile.AppStyle.Droid;
using Android.Content;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public abstract class BaseWriteReviewFragment : AndroidX.Fragment.App.Fragment, IWriteReviewsViewManager, ICustomJavaScriptHandler, IDialogActionListener
    {
        protected RecyclerView recyclerView;
        public WebView reviewsWebView;
        protected BaseWriteReviewsViewModel viewModel;
        protected ReviewWebRequest request;
        protected ReviewWebViewClient client;
        protected LinearLayout sucessView;
        protected TextView goBackButton;
        protected ProgressBar spinner;
        protected FrameLayout frontFrame;
        /// <summary>
        /// This key is both the string the page script sends and the case OnJavascriptCall matches,
        /// so the two always agree.
        /// </summary>
        protected const string ReturnPageId = "ReturnPageId";
        protected string ActionDialogTag { get; set; } = "ActionDialogTag";
        public const string TagId = "TagId";
        public const string TagReviewId = "TagReviewId";
        public const string TagDate = "TagDate";
        public const string TagVerifiedPurchaser = "TagVerifiedPurchaser";
        /// <summary>
        /// OnDialogAction reacts only to this code; dialogs shown with any other code get no
        /// handling here.
        /// </summary>
        private const int AuthenticationNeededCode = 124;

        /// <summary>
        /// Rebuilt on every read through the virtual GetNativeJavascript, so subclass additions are
        /// always included.
        /// </summary>
        public IList<string> NativeJavascript => GetNativeJavascript();

        public abstract BaseWriteReviewsViewModel GetViewModel();
        public abstract void ShowLoginView();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs before OnCreateView and OnResume, so viewModel is set by the time OnResume
            // calls OpenReviewPage.
            SetupViewModel();
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.layout_write_review, container, false);
            SetupToolbar(view);
            SetupView(view);

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The overlay stays up until something calls IsBusy(false).
            IsBusy(true);
            viewModel.OpenReviewPage();
        }

        protected virtual void SetupViewModel()
        {
            viewModel = GetViewModel();
        }
        protected virtual void SetupView(View view)
        {
            sucessView = view.FindViewById<LinearLayout>(Resource.Id.reviewSubmittedView);
            goBackButton = view.FindViewById<TextView>(Resource.Id.button_review);
            spinner = view.FindViewById<ProgressBar>(Resource.Id.progress_bar_review);
            frontFrame = view.FindViewById<FrameLayout>(Resource.Id.front_frame);
            reviewsWebView = view.FindViewById<WebView>(Resource.Id.reviewsWebView);
            // Script must be enabled for the page to reach the handler, which is registered as
            // "native", the name the snippets from GetNativeJavascript call.
            reviewsWebView.Settings.JavaScriptEnabled = true;
            reviewsWebView.AddJavascriptInterface(new CustomJavascriptHandler(this), "native");

            goBackButton.Click += delegate
            {
                GoBackAction();
            };
        }
        protected virtual void SetupToolbar(View view)
        {
            // The host must be an AppCompatActivity, because the cast result is used without a
            // null check.
            var activity = this.Activity as AndroidX.AppCompat.App.AppCompatActivity;
            var toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            activity.SetSupportActionBar(toolbar);
            activity.SupportActionBar.Title = GetString(Resource.String.write_review_title);
            activity.SupportActionBar.SetHomeAsUpIndicator(Resource.Drawable.ic_toolbar_back_arrow_white);
            activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            activity.SupportActionBar.SetHomeButtonEnabled(true);
            toolbar.NavigationClick += delegate
            {
                GoBackAction();
            };
        }
        
        protected virtual void GoBackAction()
        {
            var activity = this.Activity as AndroidX.AppCompat.App.AppCompatActivity;
            activity.OnBackPressed();
        }
        protected virtual IList<string> GetNativeJavascript()
        {
            var baseJsList = new List<string>();
            // The page reports back only when it defines a non-null returnBtn; it then sends
            // ReturnPageId to OnJavascriptCall.
            baseJsList.Add("if(returnBtn != null)native.OnJavascriptCall('" + ReturnPageId + "');");
            return baseJsList;
        }
        protected virtual void OnReviewCompleted()
        {
            // JavaScript interface calls arrive on a WebView background thread, so the view
            // changes are posted to the UI thread.
            ExecuteActionOnMainThread(() =>
            {
                frontFrame.Visibility = ViewStates.Visible;
                sucessView.Visibility = ViewStates.Visible;
            });
        }
        public void OnError(Exception ex)
        {

        }
        public void OpenWebPage(ReviewWebRequest request)
        {
            this.request = request;
            // A new client is built for each request and is given the request and this fragment.
            client = new ReviewWebViewClient(request, Activity, this);
            reviewsWebView.SetWebViewClient(client);

            var url = request.Url;
            var body = request.BodyString;
            // PostUrl takes raw bytes and sends them as a POST; the body is encoded as UTF-8, so
            // "a=é" becomes 4 bytes because é needs two.
            var myBytes= Encoding.UTF8.GetBytes(body);
            reviewsWebView.PostUrl(url, myBytes);
        }
        public void ExecuteActionOnMainThread(Action action)
        {
            Activity.RunOnUiThread(action);
        }
        public void IsBusy(bool busy)
        { 
            if (busy)
            {
                spinner.Visibility = ViewStates.Visible;
                frontFrame.Visibility = ViewStates.Visible;
            }
            else
            {
                // The spinner hides at once, and the front frame fades out.
                spinner.Visibility = ViewStates.Gone;

                // A detached fragment has no Context; the frame then stays visible because no fade
                // runs.
                if (Context != null)
                {
                    var fadeOutAnimation = Android.Views.Animations.AnimationUtils.LoadAnimation(Context, Resource.Animation.anim_fade_out);
                    // The frame is set to Gone only when the fade ends, so the animation can
                    // finish on a visible view.
                    fadeOutAnimation.AnimationEnd += (sender, e) => frontFrame.Visibility = ViewStates.Gone;
                    frontFrame.StartAnimation(fadeOutAnimation);
                }
            }
        }
        public void OnAuthenticationNeeded(string logInPopUpTitleText, string logInPopUpMessageText, string logInPopUpPositiveText, string logInPopUpNegativeText)
        {
            // Passing an empty tag makes ShowActionDialog use ActionDialogTag, and the dialog is
            // shown as modal.
            ShowActionDialog(logInPopUpTitleText, logInPopUpMessageText, logInPopUpPositiveText, AuthenticationNeededCode, logInPopUpNegativeText, "", true);
        }
        public virtual void OnJavascriptCall(string key)
        {
            // Keys other than ReturnPageId are ignored here; subclasses override this method to
            // handle more keys.
            switch (key)
            {
                case ReturnPageId:
                    OnReviewCompleted();
                    break;
            }
        }

        protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
        {
            if (string.IsNullOrEmpty(tag))
            {
                tag = this.ActionDialogTag;
            }

            // While a fragment with this tag is attached, a second call shows no new dialog.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var actionDialog = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
                // Makes this fragment the dialog's target fragment.
                actionDialog.SetTargetFragment(this, 0);
                var fragmentTransaction = FragmentManager.BeginTransaction();
                fragmentTransaction.Add(actionDialog, tag);
                // Commits even after the activity has saved its state, so the dialog may not come
                // back after a restore.
                fragmentTransaction.CommitAllowingStateLoss();
            }
        }
        public void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
            if (dialogCode == AuthenticationNeededCode)
            {
                // The positive button opens sign-in; any other button leaves the screen.
                if (buttonType == DialogButtonType.Positive)
                {
                    ShowLoginView();
                }
                else
                {
                    GoBackAction();
                }
            }
        }

        public void OnDialogCancel(int dialogCode)
        {
            
        }
    }
}
