/*
 * Supplies the three review-app pages to the dialog's view pager. InstantiateItem inflates the
 * layout that GetViewLayout picks for a position and passes it to BuildView. Each handler forwards
 * a user action to the shared view model. The handlers share adapter state: contentView holds the
 * page instantiated most recently, the message field and its count label are cleared and updated
 * as text changes, and sendFeedbackBtnEnabled lets feedback be sent once.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using CyleRa.Compete.Droid.Views;
using CyleRa.Compete.Features.ReviewApp;
using CyleRa.Compete.Models;
using Java.Lang;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public partial class ReviewAppPagerAdapter : PagerAdapter
    {
        private Context context;
        /// <summary>
        /// Overwritten on every InstantiateItem, so it holds whichever page was created last. Its
        /// window token is used to hide the keyboard.
        /// </summary>
        private Android.Views.View contentView;
        private TextView messageCountLabel;
        private EditText reviewMessage;
        private ReviewAppViewModel viewModel;
        /// <summary>
        /// A one-shot guard: after the first successful send it stays false for the life of this
        /// adapter, so later taps send nothing.
        /// </summary>
        private bool sendFeedbackBtnEnabled = true;

        public ReviewAppPagerAdapter(Context context, ReviewAppViewModel viewModel)
        {
            this.context = context;
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Fixed at three, one page per ReviewAppLayout value that GetViewLayout maps.
        /// </summary>
        public override int Count => 3;

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object)
        {
            // The page object returned by InstantiateItem is the view itself, so identity is
            // enough to match them.
            return view == @object;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var inflater = LayoutInflater.From(context);
            // The position is cast to ReviewAppLayout; a value outside the three known cases falls
            // back to the first-view layout.
            contentView = inflater.Inflate(GetViewLayout((ReviewAppLayout)position), container, false);
            BuildView((ReviewAppLayout)position, contentView);            
            container.AddView(contentView);
            return contentView;
        }
        
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object view)
        {
            container.RemoveView(view as Android.Views.View);
        }

        public int GetViewLayout(ReviewAppLayout view)
        {
            switch (view)
            {
                case (ReviewAppLayout.FIRST_VIEW):
                    return Resource.Layout.view_review_first;
                case (ReviewAppLayout.SENT_FEEDBACK):
                    return Resource.Layout.view_review_app_send_feedback;
                case (ReviewAppLayout.FEEDBACK_SUCCESS):
                    return Resource.Layout.view_review_app_feedback_success;
                default:
                    return Resource.Layout.view_review_first;
            }
        }

        private void CloseImageThirdViewClick(object sender, EventArgs e)
        {
            viewModel.GotoView(ReviewAppLayout.FIRST_VIEW);
        }

        private void CloseImageSecondViewClick(object sender, EventArgs e)
        {            
            // Clears any typed feedback before going back, so reopening the page starts empty.
            if(reviewMessage != null)
            {
                reviewMessage.Text = string.Empty;
            }

            viewModel.GotoView(ReviewAppLayout.FIRST_VIEW);
        }

        private void CloseImageFirtsViewClick(object sender, EventArgs e)
        {
            viewModel.BackToHomeView();
        }

        protected virtual void BackHomeBtnClick(object sender, EventArgs e)
        {
            viewModel.BackToHomeView();
        }

        protected virtual void SendFeedbackMessageBtnClick(object sender, EventArgs e)
        {
            // Sends only a non-blank message, and only once. A whitespace-only message leaves the
            // flag set so the user can still send.
            if (!string.IsNullOrWhiteSpace(viewModel.Message) && sendFeedbackBtnEnabled)
            {
                HideKeyboardFrom(context, contentView);
                sendFeedbackBtnEnabled = false;
                viewModel.SendFeedbackEmail(viewModel.Message);

                if (reviewMessage != null)
                {
                    reviewMessage.Text = string.Empty;
                }
            }
        }

        public static void HideKeyboardFrom(Context context, Android.Views.View view)
        {
            var inputMethodManager = (Android.Views.InputMethods.InputMethodManager)context.GetSystemService(Context.InputMethodService);
            // Hiding needs a window token, taken from contentView, the most recently instantiated
            // page.
            inputMethodManager.HideSoftInputFromWindow(view.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        protected virtual void ReviewMessageTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            viewModel.Message = (sender as EditText).Text;
            if(messageCountLabel != null)
            {
                // The label shows the current length against 500. For 42 characters it reads
                // "42/500"; this code does not enforce the limit.
                messageCountLabel.Text = $"{viewModel.Message.Length}/500";
            }
        }
                
        protected virtual void SendFeedbackBtnClick(object sender, EventArgs e)
        {
            viewModel?.ShowSendFeedback();
        }

        protected virtual void ReviewAppBtnClick(object sender, EventArgs e)
        {
            viewModel?.ShowReviewApp();
        }
    }
}
