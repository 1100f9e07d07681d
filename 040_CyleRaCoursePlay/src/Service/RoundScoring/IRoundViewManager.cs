using System;
using CyleRa.CoursePlay.HoleGps.Model;
using CyleRa.CoursePlay.Scoring.Model;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.Views;

namespace CyleRa.CoursePlay.Service.RoundScoring
{
    /// <summary>
    /// The GPS round screen as its view model drives it.
    /// </summary>
    public interface IRoundViewManager : IGpsScoringView
    {
        void IsBusy(bool busy);
        void OnError(Exception ex);
        void OnInitialized();

        void OnRoundLoaded(RoundGame round);
        void OnRoundActionFail(Exception ex);
        void OnRoundEnded();
        void OnSavingRoundError(Exception ex);

        void SaveRoundPopUp(string title, string message, string saveBtn, string cancelBtn, Action<bool> saveBtnAction);
        void CancelRoundPopUp(string title, string message, string cancelBtn, string endRoundBtn, Action endRoundBtnAction);
    }

    /// <summary>
    /// What the hole map needs of the round being played.
    /// </summary>
    public interface IGpsRound
    {
        int HoleNumberSelected { get; }

        HoleFeaturesInfo HoleFeatureCoordinates { get; }

        DistanceUnit DistanceUnit { get; }

        GeoCoordinate GetHoleShotLocation();

        GeoCoordinate CalculateHoleCenterCoordinates(int holeNumber);

        bool ShouldSnapToGreenCenter(GeoCoordinate proposedCenter, out GeoCoordinate adjustedCenter);
    }
}
