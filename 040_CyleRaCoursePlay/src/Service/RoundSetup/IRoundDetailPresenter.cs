/*
 * Contract for a round-detail presenter: it raises a string-carrying query event and receives
 * loading, authentication, server-error, result or exception callbacks in return.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;

namespace CyleRa.CoursePlay.Service.RoundSetup {
    public interface IRoundDetailPresenter {

        event EventHandler<StringEventArgs> QueryRoundDetailEvent;

        void UpdateLoadingUi();

        /// <summary>
        /// All texts arrive ready-made, including both action labels.
        /// </summary>
        void OnAuthenticationRequired(string title, string message, string actionLogin, string actionCreateAccount);
        void OnServerError(string title, string message, string action);

        void OnRoundDetail(IMinimalCourseInformation information, System.Collections.Generic.IList<TeeDetail> teeDetail);
        void OnRoundDetailException(Exception e);

    }
}
