using Android.Views;
using Android.Widget;
using CyleRa.Compete.Features.ReviewApp;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public partial class ReviewAppPagerAdapter
    {
        /// <summary>
        /// Wires a page's buttons to the adapter's handlers: the first page asks for a rating or
        /// feedback, the second takes the feedback text, the third thanks and goes home.
        /// </summary>
        protected virtual void BuildView(ReviewAppLayout page, Android.Views.View view)
        {
            switch (page)
            {
                case ReviewAppLayout.SENT_FEEDBACK:
                    view.FindViewById<ImageView>(Resource.Id.review_app_close).Click += CloseImageSecondViewClick;
                    reviewMessage = view.FindViewById<EditText>(Resource.Id.review_app_message);
                    reviewMessage.TextChanged += ReviewMessageTextChanged;
                    messageCountLabel = view.FindViewById<TextView>(Resource.Id.review_app_message_count);
                    messageCountLabel.Text = $"{viewModel.Message?.Length ?? 0}/500";
                    Button(view, Resource.Id.review_app_send_btn, "Send").Click += SendFeedbackMessageBtnClick;
                    break;
                case ReviewAppLayout.FEEDBACK_SUCCESS:
                    view.FindViewById<ImageView>(Resource.Id.review_app_close).Click += CloseImageThirdViewClick;
                    Button(view, Resource.Id.review_app_home_btn, "Back Home").Click += BackHomeBtnClick;
                    break;
                default:
                    view.FindViewById<ImageView>(Resource.Id.review_app_close).Click += CloseImageFirtsViewClick;
                    Button(view, Resource.Id.review_app_rate_btn, "Rate the App").Click += ReviewAppBtnClick;
                    Button(view, Resource.Id.review_app_feedback_btn, "Send Feedback").Click += SendFeedbackBtnClick;
                    break;
            }
        }

        static TextView Button(Android.Views.View view, int id, string text)
        {
            var button = view.FindViewById<TextView>(id);
            button.Text = text;
            return button;
        }
    }
}
