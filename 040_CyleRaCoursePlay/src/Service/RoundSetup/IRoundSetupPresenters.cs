using System;
using System.Collections.Generic;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Model;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.CoursePlay.Service.RoundSetup
{
    /// <summary>
    /// The course detail screen of the round setup.
    /// </summary>
    public interface ICourseDetailPresenter
    {
        event EventHandler<StringEventArgs> QueryCourseDetailEvent;

        void UpdateLoadingUi();

        void OnCourseDetail(IMinimalCourseInformation information, IList<TeeDetail> teeDetails, ScorecardResponse scorecardData);
        void OnCourseDetailException(Exception e);
    }

    /// <summary>
    /// The game screen of the round setup: scoring type, options and teams, then start.
    /// </summary>
    public interface IGameDetailPresenter
    {
        event EventHandler OnStartRoundEvent;

        void UpdateLoadingUi();

        void ContinueToStartRound();
        void DefineTeams();
        void OnStartRoundException(Exception e);
    }
}
