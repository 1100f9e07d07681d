/*
 * Declares what a write-reviews view provides: native JavaScript strings, main-thread dispatch,
 * opening a review web request, a busy indicator and errors. Authentication is requested with a
 * title, a message and two button texts, and a separate call shows the login view. GetViewModel
 * returns the view's BaseWriteReviewsViewModel.
 */
using System;
using System.Collections.Generic;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using Cylera.Mobile.Services.Common.Managers;

namespace Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews
{
    public interface IWriteReviewsViewManager
    {
        IList<string> NativeJavascript { get; }

        void ExecuteActionOnMainThread(Action action);
        void OpenWebPage(ReviewWebRequest request);
        void IsBusy(bool busy);

        void OnError(Exception ex);
        void OnAuthenticationNeeded(string logInPopUpTitleText, string logInPopUpMessageText, string logInPopUpPositiveText, string logInPopUpNegativeText);
        void ShowLoginView();

        BaseWriteReviewsViewModel GetViewModel();
    }
}
