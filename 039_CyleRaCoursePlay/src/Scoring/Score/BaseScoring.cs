/*
 * Empty data-contract base for the player and team scoring types.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
    [DataContract]
    public class BaseScoring 
    {
    }
}
