/*
 * Connects the review and feedback screens to the view manager and the review service. The
 * navigation methods forward to the view manager on the UI thread. SendFeedbackEmail sends the
 * body on a background task, shows a busy state while it runs, and switches to the success view
 * only when the service reports the email as sent.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Models;
using CyleRa.Compete.Services.ReviewApp;

namespace CyleRa.Compete.Features.ReviewApp
{
    public class ReviewAppViewModel : BaseViewModel
    {
        protected IReviewAppViewManager ViewManager => BaseViewManager as IReviewAppViewManager;
        protected IReviewAppService ReviewAppService { get; }
        public string Message { get; set; }

        public ReviewAppViewModel(IBaseViewManager baseViewManager, IReviewAppService reviewAppService) : base(
            baseViewManager)
        {
            // A null service throws at construction, so later calls can use it without checks.
            ReviewAppService = reviewAppService ?? throw new ArgumentNullException(nameof(reviewAppService));
        }

        public void SendFeedbackEmail(string body)
        {
            // The caller does not wait for this task. Errors are handled inside
            // SendFeedbackEmailAsync.
            Task.Run(() => SendFeedbackEmailAsync(body));
        }

        public async Task SendFeedbackEmailAsync(string body)
        {
            // The busy state is set through RunOnUiThread, because this method can run on a
            // background thread.
            RunOnUiThread(() => ViewManager.IsBusy(true));
            try
            {
                var sent = await ReviewAppService.SendFeedbackEmailAsync(body);
                // A false result shows neither the success view nor an error. Only the busy state
                // is cleared.
                if (sent)
                {
                    RunOnUiThread(ViewManager.ShowFeedbackSuccessView);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to HandleError, and the busy state is still cleared afterwards.
                HandleError(ex);
            }

            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        public void ShowReviewApp()
        {
            RunOnUiThread(ViewManager.ShowReviewApp);
        }

        public void ShowSendFeedback()
        {
            RunOnUiThread(ViewManager.ShowSendFeedback);
        }

        public void BackToHomeView()
        {
            RunOnUiThread(ViewManager.BackToHomeView);
        }

        public void GotoView(ReviewAppLayout reviewAppView)
        {
            // The layout is captured in a closure so the view manager receives it when the UI
            // thread runs the call.
            RunOnUiThread(() => ViewManager.GotoView(reviewAppView));
        }
    }
}
