/*
 * Pairs a TeeDetail with one int value for Male and one for Female.
 */
using CyleRa.CoursePlay.CourseSearch.Model;

namespace CyleRa.CoursePlay.Scoring.Score
{
    public interface ISlopeInfo
    {
        TeeDetail TeeDetail { get; }

        int Male { get; }

        int Female { get; }
    }
}
