/*
 * Manages the state of a round being played: the loaded RoundGame, the nullable selected hole and
 * the last user location. It has one event each for loading, updating, score, hole and location
 * changes. Scores change through UpdateScoresAsync, and loading takes a flag for raising its
 * event.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface IRoundGameManager
    {
        event EventHandler RoundGameLoaded;
        event EventHandler RoundGameUpdated;
        event EventHandler RoundScoreChanged;
        event EventHandler SelectedHoleChanged;
        event EventHandler UserLocationChanged;

        RoundGame RoundGame { get; }
        int? SelectedHole { get; set; }

        LocationData LastUserLocation { get; set; }

        Task UpdateScoresAsync(ScoreUpdateRequest scoreUpdateRequest);
        HoleScoreChange CreateScoreChangeContext(int holeNumber, int? playerRoundId = null);

        Task LoadRoundDataIfNeededAsync(bool triggerEvent = true);
    }
}
