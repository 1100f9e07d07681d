/*
 * Extends round setup with a settable starting hole number.
 */
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface ICompeteRoundSetupService : IRoundSetupService
    {
        int StartingHole { get; set; }
    }
}
