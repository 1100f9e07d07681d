/*
 * Groups two ScorecardDetail lists, bound to the "menScorecardList" and "wmnScorecardList" keys,
 * into one deserialized response.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
    [DataContract]
    public class ScorecardResponse
    {
        [DataMember(Name = "menScorecardList")]
        public IList<ScorecardDetail> MaleScorecard { get; set; }

        [DataMember(Name = "wmnScorecardList")]
        public IList<ScorecardDetail> FemaleScorecard { get; set; }
    }
}
