using Android.Views;
using Android.Widget;
using CyleRa.Compete.Features.ReviewApp;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public partial class ReviewAppPagerAdapter
    {
        /// <summary>
        /// Hooks the page's buttons, message box and counter to this adapter's handlers.
        /// </summary>
        protected virtual void BuildView(ReviewAppLayout layout, View view)
        {
            var closeImage = view.FindViewById<ImageView>(Resource.Id.reviewCloseImage);

            switch (layout)
            {
                case ReviewAppLayout.SENT_FEEDBACK:
                    closeImage.Click += CloseImageSecondViewClick;
                    reviewMessage = view.FindViewById<EditText>(Resource.Id.reviewMessage);
                    reviewMessage.TextChanged += ReviewMessageTextChanged;
                    messageCountLabel = view.FindViewById<TextView>(Resource.Id.messageCountLabel);
                    view.FindViewById<Button>(Resource.Id.sendFeedbackMessageBtn).Click += SendFeedbackMessageBtnClick;
                    break;

                case ReviewAppLayout.FEEDBACK_SUCCESS:
                    closeImage.Click += CloseImageThirdViewClick;
                    view.FindViewById<Button>(Resource.Id.backHomeBtn).Click += BackHomeBtnClick;
                    break;

                default:
                    closeImage.Click += CloseImageFirtsViewClick;
                    view.FindViewById<Button>(Resource.Id.reviewAppBtn).Click += ReviewAppBtnClick;
                    view.FindViewById<Button>(Resource.Id.sendFeedbackBtn).Click += SendFeedbackBtnClick;
                    break;
            }
        }
    }
}
