/*
 * Presenter contract that raises an account query event and receives the user or an exception.
 */
using System;
using CyleRa.CoursePlay.Account.Model;

namespace CyleRa.CoursePlay.Service.RoundSetup {
    public interface IScoringAccountPresenter {

        event EventHandler QueryUserAccountEvent;

        void UpdateLoadingUi();

        void OnUserAccount(User user);
        void OnUserAccountException(Exception e);
    }
}
