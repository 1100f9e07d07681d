using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    /// <summary>
    /// Contextual information about the caller's association to the golf outing.
    /// </summary>
    [DataContract]
    public class GolfOutingPlayerContext
    {
        /// <summary>
        /// Declares no data members, so it serializes with no fields.
        /// </summary>
        public GolfOutingPlayerContext()
        {
        }
    }
}
