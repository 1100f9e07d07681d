using System;
using System.Collections.Generic;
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

    public class OnHoleSelectedChangedEventArgs : EventArgs
    {
        public readonly int HoleNumber;
        public readonly int Position;

        public OnHoleSelectedChangedEventArgs(int holeNumber, int position)
        {
            HoleNumber = holeNumber;
            Position = position;
        }
    }

    public class OnScoringChangedEventArgs : EventArgs
    {
        public readonly int PlayerId;
        public readonly int Position;

        public OnScoringChangedEventArgs(int playerId, int position)
        {
            PlayerId = playerId;
            Position = position;
        }
    }

    /// <summary>
    /// What the hole pages, the scoring sheets and the hole map need of the round being played.
    /// </summary>
    public interface IGpsRound
    {
        event EventHandler<OnHoleSelectedChangedEventArgs> HoleSelectedChanged;
        event EventHandler<OnScoringChangedEventArgs> ScoringChanged;

        int HoleNumberSelected { get; }

        int HoleCount { get; }

        int HolePar { get; }

        int HoleHandicap { get; }

        bool IsHandicapScoring { get; }

        StatTracking StatTracking { get; }

        IList<IPlayer> Players { get; }

        IList<DistanceFeature> DistanceFeatures { get; }

        int GetHoleNumberByPos(int pos);

        void SetHoleSelection(int holeNumber);

        void DismissHoleNumbersView();

        void ShowRoundScoreCard();

        int GetToPar(int playerId);

        Tuple<int?, int?, string, int?, int?> GetPlayerScores(int holeNumber, int playerId);

        void SetPlayerScores(int playerId, int pos, int? strokes, int? putts, string fairway, int? bunkers, int? penalties);

        StrokeType GetStrokeType(int strokes);

        void SetUserLocationListener(ILocationCoordinatesListener listener);

        bool IsLocationPermissionGranted();

        HoleFeaturesInfo HoleFeatureCoordinates { get; }

        DistanceUnit DistanceUnit { get; }

        GeoCoordinate GetHoleShotLocation();

        GeoCoordinate CalculateHoleCenterCoordinates(int holeNumber);

        bool ShouldSnapToGreenCenter(GeoCoordinate proposedCenter, out GeoCoordinate adjustedCenter);
    }
}
